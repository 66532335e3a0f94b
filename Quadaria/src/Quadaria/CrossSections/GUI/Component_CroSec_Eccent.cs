/*
 * Takes a cross section and an eccentricity vector and outputs a copy of the cross section whose
 * local eccentricity is set. The vector is read in the unit reported by cm() and converted to base
 * units before it is stored.
 */
using System;
using Grasshopper.Kernel;
using Quadaria.Utilities;
using System.Drawing;
using Quadaria.Properties;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;

namespace Quadaria.CrossSections.GUI
{
  public class Component_CroSec_Eccent: GH_Component
  {
    public Component_CroSec_Eccent()
      : base(
      "Eccentricity on Cross Section (quadaria)",
      "Eccent-CroSec",
      "Sets the eccentricity of a cross section relative to the element axis in local beam coordinates.",
      "Quadaria", "Cross Section")
    {
      // Turns the component's viewport preview off by default.
      this.Hidden = true;
    }

    // register input parameters
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      UnitsConversionFactory unitsConv = UnitsConversionFactories.Conv();
      pManager.AddParameter(new Param_CrossSection(), "Cross section", "CroSec",
          "Input cross section for which to set eccentricity", GH_ParamAccess.item);
      // The unit name is put into the parameter name and description so the expected input unit is
      // visible on the canvas.
      pManager.AddVectorParameter("Local eccentricity " + unitsConv.cm().unitB, "EcceLoc",
          "Vector of eccentricity in " + unitsConv.cm().unitB + 
          " with respect to beam axis in local beam coordinates.", GH_ParamAccess.item);
    }
    
    // register output parameters
    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_CrossSection(), "Cross section", "CroSec",
          "Cross section");
    }
   
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      GH_CrossSection gh_crosec = null;
      if (!DA.GetData(0, ref gh_crosec))
        return;

      // If GetData fails for this input, gh_vec keeps this zero vector, so the copy gets zero
      // eccentricity.
      GH_Vector gh_vec = new GH_Vector(new Vector3d(0, 0, 0));
      DA.GetData(1, ref gh_vec);

      // Working on a clone leaves the incoming cross-section object unchanged for anything else
      // that holds it.
      CroSec crosec = (CroSec)gh_crosec.Value.Clone();
      UnitsConversionFactory unitsConv = UnitsConversionFactories.Conv();
      // toBase converts the vector from the cm() unit to the base unit used by the model.
      crosec.ecce_loc = unitsConv.cm().toBase(gh_vec.Value);
      
      DA.SetData(0, new GH_CrossSection(crosec));
    }

    public override Guid ComponentGuid
    {
      get { return new Guid("{966DF7FA-F5D4-418E-B924-DE9270551B0B}"); }
    }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.secondary; }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        return Resources.QuadariaIcon_EccentricityOnCrossSection;
      }
    }
  }
}
