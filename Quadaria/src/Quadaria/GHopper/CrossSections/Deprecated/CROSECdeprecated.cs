/*
 * Keeps retired cross-section components loadable and, for some of them, still working. The spring
 * and trapezoid sub-components and the static trapezoid helper build real cross sections:
 * registration puts their inputs on an EvaluationUnit, and SolveInstance reads those inputs,
 * converts them from display units to base units, builds a CroSec, attaches element ids and writes
 * it to output 0. The box and circular components keep only their input and output layout. Their
 * SolveInstance reports an error and sets no output, and their Exposure hides them from the
 * toolbar.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Quadaria.Utilities;
using Quadaria.Geometry;
using Quadaria.CrossSections;
using Quadaria.Materials;
using Quadaria.Properties;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;

namespace Quadaria.GHopper.CrossSections.Deprecated
{
  [Obsolete("Deprecated on 01.10.2017")]
  [QuadariaComponent("not-existent-")]
  public class SubComponent_CroSec_Spring_2_OBSOLETE : SubComponent
  {
    /// <summary>
    /// Fallback element id, used when no usable id is supplied, so the spring cross section always
    /// carries at least one id.
    /// </summary>
    static readonly string DefaultID = string.Empty;

    public SubComponent_CroSec_Spring_2_OBSOLETE(IGH_Component component) : base(component)
    {
    }

    public override void registerEvaluationUnits(EvaluationUnitManager manager)
    {
      // Both conversions are fetched so the unit labels in the parameter names match the units
      // that SolveInstance later converts from.
      UnitsConversionFactory convFactory = UnitsConversionFactory.Conv();
      UnitConversion uf_l = convFactory.kN_m();
      UnitConversion uf_s = convFactory.kNm_rad();

      // One evaluation unit holds both stiffness inputs; name() and display_name() supply its
      // identity, so renaming them changes how the unit is registered.
      var ucomp = new EvaluationUnit(name(), display_name(), "Directly defines the spring stiffness of an element.", null){Icon = Resources.SpringProfile};
      manager.RegisterUnit(ucomp);

      ucomp.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Vector(), "C-translation " + uf_l.unitB, "Ct", "Vector of translational spring stiffness " + uf_l.unitB + " in local directions.", GH_ParamAccess.item);
      // Optional input: when it is left empty, SolveInstance falls back to a zero vector, which
      // gives zero translational stiffness.
      ucomp.Inputs[0].Parameter.Optional = true;

      // Rotational stiffness uses the moment-per-rotation conversion (uf_s), not the
      // force-per-length conversion used for Ct.
      ucomp.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Vector(), "C-rotation " + uf_s.unitB, "Cr", "Vector of rotational spring stiffness " + uf_s.unitB+ " about local directions.", GH_ParamAccess.item);
      ucomp.Inputs[1].Parameter.Optional = true;
    }

    #region properties

    public override string name()
    {
      return "Spring";
    }

    public override string display_name()
    {
      return "Spring";
    }

    #endregion

    /// <summary>
    /// Reads inputs by position: 0 name, 1 family, 2 element list, 3 colour, 4 translational and 5
    /// rotational stiffness. The input order therefore has to stay as read here.
    /// </summary>
    public override void SolveInstance(IGH_DataAccess da, out string msg, out GH_RuntimeMessageLevel level)
    {
      // These conversions must be the same ones used at registration, or the values would be
      // scaled in a unit that differs from the one shown in the parameter labels.
      UnitsConversionFactory lComp = UnitsConversionFactory.Conv();
      UnitConversion uf_l = lComp.kN_m();
      UnitConversion uf_s = lComp.kNm_rad();

      // Nothing below changes msg or level, so the output always has an empty message; Warning is
      // only the value given to the required out parameter.
      msg = string.Empty;
      level = GH_RuntimeMessageLevel.Warning;

      // The goo objects start with empty strings, so if GetData finds no input, the name and
      // family passed to CroSec_Spring stay empty.
      var nameGoo = new GH_String(string.Empty);
      da.GetData(0, ref nameGoo);
      var familyGoo = new GH_String(string.Empty);
      da.GetData(1, ref familyGoo);

      var elist = new List<IGH_Goo>();
      // The return value records whether the list input held anything; when it is false the list
      // is not scanned for ids.
      bool inputHasInfo = da.GetDataList(2, elist);

      Color? color = null;
      var color1 = new GH_Colour();
      // Colour stays null unless a value is actually supplied, so the cross section only gets a
      // colour when one is given.
      if (da.GetData(3, ref color1))
        color = color1.Value;

      // The zero vector is the fallback; GetData overwrites it only when input 4 has data.
      var ct_gues = new GH_Vector(new Vector3d(0.0, 0.0, 0.0));
      da.GetData(4, ref ct_gues);
      // The Rhino vector is converted to the plugin's Vector3 and then scaled from the display
      // unit to base units.
      Vector3 ct = uf_l.toBase(ct_gues.Value.Convert());

      var cr_gues = new GH_Vector(new Vector3d(0.0, 0.0, 0.0));
      da.GetData(5, ref cr_gues);
      Vector3 cr = uf_s.toBase(cr_gues.Value.Convert());

      // Packs the six stiffness values, translations first and then rotations. For example, Ct =
      // (a, b, c) and Cr = (d, e, f), after conversion, give [a, b, c, d, e, f].
      double[] c = new double[] { ct.X, ct.Y, ct.Z, cr.X, cr.Y, cr.Z };

      var element_ids = new List<string>();

      if (inputHasInfo)
        element_ids = elist.SelectWhere<IGH_Goo, string>(i => (i.TryConvertElementIDOld(out string id), id))
          .ToList();

      // Also covers the case where every item failed to convert, not only an empty input.
      if (!element_ids.Any())
        element_ids.Add(DefaultID);

      // The third argument is always an empty string here, and the six-value array c defines the
      // spring.
      var croSec = new CroSec_Spring(nameGoo.Value, familyGoo.Value, string.Empty, color, c);

      // Each collected id, including the DefaultID fallback, is attached to the same cross section
      // instance.
      foreach (string elId in element_ids)
        croSec.AddElemId(elId);

      da.SetData(0, new GH_CrossSection(croSec));
    }
  }

  /// <summary>
  /// Static helper with no base class: its caller has to call registerEvaluationUnits and
  /// SolveInstance, and it reads inputs through Component_CroSec_0_OBSOLETE's reader.
  /// </summary>
  public class SubComponent_CroSec_Trapezoid_0_Depr
  {
    /// <summary>
    /// Defaults in cm for height, upper width and lower width, in that order, which is also the
    /// order SolveInstance reads from values.
    /// </summary>
    static double[] default_values = new double[] { 10.0, 5.0, 5.0 };

    public static void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      UnitsConversionFactory convFactory = UnitsConversionFactory.Conv();
      UnitConversion uf_l = convFactory.cm();
      UnitConversion uf_s = convFactory["cm"];

      // Takes the cm defaults to base units via uf_s, then into the unit uf_l displays, so the
      // default matches the unit label in the parameter name.
      double[] default_vBase = uf_l.toUnit(uf_s.toBase(default_values));

      EvaluationUnit ucomp = new EvaluationUnit("Trapezoid", "Trapezoid Section", "Creates filled rectangular, trapezoid and triangular cross sections.", null) {Icon = Resources.TrapezoidalProfile};
      mngr.RegisterUnit(ucomp);

      // Eccentricity is labelled in the cm conversion's unit, and SolveInstance converts it back
      // to base with the same conversion.
      ucomp.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Vector(), "local eccentricity " + convFactory.cm().unitB, "Ecce-loc", "Vector of eccentricity in " + convFactory.cm().unitB + " with respect to beam axis in local beam coordinates.", GH_ParamAccess.item);
      ucomp.Inputs[0].Parameter.Optional = true;

      // Default values are wrapped as GH_Number so the parameter shows them when nothing is
      // connected.
      ucomp.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), "Height " + uf_l.unitB, "Height", "Height " + uf_l.unitB + " of cross-section.", GH_ParamAccess.item, new GH_Number(default_vBase[0]));
      ucomp.Inputs[1].Parameter.Optional = true;

      ucomp.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), "Upper Flange Width " + uf_l.unitB, "Upper Width", "Width " + uf_l.unitB + " of upper flange.", GH_ParamAccess.item, new GH_Number(default_vBase[1]));
      ucomp.Inputs[2].Parameter.Optional = true;

      ucomp.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), "Lower Flange Width " + uf_l.unitB, "Lower Width", "Width " + uf_l.unitB + " of lower flange.", GH_ParamAccess.item, new GH_Number(default_vBase[2]));
      ucomp.Inputs[3].Parameter.Optional = true;
    }

    /// <summary>
    /// Delegates input reading to the shared reader, builds a trapezoid with no colour and no
    /// material, and writes the output before it validates the dimensions.
    /// </summary>
    public static void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
    {
      UnitsConversionFactory lComp = UnitsConversionFactory.Conv();
      UnitConversion uf_l = lComp.cm();

      List<string> keylist;
      string crosName, crosFamily;
      double[] values = null;
      Vector3 ecce_loc;

      // The reader fills the id list, the values array (same order as default_values), name,
      // family and eccentricity; a non-empty msg signals failure.
      Component_CroSec_0_OBSOLETE.readCroSecDataFromComponent(DA, default_values, out keylist, out values, out crosName, out crosFamily, out ecce_loc, out msg);

      // On a reader error the method returns before any output is set, passing the reader's
      // message through at Error level.
      if (msg != string.Empty)
      {
        level = GH_RuntimeMessageLevel.Error;
        return;
      }

      double H = values[0];
      double width1 = values[1];
      double width2 = values[2];

      Color? color = null;
      FemMaterial material = null;

      // Colour and material are both null in this version; the eccentricity is converted from the
      // cm display unit to base units when the object is created.
      CroSec res = new CroSec_Trapezoid(crosName, crosFamily, string.Empty, color, material, H, width1, width2) 
      {ecce_loc = lComp.cm().toBase(ecce_loc) };

      foreach (string key in keylist)
        res.AddElemId(key);

      // Output is set before the checks below, so a cross section with invalid dimensions is still
      // passed downstream, together with an error message.
      DA.SetData(0, new GH_CrossSection(res));

      msg = "";
      level = GH_RuntimeMessageLevel.Warning;

      // The height check returns first, so at most one error message is reported, and height
      // errors take priority over width errors.
      if (H <= 0)
      {
        msg = "Height of profile is <= 0" + uf_l.unitB + ".";
        level = GH_RuntimeMessageLevel.Error;
        return;
      }

      // Fails only when both widths are non-positive. One zero width with the other positive
      // passes the check, as the triangular case in the description needs.
      if (width1 <= 0 && width2 <= 0)
      {
        msg = "Upper and lower width are zero.";
        level = GH_RuntimeMessageLevel.Error;
      }
    }
  }

  [Obsolete("Deprecated on 01.10.2017")]
  [QuadariaComponent("hg489-42d")]
  public class SubComponent_CroSec_Trapezoid_2_OBSOLETE : SubComponent
  {
    /// <summary>
    /// Defaults in cm for height, upper width and lower width, read back in this order from values.
    /// </summary>
    static double[] default_values = new double[] { 10.0, 5.0, 5.0 };

    public SubComponent_CroSec_Trapezoid_2_OBSOLETE(IGH_Component component) : base(component)
    {
    }

    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      UnitsConversionFactory convFactory = UnitsConversionFactory.Conv();
      UnitConversion uf_l = convFactory.cm();
      UnitConversion uf_s = convFactory["cm"];

      // Same cm-to-base-to-display round trip as the static helper, so the displayed defaults
      // match the unit labels.
      double[] default_vBase = uf_l.toUnit(uf_s.toBase(default_values));

      var ucomp = new EvaluationUnit(name(), display_name(), "Creates filled rectangular, trapezoid and triangular cross sections.", null) {Icon = Resources.TrapezoidalProfile};
      mngr.RegisterUnit(ucomp);

      // The material input is first, so every later input sits one index higher than in the static
      // helper; the default is the steel instance of Material_Default.
      ucomp.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_GenericObject(), "Material", "Material", "Material to be used for the cross section. Overrules the material definition supplied at the Assemble-component. If nothing is given the default steel (S235 according to EC3) will be used.", GH_ParamAccess.item, new GH_FemMaterial(Material_Default.Instance().steel));
      ucomp.Inputs[0].Parameter.Optional = true;

      // Eccentricity comes second; when it is left empty, the reader returns a null ecce_loc and
      // the cross section keeps its own eccentricity.
      ucomp.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Vector(), "Local eccentricity " + convFactory.cm().unitB, "Ecce-loc", "Vector of eccentricity in " + convFactory.cm().unitB + " with respect to beam axis in local beam coordinates.", GH_ParamAccess.item);
      ucomp.Inputs[1].Parameter.Optional = true;

      ucomp.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), "Height " + uf_l.unitB, "Height", "Height " + uf_l.unitB + " of cross-section.", GH_ParamAccess.item, new GH_Number(default_vBase[0]));
      ucomp.Inputs[2].Parameter.Optional = true;

      ucomp.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), "Upper Flange Width " + uf_l.unitB, "Upper Width", "Width " + uf_l.unitB + " of upper flange.", GH_ParamAccess.item, new GH_Number(default_vBase[1]));
      ucomp.Inputs[3].Parameter.Optional = true;

      ucomp.RegisterInputParam(new Grasshopper.Kernel.Parameters.Param_Number(), "Lower Flange Width " + uf_l.unitB, "Lower Width", "Width " + uf_l.unitB + " of lower flange.", GH_ParamAccess.item, new GH_Number(default_vBase[2]));
      ucomp.Inputs[4].Parameter.Optional = true;
    }

    #region properties

    public override string name()
    {
      return "Trapezoid";
    }

    public override string display_name()
    {
      return "Trapezoid";
    }

    #endregion

    /// <summary>
    /// Same flow as the static helper, but colour and material come from the reader and
    /// eccentricity is applied only when it is given.
    /// </summary>
    public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
    {
      UnitsConversionFactory lComp = UnitsConversionFactory.Conv();
      UnitConversion uf_l = lComp.cm();

      List<string> keylist;
      string crosName, crosFamily;
      FemMaterial material;
      double[] values = null;
      Vector3d? ecce_loc;
      Color? color;

      // Component_CroSec_2_OBSOLETE's reader is used here; unlike the version-0 reader, it also
      // returns colour and material and gives eccentricity as a nullable vector.
      Component_CroSec_2_OBSOLETE.readCroSecDataFromComponent(DA, default_values, out keylist, out values, out crosName, out crosFamily, out color, out material, out ecce_loc, out msg);

      if (msg != string.Empty)
      {
        level = GH_RuntimeMessageLevel.Error;
        return;
      }

      double H = values[0];
      double width1 = values[1];
      double width2 = values[2];

      var res = new CroSec_Trapezoid(crosName, crosFamily, string.Empty, color, material, H, width1, width2);
      // The null check is needed because casting a null Vector3d? to Vector3d would throw.
      if (ecce_loc != null) res.ecce_loc = lComp.cm().toBase(((Vector3d)ecce_loc).Convert());

      foreach (string key in keylist)
        res.AddElemId(key);

      // As in the static helper, the output is written before validation, so an invalid section
      // still reaches downstream components.
      DA.SetData(0, new GH_CrossSection(res));

      msg = "";
      level = GH_RuntimeMessageLevel.Warning;

      // Height is checked first and returns, so a zero height hides any width error.
      if (H <= 0)
      {
        msg = "Height of profile is <= 0" + uf_l.unitB + ".";
        level = GH_RuntimeMessageLevel.Error;
        return;
      }

      // Only both widths non-positive is an error; one zero width produces a triangular section.
      if (width1 <= 0 && width2 <= 0)
      {
        msg = "Upper and lower width are zero.";
        level = GH_RuntimeMessageLevel.Error;
      } 
    }
  }

  [Obsolete("Deprecated on 04.08.2017")]
  [QuadariaComponent("MX42-asd")]
  public class Component_CroSec_Box_0_OBSOLETE : GH_Component
  {
    #region members
    /// <summary>
    /// Default for the element-id list input, handed to AddTextParameter as the list's default
    /// value.
    /// </summary>
    static string default_beamId = string.Empty;
    /// <summary>
    /// Seven cm defaults in input order: height, upper and lower width, upper and lower flange
    /// thickness, side-wall thickness and fillet radius.
    /// </summary>
    static double[] default_values = new double[] { 10.0, 5.0, 5.0, 0.4, 0.4, 0.4, 0.6 };
    static string default_family = string.Empty;
    static string default_name = string.Empty;
    #endregion

    #region constructors
    public Component_CroSec_Box_0_OBSOLETE() : base("Box-Profile (Quadaria3D)", "[]-Profile", "Creates rectangular, trapezoid and triangular hollow cross sections.", CategoryName.name(), SubCategoryName.crosec()) { }
    #endregion

    #region properties
    public override Guid ComponentGuid
    {
      // A fixed GUID identifies the component type when Grasshopper loads saved definitions, so
      // changing it would stop existing instances from matching this class.
      get { return new Guid("{ED911037-C443-4BF3-B38A-16C2C4F2A7C4}"); }
    }

    /// <summary>
    /// Casting -1 gives GH_Exposure.hidden, which keeps the component off the toolbar while still
    /// letting it load.
    /// </summary>
    public override GH_Exposure Exposure => (GH_Exposure)(-1);

    protected override Bitmap Icon => Resources.BoxProfile;
    #endregion

    #region methods
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      UnitsConversionFactory lComp = UnitsConversionFactory.Conv();

      UnitConversion uf_m = lComp.cm();
      UnitConversion uf_d = lComp["cm"];


      // Converts the cm defaults to base units and then into the display unit, so each default
      // matches the unit label appended to its parameter name.
      double[] default_vBase = uf_m.toUnit(uf_d.toBase(default_values));

      // The input layout is kept so old definitions still find their parameters; SolveInstance
      // never reads any of them.
      pManager.AddTextParameter("Element Identifiers", "ElemIds", "Identifiers of beams to attach cross section to.", GH_ParamAccess.list, default_beamId);
      Params.Input[0].Optional = true;

      pManager.AddNumberParameter("Height" + uf_m.unitB, "Height", "Height " + uf_m.unitB + " of cross-section.", GH_ParamAccess.item, default_vBase[0]);
      Params.Input[1].Optional = true;

      pManager.AddNumberParameter("Upper Flange Width" + uf_m.unitB, "UpperWidth", "Width " + uf_m.unitB + " of upper flange if >0.", GH_ParamAccess.item, default_vBase[1]);
      Params.Input[2].Optional = true;

      pManager.AddNumberParameter("Lower Flange Width" + uf_m.unitB, "LowerWidth", "Width " + uf_m.unitB + " of lower flange if >0.", GH_ParamAccess.item, default_vBase[2]);
      Params.Input[3].Optional = true;

      pManager.AddNumberParameter("Upper Flange Thickness" + uf_m.unitB, "UpperThick", "Thickness " + uf_m.unitB + " of upper flange if >0.", GH_ParamAccess.item, default_vBase[3]);
      Params.Input[4].Optional = true;

      pManager.AddNumberParameter("Lower Flange Thickness" + uf_m.unitB, "LowerThick", "Thickness " + uf_m.unitB + " of lower flange if >0.", GH_ParamAccess.item, default_vBase[4]);
      Params.Input[5].Optional = true;

      pManager.AddNumberParameter("Sidewalls Thickness" + uf_m.unitB, "SWallThick", "Thickness " + uf_m.unitB + " of side-walls if >0.", GH_ParamAccess.item, default_vBase[5]);
      Params.Input[6].Optional = true;

      // This fillet radius input is the only one Component_CroSec_Box_1_OBSOLETE does not have,
      // which is why that class has six defaults instead of seven.
      pManager.AddNumberParameter("Fillet Radius" + uf_m.unitB, "Fillet Radius", "Radius of fillet " + uf_m.unitB + " of rolled cross section where web and flange meet.", GH_ParamAccess.item, default_vBase[6]);
      Params.Input[7].Optional = true;

      pManager.AddTextParameter("Family name of cross section", "Family", "Family name of cross section: defines a group of cross sections for cross section optimization.", GH_ParamAccess.item, default_family);
      Params.Input[8].Optional = true;

      pManager.AddTextParameter("Name of cross section", "Name", "The name serves to identify a cross section uniquely upon selection from a list of cross sections.", GH_ParamAccess.item, default_name);
      Params.Input[9].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      // The output parameter is registered but never given data.
      pManager.RegisterParam(new Param_CrossSection(), "Cross section", "CroSec", "" + SubCategoryName.crosec());
    }

    /// <summary>
    /// Only adds an error message; no inputs are read and no output is set, so connected components
    /// get nothing.
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "This component does not exist any more. What you see is a dummy-component that does not produce any output.");
    }
    #endregion
  }

  [Obsolete("Deprecated on 27.09.2017")]
  [QuadariaComponent("MX42-asdf")]
  public class Component_CroSec_Box_1_OBSOLETE : GH_Component
  {
    #region members
    static string default_beamId = string.Empty;
    /// <summary>
    /// Six cm defaults passed straight to the parameters with no unit conversion, matching the
    /// fixed "[cm]" labels below.
    /// </summary>
    static double[] default_values = new double[] { 10.0, 5.0, 5.0, 0.4, 0.4, 0.4 };
    static string default_family = string.Empty;
    static string default_name = string.Empty;
    #endregion

    #region constructors

    public Component_CroSec_Box_1_OBSOLETE() : base("Box-Profile (Quadaria3D)", "[]-Profile", "Creates rectangular, trapezoid and triangular hollow cross sections.", CategoryName.name(), SubCategoryName.crosec()) { }

    #endregion

    #region properties

    public override Guid ComponentGuid
    {
      // A distinct GUID keeps this version separate from Component_CroSec_Box_0_OBSOLETE when
      // saved documents are loaded.
      get { return new Guid("{139F007E-C0B0-48D5-9766-7F9EC0DC8EEF}"); }
    }

    /// <summary>
    /// Hidden from the toolbar in the same way as the other retired components.
    /// </summary>
    public override GH_Exposure Exposure => (GH_Exposure)(-1);

    /// <summary>
    /// The icon is supplied through Internal_Icon_24x24 rather than the Icon override used by the
    /// other retired components.
    /// </summary>
    protected override Bitmap Internal_Icon_24x24 => Resources.BoxProfile;

    #endregion

    #region methods

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddTextParameter("Element Identifiers", "ElemIds", "Identifiers of beams to attach cross section to.", GH_ParamAccess.list, default_beamId);
      Params.Input[0].Optional = true;

      // Labels and defaults are fixed to cm here, unlike the conversion-based labels of the
      // version-0 box component.
      pManager.AddNumberParameter("Height[cm]", "Height", "Height [cm] of cross-section.", GH_ParamAccess.item, default_values[0]);
      Params.Input[1].Optional = true;

      pManager.AddNumberParameter("Upper Flange Width[cm]", "UpperWidth", "Width [cm] of upper flange if >0.", GH_ParamAccess.item, default_values[1]);
      Params.Input[2].Optional = true;

      pManager.AddNumberParameter("Lower Flange Width[cm]", "LowerWidth", "Width [cm] of lower flange if >0.", GH_ParamAccess.item, default_values[2]);
      Params.Input[3].Optional = true;

      pManager.AddNumberParameter("Upper Flange Thickness[cm]", "UpperThick", "Thickness [cm] of upper flange if >0.", GH_ParamAccess.item, default_values[3]);
      Params.Input[4].Optional = true;

      pManager.AddNumberParameter("Lower Flange Thickness[cm]", "LowerThick", "Thickness [cm] of lower flange if >0.", GH_ParamAccess.item, default_values[4]);
      Params.Input[5].Optional = true;

      pManager.AddNumberParameter("Sidewalls Thickness[cm]", "SWallThick", "Thickness [cm] of side-walls if >0.", GH_ParamAccess.item, default_values[5]);
      Params.Input[6].Optional = true;

      pManager.AddTextParameter("Family name of cross section", "Family", "Family name of cross section: defines a group of cross sections for cross section optimization.", GH_ParamAccess.item, default_family);
      Params.Input[7].Optional = true;

      pManager.AddTextParameter("Name of cross section", "Name", "The name serves to identify a cross section uniquely upon selection from a list of cross sections.", GH_ParamAccess.item, default_name);
      Params.Input[8].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_CrossSection(), "Cross section", "CroSec", "" + SubCategoryName.crosec());
    }

    /// <summary>
    /// A dummy as well: it reports an error and leaves the output empty.
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "This component does not exist any more. What you see is a dummy-component that does not produce any output.");
    }
    #endregion
  }

  [Obsolete("Deprecated on 04.08.2017")]
  [QuadariaComponent("MX42-12d")]
  public class Component_CroSec_Circle_0_OBSOLETE : GH_Component
  {
    #region members
    static string default_beamId = string.Empty;
    /// <summary>
    /// Defaults in cm for diameter and wall thickness, in input order.
    /// </summary>
    static double[] default_values = new double[] { 11.43, 0.4 };
    static string default_family = string.Empty;
    static string default_name = string.Empty;
    #endregion

    #region constructors
    public Component_CroSec_Circle_0_OBSOLETE() : base("Circular Hollow Profile (Quadaria3D)", "O-Profile", "Creates circular hollow cross sections.", CategoryName.name(), SubCategoryName.crosec()) { }
    #endregion

    #region properties
    public override Guid ComponentGuid
    {
      // The GUID must stay fixed so saved definitions that contain this component still resolve to
      // this class.
      get { return new Guid("{A8FDF15F-99AD-47BC-9C82-BD9D163870E1}"); }
    }

    /// <summary>
    /// Hidden from the toolbar, like the other retired components.
    /// </summary>
    public override GH_Exposure Exposure => (GH_Exposure)(-1);

    protected override Bitmap Icon => Resources.CircularProfile;
    #endregion

    #region methods
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      UnitsConversionFactory lComp = UnitsConversionFactory.Conv();

      UnitConversion uf_m = lComp.cm();
      UnitConversion uf_d = lComp["cm"];

      // Same round trip as the box component, so the two default numbers appear in the display
      // length unit.
      double[] default_vBase = uf_m.toUnit(uf_d.toBase(default_values));

      pManager.AddTextParameter("Element Identifiers", "ElemIds", "List of identifiers of beams to attach cross section to", GH_ParamAccess.list, default_beamId);
      Params.Input[0].Optional = true;

      pManager.AddNumberParameter("Diameter" + uf_m.unitB, "Diameter", "Diameter " + uf_m.unitB + " of cross section.", GH_ParamAccess.item, default_vBase[0]);
      Params.Input[1].Optional = true;

      pManager.AddNumberParameter("Wall thickness" + uf_m.unitB, "Thickness", "Wall thickness " + uf_m.unitB + " if >0.", GH_ParamAccess.item, default_vBase[1]);
      Params.Input[2].Optional = true;

      pManager.AddTextParameter("Family name of cross section", "Family", "Family name of cross section: defines a group of cross sections for cross section optimization.", GH_ParamAccess.item, default_family);
      Params.Input[3].Optional = true;

      pManager.AddTextParameter("Name of cross section", "Name", "The name serves to identify a cross section uniquely upon selection from a list of cross sections.", GH_ParamAccess.item, default_name);
      Params.Input[4].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_CrossSection(), "Cross section", "CroSec", "" + SubCategoryName.crosec());
    }

    /// <summary>
    /// Reports the removal as an error and produces no output.
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "This component does not exist any more. What you see is a dummy-component that does not produce any output.");
    }
    #endregion
  }
}
