/*
 * A hidden Grasshopper component that registers the full input and output layout of a BESO
 * (bidirectional evolutionary structural optimization) designer. That layout covers the model,
 * iteration count, adding ratio, beam selection by index or id, load case, linked groups, element
 * characteristic, addition rules, distances, bidirectionality and smoothing. Solving reads none of
 * these inputs and sets none of the four outputs. Each solve only posts an error that points the
 * user to a newer component.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Quadaria.Algorithms.Deprecated {

    public class BESODesigner_2_OBSOLETE : GH_Component {
        public BESODesigner_2_OBSOLETE () :
            base("BESO Designer", "BESO Designer",
                "Does evolutionary structural optimization on designated parts of the struture",
                "Quadaria", "Algorithms") {
        }
        /// <summary>
        /// Defaults for the Iter and AddRatio inputs. default_beamId is the registered default for
        /// the Beam Id input.
        /// </summary>
        private static string default_beamId = "";
        private static int default_max_iter = 5;
        private static double default_add_ratio = 0.5;

        protected override void RegisterInputParams (GH_InputParamManager pManager) {
            pManager.AddParameter(new Quadaria.Models.Param_Model(), "Model", "Model", "Input model to be optimized", GH_ParamAccess.list);
            // Access is list, not item, so the default of 5 arrives as a one-element list.
            pManager.AddIntegerParameter("Iterations", "Iter", "number of iterations to be used for BESO.", GH_ParamAccess.list, default_max_iter);
            pManager.AddNumberParameter("Adding Ratio", "AddRatio", "target ratio of active elements to inactive elements. Should be >0 and <1.", GH_ParamAccess.list, default_add_ratio);
            pManager.AddIntegerParameter("Indexes of active Beams", "Ind", "indexes of beams that take part in the BESO. By default the whole structure is included.", GH_ParamAccess.list);
            pManager.AddTextParameter("Beam Id", "Beam Id", "identifier of beams that take part in the BESO. By default the whole structure is included.", GH_ParamAccess.list, default_beamId);
            pManager.AddIntegerParameter("Load case to consider", "LC", "number of load case", GH_ParamAccess.list, 0);
            // Tree access: each branch is one linked group, and its leaves are element indexes
            // that are added and removed together.
            pManager.AddIntegerParameter("Links", "Links", "indexes of beams that are linked, so that they can only be added and removed together. Tree required: One branch for a linked-group, its leaves=element indexes", GH_ParamAccess.tree);
            pManager.AddIntegerParameter("Elements characteristic value to consider", "Charact", "0 = elastic energy per unit volume (standard); 1 = elastic energy; 2 = bending energy; 3 = bending e. per unit volume; 4 = axial normal force; 5 = axial strain", GH_ParamAccess.list, 0);
            pManager.AddBooleanParameter("ContinuousElemAddition", "ContElemAdd", "just add elements connected to existing & participating elements or supports", GH_ParamAccess.list, false);
            pManager.AddNumberParameter("MinDist", "MinDist", "minimum distance between mid points of active elements and beso-added-elements", GH_ParamAccess.list, 0.0);
            pManager.AddNumberParameter("MaxDist", "MaxDist", "maximum tolerated distance for continuous element addition", GH_ParamAccess.list, 0.0);
            pManager.AddBooleanParameter("BiDir", "Bidir", "Bidirectional ESO: also remove least stressed elements in each iteration", GH_ParamAccess.list, true);
            pManager.AddIntegerParameter("SmoothIter", "SmoothIter", "Do additional iterations after ratio is reached to smooth the result", GH_ParamAccess.list, 0);

            // These indexes follow registration order above, so they mark Ind, Beam Id, LC and
            // Links optional. Reordering the Add calls would change which inputs become optional.
            Params.Input[3].Optional = true;
            Params.Input[4].Optional = true;
            Params.Input[5].Optional = true;
            Params.Input[6].Optional = true;
        }

        protected override void RegisterOutputParams (GH_OutputParamManager pManager) {
            pManager.Register_DoubleParam("maximum displacement", "max.disp", "maximum displacement [m] of the model after BESO.");
            pManager.RegisterParam(new Quadaria.Models.Param_Model(), "optimized model", "Model", "Model after ESO.");
            pManager.Register_StringParam("Info to BESO process", "Info", "Statistics about BESO design process");
            pManager.Register_BooleanParam("element is active", "is active", "List of boolean values corresponding to each element in the model. True if the element is active.");
        }

        /// <summary>
        /// No GetData or SetData call is made, so all outputs stay empty. The error message is
        /// posted once per solve iteration.
        /// </summary>
        protected override void SolveInstance (IGH_DataAccess DA) {
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "For this component a newer version is available. Please use that. What you see is a dummy-component that does not produce any output.");
        }

        /// <summary>
        /// Grasshopper matches saved components to this class by this GUID, so changing it breaks
        /// loading of existing definitions that contain the component.
        /// </summary>
        public override Guid ComponentGuid {
            get { return new Guid("{68BB8024-EADF-4DB2-B444-41E60F8AB285}"); }
        }

        /// <summary>
        /// Hidden removes the component from the toolbar, but existing definitions can still
        /// instantiate it.
        /// </summary>
        public override GH_Exposure Exposure {
            get {
                return GH_Exposure.hidden;
            }
        }

        protected override Bitmap Internal_Icon_24x24 {
            get {
                return Quadaria.Properties.Resources.QuadariaIcon_BESODesigner;
            }
        }
    }
}
