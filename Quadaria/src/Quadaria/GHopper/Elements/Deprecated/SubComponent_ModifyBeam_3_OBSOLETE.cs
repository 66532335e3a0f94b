/*
 * Beam page of a multi-page modifier component. registerEvaluationUnits declares 17 optional
 * inputs, indices 0 to 16, and files most of them under three collapsed menus: Geometry,
 * Orientation and 2nd Order. SolveInstance takes the incoming element, or a new ModifierBeam when
 * none is given, and works on its Clone. It applies only the inputs that deliver data, converting
 * units with cm, m and kN, and outputs the element. The input indices in both methods must stay in
 * step: reordering registrations without updating the GetData indices would apply values to the
 * wrong properties.
 */
using System;
using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Utilities;
using Quadaria.Elements;
using Quadaria.CrossSections;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Utilities;
using Grasshopper.Kernel.Parameters;
using Quadaria.Geometry;
using Quadaria.GHopper.Geometry;

namespace Quadaria.GHopper.Elements.Deprecated
{
  public class SubComponent_ModifyBeam_3_OBSOLETE : SubComponent
  {
    public SubComponent_ModifyBeam_3_OBSOLETE(IGH_Component component)
      : base(component)
    {
    }

    public override string name()
    {
      return "Beam";
    }

    public override string display_name()
    {
      return "Beam";
    }

    /// <summary>
    /// The registration order defines the input indices used by SolveInstance and by the
    /// RegisterInputPlug calls below.
    /// </summary>
    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      UnitsConversionFactory conv = UnitsConversionFactory.Conv();
      UnitConversion cm = conv.cm();
      UnitConversion m = conv.m();
      UnitConversion kN = conv.kN();

      EvaluationUnit uni = new EvaluationUnit(this.name(), this.display_name(),
          "Modifies beams on the fly or crawls around the model and modifies beams there.",
          null) { Icon = Properties.Resources.ModifyBeam };
      mngr.RegisterUnit(uni);

      // Leaving this empty makes SolveInstance build a ModifierBeam instead of modifying a given
      // beam.
      uni.RegisterInputParam(new Param_Element(), "Beam", "Beam", "Beam to modify on the fly or no input if modification shall take place in the model based on the identifier.");
      uni.Inputs[0].Parameter.Optional = true;
      uni.RegisterInputParam(new Param_String(), "Beam identifier", "BeamId", "New Identifier for the given beam or identifier of the beam in the model which should be modified. " +
          "Use a regular expression to modify more than one beam. Regular expressions start with '&'.");
      uni.Inputs[1].Parameter.Optional = true;
      uni.RegisterInputParam(new Param_Number(), "Height[cm]", "Height", $"Height { cm.unitB } of cross-section to given value in centimeter if >0.");
      uni.Inputs[2].Parameter.Optional = true;
      uni.RegisterInputParam(new Param_Number(), "Thickness[cm]", "Thickness", $"Thickness { cm.unitB } of walls of cross-section if >0.");
      uni.Inputs[3].Parameter.Optional = true;
      uni.RegisterInputParam(new Param_Boolean(), "Active", "Active", "If true the beam is active in structure.");
      uni.Inputs[4].Parameter.Optional = true;
      uni.RegisterInputParam(new Param_Boolean(), "Bending", "Bending", "If 'True' the beam has bending stiffness. Otherwise it is a truss.");
      uni.Inputs[5].Parameter.Optional = true;

      uni.RegisterInputParam(new Param_Vector(), "local eccentricity " + conv.cm().unitB, "Ecce-loc", $"Vector of eccentricity in { conv.cm().unitB } of cross section centroid with respect to beam axis in local beam coordinates.");
      uni.Inputs[6].Parameter.Optional = true;
      uni.RegisterInputParam(new Param_Vector(), "global eccentricity " + conv.cm().unitB, "ecce-glo", $"Vector of eccentricity in { conv.cm().unitB } of cross section centroid with respect to beam axis in global coordinates.");
      uni.Inputs[7].Parameter.Optional = true;

      uni.RegisterInputParam(new Param_Boolean(), "Consider Buckling", "Buckling", "If true cross section optimization of the element is done considering buckling. Deactivating buckling can be useful for simulating slender elements which you want to pretension in reality but not in the numerical model.");
      uni.Inputs[8].Parameter.Optional = true;

