/*
 * Holds a structural model's nodes, elements, materials, cross-sections, supports, joints and
 * loads, derives lookup tables from them, and builds and keeps the feb model that calculation
 * results are read from. The constructors store the input lists and then run InitializeModel,
 * which rebuilds the material and cross-section index lists, the bounding box, the shell meshes
 * and the node-to-support map; deserialization also rebuilds the id maps, the node kd-tree and the
 * feb model. Clone copies only references, so methods that change geometry or loads first call the
 * clone* helpers to give this instance its own lists or objects. Maximum load, characteristic
 * length and the calculation context are cached in fields and reset when their inputs are
 * replaced. Equality and hashing rest only on a Guid, which Clone renews.
 */
using System;
using System.Collections.Generic;
using Quadaria.Loads;
using Quadaria.Joints;
using Quadaria.Nodes;
using Quadaria.Elements;
using Quadaria.CroSecChecker;
using Quadaria.CrossSections;
using Quadaria.Materials;
using Quadaria.Geometry;
using Quadaria.Utilities;
using Quadaria.Supports;
using Quadaria.Loads.Combination;
using Quadaria.Geometry.Intersection;
using Quadaria.Results;
using Quadaria.Licenses;
using System.Linq;

namespace Quadaria.Models
{
	/// <summary>
	/// MAIN DATA STRUCTURE OF QUADARIA
	/// </summary>
	[System.Serializable]
	public class Model: CommonObject,
	                    ICloneable, System.Runtime.Serialization.ISerializable, IEquatable<Model>, IModelBasicInfo
	{
		public List<Node> nodes;
		public List<ModelElement> elems;
		public LoadCaseCombinationCollection lcCombinationCollection;
		public LoadCaseActivation lcActivation;
		public List<BuilderLoadCaseCombination> lcCombinations;
		public List<BuilderLoadCaseOptions> lcCombinationOptions;
		public List<BuilderLoadCaseProperties> lcCombinationProperties;
		public List<PointLoad> ploads;
		public List<PointDisplacement> pointDisplacements;
		public List<PointMass> pmass;
		public List<MeshLoad> mloads;
		public List<ElementLoad> eloads;
		public Dictionary<string, GravityLoad> gravities;
		public List<Support> supports;
		public List<ElemSet> beamsets;
		public List<CheckerBuilder> crosecCheckers;
		/// <summary>
		/// Derived list: filled by initMaterialCroSecLists from the elements' cross-sections and
		/// from _inMaterials; a material's position here is its index in material2ind_.
		/// </summary>
		public List<FemMaterial> materials;
		/// <summary>
		/// Derived list of distinct cross-sections; a position here is the value stored in
		/// Crossection2Ind and the index used by setCroSecGroupIds for the feb model's
		/// cross-sections.
		/// </summary>
		public List<CroSec> crosecs;
		public List<Joint> joints;
		public List<JointLine> jointLines;
		/// <summary>
		/// Kept as a plain public counter; nothing in this class reads or writes it.
		/// </summary>
		public int NumberOfCreatedFiniteElements;
		public double minEpsX;
		public double maxEpsX;
		/// <summary>
		/// Set by minmaxEpsX once minEpsX and maxEpsX hold values for a load case; it is serialized
		/// with them.
		/// </summary>
		public bool minmaxEpsX_isValid;

		/// <summary>
		/// User-supplied cross-sections, kept apart from the derived crosecs list so unused ones
		/// are still enlisted and returned by Disassemble.
		/// </summary>
		private List<CroSec> _inCroSecs;
		/// <summary>
		/// User-supplied loads; Transform replaces each one with its transformed copy, and
		/// Disassemble hands this list back as the model's loads.
		/// </summary>
		private List<Load> _inLoads;
		private List<FemMaterial> _inMaterials;
		/// <summary>
		/// Rebuilt by buildFEModel and never serialized; deepCloneFEModel and Transform replace it
		/// so a clone's changes don't move this model's nodes.
		/// </summary>
		private feb.Model _febModel;
		/// <summary>
		/// Lazily created from _febModel by febModelContext and set back to null whenever _febModel
		/// is replaced, so it never refers to an older feb model.
		/// </summary>
		private feb.CalculationContext _febModelContext;
		private List<IMesh> _meshes;
		private bool _febModelWasMapped;
		/// <summary>
		/// Maps a node index to the indices of the elements that use it; set by the constructors or
		/// rebuilt in OnDeserialized.
		/// </summary>
		private Dictionary<int, List<int>> _nodeInd2ElemInd;
		/// <summary>
		/// Node index to support; built by InitNodeIndToSupport, where a later support at the same
		/// node replaces an earlier one.
		/// </summary>
		private Dictionary<int, Support> _nodeInd2Support;
		private feb.NKDTreeDupli _pointTree;
		private BoundingBox3 _boundingBox;
		/// <summary>
		/// Cache for maxAbsLoad; 0 means not yet computed, so a model without loads recomputes on
		/// every call.
		/// </summary>
		private double _maxAbsPointLoad;
		/// <summary>
		/// Cache for characteristicLength; -1 means not computed. It is not serialized, so a
		/// read-back model recomputes it.
		/// </summary>
		private double _charLength = -1.0;
		private string _resultType = "LoadCase";

		// constructors
		public Model()
		{
			// The default constructor only creates empty collections and leaves the derived state
			// (bounding box, meshes, support map) to a later InitializeModel.
			nodes = new List<Node>();           // point set defining model

			elems = new List<ModelElement>();   // unstructured collection of finite elements

			// materials and cross-sections used by the elements
			materials = new List<FemMaterial>();
			_inMaterials = new List<FemMaterial>();
			crosecs = new List<CroSec>();
			_inCroSecs = new List<CroSec>();
			_elemId2ElemInd = new IdMapper();

			// loads
			// - gravities
			gravities = new Dictionary<string, GravityLoad>();
			lcCombinationCollection = new LoadCaseCombinationCollection();

			// supports
			supports = new List<Support>();
			joints = new List<Joint>();
			jointLines = new List<JointLine>();

			// need later during loads and load case combinations lowering
			_inLoads = new List<Load>();

			ploads = new List<PointLoad>();
			pointDisplacements = new List<PointDisplacement>();
			pmass = new List<PointMass>();

			mloads = new List<MeshLoad>();
			eloads = new List<ElementLoad>();

			beamsets = new List<ElemSet>();
			crosecCheckers = new List<CheckerBuilder>();
		}

		/// <summary>
		/// Takes the same inputs as the constructor below except the checker builders;
		/// crosecCheckers is not assigned here.
		/// </summary>
		[Obsolete("This constructor is obsolete. Use the one which contains code-checker.")]
		public Model(List<Node> vertices,
			           List<FemMaterial> materials,
			           List<CroSec> croSecs,
			           List<ModelElement> elems,
			           LoadCaseCombinationCollection lcCombinationCollection,
			  List<Load> inLoads,
			  List<BuilderLoadCaseCombination> lcCombinations,
			  List<BuilderLoadCaseOptions> lcCombinationOptions,
			  List<BuilderLoadCaseProperties> lcCombinationProperties,
			  List<PointLoad> pointLoads,
			  List<PointDisplacement> pointDisplacements,
			  List<PointMass> pointMasses,
			  List<MeshLoad> meshLoads,
			  List<ElementLoad> elementLoads,
			  List<Support> supports,
			  List<ElemSet> elementSets,
			  Dictionary<string, GravityLoad> gravities,
			  IdMapper elemID2ElemInd,
			  Dictionary<Guid, List<int>> elemGuid2ElemInd,
			  Dictionary<int, List<int>> nodeInd2ElemInd,
			  feb.NKDTreeDupli pointTree,
			  IdIndexer idMap)
			{
			// Incoming lists are stored by reference, not copied, so the caller and the model
			// share them.
			this.lcCombinationCollection = lcCombinationCollection;
			this.lcActivation = new LoadCaseActivation();
       
			_inLoads = inLoads;
			this.lcCombinations = lcCombinations;
			this.lcCombinationOptions = lcCombinationOptions;
			this.lcCombinationProperties = lcCombinationProperties;
			this.ploads = pointLoads;
			this.pointDisplacements = pointDisplacements;
			this.pmass = pointMasses;
			this.mloads = meshLoads;
			this.eloads = elementLoads;
			this.elems = elems;
			this.nodes = vertices;
			this.supports = supports;
			this.beamsets = elementSets;
			this.gravities = gravities;
			// The materials argument becomes the user-supplied list; the public materials list is
			// rebuilt from elements and this list by InitializeModel.
			this._inMaterials = materials;
			this._inCroSecs = croSecs;
			this._elemId2ElemInd = elemID2ElemInd;
			this.elemGuid2Ind = elemGuid2ElemInd;
			this._nodeInd2ElemInd = nodeInd2ElemInd;
			this._idMap = idMap;
			this._pointTree = pointTree;
			this._febModel = null;
			this._febModelContext = null;

			// Must run after every field above is set, because it reads elems, supports, nodes,
			// _inCroSecs and _inMaterials.
			InitializeModel();
		}

		public Model(List<Node> vertices,
		             List<FemMaterial> materials,
		             List<CroSec> croSecs,
		             List<ModelElement> elems,
		             LoadCaseCombinationCollection lcCombinationCollection,
		             List<Load> inLoads,
		             List<BuilderLoadCaseCombination> lcCombinations,
		             List<BuilderLoadCaseOptions> lcCombinationOptions,
		             List<BuilderLoadCaseProperties> lcCombinationProperties,
		             List<PointLoad> pointLoads,
		             List<PointDisplacement> pointDisplacements,
		             List<PointMass> pointMasses,
		             List<MeshLoad> meshLoads,
					 List<ElementLoad> elementLoads,
		             List<Support> supports,
		             List<ElemSet> elementSets,
		             IEnumerable<CheckerBuilder> checkerBuilders,
		             Dictionary<string, GravityLoad> gravities,
		             IdMapper elemID2ElemInd,
		             Dictionary<Guid, List<int>> elemGuid2ElemInd,
		             Dictionary<int, List<int>> nodeInd2ElemInd,
		             feb.NKDTreeDupli pointTree,
		             IdIndexer idMap)
		{
			this.lcCombinationCollection = lcCombinationCollection;
			this.lcActivation = new LoadCaseActivation();

			_inLoads = inLoads;
			this.lcCombinations = lcCombinations;
			this.lcCombinationOptions = lcCombinationOptions;
			this.lcCombinationProperties = lcCombinationProperties;
			this.ploads = pointLoads;
			this.pointDisplacements = pointDisplacements;
			this.pmass = pointMasses;
			this.mloads = meshLoads;
			this.eloads = elementLoads;
			this.elems = elems;
			this.nodes = vertices;
			this.supports = supports;
			this.beamsets = elementSets;
			// ToList copies the checker builders, unlike the other lists, which are shared with
			// the caller.
			this.crosecCheckers = checkerBuilders.ToList();
			this.gravities = gravities;
			this._inMaterials = materials;
			this._inCroSecs = croSecs;
			this._elemId2ElemInd = elemID2ElemInd;
			this.elemGuid2Ind = elemGuid2ElemInd;
			this._nodeInd2ElemInd = nodeInd2ElemInd;
			this._idMap = idMap;
			this._pointTree = pointTree;
			this._febModel = null;
			this._febModelContext = null;

			// Builds the derived lists, bounding box, meshes and support map from the inputs just
			// stored.
			InitializeModel();

		}

		/// <summary>
		/// Reads back the keys written by GetObjectData; fields that GetObjectData doesn't write
		/// (id maps, kd-tree, feb model) are rebuilt in OnDeserialized once the whole object graph
		/// exists.
		/// </summary>
		protected Model(System.Runtime.Serialization.SerializationInfo info,
		              System.Runtime.Serialization.StreamingContext context)
			:base(info, context)
		{
			nodes = (List<Node>)info.GetValue("Nodes", typeof(List<Node>));
			elems = (List<ModelElement>)info.GetValue("Elems", typeof(List<ModelElement>));

			// custom load cases
			_inLoads = (List<Load>)info.GetValue("UserSuppliedLoads", typeof(List<Load>));
			lcCombinationCollection =
				(LoadCaseCombinationCollection)
				info.GetValue("LCCombinationCollection", typeof(LoadCaseCombinationCollection));
			lcCombinations = (List<BuilderLoadCaseCombination>)info.GetValue("LCCombinations", typeof(List<BuilderLoadCaseCombination>));
			lcCombinationOptions = (List<BuilderLoadCaseOptions>)info.GetValue ("LCCombinationOptions", typeof(List<BuilderLoadCaseOptions>));
			lcCombinationProperties = (List<BuilderLoadCaseProperties>)info.GetValue ("LCCombinationProperties", typeof(List<BuilderLoadCaseProperties>));
			ploads = (List<PointLoad>)info.GetValue("PointLoads", typeof(List<PointLoad>));
			pointDisplacements = (List<PointDisplacement>)info.GetValue("PointDisplacements", typeof(List<PointDisplacement>));
			pmass = (List<PointMass>)info.GetValue("PointMasses", typeof(List<PointMass>));
			mloads = (List<MeshLoad>)info.GetValue("MeshLoads", typeof(List<MeshLoad>));
			eloads = (List<ElementLoad>)info.GetValue("ElementLoads", typeof(List<ElementLoad>));

			// Gravities go through SerializationUtils rather than AddValue, so GetObjectData
			// writes them with the matching SerializeDict.
			gravities = SerializationUtils.DeserializeDict<string, GravityLoad>(info, "Gravities");

			supports = (List<Support>)info.GetValue("Supports", typeof(List<Support>));

			beamsets = (List<ElemSet>)info.GetValue("ElemSets", typeof(List<ElemSet>));
			crosecCheckers = (List<CheckerBuilder>)info.GetValue("CodeCheckers", typeof(List<CheckerBuilder>));

			// get lists of defined and utilized materials and cross-sections
			_inMaterials = (List<FemMaterial>)info.GetValue("UserSuppliedMaterials", typeof(List<FemMaterial>));
			materials = (List<FemMaterial>)info.GetValue("Materials", typeof(List<FemMaterial>));
			_inCroSecs = (List<CroSec>)info.GetValue("UserSuppliedCroSecs", typeof(List<CroSec>));
			crosecs = (List<CroSec>)info.GetValue("CroSecs", typeof(List<CroSec>));

			joints = (List<Joint>)info.GetValue("Joints", typeof(List<Joint>));
			jointLines = (List<JointLine>)info.GetValue("JointLines", typeof(List<JointLine>));

			_boundingBox = (BoundingBox3)info.GetValue("BoundingBox", typeof(BoundingBox3));
			// Restores the cached maximum load, so maxAbsLoad returns it without recomputing
			// unless it is 0.
			_maxAbsPointLoad = info.GetDouble("MaxPointload");

			dp = (ModelDisplay)info.GetValue("DisplayProps", typeof(ModelDisplay));

			// output
			maxDisp = info.GetDouble("MaxDisp");

			// eps-cheaking
			minEpsX = info.GetDouble("MinEpsX");
			maxEpsX = info.GetDouble("MaxEpsX");
			minmaxEpsX_isValid = info.GetBoolean("MinMaxEpsX_isValid");

			_resultType = info.GetString("ResultType");

			// Restoring the Guid keeps Equals and GetHashCode unchanged across a serialization
			// round trip.
			this.Guid = (Guid)info.GetValue("Guid", typeof(Guid));
		}



		public IReadOnlyCollection<IMesh> Meshes { get => _meshes; }

		public IReadOnlyDictionary<Guid, List<int>> ElemGuid2Ind
		{
			get => elemGuid2Ind;
		}

		public IdMapper element_selector { get => _elemId2ElemInd; }

		/// <summary>
		/// Always returns true.
		/// </summary>
		public bool IsValid { get => true; }

		public BoundingBox3 BoundingBox { get => _boundingBox; }
		public IdMapper elemId2elemInd { get => _elemId2ElemInd; set => _elemId2ElemInd = value; }

		[System.Runtime.Serialization.OnDeserialized]
		void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
		{
			// The fields that are not serialized are rebuilt here. The id maps, node-to-element
			// map, kd-tree and solver model all depend on the element and node lists read back.
			// A model written without a load-case collection reads back with an empty one.
			if (lcCombinationCollection == null)
				lcCombinationCollection = new LoadCaseCombinationCollection();
			// The activation list below is built from the combinations in their ordered form, so
			// the collection must finish deserializing first.
			lcCombinationCollection.FinalizeDeserialization();
			lcActivation = new LoadCaseActivation(lcCombinationCollection.OrderedLoadCaseCombinations.ToList());
			// Rebuilds the material and cross-section lists, bounding box, meshes and support map
			// from the restored nodes, elements and supports.
			InitializeModel();

			// initElementGuid2Ind appends to elemGuid2Ind, which starts empty here because field
			// initializers run in the deserialization constructor too.
			initElementGuid2Ind();
			ModelBuilder.UpdateIdIndexer(_idMap, materials, crosecs,
				elems.Select(e => e.BuilderElement()), beamsets,null);

			// The element-id mapper is rebuilt from the elements and element sets here rather than
			// read from the stream.
			ModelBuilder.ElementsEnlistIds(_elemId2ElemInd, elems.Select(e => e.BuilderElement()).ToList(), beamsets);
			this._nodeInd2ElemInd = ModelBuilder.NodeIndToElemInds(elems);

			// The kd-tree and feb model come last because both read the restored node positions,
			// and the feb model build also uses the rebuilt lists.
			CreateNodeKdTree();
			buildFEModel(true);
		}

		/// <summary>
		/// Concatenates the element indices of each guid in order; a guid passed twice adds its
		/// indices twice, and a null list gives an empty result.
		/// </summary>
		public List<int> ElemGuid2ElemInd(List<Guid> guids)
		{
			var result = new List<int>();
			if (guids == null)
			{
				return result;
			}
			foreach(var key in guids)
			{
				List<int> elemInds;
				if(ElemGuid2Ind.TryGetValue(key, out elemInds))
				{
					// Adds the element indices mapped to the guid; a guid that is not mapped adds
					// no entry.
					result.AddRange(elemInds);
				}
			}
			return result;
		}


		// calculation model results
		public bool febmodelWasMapped { get => _febModelWasMapped; set => _febModelWasMapped = value; }
		public string result_type { get => _resultType; set => _resultType = value; }

		/// <summary>
		/// Setting a new feb model drops the cached calculation context, so the next
		/// febModelContext read builds one for the new model.
		/// </summary>
		public feb.Model febmodel
		{
			get => _febModel;
			set
			{
				_febModel = value;
				_febModelContext = null;
			}
		}

		/// <summary>
		/// Returns null while no feb model exists; otherwise creates the context once and reuses it
		/// until the feb model is replaced.
		/// </summary>
		public feb.CalculationContext febModelContext
		{
			get
			{
				if (_febModelContext == null && _febModel != null)
				{
					_febModelContext = new feb.CalculationContext(_febModel);
				}
				return _febModelContext;
			}
		}

		/// <summary>
		/// Private view of the Guid field used by Equals and GetHashCode.
		/// </summary>
		private Guid guid { get => Guid; }

		public ModelDisplay dp = new ModelDisplay();
		public double maxDisp = -1.0;

		/// <summary>
		/// A new Guid per constructed instance; Clone and deserialization overwrite it.
		/// </summary>
		protected Guid Guid = Guid.NewGuid();

		/// <summary>
		/// Maps a material to its position in materials; filled during initMaterialCroSecLists and
		/// setCroSecMaterial.
		/// </summary>
		protected Dictionary<FemMaterial, int> material2ind_ = new Dictionary<FemMaterial, int>();

		protected Dictionary<CroSec, int> Crossection2Ind = new Dictionary<CroSec, int>();

		/// <summary>
		/// Maps an element's builder guid to every element index built from it, since one builder
		/// element can yield several model elements.
		/// </summary>
		protected Dictionary<Guid, List<int>> elemGuid2Ind = new Dictionary<Guid, List<int>>();

		private readonly IdIndexer _idMap = new IdIndexer();

		private IdMapper _elemId2ElemInd = new IdMapper();


		/// <summary>
		/// Throws KeyNotFoundException for a material not enlisted by initMaterialCroSecLists or
		/// setCroSecMaterial.
		/// </summary>
		public int material_ind(FemMaterial material)
		{
			return material2ind_[material];
		}

		/// <summary>
		/// Throws KeyNotFoundException for a cross-section not in crosecs; the lookup uses CroSec
		/// equality, not reference identity.
		/// </summary>
		public int crosec_ind(CroSec crosec)
		{
			return Crossection2Ind[crosec];
		}

		public bool FitForEigenModesCalculation()
		{
			// Needs at least one element and one support; loads are not required for eigenmodes.
			return elems.Count > 0 && supports.Count > 0;
		}

		public bool fitForDisplacementCalculation()
		{
			return FitForEigenModesCalculation() && lcCombinationCollection.NumberOfLoadCases > 0;
		}

		/// <summary>
		/// An empty string means fit; the element check comes first, so a model with neither
		/// elements nor supports reports missing elements.
		/// </summary>
		public string FitForEigenModesCalculationMsg()
		{
			if (elems.Count == 0)
				return "Model can not be calculated: there are no elements.";
			if (supports.Count == 0)
				return "Model can not be calculated: there are no supports.";
			return "";

		}

		/// <summary>
		/// Reuses the eigenmode message first, so a missing load case is reported only when
		/// elements and supports are present.
		/// </summary>
		public string fitForDisplacementsCalculationMsg()
		{
			string msg = FitForEigenModesCalculationMsg();
			if (msg != "")
				return msg;
			if (lcCombinationCollection.NumberOfLoadCases == 0)
				return "Model can not be calculated: there are no load cases.";
			return "";
		}

		public void femodelWasMapped()
		{
			_febModelWasMapped = true;
		}

		/// <summary>
		/// Only ModelMembrane elements add a mesh, in element order; other element types are
		/// skipped.
		/// </summary>
		public void initShellMeshes()
		{
			_meshes = new List<IMesh>();

			foreach (var elem in elems)
				if (elem is ModelMembrane)
				{
					_meshes.Add((elem as ModelMembrane).mesh);
				}
		}

		public bool displacementsReady()
		{
			return _febModel != null && _febModel.displacementsReady();
		}

		public bool forcesReady()
		{
			return _febModel != null && _febModel.memberForcesReady();
		}

		public void deepCloneFEModel()
		{
			// Replaces the shared feb model with a deep copy and sets swigCMemOwn so this wrapper
			// owns the copied native object; the context is dropped because it was made for the
			// old model.
			_febModel = (feb.Model)_febModel.deepclone();
			_febModel.swigCMemOwn = true;
			_febModelContext = null;
		}

		// virtual copy constructor
		public virtual Model Clone()
		{
			Model result = (Model)MemberwiseClone();
			result.dp = (ModelDisplay)dp.Clone();
			result.Guid = System.Guid.NewGuid();
			return result;
		}

		/// <summary>
		/// Rebuilds both lists from scratch: element cross-sections first, then user
		/// cross-sections, then user materials, so indices follow that order.
		/// </summary>
		public void initMaterialCroSecLists()
		{
			// materials
			materials = new List<FemMaterial>();
			material2ind_ = new Dictionary<FemMaterial, int>();

			// cross sections
			crosecs = new List<CroSec>();
			Crossection2Ind = new Dictionary<CroSec, int>();

			// fe2mod -> add material to materialslist, add crosection to list
			//        -> add material to material list
			foreach (ModelElement e in elems)
			{
				// Elements whose cross-sections compare equal end up holding the same first-seen
				// instance; e.g. cross-sections A, B and an A' equal to A give crosecs [A, B] and
				// the third element is given A.
				e.crosec = updateMaterialCroSecLists(e.crosec);
			}

			// add materials without crosections
			foreach (CroSec crosec in _inCroSecs)
				updateMaterialCroSecLists(crosec);
			foreach (FemMaterial mat in _inMaterials)
				mat.enlistMaterial(material2ind_, materials);
		}

		/// <summary>
		/// Returns the stored instance when an equal cross-section is already enlisted; otherwise
		/// appends it with index crosecs.Count and enlists its materials.
		/// </summary>
		public CroSec updateMaterialCroSecLists(CroSec crosec)
		{
			int ind;
			if (Crossection2Ind.TryGetValue(crosec, out ind))
			{
				return crosecs[ind];
			}
			Crossection2Ind[crosec] = crosecs.Count;
			crosecs.Add(crosec);
			crosec.enlistAllMaterials(material2ind_, materials);
			return crosec;
		}

		/// <summary>
		/// Returns the new node's index, which is the list count before the add.
		/// </summary>
		public int add(Node vertex)
		{
			int node_ind = nodes.Count;
			nodes.Add(vertex);
			return node_ind;
		}

		public void addRange(IEnumerable<Load> loads)
		{
			_inLoads.AddRange(loads);
		}

		/// <summary>
		/// Sums the weight of active elements only and converts the force total to a mass in base
		/// units.
		/// </summary>
		public double mass()
		{
			double mass = 0;
			foreach (var elem in elems)
				mass += elem.IsActive ? elem.weight(nodes) : 0.0;
			mass = UnitsConversionFactory.Conv().force2mass().toBase(mass);
			return mass;
		}

        /// <summary>
        /// Accumulates mass-weighted element centres; e.g. masses 1 at x = 0 and 3 at x = 4 give a
        /// weighted sum 12 over a total 4, so x = 3 when the conversion scales both alike.
        /// </summary>
        public void massAndCOG(Model model, out double mass, out Point3 cog) {
            double massTotal = 0;
            Point3 weightedSum = new Point3();
            // Element data comes from the model argument, while the element list is this
            // instance's.
            foreach (ModelElement elem in elems.Where((elem) => { return elem.IsActive; }))
            {
                Point3 elemCOG;
                double elemMass;
                elem.weightAndCOG(model, out elemCOG, out elemMass);
                massTotal += elemMass;
                weightedSum += elemMass * elemCOG;
            }
            var convert = UnitsConversionFactory.Conv().force2mass();
            mass = convert.toBase(massTotal);
            cog = convert.toBase(weightedSum);
            // With zero total mass the weighted sum is left undivided instead of dividing by zero.
            if (mass != 0.0)
                cog /= mass;
        }

		/// <summary>
		/// The clone* methods replace a shared list or object with this instance's own copy, so
		/// later changes don't reach a model made by Clone.
		/// </summary>
		public void cloneLoadCaseCombinationCollection()
		{
			lcCombinationCollection = new LoadCaseCombinationCollection(lcCombinationCollection);
		}
		public void cloneLoadCaseCombinationOptions()
		{
			this.lcCombinationOptions =
				new List<BuilderLoadCaseOptions>(this.lcCombinationOptions);
		}
		public void cloneLoadCaseCombinationProperties()
		{
			this.lcCombinationProperties = 
				new List<BuilderLoadCaseProperties>(this.lcCombinationProperties);
		}
		/// <summary>
		/// Copies only the list; the load objects stay shared, so loads must be replaced, not
		/// changed in place, as Transform does.
		/// </summary>
		public void cloneInLoads()
		{
			_inLoads = new List<Load>(_inLoads);
		}

		/// <summary>
		/// Clones every node as well as the list, so the nodes can be moved in place afterwards.
		/// </summary>
		public void cloneVertexPosition()
		{
			List<Node> clonedNodes = new List<Node>(nodes.Count);
			foreach (var n in nodes)
			{
				clonedNodes.Add(n.Clone());
			}

			nodes = clonedNodes;
		}

		public void cloneSupportPosition()
		{
			List<Support> clonedSupports = new List<Support>(supports.Count);
			foreach (var s in supports)
			{
				Support cS = s.Clone();
				// A fresh Point3 ensures the transformed position doesn't alter a point shared
				// with another support.
				cS.position = new Point3(cS.position);
				clonedSupports.Add(cS);
			}

			supports = clonedSupports;
		}

		public void cloneElements()
		{
			// clone element list
			elems = new List<ModelElement>(elems);
			// clone elements
			for (int ei = 0; ei < elems.Count; ++ei)
			{
				elems[ei] = elems[ei].Clone();
			}
		}

		public void cloneNodes()
		{
			List<Node> clonedNodes = new List<Node>(nodes.Count);
			foreach (var n in nodes)
			{
				Node cN = n.Clone();
				clonedNodes.Add(cN);
			}

			nodes = clonedNodes;
		}

		/// <summary>
		/// Copies the list and index map but not the materials themselves.
		/// </summary>
		public void cloneMaterialList()
		{
			material2ind_ = new Dictionary<FemMaterial, int>(material2ind_);
			materials = new List<FemMaterial>(materials);
		}

		public void cloneCrossSectionList()
		{
			crosecs = new List<CroSec>(crosecs);
			Crossection2Ind = new Dictionary<CroSec, int>(Crossection2Ind);
		}

		public void clonePointLoads()
		{
			List<PointLoad> clonedPLoads = new List<PointLoad>(ploads.Count);
			foreach(var pl in ploads)
			{
				// The force vector is copied explicitly, on top of the PointLoad copy.
				PointLoad cPL = new PointLoad(pl) { force = new Vector3(pl.force) };
				clonedPLoads.Add(cPL);
			}

			ploads = clonedPLoads;
		}

		/// <summary>
		/// Appends to the existing dictionary, so calling it again for the same elements records
		/// each index a second time.
		/// </summary>
		protected void initElementGuid2Ind()
		{
			foreach(var elem in elems)
			{
				List<int> elemInds;
				if (elemGuid2Ind.TryGetValue(elem.BuilderElement().guid, out elemInds))
				{
					elemInds.Add(elem.ind);
				}
				else
				{
					elemGuid2Ind[elem.BuilderElement().guid] = new List<int>() { elem.ind };
				}
			}
		}


		/// <summary>
		/// Order matters: the material and cross-section lists are rebuilt first, then the bounding
		/// box, meshes and support map, each from the current fields.
		/// </summary>
		private void InitializeModel()
		{
			initMaterialCroSecLists();
			calculateBoundingBox();
			initShellMeshes();
			InitNodeIndToSupport();
		}

		private void InitNodeIndToSupport()
		{
			_nodeInd2Support = new Dictionary<int, Support>();
			foreach (var support in supports)
			{
				_nodeInd2Support[support.node_ind] = support;
			}
		}

		/// <summary>
		/// Takes the largest MaxAbsLoad over gravities, point loads, point displacements, element
		/// loads and mesh loads; e.g. a gravity at 9.81 and a point load at 5 give 9.81. With no
		/// loads the cache stays 0 and 1 is returned.
		/// </summary>
		public double maxAbsLoad()
		{
			// buffer maximum load
			if (_maxAbsPointLoad != 0.0)
			{
				return _maxAbsPointLoad;
			}

			// find maximum gravity load
			foreach (var kvp in gravities)
				_maxAbsPointLoad = Math.Max(_maxAbsPointLoad, kvp.Value.MaxAbsLoad());

			// gather point loads
			foreach (var pl in ploads)
				_maxAbsPointLoad = Math.Max(_maxAbsPointLoad, pl.MaxAbsLoad());

			foreach (var pd in pointDisplacements)
				_maxAbsPointLoad = Math.Max(_maxAbsPointLoad, pd.MaxAbsLoad());

			foreach (var bl in eloads)
				_maxAbsPointLoad = Math.Max(_maxAbsPointLoad, bl.MaxAbsLoad());

			// gather mesh loads
			foreach (var ml in mloads)
				_maxAbsPointLoad = Math.Max(_maxAbsPointLoad, ml.MaxAbsLoad());

			// Returns 1 so callers can scale by the result without dividing by zero.
			if (_maxAbsPointLoad == 0)
				return 1;

			return _maxAbsPointLoad;
		}

		/// <summary>
		/// Replaces the load collections and load cases with empty ones; point masses and the
		/// user-supplied loads are kept.
		/// </summary>
		public void clearLoads()
		{
			ploads = new List<PointLoad>();
			pointDisplacements = new List<PointDisplacement>();
			mloads = new List<MeshLoad>();
			eloads = new List<ElementLoad>();
			gravities = new Dictionary<string, GravityLoad>();
			// conditions for reset to performan inital calculation
			_maxAbsPointLoad = 0.0;
			lcCombinationCollection = new LoadCaseCombinationCollection();
			lcActivation = new LoadCaseActivation();

			// clear element loads
			this.cloneElements();
			foreach (var e in elems)
				e.clearLoads();
		}

		/// <summary>
		/// Uses the bounding-box diagonal, cached after the first call; an empty node list or a
		/// zero diagonal returns 1 without caching.
		/// </summary>
		public double characteristicLength()
		{
			if (_charLength != -1.0)
				return _charLength;
			if (nodes.Count == 0)
				return 1.0;

			BoundingBox3 bbox = this.BoundingBox;
			double diagLength = bbox.Diagonal.Length;

			if (diagLength == 0)
				return 1.0;

			_charLength = diagLength;
			return _charLength;
		}

		/// <summary>
		/// Needs an existing feb model: replaces its load-case combinations with one new
		/// combination and resets the local load-case bookkeeping to match.
		/// </summary>
		public void setNumberOfLoadcases(string typeLC, int numLC)
		{
			// loadcases
			lcCombinationCollection = new LoadCaseCombinationCollection();
			lcCombinationCollection.AddLoadCase(typeLC, numLC);
			lcActivation = new LoadCaseActivation();

			_febModel = _febModel.clear_load_case_combinations();
			// clear_load_case_combinations returns a new model, so this wrapper takes ownership of
			// it and the context built for the old one is dropped.
			_febModel.swigCMemOwn = true;
			_febModelContext = null;

			// set combinations
			_febModel.@add(new feb.LoadCaseCombination(0, numLC) { swigCMemOwn = false });
		}

		/// <summary>
		/// Rebuilds only the load-case collection from the feb model's count; lcActivation is left
		/// as it is.
		/// </summary>
		public void syncNumberOfLoadcases(string typeLC)
		{
			// loadcases
			lcCombinationCollection = new LoadCaseCombinationCollection();
			lcCombinationCollection.AddLoadCase(typeLC, _febModel.numberOfLoadCases());
		}

		/// <summary>
		/// A null load case leaves the previous values and validity flag unchanged.
		/// </summary>
		public void minmaxEpsX(LoadCase loadCase)
		{
			if (loadCase == null)
				return;

			// max! extension and compression of elements
			minEpsX = Double.MaxValue;
			maxEpsX = Double.MinValue;

			foreach (var e in elems)
				e.minmaxEpsX(ref minEpsX, ref maxEpsX, this, loadCase);

			if (minEpsX == Double.MaxValue)
				minEpsX = 0.0;
			if (maxEpsX == Double.MinValue)
				maxEpsX = 0.0;

			minmaxEpsX_isValid = true;
		}

		/// <summary>
		/// Assumes the feb model's cross-section i corresponds to crosecs[i], so both must come
		/// from the same build.
		/// </summary>
		public void setCroSecGroupIds(Dictionary<string, int> family_ids)
		{
			for (int i = 0; i < crosecs.Count; i++)
			{
				int familyIndex;
				// A familyID missing from the dictionary leaves familyIndex at 0.
				family_ids.TryGetValue(crosecs[i].familyID, out familyIndex);
				febmodel.elemCroSec(i).setFamilyIndex(familyIndex);
			}
		}

		/// <summary>
		/// Adds the cross-section's materials to the material list without adding the cross-section
		/// itself.
		/// </summary>
		public void setCroSecMaterial(CroSec crosec)
		{
			crosec.enlistAllMaterials(material2ind_, materials);
		}

		/// <summary>
		/// Builds the feb model from the current state; the context is reset and the display's line
		/// element length is taken from the new model when display properties exist.
		/// </summary>
		public void buildFEModel(bool soft_kill = true)
		{
			ModelBuilderFEB _builder = new ModelBuilderFEB(this);
			_febModel = _builder.build(soft_kill);
			_febModelContext = null;

			if (dp != null)
			{
				dp.basic.modelLineElementLength = _febModel.line_element_length();
			}
		}

		/// <summary>
		/// Copies data from the feb model back into this model.
		/// </summary>
		public void fe2model()
		{
			ModelBuilderFEB _builder = new ModelBuilderFEB(this);
			_builder.updateModelFromFEModel();
		}

		public void fe2model_update_NII()
		{
			ModelBuilderFEB _builder = new ModelBuilderFEB(this);
			_builder.updateNIIFromFEModel();
		}

		/// <summary>
		/// Returns a clone placed at the deformed positions, while this model keeps its positions
		/// and records the deformed ones in pos_disp.
		/// </summary>
		public Model updateDeformation(IReadOnlyList<Point3> deformedNodePositions)
		{
			Model deformedModel = Clone();
			deformedModel.nodes = new List<Node>(nodes);
			// Both models get new node lists, so the per-index writes below don't affect lists
			// shared with other clones.
			nodes = new List<Node>(nodes);
			System.Threading.Tasks.Parallel.For(0, nodes.Count, (i) =>
			{
				// Each iteration writes only index i of the two lists; the deformed node copies
				// the just-updated node, so it carries pos_disp too. deformedNodePositions needs
				// at least nodes.Count entries.
				nodes[i] = new Node(nodes[i]) { pos_disp = deformedNodePositions[i] };
				deformedModel.nodes[i] = new Node(nodes[i]) { pos = deformedNodePositions[i] };
			});
			var vectorOfFebVecs = ToFeb.ConvertToFebVecVec3d(deformedNodePositions, true);
			// The clone gets its own feb model copy before its positions are moved, leaving this
			// model's feb model untouched.
			deformedModel.febmodel = (feb.Model)febmodel.deepclone();
			deformedModel.febmodel.swigCMemOwn = true;
			deformedModel.febmodel.updatePosition(vectorOfFebVecs);
			return deformedModel;
		}

		public List<ModelElement> elementsByID(List<string> ids)
		{
			List<ModelElement> result = new List<ModelElement>();
			foreach (int i in element_selector.Select(ids))
				result.Add(elems[i]);
			return result;
		}

		/// <summary>
		/// Throws for any non-zero entry outside the diagonal and the M03, M13, M23 column, so a
		/// scale with translation passes while a rotation about z (non-zero M01) throws.
		/// </summary>
		public void Transform(Transform3 xform)
		{
			if (   xform.M01 != 0 || xform.M02 != 0
			    || xform.M10 != 0 || xform.M12 != 0
			    || xform.M20 != 0 || xform.M21 != 0
			    || xform.M30 != 0 || xform.M31 != 0 || xform.M32 != 0)
				throw new Exception(" Rotation or Shear of the model are not possible.");

			// input data
			this.cloneVertexPosition();
			foreach (var n in nodes)
			{
				n.Transform(xform);
			}

			this.cloneSupportPosition();
			foreach (var s in supports)
			{
				s.Transform(xform);
			}

			this.cloneInLoads();
			for (int i = 0; i < _inLoads.Count; i++)
			{
				_inLoads[i] = _inLoads[i].Transformed(xform);
			}

			// febmodel
			this.deepCloneFEModel();
			// The feb model's nodes are moved too, so the two position sets stay consistent
			// without a rebuild.
			for (int i = 0; i < febmodel.numberOfNodes(); ++i)
			{
				var node = febmodel.node(i);
				var vec = node.pos();
				var loc = new Point3(vec.x(), vec.y(), vec.z());
				loc.Transform(xform);
				node.pos(new feb.Vec3d(loc.X, loc.Y, loc.Z));
			}
		}

		/// <summary>
		/// Builds a straight-line element for an id index: takes the first id of the index (an
		/// empty id set throws), picks a cross-section when the builder holds the default, then
		/// adds matching element loads and joints.
		/// </summary>
		public ModelElementStraightLine createFemBeam(int ind, List<int> _node_inds)
		{
			IEnumerable<string> ids = _idMap.Id(ind);

			BuilderBeam builderBeam;
			// With exactly two node indices the beam connects those nodes; any other count uses
			// the default builder.
			if (_node_inds.Count == 2)
			{
				builderBeam =
					new BuilderBeam(_node_inds[0], _node_inds[1]);
			}
			else
			{
				builderBeam = new BuilderBeam();
			}

			builderBeam.id = ids.First();

			if (builderBeam.crosec.isDefault())
			{
				// No break: when several user cross-sections match and are accepted, the last one
				// in the list wins.
				foreach (var crosec in _inCroSecs)
				{
					if (crosec.matchIds(ids) && builderBeam.accepts(crosec))
					{
						builderBeam.crosec = crosec;
					}
				}
			}

			ModelElementStraightLine elem =
				ModelElementStraightLine.build(ind, builderBeam, nodes);

			// Springs are returned before element loads and joints are attached.
			if (elem is ModelSpring)
				return elem;

			foreach (ElementLoad eLoad in eloads.Where((eLoad) => (eLoad.MatchIds(ids))))
			{
				elem.add(eLoad);
			}

			foreach (Joint joint in joints.Where((joint) => (joint.MatchIds(ids))))
			{
				if (joint != null)
				{
					// A JointAgent or JointLine is skipped; joints after it are still added to
					// the element.
					if (joint is JointAgent)
						continue;
					else if (joint is JointLine)
						continue;
					else
						joint.addTo(elem);
				}
			}

			return elem;
		}

		/// <summary>
		/// Passes an empty node list, so the default BuilderBeam is used.
		/// </summary>
		public ModelElementStraightLine createFemBeam(string id)
		{
			return createFemBeam(_idMap.Index(id), new List<int>());
		}

		public int id_num(string id)
		{
			return _idMap.Index(id);
		}

		public override string ToString()
		{
			var lengthConv = UnitsConversionFactory.Conv().base_length;
			string output = base.ToString();
			if (output != string.Empty)
				output += "\n";
			// Reads node and element counts from the feb model, so buildFEModel must have run.
			output += "Model: " +
				"\nc.Length: " + string.Format("{0:0.0}", lengthConv.toUnit(characteristicLength())) + lengthConv.unitB +
				"\nNodes: " + febmodel.numberOfNodes() +
				"\nElements: " + febmodel.numberOfElements() +
				"\nMaterials: " + materials.Count.ToString() +
				"\nCross-sections: " + crosecs.Count.ToString() +
				"\nCross-section-checkers: " + crosecCheckers.Count.ToString() +
				"\nPoint-loads: " + ploads.Count.ToString() +
				"\nPoint-displacements: " + pointDisplacements.Count.ToString() +
				"\nPoint-masses: " + pmass.Count.ToString() +
				"\nMesh-loads: " + mloads.Count.ToString() +
				"\nBeam-loads: " + eloads.Count.ToString() +
				"\nSupports: " + supports.Count.ToString() +
				"\nBeamSets: " + beamsets.Count.ToString() +
				"\nGravities: " + gravities.Count.ToString() +
				"\nActive load case combinations: \n    '" +
					string.Join("'\n    '", lcActivation.LoadCaseCombinationNames.ToArray()) + "'" +
				"\nDefault result selection: \n    '" + dp.StateSelection + "'";
			return output;
		}


		/// <summary>
		/// Throws unless a feb model exists and reports displacements ready.
		/// </summary>
		public void check_results_availability()
		{
			if (febmodel == null || !febmodel.displacementsReady())
			{
				throw new Exception("There are no calculated results available for the model. Did you forget to calculate the model?");
			}
		}

		/// <summary>
		/// The out parameters supports, materials, crosecs and joints hide the fields of the same
		/// names, so in this method the model's data is reached through modelInstance.
		/// </summary>
		public void Disassemble(
			out List<Point3> points,
			out List<Line3> lines,
			out List<IMesh> meshes,
			out List<BuilderBeam> beams,
			out List<BuilderShell> shells,
			out List<Support> supports,
			out List<Load> loads,
			out List<FemMaterial> materials,
			out List<CroSec> crosecs,
			out List<Joint> joints,
			out List<CheckerBuilder> checkers,
			out MessageLogger logger)
		{
			logger = new MessageLogger();

			// The copy back from the feb model runs on a clone rather than on this instance.
			Model modelInstance = Clone();
			modelInstance.fe2model();

			// 1) nodes
			points = new List<Point3>(modelInstance.nodes.Count);
			foreach (var node in modelInstance.nodes)
				points.Add(node.pos);

			// 2) Lines and polylines in the beams
			lines = new List<Line3>();
			meshes = new List<IMesh>();
			var elemGeometryVisitorUI = new ElementGeometryVisitor(modelInstance, 0) { visibleOnly = false };
			elemGeometryVisitorUI.VisitElements();
			elemGeometryVisitorUI.result(lines, meshes);

			// compute buckling lengthts for beams
			var bklFactors = new feb.BucklingLength(modelInstance.febmodel);

			// 3.+4.) beams and shells
			beams = new List<BuilderBeam>();
			shells = new List<BuilderShell>();
			foreach (var elem in modelInstance.elems)
			{
				// Positions are turned into explicit points from the clone's nodes, so the
				// returned builders don't depend on node indices.
				var builderElem = elem.clonedBuilderElement();
				builderElem.Pos =
					new BuilderElementPositionByPoints(
						builderElem.Pos.Points(modelInstance.nodes, logger));

				// beams
				if (builderElem is BuilderBeam)
				{
					var builderBeam = builderElem as BuilderBeam;
					// Buckling lengths come from the clone's feb model and are looked up by each
					// element's fe_id.
					builderBeam
						.BucklingLength_SetEstimate(
							BuilderElementStraightLine.BucklingDir.bklY,
							bklFactors.bklLengthY(elem.fe_id));
					builderBeam
						.BucklingLength_SetEstimate(
							BuilderElementStraightLine.BucklingDir.bklZ,
							bklFactors.bklLengthZ(elem.fe_id));
					builderBeam
						.BucklingLength_SetEstimate(
							BuilderElementStraightLine.BucklingDir.bklLT,
							bklFactors.bklLengthLT(elem.fe_id));
					beams.Add(builderBeam);
					continue;
				}

				// shells
				if (builderElem is BuilderShell)
				{
					shells.Add(builderElem as BuilderShell);
					continue;
				}
			}

			// 5.) Supports
			supports = new List<Support>(modelInstance.supports.Count);
			// Each support copy gets its node's current position.
			foreach (Support support in modelInstance.supports)
			{
				Support supportDisassembled = support.Clone();
				supportDisassembled.position = modelInstance.nodes[supportDisassembled.node_ind].pos;
				supports.Add(supportDisassembled);
			}

			// 6.) Loads
			loads = modelInstance._inLoads;

			// 7.) Materials
			materials = new List<FemMaterial>(modelInstance._inMaterials.Count);
			// Keeps only non-null, user-defined materials; the same filter applies to
			// cross-sections below.
			materials.AddRange(modelInstance._inMaterials.Where(
				(material) => material != null).Where((material) => material.user_defined));

			// 8.) Cross-sections
			crosecs = new List<CroSec>(modelInstance._inCroSecs.Count);
			crosecs.AddRange(modelInstance._inCroSecs.Where(
				(crosec) => crosec != null).Where((crosec) => crosec.user_defined));

			// 9.) Joints
			joints = new List<Joint>(modelInstance.joints.Count);
			joints.AddRange(modelInstance.joints.Where((joint) => joint != null));

			// 10.) Checkers
			checkers = new List<CheckerBuilder>(modelInstance.crosecCheckers.Count);
			checkers.AddRange(modelInstance.crosecCheckers.Where((checker) => checker != null));
		}

		public IEnumerable<ModelElement> Elements(IEnumerable<string> ids)
		{
			if (!ids.Any())
				foreach (var elem in elems)
					yield return elem;

			// Ids are resolved through the element-id mapper; as an iterator, the lookup runs only
			// when the result is enumerated.
			List<int> inds_sel = elemId2elemInd.Select(ids);
			foreach (var ind_sel in inds_sel)
			{
				yield return elems[ind_sel];
			}
		}

		public IEnumerable<ModelElement> Elements()
		{
			return elems;
		}

		/// <summary>
		/// An unknown guid throws KeyNotFoundException, but only when the result is first
		/// enumerated.
		/// </summary>
		public IEnumerable<ModelElement> Elements(Guid guid)
		{
			var inds = elemGuid2Ind[guid];
			foreach(var i in inds)
			{
				yield return elems[i];
			}
		}

		public IEnumerable<ModelElement> Elements(IEnumerable<int> inds)
		{
			return inds.Select(ind => elems[ind]);
		}

		public IEnumerable<int> ElementInds(Guid guid)
		{
			// Throws KeyNotFoundException at once for an unknown guid.
			return elemGuid2Ind[guid];
		}

		public IEnumerable<int> ElementInds(IReadOnlyList<Guid> guids)
		{
			// Indices are concatenated in guid order; an unknown guid throws while enumerating.
			return guids.SelectMany(guid => elemGuid2Ind[guid]);
		}

		public IEnumerable<int> ElementInds(IReadOnlyList<string> ids)
		{
			return element_selector.Select(ids);
		}

		/// <summary>
		/// Uses the kd-tree, which reflects node positions at the last CreateNodeKdTree call.
		/// </summary>
		public int NodeInd(Point3 pos, double limitDist)
		{
			return _pointTree.snapIndex_minConnect(pos.X, pos.Y, pos.Z, limitDist);
		}

		public IEnumerable<int> NodeIndToElementInds(int nodeInd)
		{
			// Returns null when no element uses the node.
			_nodeInd2ElemInd.TryGetValue(nodeInd, out var elemInds);
			return elemInds;
		}

		public Support Support(int nodeInd)
		{
			// Returns null when no support sits at the node.
			_nodeInd2Support.TryGetValue(nodeInd, out var support);
			return support;
		}

		public void CreateNodeKdTree()
		{
			// Inserts every node in list order, then orders the whole range; must be called again
			// after nodes change for NodeInd to see them.
			_pointTree = new feb.NKDTreeDupli(nodes.Count);
			foreach (var node in nodes)
			{
				_pointTree.insert(node.pos.X, node.pos.Y, node.pos.Z);
			}

			_pointTree.order(0, nodes.Count);
		}

		private void calculateBoundingBox()
		{

			// An empty model gets a unit box at the origin so later size calculations have a
			// non-zero diagonal.
			if (nodes.Count == 0)
			{
				_boundingBox = new BoundingBox3(0, 0, 0, 1, 1, 1);
				return;
			}

			// Starts from the first node and widens per axis; e.g. nodes (0,0,0) and (2,-1,3) give
			// min (0,-1,0) and max (2,0,3).
			Point3 min = new Point3(nodes[0].pos);
			Point3 max = new Point3(nodes[0].pos);

			// 1) compute geometric bounds on the entire mesh
			for (int i = 1; i < nodes.Count; ++i)
			{
				Point3 p = nodes[i].pos;
				if (p.X < min.X)
					min.X = p.X;
				if (p.Y < min.Y)
					min.Y = p.Y;
				if (p.Z < min.Z)
					min.Z = p.Z;

				if (p.X > max.X)
					max.X = p.X;
				if (p.Y > max.Y)
					max.Y = p.Y;
				if (p.Z > max.Z)
					max.Z = p.Z;
			}

			_boundingBox = new BoundingBox3(min, max);
		}

		/// <summary>
		/// Both counts come from the feb model, not from elems.
		/// </summary>
		public int ShellCount { get => febmodel.numberOfTriShells(); }
		public int BeamCount { get => febmodel.numberOfElements(); }

		[System.Security.Permissions.SecurityPermission(
			System.Security.Permissions.SecurityAction.LinkDemand,
			Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context)
		{
			// base information
			base.GetObjectData(info, context);
			// Written alongside the data; the deserialization constructor doesn't read it back.
			info.AddValue("Version", LicenseUtil.Version);

			// model information
			info.AddValue("Nodes", nodes);
			info.AddValue("Elems", elems);

			// load cases
			info.AddValue("UserSuppliedLoads", _inLoads);
			info.AddValue("LCCombinations", lcCombinations);
			info.AddValue("LCCombinationOptions", lcCombinationOptions);
			info.AddValue("LCCombinationProperties", lcCombinationProperties);
			info.AddValue("LCCombinationCollection", lcCombinationCollection);
			info.AddValue("PointLoads", ploads);
			info.AddValue("PointDisplacements", pointDisplacements);
			info.AddValue("PointMasses", pmass);
			info.AddValue("MeshLoads", mloads);
			info.AddValue("ElementLoads", eloads);

			SerializationUtils.SerializeDict(info, gravities, "Gravities");
			info.AddValue("Supports", supports);
			info.AddValue("ElemSets", beamsets);
			info.AddValue("CodeCheckers", crosecCheckers);

			info.AddValue("UserSuppliedMaterials", _inMaterials);
			info.AddValue("Materials", materials);
			info.AddValue("UserSuppliedCroSecs", _inCroSecs);
			info.AddValue("CroSecs", crosecs);
			info.AddValue("Joints", joints);
			info.AddValue("JointLines", jointLines);

			// node and element retrieval
			info.AddValue("ElemId2Ind", _elemId2ElemInd);
			info.AddValue("BoundingBox", _boundingBox);

			// buffered values
			info.AddValue("MaxPointload", _maxAbsPointLoad);

			// display information
			info.AddValue("DisplayProps", dp);

			// output
			info.AddValue("MaxDisp", maxDisp);
			info.AddValue("MinEpsX", minEpsX);
			info.AddValue("MaxEpsX", maxEpsX);
			info.AddValue("MinMaxEpsX_isValid", minmaxEpsX_isValid);

			info.AddValue("ResultType", _resultType);
			// Keys here must match those read by the deserialization constructor; a renamed key
			// fails to read back.
			info.AddValue("Guid", Guid);
		}

		#region Equality

		/// <summary>
		/// Non-Model objects and null compare unequal; other models are compared by Guid.
		/// </summary>
		public override bool Equals(object other)
		{
			Model otherModel = other as Model;
			if (otherModel == null)
				return false;

			if (!ReferenceEquals(this, other))
				return Equals(otherModel);

			return true;
		}

		public bool Equals(Model item)
		{
			if (item == null)
				return false;

			// Two models are equal only when their Guids match, so a Clone never equals its source
			// while a deserialized copy equals the model it was saved from.
			return this.guid == item.guid;
		}

		public override int GetHashCode()
		{
			// Hashes the same Guid as Equals, so equal models hash alike.
			return guid.GetHashCode();
		}
		#endregion

		Object ICloneable.Clone()
		{
			return this.Clone();
		}
	}
}
