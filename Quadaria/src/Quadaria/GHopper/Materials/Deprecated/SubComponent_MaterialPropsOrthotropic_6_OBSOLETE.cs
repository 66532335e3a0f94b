/*
 * Builds an orthotropic material for a Grasshopper component from material type, name, element
 * ids, colour and eleven optional numeric properties. registerEvaluationUnits creates one
 * evaluation unit and its inputs, each with a default derived through two unit conversions.
 * SolveInstance reads the parent's slots 0 to 3 and this unit's inputs by fixed slot numbers.
 * Unit-bearing values are turned into base units before they reach the FemMaterial_Orthotropic
 * constructor. The collected element ids are attached to the material, any constructor warning is
 * reported through msg and level, and the wrapped material is written to output slot 0.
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
    /// Orthotropic Material Model. This is the deprecated version of  SubComponent_MaterialPropsOrthotropic@6 component from November 2017 release version
    /// </summary>
    public class SubComponent_MaterialPropsOrthotropic_6_OBSOLETE : SubComponent
    {
        /// <summary>
        /// Placeholder element id used when no supplied element converts to an id.
        /// </summary>
        private static readonly string DefaultID = string.Empty;

        /// <summary>
        /// Holds no state of its own; the owning component goes to the base class, and all work
        /// happens in the overrides below.
        /// </summary>
        public SubComponent_MaterialPropsOrthotropic_6_OBSOLETE(IGH_Component component) : base(component)
        {
        }

        /// <summary>
        /// The same text is returned by display_name, and both are handed to the EvaluationUnit
        /// constructor, so changing only one makes the unit's identifier and its shown label
        /// differ.
        /// </summary>
        public override string name()
        {
            return "Orthotropic";
        }

        public override string display_name()
        {
            return "Orthotropic";
        }

        /// <summary>
        /// Eleven inputs are registered; they are read as slots 4 to 14, after the parent
        /// component's own inputs.
        /// </summary>
        public override void registerEvaluationUnits(EvaluationUnitManager manager)
        {
            // definition of vaiables
            var cfactory = UnitsConversionFactory.Conv().kN_cm2();
            // cfactory2 serves only the specific weight and cfactory3 only the two thermal
            // expansion inputs; their unitB text is appended to input names so labels show the
            // active unit.
            var cfactory2 = UnitsConversionFactory.Conv().kN_m3();
            var cfactory3 = UnitsConversionFactory.Conv()._dT();

            // Each default literal goes through iconv.toBase and then the matching
            // cfactory.toUnit; for E1 the registered default is
            // cfactory.toUnit(iconv.toBase(21000)).
            var iconv = UnitsConversionFactory.Conv()["kN/cm2"];
            var iconv2 = UnitsConversionFactory.Conv()["kN/m3"];
            var iconv3 = UnitsConversionFactory.Conv()["1/C°"];

            // registering the evaluation unit
            var evalUnit =
                new EvaluationUnit(name(), display_name(),
                    "Defines the mechanic properties of an orthotropic material.",
                    null) {Icon = Resources.MaterialProperties};

            manager.RegisterUnit(evalUnit);

            // registering the params            
            evalUnit.RegisterInputParam(
                new Param_Number(), "Young's Modulus" + cfactory.unitB + " dir1", "E1",
                "Young's Modulus " + cfactory.unitB + " in the first material direction.",
                GH_ParamAccess.item, new GH.GH_Number(cfactory.toUnit(iconv.toBase(21000))));
            // Each index must equal the parameter's position in this unit's Inputs list, so
            // inserting a registration means renumbering every later Optional line.
            evalUnit.Inputs[0].Parameter.Optional = true;

            evalUnit.RegisterInputParam(
                new Param_Number(), "Young's Modulus" + cfactory.unitB + " dir2", "E2",
                "Young's Modulus " + cfactory.unitB + " in the second material direction.",
                GH_ParamAccess.item, new GH.GH_Number(cfactory.toUnit(iconv.toBase(21000))));
            evalUnit.Inputs[1].Parameter.Optional = true;

            evalUnit.RegisterInputParam(
                new Param_Number(), "In-plane shear modulus " + cfactory.unitB, "G12",
                "In-plane shear modulus " + cfactory.unitB + " in the first material direction.",
                GH_ParamAccess.item, new GH.GH_Number(cfactory.toUnit(iconv.toBase(8076))));
            evalUnit.Inputs[2].Parameter.Optional = true;

            // The default of -1 has no unit and is not converted; the description names 1 as the
            // value that triggers the approximate formula.
            evalUnit.RegisterInputParam(
                new Param_Number(), "In-plane lateral contraction coefficient", "nue12",
                "In-plane lateral contraction coefficient. " +
                "In case nue12==1  the approximate formula of Huber is applied to calculate " +
                "nue12 from E1, E2 and G12. See " +
                "HUBER M.T.: The theory of crosswise reinforced ferro-concrete slabs and " +
                "its application to various constructional problems involving rectangular " +
                "slabs, Der Bauingenieur, 1923, 4(12), 354-360 and 4(13), 392-395.",
                GH_ParamAccess.item, new GH.GH_Number(-1.0));
            // Inputs[3] is read as slot 7 in SolveInstance, the registered index plus four, as
            // with every input here.
            evalUnit.Inputs[3].Parameter.Optional = true;

            evalUnit.RegisterInputParam(
                new Param_Number(), "Transverse shear modulus " + cfactory.unitB + " dir1", "G31",
                "Transverse shear modulus " + cfactory.unitB +
                " of the material in the section perpendicular to the first material direction.",
                GH_ParamAccess.item, new GH.GH_Number(cfactory.toUnit(iconv.toBase(8076))));
            // G31 and G32 share G12's default of 8076 in the fixed unit, so an unconnected
            // material has equal shear moduli in all three directions.
            evalUnit.Inputs[4].Parameter.Optional = true;

            evalUnit.RegisterInputParam(
                new Param_Number(), "Transverse shear modulus " + cfactory.unitB + " dir2", "G32",
                "Transverse shear modulus " + cfactory.unitB +
                " of the material in the section perpendicular to the second material direction.",
                GH_ParamAccess.item, new GH.GH_Number(cfactory.toUnit(iconv.toBase(8076))));
            evalUnit.Inputs[5].Parameter.Optional = true;

            evalUnit.RegisterInputParam(
                new Param_Number(), "Specific weight " + cfactory2.unitB, "gamma",
                "Specific weight " + cfactory2.unitB + " of material.",
                GH_ParamAccess.item, new GH.GH_Number(cfactory2.toUnit(iconv2.toBase(78.5))));
            // Read as slot 10 in SolveInstance and converted with ucfactory2, matching the
            // cfactory2 used for its label and default.
            evalUnit.Inputs[6].Parameter.Optional = true;

            evalUnit.RegisterInputParam(
                new Param_Number(), "Coefficient of thermal expansion " + cfactory3.unitB + " dir1", "alphaT1",
                "Coefficient of thermal expansion " + cfactory3.unitB + " in the first material direction.",
                GH_ParamAccess.item, new GH.GH_Number(cfactory3.toUnit(iconv3.toBase(0.000012))));
            // alphaT1 and alphaT2 share one default, so unconnected inputs give the same expansion
            // in both directions.
            evalUnit.Inputs[7].Parameter.Optional = true;

            evalUnit.RegisterInputParam(
                new Param_Number(), "Coefficient of thermal expansion " + cfactory3.unitB + " dir2", "alphaT2",
                "Coefficient of thermal expansion " + cfactory3.unitB + " in the second material direction.",
                GH_ParamAccess.item, new GH.GH_Number(cfactory3.toUnit(iconv3.toBase(0.000012))));
            evalUnit.Inputs[8].Parameter.Optional = true;

            evalUnit.RegisterInputParam(
                new Param_Number(), "Yield strength " + cfactory.unitB + " dir1", "fy1",
                "Yield strength " + cfactory.unitB + " in the first material direction.",
                GH_ParamAccess.item, new GH.GH_Number(cfactory.toUnit(iconv.toBase(23.5))));
            // In SolveInstance fy1 and its negation are both passed on, so this one input sets the
            // limits in both signs for the first direction.
            evalUnit.Inputs[9].Parameter.Optional = true;

            evalUnit.RegisterInputParam(
                new Param_Number(), "Yield strength " + cfactory.unitB + " dir2", "fy2",
                "Yield strength " + cfactory.unitB + " in the second material direction.",
                GH_ParamAccess.item, new GH.GH_Number(cfactory.toUnit(iconv.toBase(23.5))));
            evalUnit.Inputs[10].Parameter.Optional = true;
        }

        /// <summary>
        /// Fifteen slots are read in registration order; inserting an input would shift every later
        /// property.
        /// </summary>
        public override void SolveInstance(IGH_DataAccess da, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = string.Empty;
            // Starting at Warning means a nonempty msg is always paired with Warning level; an
            // empty msg leaves the level unused.
            level = GH_RuntimeMessageLevel.Warning;

            // defining conversionfactory
            var fac = UnitsConversionFactory.Conv();
            // The three converters mirror those used at registration: stiffness and strength,
            // specific weight, and thermal expansion.
            var ucfactory = fac.kN_cm2();
            var ucfactory2 = fac.kN_m3();
            var ucfactory3 = fac._dT();

            // getting mandatory input parameters        
            GH.GH_String mtypeGH = new GH.GH_String("Steel");
            // The prefilled "Steel" is the value used when GetData does not replace it; the name
            // below falls back to "S235" the same way.
            da.GetData(0, ref mtypeGH);

            GH.GH_String mnameGH = new GH.GH_String("S235");
            da.GetData(1, ref mnameGH);

            // get assigned elements

            List<Grasshopper.Kernel.Types.IGH_Goo> inputElementProperties =
                new List<Grasshopper.Kernel.Types.IGH_Goo>();
            // Unconvertible items are dropped; an empty result falls back to DefaultID below.
            bool selElementsProvided = da.GetDataList(2, inputElementProperties);

            List<string> selElements = new List<string>();
            // SelectWhere keeps only items whose conversion returns true, taking the id from the
            // tuple; three items with one unconvertible give two ids.
            if (selElementsProvided)
                selElements = inputElementProperties.SelectWhere(i => (i.TryConvertElementIDOld(out string id), id))
                    .ToList();
            if (!selElements.Any())
            {
                selElements.Add(DefaultID);
            }

            // get assigned colors

            GH.GH_Colour GHcolor = new GH.GH_Colour();
            bool colorSet = da.GetData(3, ref GHcolor);
            // Left null when slot 3 gives no colour, so the constructor receives no colour instead
            // of the GH_Colour default.
            Color? color = null;
            if (colorSet) color = GHcolor.Value;

            // material properties
            double E = ucfactory.toUnit(21000);
            da.GetData(4, ref E);
            // Whether or not slot 4 is connected, E leaves this step in base units; unconnected,
            // it is toBase(toUnit(21000)).
            E = ucfactory.toBase(E);

            double E2 = ucfactory.toUnit(21000);
            da.GetData(5, ref E2);
            E2 = ucfactory.toBase(E2);

            double G12 = ucfactory.toUnit(8076);
            da.GetData(6, ref G12);
            G12 = ucfactory.toBase(G12);

            // nue12 is dimensionless, so it skips unit conversion; the -1 default is passed
            // through unchanged to the constructor.
            double nue12 = -1.0;
            da.GetData(7, ref nue12);

            double G31 = ucfactory.toUnit(8076);
            da.GetData(8, ref G31);
            G31 = ucfactory.toBase(G31);

            double G32 = ucfactory.toUnit(8076);
            da.GetData(9, ref G32);
            G32 = ucfactory.toBase(G32);

            double spw = ucfactory2.toUnit(78.5);
            // Slot 10 holds gamma because nue12 took slot 7 and pushed the later properties one
            // slot past their isotropic counterparts.
            da.GetData(10, ref spw);
            spw = ucfactory2.toBase(spw);

            double alphaT1 = ucfactory3.toUnit(0.000012);
            da.GetData(11, ref alphaT1);
            alphaT1 = ucfactory3.toBase(alphaT1);

            double alphaT2 = ucfactory3.toUnit(0.000012);
            da.GetData(12, ref alphaT2);
            alphaT2 = ucfactory3.toBase(alphaT2);

            double fy1 = ucfactory.toUnit(23.5);
            da.GetData(13, ref fy1);
            fy1 = ucfactory.toBase(fy1);

            double fy2 = ucfactory.toUnit(23.5);
            da.GetData(14, ref fy2);
            fy2 = ucfactory.toBase(fy2);

            // creating instance of the new oponent
            string warning;
            // Arguments run E1, E2, G12, nue12, G31, G32, gamma, then fy1 and fy2 with their
            // negations; with fy1 at 23.5 the third strength value is -23.5. Two 0.0 values, the
            // flow hypothesis, both expansion coefficients and the colour follow.
            FemMaterial mat = new FemMaterial_Orthotropic(
                mtypeGH.Value, mnameGH.Value, "" /* street name according to EN1993-1-1, 2005, 3.22.1*/,
                E, E2, G12, nue12, G31, G32,
                spw,
                fy1, fy2, -fy1, -fy2, 0.0, 0.0, FemMaterial.FlowHypothesis.mises, alphaT1, alphaT2,
                color,
                out warning);

            // Unlike the isotropic versions, no shear-modulus range check follows, so the
            // constructor warning is the only message.
            if (warning != string.Empty)
            {
                level = GH_RuntimeMessageLevel.Warning;
                // The Iteration prefix tells messages from separate solver iterations apart,
                // giving for example "Material #2 " followed by the constructor's text.
                msg = "Material #" + da.Iteration.ToString() + " " + warning;
            }

            // Ids are added after the warning check; the order does not change the output because
            // both happen before SetData.
            foreach (string id in selElements)
                mat.AddBeamId(id);

            // The material is output even when a warning was recorded, so downstream components
            // still receive it.
            da.SetData(0, new GH_FemMaterial(mat));
        }
    }
}