      // Buckling-length labels concatenate the unit string directly onto the name, with no space.
      uni.RegisterInputParam(new Param_Number(), "Buckling Length Y" + m.unitB, "BklLenY", $"Buckling length { m.unitB } of element in local Y-direction if > 0.");
      uni.Inputs[9].Parameter.Optional = true;
      uni.RegisterInputParam(new Param_Number(), "Buckling Length Z" + m.unitB, "BklLenZ", $"Buckling length { m.unitB } of element in local Z-direction if > 0.");
      uni.Inputs[10].Parameter.Optional = true;
      uni.RegisterInputParam(new Param_Number(), "Buckling Length LT" + m.unitB, "BklLenLT", $"Buckling length { m.unitB } of element for lateral torsional buckling if > 0.");
      uni.Inputs[11].Parameter.Optional = true;
      uni.RegisterInputParam(new Param_Number(), "lg" + cm.unitB, "lg", $"Distance of transverse load { cm.unitB } from the center of shear of the cross section. Is positive if the load points towards the shear center and acts destabilizing for lateral torsional buckling.");
      uni.Inputs[12].Parameter.Optional = true;
      uni.RegisterInputParam(new Param_Number(), "NII" + kN.unitB, "NII", $"Normal force { kN.unitB } that induces second order theory effects. In case of trusses or beams it is an axial normal force. Tension is positive, compression negative.");
      uni.Inputs[13].Parameter.Optional = true;

      uni.RegisterInputParam(new Param_Vector(), "X-Orientation", "X-Ori", "Set X-Orientation of the beam: Flips X-axis of the beam if it points in opposite direction to this vector.");
      uni.Inputs[14].Parameter.Optional = true;
      uni.RegisterInputParam(new Param_Vector(), "Z-Orientation", "Z-Ori", "New orientation of the local Z-axis of beam.");
      uni.Inputs[15].Parameter.Optional = true;
      uni.RegisterInputParam(new Param_Number(), "Alpha [deg]", "Alpha", "Rotation angle about local X-axis [deg] in addition to orientation given by orientation vector.");
      uni.Inputs[16].Parameter.Optional = true;

      // Inputs 2, 3, 6 and 7 go into Geometry. Inputs 0, 1, 4 and 5 are placed in no menu.
      var geo_menu = new GH_ExtendableMenu(0, "menu_geometry")
      {
        Name = "Geometry",
      };
      geo_menu.Collapse();
      uni.AddMenu(geo_menu);
      geo_menu.RegisterInputPlug(uni.Inputs[2]);
      geo_menu.RegisterInputPlug(uni.Inputs[3]);
      geo_menu.RegisterInputPlug(uni.Inputs[6]);
      geo_menu.RegisterInputPlug(uni.Inputs[7]);

      // Menus start collapsed, and their integer arguments run 0, 1, 2 in the order they are
      // added.
      var ori_menu = new GH_ExtendableMenu(1, "menu_orientation")
      {
        Name = "Orientation",
      };
      ori_menu.Collapse();
      uni.AddMenu(ori_menu);
      ori_menu.RegisterInputPlug(uni.Inputs[14]);
      ori_menu.RegisterInputPlug(uni.Inputs[15]);
      ori_menu.RegisterInputPlug(uni.Inputs[16]);

      // Inputs 8 to 13, the buckling and second-order values, share this menu.
      var iiOrder_menu = new GH_ExtendableMenu(2, "menu_iiorder")
      {
        Name = "2nd Order",
      };
      iiOrder_menu.Collapse();
      uni.AddMenu(iiOrder_menu);
      iiOrder_menu.RegisterInputPlug(uni.Inputs[8]);
      iiOrder_menu.RegisterInputPlug(uni.Inputs[9]);
      iiOrder_menu.RegisterInputPlug(uni.Inputs[10]);
      iiOrder_menu.RegisterInputPlug(uni.Inputs[11]);
      iiOrder_menu.RegisterInputPlug(uni.Inputs[12]);
      iiOrder_menu.RegisterInputPlug(uni.Inputs[13]);
    }

