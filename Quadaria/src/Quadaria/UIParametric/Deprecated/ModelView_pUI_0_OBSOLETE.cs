/*
 * Grasshopper component that takes a model and thirty optional display inputs, copies them into
 * the _preferences field, and outputs a display model, the deformed meshes and axes, and a
 * deformed model. SolveInstance reads the inputs in registration order and checks the two
 * integer-coded inputs. It then works on a cloned model, building its FE model if needed, and
 * applies preview options, the load case and results selection, the displacement projector, plot
 * colours and element visibility before collecting deformed geometry. _preferences and
 * _boundingBox persist between solves. BeforeSolveInstance and the ExpandValueLists menu handler
 * both act on inputs 20 and 30, the two integer-coded inputs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Models.PreviewExtensions;
using Quadaria.Properties;
using Quadaria.Results;
using Quadaria.Utilities;
using Rhino.Geometry;
using KGOO = Grasshopper.Kernel.Types;

namespace Quadaria.UIParametric.Deprecated
{
  public class ModelView_pUI_0_OBSOLETE:GH_Component
  {
    /// <summary>
    /// SolveInstance writes display settings here, and the field outlives each solve. AsPercentage
    /// and StructureColorType are only written when their input codes are in range, so an
    /// out-of-range code leaves the value from an earlier solve in place.
    /// </summary>
    public Component_ModelViewPreferences _preferences = new();
    /// <summary>
    /// Starts empty and is reset at the end of each solve that gets past the selection and
    /// visibility checks, from the display model and its output geometry.
    /// </summary>
    private BoundingBox _boundingBox = BoundingBox.Empty;

    public ModelView_pUI_0_OBSOLETE()
      : base(" Model View (Quadaria3D_PUI)", 
          name: "ModelView_pUI", 
          description: "Lets you inspect the current state of the model.\n" +
                       "Plug it into the data pipeline in front of 'Beam View' or 'Shell View' " +
                       "to control the overall model display.", 
          category: CategoryName.name(),
          subCategory: SubCategoryName.uiparametric()) { }

    /// <summary>
    /// Hidden exposure keeps the component off the Grasshopper toolbar, while definitions that
    /// already contain it still load.
    /// </summary>
    public override GH_Exposure Exposure => GH_Exposure.hidden;

    /// <summary>
    /// Grasshopper identifies saved instances of the component by this GUID, so changing it would
    /// stop existing definitions from matching this class.
    /// </summary>
    public override Guid ComponentGuid => new ("b5754d16-7f36-4b90-99dd-0e82fccbfe3c");
    
    protected override Bitmap Icon => Resources.ModelViewer_pUI;

    /// <summary>
    /// Called from SolveInstance after the FE model exists and before the load case, projector,
    /// colours and visibility are set on model.dp. It assigns model.dp a preview-disabled value and
    /// then copies every preference onto its basic display settings.
    /// </summary>
    private static void SetPreviewOptions(Model model, Component_ModelViewPreferences preferences)
    {
      model.dp = model.dp.PreviewDisabled();
      BasicDisplay basicDisplay = model.dp.basic;
      // Ratio of the model's characteristic length to its largest absolute load. For example, a
      // length of 10 and a maximum load of 50 give 0.2, so a Loads Scale of 0.2 yields a LoadScale
      // of 0.04. The force, load and reaction scales use this ratio; the support, local-axes and
      // joint scales are taken as given.
      double curMaxLoad = model.characteristicLength() / model.maxAbsLoad();
      basicDisplay.ForceScale = curMaxLoad;
      basicDisplay.LoadScale = preferences.ScalingFactorLoads * curMaxLoad;
      basicDisplay.ReactionScale = preferences.ScalingFactorReactions * curMaxLoad;
      basicDisplay.SupportsScale = preferences.ScalingFactorSupports;
      basicDisplay.LocalAxesScale = preferences.ScalingFactorLocalAxes;
      basicDisplay.JointScale = preferences.ScalingFactorJoints;
      basicDisplay.DisplayLoadsValues = preferences.DisplayLoadsValues;
      // This only ever switches the reaction tag on, and only when forces are ready; otherwise the
      // flag keeps the value model.dp already had.
      if (preferences.DisplayReactions && model.forcesReady())
        basicDisplay.DrawReactionForcesTag = true;
      basicDisplay.DisplayEccentricities = preferences.DisplayEccentricities;
      basicDisplay.DisplayLocalAxes = preferences.DisplayLocalAxes;
      basicDisplay.DisplayElementsID = preferences.DisplayElementsIDs;
      basicDisplay.DisplayElementsTags = preferences.DisplayElementsTags;
      basicDisplay.DisplayCrossSectionsNames = preferences.DisplayCrossSectionsNames;
      basicDisplay.DisplayMaterialsNames = preferences.DisplayMaterialsNames;
      basicDisplay.DisplayNIIValues = preferences.DisplayNIIValues;
      basicDisplay.DisplayNodeTags = preferences.DisplayNodeTags;
      basicDisplay.DisplayLoads = preferences.DisplayLoads;
      basicDisplay.DisplayJoints = preferences.DisplayJoints;
      basicDisplay.DisplaySupports = preferences.DisplaySupports;
      basicDisplay.maxSectLength = preferences.MaxEvaluationPointsDistance;
      basicDisplay.resRenderRange = new ResultsRenderLimits(preferences.ResultsRange);
      basicDisplay.structureColor = preferences.StructureColorType;
      // Turning off the deformation display is expressed as a displacement scale of zero, not as a
      // separate flag.
      basicDisplay.DisplacementScale = preferences.DisplayDisplacements 
        ? preferences.ScalingFactorDisplacements 
        : 0;
    }

    /// <summary>
    /// The order of registration fixes the indices used by SolveInstance and the value-list code.
    /// Model is 0, Displacement Direction 1, and so on, with Result Threshold as at 20 and Cross
    /// Section Color at 30, making 31 inputs in all.
    /// </summary>
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Param_Model(), "Model", "Model",
        "Model to be viewed", GH_ParamAccess.item);

      // idx follows the index of the parameter just added. Pre-incrementing makes Params.Input[1]
      // the first input marked optional, so Model at index 0 stays required.
      int idx = 0;

      pManager.AddGenericParameter
      ("Displacement Direction", "DispDir",
        "Input a vector for specifying the direction of the displacement component to be " +
        "displayed. Alternatively supply a plane to project the displacements on it. " +
        "By default the resultant displacements are shown.", GH_ParamAccess.item);
      Params.Input[++idx].Optional = true;

      pManager.AddTextParameter
      (
        "Results Selection", "Results",
        "Select results to be displayed by providing a string of the following form: " +
        "'SelectionCriterion1/SelectionCriterion2/...'.",
        GH_ParamAccess.item
      );
      Params.Input[++idx].Optional = true;

      pManager.AddColourParameter("Colors", "Colors",
        "This list of colors is used for rendering colored meshes. \n" +
        "The first color is used for values below the currently visible range. \n" +
        "The last color is used for values above the currently visible range. \n" +
        "All other colors are evenly distributed in the visible range. \n" +
        "The minimum number of colors to be supplied is four.",
        GH_ParamAccess.list);
      Params.Input[++idx].Optional = true;

      pManager.AddGenericParameter
        ("Element Identifiers/Breps", "Ids|Breps",
        "List of identifiers of elements which shall be displayed and/or Breps " +
        "which define visibility via the element nodes inside them. " +
        "By default all elements are displayed. In case identifiers and Breps are given " +
        "only those elements are visible which fulfill both criteria.", GH_ParamAccess.list);
      Params.Input[++idx].Optional = true;

      pManager.AddBooleanParameter("Deformation", "Deformation",
        "Activates/deactivates the display of deformed state.", GH_ParamAccess.item, true);
      Params.Input[++idx].Optional = true;

      pManager.AddNumberParameter("Deformation Scale", "Deformation Scale",
        "Scales the deformation. '1' corresponds to the real displacements.",
        GH_ParamAccess.item, 50.0);
      Params.Input[++idx].Optional = true;

      pManager.AddBooleanParameter("Reaction", "Reaction",
        "Activates/deactivates the display of reaction forces and moments at supports.\n" +
        "Green arrows stand for forces in the direction of the arrow. " +
        "Purple arrows for moments about the arrow axis.", 
        GH_ParamAccess.item, false);
      Params.Input[++idx].Optional = true;

      pManager.AddNumberParameter("Reaction Scale", "Reaction Scale",
      "Scales the symbols for reaction forces/moments at supports.\n" +
      "Green arrows stand for forces in the direction of the arrow. " +
      "Purple arrows for moments about the arrow axis.", 
        GH_ParamAccess.item, 1.0);
      Params.Input[++idx].Optional = true;

      pManager.AddBooleanParameter("Loads", "Loads",
        "Activates/deactivates the display of loads.",
        GH_ParamAccess.item, true);
      Params.Input[++idx].Optional = true;

      pManager.AddNumberParameter("Loads Scale", "Loads Scale",
        "Scales load symbols.",
        GH_ParamAccess.item, 0.2);
      Params.Input[++idx].Optional = true;

      pManager.AddBooleanParameter("Supports", "Supports",
        "Activates/deactivates the display of support conditions.",
        GH_ParamAccess.item, true);
      Params.Input[++idx].Optional = true;

      pManager.AddNumberParameter("Supports Scale", "Supports Scale",
        "Scales support condition symbols.", 
        GH_ParamAccess.item, 0.2);
      Params.Input[++idx].Optional = true;

      pManager.AddBooleanParameter("Local Axes", "Local Axes",
        "Activates/deactivates the display of local element coordinate systems.\n" +
        "Red/Green/Blue corresponds to local X-, Y-, and Z-axis.", 
        GH_ParamAccess.item, false);
      Params.Input[++idx].Optional = true;

      pManager.AddNumberParameter("Local Axes Scale", "Local Axes Scale",
        "Scales the local element coordinate system symbols.\n" +
        "Red/Green/Blue corresponds to local X-, Y-, and Z-axis.", 
        GH_ParamAccess.item, 1.0);
      Params.Input[++idx].Optional = true;

      pManager.AddBooleanParameter("Joints", "Joints",
        "Activates/deactivates the display of joint symbols.\n" +
        "Pink circle stand for released rotations, light yellow arrows for released translations.",
        GH_ParamAccess.item, true);
      Params.Input[++idx].Optional = true;

      pManager.AddNumberParameter("Joints Scale", "Joints Scale",
        "Scales the joint symbols.\n" +
        "Pink circle stand for released rotations, light yellow arrows for released translations.", 
        GH_ParamAccess.item, 1.0);
      Params.Input[++idx].Optional = true;

      // Stored as MaxEvaluationPointsDistance in the preferences.
      pManager.AddNumberParameter("Length/Segment", "Length/Segment",
        "Scales the length [m] of segments of deformed beams.\n" +
        "Reduce this value to make the deformed shape of beams appear smoother. " +
        "'0' means no segmentation.", 
        GH_ParamAccess.item, 1.0);
      Params.Input[++idx].Optional = true;

      // Both thresholds default to DefaultResultsRenderLimits and are read as percentages or
      // absolute values according to input 20.
      pManager.AddNumberParameter("Upper Result Threshold", "Upper Result Threshold",
        "Scales the numerical range of displayed results.",
        GH_ParamAccess.item, Component_ModelViewPreferences.DefaultResultsRenderLimits.UpperLimit);
      Params.Input[++idx].Optional = true;

      pManager.AddNumberParameter("Lower Result Threshold", "Lower Result Threshold",
        "Scales the numerical range of displayed results.",
        GH_ParamAccess.item, Component_ModelViewPreferences.DefaultResultsRenderLimits.LowerLimit);
      Params.Input[++idx].Optional = true;

      // The default is 0 when the default limits are percentages and 1 otherwise, matching the
      // switch in SolveInstance.
      pManager.AddIntegerParameter(
        "Result Threshold as", "Result Threshold as",
        "Sets interpretation of results thresholds.\n" +
        "'0' - % of Range; '1' - absolute value",
        GH_ParamAccess.item,
        Component_ModelViewPreferences.DefaultResultsRenderLimits.AsPercentage ? 0 : 1);
      Params.Input[++idx].Optional = true;

      pManager.AddBooleanParameter("Node tags", "Node tags",
        "Enables/disables the display of node numbers.\n" +
        "Nodes are numbered consecutively starting from '0'.",
        GH_ParamAccess.item, false);
      Params.Input[++idx].Optional = true;

      pManager.AddBooleanParameter("Element tags", "Element tags",
        "Enables/disables the display of element numbers.\n" +
        "Elements are numbered consecutively starting from '0'. Meshes count as one element.",
        GH_ParamAccess.item, false);
      Params.Input[++idx].Optional = true;

      pManager.AddBooleanParameter("Element IDs", "Element IDs",
        "Enables/disables the display of element IDs.\n" +
        "Elements can be given non-unique names on creation. " +
        "These can be used for reference single elements and element sets.\n" +
        "Regular expressions as references (they start with '&' and correspond to Perl syntax) " +
        "can be used to construct sets.", GH_ParamAccess.item, false);
      Params.Input[++idx].Optional = true;

      pManager.AddBooleanParameter("CroSec Names", "CroSec Names",
        "Enables/disables the display of cross section names.", 
        GH_ParamAccess.item, false);
      Params.Input[++idx].Optional = true;

      pManager.AddBooleanParameter("Material Names", "Material Names",
        "Enables/disables the display of material names.", 
        GH_ParamAccess.item, false);
      Params.Input[++idx].Optional = true;

      pManager.AddBooleanParameter("Eccentricities", "Eccentricities",
        "Enables/disables the display of eccentricity symbols.",
        GH_ParamAccess.item, true);
      Params.Input[++idx].Optional = true;

      pManager.AddBooleanParameter("Load Values", "Load Values",
        "Enables/disables the numerical display of load " +
        "magnitudes [kN] and point masses [kg].",
        GH_ParamAccess.item, false);
      Params.Input[++idx].Optional = true;

      pManager.AddBooleanParameter("Elements", "Elements",
        "Enables/disables the output/display of deformed element axes " +
        "at the 'def.Curves' output-plug.",
        GH_ParamAccess.item, true);
      Params.Input[++idx].Optional = true;

      pManager.AddBooleanParameter("NII", "NII",
        "Enables/disables the numerical display of NII [kN] which is the normal forces " +
        "used to calculate ThII effects.",
        GH_ParamAccess.item, false);
      Params.Input[++idx].Optional = true;

      // Codes 0 to 3 are mapped to StructureColorType by SetCroSecColor; SolveInstance reports an
      // error for any other value.
      pManager.AddIntegerParameter("Cross Section Color", "Cross Section Color",
        "Set here the display of cross section colors.\n" +
        "'0' - None; '1' - Elements; " +
        "'2' - Cross Sections; " +
        "'3' - Materials",
        GH_ParamAccess.item, 0);
      Params.Input[++idx].Optional = true;
    }

    /// <summary>
    /// SolveInstance sets outputs 0 and 3 on each completed solve, but sets 1 and 2 only when
    /// element display is enabled.
    /// </summary>
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Model(), "Model", "Model",
        "Model");
      pManager.Register_MeshParam("Deformed mesh", "defMesh",
        "Mesh of deformed structure");
      pManager.Register_CurveParam("Deformed axes", "defAxes",
        "Axes of deformed structure (if enabled - see 'Elements' check-box)");
      pManager.RegisterParam(new Param_Model(), "Deformed model", "defModel",
        "deformed Model with nodal displacements as displayed");
    }

    /// <summary>
    /// Runs before every solve and supplies labels for inputs 20 and 30. Each label's position
    /// equals the integer code that input accepts: "% of Range" is 0, and "Materials" is 3.
    /// </summary>
    protected override void BeforeSolveInstance()
    {
      ValueListUtils.updateValueLists(
        this,
        20,
        new List<string> { //UpdateResultThresholdAsValue
          "% of Range", "absolute value" });
      ValueListUtils.updateValueLists(
        this,
        30, //UpdateCroSecColorValueList
        new List<string> { "None", "Elements", "Cross Section", "Materials" });
    }

    protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
    {
      base.AppendAdditionalComponentMenuItems(menu);
      // Adds a context-menu entry whose handler is ExpandValueLists.
      Menu_AppendItem(menu, "Expand ValueLists", ExpandValueLists);
    }

    protected override void SolveInstance(IGH_DataAccess da)
    {
      GH_Model ghmodel = null;
      // Without a model, the method returns before setting any output.
      if (!da.GetData(0, ref ghmodel)
          || ghmodel == null) return;

      KGOO.IGH_Goo dispDir = null;
      string results = null;

      List<System.Drawing.Color> colors = new List<System.Drawing.Color>();
      List<KGOO.IGH_Goo> selectionCriterions = new List<KGOO.IGH_Goo>();

      // These starting values are replaced by GetData, which yields the registered defaults for
      // empty optional inputs; they only remain if a read fails.
      bool deformed = false;
      double deformationScale = 0.0;

      bool reactions = false;
      double reactionsScale = 0.0;

      bool loads = false;
      double loadsScale = 0.0;

      bool supports = false;
      double supportScale = 0.0;

      bool localAxes = false;
      double LocalAxesScale = 0.0;

      bool joints = false;
      double jointScale = 0.0;

      double maxEvalPointsDist = 0.0;
      double topRVal = 0.0;
      double botRVal = 0.0;

      int resRenderValueAs = 0;

      bool nodeTags = false;
      bool elementTags = false;
      bool elementIDs = false;
      bool crosSecNames = false;
      bool materialNames = false;

      bool eccentricities = false;
      bool loadValues = false;

      bool elements = false;
      bool nii = false;
      int crosSecColor = 0;

      // Reading starts at 1 because Model was read from index 0 above. Each call advances idx, so
      // the sequence must match RegisterInputParams exactly, or values land in the wrong
      // variables.
      int idx = 1;
      da.GetData(idx++, ref dispDir);
      da.GetData(idx++, ref results);
      // Only the colour list, the selection list and the two integer codes keep their success
      // flags; every other read relies on the value being present or defaulted.
      bool validColors = da.GetDataList(idx++, colors);
      bool validSelection = da.GetDataList(idx++, selectionCriterions);
      da.GetData(idx++, ref deformed);
      da.GetData(idx++, ref deformationScale);
      da.GetData(idx++, ref reactions);
      da.GetData(idx++, ref reactionsScale);
      da.GetData(idx++, ref loads);
      da.GetData(idx++, ref loadsScale);
      da.GetData(idx++, ref supports);
      da.GetData(idx++, ref supportScale);
      da.GetData(idx++, ref localAxes);
      da.GetData(idx++, ref LocalAxesScale);
      da.GetData(idx++, ref joints);
      da.GetData(idx++, ref jointScale);
      da.GetData(idx++, ref maxEvalPointsDist);
      da.GetData(idx++, ref topRVal);
      da.GetData(idx++, ref botRVal);
      // A successful read is needed before the code is interpreted, so a failed read leaves
      // AsPercentage untouched.
      bool validResultsRange = da.GetData(idx++, ref resRenderValueAs);

      da.GetData(idx++, ref nodeTags);
      da.GetData(idx++, ref elementTags);
      da.GetData(idx++, ref elementIDs);
      da.GetData(idx++, ref crosSecNames);
      da.GetData(idx++, ref materialNames);

      da.GetData(idx++, ref eccentricities);
      da.GetData(idx++, ref loadValues);

      da.GetData(idx++, ref elements);
      da.GetData(idx++, ref nii);
      bool validCsColor = da.GetData(idx++, ref crosSecColor);

      if (validResultsRange)
      {
        // Code 0 means the thresholds are a percentage of the range, and code 1 means absolute
        // values.
        switch (resRenderValueAs)
        {
          case 0:
            _preferences.ResultsRange.AsPercentage = true;
            break;
          case 1:
            _preferences.ResultsRange.AsPercentage = false;
            break;
          // An out-of-range code reports an error, but the solve continues and AsPercentage keeps
          // its previous value.
          default:
            AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
              @"Input for 'Result Threshold as...' must have a value between 0 or 1");
            break;
        }
      }

      // These preferences are overwritten on every solve, so they always reflect the current
      // inputs.
      _preferences.DisplayDisplacements = deformed;
      _preferences.ScalingFactorDisplacements = deformationScale;

      _preferences.DisplayReactions = reactions;
      _preferences.ScalingFactorReactions = reactionsScale;

      _preferences.DisplayLoads = loads;
      _preferences.ScalingFactorLoads = loadsScale;

      _preferences.DisplaySupports = supports;
      _preferences.ScalingFactorSupports = supportScale;

      _preferences.DisplayLocalAxes = localAxes;
      _preferences.ScalingFactorLocalAxes = LocalAxesScale;

      _preferences.DisplayJoints = joints;
      _preferences.ScalingFactorJoints = jointScale;

      _preferences.MaxEvaluationPointsDistance = maxEvalPointsDist;

      // The limits are stored as given, with no check that the upper limit exceeds the lower one;
      // how they are read depends on AsPercentage.
      _preferences.ResultsRange.UpperLimit = topRVal;
      _preferences.ResultsRange.LowerLimit = botRVal;

      _preferences.DisplayNodeTags = nodeTags;
      _preferences.DisplayElementsTags = elementTags;
      _preferences.DisplayElementsIDs = elementIDs;
      _preferences.DisplayCrossSectionsNames = crosSecNames;
      _preferences.DisplayMaterialsNames = materialNames;

      _preferences.DisplayEccentricities = eccentricities;
      _preferences.DisplayLoadsValues = loadValues;

      _preferences.DisplayElements = elements;
      _preferences.DisplayNIIValues = nii;

      if (validCsColor)
      {
        // SetCroSecColor is only reached for codes 0 to 3; any other value reports an error and
        // leaves StructureColorType unchanged.
        if (crosSecColor >= 0 && crosSecColor <= 3)
          SetCroSecColor(crosSecColor);
        else
          AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
            @"Input for 'Cross Section Color' must have a value between 0 - 3");
      }

      Model model = ghmodel.Value;
      // Everything below changes the model returned by Clone rather than ghmodel.Value.
      model = model.Clone();

      model.fe2model();
      // buildFEModel runs only when febmodel is still null after fe2model.
      if (model.febmodel == null)
        model.buildFEModel();

      // Preview options are applied before the load case so that SetDisplayLoadCase works on the
      // model.dp that SetPreviewOptions has just assigned.
      SetPreviewOptions(model, _preferences);

      // results stays null when the Results input is empty.
      model.dp.SetDisplayLoadCase(model, loadCaseTag: -1, results);

      Plane3 plane = null;
      Vector3 vector = new Vector3();
      // A plane is tried before a vector, so an input that converts to both is treated as a plane.
      // A null or unconvertible input falls back to the plain Vector3Projector.
      if (GHUtils.convert(dispDir, ref plane))
      {
        model.dp.basic.dispProjector = new Vector3ProjectorOnPlane3(plane);
      }
      else if (GHUtils.convert(dispDir, ref vector))
      {
        model.dp.basic.dispProjector = new Vector3ProjectorOnVector3(vector);
      }
      else
        model.dp.basic.dispProjector = new Vector3Projector();

      // Colours given on the input replace the plot colour list with a fresh copy; without input,
      // the model's existing list is kept.
      if (validColors)
      {
        model.dp.basic.plotColors = new List<System.Drawing.Color>();
        foreach (System.Drawing.Color col in colors)
          model.dp.basic.plotColors.Add(col);
      }

      // Both visibility filters are reset on each solve, so a filter that came in with the model's
      // display settings only stays if it is supplied again here.
      model.dp.basic.visible_elem_ids.Clear();
      model.dp.basic.inside_brep = null;
      if (validSelection)
      {
        List<Brep> breps = new List<Brep>();
        string id = string.Empty;
        //Extracting all desired display options
        Brep brep = null;
        // Null entries are skipped, so a list of only nulls behaves like an empty filter.
        foreach (KGOO.IGH_Goo _selectionCriterion in selectionCriterions)
        {
          if (_selectionCriterion == null)
            continue;

          // Conversion to a string is tried before conversion to a Brep, so anything that converts
          // to text counts as an element identifier.
          if (GHUtils.convert(_selectionCriterion, ref id))
          {
            // Identifiers that become empty after invisible characters are removed are dropped
            // instead of being added as filters.
            id = id.RemoveInvisibleChars();
            if (id != string.Empty)
              model.dp.basic.visible_elem_ids.Add(id);
          }
          else if (GHUtils.convert(_selectionCriterion, ref brep))
            breps.Add(brep);
          else
          {
            // One item that is neither an identifier nor a Brep stops the whole solve with a
            // warning and no outputs, even if earlier items were valid.
            AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, $"ModelView {da.Iteration}: Input plug 'Ids|Breps': could not convert values to strings or breps.");
            return;
          }
        }

        // A Brep filter is created only when at least one Brep was given. Per the input
        // description, it combines with the identifier list so that only elements meeting both
        // criteria are visible.
        if (breps.Count > 0)
          model.dp.basic.inside_brep = new Quadaria.GHopper.Geometry.InsideBrep(breps, model);
      }

      try
      {
        // Visibility is computed only after the identifier and Brep filters are in place. A
        // ModelException ends the solve with a warning and no outputs set.
        model.dp.setVisibility(model);
      }
      catch (ModelException e)
      {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, e.Message);
        return;
      }

      List<PolyLine3> polylines = new List<PolyLine3>();
      List<IMesh> meshes = new List<IMesh>();

      Model defModel;
      Model displayModell;

      // Fills the polyline and mesh lists with deformed geometry and returns, through out
      // parameters, the deformed model and the model used for display.
      ModelResult.CollectDeformedGeometry(
        model, polylines, meshes, out defModel, out displayModell);

      // Meshes are welded only when elements are displayed, at least one mesh exists, and the ini
      // setting is true. All meshes are then merged into a single Mesh3 coloured with the
      // configured shell cross-section colour.
      if (_preferences.DisplayElements
          && meshes.Any()
          && Quadaria.Utilities.IniConfigData.IniConfig["weld_shell_meshes_for_output"]
            .Like(true))
         meshes = new List<IMesh>{ new Mesh3(
           meshes, 
           Quadaria.Utilities.IniConfigData.IniConfig.Color("shell_cross_section"))};

      // The display model has preview enabled, although SetPreviewOptions disabled preview on the
      // dp of the working model.
      var displayModel
        = new GH_Model(displayModell)
        {
          previewEnabled = true
        };

      var displayModelMeshes = ToGH.Values(meshes);
      var displayModelLines = ToGH.Values(polylines);

      // The bounding box is computed whether or not element display is enabled, so it also covers
      // geometry that is never output.
      _boundingBox = GHUtils.GetBoundingBox(displayModel, displayModelMeshes, displayModelLines);

      da.SetData(0, displayModel);
      // Output 3 wraps the deformed model without the preview flag set on the display model.
      da.SetData(3, new GH_Model(defModel));

      // With element display off, the mesh and axis outputs stay empty, although the geometry was
      // still collected above.
      if (!_preferences.DisplayElements)
        return;

      da.SetDataList(1, displayModelMeshes);
      da.SetDataList(2, displayModelLines);
    }

    /// <summary>
    /// Switches the value lists for inputs 20 and 30 to drop-down mode, then ExpireSolution(true)
    /// schedules a new solve.
    /// </summary>
    private void ExpandValueLists(object sender, EventArgs e)
    {
      // Indices 20 and 30 match those used when updating the lists in
      // BeforeSolveInstance.
      ValueListUtils.ExpandValueList(
        this,
        20, //UpdateResultThresholdAsValue
        GH_ValueListMode.DropDown);
      ValueListUtils.ExpandValueList(
        this,
        30, //UpdateCroSecColorValueList
        GH_ValueListMode.DropDown);

      ExpireSolution(true);
    }

    /// <summary>
    /// Maps codes 0 to 3 onto StructureColorType. Any other code leaves the preference unchanged,
    /// although SolveInstance only passes 0 to 3.
    /// </summary>
    private void SetCroSecColor(int style)
    {
      switch (style)
      {
        case 0:
          _preferences.StructureColorType = StructureColorType.None;
          break;
        case 1:
          _preferences.StructureColorType = StructureColorType.ByElements;
          break;
        case 2:
          _preferences.StructureColorType = StructureColorType.ByCrossSections;
          break;
        case 3:
          _preferences.StructureColorType = StructureColorType.ByMaterials;
          break;
      }
    }
  }
}
