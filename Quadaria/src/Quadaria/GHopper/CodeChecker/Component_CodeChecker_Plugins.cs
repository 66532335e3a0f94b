/*
 * Provides a Grasshopper switcher component that builds a cross-section code checker, with one
 * selectable unit for each checker plug-in in the material category that a derived class names. At
 * registration the plug-in manager's plug-ins are filtered by MaterialCategory, each match is
 * wrapped in a SubComponent_CodeChecker, and each sub-component registers its own evaluation unit
 * and extra inputs. When solving, the selected unit is matched to its sub-component by name and
 * the sub-component does the work. It first calls ReadCheckerDataFromComponent for the three
 * shared inputs (load case, elements, colour), which sit at inputs 0 to 2 for every unit.
 */
using Grasshopper.GUI;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.CroSecChecker;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Properties;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.GUI.HTML;

namespace Quadaria.GHopper.CodeChecker
{
    public abstract class Component_CodeChecker_Plugins : GH_SwitcherComponent
    {
        protected static readonly string DefaultID = String.Empty;
        /// <summary>
        /// Registered as the default of input 0, so an unconnected load-case input yields this
        /// name.
        /// </summary>
        protected const string DefaultLoadCase = "LC0";
        /// <summary>
        /// Seeded into input 1 and passed to ComponentUtilities.GetElementIds as its default
        /// marker, so an unconnected element input still carries one item.
        /// </summary>
        protected static readonly string DefaultElemId = String.Empty;
        /// <summary>
        /// Filled by RegisterEvaluationUnits in plug-in order; SolveInstance searches it by unit
        /// name.
        /// </summary>
        protected readonly List<SubComponent> _subcomponents = new List<SubComponent>();
        /// <summary>
        /// Backs Exposure. It starts hidden and is set hidden again when no plug-in matches the
        /// category.
        /// </summary>
        protected GH_Exposure exposure = GH_Exposure.hidden;

        //ctor
        public Component_CodeChecker_Plugins( String Name, String NickName, String Description )
         : base( Name, NickName, Description,
               CategoryName.name(),
               SubCategoryName.crosec()
           )
        {
            this.Hidden = true;
        }

        //ISwitcherComponent inteface implementation
        public override String UnitMenuName => "Code Standard:";

        public override GH_Exposure Exposure { get => this.exposure; }

        protected override System.Drawing.Bitmap Icon => Resources.Utilisation;

        //methods   
        protected override void RegisterInputParams(
          GH_Component.GH_InputParamManager pManager)
        {
            ConfigCachedType iniCfg = IniConfigData.IniConfig;

            pManager.AddTextParameter(Resources._LoadCase, Resources._LCase,
                "Load-case for which to check the cross-sections. By default all load-cases are checked.",
                GH_ParamAccess.item, DefaultLoadCase);
            // Inputs 0 to 2 are read by position in ReadCheckerDataFromComponent, so their order
            // here must match it.
            Params.Input[0].Optional = true;

            pManager.AddGenericParameter(Resources._Element_or_Identifier, Resources._Elem_or_Id,
                "Identifier of element or element itself to be checked. By default all applicable elements are checked.",
                GH_ParamAccess.list);
            Params.Input[1].Optional = true;
            Params.Input[1].AddVolatileData(
                new GH_Path(0), 0, new GH_String(Component_CodeChecker_Plugins.DefaultElemId));

            pManager.AddColourParameter(Resources._Color, Resources._Color,
                Resources._ColourOfTheCrossSection, GH_ParamAccess.item);
            Params.Input[2].Optional = true;
            
        }


        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_CheckerBuilder(), "Code Checker", "Checker",
                "Checking procedure for structural elements according to building codes.");
        }
        protected override void RegisterEvaluationUnits(EvaluationUnitManager manager)
        {
            var pluginManager = CheckerPluginManager.Instance;
            var plugins = from p in pluginManager.GetPlugins() where p.MaterialCategory == MaterialCategory select p;
            
            // When no plug-in has this category, the component falls back to the first plug-in
            // overall and stays hidden; LINQ First throws if the manager has no plug-ins at all.
            if (!plugins.Any())
            {
                exposure = GH_Exposure.hidden;
                _subcomponents.Add(new SubComponent_CodeChecker(this, pluginManager.GetPlugins().First()));
                _subcomponents.First().registerEvaluationUnits(manager);
            }
            else 
            { 
                // All matching plug-ins are wrapped before any of them registers, and registration
                // follows the same order.
                foreach(var plugin in plugins)
                    _subcomponents.Add(new SubComponent_CodeChecker(this, plugin));
                
                foreach (var subcomponent in _subcomponents) 
                    subcomponent.registerEvaluationUnits(manager);
            }
        }
        
        protected override void OnComponentLoaded()
        {
            base.OnComponentLoaded();
            // Forwards the load notification to every sub-component after the base class has
            // handled it.
            foreach (var subcomponent in _subcomponents)
                subcomponent.OnComponentLoaded();
        }
      
        protected abstract CheckerPluginMaterialCategory MaterialCategory { get; }
        
        /// <summary>
        /// Reads the shared inputs by position: load case at 0, element list at 1 and optional
        /// colour at 2. It returns 3, the index where plug-in inputs begin. The element list goes
        /// to ComponentUtilities.GetElementIds, which returns both ids and Guids. msg and level
        /// start empty and Blank.
        /// </summary>
        public static int ReadCheckerDataFromComponent(
          IGH_DataAccess da,
          out List<string> beamIds,
          out List<System.Guid> beamGuids,
          out string loadCaseName,
          out System.Drawing.Color? color,
          out string msg,
          out GH_RuntimeMessageLevel level)
        {
            msg = string.Empty;
            level = GH_RuntimeMessageLevel.Blank;
            int idx = 0;
            GH_String ghLoadCaseName = new GH_String(string.Empty);
            da.GetData(idx++, ref ghLoadCaseName);
            loadCaseName = ghLoadCaseName.Value;

            List<IGH_Goo> ghElems = new List<IGH_Goo>();
            (beamIds, beamGuids) = ComponentUtilities.GetElementIds(da.GetDataList(idx++, ghElems), DefaultElemId, ghElems);
            
            GH_Colour ghCol = new GH_Colour();
            var hasColor = da.GetData(idx++, ref ghCol);
            // The colour is null when input 2 yields no data, so "no colour" stays distinct from
            // any actual colour.
            color = hasColor ? ghCol.Value : null;

            return idx;
        }

        protected override void SolveInstance(IGH_DataAccess da, EvaluationUnit unit)
        {
            if (unit == null)
                throw new Exception(" The selected code checker plug-in is missing.");

            // Units are registered under SubComponent.name(), which is the plug-in Id, so this
            // finds the sub-component that registered the selected unit.
            var param = _subcomponents.Where(subComp => unit.Name.Equals(subComp.name()));
            if (param.FirstOrDefault() is SubComponent_CodeChecker subcomp)
            {
                subcomp.SolveInstance(da, out string msg, out GH_RuntimeMessageLevel level);
                // Only a non-empty message is surfaced, at the level that the sub-component
                // returned.
                if (msg != string.Empty)
                    AddRuntimeMessage(level, msg + " May cause errors further downstream.");
            }
            else
                throw new Exception("Invalid sub-component");
        }      
    }
}
