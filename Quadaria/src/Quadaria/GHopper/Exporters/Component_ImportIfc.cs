/*
 * Grasshopper component built on Component_Import that reads a structural model from an IFC file
 * path. RegisterEvaluationUnits adds one optional "Limit Distance" number input inside a collapsed
 * "Import Options" menu. PathImport reads that input at the slot after lastIndex, passes it
 * through IfcImportSettings to IfcFileReader and reports whether a model came back. Import from
 * text is not offered: HasTextRepresentation is false and TextImport returns false.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.Exporters;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Models;
using Quadaria.Properties;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Exporters 
{
    public class Component_ImportIfc : Component_Import
    {
        public Component_ImportIfc() : base
        (
            "Import Model from IFC (Quadaria3D)", 
            "ImportIFC (Quadaria3D)", 
            "Import a model from the .ifc-file format (IFC4 or IFC2x3)."
        )
        {}

        public override Guid ComponentGuid => new Guid("41B0B027-4C0F-4B77-9F0D-2A1A5F6E8C93");

        protected override string DialogFilter => "ifc (*.ifc)|*.ifc|All files (*.*)|*.*";

        protected override bool HasTextRepresentation => false;

        protected override Bitmap Icon => Resources.Import_IFC;

        protected override void RegisterEvaluationUnits(EvaluationUnitManager unitManager)
        {
            var settings = new IfcImportSettings();

            EvaluationUnit evalUnitIfc = new EvaluationUnit(
              "IFC Import", "IFCImport",
              "IFC importer for the Quadaria3D statical model.",
              null);

            unitManager.RegisterUnit(evalUnitIfc);

            // Start index for the plug loop; with 0 it covers every input the unit has, which here
            // is only Limit Distance.
            int numIn = 0;
            void RegisterUnitParams(GH_ExtendableMenu menu)
            {
                // inputs
                for (int i = numIn; i < evalUnitIfc.Inputs.Count; ++i)
                {
                    // Optional, so the component still solves when nothing is wired in and
                    // PathImport keeps the settings default.
                    evalUnitIfc.Inputs[i].Parameter.Optional = true;
                    menu.RegisterInputPlug(evalUnitIfc.Inputs[i]);
                }

            }

            GH_ExtendableMenu menuSettings = new GH_ExtendableMenu(1, "menuSettings") { Name = "Import Options" };
            evalUnitIfc.RegisterInputParam(new Param_Number(),
                "Limit Distance", "LDist",
                string.Empty, GH_ParamAccess.item,
                new GH_Number(settings.LimitDist));

            menuSettings.Collapse();
            evalUnitIfc.AddMenu(menuSettings);

            // Must run after the parameter is registered and the menu added, or the loop finds no
            // inputs to plug into the menu.
            RegisterUnitParams(menuSettings);
        }

        /// <summary>
        /// Text import is unsupported and always reports failure.
        /// </summary>
        protected override bool TextImport(IGH_DataAccess da, string text, ref Model model, MessageLogger logger, int lastIndex) => false;

        protected override bool PathImport(IGH_DataAccess da, string path, ref Model model, MessageLogger logger, int lastIndex)
        {
            var settings = new IfcImportSettings();
            // Get the limit distance from the input following the last index
            GH_Number limitDist = new GH_Number(settings.LimitDist);
            // The pre-increment reads slot lastIndex + 1, the first input after the base class's
            // ones; if no value arrives, limitDist keeps the IfcImportSettings default.
            da.GetData(++lastIndex, ref limitDist); settings.LimitDist = limitDist.Value;

            try
            {
                var reader = new IfcFileReader()
                {
                    Settings = settings
                };
                model = reader.Read(path, logger);
            }
            catch (Exception e)
            {
                // Reader exceptions become a logged error rather than propagating, so the null
                // check below decides the result.
                logger.Add(e.Message, ErrorLevel.Error);
            }

            // The result is false only when model is null after the read attempt.
            if (model == null)
            {
                return false;
            }

            return true;
        }
    }
}
