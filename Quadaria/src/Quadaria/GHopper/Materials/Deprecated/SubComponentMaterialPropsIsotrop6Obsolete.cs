/*
 * Builds an isotropic FEM material for a Grasshopper sub-component. registerEvaluationUnits
 * declares an evaluation unit named "Isotrop" with six optional number inputs, each showing its
 * default in the active display unit. SolveInstance reads the type, the name, a list of element
 * references, a colour and the six numbers, converting each number back to base units. It then
 * constructs a FemMaterial_Isotrop, attaches every element id to it and writes it to output 0.
 * Warnings from the constructor or from a shear-modulus range check come back through msg and
 * level.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Materials;
using Quadaria.Properties;
using Quadaria.Utilities;
using GH = Grasshopper.Kernel.Types;

namespace Quadaria.GHopper.Materials.Deprecated
{
    /// <summary>
    /// Isotropic material properties. This is the deprecated version of SubComponent_MaterialPropsIsotrop@6 component from November 2017 release version
    /// </summary>
    public class SubComponentMaterialPropsIsotrop6Obsolete : SubComponent
    {
        /// <summary>
        /// Fallback id used when no element reference converts, so the material always receives at
        /// least one AddBeamId call.
        /// </summary>
        private static readonly string DefaultID = string.Empty;

        /// <summary>
        /// The ctor of SubComponent_MaterialPropsIsotrop@6 class.
        /// </summary>
        public SubComponentMaterialPropsIsotrop6Obsolete(IGH_Component component) : base(component)
        {
        }

        /// <summary>
        /// Used both as the registered unit's name and, through display_name, as the same visible
        /// text.
        /// </summary>
        public override string name()
        {
            return "Isotrop";
        }

        public override string display_name()
        {
            return "Isotrop";
        }

        /// <summary>
        /// Each default is a literal in a named unit, looked up through iconv*, converted to base
        /// and then into the active display unit through cfactory*. The shown default therefore
        /// follows the current unit setting, and unitB supplies the unit text for each label and
        /// description.
        /// </summary>
        public override void registerEvaluationUnits(EvaluationUnitManager manager)
        {
            // definition of vaiables
            UnitConversion cfactory = UnitsConversionFactory.Conv().kN_cm2();
            UnitConversion cfactory2 = UnitsConversionFactory.Conv().kN_m3();
            UnitConversion cfactory3 = UnitsConversionFactory.Conv()._dT();

            // These lookups serve only to interpret the literal defaults below.
            UnitConversion iconv = UnitsConversionFactory.Conv()["kN/cm2"];
            UnitConversion iconv2 = UnitsConversionFactory.Conv()["kN/m3"];
            UnitConversion iconv3 = UnitsConversionFactory.Conv()["1/C°"];

            // registering the evaluation unit
            EvaluationUnit evalUnit =
                new EvaluationUnit(name(), display_name(),
                    "Defines the mechanic properties of an isotrop material.",
                    null)
                {Icon = Resources.MaterialProperties};

            manager.RegisterUnit(evalUnit);

            // registering the params            
            evalUnit.RegisterInputParam(
                new Param_Number(), "Young's Modulus " + cfactory.unitB, "E",
                "Young's Modulus " + cfactory.unitB + " of the material.",
                GH_ParamAccess.item, new GH.GH_Number(cfactory.toUnit(iconv.toBase(21000))));
            // Marking the input optional lets the component solve with the default when nothing is
            // connected.
            evalUnit.Inputs[0].Parameter.Optional = true;

            evalUnit.RegisterInputParam(
                new Param_Number(), "In-plane shear modulus " + cfactory.unitB, "G12",
                "In-plane shear modulus " + cfactory.unitB + " of the material.",
                GH_ParamAccess.item, new GH.GH_Number(cfactory.toUnit(iconv.toBase(8076))));
            evalUnit.Inputs[1].Parameter.Optional = true;

            evalUnit.RegisterInputParam(
                new Param_Number(), "Transverse shear modulus " + cfactory.unitB, "G3",
                "Transverse shear modulus " + cfactory.unitB + " of the material.",
                GH_ParamAccess.item, new GH.GH_Number(cfactory.toUnit(iconv.toBase(8076))));
            evalUnit.Inputs[2].Parameter.Optional = true;

            evalUnit.RegisterInputParam(
                new Param_Number(), "Specific weight " + cfactory2.unitB, "gamma",
                "Specific weight " + cfactory2.unitB + " of material.",
                GH_ParamAccess.item, new GH.GH_Number(cfactory2.toUnit(iconv2.toBase(78.5))));
            evalUnit.Inputs[3].Parameter.Optional = true;

            evalUnit.RegisterInputParam(
                new Param_Number(), "Coefficient of thermal expansion " + cfactory3.unitB, "alphaT",
                "Coefficient of thermal expansion " + cfactory3.unitB + " of the material.",
                GH_ParamAccess.item, new GH.GH_Number(cfactory3.toUnit(iconv3.toBase(0.000012))));
            evalUnit.Inputs[4].Parameter.Optional = true;

            evalUnit.RegisterInputParam(
                new Param_Number(), "Yield strength " + cfactory.unitB, "fy",
                "Yield strength " + cfactory.unitB + " of the material.",
                GH_ParamAccess.item, new GH.GH_Number(cfactory.toUnit(iconv.toBase(23.5))));
            evalUnit.Inputs[5].Parameter.Optional = true;
        }

        /// <summary>
        /// The six numbers are read from input indices 4 to 9. Each starts as its base default
        /// converted to the display unit, is overwritten if data arrives, and is then converted
        /// back to base. An unconnected input therefore round-trips to the base default.
        /// </summary>
        public override void SolveInstance(IGH_DataAccess da, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = string.Empty;
            level = GH_RuntimeMessageLevel.Warning;

            // defining conversionfactory
            UnitsConversionFactory fac = UnitsConversionFactory.Conv();
            UnitConversion ucfactory = fac.kN_cm2();
            UnitConversion ucfactory2 = fac.kN_m3();
            UnitConversion ucfactory3 = fac._dT();

            // getting mandatory input parameters        
            GH.GH_String mtypeGH = new GH.GH_String("Steel");
            // The preset "Steel" remains the type if input 0 yields no data; likewise "S235" for
            // the name.
            da.GetData(0, ref mtypeGH);

            GH.GH_String mnameGH = new GH.GH_String("S235");
            da.GetData(1, ref mnameGH);

            // getting optional input parameters

            // get assigned elements

            List<Grasshopper.Kernel.Types.IGH_Goo> inputElementProperties =
                new List<Grasshopper.Kernel.Types.IGH_Goo>();
            // GetDataList returns false when no list arrives, and the list then stays empty.
            bool selElementsProvided = da.GetDataList(2, inputElementProperties);

            List<string> selElements = new List<string>();
            // Each goo goes through TryConvertElementIDOld, which pairs a success flag with the
            // converted id.
            if (selElementsProvided)
                selElements = inputElementProperties.SelectWhere(i => (i.TryConvertElementIDOld(out string id), id))
                    .ToList();
            // This covers both a missing input and a list in which nothing converted.
            if (!selElements.Any())
            {
                selElements.Add(DefaultID);
            }


            GH.GH_Colour GHcolor = new GH.GH_Colour();
            bool colorSet = da.GetData(3, ref GHcolor);
            Color? color = null;
            // The colour stays null unless input 3 delivers one.
            if (colorSet) color = GHcolor.Value;


            // material properties
            double E = ucfactory.toUnit(21000);
            da.GetData(4, ref E);
            // For example, when unconnected, E = toUnit(21000), GetData leaves it unchanged, and
            // toBase returns 21000.
            E = ucfactory.toBase(E);

            // G12 is the in-plane shear modulus and is handed to the
            // constructor in that position.
            double G12 = ucfactory.toUnit(8076);
            da.GetData(5, ref G12);
            G12 = ucfactory.toBase(G12);

            double G3 = ucfactory.toUnit(8076);
            da.GetData(6, ref G3);
            G3 = ucfactory.toBase(G3);


            double spw = ucfactory2.toUnit(78.5);
            da.GetData(7, ref spw);
            spw = ucfactory2.toBase(spw);

            double alphaT = ucfactory3.toUnit(0.000012);
            da.GetData(8, ref alphaT);
            alphaT = ucfactory3.toBase(alphaT);

            double fy = ucfactory.toUnit(23.5);
            da.GetData(9, ref fy);
            // All material values are now in base units, as the constructor and the range check
            // below expect.
            fy = ucfactory.toBase(fy);

            // creating instance of the new oponent
            string warning;
            // fy and -fy are passed as a symmetric pair alongside the von Mises flow hypothesis.
            // Any constructor message arrives through warning.
            FemMaterial mat = new FemMaterial_Isotrop(
                mtypeGH.Value, mnameGH.Value, "" /* street name according to EN1993-1-1, 2005, 3.22.1*/,
                E, G12, G3, spw, fy, -fy, FemMaterial.FlowHypothesis.mises, alphaT, color,
                out warning);

            // Every id, including the DefaultID fallback, is attached to the single material.
            foreach (string id in selElements)
                mat.AddBeamId(id);


            if (warning != string.Empty)
            {
                level = GH_RuntimeMessageLevel.Warning;
                // The iteration number tells the user which solve pass produced the message.
                msg = "Material #" + da.Iteration.ToString() + " " + warning;
            }

            // check whether E nu G fits together
            if (G12 > E * 0.5 || G12 < E / 3.0)
            {
                // This is reached when G12 falls outside [E/3, E/2]. With the defaults E = 21000
                // and G12 = 8076, the bounds are 7000 and 10500, so no warning is raised. This
                // message replaces any constructor warning set above.
                level = GH_RuntimeMessageLevel.Warning;
                msg =
                    "Material #" + da.Iteration.ToString() +
                    " : For isotropic materials G must be larger than E/3 and smaller than E/2. If this condition is not fulfilled the material behaves very strange. It may lead to an unstable structure.";
            }

            // Output 0 receives the material wrapped as GH_FemMaterial.
            da.SetData(0, new GH_FemMaterial(mat));
        }
    }
}
