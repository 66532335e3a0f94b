/*
 * Adds a force-flow-lines mode to an asynchronous switcher component. registerEvaluationUnits
 * declares the mode's inputs and its output, and installs a ForceFlowLinesWorker under the unit's
 * name so the host can run that worker for this mode. The worker runs in the order GetData,
 * DoWork, SetData. GetData reads the model, load case, force directions, positions, sources and
 * tolerances. DoWork builds source lines and a state selector through Component_ShellLineResults
 * helpers, then calls ForceFlowLines.Solve, and SetData writes the model and a tree of lines. The
 * load-case option list is passed by reference to every worker created here, and a static
 * semaphore goes with it.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Threading;

using static Quadaria.GHopper.Utilities.UIWidgets.ValueListUtils;
using static Quadaria.GHopper.Utilities.FromGH;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Utilities;
using Quadaria.Geometry;
using Quadaria.Results;
using Quadaria.Elements;
using Grasshopper.Kernel.Types.Transforms;
using Quadaria.Elements.States.Selectors;
using Quadaria.Models;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Geometry;

namespace Quadaria.GHopper.Results
{
    public class SubComponent_ForceFlowLines : SubComponent
    {
        public SubComponent_ForceFlowLines(IGH_Component component) : base(component)
        {
        }

        const int DefaultLayerPos = 0;
        /// <summary>
        /// The worker fields start at these same defaults, so an input that is not read keeps the
        /// value the parameter shows.
        /// </summary>
        const double DefaultMaxSectionLength = 0.5;
        static readonly double DefaultAngleTolerance = 5.0;
        static readonly double DefaultTheta = 0;

        /// <summary>
        /// This single list instance is handed to each worker's GetData and to updateValueLists in
        /// BeforeSolveInstance.
        /// </summary>
        List<string> _loadCaseOptions = new List<string>();

        /// <summary>
        /// Static, with one slot, so it has at most one holder at a time across all instances of
        /// this subcomponent; GetDataUtil receives it together with the option list.
        /// </summary>
        public static SemaphoreSlim LoadCaseOptionsBlock = new SemaphoreSlim(1, 1);


        /// <summary>
        /// No computation happens here, because results come from the worker; this only resets the
        /// message to empty and the level to Blank.
        /// </summary>
        public override void SolveInstance(IGH_DataAccess da, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = string.Empty;
            level = GH_RuntimeMessageLevel.Blank;
        }

        public override string name()
        {
            return "ForceFlow";
        }
        public override string display_name()
        {
            return Properties.Resources._ForceFlow;
        }

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            var evalUnit = new EvaluationUnit(
                name(), display_name(),
                Properties.Resources._ReturnsForceFlowLineInShellInTheGlobalDirectionProvidedAtIntersectionPointOfGivenLineWithShellTheCon,
                null
            ) { Icon = Properties.Resources.ShellForceFlowLines };

            // Next, the worker is stored in the host's BaseWorkers under evalUnit.Name, which ties
            // this mode to ForceFlowLinesWorker; the cast assumes the host is a
            // GH_AsyncSwitcherComponent.
            mngr.RegisterUnit(evalUnit);

            ((GH_AsyncSwitcherComponent)BaseComponent).BaseWorkers[evalUnit.Name] = new ForceFlowLinesWorker((GH_AsyncSwitcherComponent)BaseComponent, _loadCaseOptions);


            // Define units conversion factors.
            var kuni = Quadaria.Utilities.UnitsConversionFactory.Conv().m();

            // Inputs are registered in order, so Inputs[n] below means the n-th parameter
            // registered here; the layer position defaults to 0.
            evalUnit.RegisterInputParam
            (
                new Grasshopper.Kernel.Parameters.Param_Number(),
                Properties.Resources._LayerPosition, 
                Properties.Resources._LayerPos,
                Properties.Resources._PositionOnLayer0ForWhichStresses_or_StrainsShallBeCalculated_minus_1DesignatesTheLower_plus_1TheUppe,
                GH_ParamAccess.item,
                new GH_Number(0)
            );
            evalUnit.Inputs[0].Parameter.Optional = true;

            // The force directions here and the sources (Inputs[3]) are the only inputs left
            // required; every other input is made optional with a default.
            evalUnit.RegisterInputParam
            (
                new Grasshopper.Kernel.Parameters.Param_Vector(),
                Properties.Resources._GlobalForceDirections,
                Properties.Resources._ForceDirs,
                Properties.Resources._ListOfGlobalDirectionsOfForceForWhichFlowLinesShallBeGeneratedGetProjectedToElementsInCaseOfCurvedSh,
                GH_ParamAccess.list
            );
            // The positions are optional, so the list may arrive empty.
            evalUnit.RegisterInputParam
            (
                new Grasshopper.Kernel.Parameters.Param_Vector(),
                Properties.Resources._GlobalForceDirectionPosition,
                Properties.Resources._ForceDirPos,
                Properties.Resources._ListOfPointsWhereForceDirectionsAreGivenTheForceDirectionSelectedForAnElementIsEqualToTheDirectionCl,
                GH_ParamAccess.list
            );
            evalUnit.Inputs[2].Parameter.Optional = true;
            evalUnit.RegisterInputParam
            (
                new Grasshopper.Kernel.Parameters.Param_GenericObject(),
                Properties.Resources._ListOfSourcesOfForceFlowLines_Lines_or_Points_,
                Properties.Resources._Sources,
                Properties.Resources._ListOfLinesThatIntersectTheShellOrPointsCloseToItThatDefineTheSourceOfAForceFlowLine,
                GH_ParamAccess.list
            );
            // kuni.unitB, the length unit label, is formatted into both the name and the
            // description; the default length is 0.5.
            evalUnit.RegisterInputParam
            (
               new Grasshopper.Kernel.Parameters.Param_Number(),
               string.Format(Properties.Resources._SegmentLength0, kuni.unitB),
               Properties.Resources._Seg_minus_L,
               string.Format(Properties.Resources._ApproximateLengthOfTheSegmentsOfTheStreamLines0ANegativeValueMeansThatOnlyINT__minus_Seg_minus_L_Seg, kuni.unitB),
               GH_ParamAccess.item,
               new GH_Number(DefaultMaxSectionLength)
            );
            evalUnit.Inputs[4].Parameter.Optional = true;
            // Given in degrees with a default of 5; DoWork converts it to radians before solving.
            evalUnit.RegisterInputParam
            (
               new Grasshopper.Kernel.Parameters.Param_Number(),
               Properties.Resources._DADeg,
               Properties.Resources._DA,
               Properties.Resources._ApproximateMaximumAngleBetweenTheSegmentsOfTheStreamLinesDeg,
               GH_ParamAccess.item,
               new GH_Number(DefaultAngleTolerance)
            );
            evalUnit.Inputs[5].Parameter.Optional = true;

            evalUnit.RegisterInputParam
            (
               new Grasshopper.Kernel.Parameters.Param_Number(),
               Properties.Resources._ThetaDeg,
               Properties.Resources._Theta,
               Properties.Resources._AngularDeviationOfDisplayedLinesFromFlowLinesDeg,
               GH_ParamAccess.item,
               new GH_Number(DefaultTheta)
            );
            evalUnit.Inputs[6].Parameter.Optional = true;

            evalUnit.RegisterOutputParam
            (
                new Grasshopper.Kernel.Parameters.Param_Line(),
                Properties.Resources._Lines,
                Properties.Resources._Lines,
                Properties.Resources._FlowLinesResultingFromTheSuperpositionOfLoad_minus_CasesAsPrescribedInTheModelView_minus_Component
            );
        }

        /// <summary>
        /// Refreshes the value lists tied to input 1 from _loadCaseOptions as a dropdown, before
        /// the base class runs its own pre-solve step.
        /// </summary>
        public override void BeforeSolveInstance(GH_Component component)
        {
            updateValueLists(component, 1, _loadCaseOptions, null, GH_ValueListMode.DropDown);
            base.BeforeSolveInstance(component);
        }

        /// <summary>
        /// Holds one run's inputs and result; the host calls GetData, then DoWork, then SetData on
        /// it.
        /// </summary>
        class ForceFlowLinesWorker : WorkerInstance
        {
            Model model;
            string loadCaseName;
            readonly List<string> _loadCaseOptions;
            double layerPosition;
            List<IGH_Goo> inGHSources;
            List<GH_Point> inGHForcePositions;
            List<GH_Vector> inGHForceDirections;
            double maxSectionLength = DefaultMaxSectionLength; // Characteristic length of segments defining force flow lines.
            double angleTolerance = DefaultAngleTolerance; // approximate maximum angle between consecutive segments of the flow lines
            double theta = DefaultTheta; // angular deviation of displayed lines from flow lines

            /// <summary>
            /// Three levels deep: SetData turns the outer and middle indices into tree branches and
            /// emits the inner lists as lines.
            /// </summary>
            List<List<List<Line3>>> res;

            public ForceFlowLinesWorker(GH_Component parent, List<string> loadCaseOptions) : base(parent)
            {
                _loadCaseOptions = loadCaseOptions;
            }

            /// <summary>
            /// Returns a new worker that shares the option list but has default inputs; GetData
            /// fills them in.
            /// </summary>
            public override WorkerInstance Duplicate() => new ForceFlowLinesWorker(Parent, _loadCaseOptions);

            public override void GetData(IGH_DataAccess DA, GH_ComponentParamServer Params)
            {
                // GetDataUtil supplies the model and the load case name; the reads that follow
                // start at index 2, two above the positions these inputs have in
                // registerEvaluationUnits.
                Component_ShellLineResults.GetDataUtil(
                    DA, LoadCaseOptionsBlock, _loadCaseOptions,
                    this, out model, out loadCaseName);

                double l = 0;
                DA.GetData(2, ref l);
                layerPosition = l;

                inGHForceDirections = new List<GH_Vector>();
                // Missing directions end reading here, leaving sources and tolerances unread;
                // DoWork and SetData both check Error first.
                if (!DA.GetDataList(3, inGHForceDirections))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "There are no force flow directions defined.");
                    return;
                }

                // Determine positions of the force directions.
                inGHForcePositions = new List<GH_Point>();
                // The return value is ignored, so an empty position list is accepted.
                DA.GetDataList(4, inGHForcePositions);

                inGHSources = new List<IGH_Goo>();
                if (!DA.GetDataList(5, inGHSources))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "There are no source points defined.");
                    return;
                }

                // With ref, GetData leaves a field unchanged when it returns false, so these keep
                // their defaults in that case.
                DA.GetData(6, ref maxSectionLength);
                DA.GetData(7, ref angleTolerance);
                DA.GetData(8, ref theta);
            }

            public override void DoWork(Action<string, double> ReportProgress, Action<WorkerInstance> Done)
            {
                // Every path through DoWork ends in Done(this), including this early exit.
                if (Error)
                {
                    Done(this);
                    return;
                }

                ReportProgress(Id, 0);

                // DoWorkUtil turns the source goo into lines and builds the state selector for the
                // load case; a false result ends the work without solving.
                if (!Component_ShellLineResults.DoWorkUtil(
                    ref model,
                    this,
                    loadCaseName,
                    inGHSources,
                    false,
                    out IStateElement2DSelector stateSelector,
                    out List<Line3> sourcesLines,
                    out List<double> lineMagnitudes))
                {
                    Done(this);
                    return;
                }

                // May adjust maxSectionLength in place, and it yields the iteration limit passed
                // to Solve.
                Component_ShellLineResults.maxSectionLengthMaxiter(ref maxSectionLength, out int maxiter);

                try
                {
                    // The angles are converted from degrees: the default tolerance of 5 becomes
                    // about 0.0873 rad, and a theta of 0 stays 0. Progress is forwarded with the
                    // worker Id, and the worker's CancellationToken is passed through.
                    ForceFlowLines.Solve
                    (
                        model,
                        layerPosition,
                        Values(inGHForceDirections),
                        Values(inGHForcePositions),
                        sourcesLines,
                        maxSectionLength, // lineIncrement
                        Quadaria.Utilities.Utils.ToRad(angleTolerance),
                        Quadaria.Utilities.Utils.ToRad(theta),
                        maxiter,
                        stateSelector.LoadCase,
                        progress => { ReportProgress(Id, progress); },
                        CancellationToken,
                        out res
                    );
                }
                catch (Exception ex)
                {
                    // An exception becomes an error message instead of escaping, so Done below is
                    // still reached.
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ex.Message);
                }

                Done(this);
            }

            public override void SetData(IGH_DataAccess DA)
            {
                if (Error)
                    return;
                // For example, if the target path is {0} and res[1][0] holds three lines, all
                // three land in branch {0;1;0}.
                var lines = new Grasshopper.DataTree<GH_Line>();
                var path = DA.ParameterTargetPath(1);
                for (int i = 0; i < res.Count; i++)
                {
                    var path_i = path.AppendElement(i);
                    for (int j=0; j<res[i].Count; j++)
                    {
                        var path_ij = path_i.AppendElement(j);
                        for (int k=0; k<res[i][j].Count; k++)
                        {
                            lines.Add(new GH_Line(ToRhino.Convert(res[i][j][k])), path_ij);
                        }
                    }
                }
                // Output 0 receives the model wrapped in GH_Model and output 1 receives the line
                // tree.
                DA.SetData(0, new GH_Model(model));
                DA.SetDataTree(1, lines);
            }
        }
    }
}
