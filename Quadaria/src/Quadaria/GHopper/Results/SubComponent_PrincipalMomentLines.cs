/*
 * Adds a "PrincMoment" mode to an async switcher component. It takes source lines or points, a
 * target segment length and a maximum segment angle, and returns two trees of principal moment
 * lines. SolveInstance does nothing; the work runs in PrincipalMomentLinesWorker. GetData fills
 * the model and load case through a shared helper. DoWork adjusts the segment length and iteration
 * count, converts the angle to radians and calls PrincipalMomentLines.solve. SetData splits the
 * result into one tree per principal direction. The load-case list is shared with every worker,
 * and BeforeSolveInstance pushes it into the drop-down on input 1.
 */
namespace Quadaria.GHopper.Results
{   
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using GH_IO.Serialization;
    using GHopper.Utilities.UIWidgets;
    using Grasshopper;
    using Grasshopper.Kernel;
    using Grasshopper.Kernel.Data;
    using Grasshopper.Kernel.Parameters;
    using Grasshopper.Kernel.Special;
    using Grasshopper.Kernel.Types;
    using Quadaria.Elements.States.Selectors;
    using Models;
    using Rhino.Collections;
    using Rhino.Geometry;
    using Resources = Quadaria.Properties.Resources;
    // ReSharper disable once RedundantUsingDirective
    using Utilities;

    // ReSharper disable once InconsistentNaming
    public class SubComponent_PrincipalMomentLines : SubComponent
    {
        /// <summary>
        /// Defaults for the optional inputs: segment length in metres (matching the label unit) and
        /// maximum angle in degrees.
        /// </summary>
        private const double DefaultDlTolerance = 0.5;
        private const double DefaultDaTolerance = 5.0;
        
        /// <summary>
        /// One list shared with the worker and all its duplicates.
        /// </summary>
        private List<string> _loadCaseOptions = new List<string>();

        public SubComponent_PrincipalMomentLines(IGH_Component component) : base(component)
        {
        }

        /// <summary>
        /// Does no computation; results come from the worker, so this only reports a blank message.
        /// </summary>
        public override void SolveInstance(IGH_DataAccess da, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = string.Empty;
            level = GH_RuntimeMessageLevel.Blank;
        }

        public override string name()
        {
            return "PrincMoment";
        }

        public override string display_name()
        {
            return Resources._PrincMoment;
        }

        public override void registerEvaluationUnits(EvaluationUnitManager manager)
        {
           

            var ut = new EvaluationUnit(name(),
                                        display_name(),
                Resources._ReturnsPrincipalMomentLinesAtIntersectionPointOfGivenLineWithShellTheConsideredLoadcaseIsThatSetAtTh
                                        , null)
            { Icon = Resources.PrincipleMomentLines };
            // The worker is stored under the unit's name and receives the shared load-case list.
            manager.RegisterUnit(ut);

            ((GH_AsyncSwitcherComponent)BaseComponent).BaseWorkers[ut.Name] =
                new PrincipalMomentLinesWorker((GH_AsyncSwitcherComponent)BaseComponent, _loadCaseOptions);

            //  adding parameters according to it's evaluation unit inputs
            Quadaria.Utilities.UnitsConversionFactory conv = Quadaria.Utilities.UnitsConversionFactory.Conv();
            Quadaria.Utilities.UnitConversion um = conv.m();

            // The worker reads sources, segment length and angle at component indices 2, 3 and 4,
            // so this registration order must not change.
            ut.RegisterInputParam(new Param_GenericObject(),
                Resources._ListOfSourcesOfForceFlowLines_Lines_or_Points_,
                Resources._Sources,
                Resources._ListOfLinesThatIntersectTheShellOrPointsCloseToItThatDefineTheSourceOfAPrincipalMomentLine,
                GH_ParamAccess.list);

            ut.RegisterInputParam(new Param_Number(),
                    string.Format(Resources._SegmentLength0, um.unitB),
                    Resources._Seg_minus_L,
                    string.Format(Resources._ApproximateLengthOfTheSegmentsOfThePrincipalMomentLines0ANegativeValueMeansThatOnlyINT__minus_Seg_minus_, um.unitB),
                    GH_ParamAccess.item, 
                    new GH_Number(DefaultDlTolerance));
            // Optional; the registered default of 0.5 applies when nothing is wired.
            ut.Inputs[1].Parameter.Optional = true;

            // Entered in degrees and converted to radians with ToRad before the solver call.
            ut.RegisterInputParam(new Param_Number(),
                Resources._DADeg,
                Resources._DA,
                Resources._ApproximateMaximumAngleBetweenTheSegmentsOfThePrincipalMomentLinesDeg,
                GH_ParamAccess.item, 
                new GH_Number(DefaultDaTolerance));
            ut.Inputs[2].Parameter.Optional = true;

            // Model goes to output 0; SetData writes first-direction lines to output 1 and
            // second-direction lines to output 2.
            ut.RegisterOutputParam(new Param_Line(),
                Resources._Lines1,
                Resources._Lines1,
                Resources._PairsOfLinesTangentToTheFirstPrincipalDirectionTheyMeetPairwiseAtTheIntersectionPoint);

            ut.RegisterOutputParam(new Param_Line(),
                Resources._Lines2,
                Resources._Lines2,
                Resources._PairsOfLinesTangentToTheSecondPrincipalDirectionTheyMeetPairwiseAtTheIntersectionPoint);
            // done parameters
        }

        public override void BeforeSolveInstance(GH_Component component)
        {
            // Passes the shared list itself to the drop-down on input 1, so the drop-down shows
            // whatever options the list currently holds.
            ValueListUtils.updateValueLists(component,
                                      1,
                                      _loadCaseOptions,
                                      null,
                                      GH_ValueListMode.DropDown);
        }


