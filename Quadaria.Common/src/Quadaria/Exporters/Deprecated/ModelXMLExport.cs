/*
 * Turns a model into a tab-indented XML-style text tree while ModelTraverse walks it. prepare
 * writes the declaration and sets the starting depth, beginModel opens the root, and each begin
 * hook opens a block that its end hook closes; the visit hooks write one nested entry per item.
 * Indentation comes from the shared _depth counter: intend writes that many tabs, printNestedTag
 * writes a line and raises the counter, and printSinglelnTag writes a line at the current level.
 * Cross section and joint indices come from the base class maps, which are filled before the
 * matching visit call. Numbers are turned into text by string concatenation, so the current thread
 * culture decides their format.
 */
using System.Collections.Generic;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Joints;
using Quadaria.Loads;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Nodes;
using Quadaria.Supports;
using Quadaria.Utilities;


namespace Quadaria.Exporters.Deprecated
{
    /// <summary>
    /// Writes the model as tab-indented tags while ModelTraverse walks it. _depth is the current
    /// indent level, so every tag that opens a block must be balanced by exactly one decrement
    /// before its closing tag is written.
    /// </summary>
    public class ModelXMLExport: ModelTraverse
    {
        /// <summary>
        /// The number of tabs written before the next line. It is raised after each opening tag and
        /// lowered once per block, so the levels return to where they started when every block is
        /// balanced.
        /// </summary>
        int _depth;
        Dictionary<FemMaterial, int> material_table;

        /// <summary>
        /// The depth stays 0 until prepare sets the starting level for the tree.
        /// </summary>
        public ModelXMLExport()
        {
            _depth = 0;
        }

        /// <summary>
        /// The count is written even when the list is empty; for example, no element loads gives
        /// "&lt;elemloads count = 0&gt;" followed directly by the closing tag.
        /// </summary>
        protected override void beginElementLoads(int lc, List<ElementLoad> ps)
        {
            intend(_depth);
            println("<elemloads count = " + ps.Count + ">");
            ++_depth;
        }

        /// <summary>
        /// printNestedTag raises _depth here, and endElements lowers it again after all element
        /// entries.
        /// </summary>
        protected override void beginElements(List<ModelElement> es)
        {
            printNestedTag("<elements count = " + es.Count + ">");
        }

        protected override void beginLoadCase(int id, GravityLoad g, List<PointLoad> pls, List<ElementLoad> els,
            List<MeshLoad> mls)
        {
            // A missing gravity load is written as a zero vector so that every load case has a
            // gravity line.
            intend(_depth);
            println("<loadcase ind = " + id + ">");
            // The raised level covers the gravity line and every nested block of this load case
            // until endLoadCase lowers it.
            ++_depth;
            intend(_depth);

            if (g == null) println("<gravity>0 0 0</gravity>");
            else println("<gravity>" + g.force.X + " " + g.force.Y + " " + g.force.Z + "</gravity>");
        }

        /// <summary>
        /// The count comes from NumberOfLoadCases, while the base class writes one loadcase block
        /// per combination name, so the count and the number of blocks need not match.
        /// </summary>
        protected override void beginLoadCases(int num_lcs)
        {
            intend(_depth);
            println("<loadcases count = " + num_lcs + ">");
            ++_depth;
        }

        protected override void beginMaterials(List<FemMaterial> ms)
        {
            printNestedTag("<materials count = " + ms.Count + ">");
        }

        protected override void beginMeshLoads(int lc, List<MeshLoad> ps)
        {
            intend(_depth);
            println("<meshloads count = " + ps.Count + ">");
            ++_depth;
        }

        protected override void beginModel(Model m)
        {
            // A fresh table is created for each model so that earlier exports leave nothing
            // behind.
            material_table = new Dictionary<FemMaterial, int>();
            printNestedTag("<model>");
        }

        protected override void beginPointLoads(int lc, List<PointLoad> ps)
        {
            intend(_depth);
            println("<pointloads count = " + ps.Count + ">");
            ++_depth;
        }

