/*
 * Writes a finite element model as semicolon-separated text, split into sections for nodes,
 * supports, materials, sections, hinges, elements, eccentric connections and load cases. Each
 * build method appends rows to the StringBuilder for its section. Cross sections and hinge
 * conditions get a number on first use through two dictionaries, and element rows refer to them by
 * that number. Load cases have to be built first and in index order, because point loads and
 * supports write into _loadcases at the load-case index given by lcActivation. finishProduct then
 * joins every section under its header into _product, and getProduct returns that builder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Supports;
using Quadaria.Joints;
using Quadaria.Models;
using System.Text;
using Quadaria.Loads.Combination;
using Quadaria.Materials;
using Quadaria.Loads;
using Quadaria.Nodes;
using Quadaria.Utilities;

namespace Quadaria.Exporters
{
    /// <summary>
    /// Section dimensions are written in millimetres (the stored value times 1000), while node
    /// coordinates, eccentricities and loads are written as given.
    /// </summary>
    public class BuilderCSV : ExportBuilder
    {
        /// <summary>
        /// Only the coordinate-system word in node rows and the pipe prefix in section rows depend
        /// on the language.
        /// </summary>
        public enum Language
        {
            english,
            german
        };

        private readonly Language _language;
        private LoadCaseActivation lcActivation_;

        /// <summary>
        /// Maps each section to its number. A section gets an entry only once its row has been
        /// written, and numbering starts at 0.
        /// </summary>
        private readonly Dictionary<CroSec, int> _crosec_num = new Dictionary<CroSec, int>();
        private readonly StringBuilder _crosecs = new StringBuilder();
        private readonly StringBuilder _eccentricities = new StringBuilder();
        private readonly StringBuilder _elements = new StringBuilder();
        private readonly StringBuilder _hinges = new StringBuilder();

        /// <summary>
        /// List&lt;bool&gt; does not override Equals or GetHashCode, so this dictionary matches
        /// condition lists by reference. A repeated hinge reuses its number only when
        /// joint.condition returns the same list object.
        /// </summary>
        private readonly Dictionary<List<bool>, int> _joints_num = new Dictionary<List<bool>, int>();
        /// <summary>
        /// A load case's position in this list is the index that buildPointLoad and buildSupport
        /// use, so buildLoadCase has to append the cases in index order.
        /// </summary>
        private readonly List<LoadCase> _loadcases = new List<LoadCase>();
        private readonly StringBuilder _materials = new StringBuilder();
        private readonly StringBuilder _nodes = new StringBuilder();
        private readonly StringBuilder _product = new StringBuilder();
        private readonly StringBuilder _supports = new StringBuilder();

        /// <summary>
        /// This constructor leaves the language at its default, english. The language constructor
        /// takes lcActivation from the model when its first load case is built, before
        /// buildPointLoad and buildSupport use it.
        /// </summary>
        public BuilderCSV(LoadCaseActivation lcActivation)
        {
            lcActivation_ = lcActivation;
        }

        public BuilderCSV(Language lang)
        {
            _language = lang;
        }

        protected LoadCaseActivation lcActivation
        {
            get { return lcActivation_; }
        }

        public override void buildElement(ModelElement e, Model model)
        {
            // Node indices are zero-based in the model but written one-based, so node_inds {0, 4}
            // becomes vertices {1, 5}.
            List<int> vertices = new List<int> { e.node_inds[0] + 1, e.node_inds[1] + 1 };

            // The section row is registered before the element type is checked. An unsupported
            // section yields -1, and that -1 is still written into the element row.
            int cr_num = addCroSec(e.crosec, model);

            // With no joint, both hinge numbers are 0, meaning no hinge. addBeam replaces them
            // with the beam's own joint.
            List<int> hinges = addJoint(null);

            // A beam's hinges and eccentricity are handled in addBeam, so the vertices and section
            // number computed above are handed over to it.
            if (e as ModelBeam != null)
                addBeam(e as ModelBeam, model, vertices, cr_num);
            else if (e as ModelSpring != null)
            {
                logErrorMsg("Element '" + e.id + "' is of non-exportable type SPRING. Will be exported as BEAM.");
                // The spring is written with rotation 0.0 and the no-hinge numbers.
                addElement("&Beam", e.id, vertices, 0.0, cr_num, hinges);
            }
            else if (e as ModelTruss != null)
            {
                double alpha = (e as ModelTruss).res_alpha;
                addElement("&Truss", e.id, vertices, alpha, cr_num, hinges);
            }
            else
            {
                // No element row is written for other types, but their section row from addCroSec
                // above stays in the output.
                logErrorMsg("Could not export element of type " + e.GetType() + ".");
            }
        }

        public override void buildLoadCase(int lc_ind, Model model)
        {
            LoadCase lc = new LoadCase();
            lcActivation_ = lcActivation_ ?? model.lcActivation;

            // getGravityForce(lc_ind, model) = (0,0,0) for all but at most one input lc_ind.
            Vector3 g = new Vector3(0, 0, 0);
            // Every gravity load whose load case maps to lc_ind overwrites g, so the last match in
            // dictionary order wins. With no match, the header holds zeros.
            foreach (GravityLoad s in model.gravities.Values)
            {
                // The lookup uses model.lcActivation directly, not the activation held by the
                // builder.
                if (model.lcActivation.FebLoadCaseInds(s.LcName).Contains(lc_ind))
                {
                    g = s.force;
                }
            }
            // For example, g = (0, 0, -1) gives the lines 'gx;gy;gz' and '0;0;-1'.
            lc.header = "gx;gy;gz\n" + g.X + ";" + g.Y + ";" + g.Z + "\n";

            // The case is stored at the next free position, which later lookups treat as lc_ind,
            // so the calls must come with lc_ind 0, 1, 2 in turn.
            _loadcases.Add(lc);
        }

        /// <summary>
        /// Dividing by 10000 turns a per-square-metre modulus into per square centimetre, and
        /// dividing by 1000000 turns a per-cubic-metre weight into per cubic centimetre. For
        /// example, E = 21000000 becomes 2100. The thermal coefficient column is always written as
        /// 1.0.
        /// </summary>
        public override void buildMaterial(FemMaterial m, int ind)
        {
            //csv-Einheiten: [kN/cm^2]
            _materials.AppendLine(m.name + ";" +
                                  m.E(0)/10000.0 + ";" +
                                  m.G3(0)/10000.0 + ";" +
                                  m.gamma()/1000000.0 + ";" +
                                  "1.0");
        }

        public override void buildPointLoad(PointLoad p)
        {
            // The point load is written once into every load case that its LcName maps to. Each of
            // those indices must already exist in _loadcases.
            foreach (int i in lcActivation.FebLoadCaseInds(p.LcName))
            {
                // Row format is the one-based node number followed by force X;Y;Z.
                _loadcases[i]._nodalforces.AppendLine(string.Empty +
                                                      (p.node_ind + 1) + ";" +
                                                      p.force.X + ";" +
                                                      p.force.Y + ";" +
                                                      p.force.Z);
            }
        }

        public override void buildSupport(Support s)
        {
            string fixitys = string.Empty;
            // Each of the six conditions adds '+;' when fixed and ';' when free. Fixing only the
            // three translations gives '+;+;+;;;;'.
            for (int i = 0; i < 6; i++)
            {
                fixitys += s.Condition[i] ? "+;" : ";";
            }

            // global directions (rotations in degrees)
            Vector3 rot = s.globalRotationsDeg();

            // Only the X and Y global rotations are written, matching the Rot-X and Rot-Y columns
            // of the supports header.
            _supports.AppendLine(string.Empty +
                                 (s.node_ind + 1) + ";" +
                                 rot.X + ";" +
                                 rot.Y + ";" +
                                 fixitys);

            // set the nodal displacements for each loadcase
            foreach (int i in lcActivation.FebLoadCaseInds(s.LcName))
            {
                bool isDisplacement = false;
                string displacements = string.Empty;
                // For translational components j = 0..2, a fixed component adds its prescribed
                // displacement and a free one adds an empty field.
                for (int j = 0; j < 3; j++)
                {
                    if (s.Condition[j])
                    {
                        displacements += s._displacement[j] + ";";
                        isDisplacement = true;
                    }
                    else
                        displacements += ";";
                }

                // A row is written only if some translation is fixed. TrimEnd removes every
                // trailing ';', so Condition (true, false, false) with displacement 0.01 turns
                // '0.01;;;' into '0.01'.
                if (isDisplacement)
                {
                    displacements = displacements.TrimEnd(';');
                    _loadcases[i]._nodaltrans.AppendLine(string.Empty +
                                                         (s.node_ind + 1) + ";" +
                                                         displacements);
                }

                bool isRotation = false;
                string rotations = string.Empty;
                // Rotational components j = 3..5 are handled the same way and go to the imposed
                // rotations table.
                for (int j = 3; j < 6; j++)
                {
                    if (s.Condition[j])
                    {
                        rotations += s._displacement[j] + ";";
                        isRotation = true;
                    }
                    else
                        rotations += ";";
                }

                if (isRotation)
                {
                    rotations = rotations.TrimEnd(';');
                    _loadcases[i]._nodalrots.AppendLine(string.Empty +
                                                        (s.node_ind + 1) + ";" +
                                                        rotations);
                }
            }
        }

        public override void buildVertex(Node v)
        {
            // Koordinaten im Kartesischen System
            string coordinateSystem;
            // Only the word for the coordinate system changes with the language; the reference
            // node is always written as 0.
            if (this._language == Language.english)
                coordinateSystem = "Cartesian";
            else
                coordinateSystem = "Kartesisch";
            // Knotenreferenz: 0 global

            _nodes.AppendLine(coordinateSystem + "; 0;" +
                              v.pos.X + ";" +
                              v.pos.Y + ";" +
                              v.pos.Z);
        }

        /// <summary>
        /// This must run after all build calls. Each section builder already ends with a newline,
        /// so AppendLine leaves a blank line after each table. _product is never cleared and
        /// newProduct does nothing, so each further call appends the whole export again.
        /// </summary>
        public override void finishProduct()
        {
            _product.AppendLine("Nodes: -----------------------");
            _product.AppendLine("Coordinate System; Ref. Node; X[m]; Y[m]; Z[m]");
            _product.AppendLine(_nodes.ToString());

            _product.AppendLine("Supports: --------------------");
            _product.AppendLine("Nodes; Rot-X[°]; Rot-Y[°]; N-X; N-Y; N-Z; M-X; M-Y; M-Z");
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
            // Load cases are labelled from 1 in the order buildLoadCase added them.
            int i = 1;
            foreach (LoadCase lc in _loadcases)
            {
                _product.AppendLine("Load case " + i++ + "\n");

                _product.AppendLine(lc.product());
            }
        }

        public StringBuilder getProduct()
        {
            // Returns the builder itself rather than a string, so anything appended to it later
            // also shows up for the caller.
            return _product;
        }

        public override void newProduct()
        {
        }

        protected void addBeam(ModelBeam beam, Model model, List<int> vi, int cr_num)
        {
            // The beam's own joint replaces the zero hinge numbers that buildElement passed for
            // other types.
            List<int> hinges = addJoint(beam.joint);

            double alpha = beam.res_alpha;
            addElement("&beam", beam.id, vi, alpha, cr_num, hinges);

            if (beam.hasEccent)
            {
                Vector3 v = beam.totalEccentricity(model);

                // The row carries the beam's one-based ind, then the fixed side and axis fields,
                // then the total eccentricity vector.
                _eccentricities.AppendLine(string.Empty +
                                           (beam.ind + 1) + ";B&oth; &Global; " +
                                           v.X + "; " +
                                           v.Y + "; " +
                                           v.Z);
            }
        }

        protected int addCroSec(CroSec c, Model model)
        {
            // register CroSec
            int num;
            // A section that is already registered returns its number without writing another row.
            if (_crosec_num.TryGetValue(c, out num))
                return num;

            // The number is stored only once the section line is written, so unsupported types
            // occupy no number.
            int n = _crosec_num.Count;

            string string_to_append;

            // Only CroSec_Beam sections produce a row; the nested type checks choose its format.
            if (c as CroSec_Beam != null)
            {
                // rectangular solid/hollow section
                if (c as CroSec_Box != null)
                {
                    // trapezoid solid/hollow section
                    if (c as CroSec_Trapezoid != null)
                    {
                        // The trapezoid test sits inside the box branch, so only a trapezoid that
                        // is also a CroSec_Box reaches it. Upper width 0.16, lower width 0.25 and
                        // height 0.30 give 'SB 160/250/300'.
                        CroSec_Trapezoid t = (CroSec_Trapezoid) c;
                        //SB 16/25/30/50
                        string_to_append = "SB " +
                                           t.uf_width*1000 + "/" +
                                           t.lf_width*1000 + "/" +
                                           t._height*1000;
                    }
                    else
                    {
                        // The third field is the height minus the upper flange thickness, and the
                        // upper width appears twice. Width 0.15, flange thicknesses 0.02, height
                        // 0.3 and lower width 0.1 give 'HR 150/20/280/20/150/100'.
                        CroSec_Box b = c as CroSec_Box;
                        // HR150/20/0/20/300/100
                        string_to_append = "HR " +
                                           b.uf_width*1000 + "/" +
                                           b.uf_thick*1000 + "/" +
                                           (b._height - b.uf_thick)*1000 + "/" +
                                           b.lf_thick*1000 + "/" +
                                           b.uf_width*1000 + "/" +
                                           b.lf_width*1000;
                    }
                }

                // pipe type section
                else if (c as CroSec_Circle != null)
                {
                    // The first field is getHeight() and the second the wall thickness, both times
                    // 1000.
                    String RP = this._language == Language.german ? "Rohr" : "Pipe";
                    // RP406.4/20;;;Fachwerkgurt
                    string_to_append = RP + " " +
                                       ((CroSec_Circle) c).getHeight()*1000 + "/" +
                                       ((CroSec_Circle) c).thick*1000;
                }

                // I-type section
                else if (c as CroSec_I != null)
                {
                    // Begin: IU225/150/15/7.5/150/15/0/0'63,225/150/15/7.5/150/15/0/0"
                    // 0 = End: IU300/150/15/7.5/150/15/0/0'77,300/150/15/7.5/150/15/0/0
                    string_to_append = "IU " +
                                       c._height*1000 + "/" +
                                       (c as CroSec_I).uf_width*1000 + "/" +
                                       (c as CroSec_I).uf_thick*1000 + "/" +
                                       (c as CroSec_I).w_thick*1000 + "/" +
                                       (c as CroSec_I).lf_width*1000 + "/" +
                                       (c as CroSec_I).lf_thick*1000 + "/0/0'," +
                                       c._height*1000;
                }
                else
                {
                    // A beam section of any other type is logged and returns -1 without writing a
                    // row or taking a number.
                    logErrorMsg("Could not export cross-section of type " + c.GetType() + ".");
                    return -1;
                }
            }
            else if (c as CroSec_Spring != null)
            {
                logErrorMsg("Can not export springs to DStV-format.");
                return -1;
            }
            else
            {
                logErrorMsg("Could not export cross section of type " + c.GetType() + ".");
                return -1;
            }

            // The material column is the one-based index of the section's material in the model.
            _crosecs.AppendLine(string.Empty +
                                (model.material_ind(c.material) + 1) + "; " +
                                string_to_append);
            // n is the count before insertion, so the first written section is 0 and the next is
            // 1.
            _crosec_num[c] = n;
            return n;
        }

        protected void addElement(string type, string id, List<int> vi, double alpha, int cr_num,
            List<int> hinge_nums)
        {
            // The columns are type, begin node, end node, rotation, the same section number for
            // begin and end, begin hinge, end hinge, part number 0, an empty field, and the
            // element id in the comments column.
            _elements.AppendLine(type + ";" +
                                 vi[0] + ";" +
                                 vi[1] + ";" +
                                 alpha + ";" +
                                 cr_num + ";" +
                                 cr_num + ";" +
                                 hinge_nums[0] + ";" +
                                 hinge_nums[1] + ";0;;" +
                                 id);
        }

        protected List<int> addJoint(Joint joint)
        {
            List<int> hinge_nums = new List<int>();

            // A null joint gives hinge numbers 0 and 0 and adds no hinge rows.
            if (joint == null)
            {
                hinge_nums.Add(0);
                hinge_nums.Add(0);
                return hinge_nums;
            }

            // i = 0 and i = 1 are the two element ends, and each end's condition list is looked up
            // and numbered on its own.
            for (int i = 0; i < 2; i++)
            {
                int num;
                if (!_joints_num.TryGetValue(joint.condition(i), out num))
                {
                    string entry = "&Local";
                    // A fixed flag adds '; +' and a free one adds ';'. Conditions (false, false,
                    // false, false, false, true) give '&Local;;;;;; +'.
                    foreach (bool b in joint.condition(i))
                    {
                        if (b) entry += "; +";
                        else entry += ";";
                    }

                    _hinges.AppendLine(entry);

                    // Hinge numbers count from 1 in order of first appearance, leaving 0 for an
                    // element without a hinge.
                    num = _joints_num.Count + 1;
                    _joints_num[joint.condition(i)] = num;
                }

                hinge_nums.Add(num);
            }

            return hinge_nums;
        }

        /// <summary>
        /// Collects one load case's rows. buildLoadCase sets header, buildPointLoad fills
        /// _nodalforces, and buildSupport fills _nodaltrans and _nodalrots.
        /// </summary>
        protected class LoadCase
        {
            public StringBuilder _elemloads = new StringBuilder();
            public StringBuilder _nodalforces = new StringBuilder();
            public StringBuilder _nodalrots = new StringBuilder();
            public StringBuilder _nodaltrans = new StringBuilder();
            public string header = string.Empty;

            /// <summary>
            /// Emits the header and then the four tables in a fixed order, each followed by a blank
            /// line.
            /// </summary>
            public string product()
            {
                StringBuilder product = new StringBuilder();

                product.AppendLine(header);

                product.AppendLine("Nodal Forces:");
                product.AppendLine("Nodes; P-X[kN]; P-Y[kN]; P-Z[kN]");
                product.AppendLine(_nodalforces.ToString());

                product.AppendLine("Element Loads:");
                product.AppendLine("Elements; Load-Type; Load Dir; P-1[kN/m]; P-2[kN/m]; A[m]; B[m]");
                product.AppendLine(_elemloads.ToString());

                product.AppendLine("Imposed Displacements:");
                product.AppendLine("Support Nodes; d-X[m]; d-Y[m]; d-Z[m]");
                product.AppendLine(_nodaltrans.ToString());

                product.AppendLine("Imposed Rotations:");
                product.AppendLine("Support Nodes; Phi-X[rad]; Phi-Y[rad]; Phi-Z[rad]");
                product.AppendLine(_nodalrots.ToString());

                return product.ToString();
            }
        }
    };
}
