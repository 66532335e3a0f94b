using System;
using System.Collections.Generic;
using System.Drawing;

using feb;

using Grasshopper.Kernel;

using Rhino.Geometry;

using Quadaria.Materials;
using Quadaria.CrossSections;
using Quadaria.Nodes;
using Quadaria.Utilities;
using Quadaria.Models;

using Node = Quadaria.Nodes.Node;
using Model = Quadaria.Models.Model;

namespace Quadaria.Elements
{
    /// <summary>
    /// Abstract class for all straigt line based elements
    /// like bars, beams and NLBeams
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    public abstract class ModelElementStraightLine : ModelElement
    {
        // resolved local alpha
        [System.Runtime.Serialization.DataMember]
        private double _res_alpha;  // in [degree]

        /// <summary>
        /// the maximum number of cross sections to divide an element
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        private static int _maximum_nCroSec = 500;
        /// <summary>
        /// Setter only; the cap is shared by every straight-line element and limits the
        /// cross-section count in nCroSec(Model, feb.Element), e.g. a 100 m element with a maximum
        /// section length of 0.1 m would otherwise give 1002 sections but is held at 500.
        /// </summary>
        public static int maximum_nCroSec { set { _maximum_nCroSec = value; } }

        public abstract double elementLength(Model model);

        public abstract double elementLength(feb.Element elem);

        public abstract feb.Element finite_element(feb.Model feb_model, List<feb.Node> nodes,
            int numLC, int id_num);



        /// <summary>
        /// Parameterless constructor for serialization; it leaves _res_alpha at zero and does not
        /// reorder nodes.
        /// </summary>
        protected ModelElementStraightLine()
            : base()
        { }

        /// <summary>
        /// Starts from the user's alpha and, when nodes are given, corrects it for any orientation
        /// vector; set_res_alpha may also swap the two node indices, so this must run before
        /// anything reads _node_inds.
        /// </summary>
        protected ModelElementStraightLine(int ind, GrassElementStraightLine grass_elem,
                FemMaterial material,
                List<int> node_inds, List<Node> nodes)
            : base(ind, grass_elem, material, node_inds)
        {
            _res_alpha = grass_elem.alpha;
            // Without nodes the resolved alpha stays equal to the user's alpha, with no
            // orientation correction.
            if (nodes != null) set_res_alpha(nodes);
        }

        public override bool is_active
        {
            get
            {
                // An element whose two node indices are equal is reported inactive even if the
                // base flag is set; the check assumes a non-empty list holds at least two indices.
                bool isAct = base.is_active;

                // In case of twice the same node an error is thrown
                // in the interface component SingelElements,
                // so the value false is returned.
                if (_node_inds != null && _node_inds.Count != 0)
                    isAct = isAct && (_node_inds[0] != _node_inds[1]);
                return isAct;
            }

            set
            {
                base.is_active = value;
            }
        }

        public override void set_is_active(Model model, bool flg)
        {
            // Inactive elements keep their finite element but get material 0 from the feb model,
            // so toggling never adds or removes elements and fe_id stays valid.
            is_active = flg;
            feb.Element fe_elem = model.febmodel.element(fe_id);
            fe_elem.setActive();
            if (flg)
                fe_elem.material(model.febmodel.material(material.ind));
            else
                fe_elem.material(model.febmodel.material(0));
            return;
        }


        // resolves the alpha angle with respect to the local co-sys of the beam.
        private void set_res_alpha(List<Node> vertices)
        {

            // The empty array is only a placeholder; the indexing below relies on lCS being filled
            // whenever an orientation vector is given.
            Vector3d[] lCS = new Vector3d[] { };
            if (z_ori_given || x_ori_given){
                lCS = localCoSys(vertices, 0);
            }

            // if x-orientation is given,
            // the beam element has to be oriented in the oposite direction ...
            if (x_ori_given && lCS[0] * x_ori < 0){
                // Swapping the node indices reverses the element so its x-axis agrees with the
                // prescribed x-orientation. Reversing x together with z keeps the frame
                // right-handed while y stays unchanged.
                int i = _node_inds[0];
                int j = _node_inds[1];
                _node_inds[0] = j;
                _node_inds[1] = i;
                lCS[0] = -lCS[0];
                lCS[2] = -lCS[2];
            }

            // Computes the angle of the given z-orientation around the beam axis in the alpha = 0
            // frame and subtracts it, so that after rotation by _res_alpha the local z points
            // toward z_ori. A zero-length z_ori is ignored.
            if (z_ori_given)
            {
                double z_ori_len = z_ori.Length;
                if (z_ori_len != 0)
                {
                    Vector3d z_dir = z_ori / z_ori_len;
                    double ip = lCS[0] * z_dir;

                    // check for parallelity of elem- and given z_ori-direction
                    if (Math.Abs(ip) > 0.999999995)
                        throw new Exception("orientation vector for z-axis (" + z_ori
                            + ") is parallel to x-axis of beam.");

                    // now we project the z_ori to the XZ-systems xz-plane
                    // with its y-component set to 0

                    double cosa = lCS[2] * z_dir;  // z_dir (global) vector projected on local z axis
                    double sina = lCS[1] * z_dir;  // z_dir (global) vector projected on local y axis
                    // Atan2 gives the full signed angle in (-180, 180] degrees. For example, a
                    // z_dir along local +y gives sina = 1, cosa = 0 and an angle of 90.
                    double _alpha = Math.Atan2(sina, cosa) * 180 / Math.PI;
                    _res_alpha = _res_alpha - _alpha;
                }
            }
        }



        #region properties

        public Vector3d x_ori
        {
            get
            {
                return ((GrassElementStraightLine)_grass_element).x_ori;
            }
        }

        public bool x_ori_given
        {
            get
            {
                return ((GrassElementStraightLine)_grass_element).x_ori_given;
            }
        }

        public double buckling_length_y
        {
            get
            {
                return ((GrassElementStraightLine)_grass_element).buckling_length_y;
            }
        }

        public double buckling_length_z
        {
            get
            {
                return ((GrassElementStraightLine)_grass_element).buckling_length_z;
            }
        }

        public double buckling_length_lt
        {
            get
            {
                return ((GrassElementStraightLine)_grass_element).buckling_length_lt;
            }
        }

        public double res_alpha
        {
            get { return _res_alpha; }
            set { _res_alpha = value; }
        }

        #endregion properties



        #region methods
        /// <summary>
        /// Computes the local x-direction.
        /// This direction is either the prescribed orientation vector or 
        /// the direction from node1 to node2. 
        /// </summary>
        public Vector3d x_direction(feb.Node node1, feb.Node node2)
        {
            // A prescribed x-orientation replaces the node-to-node direction, even if it is not
            // unit length. Coincident nodes fall back to global X so the result is never a zero
            // vector.
            if (x_ori_given) return x_ori;
            if (node2.x() == node1.x() && node2.y() == node1.y() && node2.z() == node1.z())
                return new Vector3d(1, 0, 0);
            else
                return new Vector3d(node2.x() - node1.x(), node2.y() - node1.y(), node2.z() - node1.z());
        }

        /// <summary>
        /// Computes the local x-direction.
        /// This direction is either the prescribed orientation vector or 
        /// the direction from node1 to node2. 
        /// </summary>
        public Vector3d x_direction(Point3d node1, Point3d node2)
        {
            if (x_ori_given) return x_ori;
            if (node2.Equals(node1))
                return new Vector3d(1, 0, 0);
            else
                return node2 - node1;
        }



        /// <summary>
        /// Returns the unit vector of the local x-axis in which the cross section
        /// is extruded
        /// </summary>
        public Vector3d x_unit_vector(Model model)
        {
            // Returns the zero vector only if a prescribed x_ori is itself zero; otherwise the
            // result is normalized.
            Vector3d vec = x_direction(model.nodes[_node_inds[0]].pos, model.nodes[_node_inds[1]].pos);
            double len = vec.Length;
            if (len != 0) vec = vec / len;
            return vec;
        }
        #endregion



        /// <summary>
        /// The local coordinate system of the cross section of this element is rotated
        /// by alpha degrees around its x-axis. The zero-position of the cross
        /// section coordinate system results from rotating the global coordinate system
        /// so that its x-axis is aligned with the beam axis.
        /// This function returns the effective eccentricity in the global coordinate system
        /// after this cross section rotation.
        /// </summary>
        public override Vector3d totalEccentricity(Model model)
        {
            // Combines three contributions: the global offset, the element's local offset and the
            // cross section's local offset. The local parts are mapped through the local axes
            // rotated by res_alpha.
            if (!hasEccent) return new Vector3d();

            Vector3d ee = this.ecce_loc;
            if (this.crossection.hasEccent) ee += this.crossection.ecce_loc;
            Vector3d[] localCoSys = this.localCoSys(model.nodes, this.res_alpha);

            Vector3d ecceGlo = new Vector3d(this.ecce_glo);
            for (int dimInd = 0; dimInd < 3; dimInd++)
            {
                ecceGlo += ee[dimInd] * localCoSys[dimInd];
            }
            return ecceGlo;
        }



        public bool is_vertical(List<Node> nodes)
        {
            Vector3d vec = nodes[_node_inds[1]].pos - nodes[_node_inds[0]].pos;
            double len = vec.Length;
            // This is a tolerance on the normalized Z component. Coincident nodes give len = 0 and
            // a NaN ratio, so the element is not counted as vertical.
            if (Math.Abs(vec.Z / len) >= 1.0 / Utils.verticality_tol)
                return true;
            else
                return false;
        }



        #region drawing methods
        /// <summary>
        /// The axes are built from the undeformed node positions, with x running from the first to
        /// the second node index; that order depends on any swap done in set_res_alpha.
        /// </summary>
        protected Vector3d[] localCoSys(List<Quadaria.Nodes.Node> nodes, double alpha)
        {
            Point3d pos1 = nodes[_node_inds[0]].pos;
            Point3d pos2 = nodes[_node_inds[1]].pos;
            Vector3d xDir = pos2 - pos1;
            return Utils.localCoordinateSystem(xDir, alpha);
        }


        public Vector3d[] localCoSys(List<Node> nodes)
        {
            return localCoSys(nodes, _res_alpha);
        }


        public Vector3d[] localCoSys(List<Point3d> pos, double alpha)
        {
            Vector3d xDir = pos[1] - pos[0];
            return Utils.localCoordinateSystem(xDir, alpha);
        }

        public Vector3d[] localCoSys(List<Point3d> pos)
        {
            return localCoSys(pos, _res_alpha);
        }


        public override void drawEccentricities(
            IGH_PreviewArgs args, int lc_num, Models.Model model)
        {
            if (!hasEccent) return;

            feb.Element elem = model.febmodel.element(fe_id);

            // These are the two element ends along the finite element's axis, where the
            // eccentricity lines start.
            List<double> out_pts = new List<double>();
            out_pts.Add(0.0);
            out_pts.Add(elem.characteristicLength());

            for (int i = 0; i < 2; i++)
            {
                // Draws a line from the displaced node to the displaced eccentric beam end, both
                // using the same displacement scale.
                Point3d p1 = model.nodes[_node_inds[i]].pos_disp;
                // deformation at the location of local beam joint:

                PointState sdef_at_ecce = scaledState(elem, out_pts[i], lc_num, model);
                sdef_at_ecce.scale(model.dp.basic.dispScale);
                Vec3d p_ecce = elem.pointOnAxis(out_pts[i]);
                p_ecce.add(sdef_at_ecce.dispTransGlobal());
                Point3d p2 = new Point3d(p_ecce.x(), p_ecce.y(), p_ecce.z());
                args.Display.DrawLine(p1, p2, System.Drawing.Color.Cyan);
            }
        }



        /// <summary>
        /// Without a finite element model this falls back to the base implementation, which has no
        /// displacement.
        /// </summary>
        public override Point3d midpoint_disp(
            Model model,
            int lc_num)
        {
            Point3d ret_val;
            if (model.febmodel != null)
            {
                feb.Element fe_elem = model.febmodel.element(fe_id);
                double p_c_out = elementLength(fe_elem) * 0.5;
                PointState sdef_at_ecce = scaledState(fe_elem, p_c_out, lc_num, model);
                sdef_at_ecce.scale(model.dp.basic.dispScale);
                Vec3d p_mid = fe_elem.pointOnAxis(p_c_out, false);
                p_mid.add(sdef_at_ecce.dispTransGlobal());
                ret_val = new Point3d(p_mid.x(), p_mid.y(), p_mid.z());
            }
            else
            {
                ret_val = base.midpoint_disp(model, lc_num);
            }
            return ret_val;

        }



        public override void drawLocalCoordinateSystem(
            IGH_PreviewArgs args, int lc_num, Model model, double axis_scale)
        {
            if (!is_visible || !is_active) return;
            if (model.febmodel == null) return;

            feb.Element elem = model.febmodel.element(fe_id);

            // let's compute the local beam coosys at its midpoint
            // which is the location of the local beam joint:
            double p_c_out = elementLength(elem) * 0.5;
            // The displacement at the midpoint is scaled for display before it is added to the
            // axis point and before the coordinate system is rotated by it.
            PointState sdef_at_ecce = scaledState(elem, p_c_out, lc_num, model);
            sdef_at_ecce.scale(model.dp.basic.dispScale);
            Vec3d p_mid = elem.pointOnAxis(p_c_out, false);
            p_mid.add(sdef_at_ecce.dispTransGlobal());
            Point3d p1 = new Point3d(p_mid.x(), p_mid.y(), p_mid.z());

            // local cooSys rotated by sdef_at_ecce at midpoint
            Color[] axCol = new Color[] { System.Drawing.Color.Red, System.Drawing.Color.Green, System.Drawing.Color.Blue };

            CooSys rot_coo_sys = elem.coosys().rotate(sdef_at_ecce);
            for (uint i = 0; i < 3; i++)
            {
                Vec3d vec = rot_coo_sys.axis(i);
                vec.scale(axis_scale);
                Vector3d ax = new Vector3d(vec.x(), vec.y(), vec.z());
                Line localAxis = new Line(p1, ax);
                args.Display.DrawArrow(localAxis, axCol[i]);
            }
        }



        /// <summary>
        /// draws the NII value of the element at its displaced midpoint
        /// provided that it is not zero
        /// </summary>
        public override void drawNIINums(
            IGH_PreviewArgs args,
            Model model,
            int lc_num,
            Transform t,
            int txt_height,
            int txt_offset,
            string txt_number_fmt,
            System.Drawing.Color txt_color,
            UnitConversion unit_conversion)
        {
            // nII needs to be set from outside and != to 0
            if (nII != 0)
            {
                Point3d txt_loc = midpoint_disp(model, lc_num);
                txt_loc.Transform(t);

                string txt_num =
                    "NII=" + string.Format(txt_number_fmt, unit_conversion.toUnit(nII)) + unit_conversion.unitB;

                args.Display.Draw2dText(
                    txt_num,
                    txt_color,
                    new Point2d(txt_loc.X, txt_loc.Y + txt_offset),
                    true,
                    txt_height);
            }
        }



        #endregion drawing methods

        #region computational methods
        public int nCroSec(Model model, feb.Element elem)
        {
            int nCS;
            // With a displayCSElemLength > 0 the user can generate 
            // more structure output in cross sections
            if (model.dp.basic.maxSectLength > 0)
            {
                double elemLength = elementLength(elem);
                // The integer cast truncates; the formula guarantees the two ends plus roughly one
                // section per maxSectLength. For example, L = 5 and maxSectLength = 2 give
                // (int)(3.5) + 1 = 4 sections.
                nCS = ((int)(elemLength / model.dp.basic.maxSectLength + 1)) + 1;
            }
            else
                nCS = 2;

            // The result is at least elementSectNumber and at most _maximum_nCroSec; if
            // elementSectNumber is larger than the cap, the cap wins.
            nCS = Math.Min(Math.Max(nCS, model.dp.beam.elementSectNumber), _maximum_nCroSec);

            return nCS;
        }

        /// <summary>
        /// Unlike the overload above, this one uses node distance instead of the finite element
        /// length and applies no upper cap.
        /// </summary>
        public int nCroSec(Model model)
        {
            int nCS;
            // With a displayCSElemLength > 0 the user can generate 
            // more structure output in cross sections
            if (model.dp.basic.maxSectLength > 0)
            {
                double elemLength = elementLength(model);
                nCS = ((int)(elemLength / model.dp.basic.maxSectLength + 1)) + 1;
            }
            else
                nCS = 2;

            nCS = Math.Max(nCS, model.dp.beam.elementSectNumber);
            return nCS;
        }
        #endregion computational methods

        #region visualization functions that set up the display mesh
        public override void minmaxEpsX(
            ref double minEpsX,
            ref double maxEpsX,
            Model model)
        {
            if (!is_visible || !is_active) return;

            feb.Element elem = model.febmodel.element(fe_id);

            int nCS = nCroSec(model, elem);

            for (int lc = 0; lc < model.numLC; lc++)
            {
                // Load cases whose superposition factor is zero do not contribute to the strain
                // range.
                if (model.superimpFacsStates[lc] == 0)
                    continue;

                VectStrain strains = elem.strainsOnAxis((uint)nCS, (uint)lc);
                foreach (CroSecStrain strain in strains)
                    crossection.minmaxEps(strain, ref minEpsX, ref maxEpsX);
            }
        }



        public override void addUtilizationMesh(List<Mesh> meshes, Model model, List<double> strains)
        {
            // With a yield stress of zero the utilization mesh is skipped, which avoids division
            // by fy.
            if (material.fy != 0)
                addStressStrainMesh(meshes, model, material.fy, strains);
        }



        public override void addStrainMesh(List<Mesh> meshes,
            Model model, List<double> strains)
        {
            addStressStrainMesh(meshes, model, material.E, strains);
        }



        public override void addStressMesh(List<Mesh> meshes,
            Model model, List<double> stresses)
        {
            // Passing E = 1 turns the strain mesh into a stress mesh.
            addStressStrainMesh(meshes, model, 1.0, stresses);
        }



        /// <summary>
        /// the resolution by which we subdivide the beam element for the generation
        /// of cross sectional displays is set by the user in the component settings
        /// standard displays
        /// </summary>
        protected abstract void addStressStrainMesh(List<Mesh> meshes,
            Model model, double E, List<double> res_values);
        #endregion

        /// <summary>
        /// return first resultant values of Nx, Vy, Vz, Mx, My, Mz
        /// and maximum values for Vy & Vz and Mx, My & Mz
        /// </summary>
        public override void resultantCroSecForces(Model model, int loadcase, out double N, out double V, out double M)
        {
            if (is_active && fe_id >= 0)
            {
                ElementStates elem_states = getElementStates(model, loadcase);

                // N keeps the signed axial force with the largest magnitude, and ties keep the
                // earlier section. V and M are the largest resultant magnitudes of the two shear
                // components (1, 2) and the two bending components (4, 5); torsion (3) is not
                // included.
                N = 0.0; V = 0.0; M = 0.0;
                for (int i = 0; i < elem_states.nStates(); i++)
                {
                    N = (Math.Abs(N) > Math.Abs(elem_states.states[i].force(0)) ? N : elem_states.states[i].force(0));
                    double Mi = Math.Sqrt(Math.Pow(elem_states.states[i].force(4), 2) + Math.Pow(elem_states.states[i].force(5), 2));
                    double Vi = Math.Sqrt(Math.Pow(elem_states.states[i].force(1), 2) + Math.Pow(elem_states.states[i].force(2), 2));
                    V = (V > Vi ? V : Vi);
                    M = (M > Mi ? M : Mi);
                }
            }
            else
                M = N = V = 0.0;
        }



        /// <summary>
        /// computes the forces along the element in the cross sections.
        /// The number of cross sections evaluated results from the
        /// display settings of the model.
        /// </summary>
        public override ElementStates getElementStates(Model model, int lc)
        {
            ElementStates elem_states = new ElementStates();
            if (!is_active) { return elem_states; }

            feb.Element elem = model.febmodel.element(fe_id);
            // Sections are spaced equally from 0 to the element length, so nCS must be at least 2
            // to avoid dividing by zero.
            int nCS = nCroSec(model, elem);
            double sectoff = (elementLength(elem) / (nCS - 1));
            double prev = 0;
            for (int cs = 0; cs < nCS; cs++)
            {
                PointState ps = scaledState(elem, prev, lc, model);
                elem_states.states.Add(ps);
                Vec3d pos = elem.pointOnAxis(prev);
                elem_states.base_points.Add(new Point3d(pos.x(), pos.y(), pos.z()));
                elem_states.coosys.Add(localCoSys(elem));
                // The position is accumulated by addition, so floating-point error can leave the
                // last section slightly off the exact element end.
                prev += sectoff;
            }
            return elem_states;
        }



        #region display functions

        /// <summary>
        /// find max abs value of visible cro sec forces
        /// </summary>
        public override double maxCroSecForceOutput(Model model, double max_val, ElementStates elem_states)
        {
            double M_max = max_val;
            // The output starts from max_val, which lets callers carry a running maximum across
            // elements. Only the force components switched on for display are considered.
            for (int i = 0; i <= 5; i++)
            {
                if (model.dp.beam.displayCroSecForces[i])
                {
                    double maxi;

                    foreach (PointState ps in elem_states.states)
                    {
                        maxi = Math.Abs(ps.force(i));
                        M_max = (M_max > maxi ? M_max : maxi);
                    }
                }
            }
            return M_max;
        }



        /// <summary>
        /// Constructs the lines that show the cross sectional force extrusion at the beam's base.
        /// </summary>
        public override void drawCroSecForceOutput(Model model,
            List<Mesh> meshes, List<Curve> curves, bool fillCSF,
            double scaling_factor, ElementStates elem_states)
        {
            if (!is_active || !is_visible) return;

            // force_dir picks the local axis along which each of Nx, Vy, Vz, Mx, My and Mz is
            // plotted, where index 1 is y and index 2 is z. Mz alone is negated to set its
            // plotting sign.
            int[] force_dir = new int[] { 2, 1, 2, 2, 2, 1 };
            double[] negate = new double[] { 1, 1, 1, 1, 1, -1 };
            Color[] force_colors = new Color[6];

            force_colors[0] = INIReader.Instance().asColor("crosec_force_color_Nx", System.Drawing.Color.LightSalmon);
            force_colors[1] = INIReader.Instance().asColor("crosec_force_color_Vy", System.Drawing.Color.LightGreen);
            force_colors[2] = INIReader.Instance().asColor("crosec_force_color_Vz", System.Drawing.Color.LightSkyBlue);
            force_colors[3] = INIReader.Instance().asColor("crosec_force_color_Mx", System.Drawing.Color.Red);
            force_colors[4] = INIReader.Instance().asColor("crosec_force_color_My", System.Drawing.Color.SeaGreen);
            force_colors[5] = INIReader.Instance().asColor("crosec_force_color_Mz", System.Drawing.Color.CadetBlue);

            Mesh meCSF = new Mesh();

            for (int i = 0; i <= 5; i++)
            {
                if (model.dp.beam.displayCroSecForces[i])
                {
                    List<Point3d> extoff = new List<Point3d>();

                    for (int cs = 0; cs < elem_states.nStates(); cs++)
                    {
                        Point3d pt = new Point3d(elem_states.base_points[cs]);
                        pt = pt + (model.dp.beam.croSecForcesScale * negate[i] * scaling_factor *
                            (elem_states.states[cs].force(i) * elem_states.coosys[cs][force_dir[i]]));
                        extoff.Add(pt);
                        if (fillCSF)
                        {
                            meCSF.Vertices.Add(pt);
                            meCSF.Vertices.Add(elem_states.base_points[cs]);
                            meCSF.VertexColors.Add(force_colors[i]);
                            meCSF.VertexColors.Add(force_colors[i]);
                            if (cs > 0)
                            {
                                int base_ind = meCSF.Vertices.Count;
                                // Each section adds two vertices, the offset point and then the
                                // base point. The quad joins the previous pair to the current
                                // pair, which is why faces start only from the second section.
                                meCSF.Faces.AddFace(base_ind - 4, base_ind - 3, base_ind - 1, base_ind - 2);
                            }
                        }
                    }
                    // A cubic interpolation needs enough points; nStates comes from nCroSec and is
                    // at least elementSectNumber.
                    curves.Add(Curve.CreateInterpolatedCurve(extoff, 3));
                }
            }
            if (fillCSF && meCSF.Vertices.Count > 0)
            {
                meCSF.Normals.ComputeNormals();
                meshes.Add(meCSF);
            }
        }



        #region detailed cro sec forces
        public override void drawCrosecForceNumbers(
            Model model,
            IGH_PreviewArgs args,
            double scaling_factor,
            ElementStates elem_states)
        {
            if (!is_active) return;

            int[] force_dir = new int[] { 2, 1, 2, 2, 2, 1 };
            double[] negate = new double[] { 1, 1, 1, 1, 1, -1 };

            Rhino.Geometry.Transform w2s = args.Viewport.GetTransform(Rhino.DocObjects.CoordinateSystem.World, Rhino.DocObjects.CoordinateSystem.Screen);

            string number_fmt = INIReader.Instance().asString("crosec_number_fmt", "{0:f}");
            Color number_color = INIReader.Instance().asColor("crosec_number_color", System.Drawing.Color.Black);

            for (int i = 0; i <= 5; i++)
            {
                if (model.dp.beam.displayCroSecForces[i])
                {
                    for (int cs = 0; cs < elem_states.nStates(); cs++)
                    {
                        Point3d pt = new Point3d(elem_states.base_points[cs]);
                        pt = pt + (model.dp.beam.croSecForcesScale * negate[i] * scaling_factor *
                            (elem_states.states[cs].force(i) * elem_states.coosys[cs][force_dir[i]]));

                        pt.Transform(w2s);
                        Point3d base_pt = new Point3d(elem_states.base_points[cs]);
                        base_pt.Transform(w2s);

                        int diff;
                        // The label is shifted 20 screen pixels away from the base point on the
                        // side where the diagram point lies, so the text does not overlap the
                        // axis.
                        if (pt.Y > base_pt.Y)
                            diff = 20;
                        else
                            diff = -20;

                        string txt_num = String.Format(number_fmt, elem_states.states[cs].force(i));
                        args.Display.Draw2dText(
                            txt_num,
                            number_color,
                            new Point2d(pt.X, pt.Y + diff),
                            true,
                            20);
                    }
                }
            }
        }
        #endregion detailed cro sec forces
        #endregion display functions

        #region other functions

        public override Point3d cog(Model model)
        {
            Vector3d eccVec = totalEccentricity(model); // no derived class has extra members influencing
            // the totalEccentricity that are not in the model
            return 0.5 * (model.nodes[_node_inds[0]].pos + model.nodes[_node_inds[1]].pos) + eccVec;
        }
        #endregion

        #region ratio calculation



        #region cro sec division
        /// <summary>
        /// Computes all points on an element's axis with equidistant spacing
        /// so that the distance between two succesive ones is less or equal
        /// to the maximum distance given by the max_dist argument.
        /// This information is useful for breaking up a long element into
        /// shorter ones for segment-wise utilisation calculations.
        /// </summary>
        public List<Point3d> pointsOnAxis(List<Node> nodes, double max_dist)
        {
            List<Point3d> axPoints = new List<Point3d>();
            Point3d p1 = nodes[_node_inds[0]].pos;
            Point3d p2 = nodes[_node_inds[1]].pos;
            double L = p1.DistanceTo(p2);
            if (L == 0) return axPoints;

            // Adding 2 makes the spacing strictly less than max_dist. For example, L = 10 and
            // max_dist = 4 give 4 divisions of 2.5 and three interior points. A max_dist of zero
            // or less is not handled.
            int numCroSecs = (int)(L / max_dist) + 2;
            double dL = L / numCroSecs;

            Vector3d dV = p2 - p1;
            dV = dL / L * dV; // scales to length dL in the same direction
            for (int i = 1; i < numCroSecs; i++) // we skip the first and last division points
                axPoints.Add(new Point3d(p1 + i * dV));

            return axPoints;
        }
        #endregion

        #endregion
    }
}
