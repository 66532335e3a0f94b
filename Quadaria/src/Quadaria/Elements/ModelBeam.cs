/*
 * Turns a beam definition into a feb.Beam3D inside the finite element model, adding the beam's
 * joint and eccentricity objects first, and after the analysis reads states back along the axis to
 * build result meshes and draw joint symbols. addTo stores the element's index in _fe_id, and
 * every mesh and drawing method looks the element up again through fe_id, so addTo has to run
 * before them. The cross section must be a CroSec_Beam, and the joint setter edits a fresh copy of
 * the grass element.
 */
using System;
using System.Collections.Generic;

using feb;

using Grasshopper.Kernel;

using Rhino.Geometry;

using Quadaria.Materials;
using Quadaria.CrossSections;
using Quadaria.Utilities;
using Quadaria.Nodes;
using Quadaria.Models;

using Node = Quadaria.Nodes.Node;
using Model = Quadaria.Models.Model;

namespace Quadaria.Elements
{
    /// <summary>
    /// An elastic beam element that allows the specification of joint stiffnesses
    /// at its extremities.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    public class ModelBeam : ModelElementStraightLine
    {
        protected ModelBeam()
            : base() { }

        public ModelBeam(
            int _ind,
            GrassBeam _grassbeam,
            FemMaterial _material,
            CroSec _crosec,
            List<int> _node_inds,
            List<Node> _nodes)
            : base(_ind, _grassbeam, _material, _node_inds, _nodes)
        {
            // The as cast yields null for any cross section that is not a CroSec_Beam, and that
            // null makes the next check throw.
            crossection = _crosec as CroSec_Beam;

            if (crossection == null)
                throw new Exception("can not construct Beam: type of cross section (" + _crosec.GetType() +
        ") does not match. It has to be a beam cross section.");
        }

        public override void accept(ModelElementVisitor visitor)
        {
            visitor.VisitBeam(this);
        }

        public CroSec_Beam crosec_beam
        {
            get { return (CroSec_Beam)_crossection; }
        }

        public override object Clone()
        {
            // MemberwiseClone copies fields shallowly, so reference members start out shared with
            // this beam, and CloneGrassElement is then called on the copy.
            ModelElement new_beam = (ModelElement)this.MemberwiseClone();
            new_beam.CloneGrassElement();
            return new_beam;
        }



        #region methods
        protected feb.Eccentricity eccentricity(feb.Model fe_model)
        {
            // Without an eccentricity this returns null, and Beam3D then gets null for both ends.
            if (!hasEccent) return null;

            Vector3d eLoc = this.ecce_loc;
            feb.Eccentricity ecc = new feb.Eccentricity(ecce_glo.X, ecce_glo.Y, ecce_glo.Z, eLoc.X, eLoc.Y, eLoc.Z);
            // Clearing swigCMemOwn stops the SWIG proxy from deleting the native object when it is
            // garbage collected, because fe_model keeps using it after add.
            ecc.swigCMemOwn = false;
            fe_model.add(ecc);
            return ecc;
        }
        #endregion



        public CroSec_Joint joint
        {
            get { return ((GrassBeam)_grass_element).joint; }
            set
            {
                // The grass element is replaced by clonedGrassElement() before the joint is set,
                // so the change goes to a new instance rather than to one a memberwise clone may
                // still share.
                _grass_element = clonedGrassElement();
                ((GrassBeam)_grass_element).joint = value;
            }
        }

        public double zg
        {
            get
            {
                return ((GrassElementStraightLine)_grass_element).zg;
            }
        }

        public bool bending_stiff
        {
            get
            {
                return ((GrassBeam)_grass_element).bending_stiff;
            }
        }

        public override void addTo(feb.Model fe_model, int numLC, int id_num)
        {
            List<feb.Node> feb_node = new List<feb.Node>();
            // The node indices are cast to uint and looked up in fe_model, so those feb nodes must
            // exist before the beam is added.
            feb_node.Add(fe_model.node((uint)_node_inds[0]));
            feb_node.Add(fe_model.node((uint)_node_inds[1]));
            // The joint gets the node list before the element is built from that list.
            if (joint != null) joint.addTo(this, fe_model, feb_node);

            feb.Element fe_elem = finite_element(fe_model, feb_node, numLC, id_num);

            // The index returned by add is kept in _fe_id, which the result and drawing methods
            // use to find this element in model.febmodel.
            _fe_id = fe_model.add(fe_elem);
        }

        public override feb.Element finite_element(feb.Model fe_model, List<feb.Node> nodes,
            int numLC, int id_num)
        {
            feb.Eccentricity feb_eccent = eccentricity(fe_model);
            uint fe_mat_ind = (uint)0;
            // An inactive beam keeps material index 0, the same index set_is_active assigns when
            // deactivating; loads are also only attached while active.
            if (is_active) fe_mat_ind = material.ind;

            // The same eccentricity object is passed for both beam ends.
            feb.Beam3D fe_beam = new feb.Beam3D(fe_model, (feb.Vertex)nodes[0], (feb.Vertex)nodes[1],
                fe_mat_ind, crossection.ind,
                res_alpha, numLC, feb_eccent, feb_eccent,
                buckling_length_y, buckling_length_z, buckling_length_lt);
            fe_beam.NII(_grass_element.nII);
            fe_beam.id_num(id_num);
            fe_beam.swigCMemOwn = false;
            if (is_active) addLoads(fe_beam, numLC);
            return fe_beam;
        }

        /// <summary>
        /// Bending flexibility 1/(E·I), virtual so a derived class can replace it; for example E =
        /// 2 and Iyy = 5 give 0.1.
        /// </summary>
        protected virtual double _invEIyy(double E)
        { return 1 / (E * crosec_beam.Iyy); }

        protected virtual double _invEIzz(double E)
        { return 1 / (E * crosec_beam.Izz); }



        #region
        /// <summary>
        /// Returns a mesh representing the cross sectional strains for the visible load case.
        /// The number of cros sections taken into account relies on the number in the model's
        /// displayParams.
        /// </summary>
        protected override void addStressStrainMesh(List<Mesh> meshes,
            Model model, double E, List<double> res_values)
        {
            if (!is_visible || !is_active) return;

            int lc = model.dp.basic.visibleLoadCase;

            feb.Element elem = model.febmodel.element(fe_id);
            int nCS = nCroSec(model, elem);
            // nCS sections are spread evenly from 0 to the element length, so a length of 5 with
            // nCS = 6 gives sectoff = 1 and sections at 0, 1, …, 5.
            double sectoff = (elementLength(elem) / (nCS - 1));

            double prev = 0;

            Mesh stress_mesh = new Mesh();
            meshes.Add(stress_mesh);
            // At least one face per cross section edge, even when the display setting is zero or
            // negative.
            int nDivEdges = Math.Max(model.dp.beam.nCroSecFaces, 1);

            // E is material.E for strains, material.fy for utilization and 1.0 for stresses, so
            // invEA turns the axial force into the requested quantity.
            double invEA = 1 / (E * crosec_beam.A);
            double invEIyy = _invEIyy(E);
            double invEIzz = _invEIzz(E);
            for (int cs = 0; cs < nCS; cs++)
            {
                PointState sdef = scaledState(elem, prev, lc, model);
                // sdef stays unscaled for the strain values, while the clone is scaled by
                // dispScale only to place the drawn section.
                PointState sdef_disp = sdef.clone() as PointState;
                sdef_disp.scale(model.dp.basic.dispScale);

                // cro sec co-ordinate system transformed by displacements
                Vector3d[] coo = localCoSys(elem, sdef_disp);

                Vec3d pos = elem.pointOnAxis(prev);
                pos.add(sdef_disp.dispTransGlobal());
                Point3d pt = new Point3d(pos.x(), pos.y(), pos.z());

                CroSecStrain css = new CroSecStrain(sdef, invEA, invEIyy, invEIzz);
                crossection.sketch(stress_mesh, res_values, pt, coo, css, nDivEdges);
                prev += sectoff;
            }
            // Joins the nCS sketched sections in order into one beam mesh; the group sizes depend
            // on nDivEdges, so they must match the sketch calls.
            Utils.generateBeamMesh(stress_mesh, crossection.sketchGroupSizes(nDivEdges), 0, nCS);
        }
        #endregion



        #region
        public void addResultantDispMesh(List<Mesh> meshes,
            Model model, List<double> res_values)
        {
            if (!is_visible || !is_active) return;

            int lc = model.dp.basic.visibleLoadCase;

            feb.Element elem = model.febmodel.element(fe_id);
            int nCS = nCroSec(model, elem);
            double sectoff = (elementLength(elem) / (nCS - 1));

            double prev = 0;

            Mesh disp_mesh = new Mesh();
            meshes.Add(disp_mesh);

            int nDivEdges = Math.Max(model.dp.beam.nCroSecFaces, 1);
            for (int cs = 0; cs < nCS; cs++)
            {
                PointState sdef = scaledState(elem, prev, lc, model);
                PointState sdef_disp = sdef.clone() as PointState;
                // Here the proxy owns the native clone, so its memory is released together with
                // the proxy.
                sdef_disp.swigCMemOwn = true;

                // The resultant displacement is read before scaling, so the colour values show the
                // real displacement while the geometry is exaggerated.
                CroSecStrain css = new CroSecStrain(0, 0, sdef_disp.resDispTrans());
                sdef_disp.scale(model.dp.basic.dispScale);

                // cro sec co-ordinate system transformed by displacements
                Vector3d[] coo = localCoSys(elem, sdef_disp);

                Vec3d pos = elem.pointOnAxis(prev);
                pos.add(sdef_disp.dispTransGlobal());
                Point3d pt = new Point3d(pos.x(), pos.y(), pos.z());

                crossection.sketch(disp_mesh, res_values, pt, coo, css, nDivEdges);
                prev += sectoff;
            }
            Utils.generateBeamMesh(disp_mesh, crossection.sketchGroupSizes(nDivEdges), 0, nCS);
        }
        #endregion



        public override double mass(List<Node> nodes)
        {
            double eLen = nodes[_node_inds[0]].pos.DistanceTo(nodes[_node_inds[1]].pos);
            // Length times area times gamma times 100; for example a length of 2, A = 0.01 and
            // gamma = 78.5 give 157.
            double mass = eLen * crosec_beam.A * material.gamma * 100;
            return mass;
        }

        public override double elementLength(Model model)
        {
            // Measured between the model's node positions, not the finite element's characteristic
            // length used by the overload below.
            return model.nodes[_node_inds[0]].pos.DistanceTo(model.nodes[_node_inds[1]].pos);
        }

        public override double elementLength(feb.Element elem)
        {
            return elem.characteristicLength();
        }



        #region drawing methods
        public override void drawJoints(IGH_PreviewArgs args,
            int lc_num, Model model, Transform t, double scale)
        {
            // Nothing is drawn without a joint or before a finite element model exists.
            if (joint == null || !is_visible || !is_active) return;
            if (model.febmodel == null) return;

            feb.Element elem = model.febmodel.element(fe_id);

            // The two joint positions are the start (0) and the end (the characteristic length) of
            // the element axis.
            double[] out_pts = new double[2];
            out_pts[0] = 0.0;
            out_pts[1] = elem.characteristicLength();

            for (int ji = 0; ji < 2; ji++)
            {
                PointState sd = scaledState(elem, out_pts[ji], lc_num, model);
                sd.scale(model.dp.basic.dispScale);

                // base point of symbol
                Vec3d p_ecce = elem.pointOnAxis(out_pts[ji], false);
                p_ecce.add(sd.dispTransGlobal());
                Point3d p = new Point3d(p_ecce.x(), p_ecce.y(), p_ecce.z());

                // orientation
                CooSys rot_coo = elem.coosys().rotate(sd);

                System.Drawing.Color[] joint_color = new System.Drawing.Color[] { System.Drawing.Color.HotPink, 
                    System.Drawing.Color.LightGoldenrodYellow };

                Utils.drawSupportSymbols(
                    args,
                    scale,
                    joint_color,
                    joint.condition(ji),
                    p,
                    Utils.convert(rot_coo));
            }
        }
        #endregion
    }
}
