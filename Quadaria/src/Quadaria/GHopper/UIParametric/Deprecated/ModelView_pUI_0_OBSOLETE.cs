/*
 * Hidden Grasshopper component that displays a model with settings read from about thirty inputs.
 * SolveInstance first copies all inputs into the shared _preferences object. It then clones the
 * model, makes sure an FE model exists and applies the preferences via SetPreviewOptions. Next it
 * sets the displacement projector, plot colours and element visibility. Finally it collects the
 * deformed meshes and curves and writes the models and geometry to the outputs. The input indices
 * in SolveInstance, BeforeSolveInstance and ExpandValueLists all depend on the registration order
 * in RegisterInputParams, so these must change together.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Rhino;
using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Results;
using Quadaria.Utilities;

namespace Quadaria.GHopper.UIParametric.Deprecated
{
   public class ModelView_pUI_0_OBSOLETE : GH_Component
   {
     public ModelView_pUI_0_OBSOLETE()
       : base(" Model View (Quadaria3D_PUI)", "ModelView_pUI",
           "Lets you inspect the current state of the model.\n" +
           "Plug it into the data pipeline in front of 'Beam View' or 'Shell View' to control the overall model display.",
           GHopper.Utilities.CategoryName.name(),
           SubCategoryName.uiparametric())
     {
     }
     public override GH_Exposure Exposure
     {
       get { return GH_Exposure.hidden | GH_Exposure.obscure; }
     }

     public override System.Guid ComponentGuid
     {
       get { return new Guid("b5754d16-7f36-4b90-99dd-0e82fccbfe3c"); }
     }

     protected override System.Drawing.Bitmap Icon
     {
       get { return Properties.Resources.ModelViewer_pUI; }
     }

     /// <summary>
     /// Lives as long as the component instance, so its values carry over between solutions.
     /// ResultsRange.AsPercentage and StructureColorType are only rewritten when their inputs yield
     /// a valid value; otherwise the previous setting stays.
     /// </summary>
     public Models.Component_ModelViewPreferences _preferences
       = new Models.Component_ModelViewPreferences();

     #region model view options
     /// <summary>
     /// Copies the preferences into the model's basic display settings. Load and reaction sizes are
     /// multiplied by a factor that fits the largest load to the model size.
     /// </summary>
     static private void SetPreviewOptions(Quadaria.Models.Model model, Models.Component_ModelViewPreferences preferences)
     {
       // Installs display parameters with preview disabled; every later assignment in this method
       // goes to mod.dp as set here.
       model.dp = model.dp.PreviewDisabled();

       // It is much simpler to scale the visualization of forces rather than
       // the display style factors 
       BasicDisplay bd = model.dp.basic;
       // The largest absolute load is drawn at the model's characteristic length. For example, a
       // length of 10 and a maximum load of 50 give 0.2. A load scale preference of 0.2 then gives
       // LoadScale 0.04.
       double forceScalingFactor = model.characteristicLength() / model.maxAbsLoad();

       // scales the visualization of forces
       bd.ForceScale = forceScalingFactor;

       // sets the scaling factors
       bd.LoadScale = preferences.ScalingFactorLoads * forceScalingFactor;
       bd.ReactionScale = preferences.ScalingFactorReactions * forceScalingFactor;
       // Supports, local axes and joints are not force quantities, so their scales are used as
       // given, without the force factor.
       bd.SupportsScale = preferences.ScalingFactorSupports;
       bd.LocalAxesScale = preferences.ScalingFactorLocalAxes;
       bd.JointScale = preferences.ScalingFactorJoints;

       // visualization switches
       bd.DisplayLoadsValues = preferences.DisplayLoadsValues;
       // The reaction tag is only switched on, and only when forces have been computed; this
       // method never sets it back to false.
       if (preferences.DisplayReactions && model.forcesReady()) bd.DrawReactionForcesTag = true;
       bd.DisplayEccentricities = preferences.DisplayEccentricities;
       bd.DisplayLocalAxes = preferences.DisplayLocalAxes;
       bd.DisplayElementsIds = preferences.DisplayElementsIDs;
       bd.DisplayElementIndices = preferences.DisplayElementsTags;
       bd.DisplayCrossSectionsNames = preferences.DisplayCrossSectionsNames;
       bd.DisplayMaterialsNames = preferences.DisplayMaterialsNames;
       bd.DisplayNIIValues = preferences.DisplayNIIValues;
       bd.DisplayNodeTags = preferences.DisplayNodeTags;
       bd.DisplayLoads = preferences.DisplayLoads;
       bd.DisplayJoints = preferences.DisplayJoints;
       bd.DisplaySupports = preferences.DisplaySupports;

       // maximum segment length for displayed elements
       bd.maxSectLength = preferences.MaxEvaluationPointsDistance;

       // results range and interpretation of min/max-limits
       bd.resRenderRange = new ResultsRenderLimits(preferences.ResultsRange);

       // sets the structure color
       bd.structureColor = preferences.StructureColorType;


       // A zero scale stands in for an off switch, so turning the deformation display off draws
       // the undeformed shape.
       bd.DisplacementScale = preferences.DisplayDisplacements ? preferences.ScalingFactorDisplacements : 0.0;
     }
     #endregion


     #region component input/output
     protected override void
       RegisterInputParams(GH_Component.GH_InputParamManager pManager)
     {
       pManager.AddParameter(new Models.Param_Model(), "Model", "Model", "Model to be viewed", GH_ParamAccess.item);
       // k tracks the index of the parameter just added. The pre-increment marks each new input
       // optional, while the Model input at index 0 stays required.
       int k = 0;
       pManager.AddGenericParameter("Displacement Direction", "DispDir",
         "Input a vector for specifying the direction of the displacement component" +
         " to be displayed. Alternatively supply a plane to project the displacements on it." +
         " By default the resultant displacements are shown.",
         GH_ParamAccess.item);
       Params.Input[++k].Optional = true;

       pManager.AddTextParameter("Results Selection", "Results",
         "Select results to be displayed by providing a string of the following form: 'SelectionCriterion1/SelectionCriterion2/...'.", GH_ParamAccess.item);
       Params.Input[++k].Optional = true;

       pManager.AddColourParameter("Colors", "Colors",
         "This list of colors is used for rendering colored meshes. \n" +
         "The first color is used for values below the currently visible range. \n" +
         "The last color is used for values above the currently visible range. \n" +
         "All other colors are evenly distributed in the visible range. \n" +
         "The minimum number of colors to be supplied is four.",
         GH_ParamAccess.list);
       Params.Input[++k].Optional = true;

       pManager.AddGenericParameter("Element Identifiers/Breps", "Ids|Breps",
         "List of identifiers of elements which shall be displayed and/or Breps which define visibility via the element nodes inside them. "
         + "By default all elements are displayed. "
         + "In case identifiers and Breps are given only those elements are visible which fulfill both criteria.",
         GH_ParamAccess.list);
       Params.Input[++k].Optional = true;

       pManager.AddBooleanParameter("Deformation", "Deformation", "Activates/deactivates the display of" +
        " deformed state.", GH_ParamAccess.item, true);
       Params.Input[++k].Optional = true;

       pManager.AddNumberParameter("Deformation Scale", "Deformation Scale",
         "Scales the deformation. '1' corresponds to the real displacements.", GH_ParamAccess.item, 50.0);
       Params.Input[++k].Optional = true;

       pManager.AddBooleanParameter("Reaction", "Reaction",
         "Activates/deactivates the display of reaction forces and moments at supports." +
         "\nGreen arrows stand for forces in the direction of the arrow." +
         " Purple arrows for moments about the arrow axis.", GH_ParamAccess.item, false);
       Params.Input[++k].Optional = true;

       pManager.AddNumberParameter("Reaction Scale", "Reaction Scale",
         "Scales the symbols for reaction forces/moments at supports." +
         "\nGreen arrows stand for forces in the direction of the arrow." +
         " Purple arrows for moments about the arrow axis.", GH_ParamAccess.item, 1.0);
       Params.Input[++k].Optional = true;


       pManager.AddBooleanParameter("Loads", "Loads", "Activates/deactivates the display of" +
        " loads.", GH_ParamAccess.item, true);
       Params.Input[++k].Optional = true;

       pManager.AddNumberParameter("Loads Scale", "Loads Scale",
         "Scales load symbols.", GH_ParamAccess.item, 0.2);
       Params.Input[++k].Optional = true;


       pManager.AddBooleanParameter("Supports", "Supports",
         "Activates/deactivates the display of support conditions.", GH_ParamAccess.item, true);
       Params.Input[++k].Optional = true;

       pManager.AddNumberParameter("Supports Scale", "Supports Scale",
         "Scales support condition symbols.", GH_ParamAccess.item, 0.2);
       Params.Input[++k].Optional = true;


       pManager.AddBooleanParameter("Local Axes", "Local Axes",
         "Activates/deactivates the display of local element coordinate systems." +
         "\nRed/Green/Blue corresponds to local X-, Y-, and Z-axis.", GH_ParamAccess.item, false);
       Params.Input[++k].Optional = true;

       pManager.AddNumberParameter("Local Axes Scale", "Local Axes Scale",
         "Scales the local element coordinate system symbols." +
         "\nRed/Green/Blue corresponds to local X-, Y-, and Z-axis.", GH_ParamAccess.item, 1.0);
       Params.Input[++k].Optional = true;


       pManager.AddBooleanParameter("Joints", "Joints", "Activates/deactivates" +
        " the display of joint symbols." +
        "\nPink circle stand for released rotations, light yellow arrows for released translations.",
          GH_ParamAccess.item, true);
       Params.Input[++k].Optional = true;

       pManager.AddNumberParameter("Joints Scale", "Joints Scale",
         "Scales the joint symbols." +
         "\nPink circle stand for released rotations, light yellow arrows for released translations.",
         GH_ParamAccess.item, 1.0);
       Params.Input[++k].Optional = true;

       pManager.AddNumberParameter("Length/Segment", "Length/Segment",
         "Scales the length [m] of segments of deformed beams." +
         "\nReduce this value to make the deformed shape of beams appear smoother. '0' means no segmentation.",
         GH_ParamAccess.item, 1);
       Params.Input[++k].Optional = true;

       pManager.AddNumberParameter("Upper Result Threshold", "Upper Result Threshold",
         "Scales the numerical range of displayed results.", GH_ParamAccess.item, Models.Component_ModelViewPreferences.DefaultResultsRenderLimits.UpperLimit);
       Params.Input[++k].Optional = true;

       pManager.AddNumberParameter("Lower Result Threshold", "Lower Result Threshold",
         "Scales the numerical range of displayed results.", GH_ParamAccess.item, Models.Component_ModelViewPreferences.DefaultResultsRenderLimits.LowerLimit);
       Params.Input[++k].Optional = true;

       // The integer codes map to ResultsRange.AsPercentage in SolveInstance: 0 sets true, 1 sets
       // false, and any other value only raises a warning.
       pManager.AddIntegerParameter("Result Threshold as", "Result Threshold as",
         "Sets interpretation of results thresholds." +
         "\n'0' - % of Range; '1' - absolute value", GH_ParamAccess.item, Models.Component_ModelViewPreferences.DefaultResultsRenderLimits.AsPercentage ? 0 : 1);
       Params.Input[++k].Optional = true;

       pManager.AddBooleanParameter("Node tags", "Node tags",
           "Enables/disables the display of node numbers." +
           "\nNodes are numbered consecutively starting from '0'.", GH_ParamAccess.item, false);
       Params.Input[++k].Optional = true;

       pManager.AddBooleanParameter("Element tags", "Element tags",
           "Enables/disables the display of element numbers." +
           "\nElements are numbered consecutively starting from '0'. Meshes count as one element.", GH_ParamAccess.item, false);
       Params.Input[++k].Optional = true;

       pManager.AddBooleanParameter("Element IDs", "Element IDs",
         "Enables/disables the display of element IDs." +
         "\nElements can be given non-unique names on creation. These can be used for reference single elements and element sets." +
         "\nRegular expressions as references (they start with '&' and correspond to Perl syntax) can be used to construct sets.",
         GH_ParamAccess.item, false);
       Params.Input[++k].Optional = true;

       pManager.AddBooleanParameter("CroSec Names", "CroSec Names",
           "Enables/disables the display of cross section names.", GH_ParamAccess.item, false);
       Params.Input[++k].Optional = true;

       pManager.AddBooleanParameter("Material Names", "Material Names",
           "Enables/disables the display of material names.", GH_ParamAccess.item, false);
       Params.Input[++k].Optional = true;

       pManager.AddBooleanParameter("Eccentricities", "Eccentricities",
         "Enables/disables the display of eccentricity symbols.", GH_ParamAccess.item, true);
       Params.Input[++k].Optional = true;

       pManager.AddBooleanParameter("Load Values", "Load Values",
         "Enables/disables the numerical display of load magnitudes [kN] and point masses [kg].", GH_ParamAccess.item, false);
       Params.Input[++k].Optional = true;

       pManager.AddBooleanParameter("Elements", "Elements",
         "Enables/disables the output/display of deformed element axes at the 'def.Curves' output-plug.", GH_ParamAccess.item, true);
       Params.Input[++k].Optional = true;

       pManager.AddBooleanParameter("NII", "NII",
         "Enables/disables the numerical display of NII [kN] which is the normal forces used to calculate ThII effects.", GH_ParamAccess.item, false);
       Params.Input[++k].Optional = true;

       // SolveInstance accepts codes 0 through 3 and passes them to SetCroSecColor; values outside
       // that range only produce a warning.
       pManager.AddIntegerParameter("Cross Section Color", "Cross Section Color",
         "Set here the display of cross section colors." +
         "\n'0' - None; '1' - Elements; '2' - Cross Sections; '3' - Materials", GH_ParamAccess.item, 0);
       Params.Input[++k].Optional = true;
     }

     protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
     {
       pManager.RegisterParam(new Models.Param_Model(), "Model", "Model", "Model");
       pManager.Register_MeshParam("Deformed mesh", "defMesh", "Mesh of deformed structure");
       pManager.Register_CurveParam("Deformed axes", "defAxes", "Axes of deformed structure (if enabled - see 'Elements' check-box)");
       pManager.RegisterParam(new Models.Param_Model(), "Deformed model", "defModel",
         "deformed Model with nodal displacements as displayed");
     }

     protected override void BeforeSolveInstance()
     {
       // Counted in registration order, index 20 is 'Result Threshold as' and index 30 is 'Cross
       // Section Color'. The entries of each list follow the order of the integer codes those
       // inputs expect.
       ValueListUtils.updateValueLists(this, 20, new List<string> { "% of Range", "absolute value" }, null, GH_ValueListMode.DropDown);
       ValueListUtils.updateValueLists(this, 30, new List<string> { "None", "Elements", "Cross Section", "Materials" }, null, GH_ValueListMode.DropDown);
     }

     protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
     {
       base.AppendAdditionalComponentMenuItems(menu);
       // Adds a context-menu entry that runs ExpandValueLists on the same two inputs.
       Menu_AppendItem(menu, "Expand ValueLists", new EventHandler(ExpandValueLists));
     }

     /// <summary>
     /// Reset on every successful solution to enclose the deformed model, meshes and curves written
     /// to the outputs.
     /// </summary>
     private BoundingBox _boundingBox = BoundingBox.Empty;

     protected override void SolveInstance(IGH_DataAccess da)
     {
       // is a Quadaria model provided
       Models.GH_Model modelGoo = null;
       // Without a model the component leaves all outputs empty and returns before reading any
       // other input.
       if (!da.GetData(0, ref modelGoo) || modelGoo == null)
         return;

       //-------------------------------------------------
       // Fetch inputs
       //-------------------------------------------------

       IGH_Goo pDirGoo = null;

       string resultsSelectionString = null;

       List<Color> colors = new List<Color>();
       List<IGH_Goo> selection = new List<IGH_Goo>();

       bool display_deformation = false;
       double scaling_factor_displacements = 0.0;

       bool display_reactions = false;
       double scaling_factor_reactions = 0.0;

       bool display_loads = false;
       double scaling_factor_loads = 0.0;

       bool display_supports = false;
       double scaling_factor_supports = 0.0;

       bool display_local_axes = false;
       double scaling_factor_local_axes = 0.0;

       bool display_joints = false;
       double scaling_factor_joints = 0.0;

       double maximum_element_segment_length = 0;

       double upper_limit = 0.0;
       double lower_limit = 0.0;

       bool display_node_tags = false;
       bool display_element_tags = false;
       bool display_element_ids = false;
       bool display_cro_sec_names = false;
       bool display_material_names = false;
       bool display_eccentricities = false;
       bool display_loads_text = false;
       bool display_elements = false;
       bool display_NII_text = false;

       int results_threshold_as = 0;

       int cro_sec_style = (int)StructureColorType.none;

       // Reading starts at 1 because input 0 (the model) was read above. Each read must match the
       // registration order, or values land in the wrong variables.
       int k = 1; // input parameter index
       da.GetData(k++, ref pDirGoo);
       da.GetData(k++, ref resultsSelectionString);

       // custom color scheme 
       bool useCustomColors = da.GetDataList(k++, colors);

       // selection of displayed elements
       bool useVisibility = da.GetDataList(k++, selection);

       da.GetData(k++, ref display_deformation);
       da.GetData(k++, ref scaling_factor_displacements);
       da.GetData(k++, ref display_reactions);
       da.GetData(k++, ref scaling_factor_reactions);
       da.GetData(k++, ref display_loads);
       da.GetData(k++, ref scaling_factor_loads);
       da.GetData(k++, ref display_supports);
       da.GetData(k++, ref scaling_factor_supports);
       da.GetData(k++, ref display_local_axes);
       da.GetData(k++, ref scaling_factor_local_axes);
       da.GetData(k++, ref display_joints);
       da.GetData(k++, ref scaling_factor_joints);
       da.GetData(k++, ref maximum_element_segment_length);
       da.GetData(k++, ref upper_limit);
       da.GetData(k++, ref lower_limit);
       // The return value records whether the input produced a value, and only then is
       // AsPercentage touched.
       bool keep_result_limits_as_specified = da.GetData(k++, ref results_threshold_as);
       da.GetData(k++, ref display_node_tags);
       da.GetData(k++, ref display_element_tags);
       da.GetData(k++, ref display_element_ids);
       da.GetData(k++, ref display_cro_sec_names);
       da.GetData(k++, ref display_material_names);
       da.GetData(k++, ref display_eccentricities);
       da.GetData(k++, ref display_loads_text);
       da.GetData(k++, ref display_elements);
       da.GetData(k++, ref display_NII_text);
       bool set_cro_sec_color = da.GetData(k++, ref cro_sec_style);

       //------------------------------------------
       // configure UI widgets
       //------------------------------------------
       if (keep_result_limits_as_specified)
       {
         // A value other than 0 or 1 leaves AsPercentage at its earlier setting and only adds a
         // warning.
         switch (results_threshold_as)
         {
           case 0:
             _preferences.ResultsRange.AsPercentage = true;
             break;
           case 1:
             _preferences.ResultsRange.AsPercentage = false;
             break;
           default:
             AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"Input for 'Result Threshold as...' must have a value between 0 or 1");
             break;
         }
       }

       _preferences.DisplayDisplacements = display_deformation;
       _preferences.ScalingFactorDisplacements = scaling_factor_displacements;

       _preferences.DisplayReactions = display_reactions;
       _preferences.ScalingFactorReactions = scaling_factor_reactions;

       _preferences.DisplayLoads = display_loads;
       _preferences.ScalingFactorLoads = scaling_factor_loads;

       _preferences.DisplaySupports = display_supports;
       _preferences.ScalingFactorSupports = scaling_factor_supports;

       _preferences.DisplayLocalAxes = display_local_axes;
       _preferences.ScalingFactorLocalAxes = scaling_factor_local_axes;

       _preferences.DisplayJoints = display_joints;
       _preferences.ScalingFactorJoints = scaling_factor_joints;

       _preferences.MaxEvaluationPointsDistance = maximum_element_segment_length;

       _preferences.ResultsRange.UpperLimit = upper_limit;
       _preferences.ResultsRange.LowerLimit = lower_limit;

       _preferences.DisplayNodeTags = display_node_tags;
       _preferences.DisplayElementsTags = display_element_tags;
       _preferences.DisplayElementsIDs = display_element_ids;
       _preferences.DisplayCrossSectionsNames = display_cro_sec_names;
       _preferences.DisplayMaterialsNames = display_material_names;
       _preferences.DisplayEccentricities = display_eccentricities;
       _preferences.DisplayLoadsValues = display_loads_text;
       _preferences.DisplayElements = display_elements;
       _preferences.DisplayNIIValues = display_NII_text;

       if (set_cro_sec_color)
       {
         // An out-of-range code keeps the previous StructureColorType in _preferences.
         if (cro_sec_style >= 0 && cro_sec_style <= 3)
           SetCroSecColor(cro_sec_style);
         else
           AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"Input for 'Cross Section Color' must have a value between 0 - 3");
       }

       //--------------------------------------------
       // Process inputs
       //--------------------------------------------
       Model mod = modelGoo.Value;
       // Works on a clone, so the display settings, FE build and visibility changes below are
       // applied to the copy rather than the model held by the input.
       mod = mod.Clone();

       // If fe2model leaves no FE model in place, one is built here, so SetPreviewOptions and the
       // geometry collection always have an FE model to work with.
       mod.fe2model();
       if (mod.febmodel == null)
         mod.buildFEModel(true); //----------- build FE model if not existent

       // Must run before the projector, colour and visibility settings below, because it replaces
       // mod.dp and those settings are written into mod.dp.basic.
       SetPreviewOptions(mod, _preferences);

       mod.dp.SetDisplayLoadCase(mod, -1, resultsSelectionString);

       Plane3 pln = null;
       Vector3 vector = new Vector3();

       // A plane is tried before a vector, so an input that converts to a plane is always treated
       // as a plane. If the input is missing or neither conversion succeeds, the plain
       // Vector3Projector keeps the full displacement.
       if (GHUtils.convert(pDirGoo, ref pln))
       {
         mod.dp.basic.dispProjector = new Vector3ProjectorOnPlane3(pln);
       }
       else if (GHUtils.convert(pDirGoo, ref vector))
       {
         mod.dp.basic.dispProjector = new Vector3ProjectorOnVector3(vector);
       }
       else
       {
         // project onto any axis, hence keep the vector
         mod.dp.basic.dispProjector = new Vector3Projector();
       }

       if (useCustomColors)
       {
         // Replaces the colour list with the supplied colours in input order.
         mod.dp.basic.plotColors = new List<System.Drawing.Color>();
         foreach (var col in colors)
           mod.dp.basic.plotColors.Add(col);
       }

       // Cleared on every run, so only ids from this run's input remain.
       mod.dp.basic.visible_elem_ids.Clear();
       if (useVisibility)
       {
         var breps = new List<Brep>();
         string idsInputString = string.Empty;
         Brep brep = null;
         foreach (IGH_Goo goo in selection)
         {
           if (goo == null)
             continue;
           if (GHUtils.convert(goo, ref idsInputString))
           {
             idsInputString = StringUtil.RemoveInvisibleChars(idsInputString);
             // An id that is empty after removing invisible characters is skipped instead of being
             // added as a selection.
             if (idsInputString != string.Empty)
             {
               mod.dp.basic.visible_elem_ids.Add(idsInputString);
             }
           }
           else if (GHUtils.convert(goo, ref brep))
           {
             breps.Add(brep);
           }
           else
           {
             // Any item that is neither a string nor a Brep aborts the whole solution with an
             // error, before visibility or outputs are set.
             AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"ModelView {da.Iteration}: Input plug 'Ids|Breps': could not convert values to strings or breps.");
             return;
           }
         }

         //-----------------------------------------------------------------------
         // Either specify the geometry influencing the visibility - mesh OR nodes
         //-----------------------------------------------------------------------
         var geoSels = new List<IGeometrySelection>();
         // Installed only when the 'Ids|Breps' input has data. The Brep selection is added only if
         // at least one Brep was found, so ids alone leave the list empty.
         mod.dp.basic.GeometrySelections = geoSels;
         if (breps.Count != 0)
         {
           geoSels.Add(new GHopper.Geometry.InsideBrep(breps, mod));
         }
       }

       // Update visibilities for elements
       try
       {
         // Applies the ids and geometry selections. A ModelException becomes an error message and
         // ends the solution without outputs.
         mod.dp.setVisibility(mod);
       }
       catch (ModelException me)
       {
         AddRuntimeMessage(GH_RuntimeMessageLevel.Error, me.Message);
         return;
       }

       List<PolyLine3> defCurves = new List<PolyLine3>();
       List<IMesh> defMesh = new List<IMesh>();

       // Fills defCurves and defMesh and returns two models: def goes to output 0 and modelFE to
       // output 3.
       Quadaria.Models.ModelResult.CollectDeformedGeometry(
           mod, defCurves, defMesh, out Model modelFE, out Model def);


       // The meshes are merged into one Mesh3 only when element output is on, at least one mesh
       // exists and the ini setting allows it. The merged mesh takes the configured shell
       // cross-section colour.
       if (_preferences.DisplayElements && defMesh.Any() && IniConfigData.IniConfig["weld_shell_meshes_for_output"].Like(true))
         defMesh = new List<IMesh>() { new Mesh3(defMesh, IniConfigData.IniConfig.Color("shell_cross_section")) };

       var def_m = new Models.GH_Model(def);
       def_m.previewEnabled = true;

       var mshs = ToGH.Values(defMesh);
       var crvs = ToGH.Values(defCurves);

       // Computed from the same goo values that are sent to the outputs.
       _boundingBox = GHUtils.GetBoundingBox(def_m, mshs, crvs);
       da.SetData(0, def_m);
       da.SetData(3, new Models.GH_Model(modelFE));

       // With 'Elements' off, the mesh and curve outputs stay empty, but both model outputs are
       // still written.
       if (_preferences.DisplayElements)
       {
         da.SetDataList(1, mshs);
         da.SetDataList(2, crvs);
       }
     }

     private void ExpandValueLists(object sender, EventArgs e)
     {
       // These indices match those passed in BeforeSolveInstance, so both sets need to change
       // together.
       ValueListUtils.ExpandValueList(this, 20, GH_ValueListMode.DropDown, null);
       ValueListUtils.ExpandValueList(this, 30, GH_ValueListMode.DropDown, null);

       // fetch and expire results
       ExpireSolution(true);
     }

     /// <summary>
     /// Sets StructureColorType from an integer code by comparing it with the enum's values. A code
     /// that matches none of them leaves the preference unchanged.
     /// </summary>
     private void SetCroSecColor(int style)
     {
       switch (style)
       {
         case (int)StructureColorType.none:
           _preferences.StructureColorType = StructureColorType.none;
           break;
         case (int)StructureColorType.elem:
           _preferences.StructureColorType = StructureColorType.elem;
           break;
         case (int)StructureColorType.croSec:
           _preferences.StructureColorType = StructureColorType.croSec;
           break;
         case (int)StructureColorType.material:
           _preferences.StructureColorType = StructureColorType.material;
           break;
         default: break;
       }
     }
     #endregion
   }
}