        protected override void beginVertices(List<Node> vs)
        {
            printNestedTag("<vertices count = " + vs.Count + ">");
        }

        protected override void endElementLoads(int lc, List<ElementLoad> ps)
        {
            intend(_depth);
            println("</elemloads>");
            // The closing tag is written before the decrement, which returns _depth to the level
            // the block was opened at.
            --_depth;
        }

        protected override void endElements(List<ModelElement> es)
        {
            // The decrement after the closing tag undoes the increment made by printNestedTag in
            // beginElements.
            printSinglelnTag("</elements>");
            --_depth;
        }

        protected override void endLoadCase(int id, GravityLoad g, List<PointLoad> pls, List<ElementLoad> els,
            List<MeshLoad> mls)
        {
            intend(_depth);
            println("</loadcase>");
            --_depth;
        }

        protected override void endLoadCases(int num_lcs)
        {
            intend(_depth);
            println("</loadcases>");
            --_depth;
        }

        protected override void endMaterials(List<FemMaterial> ms)
        {
            printSinglelnTag("</materials>");
            --_depth;
        }

        protected override void endMeshLoads(int lc, List<MeshLoad> ps)
        {
            intend(_depth);
            println("</meshloads>");
            --_depth;
        }

        protected override void endModel(Model m)
        {
            // This is the last decrement of the run; finish then resets _depth to 0 whatever its
            // value is.
            printSinglelnTag("</model>");
            --_depth;
        }

        protected override void endPointLoads(int lc, List<PointLoad> ps)
        {
            intend(_depth);
            println("</pointloads>");
            --_depth;
        }

        protected override void endVertices(List<Node> vs)
        {
            printSinglelnTag("</vertices>");
            --_depth;
        }

        /// <summary>
        /// The depth is reset so the exporter can be reused after an unbalanced run.
        /// </summary>
        protected override void finish()
        {
            _depth = 0;
        }

        /// <summary>
        /// The declaration line is written at column zero, and the tree then starts one level deep.
        /// </summary>
        protected override void prepare()
        {
            println("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");
            // Starting at 1 means every tag of the tree, including the root, is indented by at
            // least one tab.
            _depth = 1;
        }

