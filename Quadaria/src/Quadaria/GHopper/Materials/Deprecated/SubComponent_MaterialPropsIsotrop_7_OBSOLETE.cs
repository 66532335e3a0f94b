/*
 * Builds an isotropic FEM material for a Grasshopper sub-component from a single element
 * reference. registerEvaluationUnits declares the "Isotrop" unit with six optional number inputs
 * whose defaults appear in the active display unit. SolveInstance reads the type, the name, one
 * element, a colour and six numbers, converting each number to base units. It then constructs a
 * FemMaterial_Isotrop, attaches one id and writes the result to output 0. Constructor warnings and
 * a shear-modulus range check are reported through msg and level.
 */
using GH = Grasshopper.Kernel.Types;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Materials;
using Quadaria.Properties;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Materials.Deprecated
{
    /// <summary>
    /// Isotropic material properties. This is the deprecated version of SubComponent_MaterialPropsIsotrop@7 component from 2018 spring version
    /// </summary>
    
    public class SubComponent_MaterialPropsIsotrop_7_OBSOLETE : SubComponent
    {
        /// <summary>
        /// This id is attached when no element arrives or the element does not convert, so exactly
        /// one AddBeamId call happens per solve.
        /// </summary>
        private static readonly string DefaultID = string.Empty;
        
        public SubComponent_MaterialPropsIsotrop_7_OBSOLETE(IGH_Component component) : base(component)
        {
        }

        public override string name()
        {
            return "Isotrop";
        }

        public override string display_name()
        {
            return "Isotrop";
        }

        /// <summary>
        /// Literal defaults are read in a named unit (iconv*), taken to base, then shown in the
        /// active display unit (cfactory*). unitB adds the unit text to each label and description.
        /// </summary>
        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            // definition of vaiables
            UnitConversion cfactory = UnitsConversionFactory.Conv().kN_cm2();
            UnitConversion cfactory2 = UnitsConversionFactory.Conv().kN_m3();
            UnitConversion cfactory3 = UnitsConversionFactory.Conv()._dT();

            UnitConversion iconv = UnitsConversionFactory.Conv()["kN/cm2"];
            UnitConversion iconv2 = UnitsConversionFactory.Conv()["kN/m3"];
            UnitConversion iconv3 = UnitsConversionFactory.Conv()["1/C°"];

            // registering the evaluation unit
            EvaluationUnit evalUnit =
                new EvaluationUnit(name(), display_name(),
                    "Defines the mechanic properties of an isotrop material.",
                    null);

            // The icon is set before registration, so the registered unit already carries it.
            evalUnit.Icon = Resources.MaterialProperties;

            mngr.RegisterUnit(evalUnit);

            // registering the params            
            evalUnit.RegisterInputParam(
                new Param_Number(), "Young's Modulus " + cfactory.unitB, "E",
                "Young's Modulus " + cfactory.unitB + " of the material.",
                GH_ParamAccess.item, new GH.GH_Number(cfactory.toUnit(iconv.toBase(21000))));
            // An optional input lets the solve fall back to its default when unconnected.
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
        /// The six numbers sit at input indices 4 to 9. Each is preset to its base default in
        /// display units, replaced by any incoming value, then converted back to base.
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
            // If input 0 supplies nothing, "Steel" stays as the type; "S235" plays the same role
            // for the name below.
            da.GetData(0, ref mtypeGH);

            GH.GH_String mnameGH = new GH.GH_String("S235");
            da.GetData(1, ref mnameGH);

            // getting optional input parameters

            // get assigned element
            GH.IGH_Goo inputElement = null;
            // Only one element is read here, and the returned flag records whether it arrived.
            bool selElementProvided = da.GetData(2, ref inputElement);

            GH.GH_Colour GHcolor = new GH.GH_Colour();
            bool colorSet = da.GetData(3, ref GHcolor);
            Color? color = null;
            // The colour remains null unless input 3 supplies one.
            if (colorSet) color = GHcolor.Value;

            // material properties
            double E = ucfactory.toUnit(21000);
            da.GetData(4, ref E);
            // For example, when unconnected, toBase(toUnit(21000)) gives back 21000.
            E = ucfactory.toBase(E);

            // G12 is the in-plane shear modulus, not a Poisson ratio, and is passed as such.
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
            // From here on every value is in base units.
            fy = ucfactory.toBase(fy);

            // creating instance of the new oponent
            string warning;
            // The yield strength is passed as fy and -fy together with the von Mises hypothesis,
            // and constructor messages come back through warning.
            FemMaterial mat = new FemMaterial_Isotrop(
                mtypeGH.Value, mnameGH.Value, "" /* street name according to EN1993-1-1, 2005, 3.22.1*/,
                E, G12, G3, spw, fy, -fy, FemMaterial.FlowHypothesis.mises, alphaT, color,
                out warning);

            // Short-circuiting means TryConvertElementIDOld runs only when input 2 delivered data;
            // otherwise, or when conversion fails, DefaultID is used.
            var selElement = selElementProvided && inputElement.TryConvertElementIDOld(out string id) ? id : DefaultID;
            mat.AddBeamId(selElement);

            if (warning != string.Empty)
            {
                level = GH_RuntimeMessageLevel.Warning;
                // The iteration number identifies which solve pass raised the message.
                msg = "Material #" + da.Iteration.ToString() + " " + warning;
            }

            // check whether E nu G fits together
            if (G12 > E * 0.5 || G12 < E / 3.0)
            {
                // Raised when G12 lies outside [E/3, E/2]. For example, E = 21000 gives the range
                // 7000 to 10500, which the default 8076 satisfies. This message overwrites any
                // constructor warning.
                level = GH_RuntimeMessageLevel.Warning;
                msg =
                    "Material #" + da.Iteration.ToString() +
                    " : For isotropic materials G must be larger than E/3 and smaller than E/2. If this condition is not fulfilled the material behaves very strange. It may lead to an unstable structure.";
            }

            // The material is emitted on output 0 as GH_FemMaterial.
            da.SetData(0, new GH_FemMaterial(mat));
        }
    }
}
