/*
 * Estimates principal strain directions at query points from nodal displacements. Both models are
 * cloned and converted, and each displacement is the difference between node positions at equal
 * indices. The undeformed nodes go into a k-d tree. For each point, three nearby non-collinear
 * nodes give the normal strains along the triangle's edges, which are solved for an in-plane
 * strain state in the triangle's local frame. The principal values times the scale become vectors
 * along the rotated axes, turned to agree with the summed displacement. Unless there are no nodes,
 * the outputs hold one vector per point, left at zero where no estimate is possible.
 */
using System;
using System.Collections.Generic;
using Quadaria.Geometry;
using Quadaria.Models;

namespace Quadaria.Results
{
    public static class ApproximatePrincipalStrains
    {
        /// <summary>
        /// Approximates the principal strain directions at the given points
        /// from the nodal displacements between the model and the deformed model.
        /// </summary>
        public static void solve
                  ( Model model, Model def_model, List<Point3> points, double scale,
                    out List<Vector3> vt1_dirs, out List<Vector3> vt2_dirs)
          {
              // fe2model runs on copies, so the caller's model objects are not the ones converted.
              model = model.Clone();
              model.fe2model();

              def_model = def_model.Clone();
              def_model.fe2model();

              vt1_dirs = new List<Vector3>();
              vt2_dirs = new List<Vector3>();

              feb.NKDTree tree = new feb.NKDTree();
              List<Vector3> dis = new List<Vector3>();
              List<Point3> pos = new List<Point3>();
              // Only the first num_n nodes, the smaller of the two node counts, are paired; nodes
              // are matched by index, not by position.
              int num_n = model.nodes.Count < def_model.nodes.Count ? model.nodes.Count : def_model.nodes.Count;

              for (int i = 0; i < num_n; ++i)
              {
                  Point3 n_pos = model.nodes[i].pos;
                  tree.insert(n_pos.X, n_pos.Y, n_pos.Z);
                  dis.Add(def_model.nodes[i].pos - model.nodes[i].pos);
                  pos.Add(model.nodes[i].pos);
              }
              tree.order();

              // With no nodes both output lists are returned empty, not padded to the number of
              // points.
              if (pos.Count == 0)
                  return;

              for (int i = 0; i < points.Count; ++i)
              {
                  vt1_dirs.Add(Vector3.Zero);
                  vt2_dirs.Add(Vector3.Zero);
                  var indexes = find_neighbors( points[i], tree, pos);

                  // If no non-collinear triple was found, all three indices are 0 and the
                  // zero-length check skips the point, which keeps zero vectors, so the outputs
                  // match points by index.
                  Vector3 v = pos[indexes[1]] - pos[indexes[0]];
                  double v_length = v.Length;
                  if (v_length == 0.0)
                      continue;
                  v.Unitize();
                  // s1 is the normal strain along edge v: the change in relative displacement
                  // along the unit edge, divided by the edge length. Nodes 2 apart whose
                  // displacements differ by 0.01 along the edge give 0.005.
                  double s1 = (dis[indexes[1]] - dis[indexes[0]]) * v / v_length;

                  Vector3 w = pos[indexes[2]] - pos[indexes[0]];
                  double w_length = w.Length;
                  if (w_length == 0.0)
                      continue;
                  w.Unitize();
                  double s2 = (dis[indexes[2]] - dis[indexes[0]]) * w / w_length;

                  Vector3 u = pos[indexes[2]] - pos[indexes[1]];
                  double u_length = u.Length;
                  if (u_length == 0.0)
                      continue;
                  u.Unitize();
                  double s3 = (dis[indexes[2]] - dis[indexes[1]]) * u / u_length;

                  Vector3 sum_dis = dis[indexes[0]] + dis[indexes[1]] + dis[indexes[2]];

                  // ex runs along edge v, ez is the triangle normal and ey completes the in-plane
                  // frame; a tiny normal means the three nodes are collinear, and the point keeps
                  // zero vectors.
                  Vector3 ex = v;
                  Vector3 ez = Vector3.CrossProduct(ex, w);
                  if (ez.IsTiny(1e-12))
                      continue;
                  ez.Unitize();
                  Vector3 ey = Vector3.CrossProduct(ez, ex);

                  // vx, vy, ux and uy are the components of the unit edge directions w and u in
                  // that frame; ex lies along v, so the first edge needs none.
                  double vx = ex * w;
                  double vy = ey * w;
                  double ux = ex * u;
                  double uy = ey * u;

                  double sx2 = vy * vy;
                  double uy2 = uy * uy;
                  double vx2 = vx * vx;
                  double ux2 = ux * ux;

                  double axy1 = 1.0 / vy;
                  double axy2 = 1.0 / uy * (1.0 / (-vy * ux + vx * uy));
                  // exx is the strain along ex itself, s1; exy and eyy come from solving the
                  // equations that link them to the strains s2 and s3 along w and u.
                  double exx = s1;
                  double exy = -axy2 * axy1 * (s3 * sx2 - sx2 * ux2 * s1 - s2 * uy2 + uy2 * vx2 * s1) / 2.0;
                  double eyy = axy2 * (-s2 * ux * uy + uy * s1 * ux * vx2 + vy * vx * s3 - vy * s1 * vx * ux2) * axy1;

                  // m is half of atan2(2·exy, exx − eyy). For example, exx 0.002, eyy 0 and exy 0
                  // give m 0, esm 0.001, e1 0.001 and e2 0, so s_x is 0.002 and s_y is 0.
                  double m = Math.Atan2(2.0 * exy, exx - eyy) / 2.0;
                  double esm = (exx + eyy) / 2.0;
                  double e1 = (exx - eyy) / 2.0 * Math.Cos(2.0 * m);
                  double e2 = exy * Math.Sin(2.0 * m);

                  double s_x = esm + e1 + e2;
                  double s_y = esm - e1 - e2;
                  double new_angle = m;
                  if (s_x < s_y)
                  {
                      double t = s_x;
                      s_x = s_y;
                      s_y = t;
                      new_angle += Math.PI;
                  }

                  ex.Rotate(new_angle, ez);
                  Vector3 ey_new = Vector3.CrossProduct(ex, ez);

                  // Each vector's length is the strain times the scale; a vector pointing against
                  // the summed displacement of the three nodes is negated.
                  Vector3 vt1 = ex * s_x * scale;
                  Vector3 vt2 = ey_new * s_y * scale;

                  if ((vt1 * sum_dis) < 0.0)
                      vt1 = -vt1;

                  if ((vt2 * sum_dis) < 0.0)
                      vt2 = -vt2;

                  vt1_dirs[i] = vt1;
                  vt2_dirs[i] = vt2;
              }
          }


