/*
 * Collects the forces and moments of every beam meeting at one node of an analysed model.
 * SolveInstance clones the model, resolves the node from an index or a coordinate, and sets the
 * display load case. It passes a reference plane and a local/global flag to NodeForces.solve,
 * which returns one result per connected beam. Each result becomes one list item (element,
 * direction) and one branch of the force, moment and load-case-index trees, so list position and
 * branch order match.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.GHopper.Elements;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Utilities;
using Rhino.Geometry;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;

namespace Quadaria.GHopper.Results
{
    public class Component_NodeForces : GH_Component
    {
        public Component_NodeForces() : base(Properties.Resources._NodeForces_Quadaria3D_, Properties.Resources._N_minus_Forces, Properties.Resources._RetrievesSectionForcesAndAdditionalInformationForAllBeamsAroundAGivenNode, CategoryName.name(), SubCategoryName.results())
        {
            Hidden = true;
        }

        protected override System.Drawing.Bitmap Icon => Quadaria.Properties.Resources.NodeForces;
        public override Guid ComponentGuid
        {
            get { return new Guid("{D3212709-A77E-406E-AE71-26F99F9D36DC}"); }
        }
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.secondary;
            }
        }

        private List<string> _loadCaseOptions = new List<string>();

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Model(), Properties.Resources._AnalyzedModel, Properties.Resources._Model, Properties.Resources._ModelWithCalculatedDisplacements, GH_ParamAccess.item);
            // Accepts either a node index or a coordinate; TryGetNodeIndex later turns it into an
            // index.
            pManager.AddGenericParameter(Properties.Resources._Pos_or_Ind, Properties.Resources._Pos_or_Ind, Properties.Resources._InputIndexOrCoordinate, GH_ParamAccess.item);
            // The default plane is Plane3.Default converted to a Rhino plane, the same plane used
            // to replace an invalid input in SolveInstance.
            pManager.AddPlaneParameter(Properties.Resources._PlaneOfReference, Properties.Resources._Plane, Properties.Resources._PlaneForOrientingTheOutputDirectionsValidAlsoForCrossSectionForcesInCaseLocalIsSetToFalseDefaultsToT, GH_ParamAccess.item, ToRhino.Convert(Plane3.Default));
            Params.Input[2].Optional = true;
            pManager.AddTextParameter(Properties.Resources._LoadCaseCombination, Properties.Resources._LCase, Properties.Resources._NameOfLoadCaseCombinationForWhichToRetrieveResults + Properties.Resources.IfNoInputIsProvidedTheResultsForTheDefaultLoadCaseAreRetrievedTheDefaultLoadCaseIsEitherTheOneSelectedByTheNearestUpstreamComponentOrTheFirstActiveLoadCaseIfNoLoadCaseSelectionHasBeenMadeIfYouReUnsureAboutTheCurrentDefaultLoadCaseYouCanConnectTheModelToAPanelWhichWillDisplayTheRelevantInformation, GH_ParamAccess.item);
            Params.Input[3].Optional = true;
            // Defaults to false, so forces are given in the reference plane's directions unless
            // local element axes are requested.
            pManager.AddBooleanParameter(Properties.Resources._Local_questionmark_, Properties.Resources._Local_questionmark_, Properties.Resources._TrueIfTheBeamCrossSectionForcesShallBeReferencedToTheLocalCoordinateSystemOfTheElements, GH_ParamAccess.item, new List<bool>() { false });
            Params.Input[4].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Model(), Properties.Resources._Model, Properties.Resources._Model, Properties.Resources._ModelFromWhichNodeForcesWereRetrieved);
            pManager.AddParameter(new Param_Element(), Properties.Resources._Elements, Properties.Resources._Elems, Properties.Resources._ElementsConnectedToTheNode, GH_ParamAccess.list);
            pManager.AddVectorParameter(Properties.Resources._Direction, Properties.Resources._Dir, Properties.Resources._DirectionOfTheElementPointingAwayFromTheNode, GH_ParamAccess.list);
            pManager.AddVectorParameter(Properties.Resources._Forces, Properties.Resources._Fs, Properties.Resources._ForcesAtTheBeamConnectionEachBranchContainsTheSelectedLoadCaseResultsForOneBeam, GH_ParamAccess.list);
            pManager.AddVectorParameter(Properties.Resources._Moments, Properties.Resources._Ms, Properties.Resources._MomentsAtTheBeamConnectionEachBranchContainsTheResultsOfTheSelectedLoadCaseResultsForOneBeam, GH_ParamAccess.list);
            pManager.Register_IntegerParam(Properties.Resources._LoadCaseIndex, Properties.Resources._LCInd, Properties.Resources._IndexOfTheGoverningLoadCaseWithinTheLoadCaseCombination_minus_1ResultsInCaseOfNoSingleLoadCaseGovern_2);
        }

        protected override void BeforeSolveInstance()
        {
            ValueListUtils.updateValueLists(this, 2, _loadCaseOptions, null, GH_ValueListMode.DropDown);
        }

        protected override void SolveInstance(IGH_DataAccess da)
        {
            #region inputs

            GH_Model gh_model = null;
            if (!da.GetData(0, ref gh_model))
                return;
            Grasshopper.Kernel.Types.IGH_Goo gh_posind = null;
            if (!da.GetData(1, ref gh_posind))
                return;
            // The clone keeps fe2model and the load-case change from altering the upstream model.
            Model model = gh_model.Value.Clone();
            model.fe2model();
            // Pre-filled with the default plane so a value is present even if GetData leaves it
            // unchanged.
            GH_Plane gh_plane = new GH_Plane(ToRhino.Convert(Quadaria.Geometry.Plane3.Default));
            da.GetData(2, ref gh_plane);
            // An invalid plane, such as one with zero-length axes, is replaced by the default
            // rather than stopping the component, and a warning is raised.
            if (!gh_plane.IsValid)
            {
                gh_plane = new GH_Plane(ToRhino.Convert(Quadaria.Geometry.Plane3.Default));
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Invalid plane input encountered. Replaced it with the global coordinate system plane.");
            }
            Plane3 plane = ToSynoRo.Convert(gh_plane.Value);

            // The model's current state selection is the fallback when no load case is given; the
            // input then overrides it.
            String activeLcName = model.dp.StateSelection;
            da.GetData(3, ref activeLcName);
            activeLcName = StringUtil.RemoveInvisibleChars(activeLcName);
            // The display settings are cloned so SetDisplayLoadCase changes only this copy.
            model.dp = (ModelDisplay)model.dp.Clone();
            model.dp.SetDisplayLoadCase(model, activeLcName);

            bool local = false;
            da.GetData(4, ref local);

            // If the input matches no node, the error names the iteration and the Pos|Ind input,
            // and no outputs are set.
            if (!gh_posind.TryGetNodeIndex(model, out int pos_ind, out string err_posind))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, String.Format("Node-index {0}: Input plug 'Pos|Ind': ", da.Iteration) + err_posind);
                return;
            }

            List<NodeForces.NodeForcesResult> forces;
            try
            {
                // Fills one NodeForcesResult per beam connected to the node, in the reference
                // frame chosen by plane and local.
                NodeForces.solve(model, pos_ind, plane, activeLcName, local, false, out forces);
            }
            catch (Exception ex)
            {
                // The iteration number identifies which model failed when several are processed.
                string outMessage = "Model of iteration #" + da.Iteration.ToString() + ": " + ex.Message;
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, outMessage);
                return;
            }
            #endregion
            #region outputs
            UnitsConversionFactory convs = UnitsConversionFactory.Conv();
            UnitConversion forceConv = convs.PointLoad();
            UnitConversion momentConv = convs.PointMoment();
            // Every projection walks the same forces list, so item i of Elems and Dir and branch i
            // of each tree describe the same beam.
            var outDirs = forces.Select(i1 => ToRhino.Convert(i1.Dir));
            var outElems = forces.Select(i1 => new GH_Element(i1.Beam));
            // Each beam's force and moment vectors, one per load case, are converted to display
            // units before being turned into Rhino vectors.
            var outForces = forces.Select(i1 => i1.Forces.Select(i2 => ToRhino.Convert(forceConv.toUnit(i2))));
            var outMoments = forces.Select(i1 => i1.Moments.Select(i2 => ToRhino.Convert(momentConv.toUnit(i2))));
            var indices = forces.Select(i1 => i1.governingLoadCaseInds.Select(i2 => new Grasshopper.Kernel.Types.GH_Integer(i2)));
            // Trees are built under the model input's target path, one branch per connected beam.
            var outputIdPath = da.ParameterTargetPath(0);
            da.SetData(0, new GH_Model(model));
            da.SetDataList(1, outElems);
            da.SetDataList(2, outDirs);
            da.SetDataTree(3, ToGH.DataTree(outForces, outputIdPath));
            da.SetDataTree(4, ToGH.DataTree(outMoments, outputIdPath));
            da.SetDataTree(5, ToGH.DataTree(indices, outputIdPath));
            #endregion
        }
    }
}