        protected override void visitCroSec(CroSec c)
        {
            // Beam sections get one shape-specific header, then a shared basic block and an
            // optional eccentricity. Springs get the six stiffness values instead.
            if (c is CroSec_Beam cBeam)
            {
                if (c is CroSec_Box cBox)
                {
                    intend(_depth);
                    printNestedTag("<crosec ind = \"" + crosec_ind(c) + "\" type = \"box\">");
                    printSinglelnTag("<height>" + cBox._height + "</height>");
                    printSinglelnTag("<ufwidth>" + cBox.uf_width + "</ufwidth>");
                    printSinglelnTag("<ufthick>" + cBox.uf_thick + "</ufthick>");
                    printSinglelnTag("<lfwidth>" + cBox.lf_width + "</lfwidth>");
                    printSinglelnTag("<lfthick>" + cBox.lf_thick + "</lfthick>");
                }
                else if (c is CroSec_Circle cCircle)
                {
                    intend(_depth);
                    printNestedTag ("<crosec ind = \"" + crosec_ind(c) + "\" type = \"circle\">");
                    printSinglelnTag("<thickness>" + cCircle.thick + "</thickness>");
                    printSinglelnTag("<diameter>" + cCircle.getHeight() + "</diameter>");
                }
                else if (c is CroSec_Trapezoid cTrapz)
                {
                    intend(_depth);
                    printNestedTag("<crosec ind = \"" + crosec_ind(c) + "\" type = \"trapez\">");
                    printSinglelnTag("<height>" + cTrapz._height + "</height>");
                    printSinglelnTag("<ufwidth>" + cTrapz.uf_width + "</ufwidth>");
                    printSinglelnTag("<ufthick>" + cTrapz.uf_thick + "</ufthick>");
                    printSinglelnTag("<lfwidth>" + cTrapz.lf_width + "</lfwidth>");
                    printSinglelnTag("<lfthick>" + cTrapz.lf_thick + "</lfthick>");
                }
                else if (c is CroSec_I cDual)
                {
                    intend(_depth);
                    printNestedTag("<crosec ind = \"" + crosec_ind(c) + "\" type = \"i\">");
                    printSinglelnTag("<height>" + cDual._height + "</height>");
                    printSinglelnTag("<ufwidth>" + cDual.uf_width + "</ufwidth>");
                    printSinglelnTag("<ufthick>" + cDual.uf_thick + "</ufthick>");
                    printSinglelnTag("<lfwidth>" + cDual.lf_width + "</lfwidth>");
                    printSinglelnTag("<lfthick>" + cDual.lf_thick + "</lfthick>");
                }
                else printNestedTag("<crosec ind = \"" + crosec_ind(c) + "\" type = \"custom\">");

                // The basic block is nested one level inside the crosec tag and holds the family,
                // name and section values for every beam shape.
                printNestedTag("<basic>");
                printSinglelnTag("<family>" + cBeam.family + "</family>");
                printSinglelnTag("<name>" + cBeam.name + "</name>");
                printSinglelnTag("<area>" + cBeam.A + "</area>");
                printSinglelnTag("<alphay>" + cBeam.alpha_y + "</alphay>");
                printSinglelnTag("<alphaz>" + cBeam.alpha_z + "</alphaz>");
                printSinglelnTag("<ay>" + cBeam.Ay + "</ay>");
                printSinglelnTag("<az>" + cBeam.Az + "</az>");
                printSinglelnTag("<ipp>" + cBeam.Ipp + "</ipp>");
                printSinglelnTag("<iy>" + cBeam.iy + "</iy>");
                printSinglelnTag("<iyy>" + cBeam.Iyy + "</iyy>");
                printSinglelnTag("<iz>" + cBeam.iz + "</iz>");
                printSinglelnTag("<izz>" + cBeam.Izz + "</izz>");
                // Upper and lower elastic moduli come from the z-negative and z-positive values,
                // and left and right come from the y-negative and y-positive values.
                printSinglelnTag("<wely_upper>" + cBeam.Wely_z_neg + "</wely_upper>");
                printSinglelnTag("<wely_lower>" + cBeam.Wely_z_pos + "</wely_lower>");
                printSinglelnTag("<welz_left>" + cBeam.Welz_y_neg + "</welz_left>");
                printSinglelnTag("<welz_right>" + cBeam.Welz_y_pos + "</welz_right>");
                printSinglelnTag("<wply>" + cBeam.Wply + "</wply>");
                printSinglelnTag("<wplz>" + cBeam.Wplz + "</wplz>");
                // The depth is lowered before the closing basic tag, and that tag is written
                // without indentation.
                --_depth;
                println("</basic>");

                // The eccentricity tag is only written when some component is nonzero, so a
                // section with zero offset has no such line.
                if (cBeam.ecce_loc.X != 0 || cBeam.ecce_loc.Y != 0 || cBeam.ecce_loc.Z != 0)
                    printSinglelnTag("<eccentricity>" + cBeam.ecce_loc.X + " " + cBeam.ecce_loc.Y + " " +
                                     cBeam.ecce_loc.Z + "</eccentricity>");

                // This closes the depth opened by the crosec tag, so the closing tag lines up with
                // its opener.
                --_depth;
                printSinglelnTag("</crosec>");
            }
            else if (c is CroSec_Spring cSpring)
            {
                // Spring sections have no basic block, and the condition line reads c[0] to c[5],
                // so c must hold at least six entries.
                printNestedTag("<crosec ind = \"" + crosec_ind(cSpring) + "\" type = \"spring\">");
                printSinglelnTag("<condition>" + cSpring.c[0] + " " + cSpring.c[1] + " " + cSpring.c[2] + " " +
                                 cSpring.c[3] + " " + cSpring.c[4] + " " + cSpring.c[5] + "</condition>");
                if (cSpring.ecce_loc.X != 0 || cSpring.ecce_loc.Y != 0 || cSpring.ecce_loc.Z != 0)
                    printSinglelnTag("<eccentricity>" + cSpring.ecce_loc.X + " " + cSpring.ecce_loc.Y + " " +
                                     cSpring.ecce_loc.Z + "</eccentricity>");
                // This lowers the level opened by the spring's crosec tag before the closing tag
                // is written.
                --_depth;
                printSinglelnTag("</crosec>");
            }
            else
            {
                printLogln("Could not export crosssection of type " + c.GetType());
                // An unhandled cross section type is logged and only this one line is written,
                // with no opening tag and no change to _depth.
                println("</crosec type = \"UNKNOWN\">");
            }
        }

