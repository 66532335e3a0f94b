/*
 * Assembles a semicolon-separated text export of a structural model. The export framework calls
 * the build methods, which append rows to separate per-section StringBuilders. finishProduct then
 * joins these under fixed title and header lines into _product, which getProduct hands out.
 * Cross-sections and hinges are deduplicated through dictionaries, so each gets one row and a
 * number that element rows refer to. Load cases are held in a list addressed by load-case index,
 * so buildLoadCase must run for an index before point loads or supports that refer to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


using Quadaria.Materials;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Loads;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Nodes;
using Quadaria.Geometry;
using Quadaria.Utilities;

namespace Quadaria.Exporters.CSV
{
    /// <summary>
    /// Builds a CSV product from a model.
    /// </summary>
    public class BuilderCSV : ExportBuilder
    {
        /// <summary>
        /// German or English
        /// </summary>
        public enum Language
        {
            english,
            german
        }

        /// <summary>
        /// Constructor taking the load-case activation
        /// </summary>
        /// <param name="lcActivation"></param>
        public BuilderCSV(LoadCaseActivation lcActivation)
            : base()
        {
            // _language is never set here, so it keeps its default value, english, the enum's
            // first member.
            this.lcActivation_ = lcActivation;
        }

        /// <summary>
        /// This constructor takes lcActivation_ from the model when its first load case is built,
        /// before buildPointLoad and buildSupport use it.
        /// </summary>
        public BuilderCSV(Language lang)
        {
            _language = lang;
        }

        /// <summary>
        /// Returns null until the first constructor supplied a value or buildLoadCase copied the
        /// model's activation; buildPointLoad and buildSupport iterate its load-case indices
        /// directly.
        /// </summary>
        protected LoadCaseActivation lcActivation
        {
            get { return lcActivation_; }
        }

        /// <summary>
        /// Adds an element to the CSV-Product, adding its cross-section (if it's not added already
        /// as well as a joint (in case there is one).
        /// </summary>
        /// <param name="e"></param>
        /// <param name="model"></param>
        public override void buildElement(ModelElement e, Model model)
        {
            List<int> vi = new List<int>() // One to add, as quadaria starts counting at zero
            {
                e.node_inds[0] + 1,
                e.node_inds[1] + 1
            };

            // The section is registered before the type dispatch, so its row is written even when
            // the element type is rejected below. An unexportable section yields -1, which is
            // passed on as the element's section number.
            int crosec_num = addCroSec(e.crosec, model);
            // With no joint, addJoint returns [0, 0], meaning no hinge at either end. Spring and
            // truss rows use these numbers, while addBeam looks up the beam's own joint instead.
            List<int> hinge_nums = addJoint(null);

            if (e is ModelBeam)
                addBeam(e as ModelBeam,
                    model,
                    vi,
                    crosec_num);
            else if (e is ModelSpring)
            {
                // The spring becomes a beam row with rotation 0.0 and no hinges.
                logErrorMsg("Element '" + e.id + "' is of non-exportable type SPRING. Will be exported as BEAM.");
                addElement("&Beam",
                    e.id,
                    vi,
                    0.0,
                    crosec_num, hinge_nums);
            }
            else if (e is ModelTruss)
            {
                // A truss keeps its res_alpha as the value of the rotation column.
                double alpha = (e as ModelTruss).res_alpha;

                addElement("&Truss",
                    e.id,
                    vi,
                    alpha,
                    crosec_num, hinge_nums);
            }
            else
            {
                // Unknown element types produce only the message and no element row.
                logErrorMsg("Could not export element of type " + e.GetType() + ".");
            }
        }

        /// <summary>
        /// The new LoadCase's position in _loadcases serves as its index later, so calls must come
        /// with lc_ind 0, 1, 2 and so on in that order.
        /// </summary>
        public override void buildLoadCase(int lc_ind, Model model)
        {
            LoadCase case_ = new LoadCase();
            // Keeps an activation given to the constructor; otherwise it takes the model's, which
            // point loads and supports then use.
            lcActivation_ = lcActivation_ ?? model.lcActivation;

            var gravity = new Vector3(0, 0, 0);
            // Every gravity entry whose load-case name maps to lc_ind overwrites the vector, so
            // with several matches the last one enumerated wins, and with none the values stay
            // 0;0;0. This lookup reads model.lcActivation, not the stored field.
            foreach (var gl in model.gravities.Values)
            {
                if (model.lcActivation.FebLoadCaseInds(gl.LcName).Contains(lc_ind))
                {
                    gravity = gl.force;
                }
            }

            // Example: a gravity of (0, 0, -1) gives the two header rows gx;gy;gz and 0;0;-1.
            case_.header = "gx;gy;gz\n" + gravity.X + ";" + gravity.Y + ";" + gravity.Z + "\n";

            _loadcases.Add(case_);
        }

        /// <summary>
        /// Writes the name, E and G divided by 1E4, and gamma divided by 1E6, followed by a fixed
        /// 1.0 in the thermal coefficient column. ind is not written, so row order follows call
        /// order. ToString formats with the current culture.
        /// </summary>
        public override void buildMaterial(FemMaterial m, int ind)
        {
            _materials.AppendLine(m.name + ";" + (m.E(0) / 1E4).ToString() + ";" + (m.G3(0) / 1E4).ToString() + ";" +
                                  (m.gamma() / 1E6).ToString()
                                  + ";1.0");
        }

        public override void buildPointLoad(PointLoad p)
        {
            // The load is appended to every load case its name maps to, and _loadcases[lc_ind]
            // needs buildLoadCase to have run for that index. Only force components are written,
            // after the one-based node; e.g. node_ind 4 with force (0, 0, -10) gives 5;0;0;-10.
            foreach (int lc_ind in lcActivation.FebLoadCaseInds(p.LcName))
            {
                _loadcases[lc_ind]._nodalforces.AppendLine(string.Empty + (p.node_ind + 1) + ";" +
                                                           p.force.X + ";" + p.force.Y + ";" + p.force.Z);
            }

        }

        /// <summary>
        /// Writes one support row for the node, then, for each mapped load case, imposed
        /// displacement and rotation rows for the fixed degrees of freedom.
        /// </summary>
        public override void buildSupport(Supports.Support s)
        {
            string supp = string.Empty;
            // The six condition flags, three translations then three rotations in header order X,
            // Y, Z, Phi-X, Phi-Y, Phi-Z, each become "+;" when set and ";" otherwise. For example,
            // fixing only the translations gives +;+;+;;;;.
            for (int i = 0; i < 6; i++)
            {
                supp += s.Condition[i] ? "+;" : ";";
            }
            // Only the X and Y global rotations go into the row, under the Rot-X and Rot-Y
            // columns.
            Vector3 rots = s.globalRotationsDeg();
            _supports.AppendLine(string.Empty + (s.node_ind + 1).ToString() + ";" + rots.X + ";" + rots.Y + ";" + supp);

            foreach (int lc_ind in lcActivation.FebLoadCaseInds(s.LcName))
            {
                bool hasDisplace = false;
                string displac = string.Empty;
                // A fixed translation contributes its prescribed value, even when that value is
                // zero. A free one leaves an empty field, so positions stay aligned with d-X, d-Y
                // and d-Z.
                for (int i = 0; i < 3; i++)
                {
                    if (s.Condition[i])
                    {
                        displac += s._displacement[i] + ";";
                        hasDisplace = true;
                    }
                    else
                    {
                        displac += ";";
                    }
                }

                // A row is written once any translation is fixed. TrimEnd strips all trailing
                // separators; e.g. only X fixed at 0.01 gives 0.01;;; and then 0.01.
                if (hasDisplace)
                {
                    displac = displac.TrimEnd(new char[] { ';' });
                    _loadcases[lc_ind]._nodaltrans.AppendLine(string.Empty + (s.node_ind + 1) + ";" + displac);
                }

                bool hasRotation = false;
                //Rotations
                string rotation = string.Empty;
                // Indices 3 to 5 hold the rotational flags and values, which are handled the same
                // way and go into the imposed rotations block.
                for (int i = 3; i < 6; i++)
                {
                    if (s.Condition[i])
                    {
                        rotation += s._displacement[i] + ";";
                        hasRotation = true;
                    }
                    else
                    {
                        rotation += ";";
                    }
                }

                if (hasRotation)
                {
                    rotation = rotation.TrimEnd(new char[] { ';' });
                    _loadcases[lc_ind]._nodalrots.AppendLine(string.Empty + (s.node_ind + 1) + ";" + rotation);
                }

            }
        }

        public override void buildVertex(Node v)
        {
            string coord;
            // Every node row uses reference node 0 and the coordinate-system word in the chosen
            // language; the node itself carries no number column.
            if (_language == Language.english)
                coord = "Cartesian";
            else
                coord = "Kartesisch";
            _nodes.AppendLine(coord + "; 0;" + v.pos.X + ";" + v.pos.Y + ";" + v.pos.Z);
        }

        /// <summary>
        /// Appends the section buffers to _product in a fixed order, each under its title and
        /// column-header line. _product is only ever appended to, so a second call repeats
        /// everything. Load cases are numbered from 1 in list order.
        /// </summary>
        public override void finishProduct()
        {
            _product.AppendLine("Nodes: -----------------------");
            _product.AppendLine("Coordinate System; Ref. Node; X[m]; Y[m]; Z[m]");
            _product.AppendLine(_nodes.ToString());
            _product.AppendLine("Supports: --------------------");
            _product.AppendLine("Node; Rot-X[deg]; Rot-Y[deg]; X; Y; Z; Phi-X; Phi-Y; Phi-Z");
            _product.AppendLine(_supports.ToString());
            _product.AppendLine("Materials: -------------------");
            _product.AppendLine(
                "Material Description; Elast. modulus E[kN/cm^2]; Shear modulus G[kN/cm^2]; Density gamma[kN/cm^3]; Coeff. Therm. alpha [1/°C]");
            _product.AppendLine(_materials.ToString());
            _product.AppendLine("Sections: --------------------");
            _product.AppendLine("Mat No; Section Description");
            _product.AppendLine(_crosecs.ToString());
            _product.AppendLine("Hinges: ----------------------");
            _product.AppendLine("Ref. Axis; N; V-2; V-3; T; M-2; M-3");
            _product.AppendLine(_hinges.ToString());
            _product.AppendLine("Elements: --------------------");
            _product.AppendLine(
                "Element Type; Node Begin; Node End; Rotation; Section Begin; Section End; Hinge Begin; Hinge End, Part No;;;Comments");
            _product.AppendLine(_elements.ToString());
            _product.AppendLine("Eccentric Connections: -------");
            _product.AppendLine("Elements; Elem Side; Ref. Axis; Ecc-X[m]; Ecc-Y[m]; Ecc-Z[m]");
            _product.AppendLine(_eccentricities.ToString());
            _product.AppendLine("Load cases: ------------------");
            int casenr = 1;
            foreach (LoadCase lc in _loadcases)
            {
                _product.AppendLine("Load case " + casenr++ + "\n");
                _product.AppendLine(lc.product());
            }
        }

        /// <summary>
        /// Returns the builder itself, which only finishProduct fills.
        /// </summary>
        public StringBuilder getProduct()
        {
            return _product;
        }

        /// <summary>
        /// Does nothing; every buffer is created by a field initialiser, and nothing here clears
        /// them.
        /// </summary>
        public override void newProduct()
        {
        }

        /// <summary>
        /// Writes a beam row using the beam's own hinge numbers and its res_alpha rotation. If the
        /// beam has an eccentricity, it then adds a row for both ends in global axes, keyed by the
        /// one-based beam index.
        /// </summary>
        protected void addBeam(ModelBeam beam, Model model, List<int> vi, int cr_num)
        {
            List<int> hinge_nums = addJoint(beam.joint);

            double alpha = beam.res_alpha;

            addElement("&beam",
                beam.id,
                vi,
                alpha,
                cr_num, hinge_nums);

            if (beam.hasEccent)
            {
                Vector3 totalEcc = beam.totalEccentricity(model);
                _eccentricities.AppendLine(string.Empty + (beam.ind + 1).ToString() + "; B&oth; &Global; " + totalEcc.X + "; " + totalEcc.Y + "; " + totalEcc.Z);
            }
        }

        /// <summary>
        /// Returns the section's zero-based number and writes its row the first time the section is
        /// seen; a repeated key hits the dictionary instead. Example: the first section gets 0, and
        /// the next new one gets 1.
        /// </summary>
        protected int addCroSec(CroSec c, Model model)
        {
            int cr_ind;
            if (_crosec_num.TryGetValue(c, out cr_ind))
            {
                return cr_ind; // section already exists
            }

            int nr = _crosec_num.Count;
            // The index is stored only once the section's row is written, so an unexportable
            // section holds no number.
            string cro_des;
            if (c is CroSec_Beam)
            {
                var cb = c as CroSec_Box;
                if (cb != null)
                {
                    if (c is CroSec_Trapezoid)
                    {
                        var trp = (CroSec_Trapezoid)c;
                        // Dimensions are multiplied by 1000 before writing; e.g. a top width of
                        // 0.2 gives 200.
                        cro_des = "SB " + (trp.uf_width * 1000).ToString() + "/" + (trp.lf_width * 1000).ToString() + "/" +
                                  (trp._height * 1000).ToString();
                    }
                    else
                    {
                        var box = cb;

                        // The HR fields are, in order: top width, top flange thickness, height
                        // minus top flange thickness, bottom flange thickness, top width again,
                        // and bottom width. For example, height 0.5 with a 0.02 top flange gives
                        // 480 in the third field.
                        cro_des = "HR " + (box.uf_width * 1000.0).ToString() + "/"
                                  + (box.uf_thick * 1000.0).ToString() + "/"
                                  + ((box._height - box.uf_thick) * 1000.0).ToString() + "/"
                                  + (box.lf_thick * 1000.0).ToString() + "/"
                                  + (box.uf_width * 1000.0).ToString() + "/"
                                  + (box.lf_width * 1000.0).ToString();
                    }

                }
                else
                {
                    var cp = c as CroSec_Circle;
                    if (cp != null)
                    {
                        string tag;
                        if (_language == Language.german)
                            tag = "Rohr";
                        else
                            tag = "Pipe";
                        var cucr = cp;
                        // getHeight gives the first pipe dimension and thick the second.
                        cro_des = tag + " " + (cucr.getHeight() * 1000.0).ToString() + "/" +
                                  (cucr.thick * 1000.0).ToString();
                    }
                    else
                    {
                        var ci = c as CroSec_I;
                        if (ci != null)
                        {
                            // The IU string holds six dimensions and two zeros, then a quote and a
                            // comma, then the height again.
                            cro_des = "IU "
                                      + (ci._height * 1000.0).ToString() + "/"
                                      + (ci.uf_width * 1000.0).ToString() + "/"
                                      + (ci.uf_thick * 1000.0).ToString() + "/"
                                      + (ci.w_thick * 1000.0).ToString() + "/"
                                      + (ci.lf_width * 1000.0).ToString() + "/"
                                      + (ci.lf_thick * 1000.0).ToString() + "/0/0\',"
                                      + (ci._height * 1000.0).ToString();
                        }
                        else
                        {
                            logErrorMsg("Could not export cross-section of type " + c.GetType() + ".");
                            return -1;
                        }
                    }
                }
            }
            else if (c is CroSec_Spring)
            {
                logErrorMsg("Can not export springs to DStV-format.");
                return -1;
            }
            else
            {
                logErrorMsg("Could not export cross section of type " + c.GetType() + ".");
                return -1;
            }

            // The row begins with the one-based material index from the model, followed by the
            // description.
            _crosecs.AppendLine(string.Empty + (model.material_ind(c.material) + 1) + "; " + cro_des);
            _crosec_num[c] = nr;

            return nr;
        }

        protected void addElement(string type,
            string id,
            List<int> vi,
            double alpha,
            int cr_num, List<int> hinge_nums)
        {
            // Fields are: type, the two one-based end nodes, rotation, the same section number for
            // both ends, both hinge numbers, part number 0, an empty column, and the id in the
            // comments column.
            _elements.AppendLine(type + ";" + vi[0] + ";" + vi[1] + ";" + alpha + ";" + cr_num + ";" + cr_num + ";" +
                                 hinge_nums[0] + ";" + hinge_nums[1] + ";0;;" + id);
        }

        /// <summary>
        /// Returns two hinge numbers, one per element end j = 0 and 1, where 0 means no hinge. A
        /// condition list already seen reuses its number; a new one writes an &amp;Local row with
        /// "; +" for each set flag and ";" otherwise.
        /// </summary>
        protected List<int> addJoint(Joints.Joint joint)
        {
            List<int> inds = new List<int>();

            if (joint == null)
            {
                inds.Add(0);
                inds.Add(0);
                return inds;
            }
            for (int j = 0; j < 2; j++)
            {
                int hingenr;
                if (!_joints_num.TryGetValue(joint.condition(j), out hingenr))
                {
                    string hinge = "&Local";
                    foreach (bool cond in joint.condition(j))
                    {
                        if (cond)
                            hinge += "; +";
                        else
                            hinge += ";";
                    }

                    _hinges.AppendLine(hinge);
                    // Numbering starts at 1, leaving 0 for no hinge.
                    hingenr = _joints_num.Count + 1;
                    _joints_num[joint.condition(j)] = hingenr;
                }
                inds.Add(hingenr);
            }

            return inds;
        }


        private LoadCaseActivation lcActivation_;

        /// <summary>
        /// Holds one load case's text blocks. buildLoadCase sets header, and buildPointLoad and
        /// buildSupport fill the node blocks. product joins them under fixed titles, writing each
        /// title even when its block is empty.
        /// </summary>
        protected class LoadCase
        {
            public string product()
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(header);

                sb.AppendLine("Nodal Forces:");
                sb.AppendLine("Nodes; P-X[kN]; P-Y[kN]; P-Z[kN]");
                sb.AppendLine(_nodalforces.ToString());
                sb.AppendLine("Element Loads:");
                sb.AppendLine("Elements; Load-Type; Load Dir; P-1[kN/m]; P-2[kN/m]; A[m]; B[m]");
                sb.AppendLine(_elemloads.ToString());
                sb.AppendLine("Imposed Displacements:");
                sb.AppendLine("Support Nodes; d-X[m]; d-Y[m]; d-Z[m]");
                sb.AppendLine(_nodaltrans.ToString());
                sb.AppendLine("Imposed Rotations:");
                sb.AppendLine("Support Nodes; Phi-X[rad]; Phi-Y[rad]; Phi-Z[rad]");
                sb.AppendLine(_nodalrots.ToString());
                return sb.ToString();
            }

            public StringBuilder _elemloads = new StringBuilder();
            public StringBuilder _nodalforces = new StringBuilder();
            public StringBuilder _nodalrots = new StringBuilder();
            public StringBuilder _nodaltrans = new StringBuilder();

            public string header = string.Empty;
        }

        /// <summary>
        /// Maps each section to its zero-based number; an entry is added only after the section's
        /// row is written.
        /// </summary>
        private readonly Dictionary<CroSec, int> _crosec_num = new Dictionary<CroSec, int>();
        private readonly StringBuilder _crosecs = new StringBuilder();
        private readonly StringBuilder _eccentricities = new StringBuilder();
        private readonly StringBuilder _elements = new StringBuilder();
        private readonly StringBuilder _hinges = new StringBuilder();
        /// <summary>
        /// Maps each hinge condition list to its one-based number.
        /// </summary>
        private readonly Dictionary<List<bool>, int> _joints_num = new Dictionary<List<bool>, int>();
        /// <summary>
        /// Addressed by load-case index through list position.
        /// </summary>
        private readonly List<LoadCase> _loadcases = new List<LoadCase>();
        private readonly StringBuilder _materials = new StringBuilder();
        private readonly StringBuilder _nodes = new StringBuilder();
        private readonly StringBuilder _product = new StringBuilder();
        private readonly StringBuilder _supports = new StringBuilder();
        private readonly Language _language;
    }
}
