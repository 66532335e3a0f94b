/*
 * A Grasshopper persistent parameter that holds GH_Load items. Raw Load objects are wrapped
 * through PreferredCast, and any other input is left unconverted. Both prompts cancel, so nothing
 * can be picked interactively from Rhino. The preview and bake interfaces are implemented: baking
 * walks the stored data and collects the ids returned by each item's
 * IGH_BakeAwareData.BakeGeometry. The explicit and public forms of Hidden share m_hidden, and both
 * clipping boxes return the same fixed ±100 cube.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Rhino.DocObjects;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;


namespace Quadaria.Loads
{
    /// <summary>
    /// Represent a grasshopper gh-param for a quadaria-Load.
    /// </summary>
    public class Param_Load :
      GH_PersistentGeometryParam<GH_Load>,
      IGH_PreviewObject,
      IGH_BakeAwareObject {
        /// <summary>
        /// The backing flag for both the public and the explicit IGH_PreviewObject Hidden
        /// properties, so a change through either is seen by the other. It starts false.
        /// </summary>
        private bool m_hidden;
        public Load gd;

        #region constructor
        /// <summary>
        /// Initializes a new instance of the Param_Load class.
        /// </summary>
        public Param_Load ()
          : base(new GH_InstanceDescription("Load (quadaria)",
                                          "Load",
                                          "External load for a statical system",
                                          "Quadaria",
                                          " Params")) {
            m_hidden = false;
          }
        #endregion constructor

        #region methods
        /// <summary>
        /// Uses the document's default attributes. Each item is cast to IGH_BakeAwareData, which
        /// GH_Load implements. Null items are skipped, and ids are added only when the item reports
        /// success.
        /// </summary>
        public void BakeGeometry (Rhino.RhinoDoc doc, List<Guid> obj_ids) {
            System.Collections.IEnumerator _enumerator;
            Rhino.DocObjects.ObjectAttributes att = doc.CreateDefaultAttributes();

            for (_enumerator = m_data.GetEnumerator(); _enumerator.MoveNext();)
            {
                Guid obj_id;
                IGH_BakeAwareData current = (IGH_BakeAwareData)(_enumerator.Current);
                if (current != null)
                {
                    if (current.BakeGeometry(doc, att, out obj_id))
                        obj_ids.Add(obj_id);
                }
            }
        }

        /// <summary>
        /// A null att is replaced with the document defaults. Otherwise the logic matches the
        /// overload above.
        /// </summary>
        public void BakeGeometry (Rhino.RhinoDoc doc,
                                  ObjectAttributes att,
                                  List<Guid> obj_ids) {
            if (att == null)
                att = doc.CreateDefaultAttributes();
            System.Collections.IEnumerator _enumerator = m_data.GetEnumerator();
            while (_enumerator.MoveNext())
            {
                Guid obj_id;
                IGH_BakeAwareData data = (IGH_BakeAwareData)_enumerator.Current;
                if (((data != null) && data.BakeGeometry(doc, att, out obj_id)))
                {
                    obj_ids.Add(obj_id);
                }
            }
        }

        public void DrawViewportMeshes (IGH_PreviewArgs args) {
            ;
        }

        public void DrawViewportWires (IGH_PreviewArgs args) {
            System.Collections.IEnumerator _enumerator = m_data.GetEnumerator();
            while (_enumerator.MoveNext())
            {
                GH_Load gkps = (GH_Load)(_enumerator.Current);
            }
        }

        /// <summary>
        /// Grasshopper calls this when it needs a fresh, empty item of the parameter type.
        /// </summary>
        protected override GH_Load InstantiateT () {
            return new GH_Load();
        }

        /// <summary>
        /// Only an actual Load instance is wrapped; any other input yields null.
        /// </summary>
        protected override GH_Load PreferredCast (object data) {
            if (data is Load)
                return new GH_Load((Load)data);

            return null;
        }

        /// <summary>
        /// Cancelling both prompts disables the parameter's set-one and set-multiple picking from
        /// Rhino.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural (ref List<GH_Load> values) {
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Singular (ref GH_Load value) {
            return GH_GetterResult.cancel;
        }
        #endregion methods

        #region properties
        /// <summary>
        /// A fixed cube from -100 to 100 on each axis, independent of the stored loads.
        /// </summary>
        public BoundingBox ClippingBox {
            get { return new BoundingBox(new Point3d(-100, -100, -100), new Point3d(100, 100, 100)); }
        }

        public override Guid ComponentGuid {
            get { return new Guid("{E5268973-00DA-429C-B8D8-93D22A0AA118}"); }
        }

        /// <summary>
        /// Bake is offered only when the parameter holds at least one item.
        /// </summary>
        bool Grasshopper.Kernel.IGH_BakeAwareObject.IsBakeCapable {
            get {
                return !(m_data.IsEmpty);
            }
        }

        BoundingBox Grasshopper.Kernel.IGH_PreviewObject.ClippingBox {
            get {
                return new BoundingBox(new Point3d(-100, -100, -100), new Point3d(100, 100, 100));
            }
        }

        bool Grasshopper.Kernel.IGH_PreviewObject.Hidden {
            get {
                return m_hidden;
            }

            set {
                m_hidden = value;
            }
        }

        /// <summary>
        /// Preview is always reported as possible.
        /// </summary>
        bool Grasshopper.Kernel.IGH_PreviewObject.IsPreviewCapable {
            get {
                return true;
            }
        }

        public bool Hidden {
            get {
                return m_hidden;
            }

            set {
                m_hidden = value;
            }
        }

        public bool IsBakeCapable {
            get {
                return !m_data.IsEmpty;
            }
        }

        public bool IsPreviewCapable {
            get {
                return true;
            }
        }

        /// <summary>
        /// The exposure of a parameter controls the visibility
        /// of its capsule on the Canvas.
        /// </summary>
        public override GH_Exposure Exposure {
            get {
                return GH_Exposure.primary;
            }
        }

        /// <summary>
        /// Provides an Icon for the Param.
        /// </summary>
        protected override System.Drawing.Bitmap Internal_Icon_24x24 {
            get {
                return Quadaria.Properties.Resources.ParamsPointLoads;
            }
        }
        #endregion properties
    }
}