        protected override void visitElement(Model model, ModelElement e)
        {
            // Each known element type opens its element tag with printNestedTag, and the shared
            // tail after the branches writes the eccentricities and then closes the tag.
            if (e is ModelBeam bm)
            {
                printNestedTag("<element ind = \"" + e.ind + "\" type = \"Beam\">");
                printSinglelnTag("<startnode>" + e.node_inds[0] + "</startnode>");
                printSinglelnTag("<endnode>" + e.node_inds[1] + "</endnode>");
                printSinglelnTag("<rotation>" + bm.res_alpha + "</rotation>");
                // Both cross section lines use the element's single section, so startcrosec and
                // endcrosec always hold the same index.
                printSinglelnTag("<startcrosec>" + crosec_ind(bm.crosec) + "</startcrosec>");
                printSinglelnTag("<endcrosec>" + crosec_ind(bm.crosec) + "</endcrosec>");

                // Only beams write joints, and they are nested inside the element tag, separate
                // from the model-level joint entries that visitJoint writes.
                Joint j = bm.joint;
                if (j != null)
                {
                    // Null entries are concatenated as empty text; for example, values 1, null, 0,
                    // 0, 0, 0 give "<values>1  0 0 0 0</values>" with two spaces.
                    double?[] c = j.c;
                    // A joint side is written only if at least one of its six values is non-null.
                    // Entries 0 to 5 belong to the start node and 6 to 11 to the end node, so c
                    // must hold at least 12 entries.
                    bool startdefined = false, enddefined = false;
                    for (int i = 0; i < 6; i++)
                    {
                        startdefined = startdefined || c[i] != null;
                        enddefined = enddefined || c[i + 6] != null;
                    }

                    if (startdefined)
                    {
                        // The start side of the joint is labelled with the element's first node
                        // index, and the end side with its second node index.
                        printNestedTag("<joint node = \"" + e.node_inds[0] + "\">");
                        printSinglelnTag("<values>" + c[0] + " " + c[1] + " " + c[2] + " " + c[3] + " " + c[4] + " " + c[5] + "</values>");
                        --_depth;
                        printSinglelnTag("</joint>");
                    }

                    if (enddefined)
                    {
                        printNestedTag("<joint node = \"" + e.node_inds[1] + "\">");
                        printSinglelnTag("<values>" + c[6] + " " + c[7] + " " + c[8] + " " + c[9] + " " + c[10] + " " + c[11] + "</values>");
                        --_depth;
                        printSinglelnTag("</joint>");
                    }
                }
            }
            else if (e is ModelTruss tr)
            {
                printNestedTag("<element ind = \"" + e.ind + "\" type = \"Truss\">");
                printSinglelnTag("<startnode>" + e.node_inds[0] + "</startnode>");
                printSinglelnTag("<endnode>" + e.node_inds[1] + "</endnode>");
                printSinglelnTag("<rotation>" + tr.res_alpha + "</rotation>");
                printSinglelnTag("<startcrosec>" + crosec_ind(tr.crosec) + "</startcrosec>");
                printSinglelnTag("<endcrosec>" + crosec_ind(tr.crosec) + "</endcrosec>");
            }
            else if (e is ModelSpring sp)
            {
                printNestedTag("<element ind = \"" + e.ind + "\" type = \"Spring\">");
                printSinglelnTag("<startnode>" + e.node_inds[0] + "</startnode>");
                printSinglelnTag("<endnode>" + e.node_inds[1] + "</endnode>");
                printSinglelnTag("<rotation>" + sp.res_alpha + "</rotation>");
                printSinglelnTag("<startcrosec>" + crosec_ind(sp.crosec) + "</startcrosec>");
                printSinglelnTag("<endcrosec>" + crosec_ind(sp.crosec) + "</endcrosec>");
            }
            else
            {
                // Unknown element types are logged and skipped before anything is written, so
                // _depth is left unchanged.
                printLogln("Could not export element of type " + e.GetType());
                return;
            }

            // Global and local eccentricities are each written only when nonzero. Both can appear
            // for the same element.
            if (e.ecce_glo.X != 0 || e.ecce_glo.Y != 0 || e.ecce_glo.Z != 0)
                printSinglelnTag("<eccentricity type = \"GLOBAL\">" + e.ecce_glo.X + " " + e.ecce_glo.Y + " " +
                                 e.ecce_glo.Z + "</eccentricity>");

            if (e.ecce_loc.X != 0 || e.ecce_loc.Y != 0 || e.ecce_loc.Z != 0)
                printSinglelnTag("<eccentricity type = \"LOCAL\">" + e.ecce_loc.X + " " + e.ecce_loc.Y + " " +
                                 e.ecce_loc.Z + "</eccentricity>");

            // This lowers the level opened by the element tag, so the closing tag lines up with
            // its opener.
            --_depth;
            printSinglelnTag("</element>");
        }

