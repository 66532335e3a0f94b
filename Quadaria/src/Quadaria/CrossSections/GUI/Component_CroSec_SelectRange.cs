/*
 * Filters a list of cross sections, taken from the input or from the default table, in five
 * stages. Three dropdowns come first: country, shape and family, which use trait indices 0, 1 and
 * 2. Maximum height and width limits, entered in the cm unit and converted to base units, come
 * after them. Each dropdown stage rebuilds its list from the distinct trait values left after the
 * earlier stages, so the choices cascade. The dropdown fields are created in Setup and read in
 * SolveInstance. Changing any dropdown expires the solution, which re-runs the filtering and
 * rebuilds the lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Quadaria.Utilities;

using System.Linq;
using Quadaria.Utilities.UIWidgets;


namespace Quadaria.CrossSections.GUI
{
  /// <summary>
  /// This class provides an Grasshopper component which selects a range of cross sections
  /// from a list of cross sections.
  /// </summary>
  public class Component_CroSec_SelectRange : GH_ExtendableComponent
  {
    /// <summary>
    /// A negative default means no limit. SolveInstance filters only when the value is greater than
    /// zero, so zero also disables the limit.
    /// </summary>
    private static double default_max_h = -1;
    private static double default_max_b = -1;
    /// <summary>
    /// These fields are assigned in Setup and are read and repopulated on every SolveInstance. They
    /// are null until Setup has run.
    /// </summary>
    private MenuDropDown _countryDrop = null;
    private MenuDropDown _shapeDrop = null;
    private MenuDropDown _familyDrop = null;

    public Models.BasicDisplay displayProperties = new Models.BasicDisplay();


    /// <summary>
    /// Initializes a new instance of the Component_CroSec_SelectRange class.
    /// </summary>
    public Component_CroSec_SelectRange()
      : base("Cross Section Range Selector (quadaria)", "CroSecRSelect",
          "Lets you select cross sections by country, shape, family or maximum depth or width.",
          "Quadaria", "Cross Section")
    {
      Hidden = true;
    }


    /// <summary>
    /// Registers all the input parameters for this component.
    /// </summary>
    protected override void RegisterInputParams(
      GH_Component.GH_InputParamManager pManager)
    {
      // The input labels carry the unit text of the cm conversion. SolveInstance converts entered
      // values to base units with toBase of the same conversion.
      UnitsConversionFactory convFac = UnitsConversionFactories.Conv();
      UnitConversion cmconv = convFac.cm();

      pManager.AddNumberParameter(
        "Maximum height" + cmconv.unitB,
        "maxH",
        "maximum height " + cmconv.unitB + " of cross sections in selected cross section range. If < 0 no limit is assumed.",
        GH_ParamAccess.item, default_max_h);
      Params.Input[0].Optional = true;

      pManager.AddNumberParameter(
        "Maximum width" + cmconv.unitB,
        "maxW",
        "maximum width " + cmconv.unitB + " of cross sections in selected cross section range. If < 0 no limit is assumed.",
        GH_ParamAccess.item, default_max_b);
      Params.Input[1].Optional = true;

      pManager.AddParameter(new CrossSections.Param_CrossSection(), 
        "Cross section", "CroSec",
        "Input cross sections for the selection. If nothing is given the default cross section table is used.",
        GH_ParamAccess.list);
      Params.Input[2].Optional = true;
    }


    /// <summary>
    /// Registers all the output parameters for this component.
    /// </summary>
    protected override void RegisterOutputParams(
      GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new CrossSections.Param_CrossSection(), 
        "Cross section", "CroSec",
        "Cross section");
    }

    #region UI_stuff
    protected override void Setup(GH_ExtendableComponentAttributes attr)
    {
      #region UI_dimensions_stuff
      // Layout offsets in pixels. A label sits S2 above its dropdown, and the next label sits S2a
      // below the previous dropdown.
      int S = 13; // UI sectionsize
      int S2 = 15; // UI distance DropDowns
      int S2a = 23; // UI distance StaticText and its DropDown
      int S3 = 3; // UI distance framesize and SolutionDisplay
      int S4 = 5; // UI offset from Menu-Element Framework
      #endregion

      #region outer_framework

      // The outer framework
      GH_MenuPanel panel = new GH_MenuPanel();

      // The location of the Panel-Element
      panel.Pivot = new PointF(S3, S + S4);
      // Height of the Panel-Element
      panel.Height = 3 * S2a + 3 * S2 + S4 + S3;
      // Adapt the displayed Panel-Width according to its content
      panel.AdjustWidth = true;
      // Name of Panel-Element
      panel.Name = "Controls the range of selected cross sections.";
      // Header text of Panel-Element
      panel.Header = "Controls the range of selected cross sections.";

      // Main menu
      GH_ExtendableMenu mainMenu = new GH_ExtendableMenu();
      // Name of main menu
      mainMenu.Name = "Select";
      // Height of the main menu element
      mainMenu.Height = panel.Height + S4 + S3;
      // Header text of the main menu
      mainMenu.Header = "Widgets to control the range of selected cross sections.";
      #endregion

      #region second_row_content
      // Second row text

      MenuStaticText secondRowText = new MenuStaticText();
      secondRowText.Pivot = new PointF(2, S4);
      secondRowText.Text = "Country";
      secondRowText.Header = "Select the country of origin of the envisaged beams.";


      // Country dropdown list
      _countryDrop = new MenuDropDown("countries");
      _countryDrop.VisibleItemCount = 5;
      _countryDrop.Pivot = new PointF(3, secondRowText.Pivot.Y + S2);
      // Each dropdown has its own handler, and all of them just expire the solution.
      _countryDrop._valueChanged += _countryDrop__valueChanged;
      _countryDrop.Header = "Set here the country of origin.\n";
      #endregion

      #region third_row_content
      // Third row text
      MenuStaticText thirdRowText = new MenuStaticText();
      // With S4=5, S2=15 and S2a=23, the rows stack at Y = 5, 20, 43, 58, 81 and 96. This matches
      // the panel height of 3*23 + 3*15 + 5 + 3 = 122.
      thirdRowText.Pivot = new PointF(2, _countryDrop.Pivot.Y + S2a);
      thirdRowText.Text = "Shape";
      thirdRowText.Header = "Select the shape of the cross section.";

      // Shape dropdown list
      _shapeDrop = new MenuDropDown("shapes");
      _shapeDrop.VisibleItemCount = 5;
      _shapeDrop.Pivot = new PointF(3, thirdRowText.Pivot.Y + S2);
      _shapeDrop._valueChanged += _shapeDrop__valueChanged;
      _shapeDrop.Header = "Set here the shape of the cross section.\n";
      #endregion

      #region fourth_row_content
      // Fourth row text
      MenuStaticText fourthRowText = new MenuStaticText();
      fourthRowText.Pivot = new PointF(2, _shapeDrop.Pivot.Y + S2a);
      fourthRowText.Text = "Family";
      fourthRowText.Header = "Select the family of the cross section.";

      // Family dropdown list
      _familyDrop = new MenuDropDown("families");
      _familyDrop.VisibleItemCount = 5;
      _familyDrop.Pivot = new PointF(3, fourthRowText.Pivot.Y + S2);
      _familyDrop._valueChanged += _familyDrop__valueChanged;
      _familyDrop.Header = "Set here the family of the cross section.\n";
      #endregion

      // Controls are added label-then-dropdown, in the same top-to-bottom order as their pivots.
      panel.AddControl(secondRowText);
      panel.AddControl(_countryDrop);
      panel.AddControl(thirdRowText);
      panel.AddControl(_shapeDrop);
      panel.AddControl(fourthRowText);
      panel.AddControl(_familyDrop);

      mainMenu.AddControl(panel);


      attr.AddMenu(mainMenu);
    }

    /// <summary>
    /// Passing true to ExpireSolution recomputes at once, so the new selection takes effect and the
    /// dependent dropdowns are rebuilt.
    /// </summary>
    private void _countryDrop__valueChanged(Object sender, EventArgs e)
    { ExpireSolution(true); }

    private void _shapeDrop__valueChanged(Object sender, EventArgs e)
    { ExpireSolution(true); }

    private void _familyDrop__valueChanged(Object sender, EventArgs e)
    { ExpireSolution(true); }
    #endregion

    protected override void OnComponentLoaded()
    {
      base.OnComponentLoaded();

    }
    /// <summary>
    /// The dropdown is rebuilt with "---all---" at index 0, so dropdown index i maps to list entry
    /// i-1. The previous selection is restored by position only, and only if that index still
    /// exists. For example, with a previous Value of 2, the list ["A","B"] restores "B". The list
    /// ["A"] has only two items, so the selection is not restored. An empty list leaves the
    /// dropdown cleared with no "all" entry.
    /// </summary>
    private void updateDropDownMenu(MenuDropDown _DDList, List<string> _lcs)
    {
      int selectedItem = _DDList.Value;
      _DDList.clear();
      int nof_items = _lcs.Count;
      if (nof_items > 0)
      {
        _DDList.addItem("---all---");
        for (int i = 0; i < _lcs.Count; i++)
        { _DDList.addItem(_lcs[i]); }
        if (_DDList.Items.Count > selectedItem)
        { _DDList.Value = selectedItem; }
      }
    }

    /// <summary>
    /// Implementation of the actual computation algorithm.
    /// </summary>
    /// <param name="DA">Handle to GH I/O object.</param>
    protected override void SolveInstance(IGH_DataAccess DA)
    {  
      UnitsConversionFactory convFac = UnitsConversionFactories.Conv();
      UnitConversion cmconv = convFac.cm();

      
      List<GH_CrossSection> gh_crosecs = new List<GH_CrossSection>();
      // With nothing connected, the default table is read. If reading it throws, the method
      // returns without setting the output.
      if (!DA.GetDataList(2, gh_crosecs)) // default
      { try { gh_crosecs = Quadaria.Utilities.Utils.readDefaultCrosecTable(); } catch (Exception) { return; } }

      // The order matters because each stage sees only the sections kept by the previous stage.
      // The shape dropdown therefore lists only shapes found in the chosen country, and the family
      // dropdown only families found among those.
      gh_crosecs = preselectCrosecs(gh_crosecs, 0, _countryDrop);
      gh_crosecs = preselectCrosecs(gh_crosecs, 1, _shapeDrop);
      gh_crosecs = preselectCrosecs(gh_crosecs, 2, _familyDrop);


      double max_h = default_max_h;
      DA.GetData(0, ref max_h);
      // The height limit is inclusive: a section whose height equals max_h is kept.
      if (max_h > 0)
      {
        max_h = cmconv.toBase(max_h);
        List<GH_CrossSection> gh_crosecs_h =
                  new List<GH_CrossSection>(gh_crosecs.Count);
        foreach (GH_CrossSection gh_crosec in gh_crosecs)
        { if (gh_crosec.Value.getHeight() <= max_h) { gh_crosecs_h.Add(gh_crosec); } }
        gh_crosecs = gh_crosecs_h;
      }

      double max_b = default_max_b;
      DA.GetData(1, ref max_b);
      if (max_b > 0)
      {
        max_b = cmconv.toBase(max_b);
        List<GH_CrossSection> gh_crosecs_b =
                  new List<GH_CrossSection>(gh_crosecs.Count);
        // Only CroSec_Beam instances can pass this check. Whenever a width limit is active, cross
        // sections of any other type are dropped.
        foreach (GH_CrossSection gh_crosec in gh_crosecs)
        { if (gh_crosec.Value as CroSec_Beam is CroSec_Beam crosecbeam && crosecbeam.maxWidth() <= max_b) { gh_crosecs_b.Add(gh_crosec); } }
        gh_crosecs = gh_crosecs_b;
      }

      DA.SetDataList(0, gh_crosecs);
      
    }

    /// <summary>
    /// This method collects the distinct values of one trait in first-seen order and repopulates
    /// the dropdown with them. If the selection is not "---all---", it keeps only the sections
    /// whose trait equals the chosen value. For example, traits [X, Y, X] give the list [X, Y], and
    /// dropdown Value 2 selects Y.
    /// </summary>
    private List<GH_CrossSection> preselectCrosecs(List<GH_CrossSection> gh_crosecs, int trait_ind, MenuDropDown _DDList)
    {
      // The dictionary serves only as a seen-set, and its Boolean values are never read. The list
      // sl keeps the order that the dropdown items follow.
      Dictionary<string, Boolean> presicionDict = new Dictionary<string, Boolean>();
      Boolean bo;
      List<string> sl = new List<string>();
      foreach (GH_CrossSection gh_crosec in gh_crosecs)
      { 
        string s = gh_crosec.Value.trait(trait_ind);
        if (!presicionDict.TryGetValue(s, out bo)) { presicionDict[s] = true; sl.Add(s); }
      }
      updateDropDownMenu(_DDList, sl);
      if (_DDList.Value != 0)
      {
        List<GH_CrossSection> gh_crosec_sel =
          new List<GH_CrossSection>(gh_crosecs.Count);
        // The minus one skips the "---all---" entry at index 0.
        string selected = sl[_DDList.Value - 1];
        foreach (GH_CrossSection gh_crosec in gh_crosecs)
        { if (selected == gh_crosec.Value.trait(trait_ind)) { gh_crosec_sel.Add(gh_crosec); } }
        return gh_crosec_sel;
      }
      else
      {
        return gh_crosecs;
      }
    }

    /// <summary>
    /// Gets the unique ID for this component. Do not change this ID after release.
    /// </summary>
    public override Guid ComponentGuid
    {
      // Grasshopper uses this fixed GUID to match saved instances to this class.
      get { return new Guid("{39FAC0C4-0E5E-4765-8F10-08EE0B5F9DDF}"); }
    }


    /// <summary>
    /// Tertiary exposure places the component in the third group of its toolbar panel.
    /// </summary>
    public override GH_Exposure Exposure
    { get { return GH_Exposure.tertiary; } }


    /// <summary>
    /// Provides an Icon for every component that will be visible in the User Interface.
    /// Icons need to be 24x24 pixels.
    /// </summary>
    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        return Properties.Resources.QuadariaIcon_CrossSectionRange;
      }
    }
  }
}
