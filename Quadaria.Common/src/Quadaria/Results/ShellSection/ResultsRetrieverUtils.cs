/*
 * Helpers shared by the result retrievers: input checks that run before any result is read, and
 * rotation of face-local values into a section's tangent frame. GetIntersectionOrientation yields
 * the sin and cos that RotateTensor and the shear rotation then consume.
 */
using feb;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using Vector3 = Quadaria.Geometry.Vector3;

namespace Quadaria.Results.ShellSection
{
    public static class ResultsRetrieverUtils
    {
        /// <summary>
        /// Checks run in this order: both lists present, equal counts, valid settings, a model with
        /// computed displacements, and one face index per segment. A 4-point polyline therefore
        /// needs exactly 3 faces.
        /// </summary>
        public static void validateInput(IList<PolyLine3> polylines, IList<IList<int>> crossedPolylineFacInds, ResultsRetrieverInfo infos)
        {
            if (crossedPolylineFacInds is null || polylines is null)
                throw new Exception($"There are no calculated results for crossed faces or polylines.");
            if (crossedPolylineFacInds.Count != polylines.Count)
                throw new Exception($"The number of cut faces lists is not equal to the number of polylines");

            if (infos is null || !infos.IsValid)
                throw new Exception($"Provided {infos?.GetType() ?? typeof(ResultsRetrieverInfo)} is not valid");
            if (infos.Model.febmodel is null || !infos.Model.febmodel.displacementsReady())
                throw new Exception($"There are no calculated results available for the model. Did you forget to calculate the model?");

            for (int i = 0; i < polylines.Count; i++)
            {
                PolyLine3 polyline = polylines[i];
                if (crossedPolylineFacInds[i].Count != polyline.PointCount - 1)
                    throw new Exception($"The number of cut faces is not equal to the number of segments inside the polyline");
            }
        }
        public static void RotateTensor(double sin, double cos, double a11, double a22, double a12,
  out double b11, out double b22, out double b12)
        {
            // Transforms a symmetric 2D tensor into a frame turned by the angle; expanded, b11 =
            // a11 cos² + 2 a12 sin cos + a22 sin². At 90 degrees this gives b11 = a22, b22 = a11
            // and b12 = -a12.
            b11 = cos * (a12 * sin + a11 * cos) + sin * (a22 * sin + a12 * cos);
            b12 = cos * (a22 * sin + a12 * cos) - sin * (a12 * sin + a11 * cos);
            b22 = cos * (a22 * cos - a12 * sin) - sin * (a12 * cos - a11 * sin);
        }
        public static void GetIntersectionOrientation(int ElemInd, Quadaria.Geometry.Vector3 tAxis, ResultsRetrieverInfo Infos,
            out double cos, out double sin)
        {
            CooSys cs = Infos.MeshGroup.elem(ElemInd).coosys_loc();
            Vector3 faceX = ToSynoRo.Convert(cs.axis(0));
            Vector3 faceZ = ToSynoRo.Convert(cs.axis(2));

            faceX.Unitize();
            faceZ.Unitize();
            tAxis.Unitize();

            // Signed angle from the face x axis to tAxis about the face normal, built from the
            // triple product and the dot product.
            double angle = Math.Atan2(faceZ * (faceX ^ tAxis), faceX * tAxis);
            // Move from [-pi, pi] to [0, 2pi]
            angle = (angle > 0 ? angle : (2 * Math.PI + angle));

            sin = Math.Sin(angle);
            cos = Math.Cos(angle);
        }
    }
}