    public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
    {
      // msg and level are set once here and not changed anywhere later in this method.
      msg = string.Empty;
      level = GH_RuntimeMessageLevel.Remark;

      UnitsConversionFactory conv = UnitsConversionFactory.Conv();
      UnitConversion cm = conv.cm();
      UnitConversion m = conv.m();
      UnitConversion kN = conv.kN();

      // get element or construct element:
      GH_Element elem = null;
      // Without an element input, a new ModifierBeam is wrapped in a GH_Element so the same path
      // below handles both cases.
      if (!DA.GetData(0, ref elem))
        elem = new GH_Element(new ModifierBeam());

      // Elements that are not BuilderElementStraightLine end the solve with no output and no
      // message.
      BuilderElementStraightLine belem = elem.Value as BuilderElementStraightLine;
      if (null == belem)
        return;

      // The assignments below target the object returned by Clone, not the instance held in the
      // input data.
      belem = (BuilderElementStraightLine)belem.Clone();

      GH_String ghstr = new GH_String();

      // modify belem
      // first identifier:
      if (DA.GetData(1, ref ghstr)) { belem.id = ghstr.Value; }

      // height:
      double height = 0;
      // Only positive heights are applied, converted from cm to base units. With a metre base, 20
      // becomes 0.2. Zero or negative values leave modified_height unchanged.
      if (DA.GetData(2, ref height) && height > 0) { belem.modified_height = cm.toBase(height); }

      // thickness:
      double thick = 0;
      if (DA.GetData(3, ref thick) && thick > 0) { belem.modified_thick = cm.toBase(thick); }

      // active or not
      GH_Boolean ghbo = new GH_Boolean();
      // ghbo is reused for inputs 4, 5 and 8. Each assignment only happens when its own GetData
      // call succeeds.
      if (DA.GetData(4, ref ghbo)) { belem.is_active = ghbo.Value; }

      // bending stiffness
      if (DA.GetData(5, ref ghbo)) { belem.bending_stiff = ghbo.Value; }

      // v is reset to null before inputs 7 and 15 so that each read starts from an empty vector.
      GH_Vector v = null;
      if (DA.GetData(6, ref v)) { belem.ecce_loc = cm.toBase(ToSynoRo.Convert(v.Value)); }
      v = null;
      if (DA.GetData(7, ref v)) { belem.ecce_glo = cm.toBase(ToSynoRo.Convert(v.Value)); }

      // canBuckle:
      if (DA.GetData(8, ref ghbo)) belem.canBuckle = ghbo.Value;

      double val = 0.0;
      // Buckling lengths accept zero, unlike height and thickness, which need values above zero.
      // val is shared across inputs 9 to 13, but each use is guarded by its own successful read.
      if (DA.GetData(9, ref val) && val >= 0)
        belem.BucklingLength_Set(
          BuilderElementStraightLine.BucklingDir.bklY,
          m.toBase(val));
      if (DA.GetData(10, ref val) && val >= 0)
        belem.BucklingLength_Set(
          BuilderElementStraightLine.BucklingDir.bklZ,
          m.toBase(val));
      if (DA.GetData(11, ref val) && val >= 0)
        belem.BucklingLength_Set(
          BuilderElementStraightLine.BucklingDir.bklLT,
          m.toBase(val));
      // Any value on input 12 throws, which stops this solve.
      if (DA.GetData(12, ref val))
        throw new Exception("'lg' is now a cross section property. Please use 'ModifyCrossSection' to set its value.");
      // nII is converted from kN with no sign or range check. Per the input description, tension
      // is positive and compression negative.
      if (DA.GetData(13, ref val))
        belem.nII = kN.toBase(val);

      // set orientation:
      var w = belem.Ori.Writer;

      if (DA.GetData(14, ref v))
        w.XOri = ToSynoRo.Convert(v.Value);

      v = null;
      if (DA.GetData(15, ref v))
      {
        Vector3 zori = ToSynoRo.Convert(v.Value);
        // A zero-length Z vector is ignored, so the existing Z orientation stays.
        if (zori.Length != 0)
          w.ZOri = zori;
      }

      // Alpha is entered in degrees and stored after Utils.ToRad.
      val = 0;
      if (DA.GetData(16, ref val))
        w.Alpha = Utils.ToRad(val);

      // Without this assignment the X, Z and Alpha changes would not reach belem.
      belem.Ori = w.Reader;

      // The modified clone is the single output.
      DA.SetData(0, new GH_Element(belem));
    }
  }
}
