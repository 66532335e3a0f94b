/*
 * Builds a local frame at the midpoint of every polyline segment of a shell section and hands
 * drawing to a view behaviour. The constructor registers the renderer with that behaviour. Render
 * rebuilds Origins and AxesList from the state's polylines and per-segment normals, then asks the
 * behaviour to draw.
 */
using System.Collections.Generic;
using System.Drawing;
using Quadaria.Geometry;
using Quadaria.Utilities;

namespace Quadaria.Results.ShellSection
{
    public class ShellSectionLocalAxesRenderer : IRenderer
    {
        /// <summary>
        /// Indexed like each AxesList entry: red for segment direction, green for the in-plane
        /// axis, blue for the normal.
        /// </summary>
        public Color[] AxesColors { get; } = new Color[]
        {Color.FromName("Red"), Color.FromName("Green"), Color.FromName("Blue")};

        private readonly IDrawViewBehaviour _drawViewBehaviour;

        public ShellSectionLocalAxesRenderer(IDrawViewBehaviour drawViewBeh)
        {
            this._drawViewBehaviour = drawViewBeh;
            _drawViewBehaviour.RegisterRenderer(this);
        }

        public List<Point3> Origins { get; set; }
        public List<Vector3[]> AxesList { get; set; }

        public void Render(ShellSectionState state, ShellSectionRendererInfo arg)
        {
            double scale = arg.ScaleAxes;
            // New lists on every call, so earlier results are replaced rather than appended to.
            AxesList = new List<Vector3[]>();
            Origins = new List<Point3>();

            for (int i = 0; i < state.Polylines.Count; i++)
            {
                PolyLine3 polyline = state.Polylines[i];
                IList<Vector3> normals = state.Normals[i];

                // A polyline with n points yields n-1 frames, and normals[j] must exist for each
                // segment j.
                for (int j = 0; j < polyline.PointCount - 1; j++)
                {
                    Point3 origin = 0.5 * (polyline[j] + polyline[j + 1]);

                    Vector3[] axes = new Vector3[3];
                    axes[0] = scale * (polyline[j + 1] - polyline[j]).Unitized;
                    axes[2] = scale * normals[j];
                    // y = z × x gives a right-handed frame. With scale 2, x (2,0,0) and z (0,0,2),
                    // the cross product is (0,4,0), which is unitized and rescaled to (0,2,0).
                    axes[1] = scale * Vector3.CrossProduct(axes[2], axes[0]).Unitized;

                    AxesList.Add(axes);
                    Origins.Add(origin);
                }
            }

            DrawView();
        }

        private void DrawView()
        {
            _drawViewBehaviour.DrawView();
        }
    }
}
