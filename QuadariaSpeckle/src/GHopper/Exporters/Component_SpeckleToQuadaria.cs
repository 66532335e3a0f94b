/*
 * Imports a Speckle structural analysis model into Quadaria3D inside Grasshopper. SolveInstance
 * casts the input to a Speckle Model, runs an ImportSpeckle converter over nodes, supports,
 * elements and loads, and converts the result to a Quadaria model. After a unit-system check, the
 * converter's logger supplies the runtime messages and the Info text. Its Mass and COG values and
 * the model's load case ids fill the remaining outputs.
 */
using ConnectorGrasshopper.Extras;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Exporters.Speckle;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.Utilities;
using Model = Objects.Structural.Analysis.Model;
using System;
using System.Drawing;
using static Quadaria.GHopper.Utilities.GHUtils;
using Quadaria.Exporters.Speckle.Properties;
using IniConfigData = Quadaria.Utilities.IniConfigData;

namespace Quadaria.GHopper.Exporters
{
    /// <summary>
    /// Grasshopper component that rebuilds a Quadaria3D model from a Speckle structural model and
    /// returns its mass, centre of gravity and load case names.
    /// </summary>
    public class Component_SpeckleToQuadaria : GH_Component
    {
        public Component_SpeckleToQuadaria()
          : base("Import Model from Speckle (Quadaria3D) (WIP)", "ImportSpeckle", "Import model from Speckle stream.", GHopper.Utilities.CategoryName.name(), "8.Export")
        {
            Hidden = true;
        }

        public override Guid ComponentGuid => new Guid("2189D3F7-CC8F-4742-BE16-5DAFC3206BFD");

        private const Grasshopper.Kernel.GH_Exposure DefaultExposure = GH_Exposure.secondary;
        /// <summary>
        /// This uses the same ini switch as the export component, but gives secondary exposure when
        /// it is enabled.
        /// </summary>
        public override GH_Exposure Exposure => (IniConfigData.IniConfig)["with_wip_components_visible"].As(false) ? DefaultExposure : GH_Exposure.hidden;


        protected override Bitmap Icon => global::Quadaria.Exporters.Speckle.Properties.Resources.Speckle_Import;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter("Structural Model", "Speckle", "Speckle Structural Model", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            var units = UnitsConversionFactory.Conv();
            // The kg conversion is built here only so that its unitB label can be formatted into
            // the mass output's name and description.
            UnitConversion keeponly_kg = units.kg();
            pManager.RegisterParam(new Param_Model(), global::Quadaria.Properties.Resources._Model, global::Quadaria.Properties.Resources._Model, global::Quadaria.Properties.Resources._ModelBasedOnInputs);
            pManager.Register_StringParam(global::Quadaria.Properties.Resources._Info, global::Quadaria.Properties.Resources._Info, global::Quadaria.Properties.Resources._InformationRegardingTheAssemblyOfTheModel);
            pManager.Register_DoubleParam(string.Format(global::Quadaria.Properties.Resources._Mass0, keeponly_kg.unitB), global::Quadaria.Properties.Resources._Mass, string.Format(global::Quadaria.Properties.Resources._MassOfStructureIn0PointMassesAreNotIncludedSinceVersion200, keeponly_kg.unitB));
            pManager.Register_PointParam(global::Quadaria.Properties.Resources._CenterOfGravity, global::Quadaria.Properties.Resources._COG, global::Quadaria.Properties.Resources._CenterOfGravityOfTheModelPointMassesAreNotIncludedSinceVersion200);
            pManager.Register_StringParam(global::Quadaria.Properties.Resources._LoadCaseNames, global::Quadaria.Properties.Resources._LCNames, global::Quadaria.Properties.Resources._ListOfLoadCaseNames);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GHUtils.TestSupportExpiration(this.Name);
            GH_SpeckleBase sppeckle = null;

            if (!DA.GetData(0, ref sppeckle))
                return;

            // The generic input must hold a Speckle Model; its value is cast directly, with no
            // type check.
            Model SpeckleModel = (Model)sppeckle.Value;

            // Model Conversion
            var structModel = new ImportSpeckle();
            // Unlike the export path, no materials, cross sections or results steps run here.
            // Convert ends the chain and returns the Quadaria model.
            Quadaria.Models.Model QuadariaModel = structModel.AddNodes(SpeckleModel)
                .AddSupports(SpeckleModel)
                .AddElements(SpeckleModel)
                .AddLoads(SpeckleModel)
                .Convert();
            // The unit check runs after conversion, so its warnings are appended to the import log
            // and reach both the runtime messages and the Info output.
            if (!global::Quadaria.Exporters.Speckle.Utilities.ValidateUnitSystem())
            {
                structModel.Logger.Add("[WARNING] Rhino units and Quadaria3D units differ.", ErrorLevel.Info);
                structModel.Logger.Add("- This can lead Speckle to misinterpret the size of your structure.\n- Please change the model unit system of Rhino to the same as Quadaria3D.");
            }
            structModel.Logger.AddRuntimeMessage(this);
            var Convert = UnitsConversionFactory.Conv();
            // Output indices follow the registration order: model, info, mass, centre of gravity,
            // load case names.
            DA.SetData(0, new GH_Model(QuadariaModel));
            DA.SetData(1, new GH_String(structModel.Logger.message()));
            // Mass is read from the converter and passed through the kg conversion's toUnit before
            // it is output.
            DA.SetData(2, Convert.kg().toUnit(structModel.Mass));
            // ToRhino.Convert turns the converter's COG into a Rhino point for the point output.
            DA.SetData(3, new GH_Point(ToRhino.Convert(structModel.COG)));
            // Load case names come from the converted model's combination collection and are set
            // as a list.
            DA.SetDataList(4, QuadariaModel.lcCombinationCollection.LoadCaseIds);
        }
    }
}
