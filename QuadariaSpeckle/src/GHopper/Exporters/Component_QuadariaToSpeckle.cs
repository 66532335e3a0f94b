/*
 * Exports a Quadaria3D model to Speckle inside Grasshopper. SolveInstance reads the model and an
 * optional Speckle ModelInfo, runs an ExportSpeckle converter through its Add steps, attaches the
 * info and calls Convert. A unit-system check then appends warnings to the converter's logger. The
 * logger's text goes to the Info output and its entries become runtime messages on the component.
 * The converted Speckle model is wrapped as a GH_SpeckleBase for the first output.
 */
using Grasshopper.Kernel;
using System;
using Model = Objects.Structural.Analysis.Model;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;
using Quadaria.GHopper.Models;
using ConnectorGrasshopper.Extras;
using Speckle.Core.Models;
using Objects.Structural.Analysis;
using Quadaria.Exporters.Speckle;
using Quadaria.Utilities;
using Quadaria.GHopper.Utilities;
using System.Drawing;
using static Quadaria.GHopper.Utilities.GHUtils;
using Quadaria.Exporters.Speckle.Properties;
using IniConfigData = Quadaria.Utilities.IniConfigData;

namespace Quadaria.GHopper.Exporters
{
    /// <summary>
    /// Grasshopper component that converts a Quadaria3D model into a Speckle structural analysis
    /// model and reports the conversion log.
    /// </summary>
    public class Component_QuadariaToSpeckle : GH_Component
    {
        public Component_QuadariaToSpeckle()
          : base("Export Model to Speckle (Quadaria3D) (WIP)", "ExportModel", "Export model to Speckle structural model object.", GHopper.Utilities.CategoryName.name(), "8.Export")
        {
            Hidden = true;
        }

        public override Guid ComponentGuid => new Guid("85B8F3C3-044B-44F3-9CAF-12B7667E30A9");

        private const GH_Exposure DefaultExposure = GH_Exposure.primary;
        /// <summary>
        /// The component stays hidden from the toolbar unless the ini key
        /// with_wip_components_visible reads true. As(false) supplies false as the fallback, so
        /// primary exposure needs an explicit opt-in.
        /// </summary>
        public override GH_Exposure Exposure => (IniConfigData.IniConfig)["with_wip_components_visible"].As(false) ? DefaultExposure : GH_Exposure.hidden;


        protected override Bitmap Icon => global::Quadaria.Exporters.Speckle.Properties.Resources.Speckle_Export;
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Model(), global::Quadaria.Properties.Resources._Model, global::Quadaria.Properties.Resources._Model, global::Quadaria.Properties.Resources._ModelToBeExported, GH_ParamAccess.item);
            pManager.AddGenericParameter("Model Info", "Info", "Speckle Structural Model Info", GH_ParamAccess.item);
            // Index 1 is the Model Info input; marking it optional lets the component solve
            // without it, in which case modelInfo stays null when it reaches AddModelInfo.
            pManager[1].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_GenericObject(), "Structural Model", "Speckle", "Speckle Structural Model");
            pManager.AddTextParameter("Info", "Info", "Event-log from the export procedure.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GHUtils.TestSupportExpiration(this.Name);
            GH_Model model = null;

            // Without a model nothing is converted and both outputs stay unset.
            if (!DA.GetData(0, ref model))
                return;

            Quadaria.Models.Model QuadariaModel = model.Value;

            GH_SpeckleBase speckleModelInfo = null;
            ModelInfo modelInfo = null;
            if (DA.GetData(1, ref speckleModelInfo))
                modelInfo = (ModelInfo)speckleModelInfo.Value;

            // Model Conversion
            var modelConverter = new ExportSpeckle();
            
            // The steps run on one converter in a fixed order, nodes first and results last. The
            // chained return values are dropped, and the local variable is used again below.
            modelConverter
                .AddNodes(QuadariaModel)
                .AddSupports(QuadariaModel)
                .AddMaterials(QuadariaModel)
                .AddCrossSections(QuadariaModel)
                .AddElements(QuadariaModel)
                .AddLoads(QuadariaModel)
                .AddResults(QuadariaModel);
            // AddModelInfo is called on the ExportSpeckle variable rather than on the chain,
            // because the base converter type declares no such method.
            var convertedModel = modelConverter.AddModelInfo(modelInfo).Convert();

            if (!global::Quadaria.Exporters.Speckle.Utilities.ValidateUnitSystem())
            {
                modelConverter.Logger.Add("[WARNING] Rhino units and Quadaria3D units differ.", ErrorLevel.Info);
                modelConverter.Logger.Add("- This can lead Speckle to misinterpret the size of your structure.\n- Please change the model unit system of Rhino to the same as Quadaria3D.", ErrorLevel.Info);
            }

            // The log text is read after the unit warnings are added, so the Info output includes
            // them.
            string errors = modelConverter.Logger.message();
            modelConverter.Logger.AddRuntimeMessage(this);

            DA.SetData(0, new GH_SpeckleBase(convertedModel));
            DA.SetData(1, errors);
        }
    }
}
