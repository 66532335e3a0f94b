/*
 * Turns the model walk driven by ModelTraverse.export into plain text. Each begin hook writes a
 * '#' header line, some followed by a '#'-prefixed column line. Each visit hook writes one row,
 * and the end hooks write nothing, so a section ends where the next header starts. prepare
 * switches the current thread to the invariant culture and saves the previous one, and finish puts
 * it back, so the two act as a pair on the same thread. Objects of types it cannot write are left
 * out of the output and named in the traverser's log instead.
 */
using System.Collections.Generic;

using Quadaria.Elements;
using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.Exporters.Deprecated
{
    /// <summary>
    /// Writes the model as '#'-headed sections of comma-separated rows. Numbers are written with a
    /// decimal point whatever the system's culture, so they never split a row's fields.
    /// </summary>
    public class ModelCSVExport : ModelTraverse
    {
        /// <summary>
        /// Culture of the current thread, saved by prepare and restored by finish; null until
        /// prepare has run.
        /// </summary>
        private System.Globalization.CultureInfo _culture;

        public ModelCSVExport()
        {
        }

        protected override void beginCrossSections(List<Quadaria.CrossSections.CroSec> cs)
        {
            // One string with an embedded newline writes both the header line and the column line.
            // The columns after lfthick are filled by the second half of each visitCroSec row.
            println(
                "#crosecs\n#ind,family,name,height,ufwidth,lfwidth,ufthick,lfthick,area,alphay,alphaz,ay,az,ipp,iy,iyy,iz,izz,wely,welz,wply,wplz");
        }

        protected override void beginElementLoads(int lc, List<Quadaria.Loads.ElementLoad> ps)
        {
            println("#elementloads");
        }

        protected override void beginElements(List<Quadaria.Elements.ModelElement> es)
        {
            println("#elements\n#ind, type, start_node, end_node, rotation, start_crosec, end_crosec");
        }

        protected override void beginLoadCase(int id, Quadaria.Loads.GravityLoad g, List<Quadaria.Loads.PointLoad> pls,
            List<Quadaria.Loads.ElementLoad> els, List<Quadaria.Loads.MeshLoad> mls)
        {
            // Each load case starts with this header, followed by a gravity row of three
            // components, X, Y, Z.
            println("#loadcase " + id.ToString());
            if (g == null)
            {
                // When the model has no gravity for this case, a zero vector still fills the row,
                // so the line after the header is always the gravity row.
                println("0, 0, 0");
            }
            else
            {
                println(g.force.X.ToString() + ", " + g.force.Y.ToString() + ", " + g.force.Z.ToString());
            }
        }

        protected override void beginLoadCases(int num_lcs)
        {
            println("#loadcases");
        }

        protected override void beginMaterials(List<Quadaria.Materials.FemMaterial> ms)
        {
            println("#materials");
        }

        /// <summary>
        /// Mesh loads produce no output at all: no header is written here and visitMeshLoad writes
        /// nothing.
        /// </summary>
        protected override void beginMeshLoads(int lc, List<Quadaria.Loads.MeshLoad> ps)
        {
        }

        protected override void beginModel(Quadaria.Models.Model m)
        {
            println("#model");
        }

        protected override void beginPointLoads(int lc, List<Quadaria.Loads.PointLoad> ps)
        {
            println("#pointloads");
        }

        protected override void beginVertices(List<Quadaria.Nodes.Node> vs)
        {
            println("#vertices\n#ind, x, y, z, displ_x, displ_y, displ_z");
        }

        /// <summary>
        /// End hooks stay empty because sections are delimited only by the next '#' header.
        /// </summary>
        protected override void endElementLoads(int lc, List<Quadaria.Loads.ElementLoad> ps)
        {
        }

        protected override void endElements(List<Quadaria.Elements.ModelElement> es)
        {
        }

        protected override void endLoadCase(int id, Quadaria.Loads.GravityLoad g, List<Quadaria.Loads.PointLoad> pls, List<Quadaria.Loads.ElementLoad> els, List<Quadaria.Loads.MeshLoad>mls)
        {
        }

        protected override void endLoadCases(int num_lcs)
        {
        }

        protected override void endMaterials(List<Quadaria.Materials.FemMaterial> ms)
        {
        }

        protected override void endMeshLoads(int lc, List<Quadaria.Loads.MeshLoad> ps)
        {
        }

        protected override void endModel(Quadaria.Models.Model m)
        {
        }

        protected override void endPointLoads(int lc, List<Quadaria.Loads.PointLoad> ps)
        {
        }

        protected override void endVertices(List<Quadaria.Nodes.Node> vs)
        {
        }

        protected override void finish()
        {
            // Puts back the culture saved in prepare; export calls this last, after endModel.
            System.Threading.Thread.CurrentThread.CurrentCulture = _culture;
        }

        protected override void prepare()
        {
            // Numbers are written with a decimal point whatever the system's culture, until finish().
            _culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            // First line of every export, written after the culture switch so that everything
            // below uses the invariant format.
            println("#quadaria model export");
        }

        protected override void visitCroSec(Quadaria.CrossSections.CroSec c)
        {
            // Only beam cross sections are written. The traverser assigns the index before this
            // call, so a section that is only logged leaves a gap in the written index column.
            if (c is Quadaria.CrossSections.CroSec_Beam beam)
            {
                // The geometry columns depend on the subtype, and the first matching test wins.
                // Each branch ends with a comma so that this print and the println below join into
                // one row.
                if (c is Quadaria.CrossSections.CroSec_Box)
                {
                    var s = (Quadaria.CrossSections.CroSec_Box) c;
                    print(crosec_ind(c) + "," + s.family + "," + s.name + "," + s.getHeight() + "," + s.uf_width + "," +
                          s.lf_width + "," + s.uf_thick + "," + s.lf_thick + ",");
                }
                else if (c is Quadaria.CrossSections.CroSec_Circle)
                {
                    var circle = (Quadaria.CrossSections.CroSec_Circle) c;
                    // A circle fills only height and ufthick: its thick value goes in the ufthick
                    // column and the width and lfthick columns stay empty. For example, index 3,
                    // height 0.2 and thick 0.01 give '3,<family>,<name>,0.2,,,0.01,,'.
                    print(crosec_ind(c) + "," + circle.family + "," + circle.name + "," + circle.getHeight() + ",,,"
                          + circle.thick + ",,");
                }
                else if (c is Quadaria.CrossSections.CroSec_Trapezoid)
                {
                    var s = (Quadaria.CrossSections.CroSec_Trapezoid) c;
                    print(crosec_ind(c) + "," + s.family + "," + s.name + "," + s.getHeight() + "," + s.uf_width + "," +
                          s.lf_width + "," + s.uf_thick + "," + s.lf_thick + ",");
                }
                else if (c is Quadaria.CrossSections.CroSec_I)
                {
                    var s = ((Quadaria.CrossSections.CroSec_I) c);
                    print(crosec_ind(c) + "," + s.family + "," + s.name + "," + s.getHeight() + "," + s.uf_width + "," +
                          s.lf_width + "," + s.uf_thick + "," + s.lf_thick + ",");
                }
                else
                {
                    // Other beam sections leave all five geometry columns, height through lfthick,
                    // empty.
                    print(crosec_ind(c) + "," + c.family + "," + c.name + ",,,,,,");
                }

                // The 14 section properties fill the columns area through wplz in header order.
                // The trailing comma makes every cross-section row end in an empty field.
                println(beam.A + "," +
                        beam.alpha_y + "," +
                        beam.alpha_z + "," +
                        beam.Ay + "," +
                        beam.Az + "," +
                        beam.Ipp + "," +
                        beam.iy + "," +
                        beam.Iyy + "," +
                        beam.iz + "," +
                        beam.Izz + "," +
                        beam.Wely_z_neg + "," +
                        beam.Welz_y_neg + "," +
                        beam.Wply + "," +
                        beam.Wplz + ",");
            }
            else
            {
                // Non-beam sections write no row; they are only named in the log.
                printLogln("Could not export crosssection of type " + c.GetType());
            }
        }

        protected override void visitElement(Quadaria.Models.Model model, Quadaria.Elements.ModelElement e)
        {
            // Only the first two node indices are written, as start_node and end_node.
            if (e is Quadaria.Elements.ModelBeam)
            {
                var beam = (Quadaria.Elements.ModelBeam) e;
                // Both the start_crosec and end_crosec columns get the same index, taken from the
                // element's single crosec. crosec_ind finds it because export indexes every
                // element's cross section before the elements section.
                println(e.ind + ", Beam, " + e.node_inds[0] + ", " + e.node_inds[1] + ", " + beam.res_alpha + ", " +
                        crosec_ind(beam.crosec) + ", " + crosec_ind(beam.crosec));
            }
            else if (e is Quadaria.Elements.ModelTruss)
            {
                var truss = (Quadaria.Elements.ModelTruss) e;
                println(e.ind + ", Truss, " + e.node_inds[0] + ", " + e.node_inds[1] + ", " + truss.res_alpha + ", " +
                        crosec_ind(truss.crosec) + ", " + crosec_ind(truss.crosec));
            }
            else if (e is Quadaria.Elements.ModelSpring)
            {
                var spring = (Quadaria.Elements.ModelSpring) e;
                println(e.ind + ", Spring, " + e.node_inds[0] + ", " + e.node_inds[1] + ", " + spring.res_alpha + ", " +
                        crosec_ind(spring.crosec) + ", " + crosec_ind(spring.crosec));
            }
            else
            {
                // Unknown element types write no row; only the log records them.
                printLogln("Could not export element of type " + e.GetType());
            }
        }

        protected override void visitElementLoad(Quadaria.Models.Model model, Quadaria.Loads.ElementLoad l)
        {
            if (l is Quadaria.Loads.StrainLoad)
            {
                var e = (Quadaria.Loads.StrainLoad) l;
                // The load's orientation is converted to the feb orientation type before it is
                // written.
                feb.Load.loadOrientation o = ToFeb.ToFebLoadOrientation(e.LoadOrientation);
                // Written with println, so each row ends with its own line break.
                println(e.ElementIds + ", " + o + ", " + e.Eps0);
            }
            else
            {
                printLogln("Could not export load of type " + l.GetType());
            }
        }

        protected override void visitJoint(Quadaria.Joints.Joint m)
        {
            // No header precedes joint rows, so they follow the last load-case section directly.
            // joint_ind succeeds because export assigns the joint's index just before this call.
            // The six c entries follow the index and the name.
            println(joint_ind(m) + ", " + m.name + ", " + m.c[0] + ", " + m.c[1] + ", " + m.c[2] + ", " + m.c[3] +
                    ", " + m.c[4] + ", " + m.c[5]);
        }

        protected override void visitMaterial(Quadaria.Models.Model model, Quadaria.Materials.FemMaterial m)
        {
            // The material index comes from the model, not from the traverser. Family and name are
            // joined with an underscore into a single field.
            println(model.material_ind(m) + ", " + m.family + "_" + m.name + ", " + m.E(0) + ", " + m.G3(0) + ", " +
                    m.gamma() + ", " + m.ft(0));
        }

        protected override void visitMeshLoad(Quadaria.Loads.MeshLoad m)
        {
        }

        protected override void visitPointLoad(Quadaria.Loads.PointLoad p)
        {
            // One row per point load: node index, then the force's X, Y and Z.
            println(p.node_ind + ", " + p.force.X + ", " + p.force.Y + ", " + p.force.Z);
        }

        protected override void visitSupport(Quadaria.Supports.Support s)
        {
            // A row of 19 fields: node index, then six Condition, six _displacement and six
            // Stiffness entries. beginSupports is not overridden, so support rows have no header
            // of their own.
            println(s.node_ind + ", " + s.Condition[0] + ", " + s.Condition[1] + ", " + s.Condition[2] + ", " +
                    s.Condition[3] + ", " + s.Condition[4] + ", " + s.Condition[5] + ", " + s._displacement[0] + " ," +
                    s._displacement[1] + ", " + s._displacement[2] + ", " + s._displacement[3] + " ," + s._displacement[4] +
                    ", " + s._displacement[5] + ", " + s.Stiffness[0] + " ," + s.Stiffness[1] + ", " + s.Stiffness[2] +
                    ", " + s.Stiffness[3] + " ," + s.Stiffness[4] + ", " + s.Stiffness[5]);
        }

        protected override void visitVertex(Quadaria.Nodes.Node v)
        {
            // Index, position, then displaced position, matching the '#vertices' column line.
            println(v.ind + ", " + v.pos.X + ", " + v.pos.Y + ", " + v.pos.Z + ", " + v.pos_disp.X + ", " +
                    v.pos_disp.Y + ", " + v.pos_disp.Z);
        }
    }
}
