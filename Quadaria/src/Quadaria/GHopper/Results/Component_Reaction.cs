/*
 * Retrieves support reactions from an analysed model for a chosen load case and returns them as
 * Grasshopper vectors, planes and integers. The input model is cloned and its display settings
 * copied before the load case is applied, so upstream components keep their own instance. Node
 * inputs are each turned into node indices; if any cannot be resolved, all the failures are
 * reported and the solve stops. The core solver fills per-node force and moment lists and total
 * sums, which are converted to the reaction units used in the output labels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.Geometry;
using Quadaria.Models;
using Grasshopper.Kernel.Types;
using Quadaria.Results;
using Quadaria.Properties;
using Quadaria.Utilities;
using Grasshopper.Kernel.Parameters;

namespace Quadaria.GHopper.Results
{
	/// <summary>
	///     A Grasshopper component that displays the reaction forces and momentum at supported nodes.
	/// </summary>
	// ReSharper disable once InconsistentNaming
	// ReSharper disable once UnusedMember.Global
	public class Component_Reaction : GH_Component
	{
		/// <summary>
		///     Initializes a new instance of the <see cref="Component_Reaction" /> class.
		/// </summary>
		public Component_Reaction()
			: base(Resources._ReactionForces_Quadaria3D_, Resources._React + StringUtil.EnglishNickname("React"),
				Resources._ReturnsReactionForcesAndMomentsAtSupports, CategoryName.name(), SubCategoryName.results())
		{
			// Setting Hidden turns the component's preview off by default when it is placed on the
			// canvas.
			Hidden = true;
		}

		/// <summary>
		///     Gets the unique ID for this component. Do not change this ID after release.
		/// </summary>
		public override Guid ComponentGuid => new Guid("4786A421-313C-4673-B8B0-20B59742A7F2");

		/// <summary>
		///     Gets the exposure castle-level in which the component will be shown.
		/// </summary>
		public override GH_Exposure Exposure => GH_Exposure.secondary;

		/// <summary>
		///     Provides an Icon for the component.
		/// </summary>
		protected override Bitmap Icon => Resources.ReactionForces;

		/// <summary>
		///     Defines the input parameters for the component.
		/// </summary>
		/// <param name="pManager">Input parameter manager.</param>
		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddParameter(new Param_Model(),
				Resources._AnalyzedModel,
				Resources._Model,
				Resources._ModelWithCalculatedDisplacements,
				GH_ParamAccess.item);
			// Generic access lets each item be either a node index or a position; TryGetNodeIndex
			// decides which when solving.
			pManager.AddGenericParameter(Resources._Positions_or_Indexes,
				Resources._Pos_or_Inds,
				Resources._InputOfIndexesOrCoordinatesOfNodesForWhichToRetrieveTheSupportReactionsInCaseOfNoInputAllSupportReac,
				GH_ParamAccess.list);
			// Input 1 is made optional right after it is added, because Params.Input is indexed by
			// registration order; inserting a parameter earlier would shift these indices.
			Params.Input[1].Optional = true;
			pManager.AddTextParameter(Resources._LoadCase,
				Resources._LCase,
				Resources._SelectLoadCaseToBeDisplayedInEachPointOfTheStructureByProvidingAStringOfTheFollowingFormLoadCaseComb +
				Resources.IfNoInputIsProvidedTheResultsForTheDefaultLoadCaseAreRetrievedTheDefaultLoadCaseIsEitherTheOneSelectedByTheNearestUpstreamComponentOrTheFirstActiveLoadCaseIfNoLoadCaseSelectionHasBeenMadeIfYouReUnsureAboutTheCurrentDefaultLoadCaseYouCanConnectTheModelToAPanelWhichWillDisplayTheRelevantInformation,
				GH_ParamAccess.item);
			Params.Input[2].Optional = true;
		}

		/// <summary>
		///     Defines the output parameters for the component.
		/// </summary>
		/// <param name="pManager">Output parameter manager.</param>
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			// The unit labels are read once at registration, so the names show the units active
			// when the component was created.
			UnitsConversionFactory unitConversionFactory = UnitsConversionFactory.Conv();
			UnitConversion rfunit = unitConversionFactory.ReactionForce();
			UnitConversion rmunit = unitConversionFactory.ReactionMoment();

			pManager.RegisterParam(new Param_Model(), Resources._Model, Resources._Model,
				Resources._ModelFromWhichReactionForcesWereRetrieved);
			// Output slots run 0 model, 1 forces, 2 moments, 3 support planes, 4 force sum, 5
			// moment sum, 6 governing load case indices; SolveInstance writes to these fixed
			// numbers.
			pManager.Register_VectorParam(string.Format(Resources._ReactionForces0, rfunit.unitB),
				Resources._RF,
				string.Format(
					Resources._ReactionForces0AtAllSupportsInCaseALocalCoordinateSystemWasUsedForDefiningTheSupportOrientationReact,
					rfunit.unitB));
			pManager.Register_VectorParam(
				string.Format(Resources._ReactionMoments0, rmunit.unitB),
				Resources._RM,
				string.Format(
					Resources._ReactionMoments0AtAllSupportsInCaseALocalCoordinateSystemWasUsedForDefiningTheSupportOrientationReac,
					rmunit.unitB));
			pManager.Register_PlaneParam(
				Resources._SupportPosition,
				Resources._Pos,
				Resources._ListOfPositionsAndOrientationsOfTheSupports);
			pManager.Register_VectorParam(
				string.Format(Resources._SumOfReactionForces0, rfunit.unitB),
				Resources._SumRF,
				string.Format(
					Resources._SumOfReactionForces0AtAllSupportsOrientedAccordingToTheGlobalCoordinateSystem,
					rfunit.unitB));
			pManager.Register_VectorParam(
				string.Format(Resources._SumOfReactionMoments0, rmunit.unitB),
				Resources._SumRM,
				string.Format(
					Resources._SumOfReactionMoments0AtAllSupportsOrientedAccordingToTheGlobalCoordinateSystem,
					rmunit.unitB));
			pManager.Register_IntegerParam(Resources._GoverningLoadCaseIndex,
				Resources._LCaseInd,
				Resources._IndexOfTheGoverningLoadCaseOr_minus_1InCaseNoSingleGoverningLoadCaseExists);
		}

		/// <summary>
		///     Solution that should be carried out by the component.
		/// </summary>
		/// <param name="da">Data access.</param>
		protected override void SolveInstance(IGH_DataAccess da)
		{
			// connect to the input parameters
			GH_Model gh_hm = null;
			// With no model, or a wrapper holding null, the component returns without setting any
			// output.
			if (!da.GetData(0, ref gh_hm) || gh_hm.Value == null)
			{
				return;
			}

			var nodeIndices = new List<IGH_Goo>();
			// hasNodeIndices is false when nothing is connected, and the indexes list then stays
			// empty for the solver.
			bool hasNodeIndices = da.GetDataList(1, nodeIndices);

			// The clone keeps fe2model and the load-case selection from changing the model held by
			// upstream components.
			Model m = gh_hm.Value.Clone();
			m.fe2model();
			string loadCase = null;
			da.GetData(2, ref loadCase);
			loadCase = StringUtil.RemoveInvisibleChars(loadCase);
			// The display settings are replaced by their own copy before SetDisplayLoadCase writes
			// to them.
			m.dp = (ModelDisplay) m.dp.Clone();
			m.dp.SetDisplayLoadCase(m, loadCase);
			bool error = false;
			IList<int> indexes = new List<int>();
			if (hasNodeIndices)
			{
				foreach (IGH_Goo nodeIndexGoo in nodeIndices)
				{
					// Every entry is checked before the error test below, so one bad entry does
					// not hide the reports for the others.
					if (nodeIndexGoo.TryGetNodeIndex(m, out int nodeIndex, out string errors))
					{
						indexes.Add(nodeIndex);
					}
					else
					{
						AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
							$"Node-index {da.Iteration}: Input plug 'Pos|Ind': {errors}");
						error = true;
					}
				}
			}

			// Any unresolved node stops the solve, even when other entries were valid.
			if (error)
			{
				return;
			}

			var ml = new MessageLogger();

			IEnumerable<Vector3> tmpFRes;
			IEnumerable<Vector3> tmpMRes;
			IEnumerable<Quadaria.Results.Reaction.NodeReaction> nodeReactions;
			try
			{
				// Exceptions from the solver become an error message tagged with the iteration,
				// and no outputs are set for it.
				Quadaria.Results.Reaction.solve(m, loadCase, indexes, out tmpFRes, out tmpMRes, out nodeReactions, ml);
			}
			catch (Exception e)
			{
				string msg = "Model of iteration #" + Convert.ToString(da.Iteration) + ": " + e.Message;
				AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
				return;
			}

			// Solver messages are shown only as warnings; the results are still written.
			if (ml.HasMessage())
			{
				AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
					$"Model of iteration #{da.Iteration}: {ml.Message()}");
			}

			// Wrap the result model into an IGH_Goo instance.
			var ghm = new GH_Model(m);

			// Return the results to their respective parameter holders.
			da.SetData(0, ghm);
			// Support planes come from each node reaction's Orientation, in the same order as the
			// force and moment branches.
			da.SetDataList(3, ToGH.Values(nodeReactions.Select(i => i.Orientation).ToList()));

			// The values are converted with the ReactionForce and ReactionMoment units, matching
			// the output labels.
			UnitsConversionFactory factory = UnitsConversionFactory.Conv();
			UnitConversion forceUnit = factory.ReactionForce();
			UnitConversion momentUnit = factory.ReactionMoment();

			// Each node gives its own list of force vectors, converted to the output unit; the
			// outer list becomes one tree branch per node.
			var fvals = nodeReactions.Select(
				i => i.Forces.Select(j => new GH_Vector(ToRhino.Convert(forceUnit.toUnit(j)))).ToList()).ToList();
			var mvals = nodeReactions.Select(i =>
				i.Moments.Select(j => new GH_Vector(ToRhino.Convert(momentUnit.toUnit(j)))).ToList()).ToList();
			// The sums become flat lists, since they are single totals rather than per-node
			// values.
			var fresult = tmpFRes.Select(i => new GH_Vector(ToRhino.Convert(forceUnit.toUnit(i)))).ToList();
			var mresult = tmpMRes.Select(i => new GH_Vector(ToRhino.Convert(momentUnit.toUnit(i)))).ToList();
			var governingLoadCaseInds =
				nodeReactions.Select(node => node.GoverningLoadCaseInds.Select(ind => new GH_Integer(ind)));
			// The target path of output 1 is the base for the trees of outputs 1, 2 and 6, so the
			// branches of those outputs line up with each other.
			var rPath = da.ParameterTargetPath(1);
			da.SetDataTree(1, ToGH.DataTree(fvals, rPath));
			da.SetDataTree(2, ToGH.DataTree(mvals, rPath));
			da.SetDataList(4, fresult);
			da.SetDataList(5, mresult);
			da.SetDataTree(6, ToGH.DataTree(governingLoadCaseInds, rPath));
		}
	}
}
