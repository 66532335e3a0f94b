/*
 * Writes a model as comma-separated text. The begin hooks emit section headers starting with '#',
 * and the visit hooks emit one row per vertex, cross section, element, material, joint, load and
 * support. Types the writer does not handle are reported through printLogln and get no row. The
 * only state kept between calls is the thread culture, which prepare switches to invariant and
 * finish puts back, so rows written in between use a decimal point.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Quadaria.CrossSections;
using Quadaria.Nodes;
using Quadaria.Loads;
using Quadaria.Supports;
using Quadaria.Elements;
using Quadaria.Models;
using Quadaria.Materials;
using Quadaria.Results;
using Quadaria.Utilities;

namespace Quadaria.Exporters.Deprecated
{
    /// <summary>
    /// Exports a Quadaria model in CSV format.
    /// </summary>
    public class ModelCSVExport : ModelTraverse
    {
        /// <summary>
        /// Holds the culture found by prepare so finish can restore it; finish writes back whatever
        /// prepare stored, so the two are meant to run as a pair.
        /// </summary>
        System.Globalization.CultureInfo _culture;

        public ModelCSVExport() : base() {}

        protected override void prepare()
        {
            // Numbers are written with a decimal point whatever the system's culture, until finish().
            _culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            println("#quadaria model export");
        }

        protected override void finish()
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = _culture;
        }

        protected override void beginModel(Models.Model m)
        {
            println("#model");
        }

        protected override void endModel(Models.Model m)
        {
        }

        protected override void beginVertices(List<Nodes.Node> vs)
        {
            // The header lists seven columns, matching the seven values visitVertex writes.
            println("#vertices\n#ind, x, y, z, displ_x, displ_y, displ_z");
        }

        protected override void endVertices(List<Nodes.Node> vs)
        {
        }

        protected override void beginElements(List<ModelElement> es)
        {
            println("#elements\n#ind, type, start_node, end_node, rotation, start_crosec, end_crosec");
        }

        protected override void endElements(List<ModelElement> es)
        {
        }

        protected override void beginMaterials(List<FemMaterial> ms)
        {
            println("#materials");
        }

        protected override void endMaterials(List<FemMaterial> ms)
        {
        }

        protected override void visitVertex(Node v)
        {
            // Writes the undeformed position and then pos_disp, the displaced position.
            println(v.ind + ", " + v.pos.X + ", " + v.pos.Y + ", " + v.pos.Z + ", "
                    + v.pos_disp.X + ", " + v.pos_disp.Y + ", " + v.pos_disp.Z);
        }

        protected override void beginCrossSections(List<CroSec> cs)
        {
            // Twenty-two columns: eight shape columns written by the type branches in visitCroSec,
            // then fourteen section values written in one call.
            println("#crosecs\n#ind,family,name,height,ufwidth,lfwidth,ufthick,lfthick,area,alphay,alphaz,ay,az,ipp,iy,iyy,iz,izz,wely,welz,wply,wplz");
        }

        protected override void visitCroSec(CroSec c)
        {
            // Each row is built in two calls: print writes the shape columns without a line break,
            // and the println after the branches appends the section values and ends the line.
            if (c is CroSec_Beam)
            {
                CroSec_Beam cb = (CroSec_Beam) c;
                if (c is CroSec_Box)
                {
                    CroSec_Box cs = (CroSec_Box) c;
                    print(c.ind + "," + cs.family + "," + cs.name + "," + cs.getHeight() + ","
                            + cs.uf_width + "," + cs.lf_width + ","
                            + cs.uf_thick + "," + cs.lf_thick + ",");
                }
                else if (c is CroSec_Circle)
                {
                    CroSec_Circle cs = (CroSec_Circle) c;
                    // A circle has no flange widths, so those columns stay empty and its wall
                    // thickness lands in the ufthick column.
                    print(c.ind + "," + cs.family + "," + cs.name + "," + cs.getHeight()
                            + ",,," + cs.thick_ + ",,");
                }
                else if (c is CroSec_Trapezoid)
                {
                    CroSec_Trapezoid cs = (CroSec_Trapezoid) c;
                    print(c.ind + "," + cs.family + "," + cs.name + "," + cs.getHeight()
                            + "," + cs.uf_width + "," + cs.lf_width + ","
                            + cs.uf_thick + "," + cs.lf_thick + ",");
                }
                else if (c is CroSec_I)
                {
                    CroSec_I cs = (CroSec_I) c;
                    print(c.ind + "," + cs.family + "," + cs.name + "," + cs.getHeight() + ","
                            + cs.uf_width + "," + cs.lf_width + ","
                            + cs.uf_thick + "," + cs.lf_thick + ",");
                }
                else
                    print(c.ind + "," + c.family + "," + c.name + ",,,,,,");
                println(cb.A + "," + cb.alpha_y + "," + cb.alpha_z + "," + cb.Ay
                        + "," + cb.Az + "," + cb.Ipp + "," + cb.iy + "," + cb.Iyy + "," + cb.iz 
                        + "," + cb.Izz + "," + cb.Wely_z_neg + "," + cb.Welz_y_neg + ","
                        + cb.Wply + "," + cb.Wplz + "," );
            }
            else
            {
                // Cross sections that are not beam sections produce no row, only a log line.
                printLogln("Could not export crosssection of type " + c.GetType());
            }
        }

        protected override void visitElement(Models.Model model, ModelElement e)
        {
            // ModelTruss is tested before ModelBeam because every truss is also a ModelBeam;
            // reversing the order would label trusses as Beam.
            if (e is ModelTruss)
            {
                ModelTruss eb = (ModelTruss)e;
                // A truss has a single cross section, so its index fills both the start and end
                // cross section columns.
                println(e.ind + ", Truss, " + e._node_inds[0] + ", " 
                        + e._node_inds[1] + ", " + eb.res_alpha + ", "
                        + eb.crosec_beam.ind + ", " + eb.crosec_beam.ind);
            }
            else if (e is ModelBeam)
            {
                ModelBeam eb = (ModelBeam) e;
                println(e.ind + ", Beam, " + e._node_inds[0] + ", " + e._node_inds[1] + ", "
                        + eb.res_alpha + ", " + eb.crosec_beam.ind + ", " + eb.crosec_beam.ind);
            }
            else if (e is ModelSpring)
            {
                ModelSpring es = (ModelSpring)e;
                println(e.ind + ", Spring, " + e._node_inds[0] + ", "
                        + e._node_inds[1] + ", " + es.res_alpha + ", "
                        + es.crossection.ind + ", " + es.crossection.ind);
            }
            else
            {
                printLogln("Could not export element of type " + e.GetType());
            }
        }

        protected override void beginLoadCases(int num_lcs)
        {
            println("#loadcases");
        }

        protected override void endLoadCases(int num_lcs)
        {
        }

        protected override void beginLoadCase(int id, GravityLoad g,
                List<PointLoad> pls, List<ElementLoad> els, List<MeshLoad> mls)
        {
            println("#loadcase " + id);
            // A load case with no gravity load still gets a gravity row of zeros, so every load
            // case section starts with a three-value vector.
            if (g == null)
            {
                println("0, 0, 0");
                return;
            }
            println(g.force.X + ", " + g.force.Y + ", " + g.force.Z);
        }

        protected override void endLoadCase(int id, GravityLoad g,
                List<PointLoad> pls, List<ElementLoad> els, List<MeshLoad> mls)
        {
        }

        protected override void beginPointLoads(int lc, List<PointLoad> ps)
        {
            println("#pointloads");
        }

        protected override void endPointLoads(int lc, List<PointLoad> ps)
        {
        }

        protected override void beginElementLoads(int lc, List<ElementLoad> ps)
        {
            println("#elementloads");
        }

        protected override void endElementLoads(int lc, List<ElementLoad> ps)
        {
        }

        /// <summary>
        /// Mesh loads get no header here, and visitMeshLoad writes nothing, so they do not appear
        /// in the output.
        /// </summary>
        protected override void beginMeshLoads(int lc, List<MeshLoad> ps)
        {
        }

        protected override void endMeshLoads(int lc, List<MeshLoad> ps)
        {
        }

        protected override void visitJoint(CroSec_Joint m)
        {
            // Writes the six entries of c in order after the index and name.
            println(m.ind + ", " + m.name + ", " + m.c[0] + ", " + m.c[1] + ", " +
                    m.c[2] + ", " + m.c[3] + ", " + m.c[4] + ", " + m.c[5]);
        }

        protected override void visitMaterial(FemMaterial m)
        {
            // Family and name are joined with an underscore into a single column.
            println(m.ind + ", " + m.family + "_" + m.name + ", " + m.E + ", " + m.G
                    + ", " + m.gamma + ", " + m.fy);
        }

        protected override void visitPointLoad(PointLoad p)
        {
            // One row per point load: node index, then the force components.
            println(p.node_ind + ", " + p.force.X + ", " + p.force.Y + ", " + p.force.Z);
        }

        protected override void visitElementLoad(Models.Model model, ElementLoad l)
        {
            if (l is PreTensionLoad)
            {
                // A pretension row has three values, beam id, orientation and EPS0, while a
                // uniform load row has five, so readers must tell the two kinds apart by row
                // length.
                PreTensionLoad pl = (PreTensionLoad) l;
                // Element loads are written with println, so each row ends with its own line
                // break.
                println(pl.beamId + ", " + pl.fe_orient + ", " + pl.EPS0);
            }
            else if (l is UniformlyDistLoad)
            {
                UniformlyDistLoad pl = (UniformlyDistLoad) l;
                println(pl.beamId + ", " + pl.fe_orient + ", " + pl.Load.X + ", "
                        + pl.Load.Y + ", " + pl.Load.Z);
            }
            else
            {
                printLogln("Could not export load of type " + l.GetType());
            }
        }

        protected override void visitMeshLoad(MeshLoad m) {}

        protected override void visitSupport(Support s)
        {
            // Writes all six condition entries and then three displacement entries per support.
            println(s.node_ind + ", " + s._condition[0] + ", " + s._condition[1] + ", "
                    + s._condition[2] + ", " + s._condition[3] + ", " + s._condition[4]
                    + ", " + s._condition[5] + ", " + s._displacement[0] + " ,"
                    + s._displacement[1] + ", " + s._displacement[2]);
        }
    }
}
