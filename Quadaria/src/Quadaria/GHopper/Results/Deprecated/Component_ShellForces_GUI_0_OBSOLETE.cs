/*
 * Hidden Grasshopper component that registers a model input, a model output and six per-shell
 * result outputs (principal forces, principal moments and shear forces), but computes nothing.
 * SolveInstance only raises an error asking the user to use another component. Because the full
 * parameter layout is still registered, documents containing the component load with their wires
 * in place, while every output stays empty.
 */
using System;
using Grasshopper.Kernel;
using Quadaria.Utilities;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;


namespace Quadaria.GHopper.Results.Deprecated
{
    public class Component_ShellForces_GUI_0_OBSOLETE : GH_Component
    {

        public Component_ShellForces_GUI_0_OBSOLETE()
        : base("Shell Forces (Quadaria3D)", "S-Forces",
              "Retrieves section forces for all shell elements of the model. The considered load-case is that set at the nearest upstream ModelView-component.",
           CategoryName.name(), SubCategoryName.results())
        {
            Hidden = true; // sets the initial state of the component to hidden
        }

        /// <summary>
        /// Saved definitions locate the component by this GUID, so it must stay unchanged for them
        /// to load.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{FB2E847B-40C0-400E-8091-401E8D14F819}");

        /// <summary>
        /// Hidden exposure keeps the component out of the toolbar, although existing documents can
        /// still contain it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resources.SectionForces;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            UnitsConversionFactory unitsConvFactory = UnitsConversionFactory.Conv();
            UnitConversion m = unitsConvFactory.m();
            pManager.AddParameter(new Param_Model(), "Analyzed model", "Model",
              "Model with calculated displacements", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // The unitB labels of these conversions are embedded in each output's name and
            // description, so changing the conversions changes the text users see on the
            // component.
            UnitsConversionFactory unitsConvFactory = UnitsConversionFactory.Conv();
            UnitConversion kN = unitsConvFactory.kN();
            UnitConversion kNm = unitsConvFactory.kN_m();
            pManager.RegisterParam(new Param_Model(), "Analyzed model", "Model",
                   "Model with calculated displacements");
            pManager.Register_DoubleParam("First principal force " + kNm.unitB, "N1",
              "First principal in-plane force N1 " + kNm.unitB + " of all shell elements. \nN: Compressive forces < 0; tensile forces > 0.");
            pManager.Register_DoubleParam("Second principal force " + kNm.unitB, "N2",
              "Second principal in-plane force N2 " + kNm.unitB + " of all shell elements. \nN: Compressive forces < 0; tensile forces > 0.");
            pManager.Register_DoubleParam("First principal moment " + kN.unitB, "M1",
                        "First principal moment M1" + kN.unitB + @" of all shell elements.");
            pManager.Register_DoubleParam("Second principal moment " + kN.unitB, "M2",
                        "Second principal moment M2" + kN.unitB + @" of all shell elements.");
            pManager.Register_DoubleParam("Shear force in 1st direction " + kNm.unitB, "V1",
                        "Shear force in 1st local direction" + kNm.unitB + @" of all shell elements.");
            pManager.Register_DoubleParam("Shear force in 2nd direction " + kNm.unitB, "V2",
                        "Shear force in 2nd local direction" + kNm.unitB + @" of all shell elements.");

        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // No output is ever set, so all seven outputs stay empty; the Error level turns the
            // component red on the canvas.
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "For this component a newer version is available. Please use that.");
        }
    }
}
