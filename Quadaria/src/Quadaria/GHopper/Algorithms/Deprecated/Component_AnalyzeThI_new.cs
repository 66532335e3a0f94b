using Grasshopper.Kernel;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;

namespace Quadaria.GHopper.Algorithms.Deprecated
{
  /// <summary>
  /// Hidden placeholder component. It keeps the solver menu but does not compute anything.
  /// </summary>
  public class Component_AnalyzeThI_new : GH_ExtendableComponent
  {
    // a list of booleans where the number of true entries
    // indicates the number of options to select by the user
    List<bool> solver_type;
    /// <summary>
    /// The radio group is created in Setup and read again in OnComponentLoaded, so Setup must run
    /// before loading.
    /// </summary>
    MenuRadioButtonGroup _group;


    public Component_AnalyzeThI_new()
      : base("AnalyzeThI (Quadaria3D)", "AnalyzeThI",
        "Calculates the deflections of a given model using first " +
        "order theory for small deflections.",
        CategoryName.name(),
        SubCategoryName.algorithms())
    {
      // Hidden keeps the component off the toolbar while saved files that use it still open.
      Hidden = true;
    }

    /// <summary>
    /// The component guid.
    /// </summary>
    public override Guid ComponentGuid
    {
      // The GUID identifies this component in saved definitions, so it must not change.
      get { return new Guid("{0152D7E7-E3B4-45BA-A815-A7001BC0AE31}"); }
    }


    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.hidden; }
    }



    /// <summary>
    /// Provides an Icon for this component. Also called by the framework.
    /// </summary>
    protected override System.Drawing.Bitmap Icon
    {
      get { return Properties.Resources.AnalyseThI; }
    }


    /// <summary>
    /// Registers all the input parameters for this component.
    /// </summary>
    protected override void
      RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {

      // Fill key-value pairs for input variables
      pManager.AddParameter(new Param_Model(), "Model", "Model",
        "Model for which to calculate deflections",
        GH_ParamAccess.item);

    }


    /// <summary>
    /// Registers all the output parameters for this component.
    /// </summary>
    protected override void
      RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      UnitsConversionFactory unitsCF = UnitsConversionFactory.Conv();

      pManager.RegisterParam(new Param_Model(),
        "Calculated model", "Model", "Model with displacements calculated");

      pManager.Register_DoubleParam("Maximum displacement " + unitsCF.m().unitB, "Disp",
        "Maximum displacement " + unitsCF.m().unitB +
        " of each load-case of the model at end-points and mid-points "
        + "of elements");

      pManager.Register_DoubleParam("Resulting force of gravity "
        + unitsCF.PointLoad().unitB, "G", "Resulting force of gravity "
        + unitsCF.PointLoad().unitB + " of each load-case of the model");

      pManager.Register_DoubleParam("Elastic energy "
        + unitsCF.PointMoment().unitB, "Energy",
        "Internal elastic energy " + unitsCF.PointMoment().unitB
        + " of each load-cases of the model");
    }


    /// <summary>
    /// This is to make sure that the menu is loaded with the right initial values
    /// </summary>
    protected override void OnComponentLoaded()
    {
      // This re-reads the chosen solver from the menu after loading, because the list set in Setup
      // holds only the defaults.
      solver_type = _group.GetPattern();
    }


    /// <summary>
    /// This function creates the menu.
    /// </summary>
    protected override void Setup(GH_ExtendableComponentAttributes attr)
    {
      // set the default option list
      solver_type = new List<bool>
      {
          // Set the default option: default solver
          true,
          // iterative solver is set to false
          false
      };


      // create a extendable menu item
      GH_ExtendableMenu group = new GH_ExtendableMenu(0, "solver")
      {
        Name = "Solver"
      };

      // create a menu panel within the extendable menu
      MenuPanel panel = new MenuPanel(0, "solver_panel")
      {
        Name = "TypeOfSolver",
        Header = "Type of solver to be used for calculating the results."
      };

      // create a Radiobutton group within the menu panel
      // always use a constructor with an index-number as the first
      // argument
      _group = new MenuRadioButtonGroup(2, "solver_radio_group");
      // Each change of selection re-runs the solution through _group__valueChanged.
      _group.ValueChanged += _group__valueChanged;

      // It is always useful to assign a maximum and minimum number of options
      // to be selected in the menu
      // otherwise controling everthing else woud be painful
      _group.MaxActive = 1;
      // Together with MaxActive = 1, this makes exactly one solver always selected, so the pattern
      // always has one true entry.
      _group.MinActive = 1;

      // create two buttons for the exactly two options and add the to the radio
      // button group
      MenuRadioButton radioButton1 = new MenuRadioButton(0, "rb_direct", "direct",
      MenuRadioButton.Alignment.Horizontal)
      {
        Name = "direct",
        Active = true
      };
      // Button indices 0 and 1 match the positions in solver_type, where 0 is direct and 1 is
      // iterative.
      MenuRadioButton radioButton2 = new MenuRadioButton(1, "rb_iterative", "iterative",
      MenuRadioButton.Alignment.Horizontal)
      {
        Name = "iterative"
      };

      _group.AddButton(radioButton1);
      _group.AddButton(radioButton2);

      // add the radio button group into the panel, the panel into the group
      // and the group into the attributes
      panel.AddControl(_group);
      group.AddControl(panel);
      attr.AddMenu(group);

    }

    protected override void
      SolveInstance(IGH_DataAccess DA)
    {
      // The component reports an error on every solve and sets no outputs, even though a model is
      // connected.
      AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "For this component a newer version is" +
        " available. Please use that. Outdated Quadaria-components may show strange behavior.");
    }

    private void _group__valueChanged(object sender, EventArgs e)
    {
      MenuRadioButtonGroup gp = (MenuRadioButtonGroup)sender;
      solver_type = gp.GetPattern();

      // Passing true to ExpireSolution recomputes right away, so the new selection takes effect at
      // once.
      ExpireSolution(true);
    }
  }
}