        protected override void visitElementLoad(Model model, ElementLoad l)
        {
            intend(_depth);

            // A strain load opens its block one level deeper and writes the prestrain value as
            // eps.
            if (l is StrainLoad sl)
            {
                println("<elemload type = \"pretension\">");
                ++_depth;
                intend(_depth);
                println("<eps>"+sl.Eps0+"</eps>");
            }
            else
            {
                // Other load types are logged and still get an entry tagged UNKNOWN, which
                // contains the element ids and orientation.
                printLogln("Could not export load of type " + l.GetType());
                println("<elemload type = \"UNKNOWN\">");
            }

            // The element ids and orientation are written for every element load in both branches,
            // and the orientation is first converted by ToFebLoadOrientation.
            intend(_depth);
            println("<elemid>" + l.ElementIds + "</elemid>");
            intend(_depth);
            println("<orient>" + l.LoadOrientation.ToFebLoadOrientation() + "</orient>");
            --_depth;
            intend(_depth);
            println("</elemload>");
        }

        /// <summary>
        /// joint_ind works here because the base class assigns the joint its index just before this
        /// call.
        /// </summary>
        protected override void visitJoint(Joint m)
        {
            intend(_depth);
            println("<joint ind = \"" + joint_ind(m) + "\">");
            ++_depth;
            intend(_depth);
            // println adds its own line break after the "\n", so a blank line follows the name
            // line.
            println("<name>" + m.name + "</name>\n");
            intend(_depth);
            // The start conditions come from c[0] to c[2] and the end conditions from c[3] to
            // c[5], so c must hold at least six entries.
            println("<condstart>" + m.c[0] + " " + m.c[1] + " " + m.c[2] + "</condstart>");
            intend(_depth);
            println("<condend>" + m.c[3] + " " + m.c[4] + " " + m.c[5] + "</condend>");
            --_depth;
            intend(_depth);
            println("</joint>");
        }

        protected override void visitMaterial(Model model, FemMaterial m)
        {
            intend(_depth);
            // All material values are written as attributes of the opening tag, and the closing
            // tag follows on its own line with no content between them. The index comes from
            // model.material_ind.
            println("<material ind = \"" + model.material_ind(m) + "\" family = \"" + m.family + "\" name = \"" + m.name + "\" elastic = \"" + m.E() + "\" shear = \"" + m.G3() + "\" thermexp = \"" + m.alphaT() + "\" specweight = \"" + m.gamma() + "\">");
            intend(_depth);
            println("</material>");
        }

