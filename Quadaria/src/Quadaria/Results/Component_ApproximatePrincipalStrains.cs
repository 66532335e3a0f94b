using System;
using System.Collections.Generic;
using System.Windows.Forms;


using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Data;

using Quadaria.Utilities;
using Quadaria.Models;
using feb;

namespace Quadaria.Results
{	
	/// <summary>
	/// The Component consumes a model and -- in case only one substate has been 
    /// computed  -- the same model with deformations. The output are two vectors 
    /// per point defining the magnitude and direction of the first and second 
    /// principal stress/strain in a point. The principle stress/strain directions 
    /// are approximated using an algorithm that looks at neighbouring shell 
    /// elements and the deformation angles of the nodes surrounding the node 
    /// closest to a handed point.
	/// </summary>
	public class Component_ApproximatePrincipalStrains
	{
        /// <summary>
        /// The solve function does the actual work of the 
		/// Component_ApproximatePrincipalStrains. Also other components are able 
        /// to make use of this function.
        /// </summary>
        /// <param name="model"> 
        /// Necessary to identify the position of the nodes of the system.
        /// </param>
        /// <param name="def_model"> Quadaria model with deformation values.
        /// </param>
        /// <param name="points">
        /// A list of points describing the central positions of elements.
        /// </param>
        /// <param name="scale">
        /// Scale of the output vectors.
        /// </param>
        /// <param name="vt1_dirs">
        /// The output force (see remarks), corresponding to the principle 
        /// stress/strain in one of the corresponding directions.
        /// </param>
        /// <param name="vt2_dirs">
        /// The output force (see remarks), corresponding to the principle 
        /// stress/strain in the other of the two corresponing directions.
        /// </param>
		/// <remarks>
        /// The directions are define as follows: 
        /// d1 = p[i1] - p[i0], 
        /// d2 = p[i2] - p[i0].
        /// d1 and d2 span the plane from where the displacement  of node p[i0] 
        /// is measured.
        /// </remarks>
		public static void solve(Model model, Model def_model, List<Point3d> points, 
            double scale, out List<Vector3d> vt1_dirs, out List<Vector3d> vt2_dirs)
		{
			vt1_dirs = new List<Vector3d>();
			vt2_dirs = new List<Vector3d>();

			// The models are cloned before fe2model is called, so the caller's models are not
			// changed.
			model = (Model)model.Clone();
			model.fe2model();
			def_model = (Model)def_model.Clone();
			def_model.fe2model();

			NKDTree points_tree = new NKDTree();
			List<Vector3d> displacements = new List<Vector3d>();
			List<Point3d> pos = new List<Point3d>();

			// Only nodes present in both models are used, paired by index. This assumes both
			// models list their nodes in the same order.
			for (int i = 0; 
			     i < ((model.nodes.Count < def_model.nodes.Count) ? 
			     	model.nodes.Count :  def_model.nodes.Count); 
			     i++) {
				Point3d a = model.nodes[i].pos;
				points_tree.insert(a.X, a.Y , a.Z);
				displacements.Add(def_model.nodes[i].pos 
				                  - model.nodes[i].pos);
				pos.Add(model.nodes[i].pos);

			}
			// The tree is ordered before any nearest-neighbour query is run.
			points_tree.order();

			// An empty model gives empty output lists.
			if (pos.Count == 0) {
				return;
			}
				
			// Points whose node triple is degenerate get zero vectors, so the output lists
			// match points by index.
			for (int j = 0; j < points.Count; j++) {
				vt1_dirs.Add(Vector3d.Zero);
				vt2_dirs.Add(Vector3d.Zero);
				Point3d end = points[j];
				List<Int32> closest3_node = 
				    find_neighbors(end, points_tree, pos);
				Vector3d dir1 = pos[closest3_node[1]] 
				                - pos[closest3_node[0]];
				double length2 = dir1.Length; 				                
				if (length2 != 0) {
					dir1.Unitize();
					Vector3d diff1 = displacements[closest3_node[1]] 
					     - displacements[closest3_node[0]];
					// This is the normal strain along the edge from node 0 to node 1: the relative
					// displacement projected on the edge, divided by its length. For example, a
					// 0.002 elongation over a 2-unit edge gives 0.001.
					double alpha = diff1 * dir1 / length2;														
					Vector3d dir2 = pos[closest3_node[2]] 
					                - pos[closest3_node[0]];
					double length3 = dir2.Length;
					if (length3 != 0) {
						dir2.Unitize();
						Vector3d diff2 = displacements[closest3_node[2]] 
					      - displacements[closest3_node[0]];
						double beta = diff2 * dir2 / length3;

						Vector3d dir3 = pos[closest3_node[2]] - pos[closest3_node[1]];
						double length4 = dir3.Length;
						if (length4 != 0) {
							dir3.Unitize();
							Vector3d diff3 = displacements[closest3_node[2]] 
							                 - displacements[closest3_node[1]];
							double gamma = diff3 * dir3 / length4;
							
							Vector3d center = displacements[closest3_node[0]] 
							                  + displacements[closest3_node[1]] 
							                  + displacements[closest3_node[2]];
							// i1 runs along the first edge and k1 is normal to the plane of the
							// triple. j1 completes a right-handed in-plane frame, giving local x/y
							// axes.
							Vector3d i1 = dir1;
							Vector3d k1 = Vector3d.CrossProduct(i1, dir2);
							if (!k1.IsTiny()) {
								k1.Unitize();
								Vector3d j1 = Vector3d.CrossProduct(k1, i1);

								double i1t_dir2 = i1 * dir2;  // cos a 
								double j1t_dir2 = j1 * dir2;  // sin a
								double i1t_dir3 = i1 * dir3;  // cos b
								double j1t_dir3 = j1 * dir3;  // sin b

								double j1t_dir2_sqr = j1t_dir2 * j1t_dir2;
								double i1t_dir2_sqr = i1t_dir2 * i1t_dir2;
								double j1t_dir3_sqr = j1t_dir3 * j1t_dir3;
								double i1t_dir3_sqr = i1t_dir3 * i1t_dir3;

								// This divides by the sines of the edges against x. It stays
								// finite here because dir2 is not parallel to i1, as checked
								// through k1.
								double I1 = 1 / j1t_dir2;
								double I2 = 1 / j1t_dir3 
								            / (-j1t_dir2 * i1t_dir3 
								               + i1t_dir2 * j1t_dir3);

                                // eps_x, eps_y and gamma_xy are solved from the three edge strains
                                // by the strain transformation for directions at the angles a and
                                // b.
                                double eps_x = alpha;
                                double eps_y = I2
                                    *( - beta*i1t_dir3*j1t_dir3
                                       + j1t_dir3*alpha*i1t_dir3*i1t_dir2_sqr
                                       + j1t_dir2*i1t_dir2*gamma
                                       - j1t_dir2*alpha*i1t_dir2*i1t_dir3_sqr)
                                    * I1;
                                double gamma_xy = - I2*I1
                                    *(  gamma*j1t_dir2_sqr
                                       - j1t_dir2_sqr*i1t_dir3_sqr*alpha
                                       - beta*j1t_dir3_sqr
                                       + j1t_dir3_sqr*i1t_dir2_sqr*alpha);
                                
                                double exx = eps_x;
                                double eyy = eps_y;
                                double gxy2 = gamma_xy / 2;

								// These are Mohr's circle terms: t_alpha is twice the principal
								// angle, and theta_1 and theta_2 are the principal strains.
								double t_alpha = Math.Atan2 ( 2 * gxy2 , exx - eyy );
								double t_delta = ( exx+eyy) * 0.5;
								double t_sigma = (exx-eyy) * 0.5 * Math.Cos(t_alpha);
								double t_tau = gxy2 * 1 * Math.Sin(t_alpha);
								double theta_1 = t_delta + t_sigma + t_tau;
								double theta_2 = t_delta - t_sigma - t_tau;
								double theta = 0.5 * t_alpha;

								// theta_1 is made the larger value, so vt1 always carries the
								// first principal strain.
								if (theta_1 < theta_2) {
									double tmp = theta_1;
									theta_1 = theta_2;
									theta_2 = tmp;
									theta += Math.PI;
								}
								i1.Rotate(theta, k1);
								j1 = Vector3d.CrossProduct(i1, k1);
								Vector3d vt1 = i1 * theta_1 * scale;
								Vector3d vt2 = j1 * theta_2 * scale;

								// Each vector is oriented to point along the summed displacement
								// of the triple, since a principal direction has no sign of its
								// own.
								if (vt1 * center < 0)
									vt1 = - vt1;
								if (vt2 * center < 0)
									vt2 = - vt2;

								vt1_dirs[j] = vt1;
								vt2_dirs[j] = vt2;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The function find_neighbors looks for three nodes which are not aligned with eachother.
		/// </summary>
		/// <returns>
		/// A list of three index values corresponding to:
		/// The firt node closest to the handed point and two the two closest nodes which are not aligned with each other.
		/// </returns> 
		/// <param name='point'>
		/// A point from where to start the search.
		/// </param>
		/// <param name='points_tree'>
		/// The data structure for the search.
		/// </param>
		/// <param name='pos'>
		/// A list of possible results.
		/// </param>
		private static List<int> find_neighbors(Point3d point, NKDTree points_tree, List<Point3d> pos)
		{
			// The search starts with the 3 nearest nodes. It widens one node at a time until the
			// nearest, the second nearest and the farthest found are not collinear, up to 20
			// nodes.
			int num_const = 3;
			VectInt found_indices;
			
			do {
				found_indices = points_tree.nNearest(point.X, point.Y, point.Z, num_const);
				if (found_indices.Count < num_const)
					break;
				
				Vector3d v1 = pos[found_indices[1]] - pos[found_indices[0]];
				v1.Unitize();
				Vector3d v2= pos[found_indices[num_const-1]] - pos[found_indices[0]];
				v2.Unitize();
				Vector3d cross = Vector3d.CrossProduct(v1, v2);
				if (!cross.IsTiny())
					break;
				num_const++;

			} while (num_const != 21);

			List<int> ret = new List<int>();
			
			// Too few nodes returns the triple 0,0,0. It has zero edge lengths, so solve skips the
			// point. Reaching the limit of 20 while still collinear ends the loop with
			// found_indices.Count at 20 but num_const at 21, which also gives 0,0,0.
			if (found_indices.Count < num_const)  {
				ret.Add(0);
				ret.Add(0);
				ret.Add(0);
			} else {
				ret.Add(found_indices[0]);
				ret.Add(found_indices[1]);
				ret.Add(found_indices[found_indices.Count-1]);
			}
			return ret;
		}
		
	}
}
