/*
 * Writes a structural model as an ISO 10303-21 text file by appending numbered "#n=" entries to
 * one StringBuilder. newProduct must run first, writing the header and a substructure; the build
 * methods then add materials, cross sections, nodes, load cases, elements, loads and supports, and
 * finishProduct closes the data section. Each build method stores the entry number it wrote in a
 * dictionary keyed by the model's own index, so later entries can refer back with "#n". A missing
 * reference is logged and that item is skipped. Subclasses supply the text for non-standard cross
 * sections, and the version field switches node order and temperature scaling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Rhino.Geometry;
using Quadaria.Materials;
using Quadaria.CrossSections;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Nodes;
using Quadaria.Elements;
using Quadaria.Loads;
using Quadaria.Supports;
using Quadaria.Utilities;
using Quadaria.Licenses;

namespace Quadaria.Exporters
{
    /// <summary>
    /// Base class for the STP export.
    /// </summary>
    public abstract class BuilderDSTV : ExportBuilder
    {
        // version, RSTAB6 or RSTAB7
        protected string version;

        // logging errors, etc.
        private StringBuilder _logger = new StringBuilder();
        // accumulate output data
        private StringBuilder _product = new StringBuilder();
        // index management
        private int _instruct_count;
        /// <summary>
        /// Entry number of the SUBSTRUCTURE written by newProduct; every NODE entry points to it.
        /// </summary>
        private int _substruct_id;
        // indices of materials
        private Dictionary<uint, int> _mat_inst = new Dictionary<uint, int>();
        // indices of cross sections
        private Dictionary<uint, int> _crosec_inst = new Dictionary<uint, int>();
        // indices of nodes
        private Dictionary<int, int> _node_inst = new Dictionary<int, int>();
        // indices of load cases
        private Dictionary<int, int> _loadcase_inst = new Dictionary<int, int>();
        // indices of elements
        private Dictionary<int, int> _elem_inst = new Dictionary<int, int>();
        // alias for the cross section names
        private Dictionary<string, List<string>> _alias_CSName = new Dictionary<string, List<string>>();

        #region StructuralSteel_RSTAB
        /// <summary>
        /// Replaces the alias table by reference. Keys are cross-section names; buildCroSec reads
        /// list item 0 as the section name and item 1, if present, as its designation, so this must
        /// be set before cross sections are built.
        /// </summary>
        public void setCroSecAliasNames(Dictionary<string, List<string>> alias_CSName)
        {
            _alias_CSName = alias_CSName;
        }
        /// <summary>
        /// Returns the live builder itself, so text appended later still shows up in it; the file
        /// is complete only after finishProduct.
        /// </summary>
        public StringBuilder getProduct()
        {
            return _product;
        }
        /// <summary>
        /// builds a non-standartized austrian steel profile
        /// </summary>
        protected abstract string buildNonStandardCroSec(CroSec_Circle cr, int crosec_num);
        /// <summary>
        /// builds a non-standartized austrian steel profile
        /// </summary>
        protected abstract string buildNonStandardCroSec(CroSec_Trapezoid cr, int crosec_num);
        /// <summary>
        /// builds a non-standartized austrian steel profile
        /// </summary>
        protected abstract string buildNonStandardCroSec(CroSec_Box cr, int crosec_num);
        /// <summary>
        /// builds a non-standartized austrian steel profile
        /// </summary>
        protected abstract string buildNonStandardCroSec(CroSec_I cr, int crosec_num);
        /// <summary>
        /// builds a non-standartized austrian steel profile
        /// </summary>
        protected abstract string buildNonStandardCroSec(CroSec_Spring cr, int crosec_num);
        #endregion

        #region index_bookkeeping

        /// <summary>
        /// Adds an instruction to the product, sets the instruction count to its next value and returns the current index
        /// </summary>
        private int addInstruction(string instr)
        {
            // Example: with _instruct_count at 5 this writes "#5=...", moves the count to 6 and
            // returns 5, the number other entries use to reference this one.
            _product.AppendLine("#" + _instruct_count + "=" + instr);
            ++_instruct_count;
            return _instruct_count - 1;
        }

        /// <summary>
        /// Local time to the second; used in the header's FILE_NAME and in every ELEMENT entry, so
        /// two exports of the same model differ in these fields.
        /// </summary>
        private string timeStemp()
        {
            return DateTime.Now.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss");
        }
        #endregion

        #region step model naming
        /// <summary>
        /// Builds a CROSS_SECTION entry with the fixed fields followed by exactly 46 numeric slots;
        /// present values are multiplied by 1000, and null or missing slots become "$", so an empty
        /// data array yields 46 "$".
        /// </summary>
        protected string croSecDataLine(
            int crosec_num,
            string typ,
            string designation,
            string name,
            double?[] data
            )
        {
            string result = "CROSS_SECTION(" + crosec_num + "," + typ + ",$,'" + designation + "','" + name + "'";
            // Example: data {0.2, null, 0.01} gives ",200,$,10" followed by 43 ",$".
            for (int i = 0; i < 46; ++i)
            {
                if (i < data.Length && data[i].HasValue)
                {
                    result += "," + data[i] * 1000;
                }
                else
                {
                    result += ",$";
                }
            }
            result += ");";
            return result;
        }

        /// <summary>
        /// Joins the dimensions, each multiplied by 1000, behind the tag with "X"; example: tag
        /// "Pipe" and data {0.2, 0.01} give "Pipe200X10". data needs at least one value, as data[0]
        /// is read before the loop.
        /// </summary>
        protected string croSecDesignation(string tag, double[] data)
        {
            string result = tag + data[0] * 1000;
            for (int i = 1; i < data.Length; ++i)
            {
                result += "X" + data[i] * 1000;
            }
            return result;
        }
        #endregion

        #region Step specific builder functions [for header]
        public override void newProduct()
        {
            // Numbering starts at 1, so the three vertices below become "#1" to "#3" and the
            // substructure "#4".
            _instruct_count = 1;
            // add head to step file
            _product.AppendLine("ISO-10303-21;\nHEADER;\nFILE_DESCRIPTION(('PSS_2000_04'),'2(IN)/2(OUT)');\nFILE_NAME('export.stp','" + timeStemp() + "',('Author'),('Company'),'" + Component_License.version() + "');\nFILE_SCHEMA(('PSS_2000_04'));\nENDSEC;");
            // start data section
            _product.AppendLine("DATA;");

            // add a substructure needed for everything that follows:
            int sub_v1 = addInstruction("VERTEX($,0.0,0.0,0.0,$);");
            int sub_v2 = addInstruction("VERTEX($,1.0,0.0,0.0,$);");
            int sub_v3 = addInstruction("VERTEX($,0.0,0.0,1.0,$);");
            // SUBSTRUCTURE refers to the three vertices (origin, a point on X, a point on Z) by
            // their entry numbers.
            _substruct_id = addInstruction("SUBSTRUCTURE(1,.THREE_DIM.,''," + "#" + sub_v1 + ",#" + sub_v2 + ",#" + sub_v3 + ");");
        }
        public override void finishProduct()
        {
            // End of data section
            _product.AppendLine("ENDSEC;");
            // End of step file
            _product.AppendLine("END-ISO-10303-21;");
        }
        #endregion

        #region Step specific builder functions
        /// <summary>
        /// E, G and fy are divided by 1000 and gamma by 1e6 before writing, and the entry number is
        /// stored under material.ind for elements to reference.
        /// </summary>
        public override void buildMaterial(FemMaterial material)
        {
            // CAUTION!!! PSS and RSTAB expect the standard units kN, m, cm! E.G. force will be measured in kN, length in m and temperature in cm

            int instr_ind = addInstruction(
                "MATERIAL($,'" + material.name + "'," +
                material.E / 1000 + "," +
                material.G / 1000 + "," +
                material.gamma / 1e6 + "," + // from density in kg / m^3 -> kN s^2 / m^3
                material.alphaT + "," + // 1/K
                material.fy / 1000 + ",$,$,$);");
            // Dictionary.Add throws if a material with the same ind is built twice.
            _mat_inst.Add(material.ind, instr_ind);
        }
        public override void buildCroSec(CroSec crosec)
        {
            int instr_ind;
            // The count of sections stored so far gives a zero-based section number; a section
            // that fails to export stores nothing, so the next one reuses that number.
            int crosec_num = _crosec_inst.Count;

            // try to find alias cross section name
            List<string> type, designation;
            // Alias path: a name found in the alias table is written as a named profile with every
            // data slot "$", bypassing the subclass builders.
            if (_alias_CSName.TryGetValue(crosec.name, out type)) {

                string shape = "";
                // Maps the shape code to the type code, for example "[]" to ".M." and "V" to
                // ".B."; any other shape logs and returns without registering, so elements using
                // it later fail with "Cross section not found".
                switch (crosec.shape()) {
                    case "I": shape = ".I."; break;
                    case "T": shape = ".T."; break;
                    case "[]": shape = ".M."; break;
                    case "V": shape = ".B."; break;
                    case "O": shape = ".RO."; break;
                    default: logErrorMsg("Could not export cross section of shape " + crosec.shape() + "."); return;
                }
                string designation_str = "$";
                // The designation is optional; with a single list item it is written as "$".
                if (type.Count > 1) designation_str = "'" + type[1] + "'";
                instr_ind = addInstruction(
                    "CROSS_SECTION(" +
                    crosec_num + "," +
                    shape + "," +
                    "$,'" +
                    type[0] + "'," +
                    designation_str + ",$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$" + ");");
            } else {
                string stp_str = "";
                // The trapezoid test sits inside the box branch and comes first, because a
                // trapezoid also passes the box test and would otherwise get the box builder.
                if (crosec is CroSec_Beam) {
                    CroSec_Beam cr = (CroSec_Beam)crosec;
                    if (crosec is CroSec_Box) {
                        if (crosec is CroSec_Trapezoid) {
                            stp_str = buildNonStandardCroSec((CroSec_Trapezoid)crosec, crosec_num);
                        } else {
                            stp_str = buildNonStandardCroSec((CroSec_Box)crosec, crosec_num);
                        }
                    } else if (crosec is CroSec_Circle) {
                        stp_str = buildNonStandardCroSec((CroSec_Circle)crosec, crosec_num);
                    } else if (crosec is CroSec_I) {
                        stp_str = buildNonStandardCroSec((CroSec_I)crosec, crosec_num);
                    } else {
                        logErrorMsg("Could not export crosssection of type " + crosec.GetType() + ".");
                        return;
                    }

                } else if (crosec is CroSec_Spring) {
                    // Springs are not beam sections and go to their own overload; every other type
                    // is logged and left unregistered.
                    stp_str = buildNonStandardCroSec((CroSec_Spring)crosec, crosec_num);
                } else {
                    logErrorMsg("Could not export cross section of type " + crosec.GetType() + ".");
                    return;
                }
                instr_ind = addInstruction(stp_str);
            }
            // Uses the indexer rather than Add, so a section built again with the same ind
            // overwrites its entry instead of throwing.
            _crosec_inst[crosec.ind] = instr_ind;
        }

        // notes the index of addition in the model so that the building of the beam can refer to that index
        private int addVertex(Rhino.Geometry.Point3d v)
        {
            // Coordinates are multiplied by 1000; the returned entry number is what NODE and
            // ELEMENT entries reference.
            int Vindex = addInstruction("VERTEX($," + (v.X) * 1000 + "," + (v.Y) * 1000 + "," + (v.Z) * 1000 + ",$);");
            return Vindex;
        }
        public override void buildVertex(Quadaria.Nodes.Node v)
        {
            int Vindex = addVertex(v.pos);
            // Each node costs two entries, a VERTEX and a NODE pointing at it and at the
            // substructure. The node number is ind+1, so model index 0 becomes node 1, and the
            // NODE entry number is stored for elements, loads and supports.
            int node_instr_ind = addInstruction("NODE('Node_" + v.ind + "'," + (v.ind + 1) + ",''," + "#" + _substruct_id + ",#" + Vindex + ");");
            _node_inst.Add(v.ind, node_instr_ind);
        }

        /// <summary>
        /// Translates the element's node indices into NODE entry numbers in order. If any index was
        /// never built, it logs the element id and returns false, and buildElement skips the
        /// element.
        /// </summary>
        protected bool getNodalInstrIndex(ModelElement elem, out List<int> insts)
        {
            insts = new List<int>();
            foreach (int ind in elem._node_inds)
            {
                int node_instr_ind;
                if (_node_inst.TryGetValue(ind, out node_instr_ind))
                {
                    insts.Add(node_instr_ind);
                } else {
                    logErrorMsg("Element [" + elem.id + "] has invalid node index :" + ind + ".");
                    return false;
                }
            }
            // When version matches the string tested here, the list is reversed, so the element
            // runs from its second node to its first; addBeam mirrors this when placing end
            // releases.
            if (version == "RSTAB6") {
                insts.Reverse();
            }
            return true;
        }

        /// <summary>
        /// Writes one ELEMENT entry numbered ind+1. With three entries in vi, the third is the
        /// z-axis reference vertex that buildElement adds for vertical straight elements, and it
        /// takes the place of the angle. With two entries, alpha fills that slot, and a null alpha
        /// writes an empty field, since concatenating a null double? yields "". The section entry
        /// is referenced twice.
        /// </summary>
        protected int addElementInstr(string type, string id, int ind, List<int> vi, double? alpha, int cr_inst, int mat_inst)
        {
            int idx;
            if (vi.Count == 3) {
                idx = addInstruction(
                    "ELEMENT('" + id + "'," +
                    (ind + 1) + ",'" + timeStemp() + "'," +
                    type + ",(#" +
                    vi[0] + ",#" +
                    vi[1] + "),#" +
                    vi[2] + ",$,$,#" +
                    cr_inst + ",#" +
                    cr_inst + ",#" +
                    mat_inst + ");"
                    );
            } else {
                idx = addInstruction(
                    "ELEMENT('" + id + "'," + 
                    (ind + 1) + ",'" + timeStemp() + "'," +
                    type + ",(#" + 
                    vi[0] + ",#" +
                    vi[1] + "),$," + 
                    alpha + ",$,#" +
                    cr_inst + ",#" +
                    cr_inst + ",#" +
                    mat_inst + ");"
                    );
            }
            // Add throws if the same element index is built twice; element loads look the entry up
            // here.
            _elem_inst.Add(ind, idx);
            return idx;
        }

        /// <summary>
        /// Writes the element, then turns the joint's conditions at each end into one term per
        /// entry: null gives CONSTRAINED, 0 gives FREE, and any other value a spring of value times
        /// 1000. Example: {null, null, null, 0, null, null} gives one FREE and five CONSTRAINED
        /// terms, sets releaseFound and writes a connectivity entry; an all-null list writes
        /// nothing for that end.
        /// </summary>
        protected void addBeam(ModelBeam beam, Model model, List<int> vi, double? alpha, int cr_inst, int mat_inst)
        {
            int elem_instr_ind = addElementInstr(".BEAM.", beam.id, beam.ind, vi, alpha, cr_inst, mat_inst);
            CroSec_Joint jt = beam.joint;
            if (jt != null)
            {
                for (int node_end = 0; node_end < 2; node_end++)
                {
                    // node_end 0 and 1 select the conditions at the element's start and end.
                    List<double?> conditions = jt.c_condition(node_end);
                    string nd_rel = "";
                    bool releaseFound = false;
                    foreach (double? cond in conditions)
                    {
                        if (cond != null)
                        {
                            if (cond == 0 && cond != null)
                            {
                                nd_rel += "LAGER_TYP(.FREE.),";
                            }
                            else
                            {
                                nd_rel += "FEDER_TYP(" + cond * 1000 + "),";
                            }
                            releaseFound = true;
                        }
                        else
                        {
                            nd_rel += "LAGER_TYP(.CONSTRAINED.),";
                        }
                    }
                    {
                        if (releaseFound) // at least one of the joints was released
                        {
                            int nd_end;
                            // Mirrors the reversal in getNodalInstrIndex so the release stays on
                            // the same physical node: in the reversed case, end 0 uses the
                            // element's second node.
                            if (version == "RSTAB6") {
                                nd_end = _node_inst[beam._node_inds[1 - node_end]];
                            } else {
                                nd_end = _node_inst[beam._node_inds[node_end]];
                            }
                            addInstruction("ELEMENT_NODE_CONNECTIVITY($,#" + elem_instr_ind + ",#" + nd_end + ",.ECS."  + "," + nd_rel + "$);");
                        }
                    }
                }
            }

            {
                // The same total eccentricity vector, times 1000, is written in SCS for both end
                // entries vi[0] and vi[1].
                if (beam.hasEccent)
                {
                    Vector3d ecc = beam.totalEccentricity(model);
                    addInstruction("ELEMENT_ECCENTRICITY($,.SCS.,#" + elem_instr_ind + ",#" + vi[0] + "," + ecc.X * 1000 + "," + ecc.Y * 1000 + "," + ecc.Z * 1000 + ");");
                    addInstruction("ELEMENT_ECCENTRICITY($,.SCS.,#" + elem_instr_ind + ",#" + vi[1] + "," + ecc.X * 1000 + "," + ecc.Y * 1000 + "," + ecc.Z * 1000 + ");");
                }
            }
        }
        /// <summary>
        /// Needs nodes, materials and cross sections built first. It looks up all three and returns
        /// at the first one missing, after logging, without writing anything for the element.
        /// </summary>
        public override void buildElement(ModelElement e, Model model)
        {
            List<int> vi;
            if (!getNodalInstrIndex(e, out vi)) {
                return;
            }

            // get material
            int mat_inst;
            if (!_mat_inst.TryGetValue(e.material.ind, out mat_inst))
            {
                logErrorMsg("Material not found for element [" + e.id + "].");
                return;
            }

            // get cross section
            int cr_inst;
            if (!_crosec_inst.TryGetValue(e.crossection.ind, out cr_inst))
            {
                logErrorMsg("Cross section not found for element [" + e.id + "].");
                return;
            }

            double? alpha = null;
            // test whether element is perpendicular
            ModelElementStraightLine elem_sl = e as ModelElementStraightLine;
            if (elem_sl != null)
            {
                // Non-vertical straight elements pass their rotation angle res_alpha. Vertical
                // ones instead get a reference point on the local z axis written as a vertex and
                // appended to vi, which switches addElementInstr to its three-entry form. Other
                // element kinds get neither.
                if (!elem_sl.is_vertical(model.nodes)) {
                    alpha = elem_sl.res_alpha;
                } else {
                    // take care of rotation of the z vector
                    vi.Add(addVertex(e.referencePointOnZAxis(model)));
                }
            }

            // build element
            if (e is ModelTruss)
            {
                addElementInstr(".TRUSS.", e.id, e.ind, vi, alpha, cr_inst, mat_inst);
            }
            else if (e is ModelSpring)
            {
                logErrorMsg("Element [" + e.id + "] is of none-exportable type SPRING. Will be exported as BEAM.");
                // Springs are written as plain BEAM entries through addElementInstr, so unlike
                // beams they get no joint releases or eccentricities.
                addElementInstr(".BEAM.", e.id, e.ind, vi, alpha, cr_inst, mat_inst);
            }
            else if (e is ModelBeam)
            {
                // Only beams go through addBeam, which adds releases and eccentricities after the
                // element entry.
                addBeam(e as ModelBeam, model, vi, alpha, cr_inst, mat_inst);
            }
            else
            {
                logErrorMsg("Could not export element of type " + e.GetType() + ".");
            }
        }
        /// <summary>
        /// Writes an ACTION named "LC_&lt;index&gt;" with load case number lc_ind+1 and factor 1.0,
        /// and stores its entry number under lc_ind. Point loads, supports and element loads all
        /// look load cases up by this index, so load cases must be built before them.
        /// </summary>
        public override void buildLoadCase(int lc_ind, Model model)
        {
            Vector3d totalGravForce = new Vector3d(0,0,0);
            foreach (GravityLoad gl in model.gravities.Values) {
                // A gravity load whose loadcase is negative matches every load case.
                if (gl.loadcase < 0 || gl.loadcase == lc_ind) totalGravForce = gl.force;
            }

            int instr_ind = addInstruction(
                "ACTION('LC_" + lc_ind + "'," + (lc_ind + 1) + ",''," + ".PERMANENT." + "," +
                totalGravForce.X  + "," +
                totalGravForce.Y + "," +
                totalGravForce.Z + "," +
                "1.000000000,'LC_" + lc_ind + "');" // for some reason, rstab doesnt like the load group variable
                );
            _loadcase_inst.Add(lc_ind, instr_ind);
        }

        public override void buildPointLoad(PointLoad p)
        {
            if (!_node_inst.ContainsKey(p.node_ind)) {
                logErrorMsg("Error when exporting point load: node[" + p.node_ind + "] was not found.");
                return;
            }
            int inst_node = _node_inst[p.node_ind];

            // A negative loadcase means all cases: the range runs from 0 to count-1, which relies
            // on load cases having been built with consecutive indices from 0. Example: three
            // built cases give 0..2; loadcase 1 gives 1..1.
            int from_lc = (p.loadcase < 0) ? 0 : p.loadcase;
            int to_lc = (p.loadcase < 0) ? _loadcase_inst.Count - 1 : p.loadcase;

            for (int lc_num = from_lc; lc_num <= to_lc; ++lc_num)
            {
                // A missing case ends the whole method, so later cases in the range get no load
                // either.
                if (!_loadcase_inst.ContainsKey(lc_num)) {
                    logErrorMsg("Error when exporting point load: loadcase[" + lc_num + "] was not found.");
                    return;
                }
                // Below, only non-zero components are written, each times 1000 as its own
                // NODAL_ACTION in WCS, with moments also tagged FORCE; example: force (0,0,-5) and
                // zero moment give a single UZ entry of -5000.
                int inst_lc = _loadcase_inst[lc_num];

                // force
                if (p.force.X != 0)
                    addInstruction(
                        "NODAL_ACTION($,(#" +
                        inst_node + "),#" +
                        inst_lc + 
                        "" +
                        ",.WCS.,.UX.,.FORCE.," + p.force.X * 1000 + ");");
                if (p.force.Y != 0)
                    addInstruction(
                        "NODAL_ACTION($,(#" +
                        inst_node + "),#" +
                        inst_lc +
                        ",.WCS.,.UY.,.FORCE.," + p.force.Y * 1000 + ");");
                if (p.force.Z != 0)
                    addInstruction(
                        "NODAL_ACTION($,(#" +
                        inst_node + "),#" +
                        inst_lc +
                        ",.WCS.,.UZ.,.FORCE.," + p.force.Z * 1000 + ");");
                // Moment
                if (p.moment.X != 0)
                    addInstruction(
                        "NODAL_ACTION($,(#" +
                        inst_node + "),#" +
                        inst_lc +
                        ",.WCS.,.MX.,.FORCE.," + p.moment.X * 1000 + ");");
                if (p.moment.Y != 0)
                    addInstruction(
                        "NODAL_ACTION($,(#" +
                        inst_node + "),#" +
                        inst_lc +
                        ",.WCS.,.MY.,.FORCE.," + p.moment.Y * 1000 + ");");
                if (p.moment.Z != 0)
                    addInstruction(
                        "NODAL_ACTION($,(#" +
                        inst_node + "),#" +
                        inst_lc +
                        ",.WCS.,.MZ.,.FORCE.," + p.moment.Z * 1000 + ");");
            }
        }

        /// <summary>
        /// Writes one BOUNDARY_CONDITION with six terms, CONSTRAINED where _condition[i] is true
        /// and FREE otherwise, plus the angles from s.alpha(), then any prescribed displacements.
        /// </summary>
        public override void buildSupport(Support s)
        {
            if (!_node_inst.ContainsKey(s.node_ind)) {
                logErrorMsg("Error when exporting support: node[" + s.node_ind + "] was not found.");
                return;
            }
            int inst_node = _node_inst[s.node_ind];

            string spring = "";
            int i;
            for (i = 0; i < 6; ++i) {
                spring += (s._condition[i] ? "LAGER_TYP(.CONSTRAINED.)," : "LAGER_TYP(.FREE.),");
            }
            Vector3d alpha = s.alpha();
            addInstruction("BOUNDARY_CONDITION($,#" + inst_node + "," + alpha.X + "," + alpha.Y + "," + alpha.Z + "," + spring + "$);");

            // Numbers the displacement entries written in this call, starting again at 1 for each
            // support.
            int nd_instr_ind = 1;

            int from_lc = (s.loadcase < 0) ? 0 : s.loadcase;
            int to_lc = (s.loadcase < 0) ? _loadcase_inst.Count - 1 : s.loadcase;

            String[] disp_cd = new String[] { "UX", "UY", "UZ", "MX", "MY", "MZ" };
            for (i = 0; i < 6; ++i) {
                // A displacement is written only for a constrained direction with a non-zero
                // value, once per load case in the range and unscaled. Example: _condition[2] true
                // with displacement -0.01 gives a UZ DISPLACEMENT of -0.01 in each case.
                if (s._condition[i] && s._displacement[i] != 0) {
                    for (int lc_num = from_lc; lc_num <= to_lc; ++lc_num) {
                        int inst_lc = _loadcase_inst[lc_num];
                        addInstruction(
                            "NODAL_ACTION(" +
                            nd_instr_ind++ + ",(#" +
                            inst_node + "),#" +
                            inst_lc +
                            ",.WCS.,." + disp_cd[i] + ".,.DISPLACEMENT.," + s._displacement[i] + ");"
                            );
                    }
                }
            }
        }

        /// <summary>
        /// Writes a uniform load from 0 to len with the same value at both ends; zero values write
        /// nothing. global maps to WCS_ECS, proj to WCS and any other orientation to ECS.
        /// </summary>
        private void addElementAction(int elem_id, int lc, double len, feb.Load.loadOrientation ori, string component, double value)
        {
            if (value == 0) return;
            string element_coordinate_system;
            switch (ori) {
                case feb.Load.loadOrientation.@global: element_coordinate_system = "WCS_ECS"; break;
                case feb.Load.loadOrientation.proj: element_coordinate_system = "WCS"; break;
                default: element_coordinate_system = "ECS"; break;
            }
            addInstruction("ELEMENT_ACTION($,(#" + elem_id + "),#" + lc + ",." + element_coordinate_system
                + ".,0.0," + len + ",." + component + ".,.FORCE.," + value + "," + value + ");");
        }

        /// <summary>
        /// Same range rule as point loads and always returns true; example: loadcase -1 with four
        /// built cases gives 0..3.
        /// </summary>
        protected bool getLoadCaseRange(int loadcase, out int from_lc, out int to_lc)
        {
            from_lc = (loadcase < 0) ? 0 : loadcase;
            to_lc = (loadcase < 0) ? _loadcase_inst.Count - 1 : loadcase;
            return true;
        }

        /// <summary>
        /// Logs and returns false for a case that was never built; callers skip just that case and
        /// go on with the rest of the range.
        /// </summary>
        protected bool getLoadCaseInst(int lc_num, out int lc_inst)
        {
            lc_inst = -1;
            if (!_loadcase_inst.TryGetValue(lc_num, out lc_inst)) {
                logErrorMsg("Error export element load: loadcase " + lc_num + " not found.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes pretension as a temperature load along the element's x axis over its full length.
        /// Nothing is written or logged if the element was not built or is not a straight line; a
        /// zero alphaT is logged and skipped.
        /// </summary>
        protected void buildElementPretensionLoad(PreTensionLoad ptl, ModelElement elem, Model model)
        {
            int from_lc, to_lc;
            if (!getLoadCaseRange(ptl.loadcase, out from_lc, out to_lc)) return;

            int inst_lc;
            int elemIndex = elem.ind;
            int elID;

            if (_elem_inst.TryGetValue(elemIndex, out elID)) {
                ModelElementStraightLine elemSL = elem as ModelElementStraightLine;
                if (elemSL != null) {
                    if (elemSL.material.alphaT != 0)
                    {
                        // case 1: temperature load corresponding to pre-tensioned element
                        double dt;
                        // A TemperatureLoad supplies its increment directly. Any other pretension
                        // turns strain into temperature as dt = -EPS0/alphaT; example: EPS0 =
                        // 0.001 and alphaT = 1.2e-5 give dt ≈ -83.3.
                        TemperatureLoad tL = ptl as TemperatureLoad;
                        if (tL != null)
                        {
                            dt = tL.incT;
                        }
                        else // case 2: pretension load defined by element elongation
                        {
                            // element elongation formula incorporating pre-tension
                            dt = -ptl.EPS0 / elemSL.material.alphaT;
                        }

                        if (version == "RSTAB7") dt /= 1000; // Workaround for a bug of RSTAB7, where temperature must be entered as degree Celsius divided by 1000

                        for (int loadcaseNum = from_lc; loadcaseNum <= to_lc; ++loadcaseNum)
                        {
                            if (!getLoadCaseInst(loadcaseNum, out inst_lc)) continue;

                            // One entry per load case, running from 0 to the element length times
                            // 1000 with the same dt at both ends.
                            addInstruction(
                                "ELEMENT_ACTION($,(#" +
                                elID + "),#" +
                                inst_lc +
                                ",.WCS_ECS.,0.0," +
                                elemSL.elementLength(model) * 1000 +
                                ",.X.,.TEMPERATURE.," + dt + "," + dt + ");"
                                );
                        }
                    }
                    else
                    {
                        logErrorMsg("Could not place pretensioning load on element because material '" + elemSL.material.name + "' has a coefficient of thermal expansion of alphaT=0.");
                    }
                }
            }
        }

        /// <summary>
        /// Only built beams are handled. Each load component becomes its own ELEMENT_ACTION, with
        /// the load values unscaled and the lengths times 1000.
        /// </summary>
        protected void buildElementUniformlyDistributedLoad(UniformlyDistLoad udl, ModelElement elem, Model model)
        {
            int from_lc, to_lc;
            if (!getLoadCaseRange(udl.loadcase, out from_lc, out to_lc)) return;

            int inst_lc;
            int elemIndex = elem.ind;
            int elID;

            if (_elem_inst.TryGetValue(elemIndex, out elID)) {
                ModelBeam elemBeam = elem as ModelBeam;
                if (elemBeam != null) {
                    double len = elemBeam.elementLength(model) * 1000; // in mm
                    double len_y, len_z, len_x;

                    // For projected loads, each component acts over the element's projection onto
                    // the plane normal to that direction. Example: a 4 m beam along global X gives
                    // dist (4000,0,0), so len_x = 0 and len_y = len_z = 4000.
                    if (udl.q_orient == LoadOrientation.proj) {
                        Vector3d dist = elemBeam.x_unit_vector(model) * len;
                        len_x = Math.Sqrt(dist.Z * dist.Z + dist.Y * dist.Y);
                        len_y = Math.Sqrt(dist.X * dist.X + dist.Z * dist.Z);
                        len_z = Math.Sqrt(dist.X * dist.X + dist.Y * dist.Y);
                    } else {
                        len_x = len_y = len_z = len;
                    }
                    double qx = udl.Load.X;
                    double qy = udl.Load.Y;
                    double qz = udl.Load.Z;
                    // Example: a local qz of -2 is written as 2; qx keeps its sign.
                    if (udl.q_orient == LoadOrientation.local) {
                        // different sign conventions of local coordinate systems
                        qy = -qy;
                        qz = -qz;
                    }

                    // Up to three entries per case; a zero component is dropped inside
                    // addElementAction.
                    for (int loadcaseNum = from_lc; loadcaseNum <= to_lc; ++loadcaseNum) {
                        if (!getLoadCaseInst(loadcaseNum, out inst_lc)) continue;
                        addElementAction(elID, inst_lc, len_x, udl.fe_orient, "UX", qx);
                        addElementAction(elID, inst_lc, len_y, udl.fe_orient, "UY", qy);
                        addElementAction(elID, inst_lc, len_z, udl.fe_orient, "UZ", qz);
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches each load by type. PreTensionLoad is tested first and each branch continues,
        /// so a matching load never reaches the distributed-load test; any other type is logged and
        /// skipped.
        /// </summary>
        public override void buildElementLoad(ModelElement elem, Model model)
        {
            foreach (ElementLoad el in elem.elem_loads) {
                {
                    PreTensionLoad ptl = el as PreTensionLoad;
                    if (ptl != null) { buildElementPretensionLoad(ptl, elem, model); continue; }
                }

                {
                    UniformlyDistLoad udl = el as UniformlyDistLoad;
                    if (udl != null) { buildElementUniformlyDistributedLoad(udl, elem, model); continue; }
                }

                logErrorMsg("Could not export load of type " + el.GetType() + ".");
            }
        }
        #endregion
    }
}
