/*
 * Converts a Quadaria model into a Speckle structural Model. After Clear has created empty
 * collections, BuildModel fills in default model info, settings and units where they are absent.
 * It then runs the Export conversions in this order: nodes, supports built against those nodes,
 * materials, elements, and last the loads, which receive the converted nodes and elements. Finish
 * wraps the collected objects into the Model, passing each empty collection as null, and sets an
 * application id on the result.
 */
using Quadaria.Exporters.Speckle;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Utilities;
using Objects.Structural.Analysis;
using Objects.Structural.Geometry;
using Objects.Structural.Loading;
using Objects.Structural.Materials;
using Objects.Structural.Properties;
using Speckle.Core.Models;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.Exporters
{
    /// <summary>
    /// Reads the configured length unit once, when the instance is created, and this instance is
    /// what the conversion calls receive.
    /// </summary>
    public class ConfigData
    {
        public string UnitLength = IniConfigData.IniConfig.UnitLength;
    }

    /// <summary>
    /// Speckle Export.
    /// </summary>
    public class SpeckleExport : ImportExport<Model>
    {
        /// <summary>
        /// Clear creates these empty and BuildModel replaces most of them. croSecsConverted is only
        /// ever created in Clear and is passed on to ConvertElements, so Clear must run before
        /// BuildModel and Finish, or that call and the Count checks in Finish meet null.
        /// </summary>
        private List<Node> nodesConverted = null;
        private List<Base> elementsConverted = null;
        private List<Base> loadsConverted = null;
        private List<Base> supportsConverted = null;
        private Dictionary<string, Property> croSecsConverted = null;
        private Dictionary<string, StructuralMaterial> materialsConverted = null;

        private Model exportModel = null;
        private ModelInfo modelInfo = null;
        private Models.Model model = null;
        private ConfigData configData = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        public SpeckleExport(Models.Model quadariaModel, ModelInfo modelInfo)
        {
            this.model = quadariaModel;
            this.modelInfo = modelInfo;
            this.configData = new ConfigData();
        }

        /// <summary>
        /// The model result.
        /// </summary>
        public override Model Model => exportModel;

        /// <summary>
        /// Builder.
        /// </summary>
        protected override void BuildModel()
        {
            // check for non supported material
            if (model.materials.OfType<Materials.FemMaterial_Orthotropic>().Any())
                logger.Add("Speckle does not support orthotropic materials.", ErrorLevel.Warning);

            // Without supplied info, a placeholder is made that holds only a fixed description and
            // the string Quadaria3D; the blocks below then fill in its settings and units.
            if (this.modelInfo == null)
            { 
                this.modelInfo = new ModelInfo(
                    null,
                    "No model description was provided.",
                    null, 
                    null, 
                    null, 
                    null, 
                    "Quadaria3D"); 
            }

            if (this.modelInfo.settings == null)
            {
                // modelUnits is set to null here so that the next block fills it from the
                // configuration.
                this.modelInfo.settings = new ModelSettings(null, null, null, IniConfigData.IniConfig.LimitDist)
                {
                    modelUnits = null
                };
            }

            if (this.modelInfo.settings.modelUnits == null)
            {
                // Units are filled only when none were given. Length, section and displacement
                // units all take the length unit from configData, force and mass come from the
                // configuration, and temperature is fixed to C.
                this.modelInfo.settings.modelUnits =
                    new ModelUnits(IniConfigData.IniConfig.UnitSystem);

                string l = configData.UnitLength;
                this.modelInfo.settings.modelUnits.length = l;
                this.modelInfo.settings.modelUnits.sections = l;
                this.modelInfo.settings.modelUnits.displacements = l;

                string f = IniConfigData.IniConfig.UnitForce;
                this.modelInfo.settings.modelUnits.force = f;

                string m = IniConfigData.IniConfig.UnitMass;
                this.modelInfo.settings.modelUnits.mass = m;

                this.modelInfo.settings.modelUnits.temperature = "C";
                this.modelInfo.settings.modelUnits.angle = UnitsConversionFactory.Conv().rad().ToString();
            }

            // Nodes come first because supports and loads both receive nodesConverted, and
            // materials come before elements because elements receive materialsConverted.
            nodesConverted = Export.ConvertNodes(this.model, this.configData); //Does not need conversions first.
            supportsConverted = Export.ConvertSupports(this.model, this.nodesConverted, this.configData); // Does not need conversions first.
            materialsConverted = Export.ConvertMaterials(this.model); // Does not need conversions first.
            // The same dictionary instance is handed to ConvertElements and then to ConvertLoads,
            // which links the element and load steps.
            Dictionary<ElementLoad, List<Base>> elementsToBeLoaded = new Dictionary<Quadaria.Loads.ElementLoad, List<Base>>();
            this.elementsConverted = Export.ConvertElements(
                this.model, this.configData, this.croSecsConverted, 
                this.materialsConverted, elementsToBeLoaded, this.logger);
            this.loadsConverted = Export.ConvertLoads(this.model, this.configData, this.logger, this.nodesConverted, this.elementsConverted, elementsToBeLoaded);
        }

        /// <summary>
        /// Reset.
        /// </summary>
        public override void Clear()
        {
            // Resets all results and starts a new logger, which leaves the collections empty but
            // non-null for BuildModel and Finish.
            exportModel = null;
            logger_ = new MessageLogger();

            // new up lists
            elementsConverted = new List<Base>();
            loadsConverted = new List<Base>();
            materialsConverted = new Dictionary<string, StructuralMaterial>();
            nodesConverted = new List<Node>();
            croSecsConverted = new Dictionary<string, Property>();
            supportsConverted = new List<Base>();
        }

        /// <summary>
        /// Assemble the FEModel.
        /// </summary>
        public override void Finish()
        {
            // An empty collection is passed as null rather than as an empty list. Nodes, elements,
            // sections and materials go in as new lists, while the loads and supports lists are
            // passed as the same list objects.
            exportModel = new Model(
                this.modelInfo,
                this.nodesConverted.Count == 0 ? null : new List<Base>(this.nodesConverted),
                this.elementsConverted.Count == 0 ? null : this.elementsConverted.ToList(), //used to create a new list of existing items.
                this.loadsConverted.Count == 0 ? null : this.loadsConverted,
                this.supportsConverted.Count == 0 ? null : this.supportsConverted, 
                this.croSecsConverted.Count == 0 ? null : new List<Base>(this.croSecsConverted.Values),
                this.materialsConverted.Count == 0 ? null : new List<Base>(this.materialsConverted.Values));
            
            // Set after construction, from the runtime type of the source model and a fixed name.
            this.exportModel.applicationId = Export.CreateApplicationID(this.model.GetType(), "Quadaria3D");
        }

        /// <summary>
        /// Add Message to Logger.
        /// </summary>
        private int AddMessageToLogger(int count, string elementType)
        {
            // Logs nothing for zero or negative counts and appends an s above one, so 3 and "beam"
            // give "3 beams converted."; the return value is always 0.
            if (count == 1)
            {
                logger.Add(count.ToString() + " " + elementType + " converted.");
            }
            else if (count > 1)
            {
                logger.Add(count.ToString() + " " + elementType + "s converted.");
            }

            return 0;
        }
    }
}