        protected override void visitMeshLoad(MeshLoad m)
        {
            intend(_depth);
            println("<meshload>");
            ++_depth;
            intend(_depth);

            // Each unit stress is scaled by unit_stresses_factor as it is written. For example,
            // (1, 0, -2) with a factor of 5 gives "5 0 -10". All lines share the single indent
            // written above.
            foreach (var l in m.unit_stresses)
                println("<force>" + l.X * m.unit_stresses_factor + " " + l.Y * m.unit_stresses_factor + " " + l.Z * m.unit_stresses_factor + "</force>");

            // The area line follows every force line, at the same level.
            intend(_depth);
            println("<area>" + m.area + "</area>");
            --_depth;
            intend(_depth);
            println("</meshload>");
        }

        protected override void visitPointLoad(PointLoad p)
        {
            intend(_depth);
            println("<pointload>");
            ++_depth;
            intend(_depth);
            println("<nodeid>" + p.node_ind + "</nodeid>");
            intend(_depth);
            // Only the node index and the force vector are written.
            println("<force>" + p.force.X + " " + p.force.Y + " " + p.force.Z + "</force>");
            --_depth;
            intend(_depth);
            println("</pointload>");
        }

        protected override void visitSupport(Support s)
        {
            // The base class does not wrap supports in a tag here, so each support entry sits
            // directly inside the model block. The support lists passed per load case are empty,
            // so no support entries appear inside load cases.
            intend(_depth);
            println("<support>");
            ++_depth;
            intend(_depth);
            println("<nodeid>" + s.node_ind + "</nodeid>");
            intend(_depth);
            // All six condition values are written, but only the first three displacement and
            // stiffness entries follow.
            println("<condition>" + s.Condition[0] + " " + s.Condition[1] + " " + s.Condition[2] + " " + s.Condition[3] + " " + s.Condition[4] + " " + s.Condition[5] + "</condition>");
            // These two lines are written without indentation, unlike the lines around them.
            println("<displacement>" + s._displacement[0] + " " + s._displacement[1] + " " + s._displacement[2] + "</displacement>");
            println("<stiffness>" + s.Stiffness[0] + " " + s.Stiffness[1] + " " + s.Stiffness[2] + "</stiffness>");
            --_depth;
            intend(_depth);
            println("</support>");
        }

        protected override void visitVertex(Node v)
        {
            printNestedTag("<vertex ind = \"" + v.ind + "\">");
            // The original position is written first and then the displaced position, each as
            // three space-separated numbers.
            printSinglelnTag("<position>" + v.pos.X + " " + v.pos.Y + " " + v.pos.Z + "</position>");
            printSinglelnTag("<position_displ>" + v.pos_disp.X + " " + v.pos_disp.Y + " " + v.pos_disp.Z + "</position_displ>");
            // This lowers the level opened by the vertex tag before the closing tag is written.
            --_depth;
            printSinglelnTag("</vertex>");
        }

        /// <summary>
        /// This writes d tab characters, with nothing written when d is zero or negative.
        /// </summary>
        void intend(int d)
        {
            // For example, with d = 2 this writes two tab characters.
            for (int i = 0; i < d; i++) print("\t");
        }

        /// <summary>
        /// This writes the line at the current depth and then opens one level. The caller must
        /// lower _depth before writing the matching closing tag.
        /// </summary>
        void printNestedTag(string str)
        {
            intend(_depth);
            println(str);
            // The increment happens after the line is written, so the opening tag itself stays at
            // the outer level.
            ++_depth;
        }

        /// <summary>
        /// This writes the line at the current depth without changing it.
        /// </summary>
        void printSinglelnTag(string str)
        {
            intend(_depth);
            println(str);
        }
    }
}
