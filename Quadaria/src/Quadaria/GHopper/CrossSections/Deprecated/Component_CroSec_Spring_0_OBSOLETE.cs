using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.CrossSections;
using Quadaria.Geometry;
using Rhino.Geometry;
using Quadaria.Utilities;

namespace Quadaria.GHopper.CrossSections.Deprecated
{

  /// <summary>
  /// Quadaria3D compliant C# component that defines the spring stiffness of its element.
  /// </summary>
  public class Component_CroSec_Spring_0_OBSOLETE : GH_Component
  {
    private static string default_beamId = string.Empty;

    public Component_CroSec_Spring_0_OBSOLETE()
      : base("Spring-Cross section (Quadaria3D)", "Spring-CroSec",
        "Defines spring stiffness of an element.",
        CategoryName.name(), SubCategoryName.crosec())
    {
    }
    
    /// <summary>
    /// The GUID must stay unchanged so saved definitions still find this component.
    /// </summary>
    public override Guid ComponentGuid { get { return new Guid("{6ACD1C34-7D4A-4482-AA35-CB7731A0CA69}"); } }
    public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
    protected override System.Drawing.Bitmap Icon
    {
      get { return Properties.Resources.SpringProfile; }
    }

    /// <summary>
    /// Register all input parameters
    /// </summary>
    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {

      var _conv = UnitsConversionFactory.Conv();
      UnitConversion force_per_length_lConv = _conv.kN_m();
      UnitConversion moment_per_rotation_lConv = _conv.kNm_rad();

      pManager.AddTextParameter("Element Identifiers", "ElemIds", 
        "List of identifiers of beams to attach spring property to.", GH_ParamAccess.list, default_beamId);
      Params.Input[0].Optional = true;

      pManager.AddVectorParameter("C-translation" + force_per_length_lConv.unitB, 
        "Ct", "Vector of translational spring stiffness " + force_per_length_lConv.unitB + " in local directions.", GH_ParamAccess.item);
      Params.Input[1].Optional = true;

      pManager.AddVectorParameter("C-rotation"+moment_per_rotation_lConv.unitB, "Cr", 
        "Vector of rotational spring stiffness " + moment_per_rotation_lConv.unitB + " about local directions.", GH_ParamAccess.item);
      Params.Input[2].Optional = true;

      pManager.AddTextParameter("Family name of the spring", 
        "Family", "Family name of spring.", GH_ParamAccess.item, string.Empty);
      Params.Input[3].Optional = true;

      pManager.AddTextParameter("Name of the spring", "Name", 
        "The name of the spring can be displayed via ModelView.", GH_ParamAccess.item, string.Empty);
      Params.Input[4].Optional = true;

    }

    /// <summary>
    /// Register all output parameters.
    /// </summary>
    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_CrossSection(), "Cross section", "CroSec", "Cross section");
    }

    /// <summary>
    /// This is the method that actually does the work.
    /// </summary>
    /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      // The converters are fetched again here because nothing from input registration is kept
      // between calls.
      var _conv = UnitsConversionFactory.Conv();
      UnitConversion force_per_length_lConv = _conv.kN_m();
      UnitConversion moment_per_rotation_lConv = _conv.kNm_rad();

      List<GH_String> beamIds = new List<GH_String>();
      // With no identifiers connected, one empty identifier is used instead, so the spring always
      // carries at least one element id.
      if (!DA.GetDataList(0, beamIds)) { beamIds.Add(new GH_String(default_beamId)); }

      // Unconnected stiffness inputs keep this zero vector, giving zero stiffness in every
      // direction.
      GH_Vector ghVct = new GH_Vector(new Vector3d(0, 0, 0));
      DA.GetData(1, ref ghVct);
      // Input is given in the display unit of force per length and stored in base units.
      Vector3 vct = force_per_length_lConv.toBase(ToSynoRo.Convert(ghVct.Value));

      GH_Vector ghRot = new GH_Vector(new Vector3d(0, 0, 0));
      DA.GetData(2, ref ghRot);
      // Rotational stiffness is converted from the display unit of moment per rotation to base
      // units.
      Vector3 rot = moment_per_rotation_lConv.toBase(ToSynoRo.Convert(ghRot.Value));

      GH_String fml = new GH_String(string.Empty);
      DA.GetData(3, ref fml);

      GH_String tpn = new GH_String(string.Empty);
      DA.GetData(4, ref tpn);

      // barform before optimization: depricated description of the BarForm property of CroSec_Spring.
      double[] barform = new double[] { vct.X, vct.Y, vct.Z, rot.X, rot.Y, rot.Z };

      // CroSec_Spring is a container class that associates element identifiers
      // with a CroSpring, i.e. a beam stiffness in local coordinates.
      CroSec_Spring crosec = 
        new CroSec_Spring(fml.Value, tpn.Value, string.Empty, null, barform);

      // add beam identifiers:
      foreach (GH_String beamId in beamIds)
        crosec.AddElemId(beamId.Value);

      // passes the new cross section to the gh-component.
      DA.SetData(0, new GH_CrossSection(crosec));
    }
  }
}
