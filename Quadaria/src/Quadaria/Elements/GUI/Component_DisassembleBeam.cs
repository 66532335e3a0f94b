/*
 * Takes a model and one of its elements and splits the element into separate outputs: identifier,
 * axis, cross section, joints, material, local plane, flags, eccentricities, buckling data and
 * orientation. Two outputs are registered directly and eighteen more through one evaluation unit,
 * whose optional outputs are grouped into Geometry, Orientation and 2nd Order menus.
 * SolveInstance_ resolves node indices against the model to find the end points, converts lengths
 * and forces into display units, and writes each output by index. A feb.BucklingLength built on
 * the first iteration is kept in a field and queried by later iterations.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Rhino.Geometry;
using Quadaria.Elements;
using Quadaria.Loads;
using Quadaria.Utilities;
using Quadaria.Geometry;
using Quadaria.Models;
using Grasshopper.Kernel.Types;
using Quadaria.Supports;
using Quadaria.Materials;
using Quadaria.CrossSections;

using Quadaria.Utilities.UIWidgets;
using feb = Quadaria.Utilities.fbh;

namespace Quadaria.Elements.GUI
{
public class Component_DisassembleBeam : GH_SwitcherComponent
{
  /// <summary>
  /// This field is shared across iterations. It is assigned only when DA.Iteration is 0, from that
  /// iteration's model, and then queried for every straight-line element.
  /// </summary>
  private feb.BucklingLength feb_buckling_length_;

  /// <summary>
  /// initialization
  /// </summary>
  public Component_DisassembleBeam()
      : base("Disassemble Element (quadaria)" /*Menu Name*/, "Disassemble" /*Nickname 1*/,
      "Decomposes beams and shells into their components." /*Description*/,
      "Quadaria" /*Category*/, "Model" /*Subcategory*/)
  {
    Hidden = true; // deprecated
  }

  /// <summary>
  /// input parameters
  /// </summary>
  protected override void RegisterInputParams(GH_InputParamManager pManager)
  {
    pManager.AddParameter(new Models.Param_Model(), "Model", "Model",
        "Model to which the elements to be disassembled belong",
        GH_ParamAccess.item);

    pManager.AddParameter(new Elements.Param_Element(), "Element", "Elem",
        "Beam or shell to disassemble.",
        GH_ParamAccess.item);
  }


  /// <summary>
  /// output parameters
  /// </summary>
  protected override void RegisterOutputParams(GH_OutputParamManager pManager)
  {
    pManager.RegisterParam(new Elements.Param_Element(), "Element", "Elem", "Element");
    pManager.Register_StringParam("Element identifier", "ElemId", "Identifier of the element");
  }


    /// <summary>
    /// Registers one evaluation unit whose outputs follow the two from RegisterOutputParams, so
    /// unit.Outputs[k] is written as component output k + 2 in SolveInstance_. For example,
    /// Outputs[0], the axis, is index 2, and Outputs[17], alpha, is index 19.
    /// </summary>
    protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr) {
    EvaluationUnit unit = new EvaluationUnit("Disassemble", "Disassemble",
      "Disassembles elements into their components",
      Quadaria.Properties.Resources.QuadariaIcon_DissambleBeam);

    mngr.RegisterUnit(unit);
   

    // These conversions are used here only for the unit suffixes in output names and descriptions.
    // SolveInstance_ builds its own conversions for the values.
    UnitsConversionFactory convFac = UnitsConversionFactories.Conv();
    UnitConversion uconv_cm = convFac.cm();
    UnitConversion uconv_m = convFac.m();
    UnitConversion uconv_force = convFac.kN();
    

      {
        // The order of these registrations fixes both the unit.Outputs indices used by the menus
        // below and the SetData indices in SolveInstance_. Reordering requires updating both.
        unit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Curve(),
          "Axis of element", "Axis", "Longitudinal axis of beam.");

        unit.RegisterOutputParam(new CrossSections.Param_CrossSection(),
          "Cross section", "CroSec", "Cross section of the element");

        unit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Number(),
          "Joints", "Joints",
        "Joints at the endpoints of the beam. '-1' means fixed, '0' means free, " +
        "all other positive values represent the corresponding spring-stiffness. " +
        "The first six values symbolize the DOFs of the joint at the starting point of the beam, " +
        "the last six those at the end-point.");

        unit.RegisterOutputParam(new Materials.Param_FemMaterial(),
          "Material", "Mat", "Material of the element");

        unit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Plane(),
          "Local coordinate system",
          "LCoSys", "Plane oriented according to the beams local coordinate system.");
        unit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Boolean(),
          "Element is active",
          "Active", "True if the element is active.");
        unit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Boolean(),
          "Bending",
          "Bending", "True if a beam has bending stiffness. Otherwise it is a truss.");
        unit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Vector(),
          "Local eccentricity " + uconv_cm.unitB,
          "ecce-loc",
        "Part of beam eccentricity " + uconv_cm.unitB +
        " which is defined in local beam coordinates.");
        unit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Vector(),
          "Global eccentricity " + uconv_cm.unitB,
          "ecce-glo",
        "Part of beam eccentricity " + uconv_cm.unitB +
        " which is defined in global coordinates.");
        unit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Boolean(),
          "Consider Buckling",
          "Buckling",
        "If true cross section optimization of the element is done considering buckling. " +
        "Deactivating buckling can be useful for simulating slender elements which you want to pretension " +
        "in reality but not in the numerical model.");

        unit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Number(),
          "Buckling Length Y " + uconv_m.unitB,
          "BklLenY",
        "Buckling length " + uconv_m.unitB +
        " of beam in local Y-direction.");
        unit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Number(),
          "Buckling Length Z " + uconv_m.unitB,
          "BklLenZ",
        "Buckling length " + uconv_m.unitB +
        " of beam in local Z-direction.");
        unit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Number(),
          "Buckling Length LT " + uconv_m.unitB,
          "BklLenLT",
        "Buckling length " + uconv_m.unitB +
        " of beam for lateral torsional buckling.");
        unit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Number(),
          "lg " + uconv_cm.unitB, "lg",
        "Distance of transverse load " + uconv_cm.unitB +
        " from the center of shear of the cross section. " +
        "Is positive if the load points towards the shear center and acts destabilizing for lateral torsional buckling.");
        unit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Number(),
          "NII " + uconv_force.unitB,
          "NII",
        "Normal force " + uconv_force.unitB +
        " that induces second order effects. " +
        "Tension is positive, compression negative.");
        unit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Vector(),
          "X-Orientation",
          "X-ori",
        "Set X-Orientation of the beam: Flips X-axis of the beam if it points in opposite direction to this vector.");
        unit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Vector(),
          "Z-Orientation",
          "Z-ori",
        "New orientation of the local Z-axis of beam.");
        unit.RegisterOutputParam(new Grasshopper.Kernel.Parameters.Param_Number(),
          "Alpha [deg]",
          "Alpha",
        "Rotation angle about local X-axis [deg] in addition to orientation given by orientation vector.");
      }

      {
        // The menus only group outputs that are already registered into collapsible switches.
        // Outputs[0], [4], [7] and [8] are the axis, the local plane and the two eccentricities.
        GH_ExtendableMenu geometryMenu = new GH_ExtendableMenu();
        geometryMenu.Name = "Geometry";
        geometryMenu.Collapse();
        unit.AddMenu(geometryMenu);
        // add switches to the menu
        geometryMenu.RegisterOutputPlug(unit.Outputs[0]);
        geometryMenu.RegisterOutputPlug(unit.Outputs[4]);
        geometryMenu.RegisterOutputPlug(unit.Outputs[7]);
        geometryMenu.RegisterOutputPlug(unit.Outputs[8]);
      }
      {
        // Outputs[15] to [17] are the X-orientation, the Z-orientation and alpha.
        GH_ExtendableMenu orientationMenu = new GH_ExtendableMenu();
        orientationMenu.Name = "Orientation";
        orientationMenu.Collapse();
        unit.AddMenu(orientationMenu);
        // add switches to the menu
        orientationMenu.RegisterOutputPlug(unit.Outputs[15]);
        orientationMenu.RegisterOutputPlug(unit.Outputs[16]);
        orientationMenu.RegisterOutputPlug(unit.Outputs[17]);
      }

      {
        // Outputs[9] to [14] are the buckling flag, the three buckling lengths, lg and NII.
        GH_ExtendableMenu imperfectionMenu = new GH_ExtendableMenu();
        imperfectionMenu.Name = "2nd Order";
        imperfectionMenu.Collapse();
        unit.AddMenu(imperfectionMenu);
        // add switches to the menu
        imperfectionMenu.RegisterOutputPlug(unit.Outputs[9]);
        imperfectionMenu.RegisterOutputPlug(unit.Outputs[10]);
        imperfectionMenu.RegisterOutputPlug(unit.Outputs[11]);
        imperfectionMenu.RegisterOutputPlug(unit.Outputs[12]);
        imperfectionMenu.RegisterOutputPlug(unit.Outputs[13]);
        imperfectionMenu.RegisterOutputPlug(unit.Outputs[14]);
      }
  }


  // DA.setdata registers the values for all outputs, independent from whether the output/input was enabled from the user prospect.
  protected override void SolveInstance(IGH_DataAccess DA, EvaluationUnit unit) {
    // Without an evaluation unit, nothing is read or written and all outputs stay empty for this
    // iteration.
    if (unit == null)
      return;
    SolveInstance_(DA);
  }

    protected void SolveInstance_(IGH_DataAccess DA)
    {
      UnitsConversionFactory convFac = UnitsConversionFactories.Conv();
      UnitConversion uconv_cm = convFac.cm();
      UnitConversion uconv_m = convFac.m();
      UnitConversion uconv_force = convFac.kN();

      GH_Model ghmodel = null;
      // A missing model or element input ends the iteration without any output.
      if (!DA.GetData(0, ref ghmodel)) { return; }
      Model model = ghmodel.Value;

      GH_Element ghelem = null;
      if (!DA.GetData(1, ref ghelem)) { return; }
      GrassElement grel = ghelem.Value;


      // create line representing beam axis
      Line axis;
      List<Point3d> corners = new List<Point3d>();
      // When node indices exist, each one is checked against model.nodes and the node positions
      // become the corners; the axis spans the first two, so at least two indices are needed.
      // Without indices, the element's own points list is used and also serves as the corners.
      if (grel.nodeInds != null)
      {
        for (int i = 0; i < grel.nodeInds.Count; i++)
        {
          // A negative or too-large index aborts with an exception that names the iteration. For
          // example, index 5 fails when the model has 5 nodes (valid indices 0 to 4).
          if (grel.nodeInds[i] >= model.nodes.Count || grel.nodeInds[i] < 0)
            throw new Exception("Element number " + DA.Iteration + ": node-index " + grel.nodeInds[i] +
                                " is out of permissible range. Did you input points so that I can derive points from node indexes?");
          corners.Add(model.nodes[grel.nodeInds[i]].pos);
        }
        axis = new Line(corners[0], corners[1]);
      }
      else
      {
        axis = new Line(grel.points[0], grel.points[1]);
        corners = grel.points;
      }


      // cross section
      GH_CrossSection cs_ghcer = null;
      if (grel.crosssection != null)
      {
        CroSec cs = (CroSec)grel.crosssection.Clone();
        cs.clearElemIds(); // avoid that element disappears when you set the output at an element that is not the owner
        cs_ghcer = new GH_CrossSection(cs);
      }

      // Twelve joint values, six per end, default to -1, which the output description defines as
      // fixed. They stay -1 for non-beams and for beams without a joint, and any null entry in
      // joint.c also becomes -1.
      List<double> joints = new List<double>();
      for (int i = 0; i < 12; i++)
        joints.Add(-1);
      if (grel is GrassBeam)
      {
        CroSec_Joint joint = (grel as GrassBeam).joint;
        if (joint != null)
          for (int i = 0; i < 12; i++)
            joints[i] = joint.c[i] ?? -1;
      }

      GH_FemMaterial ghmat = null;
      // The material output stays null when the element has no material.
      if (grel.material != null)
        ghmat = new GH_FemMaterial(grel.material);

      Vector3d ecce_loc = new Vector3d(0, 0, 0);
      {
        // Eccentricities are converted into the cm display unit, the same unit named in their
        // output labels.
        ecce_loc = uconv_cm.toUnit(grel.ecce_loc);
      }

      Vector3d ecce_glo = new Vector3d(0, 0, 0);
      {
        ecce_glo = uconv_cm.toUnit(grel.ecce_glo);
      }

      {
        // The local plane is produced only for straight-line model elements, with its origin at
        // the first corner, X along local axis 0 and Y along local axis 1 of the FE element's
        // coordinate system. Otherwise output 6 is never set.
        ModelElementStraightLine elem_string = grel.mod_element as ModelElementStraightLine;
        if (elem_string != null)
        {
          feb.Element element = model.febmodel.element(elem_string.fe_id);
          feb.CooSys coordsys = element.coosys();
          feb.Vec3d loc0 = coordsys.axis(0);
          Vector3d x_vec = new Vector3d(loc0.x(), loc0.y(), loc0.z());
          feb.Vec3d loc1 = coordsys.axis(1);
          Vector3d y_vec = new Vector3d(loc1.x(), loc1.y(), loc1.z());
          Plane plane = new Plane(corners[0], x_vec, y_vec);
          DA.SetData(6, new GH_Plane(plane));
        }
      }

      // The buckling data is built on iteration 0 and reused, so later elements are looked up by
      // fe_id in the data of the first iteration's model.
      if (DA.Iteration == 0)
        feb_buckling_length_ = new feb.BucklingLength(model.febmodel);

      // buckling lengths
      double buck_length_y = 0;
      double buck_length_z = 0;
      double buck_length_lt = 0;
      double lg = 0;
      GrassElementStraightLine elem_grel = grel as GrassElementStraightLine;
      // Elements that are not straight lines keep zero for the buckling lengths and lg. Buckling
      // lengths are converted through the m unit and lg through the cm unit.
      if (elem_grel != null)
      {
        buck_length_y = uconv_m.toUnit(feb_buckling_length_.bklLengthY(elem_grel.mod_element.fe_id));
        buck_length_z = uconv_m.toUnit(feb_buckling_length_.bklLengthZ(elem_grel.mod_element.fe_id));
        buck_length_lt = uconv_m.toUnit(feb_buckling_length_.bklLengthLT(elem_grel.mod_element.fe_id));
        lg = uconv_cm.toUnit(elem_grel.zg);
      }

      // Orientation vectors are passed on only when flagged as given, so outputs 17 and 18
      // otherwise stay empty. Alpha, by contrast, is always written and defaults to 0.
      Vector3d? x_ori = null;
      if (elem_grel != null && elem_grel.x_ori_given)
        x_ori = elem_grel.x_ori;

      Vector3d? z_ori = null;
      if (elem_grel != null && elem_grel.z_ori_given)
        z_ori = elem_grel.z_ori;

      double alpha = 0;
      if (elem_grel != null)
        alpha = elem_grel.alpha;

      // set data
      DA.SetData(0, ghelem);
      DA.SetData(1, new GH_String(grel.id));
      DA.SetData(2, new GH_Line(axis));
      DA.SetData(3, cs_ghcer);
      DA.SetDataList(4, joints);
      DA.SetData(5, ghmat);
      DA.SetData(7, new GH_Boolean(grel.is_active));
      DA.SetData(8, new GH_Boolean(grel.bending_stiff));
      DA.SetData(9, new GH_Vector(ecce_loc));
      DA.SetData(10, new GH_Vector(ecce_glo));
      DA.SetData(11, new GH_Boolean(grel.canBuckle));
      DA.SetData(12, new GH_Number(buck_length_y));
      DA.SetData(13, new GH_Number(buck_length_z));
      DA.SetData(14, new GH_Number(buck_length_lt));
      DA.SetData(15, new GH_Number(lg));
      // The second-order normal force is converted into the kN display unit before output.
      DA.SetData(16, new GH_Number(uconv_force.toUnit(grel.nII)));

      if (x_ori.HasValue)
        DA.SetData(17, new GH_Vector(x_ori.Value));
      if (z_ori.HasValue)
        DA.SetData(18, new GH_Vector(z_ori.Value));
      DA.SetData(19, new GH_Number(alpha));
    }

  public override Guid ComponentGuid
  {
    get { return new Guid("{35251CEC-EDCB-42B8-9D99-BBF6BC1069D8}"); }
  }

  public override GH_Exposure Exposure
  {
    get { return GH_Exposure.tertiary; }
  }

  /// <summary>
  /// Provides an Icon for every component that will be visible in the User
  /// Interface.
  /// </summary>
  protected override System.Drawing.Bitmap Icon
  {
    get { return Quadaria.Properties.Resources.QuadariaIcon_DissambleBeam; }
  }
}

}
