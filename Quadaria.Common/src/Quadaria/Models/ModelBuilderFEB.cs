/*
 * Turns a Model into a feb.Model and maps FE-side changes back into the Model. build creates
 * nodes, supports, materials, cross sections, eccentricities, finite elements, point masses and
 * joints, in that order, and returns the FE model. AddLoadsAndSupports fills load cases, gravity,
 * element and point loads, supports and prescribed displacements into the FE model held in
 * model.febmodel. updateModelFromFEModel copies node positions back and turns FE elements added
 * after build into model elements. updateNIIFromFEModel copies per-element NII values. The Model's
 * node and element lists are replaced with new lists rather than edited in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Quadaria.Geometry;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Loads;
using Quadaria.Joints;
using Quadaria.Materials;
using Quadaria.Nodes;
using Quadaria.Supports;
using Quadaria.Utilities;
using Quadaria.Loads.Combination;
using Quadaria.Results;

using feb;
using Node = Quadaria.Nodes.Node;

namespace Quadaria.Models
{
	/// <summary>
	/// Provides methods to build a FEM model for FEBio from a Model.
	/// </summary>
	public class ModelBuilderFEB
	{
		/// <summary>
		/// The only state of the builder; every instance method reads or replaces members of this
		/// model.
		/// </summary>
		protected Model model_;

		/// <summary>
		/// Constructs a FEM model builder.
		/// </summary>
		/// <param name="model"> A model without any finite elements </param>
		public ModelBuilderFEB(Model model)
		{
			this.model_ = model;
		}

		/// <summary>
		/// Adds load cases, gravities, loads, supports and pointDisplacements to the FE model of a Model.
		/// </summary>
		/// <param name="model"> A model whose FE model receives the loads and supports </param>
		/// <param name="lcActivation"> A load cases activation. </param>
		public static void AddLoadsAndSupports(Model model, LoadCaseActivation lcActivation)
		{
			feb.Model febmodel = model.febmodel;
			// The load case count is set before any load is added, since the gravity and load
			// calls below pass load case indexes.
			febmodel.numberOfLoadCases(lcActivation.NumberOfLoadCases);

			foreach (GravityLoad gravity in model.gravities.Values)
			{
				// Item1 holds the load case indexes that the gravity's load case contributes to,
				// and Item2 holds the matching factors.
				Tuple<feb.VectIndexes, feb.VectReal> ti = lcActivation.ContributionIndexesFactors(gravity.LcName);
				febmodel.gravity(ToFeb.ConvertToFebVec3d(gravity.force), ti.Item1, ti.Item2);
			}

			// Inactive elements receive no loads; active ones are processed in parallel in no
			// fixed order, so AddFebLoads runs concurrently on the shared febmodel.
			model.elems.AsParallel()
				.Where(elem => elem.IsActive)
				.ForAll(elem => elem.AddFebLoads(febmodel, lcActivation));

			foreach (PointLoad pl in model.ploads)
				pl.addTo(model, lcActivation, febmodel);

			// collect the fixed dof indices of each supported node
			Dictionary<int, HashSet<int>> constraints = new Dictionary<int, HashSet<int>>();
			
			// Existing boundary conditions are cleared before supports are added again.
			febmodel.clear_boundary_conditions();
			foreach (Support support in model.supports)
			{
				support.addTo(model, lcActivation, febmodel);
				// Supports on the same node are merged, so the set holds the union of their fixed
				// dofs and repeated dofs collapse into one entry.
				if (!constraints.TryGetValue(support.node_ind, out HashSet<int> dofHashSet))
				{
					dofHashSet = new HashSet<int>();
					constraints[support.node_ind] = dofHashSet;
				}
				foreach (int dof in support.DofIndexes)
					dofHashSet.Add(dof);
			}
			// Each point displacement receives the merged map of fixed dofs per node.
			foreach (PointDisplacement pd in model.pointDisplacements)
				pd.addTo(model, lcActivation, constraints, febmodel);
		}

		/// <summary>
		/// Nodes are added first because supports, elements, masses and joints refer to nodes by
		/// index; inactive elements are deactivated only when soft_kill is false.
		/// </summary>
		public feb.Model build(bool soft_kill = true)
		{
			feb.Model febmodel = new feb.Model(model_.lcActivation.NumberOfLoadCases);

			// adding nodes
			addTo(model_.nodes, febmodel, model_.lcActivation.NumberOfLoadCases);

			// adding supports
			foreach (Support support in model_.supports)
				support.addTo(model_, model_.lcActivation, febmodel);

			// adding materials
			foreach (FemMaterial material in model_.materials)
				material.addTo(febmodel);

			// adding cross sections
			foreach (CroSec croSec in model_.crosecs)
				croSec.addTo(model_, febmodel);

			// adding default eccentricity
			Dictionary<Guid, int> guid2indMap = new Dictionary<Guid, int>()
			{
				[ElementEccentricity.Default.guid] = 0
			};

			// adding eccentricity and mapping guid -> index
			foreach (ModelElement elem in model_.elems)
			{
				// The default eccentricity is seeded at index 0 and is not added here; each other
				// distinct eccentricity gets the next index in first-seen order and is added once,
				// so eccentricities D, A, A, B map to A=1 and B=2.
				if (guid2indMap.ContainsKey(elem.ecce.guid))
					continue;

				// the guid -> index mapping & adding eccentricity
				guid2indMap[elem.ecce.guid] = guid2indMap.Count;
				elem.ecce.addTo(febmodel);
			}

			// adding finite elements
			int femIndex = 0;
			foreach (ModelElement elem in model_.elems)
			{
				try {
					// femIndex is the element's zero-based position; a failure is rethrown as a
					// ModelException that carries that position and the original message.
					elem.addTo(febmodel, model_.lcActivation, femIndex);
				}
				catch (Exception ex)	{
					throw new ModelException("Element number " + femIndex.ToString() + ": " + ex.Message);
				}
				femIndex++;
			}

			// deactivate the elements that are not currently active
			if (!soft_kill)
			{
				// Inactive elements stay in the FE model and are switched off through their fe_id.
				for (int ielem = 0; ielem < febmodel.numberOfElements(); ielem++)
					if (!model_.elems[ielem].IsActive)
						febmodel.element(model_.elems[ielem].fe_id).activate(false);
			}

			// updateModelFromFEModel treats every FE element from this index on as created later
			// by the FE side.
			model_.NumberOfCreatedFiniteElements = febmodel.numberOfElements();


			foreach (PointMass pmass in model_.pmass)
				febmodel.node(pmass.node_ind)
					.addMass(pmass.mass(), ToFeb.ConvertToFebVec3d(pmass.MassDirection));

			UnitsConversionFactory uf = UnitsConversionFactory.Conv();
			febmodel.force_to_mass_conversion_factor(uf.force2mass().toBase(1));

			// joints
			buildBeamJoints(febmodel);
			// Joints are built after the elements because they attach to FE nodes and elements.
			buildLineJoints(febmodel);

			return febmodel;
		}

		public void updateModelFromFEModel()
		{
			// Nothing happens unless the FE model exists and has been mapped.
			if (!model_.febmodelWasMapped || model_.febmodel == null)
				return;

			// A new list is used, and each node is replaced by a copy whose pos and pos_disp both
			// take the FE position.
			model_.nodes = new List<Node>(model_.nodes);
			for (int i = 0; i < model_.nodes.Count; i++) {
				feb.Vec3d pos = model_.febmodel.node(i).pos();
				Point3 p = new Point3(pos.x(), pos.y(), pos.z());
				model_.nodes[i] = new Node(model_.nodes[i]) { pos = p, pos_disp = p };
			}
			// FE nodes beyond the old count are new and are appended with their FE index.
			for (int i = model_.nodes.Count; i < model_.febmodel.numberOfNodes(); i++) {
				feb.Vec3d pos = model_.febmodel.node(i).pos();
				model_.nodes.Add(new Node(i, new Point3(pos.x(), pos.y(), pos.z())));
			}

			model_.elems = new List<ModelElement>(model_.elems);
			int numOldElemnts = model_.elems.Count;

			model_.elemId2elemInd = new IdMapper(model_.elemId2elemInd);
			var elementWasSplit = new Dictionary<int, bool>();
			// A non-negative id_num names the model element an FE element came from; that element
			// is split once, and ids past the old element count are skipped. A negative id_num
			// produces a new beam whose id is -id_num-1, so -1 gives 0 and -3 gives 2, built from
			// the first two FE nodes.
			for (int i = model_.NumberOfCreatedFiniteElements; i < model_.febmodel.numberOfElements(); i++)
			{
				feb.Element febElem = model_.febmodel.element(i);
				int modelElemId = febElem.id_num();
				if (modelElemId >= 0)
				{
					if (modelElemId >= numOldElemnts || elementWasSplit.ContainsKey(modelElemId))
						continue;

					// set elements from a newly created model element
					model_.elems[modelElemId].split_elem(modelElemId, model_.febmodel, model_.elems, model_.elemId2elemInd);
					elementWasSplit[modelElemId] = true;
				}
				else
				{
					// create an element from an element of FEBio
					List<int> node_indexes = new List<int>() { febElem.node(0).ind(), febElem.node(1).ind() };
					ModelElementStraightLine elem = model_.createFemBeam(-febElem.id_num() - 1, node_indexes);
					// The model index is the next list position and the FE index is i.
					elem.set_fe_and_model_index(model_.elems.Count, i);

					model_.elems.Add(elem);
					// The element is enlisted under its id, its index as text and the empty
					// string.
					model_.element_selector.Enlist(elem.id,            elem.ind);
					model_.element_selector.Enlist(elem.ind.ToString(),elem.ind);
					model_.element_selector.Enlist(string.Empty,       elem.ind);
				}
			}
			// Clearing the flag and moving the count forward makes a second call do nothing until
			// the FE model is mapped again.
			model_.febmodelWasMapped = false;
			model_.NumberOfCreatedFiniteElements = model_.febmodel.numberOfElements();
		}

		public void updateNIIFromFEModel()
		{
			// Only elements whose NII value changed are cloned; unchanged elements are reused, and
			// the new list replaces the old one.
			var elems = new List<ModelElement>(model_.elems.Count);
			foreach (ModelElement elem in model_.elems)
			{
				double nII = model_.febmodel.element(elem.fe_id).SWIG_NII_value();
				if (nII != elem.nII)
				{
					ModelElement newElement = elem.Clone();
					newElement.nII = nII;
					elems.Add(newElement);
				}
				else {
					elems.Add(elem);
				}
			}
			model_.elems = elems;
		}

		public void addTo(List<Node> nodes, feb.Model femodel, int numLC)
		{
			feb.VectNode febnodes = new feb.VectNode(nodes.Count);
			foreach (feb.Node febnode in from node in nodes select new feb.Node(node.pos.X, node.pos.Y, node.pos.Z, numLC))
			{
				// With swigCMemOwn false the managed wrapper does not delete the native node,
				// leaving it to the native side.
				febnode.swigCMemOwn = false;
				febnodes.Add(febnode);
			}
			femodel.@add(febnodes);
		}

		protected void buildBeamJoints(feb.Model feb_model)
		{
			feb.VectJoint joints = new feb.VectJoint();

			foreach (ModelElement elem in model_.elems)
			{
				// Only truss elements that carry a joint take part.
				if (!(elem is ModelTruss truss) || truss.joint == null)
					continue;

				int k = 0;
				// k is the element's local node position and advances for skipped nodes too, so
				// jointDofs(k) always matches node j.
				foreach (int j in elem.fe_node_ind)
				{
					if (!truss.joint.jointDofs(k).Any())
					{
						k++;
						continue;
					}

					feb.VectJointDof dofs = new feb.VectJointDof();
					foreach (feb.JointDOF dof in truss.joint.jointDofs(k))
						dofs.Add(dof);

					// Each joint is attached to its element here and to the model in one call
					// after the loop.
					feb.Joint0D joint = new feb.Joint0D(feb_model.node(j), dofs)
					{
						swigCMemOwn = false
					};
					joints.Add(joint);
					feb_model.element(truss.fe_id).addJoint(joint);
					k++;
				}
			}

			feb_model.@add(joints);
		}

		protected void buildLineJoints(feb.Model feb_model)
		{
			feb.VectJoint joints = new feb.VectJoint();
			// The key is the ElementIds list object; List<string> compares by reference, so two
			// joint lines share a mesh only if they hold the same list instance.
			Dictionary<List<string>, feb.ShellMesh> shellMeshDictionary = new Dictionary<List<string>, feb.ShellMesh>();

			for (int i = 0; i < model_.jointLines.Count; i++)
			{
				JointLine jointLine = model_.jointLines[i];
				// Joint lines whose positions lack unique endpoints produce no joints.
				if (!jointLine.Pos.UniqueEndpoints())
					continue;

				if (!shellMeshDictionary.TryGetValue(jointLine.ElementIds, out feb.ShellMesh mesh))
				{
					IEnumerable <int> modelMembers;
					// Member indexes come from the element ids and from the guids; only membranes
					// add to the mesh, which is finalized before use.
					modelMembers = model_.elemId2elemInd.Select(jointLine.ElementIds)
						.Concat(jointLine.ElementGuids.SelectMany(guid =>
							model_.ElemGuid2Ind[guid]
						));

					mesh = new feb.ShellMesh();
					foreach (int modelMemberIndex in modelMembers)
					{
						if (model_.elems[modelMemberIndex] is ModelMembrane modelMembrane)
						{
							mesh.add(modelMembrane.feMesh(feb_model));
						}
					}
					mesh.finalizeConstruction();
					shellMeshDictionary[jointLine.ElementIds] = mesh;
				}

				feb.JointGeneratorLine jointGenerator = new feb.JointGeneratorLine(mesh);
				feb.VertexSet vertexSet = new feb.VertexSet();

				foreach (int index in jointLine.Pos.Indexes())
				{
					vertexSet.addVertex(feb_model.node(index));
				}

				// A joint line with an empty vertex set is skipped.
				if (vertexSet.nVertexes() == 0)
					continue;

				feb.VectJointDof dofs = new feb.VectJointDof();
				int l = 0;
				// The position in c is the dof index, and null entries are skipped but still
				// advance it; c = {null, 5, null, 2} gives dofs (1, 5) and (3, 2).
				foreach (double? value in jointLine.c)
				{
					if (value.HasValue) {
						feb.JointDOF joinDof = new feb.JointDOF(l, value.Value);
						dofs.Add(joinDof);
					}
					l++;
				}

				feb.VectIndexes indeces = new feb.VectIndexes();
				// addJoints fills indeces, which is stored in a new JointLine that replaces the
				// entry at i.
				feb.VectJoint addedJoint = jointGenerator.addJoints(vertexSet, dofs, ToFeb.ConvertToFebVec3d(jointLine.Ydir), ToFeb.ConvertToFebVec3d(jointLine.Zdir), jointLine.DAlpha, indeces);
				foreach (feb.Joint joinItem in addedJoint)
					joinItem.swigCMemOwn = false;

				joints.AddRange(addedJoint);
				model_.jointLines[i] = new JointLine(jointLine, indeces);
			}
			feb_model.@add(joints);
		}
	}
}