        /// <summary>
        /// finds the three nearet neighbor indices
        /// </summary>
        /// <returns>three neighbors that are not colinear</returns>
        private static List<int> find_neighbors(Point3 point, feb.NKDTree points_tree, List<Point3> pos)
          {
              // The search starts with the 3 nearest nodes and widens by one up to 20, each time
              // testing the nearest, the second nearest and the farthest found node for
              // collinearity.
              int n_neighbors = 3;
              feb.VectIndexes indexes;

              do
              {
                  indexes = points_tree.nNearest(point.X, point.Y, point.Z, n_neighbors);

                  // Fewer results than requested means the tree holds too few nodes; the search
                  // stops, and all three indices are returned as 0.
                  if (indexes.Count < n_neighbors)
                      break;

                  var v = pos[indexes[1]] - pos[indexes[0]];
                  v.Unitize();
                  var w = pos[indexes[n_neighbors - 1]] - pos[indexes[0]];
                  w.Unitize();

                  var u = Vector3.CrossProduct(v, w);
                  if (!u.IsTiny(1e-12))
                      break;

                  n_neighbors += 1;
              }
              while (n_neighbors != 21);

              var result = new List<int>();
              // This also covers the case where every try up to 20 was collinear: n_neighbors is
              // then 21, more than the 20 indices found, so zeros are returned.
              if (indexes.Count < n_neighbors )
              {
                  result.Add(0);
                  result.Add(0);
                  result.Add(0);
              }
              else
              {
                  // The farthest found neighbour, not the third nearest, completes the triple,
                  // because it is the one that passed the collinearity test.
                  result.Add(indexes[0]);
                  result.Add(indexes[1]);
                  result.Add(indexes[indexes.Count-1]);
              }
              return result;
          }
    }
}
