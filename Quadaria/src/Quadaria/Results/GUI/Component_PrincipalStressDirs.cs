/*
 * Provides principal stress direction output for shells in two forms.
 * SubComponent_PrincipalStressDirs only registers an evaluation unit with a layer input and two
 * vector outputs inside a multi-unit component. The hidden
 * Component_PrincipalStressDirs_GUI_0_OBSOLETE does the work itself: it clones the incoming model
 * and builds its FE model. It then hands the layer and superposition factors to
 * Component_PrincipalStressDirs.solve and writes the returned anchor points and both direction
 * vectors into data trees on one path per iteration.
 */
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.Models;
using Quadaria.Utilities;
using Quadaria.Utilities.UIWidgets;

namespace Quadaria.Results.GUI
{
  public class SubComponent_PrincipalStressDirs: SubComponent
  {
    /// <summary>
    /// The returned name is also the identifier of the evaluation unit registered below.
    /// </summary>
    public override string name ()
    {
      return "PrincStress";
    }
    
    /// <summary>
    /// Layer default of 0, which lies between the lower side (-1) and the upper side (+1) named in
    /// the Layer description.
    /// </summary>
    static int default_layer_pos = 0;

    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      UnitsConversionFactory uf = UnitsConversionFactories.Conv();
      // forceConv only supplies the unitB text appended to output names and descriptions; no
      // values are converted here.
      UnitConversion forceConv = uf.kN_cm2();

      EvaluationUnit unit = new EvaluationUnit
      (name(), 
        "PrincStressDir", 
        "Calculates principal stress directions at given layer for each shell. " +
        "The considered loadcase is that set at the nearest upstream ModelView-component. " +
        "The setting of 'Result Threshold' limits the generated strains according to their size. " +
        "Load-cases get superimposed as defined in the nearest upstream ModelView-component.",
        null
      );
      unit.Icon = Properties.Resources.QuadariaIcon_ShellVecResults_Stress;
      // The unit is handed to the manager first, and parameters are added to it afterwards; its
      // Inputs list is then indexed in registration order.
      mngr.RegisterUnit(unit);

      unit.RegisterInputParam(new Param_Number(), 
        "Layer of results", 
        "Layer", 
        "Layer for which stresses shall be calculated. "+
        "-1 designates the lower, +1 the upper side of the shell.", 
        GH_ParamAccess.item, 
        new GH_Number(default_layer_pos));
      unit.Inputs[0].Parameter.Optional = true;

     
      unit.RegisterOutputParam(new Param_Vector(),
        "First principal stress direction "+forceConv.unitB,
        "V1",
        "First principal stress direction in global coordinates on the deformed structure. "+
        "Path-structure: Layer/Element/{cx, cy, cz} "+forceConv.unitB+"."
        );

      unit.RegisterOutputParam(new Param_Vector(),
        "Second principal stress direction " + forceConv.unitB,
        "V2",
        "Second principal stress direction in global coordinates on the deformed structure. " +
        "Path-structure: Layer/Element/{cx, cy, cz} "+forceConv.unitB+"."
        );
      
    }
  }

  public class Component_PrincipalStressDirs_GUI_0_OBSOLETE : GH_Component
  {
    /// <summary>
    /// Separate copy of the default, used both for the Layer input and as the starting value in
    /// SolveInstance.
    /// </summary>
    static int default_layer_pos = 0;
    public Component_PrincipalStressDirs_GUI_0_OBSOLETE()
      : base("Principal Stress Directions on Shells (quadaria)", "PStressDir",
        "Calculates principal stress directions at given layer for each shell. " +
        "The considered loadcase is that set at the nearest upstream ModelView-component. " +
        "The setting of 'Result Threshold' limits the generated strains according to their size. " +
        "Load-cases get superimposed as defined in the nearest upstream ModelView-component.",
        "Quadaria", "Results")
    {
    }

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Param_Model(),
        "Analyzed model", "Model", "Model with calculated displacements", GH_ParamAccess.item);
      pManager.AddNumberParameter(
        "Layer", "Layer",
        "Layer for which stresses shall be calculated. "+
        "-1 designates the lower, +1 the upper side of the shell.",
        GH_ParamAccess.item, default_layer_pos);

      this.Params.Input[1].Optional = true;
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(
          new Param_Model(), "Analyzed model", "Model", "Model with calculated displacements");
      pManager.Register_PointParam(
        "Points", "P", 
        "List of the anchor points of the principal stress vector field.");
      pManager.Register_VectorParam(
        "First principal stress direction",
        "V1",
        "First principal stress direction " +
        "in global coordinates on the deformed structure. " +
        "Path-structure: Layer/Element/{cx, cy, cz}[kN/cm2].");
      pManager.Register_VectorParam(
        "Second principal stress direction",
        "V2",
        "Second principal stress direction " +
        "in global coordinates on the deformed structure. " +
        "Path-structure: Layer/Element/{cx, cy, cz}[kN/cm2].");
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      double layer = default_layer_pos;
      // layer starts at the default, so it remains 0 if GetData supplies nothing for the optional
      // input.
      DA.GetData(1, ref layer);

      GH_Model modelGoo = null;
      DA.GetData(0, ref modelGoo);
      // Without a model, the component returns and leaves all four outputs unset.
      if (null == modelGoo) return;

      DataTree<GH_Point> points = new DataTree<GH_Point>();
      DataTree<GH_Vector> vec1s = new DataTree<GH_Vector>();
      DataTree<GH_Vector> vec2s = new DataTree<GH_Vector>();

      Model model = modelGoo.Value;
      // fe2model runs on the object returned by Clone, so the model passed on at output 0 is that
      // clone rather than the upstream instance.
      model = (Model)model.Clone();
      model.fe2model();

      List<Point3d> pos;
      List<Vector3d> first, second;
      try
      {
        Component_PrincipalStressDirs.solve(
          model, layer, model.superimpFacsStates,
          out pos, out first, out second);
      }
      catch (Exception ex)
      {
        // solve reports failures by throwing; the message is prefixed with the iteration number,
        // and the iteration ends without output.
        string msg = "Model of iteration #"+DA.Iteration+": "+ex.Message;
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
        return;
      }

      // All items of one iteration go to the target path of input 0; pos, first and second are
      // read with the same index, so solve must return lists of equal length.
      GH_Path path = DA.ParameterTargetPath(0);
      for (int i = 0; i < pos.Count; i++)
      {
        points.Add(new GH_Point(pos[i]),path);
        vec1s.Add(new GH_Vector(first[i]), path);
        vec2s.Add(new GH_Vector(second[i]), path);
      }
      // Output indices follow the registration order: model, points, V1, V2.
      DA.SetData(0, new GH_Model(model));
      DA.SetDataTree(1, points);
      DA.SetDataTree(2, vec1s);
      DA.SetDataTree(3, vec2s);
    }

    public override Guid ComponentGuid
    {
      get { return new Guid("{23B85AD7-6365-46C2-9121-5894AB13F2DB}"); }
    }
    
    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.hidden; }
    }

    protected override Bitmap Icon
    {
      get
      {
        return Properties.Resources.QuadariaIcon_ShellVecResults_Stress;
      }
    }

  }
}
