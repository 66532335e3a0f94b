/*
 * Grasshopper component that takes one element, rejects it with an error unless it is a GrassBeam,
 * and outputs a clone carrying local and global eccentricity vectors. Both vectors are entered in
 * the unit shown by the centimetre conversion and converted to base units before being stored. An
 * unconnected vector input contributes a zero vector.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.Elements;
using Quadaria.GHopper.Models;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Supports;
using Quadaria.Utilities;
using Rhino.DocObjects;
using Rhino.Geometry;
using Quadaria.Exporters;
using Quadaria.Geometry;
using Quadaria.CrossSections;
using Quadaria.Supports.Frictions;
using Quadaria.GHopper.CrossSections;
using Quadaria.Loads;
using Quadaria.Utilities.Opetopes;

namespace Quadaria.CrossSections.GUI
{
  public class Component_Beam_Eccent : GH_Component
  {
    protected static bool default_local = true;

    public Component_Beam_Eccent()
      : base(
        "Eccentricity on Beam (quadaria)", "Eccent-Beam",
        "Sets the eccentricity of a cross section relative to the element axis in global coordinates.",
        "Quadaria", "Cross Section")
    {
      // Hidden turns off this component's geometry preview by default.
      Hidden = true;
    }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      UnitsConversionFactory UCF = UnitsConversionFactories.Conv();
      // Input 0 is required; SolveInstance returns without output when it holds no data.
      pManager.AddParameter(new Param_Element(),
                            "Beam",
                            "Beam",
                            "Beam to add eccentricity to.",
                            GH_ParamAccess.item);
      pManager.AddVectorParameter("Local eccentricity " + UCF.cm().unitB,
                                  "EcceLoc",
                                  "Vector of eccentricity in " + UCF.cm().unitB +
                                  " with respect to beam axis in local beam coordinates",
                                  GH_ParamAccess.item);
      // Both eccentricity inputs are optional, so connecting only one of them is valid; the other
      // stays at the zero vector set in SolveInstance.
      Params.Input[1].Optional = true;
      pManager.AddVectorParameter("Global eccentricity " + UCF.cm().unitB,
                                  "EcceGlo",
                                  "Vector of eccentricity in " + UCF.cm().unitB +
                                  " with respect to beam axis in global coordinates",
                                  GH_ParamAccess.item);
      Params.Input[2].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Element(), "Beam", "Beam", "Beam with eccentricity");
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      // These zero vectors are what gets stored when GetData for inputs 1 or 2 finds nothing,
      // because its return value is ignored below.
      GH_Vector ecce_loc = new GH_Vector(new Vector3d(0, 0, 0));
      GH_Vector ecce_glo = new GH_Vector(new Vector3d(0, 0, 0));
      GH_Element gh_element = null;
      if (!DA.GetData(0, ref gh_element)) return;
      // Only a GrassBeam passes. For any other element type the iteration index is reported both
      // on the Rhino command line and as a component error, and that iteration yields no output.
      if (!(gh_element.Value is GrassBeam))
      {
        string msg = "Element with index " + DA.Iteration + ": is not a beam.";
        Rhino.RhinoApp.WriteLine(msg);
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
        return;
      }
      DA.GetData(1, ref ecce_loc);
      DA.GetData(2, ref ecce_glo);
      // The eccentricities are written to the clone, not to the incoming element value.
      GrassBeam beam = (GrassBeam)gh_element.Value.Clone();
      UnitsConversionFactory UCF = UnitsConversionFactories.Conv();
      UnitConversion cm = UCF.cm(); 
      // Both fields are always overwritten, so an unconnected input replaces any eccentricity the
      // incoming beam already carried with zero.
      beam.ecce_loc = cm.toBase(ecce_loc.Value);
      beam.ecce_glo = cm.toBase(ecce_glo.Value);
      DA.SetData(0, new GH_Element((GrassElement)beam));
    }

    public override Guid ComponentGuid
    {
      get
      {
        // The GUID identifies this component in saved definitions; changing it stops existing
        // files from finding it.
        return new Guid("{B789AE25-73DE-4A9E-A9A3-E2C905F0C5B6}");
      }
    }

    public override GH_Exposure Exposure
    {
      get
      {
        return GH_Exposure.secondary;
      }
    }

    protected override Bitmap Icon
    {
      get
      {
        return Properties.Resources.QuadariaIcon_EccentricityOnBeam;
      }
    }
  }
}
