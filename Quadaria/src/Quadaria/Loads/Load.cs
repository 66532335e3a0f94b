/*
 * Models loads in a structural model and hands them to a finite-element backend. Each load has a
 * load case index, and a negative index stands for every case. An element load names a beam id. It
 * is first attached to each model element that id selects, and later pushed into the backend
 * element one load case at a time. The pretension load is an initial strain: it passes a negated
 * strain to the backend element and draws its size in the viewport for straight-line and shell
 * elements.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
                using System.Drawing;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Quadaria.Global;
using Quadaria.Utilities;
using Quadaria.CrossSections;
using Quadaria.Models;
using Quadaria.Nodes;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Supports;
using Grasshopper.Kernel.Types;
using RH = Rhino.Geometry;

namespace Quadaria.Loads
{
    /// <summary>
    /// The KnownType list lets the DataContract serializer read and write these derived types
    /// through a Load reference.
    /// </summary>
    [Serializable]
    [KnownType(typeof(PointMass))]
    [KnownType(typeof(GravityLoad))]
    [KnownType(typeof(Imperfection))]
    [KnownType(typeof(TemperatureLoad))]
    [KnownType(typeof(ElementLoad))]
    [KnownType(typeof(MeshLoad))]
    [KnownType(typeof(PointLoad))]
    [KnownType(typeof(Mesh_PointLoad))]
    [KnownType(typeof(PreTensionLoad))]
    [KnownType(typeof(UniformlyDistLoad))]
    [KnownType(typeof(Mesh_UniformlyDistLoad))]
    
    [DataContract]
    public abstract class Load : ICloneable
    {
        /// <summary>
        /// Index of the load case; element loads spread a negative value over every case when
        /// written to the backend.
        /// </summary>
        [DataMember]
        protected int _loadcase;
        public int loadcase { get { return _loadcase; } set { _loadcase = value; } }

        // virtual and abstract methods
        public virtual bool IsValid { get { return true; } }
        /// <summary>
        /// MemberwiseClone copies fields as they are, so any reference-typed field would be shared
        /// between the original and the clone.
        /// </summary>
        public virtual object Clone() { return MemberwiseClone(); }
        public virtual RH.BoundingBox BoundingBox { get { return new RH.BoundingBox(0,0,0, 5,5,5); } }
        public virtual bool generated() { return false; }
        public abstract string toString();
        public abstract Color charColor();
        public abstract double maxAbsLoad();


        // constructors
        protected Load() { }
        protected Load(int loadcase) { _loadcase = loadcase; }
        /// <summary>
        /// Only the load case is copied here; derived copy constructors copy their own fields after
        /// this one runs.
        /// </summary>
        public Load(Load other) { _loadcase = other._loadcase; }
    }

    /// <summary>
    /// Base class for all element loads.
    /// </summary>
    [Serializable]
    [DataContract]
    public abstract class ElementLoad : Load
    {
        [DataMember]
        protected LoadOrientation _q_orient;
        [DataMember]
        protected string _beam_id;

        public LoadOrientation q_orient { get { return _q_orient; } }

        protected ElementLoad() { }
        protected ElementLoad(string beam_id, int loadcase) : base(loadcase) { _beam_id = beam_id; }
        public ElementLoad(ElementLoad other)
            : base(other)
        {
            _beam_id = other._beam_id;
        }
        public bool matchIds(List<string> ids)
        {
            return ListMatcher.match(_beam_id, ids);
        }
        public string beamId { get { return _beam_id; } }
        public override RH.BoundingBox BoundingBox { get { return new RH.BoundingBox(0, 0, 0, 5, 5, 5); } }

        // virtual methods
        public abstract void preview(
            ModelElement elem,
            IGH_PreviewArgs args,
            Model model,
            int lc,
            double force_scale,
            bool with_numbers,
            string load_number_fmt,
            RH.Transform t,
            int offset);

        /// <summary>
        /// Writes this load into a single backend load case; the int overload below picks which
        /// cases to call it for.
        /// </summary>
        public abstract void addToElement(feb.Element fe_elem, uint lc);

        public virtual void addToElement(feb.Element fe_elem, int numLC)
        {
            // Example: loadcase -1 with numLC 3 gives lcMin 0 and lcMax 2, so cases 0, 1 and 2
            // each receive the load; loadcase 2 gives only case 2.
            int lcMin = loadcase < 0 ? 0 : loadcase;
            int lcMax = loadcase < 0 ? numLC - 1 : loadcase;
            for (uint lc = (uint)lcMin; lc <= (uint)lcMax; ++lc)
                addToElement(fe_elem, lc);
        }

        public virtual void addToElement(
            List<ModelElement> elems, ItemSelector elem_id2ind)
        {
            // Every index the selector returns for this beam id receives this same instance, not a
            // copy.
            List<int> inds = elem_id2ind.select(beamId);
            foreach (int ind in inds)
                elems[ind].add(this);
        }

        /// <summary>
        /// Maps the model's orientation enum to the backend enum; any value not listed falls back
        /// to local.
        /// </summary>
        public feb.Load.loadOrientation fe_orient
        {
            get
            {
                switch (_q_orient)
                {
                    case LoadOrientation.global: 
                        return feb.Load.loadOrientation.global;
                    case LoadOrientation.local:  
                        return feb.Load.loadOrientation.local;
                    case LoadOrientation.proj:   
                        return feb.Load.loadOrientation.proj;
                    default: 
                        return feb.Load.loadOrientation.local;
                }
            }
        }
    }
    
    /// <summary>
    /// Class defining beam elements that have been pre-tensioned using a constant eps0 prestrain.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PreTensionLoad : ElementLoad
    {
        [DataMember]
        private double _eps0;
        public double EPS0 { get { return _eps0; } }

        /// <summary>
        /// disp_scale_factor enlarges the drawn offset in preview; anno_scale_factor turns the
        /// strain into the shown number, so eps0 0.002 reads as 2. Derived classes can override
        /// these and the texts below.
        /// </summary>
        protected virtual double disp_scale_factor { get { return 1000; } }
        protected virtual double anno_scale_factor { get { return 1000; } }
        protected virtual string anno_text_long { get { return "Pretensioning"; } }
        protected virtual string anno_text_short { get { return "epsP"; } }
        protected virtual string anno_text_unit { get { return UnitsConversionFactories.Conv().mystrain().unitB; } }

        // constructor
        public PreTensionLoad() { }
        public PreTensionLoad(string beam_id, double eps0, int loadcase)
            : base(beam_id, loadcase)
        {
            _eps0 = eps0;
        }
        public PreTensionLoad(PreTensionLoad other)
            : base(other)
        {
            _eps0 = other._eps0;
        }
        public override string toString()
        {
            // For beam B1, eps0 0.002 and load case 0 this gives "Pretensioning: Beam Id(B1)
            // epsP=2" followed by the unit and " LC[0]".
            string res = anno_text_long + ": "
                       + "Beam Id(" + _beam_id + ") "
                       + anno_text_short + "=" + _eps0 * anno_scale_factor + anno_text_unit
                       + " LC[" + _loadcase + "]";
            return res;
        }
        public override void preview(
            ModelElement elem,
            IGH_PreviewArgs args,
            Model model,
            int lc,
            double force_scale,
            bool with_numbers,
            string load_number_fmt,
            RH.Transform t,
            int offset)
        {
            // Scaled before drawing so that small strains give visible offsets.
            force_scale *= disp_scale_factor;
            // Drawn when the preview shows all cases (-1), when the cases match, or when the load
            // applies to all cases.
            if (lc == -1 || lc == _loadcase || _loadcase == -1)
            {
                // beam?
                if (elem is ModelElementStraightLine)
                {
                    // The backend element is fetched only to get the local axes; the third axis,
                    // localCoSys[2], becomes the direction of the offset.
                    feb.Element febElem = model.febmodel.element(elem.fe_id);
                    RH.Vector3d [] localCoSys = elem.localCoSys(febElem);
                    RH.Vector3d excentricity = elem.totalEccentricity(model);
                    // Both end points are shifted by the element's total eccentricity so that the
                    // drawing follows the offset axis and not the node positions.
                    RH.Point3d p1 = model.nodes[elem._node_inds[0]].pos + excentricity;
                    RH.Point3d p2 = model.nodes[elem._node_inds[1]].pos + excentricity;
                    RH.Point3d anno_pt = drawLoadLine(
                        args,
                        new RH.Line(p1, p2),
                        localCoSys[2],
                        force_scale);
                    if (with_numbers)
                        Utils.drawAnnotation(
                            args,
                            anno_pt,
                            t,
                            anno_text_short + "=" + load_number_fmt + anno_text_unit,
                            _eps0 * anno_scale_factor,
                            charColor(),
                            offset);
                }
                // shell?
                else if (elem is ModelShell)
                {
                    // Each face edge is drawn offset along that face's normal. anno_pt adds up the
                    // midpoints of the offset edges, and these are averaged for the label.
                    RH.Mesh mesh = ((ModelShell)elem).mesh;
                    RH.Point3d anno_pt = new RH.Point3d(0,0,0);
                    int numPts = 0;
                    foreach (RH.MeshFace mf in mesh.Faces)
                    {
                        RH.Vector3d loadVec = Utils.faceNormal(mesh, mf);

                        // line A-B
                        RH.Point3d p1 = mesh.Vertices[mf.A];
                        RH.Point3d p2 = mesh.Vertices[mf.B];
                        anno_pt += drawLoadLine(args, new RH.Line(p1, p2), loadVec, force_scale);

                        // line B-C
                        p1 = p2;
                        p2 = mesh.Vertices[mf.C];
                        anno_pt += drawLoadLine(args, new RH.Line(p1, p2), loadVec, force_scale);

                        // quad?
                        if (mf.C != mf.D)
                        {
                            // line C-D
                            p1 = p2;
                            p2 = mesh.Vertices[mf.D];
                            anno_pt += drawLoadLine(args, new RH.Line(p1, p2), loadVec, force_scale);
                            // A quad adds one more edge to the count. A triangle, where D equals
                            // C, has three edges, because its D-A edge is the closing edge C-A.
                            ++numPts;
                        }

                        // line D-A
                        p1 = p2;
                        p2 = mesh.Vertices[mf.A];
                        anno_pt += drawLoadLine(args, new RH.Line(p1, p2), loadVec, force_scale);
                        numPts += 3;
                    }
                    // Mean of all offset-edge midpoints, which places the label near the middle of
                    // the shell.
                    anno_pt = anno_pt / numPts;
                    if (with_numbers)
                        Utils.drawAnnotation(args,
                                       anno_pt,
                                       t,
                                       anno_text_short + "=" + load_number_fmt + "[" + anno_text_unit + "]",
                                       _eps0 * anno_scale_factor,
                                       charColor(),
                                       offset);
                }
            }
        }

        /// <summary>
        /// Returns a constant 1.0 whatever eps0 is.
        /// </summary>
        public override double maxAbsLoad()
        {
            return 1.0;
        }

        /// <summary>
        /// Draws an open frame of three lines: from the base start out to the offset start, across
        /// to the offset end, then back to the base end. It returns the midpoint of the offset
        /// edge, which is used as the label position.
        /// </summary>
        protected RH.Point3d drawLoadLine(IGH_PreviewArgs args, RH.Line base_line, RH.Vector3d load, double force_scale)
        {
            // Example: eps0 0.001 with force_scale 1 (already raised to 1000 in preview) gives an
            // offset of load times 1.0.
            RH.Vector3d offs = load * force_scale * _eps0;
            RH.Point3d pt1 = base_line.From;
            RH.Point3d pt1a = pt1 + offs;
            RH.Point3d pt2 = base_line.To;
            RH.Point3d pt2a = pt2 + offs;
            RH.Line new_line = new RH.Line(pt1,pt1a);
            args.Display.DrawLine(new_line, charColor(), 3);
            new_line = new RH.Line(pt1a, pt2a);
            args.Display.DrawLine(new_line, charColor(), 3);
            new_line = new RH.Line(pt2a, pt2);
            args.Display.DrawLine(new_line, charColor(), 3);
            return 0.5 * (pt1a + pt2a);
        }

        public override void addToElement(feb.Element fe_elem, uint lc)
        {
            // The strain is passed to the backend with its sign flipped.
            feb.InitialStrain eps0 = new feb.InitialStrain(-_eps0);
            // Clearing swigCMemOwn stops the C# wrapper from deleting the native strain object
            // when the wrapper is finalized, so its lifetime is left to the native side after the
            // add call.
            eps0.swigCMemOwn = false;
            fe_elem.add(lc, eps0);
        }

        public override Color charColor()
        {
            // The same colour is used for the load lines and the annotation text.
            return Color.DarkOrange;
        }
    }
}
