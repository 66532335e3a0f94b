/*
 * Holds one structural model as plain lists (nodes, elements, loads, point masses, supports,
 * materials, cross sections, gravities) and converts it into a native feb.Model through
 * buildFEModel, which also records baseline counts and shell meshes. Results flow back in two
 * ways: fe2model copies node positions and any finite elements created after the build into new
 * Node and ModelElement objects, and updateDeformation moves a second model's feb nodes by
 * per-load-case displacement factors. setLoadCaseFactors derives those factors from the visible
 * load case, and preview draws the model in Grasshopper. Several members dereference _febmodel
 * directly, so buildFEModel or the febmodel setter must come first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Nodes;
using Quadaria.Materials;
using Quadaria.Elements;
using Quadaria.Loads;
using Quadaria.Supports;
using Quadaria.CrossSections;
using System.Runtime.Serialization;
using Rhino.Geometry;
using Quadaria.Collections;
using Quadaria.Utilities;
using Quadaria.Algorithms;
using System.Diagnostics;
using Grasshopper.Kernel;
using System.Drawing;

#region CLASS Model
namespace Quadaria.Models
{
    /// <summary>
    /// Clone is shallow, so models created from each other share lists until one of the clone
    /// methods gives a model its own copies. The three native factor vectors are not serializable
    /// themselves and travel through _serializable_loadFactors instead.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Model : ICloneable
    {
        /// <summary>
        /// Index 0 is used both in the materials list and in the feb material table, so the first
        /// FemMaterial added in buildFEModel must be the inactive one; toString leaves it out of
        /// the material count.
        /// </summary>
        public const int INACTIVE_MATERIAL_INDEX   = 0;
        [DataMember]
        public List<Node> nodes;
        [DataMember]
        public List<ModelElement> elems;
        [DataMember]
        public List<PointLoad> ploads;
        [DataMember]
        public List<PointMass> pmass;
        [DataMember]
        public List<MeshLoad> mloads;
        [DataMember]
        public List<ElementLoad> eloads;
        [DataMember]
        public Dictionary<int, GravityLoad> gravities;
        [DataMember]
        public List<Support> supports;
        [DataMember]
        public List<ElemSet> beamsets;
        [DataMember]
        public List<FemMaterial> materials;
        [DataMember]
        public List<CroSec> crosecs;
        [DataMember]
        public List<CroSec_Joint> joints;
        /// <summary>
        /// -1 means no length has been computed yet; characteristicLength fills this cache on its
        /// first successful computation.
        /// </summary>
        [DataMember]
        private double _char_length = -1;
        /// <summary>
        /// Resolves lists of string ids to indices into elems; elementsByID depends on those
        /// indices staying in step with the elems list.
        /// </summary>
        [DataMember]
        private ItemSelector _elem_id2elem_ind;
        /// <summary>
        /// Translates between string ids and integer id numbers; createFemBeam uses it to recover
        /// the ids of a prototype beam.
        /// </summary>
        [DataMember]
        private IdManager _id_map;
        /// <summary>
        /// Not serialized, so after deserialization this is null until buildFEModel runs or the
        /// febmodel setter assigns a model.
        /// </summary>
        [NonSerialized]
        private feb.Model _febmodel;
        /// <summary>
        /// Number of finite elements right after buildFEModel; fe2model treats every feb element at
        /// or above this index as newly created.
        /// </summary>
        [NonSerialized]
        public uint number_of_created_finite_elements = 0;
        /// <summary>
        /// Filled only in buildFEModel with the mesh of each ModelShell; closestPoint searches
        /// these meshes.
        /// </summary>
        [NonSerialized]
        private List<Mesh> _meshes;
        /// <summary>
        /// Set by femodelWasMapped and cleared at the end of fe2model, so one mapping is
        /// transferred back at most once.
        /// </summary>
        [NonSerialized]
        private bool _febmodel_was_mapped = false;
        [DataMember]
        public ModelDisp dp = new ModelDisp();
        /// <summary>
        /// Number of load cases; buildFEModel only lets it grow, while clearLoads resets it to
        /// zero.
        /// </summary>
        [DataMember]
        private int _numLC;
        /// <summary>
        /// Cache for maxAbsLoad; zero means not yet computed, and clearLoads resets it because the
        /// loads it was derived from are gone.
        /// </summary>
        [DataMember]
        private double _max_abs_pload = 0;
        /// <summary>
        /// Written together with maxEpsX by minmaxEpsX, which also sets minmaxEpsX_isValid.
        /// </summary>
        [DataMember]
        public double minEpsX;
        [DataMember]
        public double maxEpsX;

        /// <summary>
        /// True, if minEps and maxEps contain valid values.
        /// </summary>
        [DataMember]
        public bool minmaxEpsX_isValid = false;
        [DataMember]
        public double maxDisp = -1;
        /// <summary>
        /// One factor per load case, initialised to 1 by initLoadCaseFactors and replaced by
        /// setLoadCaseFactors.
        /// </summary>
        [NonSerialized]
        protected feb.VectReal _loadCaseFacs;
        public feb.VectReal loadCaseFacs {
            get { return _loadCaseFacs; }
        }
        /// <summary>
        /// Per-load-case weights for superimposing states; setLoadCaseFactors zeroes every entry
        /// except the visible case when one is selected.
        /// </summary>
        [NonSerialized]
        protected feb.VectReal _superimpFacsStates;
        public feb.VectReal superimpFacsStates {
            get { return _superimpFacsStates; }
            set { _superimpFacsStates = value; }
        }
        [NonSerialized]
        protected feb.VectReal _superimpFacsDisplacements;
        public feb.VectReal superimpFacsDisplacements {
            get { return _superimpFacsDisplacements; }
        }

        /// <summary>
        /// Exists only while serializing or deserializing; it holds the three factor vectors as
        /// plain lists in a fixed order: load case factors, state factors, displacement factors.
        /// </summary>
        [DataMember]
        private List<List<double>> _serializable_loadFactors;

        public ItemSelector element_selector
        {
            get
            {
                return _elem_id2elem_ind;
            }
        }
        /// <summary>
        /// a reference to the fe model
        /// </summary>
        public feb.Model febmodel 
        {
            get { return _febmodel; }
            set { _febmodel = value; }
        }

        /// <summary>
        /// Same two conditions that fitForCalculationMsg reports on; elements and supports must
        /// both be non-empty.
        /// </summary>
        public bool fitForCalculation()
        {
            return (elems.Count > 0 && supports.Count > 0);
        }

        /// <summary>
        /// Checks elements before supports, so a model lacking both reports only the missing
        /// elements; an empty string means the model passed both checks.
        /// </summary>
        public string fitForCalculationMsg()
        {
            if (elems.Count == 0)
            {
                return "Model can not be calculated: there are no elements.";
            }
            if (supports.Count == 0)
            {
                return "Model can not be calculated: there are no supports.";
            }
            return "";
        }
        
        /// <summary>
        /// After a new FEM was mapped with this._febmodel, tell this->fe2model of this.  
        /// </summary>
        public void femodelWasMapped()
        {
            // Must be called before fe2model, which returns immediately unless this flag is set.
            _febmodel_was_mapped = true;
        }
        /// <summary>
        /// The order in which the three lists are added is the order afterDeserialization reads
        /// them back by index 0, 1 and 2; the two methods must change together.
        /// </summary>
        [OnSerializing()]
        private void prepareForSerialization(StreamingContext sc)
        {
            _serializable_loadFactors = new List<List<double>>();
            _serializable_loadFactors.Add(Quadaria.Utilities.Utils.VectReal(_loadCaseFacs));
            _serializable_loadFactors.Add(Quadaria.Utilities.Utils.VectReal(_superimpFacsStates));
            _serializable_loadFactors.Add(Quadaria.Utilities.Utils.VectReal(_superimpFacsDisplacements));
        }

        [OnSerialized()]
        private void cleanupAfterSerialization(StreamingContext sc)
        {
            // Drops the temporary lists once writing is done, so they do not stay alive beside the
            // native vectors.
            _serializable_loadFactors = null;
        }

        [OnDeserialized()]
        private void afterDeserialization(StreamingContext sc)
        {
            // Rebuilds the native vectors from the serialized lists; a stream without this member
            // would make the indexing here fail.
            _loadCaseFacs = Quadaria.Utilities.Utils.VectReal(this._serializable_loadFactors[0]);
            _superimpFacsStates = Quadaria.Utilities.Utils.VectReal(this._serializable_loadFactors[1]);
            _superimpFacsDisplacements = Quadaria.Utilities.Utils.VectReal(this._serializable_loadFactors[2]);
            _serializable_loadFactors = null;
        }
        /// <summary>
        /// Only nodes, elems, the element selector and gravities are created; the load, support,
        /// material and cross-section lists stay null until assigned.
        /// </summary>
        public Model()
        {
            nodes = new List<Node>();
            elems = new List<ModelElement>();
            _elem_id2elem_ind = new ItemSelector();
            gravities = new Dictionary<int, GravityLoad>();
            
        }

        /// <summary>
        /// The lists and maps are stored as given, not copied, so the caller and this model share
        /// them.
        /// </summary>
        public Model(List<Node> _vertices, List<FemMaterial> _materials, List<CroSec> _crosecs, List<ModelElement> _elems, List<PointLoad> _point_loads,
            List<PointMass> _point_masses, List<MeshLoad> _mesh_loads, List<ElementLoad> _element_loads, List<Support> _supports, List<ElemSet> bsets,
            Dictionary<int, GravityLoad> g, ItemSelector elem_id2elem_ind, IdManager id_map, int numLC)
        {
            ploads              = _point_loads;
            pmass               = _point_masses;
            mloads              = _mesh_loads;
            eloads              = _element_loads;
            elems               = _elems;
            nodes               = _vertices;
            supports            = _supports;
            beamsets            = bsets;
            gravities           = g;
            materials           = _materials;
            crosecs             = _crosecs;
            _numLC              = numLC;
            _elem_id2elem_ind   = elem_id2elem_ind;
            _id_map             = id_map;
            _febmodel           = null;
            // Must follow the assignment of _numLC because it sizes the factor vectors from numLC.
            initLoadCaseFactors();
        }

        /// <summary>
        /// Reports false until a feb model exists, then defers to it; updateDeformation returns
        /// early on false.
        /// </summary>
        public bool displacementsReady()
        {
            if (_febmodel == null)
            {
                return false;
            }
            return _febmodel.displacementsReady();
        }

        /// <summary>
        /// Same null guard as displacementsReady; preview only draws reaction forces when this
        /// returns true.
        /// </summary>
        public bool forcesReady()
        {
            if (_febmodel == null)
            {
                return false;
            }
            return _febmodel.memberForcesReady();
        }

        /// <summary>
        /// Replaces the current feb model with a deep copy; setting swigCMemOwn to true makes the
        /// C# wrapper responsible for freeing the copied native object. Requires a built feb model.
        /// </summary>
        public void deepCloneFEModel()
        {
            _febmodel = (feb.Model) _febmodel.deepclone();
            _febmodel.swigCMemOwn = true;
        }

        /// <summary>
        /// MemberwiseClone shares every list and the feb model with the original; only the display
        /// settings are copied, and all three views are switched off in the copy.
        /// </summary>
        public object Clone()
        {
            Model m = (Model)this.MemberwiseClone();
            m.dp = (ModelDisp)this.dp.Clone();
            m.dp.modelView = false;
            m.dp.shellView = false;
            m.dp.beamView = false;
            return m;
        }

        /// <summary>
        /// Appends numLC entries to each vector: 1.0 for load case and state factors, 0.0 for
        /// displacement factors. With numLC = 2 this gives load case factors 1, 1 and displacement
        /// factors 0, 0, so nothing deforms until setLoadCaseFactors runs.
        /// </summary>
        public void initLoadCaseFactors()
        {
            _loadCaseFacs = new feb.VectReal(numLC);
            _superimpFacsStates = new feb.VectReal(numLC);
            _superimpFacsDisplacements = new feb.VectReal(numLC);
            for (int i = 0; i < numLC; ++i)
            {
                _loadCaseFacs.Add(1.0);
                _superimpFacsStates.Add(1.0);
                _superimpFacsDisplacements.Add(0.0);
            }
        }

        /// <summary>
        /// A negative visibleLoadCase superimposes all load cases; otherwise only the visible one
        /// keeps its factor. Example with factors 1 and 0.5 and dispScale 10: with visibleLoadCase
        /// -1, states are 1, 0.5 and displacements 10, 5; with visibleLoadCase 1, states are 0, 0.5
        /// and displacements 0, 5.
        /// </summary>
        public void setLoadCaseFactors(List<double> loadCaseFactors)
        {
            _loadCaseFacs = new feb.VectReal(loadCaseFactors);
            
            if (dp.basic.visibleLoadCase < 0)
            {
                // all states are super-imposed
                _superimpFacsStates = new feb.VectReal(loadCaseFactors);
                _superimpFacsDisplacements = new feb.VectReal();

                // Each displacement factor is the load case factor scaled by the display scale, so
                // dispScale enlarges the drawn deformation without changing the states.
                foreach (double lcf in (feb.VectReal) _loadCaseFacs) {
                    double lcf_double = (double) lcf;
                    _superimpFacsDisplacements.Add(lcf_double * dp.basic.dispScale);
                }
            }
            else
            {
                // Both vectors are first filled with one zero per load case so that the visible
                // index exists; visibleLoadCase must therefore be smaller than the number of
                // factors passed in.
                _superimpFacsStates = new feb.VectReal();
                _superimpFacsDisplacements = new feb.VectReal();

                /* There is a load case visible...
                  the remaining load case factors must equal zero...
                 */
                foreach (double lcf in (feb.VectReal)_loadCaseFacs)
                {
                    _superimpFacsStates.Add(0);
                    _superimpFacsDisplacements.Add(0);
                }
                _superimpFacsStates[dp.basic.visibleLoadCase] = _loadCaseFacs[dp.basic.visibleLoadCase]; 
                _superimpFacsDisplacements[dp.basic.visibleLoadCase] = _loadCaseFacs[dp.basic.visibleLoadCase] * dp.basic.dispScale;
            }
        }

        // a ModelElementVisitor visits all beams and shells of a model element by element

        public void visitElements(ModelElementVisitor visitor)
        {
            // Visits elements in list order; each element decides through accept which visitor
            // method applies to it.
            foreach (ModelElement me in elems)
            {
                me.accept(visitor);
            }
        }

        /// <summary>
        /// The returned index is the node index that supports, loads and elements use to refer to
        /// this node.
        /// </summary>
        public int add(Node vertex)
        {
            int pos = this.nodes.Count;
            this.nodes.Add(vertex);
            return pos; // position of the added vertex in the list of model vertices
        }
        /// <summary>
        /// a material assumed by elements, which has been deactivated by a QUADARIA command without ,,kill'' feature
        /// </summary>
        /// <returns>feb.Material of the inactive_fem_material</returns>
        public feb.Material inactive_fe_material()
        {
            // Reads from the feb model, so it can only be used after buildFEModel.
            return febmodel.material(Model.INACTIVE_MATERIAL_INDEX);
        }
        /// <summary>
        /// a material assumed by elements, which has been deactivated by a QUADARIA command without ,,kill'' feature
        /// </summary>
        /// <returns></returns>
        public FemMaterial inactive_material()
        {
            return materials[Model.INACTIVE_MATERIAL_INDEX];
        }

        /// <summary>
        /// Inactive elements contribute no mass, but every point mass is counted whatever the state
        /// of its node.
        /// </summary>
        public double mass()
        {
            double mass_ = 0.0;
            foreach (ModelElement me in this.elems)
            {
                if (me.is_active)
                {
                    mass_ += me.mass(this.nodes);
                }
            }
            foreach (PointMass pm in this.pmass)
            {
                mass_ += pm.mass();
            }
            return mass_;
        }

        /// <summary>
        /// The centre of gravity is the mass-weighted average: masses 2 at x = 0 and 6 at x = 4
        /// give (0 + 24) / 8 = 3. With zero total mass the division is skipped and cog stays at the
        /// origin.
        /// </summary>
        public void massAndCOG(Model model, out double mass, out Point3d cog)
        {
            mass = 0.0;
            cog = new Point3d();
            
            foreach (ModelElement me in this.elems)
            {
                if (me.is_active)
                {
                    double m = me.mass(this.nodes);
                    mass += m;
                    // Element centres come from the model passed in, while element masses and
                    // point-mass positions come from this model's nodes.
                    cog += m * me.cog(model);
                }
            }
            foreach (PointMass pm in this.pmass)
            {
                mass += pm.mass();
                cog += pm.mass() * this.nodes[pm.node_ind].pos;
            }
            if(mass != 0) cog /= mass;
        }

        /// <summary>
        /// Each node is copied together with its positions, so moving nodes afterwards leaves
        /// models that shared the old list unchanged.
        /// </summary>
        public void cloneVertexPosition()
        {
            List<Node> cloned_vertices = new List<Node>(this.nodes.Count);
            foreach (Node v in this.nodes)
            {
                Node w = new Node(v);
                w.pos = new Point3d(v.pos);
                w.pos_disp = new Point3d(v.pos_disp);
                cloned_vertices.Add(w);
            }
            nodes = cloned_vertices;
        }

        /// <summary>
        /// Gives this model its own element objects; clearLoads depends on this so that clearing
        /// element loads does not reach elements shared with another model.
        /// </summary>
        public void cloneElements()
        {
            List<ModelElement> cloned_elements = 
                new List<ModelElement>(this.elems.Count);
            foreach (ModelElement me in this.elems)
            {
                ModelElement cloned_me = (ModelElement) me.Clone();
                cloned_elements.Add(cloned_me);
            }
            this.elems = cloned_elements;
        }

        /// <summary>
        /// Same purpose as cloneVertexPosition but uses Node.Clone for the copy.
        /// </summary>
        public void cloneNodes()
        {
            List<Node> newVertices
                = new List<Node>(this.nodes.Count);
            
            foreach (Node node in this.nodes)
            {
                Node cloned_node = (Node) node.Clone();
                newVertices.Add(cloned_node);
            }
            this.nodes = newVertices;
        }
        /// <summary>
        /// point loads are subject to augment and shrink operations during the kangarooSolver operations
        /// </summary>
        public void clonePointLoads()
        {
            List<PointLoad> cloned_point_loads = 
                new List<PointLoad>(this.ploads.Count);
            foreach (PointLoad pl in this.ploads)
            {
                PointLoad cloned_pl = new PointLoad(pl);
                cloned_pl.force = new Vector3d(pl.force);
                cloned_point_loads.Add(cloned_pl);
            }
            this.ploads = cloned_point_loads;
        }

        /// <summary>
        /// A cached non-zero value is returned directly; otherwise the largest magnitude over
        /// point, element and mesh loads is found. If every load is zero, 1.0 is returned without
        /// caching, so the scan repeats on every call. Example: point loads 3 and 8 with an element
        /// load 5 give 8.
        /// </summary>
        public double maxAbsLoad()
        {
            if (_max_abs_pload != 0.0)
            {
                return _max_abs_pload;
            }
            foreach (PointLoad pl in this.ploads)
            {
                _max_abs_pload = Math.Max(_max_abs_pload, pl.maxAbsLoad());
            }
            foreach (ElementLoad el in this.eloads)
            {
                _max_abs_pload = Math.Max(_max_abs_pload, el.maxAbsLoad());
            }
            foreach (MeshLoad ml in this.mloads)
            {
                _max_abs_pload = Math.Max(_max_abs_pload, ml.maxAbsLoad());
            }

            if (_max_abs_pload == 0.0)
            {
                return 1.0;
            }
            return _max_abs_pload;
        }
        // this is called from ModelReducer::removeDuplicatedLoads()
        public void clearLoads()
        {
            this.ploads = new List<PointLoad>();
            this.mloads = new List<MeshLoad>();
            this.eloads = new List<ElementLoad>();
            this.gravities = new Dictionary<int, GravityLoad>();
            _max_abs_pload = 0.0;
            this._numLC = 0;
            // Elements are cloned before their loads are cleared so that models sharing the
            // element objects keep their loads.
            this.cloneElements();

            foreach (ModelElement me in this.elems)
            {
                me.clearLoads();
            }
        }
        /// <summary>
        /// The result is the diagonal of the axis-aligned box around all node positions, e.g. nodes
        /// at (0,0,0) and (3,4,0) give 5. An empty model or a zero-size box returns 1.0 without
        /// caching; otherwise the value is cached in _char_length.
        /// </summary>
        public double characteristicLength()
        {
            double size;

            if (_char_length != -1)
            {
                return _char_length;
            }

            if (this.nodes.Count == 0) {  // this allows a unit test to run
                return 1.0;
            }

	        Vector3d minXYZ = new Vector3d(this.nodes[0].pos);
	        Vector3d maxXYZ = new Vector3d(this.nodes[0].pos);

            for (int i = 1; i < this.nodes.Count; i ++) 
            {
		        Point3d p = this.nodes[i].pos;
		        minXYZ.X = Math.Min( minXYZ[0], p.X );
		        minXYZ.Y = Math.Min( minXYZ[1], p.Y );
		        minXYZ.Z = Math.Min( minXYZ[2], p.Z );
		        maxXYZ.X    = Math.Max( maxXYZ[0], p.X );
		        maxXYZ.Y    = Math.Max( maxXYZ[1], p.Y );
		        maxXYZ.Z    = Math.Max( maxXYZ[2], p.Z );
	        }

	        size = (maxXYZ-minXYZ).Length;
	        if (size == 0) return 1.0;
	        _char_length = size;
	        return _char_length;
        }

        /// <summary>
        /// Read-only view of _numLC; use setNumberOfLoadcases or syncNumberOfLoadcases to change it
        /// in step with the feb model.
        /// </summary>
        public int numLC
        {
            get { return _numLC; }
	    }

        /// <summary>
        /// the purpose of this.numLC is to keep everything ready for that start_gui will rebuild the feb.Model with
        /// some more load cases...
        /// </summary>
        /// <param name="numLC"></param>
        public void setNumberOfLoadcases(int numLC)
        {
            _numLC = numLC;
            _febmodel.lcNum((uint)_numLC);
        }

        /// <summary>
        /// Opposite direction to setNumberOfLoadcases: the feb model's count overwrites the stored
        /// one.
        /// </summary>
        public void syncNumberOfLoadcases()
        {
            _numLC = (int)_febmodel.lcNum();
        }

        /// <summary>
        /// Shell arrows are drawn on their own; after that either beam cross-section numbers or the
        /// model view annotations are drawn, never both, since the model view is the else branch.
        /// </summary>
        public void preview(Grasshopper.Kernel.IGH_PreviewArgs args, bool selected)
        {
            const int MODEL_LAYER_ANNOTATION_OFFSET = 20;
            // Offset in screen units for load annotations; the INI setting overrides the default
            // of 20.
            int annotation_offset = INIReader.Instance().asInt("annotation_offset", MODEL_LAYER_ANNOTATION_OFFSET);

            if (this.dp.shellView)
            { // display principal stresses and directions as red and green arrows
                if (this.dp.shell.epsPrinc || this.dp.shell.sigPrinc)
                {
                    List<Point3d> samplePoints = new List<Point3d>();
                    List<Vector3d> directions1 = new List<Vector3d>();
                    List<Vector3d> directions2 = new List<Vector3d>();
                    // The three lists are filled in parallel, so index i of each belongs to the
                    // same sample point.
                    this.dp.collectPrincStress(this, samplePoints, directions1, directions2);

                    for (int i = 0; i < samplePoints.Count; ++i)
                    {
                        Line l1 = new Line(samplePoints[i], samplePoints[i] + directions1[i] * this.dp.shell.localAxisScale);
                        Line l2 = new Line(samplePoints[i], samplePoints[i] + directions2[i] * this.dp.shell.localAxisScale);
                        args.Display.DrawArrow(l1, System.Drawing.Color.Red);
                        args.Display.DrawArrow(l2, System.Drawing.Color.Green);
                    }
                }
            }
            if (this.dp.beamView && this.dp.beam.displayCroSecForcesNumbers)
            {
                // elemstates is filled with the same visible-and-active filter as the drawing loop
                // below; the counter ie relies on that, so the two filters must change together.
                List<ElementStates> elemstates = new List<ElementStates>(this.elems.Count);
                double cross_section_forces_max = 0.0;
                foreach (ModelElement me in this.elems)
                {
                    if (me.is_visible && me.is_active)
                    {
                        ElementStates element_states = me.getElementStates(this, this.dp.basic.visibleLoadCase);
                        elemstates.Add(element_states);
                        // The running maximum is passed in and returned, so after the loop it is
                        // the largest cross-section force over all drawn elements.
                        cross_section_forces_max = me.maxCroSecForceOutput(this, cross_section_forces_max, element_states);
                    }
                } // for each model element

                // The largest force decides the scale so the biggest value maps to the
                // characteristic length; forces that are all zero get no offset.
                double nfScale = cross_section_forces_max == 0 ? 0 : this.characteristicLength() / cross_section_forces_max;
                
                {
                    int ie = 0;
                    foreach (ModelElement me in this.elems)
                    {
                        if (me.is_visible && me.is_active)
                        {
                            me.drawCrosecForceNumbers(this, args, nfScale, elemstates[ie++]);
                        }
                    }                    
                }
            }
            else if (this.dp.modelView)
            {
                Rhino.Display.RhinoViewport gh_viewport = args.Viewport;

	            // World-to-screen transform used to place 2D text and annotations beside their 3D
	            // anchors.
	            Rhino.Geometry.Transform gh_viewport_xform = gh_viewport.GetTransform(Rhino.DocObjects.CoordinateSystem.World, Rhino.DocObjects.CoordinateSystem.Screen);
	
                int visible_load_case = this.dp.basic.visibleLoadCase;    
	            if (this.dp.basic.displayEccent) {
	                foreach(ModelElement me in this.elems)
	                {
	                    me.drawEccentricities(args, visible_load_case, this);
	                }
                }
                if (this.dp.basic.displaySupport) {
	                foreach(Support sp in this.supports)
	                {
                        sp.preview(args, this.nodes, this.dp.basic.supportScale, visible_load_case);
	                }
                }
                if (this.dp.basic.displayJoints) {
	                foreach(ModelElement me in this.elems)
	                {
                        me.drawJoints(args, visible_load_case, this, gh_viewport_xform, this.dp.basic.jointsScale);
	                }
                }

                if (this.dp.basic.displayLocalAxes) {
	                foreach(ModelElement me in this.elems)
	                {
                        me.drawLocalCoordinateSystem(args, visible_load_case, this, this.dp.basic.localAxisScale);
	                }
                }
	            // Scales loads so the largest one is drawn about as long as the model: a
	            // characteristic length of 10 and a maximum load of 50 give 0.2. maxAbsLoad
	            // returns 1.0 for a load-free model, which keeps the divisor non-zero.
	            double loadPreviewScale = this.characteristicLength()/this.maxAbsLoad();

                // Reactions need computed member forces, so they are skipped until forcesReady
                // reports true.
                if (this.dp.basic.displayReact && forcesReady()) 
                    {
                        // The reaction scale is the user factor times the same length-to-load
                        // ratio used for load arrows, so reactions and loads are drawn to a
                        // comparable scale.
                        double reactScale = this.dp.basic.reactScale*loadPreviewScale;
                        string number_format = INIReader.Instance().asString("crosec_number_fmt", "{0:f}");
				
                        foreach(Support sp in this.supports)
				        {
                            sp.drawReactionForces(args, this.dp.basic.visibleLoadCase, reactScale, this,
                                true /* gl_select_names */
				                , number_format);
				        }
			        }

                if (this.dp.basic.displayLoad)
                {
                    // Point loads, point masses and element loads all share this scale and number
                    // format.
                    double loadArrowScale = this.dp.basic.loadScale * loadPreviewScale;
                    string number_format = INIReader.Instance().asString("load_number_fmt", "{0:f}");

                    foreach (PointLoad pl in this.ploads)
                    {
                        pl.preview(args, this.nodes, visible_load_case, loadArrowScale, this.dp.basic.displayLoadNums
                                                , number_format
                            , gh_viewport_xform
                                                , annotation_offset);
                    }

                    foreach (PointMass pm in this.pmass)
                    {
                        pm.preview(args, this.nodes, visible_load_case, loadArrowScale, this.dp.basic.displayLoadNums
                                                , number_format
                            , gh_viewport_xform
                                                , annotation_offset);
                    }
                    foreach (ModelElement me in this.elems)
                    {
                        me.drawLoads(args, this, visible_load_case,
                            loadArrowScale,
                            this.dp.basic.displayLoadNums
                            , number_format
                            ,gh_viewport_xform
                            , annotation_offset);
                    }
                }


                // Labels are node list indices drawn at the displaced position; the offset is
                // added to the screen Y coordinate.
                if (this.dp.basic.displayNodeTags) {
	                 // display vertices
	                int vertex_text_height = INIReader.Instance().asInt("node_text_height", 20);
	                int vertex_text_offset = INIReader.Instance().asInt("node_text_offset", 20);
	                Color vertex_text_color = INIReader.Instance().asColor("node_text_color", Color.Black);

			        // Only visible nodes get a label, but the label text is still the index in the
			        // full node list.
			        for (int i=0; i < this.nodes.Count; ++i) {
				        if (this.nodes[i].is_visible) {
					        Point3d pt = this.nodes[i].pos_disp;
					        pt.Transform(gh_viewport_xform);
					        args.Display.Draw2dText(""+i, vertex_text_color, new Point2d(pt.X, pt.Y + vertex_text_offset), true, vertex_text_height);
				        }
			        }
                }

                // Uses the element's own drawId, unlike displayElemTags below, which prints list
                // indices.
                if (this.dp.basic.displayElemID) {
                    Rhino.Geometry.Transform xformScreen = args.Viewport.GetTransform(Rhino.DocObjects.CoordinateSystem.World, Rhino.DocObjects.CoordinateSystem.Screen);
        
                    int eltag_text_height = INIReader.Instance().asInt("elemID_text_height", 20);
                    int eltag_text_offset = INIReader.Instance().asInt("elemID_text_offset", 20);
        
                    Color eltag_text_color = INIReader.Instance().asColor("elemID_text_color", Color.Black);

			        foreach (ModelElement me in this.elems) {
				        if (me.is_visible)
					        me.drawId(
						        args, this, visible_load_case,xformScreen,eltag_text_height,eltag_text_offset,eltag_text_color);
			        }
                }

                // Draws the element list index at the displaced midpoint; the offset is subtracted
                // from Y, so the default of -20 moves the label 20 units down the screen's Y axis.
                if (this.dp.basic.displayElemTags) {
                    Rhino.Geometry.Transform xformScreen = args.Viewport.GetTransform(Rhino.DocObjects.CoordinateSystem.World, Rhino.DocObjects.CoordinateSystem.Screen);
        
                    int eltag_text_height = INIReader.Instance().asInt("elemID_text_height", 20);
                    int eltag_text_offset = INIReader.Instance().asInt("elemID_text_offset", -20);
					
                    Color eltag_text_color = INIReader.Instance().asColor("elemID_text_color", Color.Black);
			        for (int ie=0; ie < this.elems.Count; ++ie) {
				        if (this.elems[ie].is_visible) {
					        Point3d mdpt = this.elems[ie].midpoint_disp(this,visible_load_case);
                            mdpt.Transform(xformScreen);
                            args.Display.Draw2dText("" + ie, eltag_text_color, new Point2d(mdpt.X, mdpt.Y - eltag_text_offset), true, eltag_text_height);
				        }
			        }
                }
                    
                // Labels visible elements with their cross-section type through each element's
                // drawCSType.
                if (this.dp.basic.displayCSType) {
                    Rhino.Geometry.Transform xformScreen = args.Viewport.GetTransform(Rhino.DocObjects.CoordinateSystem.World, Rhino.DocObjects.CoordinateSystem.Screen);
        
                    int cs_text_height = INIReader.Instance().asInt("crosec_text_height", 20);
                    int cs_text_offset = INIReader.Instance().asInt("crosec_text_offset", -20);
        
                    Color cs_text_color = INIReader.Instance().asColor("crosec_text_color", Color.Black);
			        foreach (ModelElement me in this.elems) {
				        if (me.is_visible) {
					        me.drawCSType(args, this, visible_load_case, xformScreen,cs_text_height,cs_text_offset,cs_text_color);
				        }
			        }
                }

                // Labels visible elements with their material type through each element's
                // drawMatType.
                if (this.dp.basic.displayMatType) {
                    Rhino.Geometry.Transform xformScreen = args.Viewport.GetTransform(Rhino.DocObjects.CoordinateSystem.World, Rhino.DocObjects.CoordinateSystem.Screen);
        
                    int mat_text_height = INIReader.Instance().asInt("material_text_height", 20);
                    int mat_text_offset = INIReader.Instance().asInt("material_text_offset", -20);
        
                    Color mat_text_color = INIReader.Instance().asColor("material_text_color", Color.Black);
			        foreach (ModelElement me in this.elems) {
				        if (me.is_visible) {
					        me.drawMatType(args, this, visible_load_case,
							        xformScreen, mat_text_height, mat_text_offset, mat_text_color);
				        }
			        }
                }

                // Values are passed with a kN conversion and the INI number format, so the element
                // can print them in display units.
                if (this.dp.basic.displayNIINums) {
                    UnitsConversionFactory conv = UnitsConversionFactories.Conv();
                    UnitConversion cv_kn = conv.kN();
        
                    Rhino.Geometry.Transform xformScreen = args.Viewport.GetTransform(Rhino.DocObjects.CoordinateSystem.World, Rhino.DocObjects.CoordinateSystem.Screen);
        
                    int nii_text_height = INIReader.Instance().asInt("NII_text_height", 20);
                    int nii_text_offset = INIReader.Instance().asInt("NII__text_offset", -20);
        
                    Color nii_text_color = INIReader.Instance().asColor("NII__text_color", Color.Black);
                    string number_format = INIReader.Instance().asString("NII_number_fmt", "{0:f}");
			        foreach (ModelElement me in this.elems) {
				        if (me.is_visible) {
					        me.drawNIINums(args, this, visible_load_case, 
							        xformScreen, nii_text_height, nii_text_offset,
							        number_format, nii_text_color, cv_kn);
				        }
			        }
                }

		    }
        }


        /*
         * sets this->minEpsX and this->maxEpsX to the minimum and maximum
         * values of epsX in all shells
         */
        public void minmaxEpsX() {
            this.minEpsX = Double.MaxValue;
            this.maxEpsX = Double.MinValue;
            foreach (ModelElement me in this.elems) {
                me.minmaxEpsX(ref this.minEpsX, ref this.maxEpsX, this);
            }

            if (this.minEpsX == Double.MaxValue) this.minEpsX = 0.0;
            if (this.maxEpsX == Double.MinValue) this.maxEpsX = 0.0;
            this.minmaxEpsX_isValid = true;
        }

        public bool IsValid
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Relies on cross sections having been added to the feb model in list order, so list index
        /// icrosec is also the feb cross-section index. A familyID missing from the map makes
        /// TryGetValue set the family to 0.
        /// </summary>
        public void setCroSecGroupIds(Dictionary<string, Int32> family_ids)
        {
            //feb.ElementCroSec cross-sections assignment for individual elements
            for(int icrosec=0; icrosec < this.crosecs.Count; ++icrosec) {
                int familyler = 0;
                family_ids.TryGetValue(this.crosecs[icrosec].familyID, out familyler);
                this.febmodel.elemCroSec((uint)icrosec).family = familyler;
            }
        }


        /// <summary>
        /// Passing 0 as the load case count keeps the current count, because buildFEModel takes the
        /// larger of the two values.
        /// </summary>
        public feb.Model buildFEModel(bool soft_kill)
        {
            int positive_numLC = 0; // default value

            return buildFEModel(positive_numLC, soft_kill);
        }

        /// <summary>
        /// Same as buildFEModel(false) except that soft_kill is true.
        /// </summary>
        public feb.Model buildFEModel()
        {
            return buildFEModel(0, true);
        }

        public feb.Model buildFEModel(int _lc_number)
        {
            return buildFEModel(_lc_number, true);
        }

        /* _numLC is an indicator for load cases, e.g. if Grasshopper passes the number of load cases thats set in GH - starting from 0
         _numLC needs to be invariant in quadaria...
        */
        public feb.Model buildFEModel(int _lc_number, bool soft_kill)
        {
            // The count only grows: a stored count of 3 with 2 passed in stays 3, while 5 passed
            // in raises it to 5.
            this._numLC = Math.Max(_lc_number, this._numLC);

        
            //initialize FEM with model number of load cases
            this._febmodel = new feb.Model(this._numLC);

            /* ********************************************************************* */

            foreach (Node vert in this.nodes)
            {
                // Nodes go in first so that supports, elements, loads and masses can refer to them
                // by index.
                vert.addTo(this._febmodel, this._numLC);
            }
            foreach (Support sup in this.supports)
            {
                sup.addTo(this, this._febmodel);
            }
            foreach(GravityLoad gl in this.gravities.Values)
            {

				// A negative load case applies the gravity to every case; with 3 load cases the
				// loop covers 0 to 2, otherwise only the given case.
				int imin = gl.loadcase < 0 ?0 : gl.loadcase;
				int imax = gl.loadcase < 0 ? this._numLC - 1 : gl.loadcase;
				for (int i = imin; i <= imax; ++i) {
					    this._febmodel.gravity(gl.force.X, gl.force.Y, gl.force.Z, i);
				}
            }
            // Materials are added in list order, so the material at INACTIVE_MATERIAL_INDEX
            // becomes feb material 0.
            foreach (FemMaterial fm in this.materials)
            {
                fm.addTo(this._febmodel);
            }
            foreach (CroSec cs in this.crosecs)
            {
                cs.addDuplicate(this._febmodel);
            }
            this._meshes = new List<Mesh>();
            int modElemNum = 0;
            foreach (ModelElement me in this.elems)
            {
                try
                {
                    // modElemNum is the element's position in elems; failures are rethrown as
                    // ModelException carrying that number.
                    me.addTo(this._febmodel, this._numLC, modElemNum);
                }
                catch (Exception e)
                {
                    throw new ModelException("Element number " + modElemNum + ": " + e.Message);
                }
                modElemNum++;
                // Only shell elements contribute meshes, which closestPoint searches later.
                ModelShell ms = me as ModelShell;
                if (ms != null)
                {
                    _meshes.Add(ms.mesh);
                }
            }
            // When soft_kill is false, inactive model elements are switched off in the feb model
            // through their fe_id.
            if (!soft_kill)
            {
                for (uint ifele = 0; ifele < this._febmodel.numberOfElements(); ++ifele)
                {
                    if (!this.elems[(int)ifele].is_active)
                    {
                        this._febmodel.element(this.elems[(int)ifele].fe_id).setInactive();
                    }
                }
            }
            /* ********************************************************************* */
            this.number_of_created_finite_elements = this._febmodel.numberOfElements();

            foreach (PointLoad pl in this.ploads)
            {
                feb.Load.loadOrientation loadOrient = feb.Load.loadOrientation.@global;
                if (pl.local)
                    loadOrient = feb.Load.loadOrientation.local;
                // Same rule as gravity: a negative load case means the load is added once to every
                // load case.
                int imin = pl.loadcase < 0 ? 0 : pl.loadcase;
                int imax = pl.loadcase < 0 ? this._numLC - 1 : pl.loadcase;
                for (int i = imin; i <= imax; ++i)
                {
                    feb.LoadPoint loadPoint = new feb.LoadPoint(
                        new feb.Vec3d(pl.force.X, pl.force.Y, pl.force.Z),
                        new feb.Vec3d(pl.moment.X, pl.moment.Y, pl.moment.Z),
                        loadOrient);
                    // The wrapper gives up ownership of the native load so that collecting it does
                    // not free an object the feb node now holds.
                    loadPoint.swigCMemOwn = false;
                    this._febmodel.node((uint)pl.node_ind).add(loadPoint, i);
                }
            }

            foreach (PointMass pm in this.pmass)
            {
                this._febmodel.node((uint)pm.node_ind).mass(pm.mass() * .001);
            }

            return this._febmodel;
        }

        /*
         * if this model and _febmodel have been produced by the same executed GH component, tell them about each other.
         */
        public void fe2model()
        {
            if (!_febmodel_was_mapped || _febmodel == null) return;
            // copy updated node positions from feb.Model to Model
            this.nodes = new List<Node>(this.nodes);
            for (int ni = 0; ni < this.nodes.Count; ++ni)
            { // update existing nodes
                feb.Vec3d pos = this.febmodel.node((uint)ni).pos();
                // Each existing node is replaced by a copy before its position is overwritten,
                // because the old Node objects may be shared.
                this.nodes[ni] = new Node(this.nodes[ni]);
                this.nodes[ni].pos.X = pos.x();
                this.nodes[ni].pos.Y = pos.y();
                this.nodes[ni].pos.Z = pos.z();
            }
            // Nodes that exist only in the feb model are appended with their feb index as id.
            for (int ni = this.nodes.Count; ni < this._febmodel.numberOfNodes(); ++ni) {
                // add new nodes
                feb.Vec3d pos = this._febmodel.node((uint)(ni)).pos();
                this.nodes.Add(new Node(ni,
                    new Point3d(pos.x(), pos.y(), pos.z())));
            }

            // beam elements that have been split to form shell elements
            this.elems = new List<ModelElement>(this.elems); // force ptr_array duplication
            // Captured before the loop, so beams appended below are not mistaken for split
            // targets.
            int i_last_elem = this.elems.Count;
            Dictionary<int, bool> i_processed_elem = new Dictionary<int, bool>();
            for (uint ife = this.number_of_created_finite_elements; ife < this._febmodel.numberOfElements(); ++ife) {
                feb.Element fe = this._febmodel.element(ife);
                // A non-negative id_num is the index of the model element the feb element was
                // split from; a negative one marks a clone of an existing feb element.
                int ime = fe.id_num();

                if (ime >= 0) {
                    // the fe is a split element
                    if (ime < i_last_elem) {
                        // A split element produces several feb elements with the same id_num; the
                        // dictionary makes split_elem run only once per source element.
                        if (!i_processed_elem.ContainsKey(ime)) {
                            this.elems[ime].split_elem(ime, this._febmodel, this.elems);
                            i_processed_elem[ime] = true;
                        }
                    }
                    else {
                        Debug.Assert(false, "invalid element number in fe2model()");
                    }
                }
                else {
                    //the fe is a clone of an existing fe. create a clone of the modelbeam.
                    List<int> _node_inds = new List<int>();
                    _node_inds.Add((int)(fe.node(0).ind()));
                    _node_inds.Add((int)(fe.node(1).ind()));
           
                    //create a new modelbeam using prototype cross sec and material                
                    ModelBeam lastElem = this.createFemBeam(-(fe.id_num() + 1), _node_inds);
                    // The new beam's model index is its position at the end of elems, and its feb
                    // index is ife.
                    lastElem.set_fe_and_model_index(elems.Count, ife);
                    this.elems.Add(lastElem);
                }
            }

            // Resetting the flag and the baseline keeps a second call from processing the same
            // elements again.
            this._febmodel_was_mapped = false;
	        this.number_of_created_finite_elements = 
		        this._febmodel.numberOfElements();
        }

        /*
         * uses numLC, this.febmodel and def_model.febmodel to set the 'loadcaseFacs' member of 'def_model'.
         */
        public void updateDeformation(Model def_model)
        {
            if (!displacementsReady())
            {
                return;
            }
            for (int lc = 0; lc < this.numLC; ++lc)
            {
                if (this.superimpFacsDisplacements[lc] != 0.0)
                {
                    def_model.febmodel.updatePosition(
                        this.febmodel,
                        this.superimpFacsDisplacements[lc],
                        lc);
                }
            }
            // Both models get fresh lists, and each changed node is a new copy, so lists shared
            // through Clone are not modified.
            def_model.nodes = new List<Node>(this.nodes);
            this.nodes = new List<Node>(this.nodes);
            for (int ni = 0; ni < this.nodes.Count; ++ni)
            {
                feb.Vec3d pos = def_model.febmodel.node((uint)ni).pos();
                def_model.nodes[ni] = new Node(this.nodes[ni]);
                def_model.nodes[ni].pos.X = pos.x();
                def_model.nodes[ni].pos.Y = pos.y();
                def_model.nodes[ni].pos.Z = pos.z();

                // the node positions for display are updated via the pos_disp member.
                this.nodes[ni] = new Node(this.nodes[ni]);
                // This model keeps its undeformed pos and takes the deformed position only into
                // pos_disp, which preview uses for labels.
                this.nodes[ni].pos_disp = def_model.nodes[ni].pos;
            }
        }

        public List<ModelElement> elementsByID(List<string> ids)
        {
            List<ModelElement> col_group_elems = new List<ModelElement>();
            // Element indices come from the selector, so they must still match the current elems
            // list.
            List<int> col_group = this.element_selector.select(ids);
            foreach (int ie in col_group)
            {
                col_group_elems.Add(this.elems[ie]);
            }
            return col_group_elems;
        }

        /// <summary>
        /// Point3d is a value type, so each transformed point must be written back to the node.
        /// Element, load and support geometry is not touched.
        /// </summary>
        public void Transform(Rhino.Geometry.Transform xform)
        {
            // this method only applies to nodes.
            for (int n = 0; n < this.nodes.Count; ++n)
            {
                Point3d p = this.nodes[n].pos;
                p.Transform(xform);
                this.nodes[n].pos = p;
                p = this.nodes[n].pos_disp;
                p.Transform(xform);
                this.nodes[n].pos_disp = p;
            }
        }

        public BoundingBox BoundingBox
        {
            get
            {
                BoundingBox box = new BoundingBox(0.0, 0.0, 0.0, 5, 5, 5);
                return box;                
            }
        }

        /// <summary>
        /// returns a clone of a prototype ModelBeam which was exposed to grasshopper via DataTree
        /// </summary>
        /// <param name="ind"></param>
        /// <param name="_node_inds"></param>
        /// <returns>a duplicated Quadaria.Elements.ModelBeam, updated during fe2model() routine,
        /// but not yet embedded in a Quadaria.Models.Model</returns>
        public ModelBeam createFemBeam(int ind, List<int> _node_inds)
        {
            List<String> ids = _id_map.id(ind);
            Quadaria.Elements.GrassBeam gbeam;
            // Only a two-node list gives the GrassBeam its end nodes; any other count uses the
            // parameterless constructor.
            if (_node_inds.Count == 2)
                gbeam = new Quadaria.Elements.GrassBeam(_node_inds[0], _node_inds[1]);
            else
            {
                gbeam = new Quadaria.Elements.GrassBeam();
            }
            // The first id recovered for ind becomes the beam's id, so the id map must return at
            // least one id.
            gbeam.id = ids[0];

            Quadaria.Materials.FemMaterial material = this.materials[Quadaria.Models.ModelBuilder.default_material_ind];
            Quadaria.CrossSections.CroSec crosec = this.crosecs[0];

            foreach (Quadaria.Materials.FemMaterial m in this.materials)
            {
                if (m.matchIds(ids))
                {
                    material = m;
                }
            }
            foreach(Quadaria.CrossSections.CroSec c in this.crosecs)
            {
                if (c.matchIds(ids) && c is CroSec_Beam)
                {
                    crosec = c;
                    break;
                }
            }
            var be = new ModelBeam(ind, gbeam, material,
                crosec, _node_inds, this.nodes);
            foreach (ElementLoad el in this.eloads)
            {
                if (el.matchIds(ids)) be.add(el);
            }
            return be;
        }
        /// <summary>
        /// creates a clone of the prototype ModelBeam entry which was exposed via
        /// tree to grasshopper.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ModelBeam createFemBeam(string id)
        {
            return createFemBeam(this._id_map.id_num(id),
                new List<int>());
        }

        public int id_num(String id)
        {
            return this._id_map.id_num(id);
        }

        /// <summary>
        /// returns the point on a model Mesh which is closest to test_point. In addition the Vector3d
        /// normalOnModel is set to the normal on the mesh face which contains pointOnModel.
        /// </summary>
        /// <param name="test_point">a point in space</param>
        /// <param name="pointOnModel">some point</param>
        /// <param name="normalOnModel">the normal to the face of the mesh that contains pointOnModel</param>
        /// <returns>
        /// true if test_point could be mapped onto a point on the mesh.
        /// </returns>
        public bool closestPoint(Point3d test_point, out Point3d pointOnModel, out Vector3d normalOnModel)
        {
            bool success = false;
            double distance = double.MaxValue;
            pointOnModel = new Point3d();
            normalOnModel = new Vector3d();
            double cand_distance;
            MeshPoint meshPoint;
            MeshFace face;

            foreach (Mesh m in this._meshes)
            {
                if (m.IsValid)
                {
                    // The maximum search distance accepts a closest point at any distance; the
                    // nearest result over all meshes is kept.
                    meshPoint = m.ClosestMeshPoint(test_point, double.MaxValue);
                    cand_distance = meshPoint.Point.DistanceTo(test_point);
                    if (cand_distance < distance)
                    {
                        success = true;
                        pointOnModel = meshPoint.Point;
                        face = m.Faces[meshPoint.FaceIndex];
                        normalOnModel = Utils.faceNormal(m, face);
                        distance = cand_distance;
                    }
                }
            }
            return success;
        }
        /// <summary>
        /// Builds a short segment through the closest mesh point along the face normal, from 0.001
        /// times the normal below to 0.001 times it above; for a unit normal the segment is 0.002
        /// long. On failure an empty line is returned.
        /// </summary>
        public bool intersectionLine(Point3d test_point, out Line intLine)
        {
            Point3d pointOnModel = new Point3d();
            Vector3d normalOnModel = new Vector3d();

            bool success = closestPoint(test_point, out pointOnModel, out normalOnModel);
            if (success)
            {
                double eps = 0.001;
                intLine = new Line(pointOnModel - eps * normalOnModel, pointOnModel + eps * normalOnModel);
            }
            else
            {
                intLine = new Line();
            }
            return success;
        }

        /// <summary>
        /// Node and element counts come from the feb model, so a model must have been built; the
        /// characteristic length is converted to metres for display.
        /// </summary>
        public string toString()
        {
            UnitsConversionFactory conv = UnitsConversionFactories.Conv();
            UnitConversion cv = conv.m();
            String str = "Model: " + "\n"
                + "c.Length: " + String.Format("{0:0.0}", cv.toUnit(this.characteristicLength())) + cv.unitB + "\n"
                + "Nodes: " + this.febmodel.numberOfNodes() + "\n"
                + "Elements: " + this.febmodel.numberOfElements() + "\n"
                + "Materials: " + (this.materials.Count - 1) + "\n"   // the 0th material serves as inactive or filler material 
                + "Cross sections: " + this.crosecs.Count + "\n"
                + "Point-loads: " + ploads.Count + "\n"
                + "Point-masses: " + pmass.Count + "\n"
                + "Mesh-loads: " + mloads.Count + "\n"
                + "Gravities: " + gravities.Count + "\n"
                + "Loadcases: " + numLC + "\n"
                + "Supports: " + supports.Count + "\n"
                + "BeamSets: " + beamsets.Count;

            return str;
        }
    }
}
#endregion