        #region nested classes

        private class PrincipalMomentLinesWorker : WorkerInstance
        {
            private readonly List<String> _loadCaseOptions;

            #region input variables

            private Quadaria.Models.Model model;
            private string loadCaseName;
            private List<IGH_Goo> inGHSources;
            /// <summary>
            /// The initial values equal the registered defaults; GetData overwrites them when the
            /// inputs supply data.
            /// </summary>
            private double maxSectionLength = 0.5;
            private double dATolerance = 5.0;

            #endregion

            #region output variables

            //(per loadcase) list (pos shell / per shell: list (face top, bot) of list (per line)) 
            private List<List<List<List<Quadaria.Geometry.Line3>>>> princLines;

            #endregion

            public PrincipalMomentLinesWorker(GH_Component parent, List<String> loadCaseOptions)
                : base(parent)
            {
                _loadCaseOptions = loadCaseOptions;
            }

            public override WorkerInstance Duplicate()
            {
                return new PrincipalMomentLinesWorker(Parent, _loadCaseOptions);
            }

            public override void GetData(IGH_DataAccess DA, GH_ComponentParamServer Params)
            {
                // Fills model and loadCaseName, sharing the static semaphore and the options list
                // with the helper.
                Component_ShellLineResults.GetDataUtil(DA, LoadCaseOptionsBlock, _loadCaseOptions,
                    this, out model, out loadCaseName);

                // the points / lines on the model mid plane defining the sources of the principal moment lines
                inGHSources = new List<IGH_Goo>();
                // Without sources no lines can be traced, so an error is added and the tolerance
                // reads are skipped.
                if (!DA.GetDataList(2, inGHSources))
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "There are no source points defined.");
                    return;
                }

                DA.GetData(3, ref maxSectionLength);
                DA.GetData(4, ref dATolerance);
            } // getdata

            public override void DoWork(Action<string, double> ReportProgress, Action<WorkerInstance> Done)
            {
                // Done must run on every exit path so the component does not wait for this worker.
                if (Error)
                {
                    Done(this);
                    return;
                }

                ReportProgress(Id, 0.0);

                IStateElement2DSelector stateSelector;
                List<Quadaria.Geometry.Line3> sourcelines;
                List<double> sourceValsV;

                // The false argument differs from the iso-line worker; the helper returns the
                // selector and source lines or reports failure.
                if (!Component_ShellLineResults.DoWorkUtil(ref model, this, loadCaseName, inGHSources, false,
               out stateSelector, out sourcelines, out sourceValsV))
                {
                    Done(this);
                    return;
                }

                int maxiter;
                // May adjust maxSectionLength through ref and derives the iteration limit passed
                // to the solver.
                Component_ShellLineResults.maxSectionLengthMaxiter(ref maxSectionLength, out maxiter);

                try
                {
                    // The solver receives the load case from the selector, the adjusted segment
                    // length, the angle in radians and the iteration limit.
                    Quadaria.Results.PrincipalMomentLines.solve(model,
                        stateSelector.LoadCase, // specified loadcase
                        sourcelines,    // sources for principal moment line construction
                        maxSectionLength,           // target length for line segments
                        Quadaria.Utilities.Utils.ToRad(dATolerance),          // maximum deviation of principal moment tangent from deliberate values in radians
                        maxiter,                    // max number of iterations for line length adjustments
                        (progress) =>
                        {
                            ReportProgress(Id, progress);
                        },
                        CancellationToken,
                        out princLines); // list (of procedures) of list (per shell element / single pt source) of list (isoline / line?) of lines
                }
                catch (Exception ex)
                {
                    // Solver exceptions become an error message; Done still follows.
                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ex.Message);
                }

                Done(this);
                return;
            }

            /// <summary>
            /// Index i 0 and 1 select the first and second principal direction. Each line lands
            /// under output 0's target path extended by j and k, so {0} with j=3 and k=1 gives
            /// {0;3;1}.
            /// </summary>
            public override void SetData(IGH_DataAccess DA)
            {
                if (Error)
                {
                    return;
                }
                List<DataTree<GH_Line>>
                    outPrincLines = new List<DataTree<GH_Line>>();
                GH_Path path = DA.ParameterTargetPath(1);
                for (int i = 0; i < 2; i++)
                {
                    outPrincLines.Add(new DataTree<GH_Line>());
                    GH_Path path0 = DA.ParameterTargetPath(0);
                    for (int j = 0; j < princLines[i].Count; j++)
                    {
                        GH_Path path1 = path0.AppendElement(j);
                        for (int k = 0; k < princLines[i][j].Count; k++)
                        {
                            GH_Path path2 = path1.AppendElement(k);
                            for (int l = 0; l < princLines[i][j][k].Count; l++)
                            {
                                outPrincLines[i].Add(new GH_Line(Quadaria.GHopper.Geometry.ToRhino.Convert(princLines[i][j][k][l])), path2);
                            }
                        }
                    }
                }
                DA.SetData(0, new GH_Model(model));
                DA.SetDataTree(1, outPrincLines[0]);
                DA.SetDataTree(2, outPrincLines[1]);
            } // setdata
        }

        #endregion
        /// <summary>
        /// Static with capacity 1, so one semaphore is shared by all instances and handed to
        /// GetDataUtil with the load-case list.
        /// </summary>
        public static System.Threading.SemaphoreSlim LoadCaseOptionsBlock = new System.Threading.SemaphoreSlim(1, 1);
    }
}
