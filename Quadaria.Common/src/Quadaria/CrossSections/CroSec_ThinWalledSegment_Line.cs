/*
 * Models one straight strip of a thin-walled section, running between two nodes given as indices
 * into a node list that each method receives, with its own thickness. From the end points and
 * thickness it derives area, centroid, second moments and torsion constant, the four rectangle
 * corners, and the internal force and stiffness. Those come either from the initial material
 * domain at zero strain or by clipping the strip to each material domain's strain range and
 * summing. It also parses and prints a Line[node0, node1, thickness] text form, and emits its
 * outline into a sketch mesh.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Quadaria.Geometry;
using Quadaria.Materials;
using Quadaria.Utilities;


namespace Quadaria.CrossSections
{
    [Serializable]
    public class CroSec_ThinWalledSegment_Line : CroSec_ThinWalledSegment, System.Runtime.Serialization.ISerializable
    {
        double tol = 1E-10;

        public CroSec_ThinWalledSegment_Line(int node0, int node1, double thickness) : base(node0, node1, thickness) { }

        /// <summary>
        /// Deserialization counterpart of GetObjectData: the "NodeInds" and "Thickness" keys must
        /// match the ones written there.
        /// </summary>
        protected CroSec_ThinWalledSegment_Line(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            NodeInds = (int[])info.GetValue("NodeInds", typeof(int[]));
            thickness_ = info.GetDouble("Thickness");
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("NodeInds", NodeInds);
            info.AddValue("Thickness", thickness_);
        }

        public override CroSec_ThinWalledSegment Clone()
        {
            // MemberwiseClone copies fields shallowly, so any reference-type field is shared with
            // the original rather than duplicated.
            return (CroSec_ThinWalledSegment)MemberwiseClone();
        }

        public override List<Point2YZ> GetHullPoints(List<Point2YZ> nodes)
        {
            List<Point2YZ> origins = new List<Point2YZ>();

            // calculate the axis to go from the start node to the end node.
            Point2YZ p0 = nodes[NodeIdxAtStart];
            Point2YZ p1 = nodes[NodeIdxAtEnd];

            Vector2YZ axis = (p1 - p0).Unitized;

            // Perpendicular in 2D in the YZ plane
            Vector2YZ perp = new Vector2YZ(axis.Z, -axis.Y);


            origins.Add(p0 + perp * thickness_ * 0.5);
            origins.Add(p0 - perp * thickness_ * 0.5);
            origins.Add(p1 + perp * thickness_ * 0.5);
            origins.Add(p1 - perp * thickness_ * 0.5);

            return origins;
        }


        public override (Vector3, Matrix3x3sym) GetFIntStiff(Vector3 strainState, IReadOnlyList<Point2YZ> nodes, IEnumerable<SigEpsMatDomain> domains)
        {
            Vector3 finte = new Vector3();
            Matrix3x3sym k = new Matrix3x3sym();

            //Find strains at the corners of the strip, closed:
            List<Point2YZ> hull = GetHullPoints(nodes.ToList());
            // Reordering the hull as 0,2,3,1 walks the rectangle's boundary (start+, end+, end-,
            // start-) instead of crossing it diagonally, and repeating hull[0] closes the polygon.
            List<Point2YZ> conturPoints = new List<Point2YZ> { hull[0], hull[2], hull[3], hull[1], hull[0] };
            List<double> contourStrains = GetStrains(strainState, conturPoints);
            // Strain varies linearly over the strip, so the corner strains bound every strain on it.
            double strainMax = contourStrains.Max();
            double strainMin = contourStrains.Min();

            foreach (SigEpsMatDomain domain in domains)
            {
                // Each domain clips the strip to the part whose strain lies in its own range.
                // Domains that do not overlap the strip's strain range are skipped, and the rest
                // are summed.
                if (domain.TryGetStrainRangeBoundaryPolygon(conturPoints, strainMin, strainMax, contourStrains, out PolyLine2 poly))
                {
                    finte += domain.InternalForces(strainState, poly);
                    k += domain.StiffnessMatrix(strainState, poly);
                }
            }

            return (finte, k);
        }
        public override (Vector3, Matrix3x3sym) GetInitialStiff(FemMaterial material, IReadOnlyList<Point2YZ> nodes)
        {
            Vector3 finte = new Vector3();

            // Evaluated at zero strain, so the internal force stays zero and only the initial
            // stiffness is returned.
            Vector3 strainState = new Vector3(0, 0, 0);

            Matrix3x3sym k = material.SigEpsRange.InitialDomain.StiffnessMatrix(
                strainState, nodes[NodeIdxAtStart], nodes[NodeIdxAtEnd], thickness_);

            return (finte, k);
        }

        public override void calculateProperties(IReadOnlyList<Point2YZ> nodes)
        {
            Point2YZ point0 = nodes[NodeIdxAtStart];
            Point2YZ point1 = nodes[NodeIdxAtEnd];

            Vector2YZ axis = point1 - point0;
            double angleToZ = Math.Atan(axis.Z / axis.Y);
            double length = axis.Length();
            double length2 = length * length;

            // Area of the rectangle, thickness times length.
            A_ = thickness_ * length;

            cog_ = point0 + 0.5 * axis;

            double dy = point1.Y - point0.Y;
            double dz = point1.Z - point0.Z;

            double dy2 = dy * dy;
            double dz2 = dz * dz;

            double thickness2 = thickness_ * thickness_;

            // Centroidal moments of a rotated rectangle, equal to t·L³/12·cos² + L·t³/12·sin² with
            // cos = dy/L. For a horizontal strip with dy = L = 2, dz = 0 and t = 0.1, Izz =
            // 0.1·16/24 ≈ 0.0667 (t·L³/12) and Iyy = 0.1·0.04/24 ≈ 0.000167 (L·t³/12).
            Izz_ = (thickness_ / 12 / length) * ((thickness2 * dz2) + (length2 * dy2));
            Iyy_ = (thickness_ / 12 / length) * ((thickness2 * dy2) + (length2 * dz2));

            // Product of inertia: zero when the strip is parallel to either axis, since dy or dz
            // is then zero.
            Iyz_ = (thickness_ / 12 / length) * (length2 - thickness2) * dy * dz;

            // Thin open strip torsion constant t³·L/3; for t = 0.1 and L = 2 this is 0.002/3 ≈
            // 0.000667.
            Ipp_ = Math.Pow(thickness_, 3) * length / 3;
        }

        public static CroSec_ThinWalledSegment FromString(string input)
        {
            // Thickness in the text is read in the input/output metre unit and converted to the
            // base unit before construction.
            var conv = UnitsConversionFactory.Conv().InOutConversion.m;

            string format = "CroSec_ThinWalledSegment_Line.FromString: input string must be of format Line[nodeIdx0, nodeIdx1, thickness]";

            // Split input string
            List<string> parts = StringUtil.SplitNestedBrackets('[', ']', input).ToList();
            // Exactly one bracket group is expected; its content must split on commas into two
            // integer node indices and a thickness.
            if (parts.Count != 1)
            {
                throw new System.Exception(format);
            }

            string[] dataProps = parts[0].Split(',');
            if (dataProps.Length != 3)
            {
                throw new Exception(format);
            }

            if (!int.TryParse(dataProps[0].Trim(), out int nodeIdx0))
            {
                throw new Exception(format);
            }

            if (!int.TryParse(dataProps[1].Trim(), out int nodeIdx1))
            {
                throw new Exception(format);
            }

            // Invariant culture makes '.' the decimal separator regardless of locale, which keeps
            // it distinct from the ',' field separator.
            if (!double.TryParse(dataProps[2].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double thickness))
            {
                throw new Exception(format);
            }

            return new CroSec_ThinWalledSegment_Line(nodeIdx0, nodeIdx1, conv.toBase(thickness));
        }

        public override string ToString()
        {
            var conv = UnitsConversionFactory.Conv().cm();
            // Display form: thickness is shown in centimetres with the unit label appended, which
            // FromString does not accept.
            return $"Line[{NodeIdxAtStart},{NodeIdxAtEnd},{conv.toUnit(Thickness)}{conv.unitB}]";
        }

        public override string ToStringWithInvariantUnit()
        {
            var conv = UnitsConversionFactory.Conv().InOutConversion.m;
            // Uses the same metre conversion FromString reads with and adds no unit suffix.
            return $"Line[{NodeIdxAtStart},{NodeIdxAtEnd}," +
                $"{conv.toUnit(Thickness)}]";
        }

        public override void sketch(Mesh3 mesh, List<double> values, Point3 origin, Vector3[] axis, feb.CroSecStrain strainTen, feb.CroSecStrain strainCom, int nFaces, IReadOnlyList<Point2YZ> points, bool tensionValid = true, bool compressionValid = true)
        {
            var p0 = points[NodeIdxAtStart];
            var p1 = points[NodeIdxAtEnd];


            // The strip length is divided into nFaces equal steps.
            var dVect = nFaces != 0 ? ((p1 - p0) / nFaces) : new Vector2YZ();
            var dUnit = dVect.Unitized;
            var dPerp = dUnit.Normal;

            var vIdStart = mesh.Vertices.Count;
            // Starts on the face half a thickness to one side of the centre line at the start
            // node.
            var pCurr = p0 - 0.5 * Thickness * dPerp;

            // Lays nFaces+1 points along the first face from start to end, leaving pCurr one step
            // past the end.
            for (int i = 0; i <= nFaces; i++)
            {
                CroSec_Beam.addMeshPoint(pCurr.Y, pCurr.Z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
                pCurr += dVect;
            }

            CroSec_Beam.duplicateMeshPoint(mesh, values);

            // Step back onto the end node, then cross the full thickness to the opposite face.
            pCurr -= dVect;
            pCurr += Thickness * dPerp;
            CroSec_Beam.addMeshPoint(pCurr.Y, pCurr.Z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
            CroSec_Beam.duplicateMeshPoint(mesh, values);

            // Walks back along the opposite face toward the start, one point per step.
            for (int i = 1; i <= nFaces; i++)
            {
                pCurr -= dVect;
                CroSec_Beam.addMeshPoint(pCurr.Y, pCurr.Z, mesh, values, origin, axis, strainTen, strainCom, tensionValid, compressionValid);
            }

            CroSec_Beam.duplicateMeshPoint(mesh, values);
            // Closes the outline by reusing the first vertex of this segment.
            CroSec_Beam.duplicateMeshPoint(vIdStart, mesh, values);
        }

        public override List<int> sketchGroupSizes(int nFaces)
        {
            // Four groups that match the outline order above: the first face, the end cap, the
            // opposite face and the start cap.
            return new List<int> { nFaces, 1, nFaces, 1 };
        }

        public override List<bool> sketchFlipFaceNormals()
        {
            // No group has its face normals flipped.
            return new List<bool> { false, false, false, false };
        }
    }
}
