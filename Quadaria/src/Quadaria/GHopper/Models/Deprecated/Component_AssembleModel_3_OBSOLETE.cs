/*
 * Registers a Grasshopper component's inputs and outputs, but solving does nothing except post an
 * error. The inputs are points, elements, supports, loads, cross sections, materials, beam sets
 * and a limit distance; the outputs are model, info and mass. SolveInstance never reads an input
 * or sets an output, so wires into it carry data nowhere and its outputs stay empty. Hidden
 * exposure keeps it off the ribbon, while its fixed GUID still lets saved documents that contain
 * it load.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Elements;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Joints;
using Quadaria.GHopper.Loads;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Supports;
using Quadaria.GHopper.Utilities;
using Quadaria.Joints;
using Quadaria.Loads;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Properties;
using Quadaria.Supports;
using Quadaria.Utilities;
using Attributes = Grasshopper.Kernel.Attributes;

namespace Quadaria.GHopper.Models.Deprecated
{
    public class Component_AssembleModel_3_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Default for the LDist input, used only when registering that parameter; no unit
        /// conversion is applied to it here.
        /// </summary>
        private static double default_limit_dist = 0.005;

        public Component_AssembleModel_3_OBSOLETE()
          : base(
                "Assemble Model (Quadaria3D)", 
                "Assemble",
                "Creates a finite element model from given entities (points, beams, supports, loads, cross sections, materials,... ).",
                CategoryName.name(), 
                SubCategoryName.model()
          )
        {
        }

        /// <summary>
        /// Grasshopper identifies the component type by this fixed GUID, so changing it would break
        /// recognition of instances in saved documents.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{FCD0A5CA-C3E5-433B-A2AD-BA41365116FD}");

        // deprecated class becomes hidden
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Resources.FEModul;
       
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddPointParameter(
                "Point",
                "Pt",
                "Input nodes of the model that may be connected by beams. May contain duplicate points. However, in case of elements whose nodes are given by coordinates the node to which they connect is then random.",
                GH_ParamAccess.list);

            pManager.AddParameter(new Param_Element(),
                "Elem",
                "Elem",
                "Input beams/shells of the model",
                GH_ParamAccess.list);

            pManager.AddParameter(new Param_Support(),
                "Support",
                "Support",
                "input supports",
                GH_ParamAccess.list);
            pManager.AddParameter(new Param_Load(),
                "Load",
                "Load",
                "input loads",
                GH_ParamAccess.list);

            pManager.AddParameter(new Param_CrossSection(),

                "Cross section",
                "CroSec",
                "Input cross sections of the model", GH_ParamAccess.list);

            pManager.AddParameter(new Param_FemMaterial(), "Material", "Material", "Input material of the model", GH_ParamAccess.list);

            pManager.AddParameter(new Param_ElemSet(), "Beam set", "Set", "Input sets of beams", GH_ParamAccess.list);

            pManager.AddNumberParameter("LDist",
                "LDist",
                "Limit Distance for coincident points (for point-loads, supports given with coordinates). If negative nodes of elements are tested for proximity (<ABS(LDist)) to predefined Point-list only. This allows to add zero-length elements.",
                GH_ParamAccess.item,
                default_limit_dist);

            // Indices 0 to 7 cover every input except LDist at index 8, which stays required but
            // falls back on its default of 0.005.
            Params.Input[0].Optional = true;
            Params.Input[1].Optional = true;
            Params.Input[2].Optional = true;
            Params.Input[3].Optional = true;
            Params.Input[4].Optional = true;
            Params.Input[5].Optional = true;
            Params.Input[6].Optional = true;
            Params.Input[7].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            // Only the unit label unitB is used here, to name the mass unit in the output
            // description.
            var massUnitConversion = UnitsConversionFactory.Conv().kg();
            pManager.RegisterParam(new Param_Model(), "Model",
                "Model", "Model based on inputs");
            pManager.Register_StringParam("Info", "Info",
                "information regarding the assembly of the model");
            pManager.Register_DoubleParam("Mass", "Mass",
                "Mass of structure in " + massUnitConversion.unitB);
            
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // This error message is the only effect; no input is read and no output is set, so
            // Model, Info and Mass remain empty.
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                "For this component a newer version is available. Please use that. Outdated Quadaria3D-components may show strange behavior.");
        }
    }
}
