/*
 * Builds a finite element model asynchronously from elements, supports, loads, joints, beam sets,
 * points, cross sections and materials. It outputs the model with assembly info, mass, centre of
 * gravity and load case names. The component registers five list inputs, while an evaluation unit
 * adds limit distance, points, cross sections and materials in a collapsed options menu and binds
 * an AssembleModelWorker to itself. The worker runs GetData, DoWork and SetData in that order: it
 * copies the plugs into its fields, passes them to AssembleModel.solve to get results, and writes
 * those results out. AdjustNewComponent copies input wiring between components by index, and
 * SetNewGuid makes this instance report Component_AssembleModel's GUID.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Elements;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Joints;
using Quadaria.GHopper.Loads;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Supports;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Joints;
using Quadaria.Loads;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Properties;
using Quadaria.Supports;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Models.Deprecated
{
    public class Component_AssembleModel_6 : GH_AsyncSwitcherComponent, IObsoleteComponent
    {
        /// <summary>
        /// Held in a field rather than returned as a constant so SetNewGuid can replace it;
        /// ComponentGuid returns whatever it currently holds.
        /// </summary>
        private Guid _guid = new Guid("DDCF0EF4-E8BB-4231-8302-DED99046E49C");

        public Component_AssembleModel_6()
            : base(
                  " " + Resources._AssembleModel_Quadaria3D_, 
                  Resources._Assemble,
                  Resources._CreatesAFiniteElementModelFromGivenEntities_PointsBeamsSupportsLoadsCrossSectionsMaterials_,
                  CategoryName.name(), 
                  SubCategoryName.model())
        {
            // Hidden switches off the canvas preview of this component's geometry, such as the
            // centre of gravity point.
            Hidden = true;
        }

        // This region handles how the component in shown on the ribbon
        // Including name, exposure level and icon
        #region ComponentAttributes

        public void AdjustNewComponent(GH_Component oldComponent, GH_Component newComponent)
        {
           
            // input parameter mapping
            var map = new List<(int, int)>()
            {
                (0,0),
                (1,1),
                (2,2),
                (3,3),
                (4,4),
                (5,6),
                (6,7),
                (7,8),
                (8,9),
            };

            // Each pair is (old input index, new input index): inputs 0 to 4 keep their index and
            // 5 to 8 shift up by one, e.g. old input 7 (cross sections in this component's order)
            // feeds new input 8. Target index 5 is not in the map and receives no sources here.
            foreach (var x in map)
            {
                var newParamIdx = x.Item2;
                var oldParamIdx = x.Item1;
                // Clearing first means the target ends up with exactly the old plug's sources,
                // with no leftover wires and no duplicates if this runs twice.
                newComponent.Params.Input[newParamIdx].RemoveAllSources();
                foreach (var source in oldComponent.Params.Input[oldParamIdx].Sources)
                {
                    newComponent.Params.Input[newParamIdx].AddSource(source);
                }
            }
        }

        public void SetNewGuid()
        {
            // Creates a throwaway Component_AssembleModel only to read its GUID; after this call
            // ComponentGuid returns that value instead of the one this class starts with.
            this._guid = new Quadaria.GHopper.Models.Component_AssembleModel().ComponentGuid;
        }

        public override Guid ComponentGuid => _guid;

        public override GH_Exposure Exposure => GH_Exposure.primary;

        protected override Bitmap Icon => Resources.FEModul;

        #endregion
        /// <summary>
        ///  This region handles inputs and outputs of the component 
        /// </summary>
        #region Params

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {

            pManager.AddParameter(new Param_Element(), 
                Resources._Elem, 
                Resources._Elem,
                Resources._InputBeams_or_ShellsOfTheModel, 
                GH_ParamAccess.list);

            pManager.AddParameter(new Param_Support(), 
                Resources._Support,
                Resources._Support,
                Resources._InputSupports, 
                GH_ParamAccess.list);
            pManager.AddParameter(new Param_Load(), 
                Resources._Load,
                Resources._Load,
                Resources._InputLoads, 
                GH_ParamAccess.list);
            pManager.AddParameter(new Param_Joint(), 
                Resources._Joint,
                Resources._Joint,
                Resources._InputElementJoints, 
                GH_ParamAccess.list);
            pManager.AddParameter(new Param_ElemSet(), 
                Resources._BeamSet,
                Resources._Set,
                Resources._InputSetsOfBeams, 
                GH_ParamAccess.list);

            // Marks all five inputs registered above as optional, so the component can solve with
            // any of them unconnected; an empty element list only yields a warning in GetData.
            for (int i = 0; i < 5; i++)
            {
                // see input map in AdjustNewComponent .. nothing changes here
                Params.Input[i].Optional = true;
            }
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            // Only the unit label unitB is used, to name the mass unit in the output's name and
            // description.
            var massUnitConversion = UnitsConversionFactory.Conv().kg();
            pManager.RegisterParam(
                new Param_Model(), 
                Resources._Model,
                Resources._Model,
                Resources._ModelBasedOnInputs);

            pManager.Register_StringParam(
                Resources._Info,
                Resources._Info,
                Resources._InformationRegardingTheAssemblyOfTheModel);

            pManager.Register_DoubleParam(
                string.Format(Resources._Mass0, massUnitConversion.unitB), 
                Resources._Mass,
                string.Format(Resources._MassOfStructureIn0PointMassesAreNotIncludedSinceVersion200, massUnitConversion.unitB));

            pManager.Register_PointParam(
                Resources._CenterOfGravity, 
                Resources._COG,
                Resources._CenterOfGravityOfTheModelPointMassesAreNotIncludedSinceVersion200);

            pManager.Register_StringParam(
                Resources._LoadCaseNames,
                Resources._LCNames,
                Resources._ListOfLoadCaseNames);
        }
        #endregion

        #region UiWidgets

        protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr)
        {
            // Supplies both the display unit name for the LDist label and the conversion of the
            // default limit distance into that unit.
            var baseLengthUc = UnitsConversionFactory.Conv().base_length;

            EvaluationUnit unit
                = new EvaluationUnit(
                    "Assemble Model (Quadaria3D)",
                    Resources._Assemble,
                    Resources._CreatesAFiniteElementModelFromGivenEntities_PointsBeamsSupportsLoadsCrossSectionsMaterials_,
                    Resources.FEModul);

            mngr.RegisterUnit(unit);

            // The worker is keyed by the unit's name, which ties this evaluation unit to
            // AssembleModelWorker for asynchronous solving.
            BaseWorkers[unit.Name] = new AssembleModelWorker(this);

            var limitDist = Quadaria.Utilities.IniConfigData.IniConfig.LimitDist;

            // GetData reads this plug at index 5, the points at 6, cross sections at 7 and
            // materials at 8, so the registration order here must match those indices. The default
            // is the configured limit distance converted from base length into the display unit.
            unit.RegisterInputParam(
                new Param_Number(),
                string.Format(Resources._LimitDistance0,baseLengthUc.unitB),
                Resources._LDist,
                string.Format(Resources._LimitDistance0ForCoincidentPoints_ForPoint_minus_LoadsSupportsGivenWithCoordinates_, baseLengthUc.unitB),
                GH_ParamAccess.item,
                new GH_Number(baseLengthUc.toUnit(limitDist)));

            unit.RegisterInputParam(
                new Param_Point(),
                Resources._Points,
                Resources._Pts,
                Resources._ListOfPointsWhichWillBeInsertedAtTheBeginningOfTheNode_minus_ListAtTheOutput_minus_PlugThisMakesItEa,
                GH_ParamAccess.list);

            var paraminfocrosec = new Param_CrossSection();
            unit.RegisterInputParam(
                paraminfocrosec,
                Resources._Cross_minus_Section,
                Resources._CroSec,
                Resources._InputCross_minus_SectionsOfTheModel, 
                GH_ParamAccess.list);

            var paraminfomat = new Param_FemMaterial();
            unit.RegisterInputParam(
                paraminfomat,
                Resources._Material,
                Resources._Mat, 
                Resources._InputMaterialsOfTheModel,
                GH_ParamAccess.list);

            var optionalmenue = new GH_ExtendableMenu(0, "menu_settings") { Name = "Options" };
            optionalmenue.Collapse();
            unit.AddMenu(optionalmenue);

            // The four inputs of this unit (limit distance, points, cross sections, materials)
            // become optional and are moved into the collapsed Options menu.
            for (var j = 0; j < 4; j++)
            {
                unit.Inputs[j].Parameter.Optional = true;
                optionalmenue.RegisterInputPlug(unit.Inputs[j]);
            }
            
        }
        
        /// <summary>
        /// Each instance holds one solve: GetData fills the input lists, DoWork writes the results
        /// and SetData reads them.
        /// </summary>
        private class AssembleModelWorker : WorkerInstance
        {
            private Model model;

            private readonly List<GH_Point> inGHPoints = new List<GH_Point>();
            private List<GH_Support> inGHSupports = new List<GH_Support>();
            private List<GH_Load> inGHLoads = new List<GH_Load>();
            private List<GH_Element> inGHElems = new List<GH_Element>();
            private readonly List<GH_CrossSection> inGHCrosecs = new List<GH_CrossSection>();
            private readonly List<GH_FemMaterial> inGHMaterials = new List<GH_FemMaterial>();
            private List<GH_Joint> inGHJoints = new List<GH_Joint>();
            private List<GH_ElemSet> inGHBeamset = new List<GH_ElemSet>();

            /// <summary>
            /// Stored in base length units after GetData converts it.
            /// </summary>
            private double limit_dist;
            private string info;
            private double mass;
            private Quadaria.Geometry.Point3 cog;

            public AssembleModelWorker(GH_Component parent) : base(parent)
            {
            }

            /// <summary>
            /// The copy shares only the parent component; its lists and results start empty and are
            /// filled by its own GetData call.
            /// </summary>
            public override WorkerInstance Duplicate()
            {
                return  new AssembleModelWorker(Parent);
            }

            public override void GetData(
                IGH_DataAccess DA, 
                GH_ComponentParamServer Params
            )
            {
                var limit_distUc = UnitsConversionFactory.Conv().base_length;

                // Index 6 is the Points plug registered by the evaluation unit, not one of the
                // base inputs.
                DA.GetDataList(6, inGHPoints);
                
                DA.GetDataList(0, inGHElems);
                if (inGHElems.Count == 0)
                {
                    AddRuntimeMessage(
                        GH_RuntimeMessageLevel.Warning,
                        "There are no elements in the model.");
                }
                
                DA.GetDataList(1, inGHSupports);
                DA.GetDataList(2, inGHLoads);
                DA.GetDataList(7, inGHCrosecs);
                DA.GetDataList(8, inGHMaterials);
                DA.GetDataList(3, inGHJoints);

                DA.GetDataList(4, inGHBeamset);

                // Seeded with the configured value so the variable holds something if nothing is
                // read from the plug; the result is then converted from the display unit to base
                // length.
                limit_dist = Quadaria.Utilities.IniConfigData.IniConfig.LimitDist;
                DA.GetData(5, ref limit_dist);
                limit_dist = limit_distUc.toBase(limit_dist);
            }

            public override void DoWork(
                Action<string, double> ReportProgress,
                Action<WorkerInstance> Done
                )
            {
                ReportProgress(Id, 0);
                // Unwraps the Grasshopper wrappers into plain Quadaria objects for
                // AssembleModel.solve.
                var pts = FromGH.Values(inGHPoints);
                var mats = FromGH.Values(inGHMaterials);
                var crosecs = FromGH.Values(inGHCrosecs);
                var joints = FromGH.Values(inGHJoints);
                var elems = FromGH.Values(inGHElems);
                var beamsets = FromGH.Values(inGHBeamset);
                var loads = FromGH.Values(inGHLoads);
                var supports = FromGH.Values(inGHSupports);

                // A negative limit distance only triggers this warning; the value itself is still
                // passed to AssembleModel.solve unchanged.
                if (limit_dist < 0)
                {
                    // starting from K3D Version 1.2.2 
                    // zero length elements are possible, therefore removed duplicates in nodelist (pts)
                    // this message is handled here in the component...
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
                        "The way to generate zero length elements has changed from Quadaria3D 1.2.2 to the current version." +
                        " See input-plug 'Points' or the manual for details.");
                }

                // The message level starts at Blank and is raised to Warning only when solve
                // reports a warning, so a non-empty refinedError without the flag is posted at
                // Blank level.
                var level = GH_RuntimeMessageLevel.Blank;
                var refinedError = string.Empty;
                var warning = false;

                AssembleModel.solve(
                    pts, 
                    elems, 
                    supports, 
                    loads,
                    crosecs, 
                    mats, 
                    beamsets,
                    joints, 
                    limit_dist, 
                    out model, 
                    out info,
                    out mass,
                    out cog,
                    out refinedError, 
                    out warning);

                if (warning)
                {
                    level = GH_RuntimeMessageLevel.Warning;
                }

                // An empty refinedError from solve means nothing to report, in which case no
                // message is added.
                if (refinedError != string.Empty)
                {
                    AddRuntimeMessage(level, refinedError);
                }

                // Signals that results are ready; SetData reads model, info, mass and cog, so it
                // depends on this having run.
                Done(this);
            }

            public override void SetData(IGH_DataAccess DA)
            {
                var unitsConversion = UnitsConversionFactory.Conv();
                DA.SetData(0, new GH_Model(model));
                DA.SetData(1, new GH_String(info));
                // mass comes back from solve in base units and is converted to the kg-based
                // display unit.
                DA.SetData(2, 
                    unitsConversion.kg().toUnit(mass));
                DA.SetData(3, 
                    new GH_Point(ToRhino.Convert(cog)));
                // Output 4 lists the load case identifiers held in the model's load case
                // combination collection.
                DA.SetDataList(4, model.lcCombinationCollection.LoadCaseIds);
            }
        }

        #endregion
    }
}
