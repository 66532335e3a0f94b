/*
 * Splits one mesh-load into the point-loads and element-loads it holds, wrapping each in GH_Load
 * for the two list outputs. An input that is not a MeshLoad yields a warning and no output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Attributes;

using Rhino.Geometry;

using Quadaria.Utilities;
using Quadaria.CrossSections;

using Quadaria.Materials;
using Quadaria.Models;

using Quadaria.Elements;

using Quadaria.Geometry;

using Quadaria.Supports;

namespace Quadaria.Loads.GUI {
    public class Component_DisassembleMeshLoad : GH_Component {

        /// <summary>
        /// Initializes a new instance of the Component_DisassembleMeshLoad class.
        /// </summary>
        public Component_DisassembleMeshLoad()
          : base("Disassemble Mesh Load (quadaria)", "DisMLoad",
              "Converts mesh-loads to point- and element-loads.",
              "Quadaria", "Load") {
            // Turns off the component's viewport preview by default.
            Hidden = true;
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager) {
            // Item access means SolveInstance runs once per incoming load, and the outputs form
            // one list pair per load.
            pManager.AddParameter(new Param_Load(), "Mesh-Load", "MLoad", "Mesh load to be converted to point-loads", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager) {
            pManager.RegisterParam(new Param_Load(), "Point-Load", "PLoad", "Output point-loads");
            pManager.RegisterParam(new Param_Load(), "Element-Load", "ELoad", "Output element-loads");
        }

        protected override void SolveInstance(IGH_DataAccess DA) {
            GH_Load load_handle = null;
            // When the input has no data, the component returns without setting either output.
            if (!DA.GetData(0, ref load_handle)) {
                return;
            }

            // The as-cast gives null for any other load type, which is handled below instead of
            // throwing.
            MeshLoad mesh_load = load_handle.Value as MeshLoad;
            if (mesh_load == null) {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
                  "Load-object " + DA.Iteration + " is not a mesh-load.");
                return;
            }

            // The wrapper list is pre-sized to the number of point loads, since exactly one
            // GH_Load is created per load.
            List<PointLoad> ploads = mesh_load.pointLoads();
            List<GH_Load> ploads_wrapper = new List<GH_Load>(ploads.Count);

            foreach (PointLoad pl in ploads) {
                ploads_wrapper.Add(new GH_Load(pl));
            }

            {
                List<ElementLoad> eloads = mesh_load.elementLoads();
                {
                    List<GH_Load> eloads_wrapper = new List<GH_Load>(eloads.Count);

                    foreach (ElementLoad el in eloads) {
                        eloads_wrapper.Add(new GH_Load(el));
                    }

                    {
                        // Both outputs are set only after both lists are built, so each run yields
                        // either both lists or, on the early returns, neither.
                        DA.SetDataList(0, ploads_wrapper);
                        DA.SetDataList(1, eloads_wrapper);
                    }
                }
            }
        }

        public override Guid ComponentGuid {
            get { return new Guid("{22F9B7A0-0724-48CB-8B23-223B5E863A3F}"); }
        }

        public override GH_Exposure Exposure {
            get { return GH_Exposure.primary; }
        }

        protected override System.Drawing.Bitmap Icon {
            get {
                return Quadaria.Properties.Resources.QuadariaIcon_MeshToPointLoad;
            }
        }
    }
}
