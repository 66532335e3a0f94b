using Quadaria.Geometry;
using Quadaria.Materials;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using static Quadaria.Utilities.StringUtil;

namespace Quadaria.CrossSections
{
    /// <summary>
    /// A beam cross section composed of several beam cross sections, each placed by a
    /// <see cref="CroSec_Element"/> at an offset and angle in the composite's local coordinates.
    /// Forces, stiffness and properties are the sums of its elements'. A composite read from a
    /// table names its elements' sections and materials; it is resolved against the model's
    /// cross sections and materials before use.
    /// </summary>
    [Serializable]
    public class CroSec_Composite : CroSec_Beam, ISerializable
    {
        /// <summary>
        /// Keyword of the shape in tables and user interfaces.
        /// </summary>
        public const string shapeID = "COMP";

        protected List<CroSec_Element> elements_ = new List<CroSec_Element>();

        public CroSec_Composite() { }

        /// <summary>
        /// An empty composite, e.g. of a table row; its elements come with its geometry.
        /// </summary>
        public CroSec_Composite(string _family, string _name, string _country, Color? _color, FemMaterial _material)
          : base(_family, _name, _country, _color, _material)
        { }

        /// <summary>
        /// A composite of resolved elements; it takes the material of its first element.
        /// </summary>
        public CroSec_Composite(string _name, Color? _color, string _country, List<CroSec_Element> _elements)
          : base(string.Empty, _name, _country, _color, _elements.FirstOrDefault()?.UnderlyingCroSec?.material)
        {
            elements_ = _elements;
            calculateProperties();
        }

        protected CroSec_Composite(SerializationInfo info, StreamingContext context)
          : base(info, context)
        {
            elements_ = (List<CroSec_Element>)info.GetValue("Elements", typeof(List<CroSec_Element>));
            calculateProperties();
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Elements", elements_);
        }

        public override void accept(CroSecVisitor visitor) { visitor.VisitComposite(this); }

        public override TOut Accept<TOut>(ICroSecBeamVisitor<TOut> visitor) => visitor.VisitComposite(this);

        public IEnumerable<CroSec_Element> GetCroSecElements() => elements_;

        public bool isResolved => elements_.All(e => e.IsResolved);

        /// <summary>
        /// Resolves every element against the given cross sections and materials; true if all
        /// could be resolved. Problems are logged.
        /// </summary>
        public bool Resolve(Dictionary<string, CroSec> name2crosec, Dictionary<string, FemMaterial> name2material, MessageLogger logger)
        {
            bool resolved = elements_.Aggregate(true, (all, e) => e.Resolve(name, name2crosec, name2material, logger) & all);
            if (resolved)
            {
                setMaterial(elements_.FirstOrDefault()?.UnderlyingCroSec?.material ?? material);
                calculateProperties();
            }
            return resolved;
        }

        /// <summary>
        /// The elements in the text form of <see cref="CroSec_Element.FromString"/>, each in
        /// parentheses.
        /// </summary>
        public override string Geometry
        {
            get => string.Concat(elements_.Select(e => e.ToStringWithInvariantUnit()));
            set => elements_ = SplitNestedBrackets('(', ')', value ?? string.Empty).Select(CroSec_Element.FromString).ToList();
        }

        public override string shape() => shapeID;

        private IEnumerable<CroSec_Element> Resolved => elements_.Where(e => e.IsResolved);

        public override double exteriorPerimeter => Resolved.Sum(e => e.exteriorPerimeter);

        public override CroSec_ThinWalled AsCroSecThinWalled() => new CroSec_ThinWalled(null, null);

        public override double getHeight()
        {
            var hull = HullPoints.ToList();
            return hull.Count == 0 ? 0 : Point2YZ.GetMaxZ(hull) - Point2YZ.GetMinZ(hull);
        }

        public override double maxWidth()
        {
            var hull = HullPoints.ToList();
            return hull.Count == 0 ? 0 : Point2YZ.GetMaxY(hull) - Point2YZ.GetMinY(hull);
        }

        public override double getThickness() => Resolved.Select(e => e.getThickness()).DefaultIfEmpty(0).Max();

        public override void modifyHeight(double v)
        {
            //no-op
        }

        public override void modifyThickness(double value)
        {
            //no-op
        }

        public override CroSec Clone()
        {
            var clone = (CroSec_Composite)base.Clone();
            clone.elements_ = elements_.Select(e => e.IsResolved ? (CroSec_Element)e.Clone() : e).ToList();
            return clone;
        }

