/*
 * Wraps a Load as Grasshopper geometric goo so loads can travel through Param_Load, be shown in
 * the panel proxy and be stored in definitions. Validity and the bounding box come from the
 * wrapped Load. Setting a non-empty ReferenceID drops the wrapped value. Write stores the Load,
 * serialized by the shared ModelSerializer formatter and base64 encoded, under "Load_bin". Read
 * accepts that key or, failing it, a DataContract XML string under "Load". Duplication always goes
 * through the copy constructor.
 */
using System;
using System.IO;
using System.Runtime.Serialization;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.GUI.Canvas;
using Rhino.DocObjects;
using Rhino.Geometry;
using GH_IO.Serialization;
using Quadaria.Utilities;

namespace Quadaria.Loads
{
    public class GH_Load :
    GH_GeometricGoo<Load>,
    IGH_BakeAwareData,
    IGH_PreviewData
    {
        // data
        private Guid m_ref_id;
        #region properties
        /// <summary>
        /// Returns BoundingBox.Empty when there is no valid Load; otherwise it returns the Load's
        /// own box.
        /// </summary>
        public override BoundingBox Boundingbox {
            get {
                if (!IsValid) return BoundingBox.Empty;
                return m_value.BoundingBox;
            }
        }
        public BoundingBox ClippingBox {
            get { return this.Boundingbox; }
        }
        public override bool IsGeometryLoaded {
            get { return m_value != null && m_value.IsValid; }
        }
        public override bool IsValid {
            get { return m_value != null && m_value.IsValid; }
        }
        /// <summary>
        /// A non-empty id discards the wrapped Load, so the goo then refers to the id alone.
        /// Guid.Empty keeps the current value.
        /// </summary>
        public override Guid ReferenceID {
            get { return m_ref_id; }
            set
            {
                m_ref_id = value;
                if (!m_ref_id.Equals(Guid.Empty))
                    m_value = null;
                ClearCaches();
            }
        }
        public override string TypeDescription {
            get { return "Load"; }
        }
        public override string TypeName { get { return "Load"; } }

        BoundingBox IGH_PreviewData.ClippingBox {
            get { return Boundingbox; }
        }
        #endregion properties

        #region constructors
        public GH_Load ()
          : base()
        {
            m_ref_id = Guid.Empty;
        }

        /// <summary>
        /// Value is assigned before ReferenceID. If the source has a non-empty id, the ReferenceID
        /// setter then nulls the value that was just copied, so the copy carries only the id.
        /// Passing null throws ArgumentNullException.
        /// </summary>
        public GH_Load (GH_Load other)
          : base ()
        {
            m_ref_id = Guid.Empty;
            if (null == other)
                throw new ArgumentNullException("other");
            this.Value = other.Value;
            this.ReferenceID = other.ReferenceID;
        }

        public GH_Load (Load gr)
          : base(gr)
        {
            m_ref_id = Guid.Empty;
        }

        /// <summary>
        /// Builds a reference-only goo: the id is kept and there is no Load value.
        /// </summary>
        public GH_Load (Guid id) {
            m_ref_id = Guid.Empty;
            m_ref_id = id;
            m_value = null;
        }
        #endregion constructors

        #region methods
        /// <summary>
        /// Returns the same box from the origin to (10,10,10) whatever xform is given.
        /// </summary>
        public override BoundingBox GetBoundingBox (Transform xform) {
            BoundingBox unit = new BoundingBox(new Point3d(0, 0, 0), new Point3d(10, 10, 10));
            return unit;
        }

        /// <summary>
        /// An invalid goo returns false. A valid one returns true while obj_guid stays Guid.Empty,
        /// so Param_Load.BakeGeometry adds Guid.Empty to its id list for each valid load.
        /// </summary>
        public bool BakeGeometry (Rhino.RhinoDoc doc, ObjectAttributes att, out Guid obj_guid) {
            if (!this.IsValid)
            {
                obj_guid = Guid.Empty;
                return false;
            }

            obj_guid = Guid.Empty;

            return true;
        }

        /// <summary>
        /// Conversion of arbitrary objects through this method always fails.
        /// Param_Load.PreferredCast is what wraps raw Load objects.
        /// </summary>
        public override bool CastFrom (object source) {
            return false;
        }

        public override void ClearCaches () {

        }

        public void DrawViewportWires (GH_PreviewWireArgs args) {

        }

        public void DrawViewportMeshes (GH_PreviewMeshArgs args) {

        }

        /// <summary>
        /// Duplicate, DuplicateGeometry and DuplicateGravity all return a new GH_Load built by the
        /// copy constructor.
        /// </summary>
        public override IGH_Goo Duplicate () {
            return this.DuplicateGravity();
        }

        public GH_Load DuplicateGravity () {
            return new GH_Load(this);
        }

        public override IGH_GeometricGoo DuplicateGeometry () {
            return this.DuplicateGravity();
        }

        public override Grasshopper.Kernel.Types.IGH_GooProxy EmitProxy () {
            return new GH_LoadProxy(this);
        }

        /// <summary>
        /// The ObjectID getter shows the reference id for referenced goo and "none" otherwise. The
        /// setter applies only to referenced goo. A string that Guid cannot parse throws inside the
        /// try, is swallowed, and leaves the id unchanged.
        /// </summary>
        public class GH_LoadProxy : GH_GooProxy<GH_Load> {
            public GH_LoadProxy (GH_Load Value)
              : base(Value)
            { }

            public string ObjectID {
                get {
                    if (Owner.IsReferencedGeometry)
                        return String.Format("{0}", Owner.ReferenceID);
                    return "none";
                }
                set {
                    if (Owner.IsReferencedGeometry)
                    {
                        try
                    {
                        Guid id = new Guid(value);
                        Owner.ReferenceID = id;
                        Owner.ClearCaches();
                    }
                        catch { ;}
                    }
                }
            }
        }

        /// <summary>
        /// Returns this instance when invalid and null when valid.
        /// </summary>
        public override IGH_GeometricGoo Morph (SpaceMorph xmorph) {
            if (!IsValid)
                return this;

            return null;
        }

        /// <summary>
        /// "Load_bin" is checked first. A binary deserialization failure is swallowed and leaves
        /// Value as it was. The "Load" branch decodes the string as UTF-8 XML, and its exceptions
        /// propagate. base.Read runs in both cases and its result is returned.
        /// </summary>
        public override bool Read (GH_IO.Serialization.GH_IReader reader) {
            String s = "";
            if (reader.TryGetString("Load_bin", ref s))
            {
                IFormatter formatter = ModelSerializer.GetInstance().Formatter;
                MemoryStream ms = new MemoryStream(Convert.FromBase64String(s));
                try
                {
            Value = (Load)formatter.Deserialize(ms);
        }
                catch (Exception) { ;}
            }

            else if (reader.TryGetString("Load", ref s))
            {
                DataContractSerializer dc = new DataContractSerializer(typeof(Load));
                MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(s));
                Value = (Load)dc.ReadObject(ms);
            }

            return base.Read(reader);
        }

        /// <summary>
        /// Only the binary form is written; "Load" is a read-only key. If Serialize throws, the
        /// bytes written so far (possibly none) are still base64 encoded and stored.
        /// </summary>
        public override bool Write (GH_IO.Serialization.GH_IWriter writer) {
            IFormatter formatter = ModelSerializer.GetInstance().Formatter;
            MemoryStream ms = new MemoryStream();
            try
            {
            formatter.Serialize(ms, Value);
        }
            catch (Exception) { ;}
            string ss = Convert.ToBase64String(ms.ToArray());
            writer.SetString("Load_bin", ss);

            return base.Write(writer); ;
        }

        /// <summary>
        /// Uses the Load's own lowercase toString. With no value it falls back to the type name
        /// "Load".
        /// </summary>
        public override string ToString () {
            if (m_value == null) return TypeName;
            return m_value.toString();

        }

        /// <summary>
        /// Returns null for an invalid goo, otherwise this same instance with xform not applied.
        /// </summary>
        public override IGH_GeometricGoo Transform (Transform xform) {
            if (!IsValid )
                return null;

            return this;
        }
        #endregion methods
    }
}
