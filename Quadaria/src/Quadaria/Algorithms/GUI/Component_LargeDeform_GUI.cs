using System.Drawing;
using System;
using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Algorithms;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Supports;
using Quadaria.Models;
using Quadaria.Licenses;
using GH_IO.Serialization;
using Quadaria.Utilities;
using Quadaria.Results;
using Quadaria.CrossSections;

namespace Quadaria.Algorithms.GUI {
  /// Represents a component of the Grasshopper GUI for the finite element method
  public class Component_LargeDeform_GUI : GH_Component {
    /// <summary>
    /// Used both as the input default and as the fallback when the Inc input is empty.
    /// </summary>
    static int default_inc = 5;
    /// <summary>
    /// A negative value selects the load-controlled mode described in the MaxDisp input help.
    /// </summary>
    static double default_max_disp = -1.0;

    public Component_LargeDeform_GUI()
      : base("Large Deformation Analysis (quadaria)", "LaDeform"
                  , "Does incremental geometrically non-linear analysis"
                  + " for loads in load case zero."
        , "Quadaria", "Algorithms") {
      // Hidden from the canvas preview.
      Hidden = true;
    } //Component_LargeDeform_GUI

    protected override void RegisterInputParams(GH_InputParamManager pManager) {
      UnitsConversionFactory conv = UnitsConversionFactories.Conv();
      pManager.AddParameter(new Quadaria.Models.Param_Model()
                          , "Model", "Model"
                          , "Model for which to calculate large deflections"
                              + " for load case zero."
                          , GH_ParamAccess.item);

      pManager.AddIntegerParameter("Iterations", "Inc"
                           , "Number of load increments. After each increment"
                                + " the model geometry gets updated."
                           , GH_ParamAccess.item
                           , default_inc);
      // Input indices depend on the registration order above. Index 1 is Inc and index 2 is
      // MaxDisp.
      Params.Input[1].Optional = true;

      pManager.AddNumberParameter("Maximum displacement " + conv.m().unitB
                          , "MaxDisp"
                          , "If MaxDisp >0 " + conv.m().unitB
                              + " then this is the prescribed value of the maximum deflection "
                              + conv.m().unitB + " at the end of form finding:"
                              + " In each iteration the maximum deflection is scaled to"
                              + " MaxDisp/Inc. If MaxDisp<0 the process is load-controlled: "
                              + " In each iteration the external load gets scaled to 1/Inc."
                          , GH_ParamAccess.item
                          , default_max_disp);
      Params.Input[2].Optional = true;
    } //RegisterInputParams

    protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
      UnitsConversionFactory conv = UnitsConversionFactories.Conv();
      pManager.RegisterParam(new Quadaria.Models.Param_Model()
                          , "Calculated Model", "Model"
                          , "Model with displacements calculated");
      pManager.Register_DoubleParam("Maximum displacement " + conv.m().unitB
                          , "Disp", "maximum displacement " + conv.m().unitB
                                 + " of each load-case of the model at end-points and mid-points of elements");
    } //RegisterOutputParams

    /// Solves the problem defined by the inputs.
    /// The solve instance method is what makes the whole Grasshopper component work.
    /// This method gets called every time an input parameter changes.
    /// The method gets a DA key which can be used to retrieve the inputs and set the output values.
    /// Input and output parameters are often in plural form even if they specify only one item
    /// in order to be able to invoke this method repeatedly for each item if the respective input parameter is a list.
    protected override void SolveInstance(IGH_DataAccess DA) {

      UnitsConversionFactory conv = UnitsConversionFactories.Conv();

      // Input/Ouput parameters are from here on only handled by their ghio-proxy classes. 
      GH_Model ghin_model = null;
      // Setting the values from the DA interface stores the parameters into those variables.
      if (!DA.GetData(0, ref ghin_model))
        return;

      // Some basic input validity checks. If some check fails, return from this method.
      Model model = ghin_model.Value;
      // A failed license check returns without a message from this method and leaves the outputs
      // empty.
      if (!Component_License.license_is_valid(this, model))
        return;
      if (!model.fitForCalculation()) {
        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, model.fitForCalculationMsg());
        return;
      }

      // Keeps default_inc when no value arrives at input 1.
      GH_Integer ghin_inc = new GH_Integer(default_inc);
      DA.GetData(1, ref ghin_inc);
      double max_disp = default_max_disp;
      // Converted to base units only when a value was supplied. The default -1 stays negative
      // either way, so load control is kept.
      if (DA.GetData(2, ref max_disp))
        max_disp = conv.m().toBase(max_disp);

      double reached_max_disp;
      try {
        // The solver's out parameter replaces the local model, so output 0 carries the calculated
        // model rather than the input model.
        Component_LargeDeform.solve(model, max_disp, ghin_inc.Value
          , out reached_max_disp, out model); 
      } catch (Exception e) {
        // Any solver failure becomes an error balloon on the component, and no outputs are set.
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, e.Message);
        return;
      }
      // Setting the parameters from the output DA interface uses those variables
      // which hold the content we need done with actual parameter type conversion into ghio-proxies
      DA.SetData(0, new GH_Model(model));
      // The solver returns base units, and the output is converted back to the display unit.
      DA.SetData(1, conv.m().toUnit(reached_max_disp));
    } //SolveInstance

    public override Guid ComponentGuid {
      // This identifier ties saved definitions to this component. Changing it would break existing
      // files.
      get { return new Guid("{346A8101-B0F3-4D61-B0E0-E85CDEB9D289}"); }
    } //ComponentGuid

    public override GH_Exposure Exposure {
      get { return GH_Exposure.primary; }
    } //Exposure

    protected override System.Drawing.Bitmap Icon {
      get { return Properties.Resources.QuadariaIcon_FormFinder_E; }
    } //Icon

  } //Component_LargeDeform_GUI
} //namespace Quadaria.Algorithms.GUI