        [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
        public override void sketch(Mesh3 mesh, List<double> values, Point3 origin, Vector3[] axis,
          feb.CroSecStrain strainTen, feb.CroSecStrain strainCom, int nFaces, bool tensionValid = true, bool compressionValid = true)
        {
            foreach (var e in Resolved)
                e.sketch(mesh, values, origin, axis, strainTen, strainCom, nFaces, tensionValid, compressionValid);
        }

        [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
        public override List<int> sketchGroupSizes(int nFaces) => Resolved.SelectMany(e => e.sketchGroupSizes(nFaces)).ToList();

        [Obsolete("Use static class ElementMesher instead. Will be removed in the next major version.")]
        public override List<bool> sketchFlipFaceNormals() => Resolved.SelectMany(e => e.sketchFlipFaceNormals()).ToList();

        /// <summary>
        /// The smallest and largest strain over all elements, with their locations.
        /// </summary>
        public override ((double strain, Point2YZ pos) strainCom, (double strain, Point2YZ pos) strainTen) GetMinMaxStrain(Vector3 strainState)
        {
            var min = (double.MaxValue, Point2YZ.Default);
            var max = (double.MinValue, Point2YZ.Default);
            foreach (var e in Resolved)
            {
                var (com, ten) = e.GetMinMaxStrain(strainState);
                if (com.Item1 < min.Item1) min = com;
                if (ten.Item1 > max.Item1) max = ten;
            }
            return (min, max);
        }

        public override (Vector3 fAcl, Matrix3x3sym stiff) GetFIntStiff(Vector3 strainState)
        {
            var f = new Vector3();
            var stiff = new Matrix3x3sym();
            foreach (var e in Resolved)
            {
                var fs = e.GetFIntStiff(strainState);
                f += fs.fAcl;
                stiff += fs.stiff;
            }
            return (f, stiff);
        }

        /// <summary>
        /// The eccentric normal-force part is subtracted from both forces and stiffness.
        /// </summary>
        public override (Vector3 fAcl, Matrix3x3sym stiff) GetFIntStiff(Vector3 strainState, double N, Vector2 ecc)
        {
            var fs = GetFIntStiff(strainState);
            var part = GetFIntStiffPartEcc(strainState, N, ecc);
            return (fs.fAcl - part.fAcl, fs.stiff - part.stiff);
        }

        public override (Vector3 fAcl, Matrix3x3sym stiff) GetInitialStiff(double N = 0, Vector2 ecc = default)
        {
            var f = new Vector3();
            var stiff = new Matrix3x3sym();
            foreach (var e in Resolved)
            {
                var fs = e.GetInitialStiff();
                f += fs.fAcl;
                stiff += fs.stiff;
            }
            var part = GetFIntStiffPartEcc(default(Vector3), N, ecc);
            return (f - part.fAcl, stiff - part.stiff);
        }

        protected override IEnumerable<Point2YZ> GetHullPoints() =>
            Point2YZ.ConvexHull(Resolved.SelectMany(e => e.HullPoints));

        /// <summary>
        /// Sums the elements' properties (their inertias are about the composite's origin) and
        /// moves the inertias to the composite's centre of gravity.
        /// </summary>
        public override void calculateProperties()
        {
            var elems = Resolved.ToList();
            _hullpoints = null;
            if (elems.Count == 0) return;
            foreach (var e in elems) e.calculateProperties();

            double A = elems.Sum(e => e.A);
            mechanicalProperties_.A = A;
            centerOfGravityLoc_ = A != 0
                ? new Point2YZ(elems.Sum(e => e.A * e.GetCenterOfGravityLocLoc.Y) / A, elems.Sum(e => e.A * e.GetCenterOfGravityLocLoc.Z) / A)
                : Point2YZ.Default;
            var cog = centerOfGravityLoc_;
            mechanicalProperties_.Iyy = elems.Sum(e => e.Iyy) - A * cog.Z * cog.Z;
            mechanicalProperties_.Izz = elems.Sum(e => e.Izz) - A * cog.Y * cog.Y;
            mechanicalProperties_.Iyz = elems.Sum(e => e.Iyz) - A * cog.Y * cog.Z;
            mechanicalProperties_.Ay = elems.Sum(e => e.Ay);
            mechanicalProperties_.Az = elems.Sum(e => e.Az);
            mechanicalProperties_.Ipp = mechanicalProperties_.Iyy + mechanicalProperties_.Izz;
            mechanicalProperties_.Wt = elems.Sum(e => e.Wt);

            var hull = HullPoints.ToList();
            double zMax = Point2YZ.GetMaxZ(hull) - cog.Z, zMin = Point2YZ.GetMinZ(hull) - cog.Z;
            double yMax = Point2YZ.GetMaxY(hull) - cog.Y, yMin = Point2YZ.GetMinY(hull) - cog.Y;
            mechanicalProperties_.Wely_z_pos = zMax != 0 ? mechanicalProperties_.Iyy / zMax : 0;
            mechanicalProperties_.Wely_z_neg = zMin != 0 ? mechanicalProperties_.Iyy / zMin : 0;
            mechanicalProperties_.Welz_y_pos = yMax != 0 ? -mechanicalProperties_.Izz / yMax : 0;
            mechanicalProperties_.Welz_y_neg = yMin != 0 ? -mechanicalProperties_.Izz / yMin : 0;
        }

        protected override Guid defaultGuid()
        {
            return new Guid("2D5B8E3A-61C4-4F0E-9A37-8C1B6E4D2F70");
        }
    }
}
