/*
 * Grasshopper component that splits one beam element into its parts: the element itself, its
 * identifier, its axis line, cross section, material, active flag, bending flag and, for
 * straight-line elements, a local coordinate plane. The axis end points come either from node
 * indexes looked up in an optional model point list or from points stored on the element. It is
 * hidden from the toolbar and warns on every run that a newer version exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Rhino.Geometry;

using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Materials;
using Quadaria.Utilities;

namespace Quadaria.Elements.Deprecated
{
  public class Component_DisassembleBeam_1_OBSOLETE : GH_Component
  {
    public Component_DisassembleBeam_1_OBSOLETE()
      : base
      ( "Disassemble Beam (quadaria)"
      , "Disassemble"
      , "Decomposes beams into their components."
      , "Quadaria"
      , "Model") { }
    protected override void RegisterInputParams
    ( GH_Component.GH_InputParamManager pManager)
    {
      pManager.AddPointParameter
      ( "Points", "Pts"
      , "Input complete list of points of the model so that beams whose nodes"
      + " are only given by indexes can be converted to curves"
      , GH_ParamAccess.list);
      // Points may be left out when beams carry their own end points; beams given only by node
      // indexes then fail the range check below.
      Params.Input[0].Optional = true;
      pManager.AddParameter(new Param_Element(), "Beam", "Beam"
      , "Beam to disassemble."
      , GH_ParamAccess.item);
    }
    protected override void RegisterOutputParams
    (GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam
      ( new Param_Element()
      , "Beam"
      , "Beam"
      , "Beam"
      );
      pManager.Register_StringParam("Beam identifier", "Beam Id", "Identifier of beam");
      pManager.Register_CurveParam("Axis of beam", "Axis", "Axis of beam");
      pManager.RegisterParam
      ( new Quadaria.CrossSections.Param_CrossSection()
      , "Cross section"
      , "CroSec"
      , "Cross section of beam"
      );
      pManager.RegisterParam
      ( new Quadaria.Materials.Param_FemMaterial()
      , "Material"
      , "Mat"
      , "Material of beam"
      );
      pManager.Register_BooleanParam("Beam is active", "is active", "True if the beam is active.");
      pManager.Register_BooleanParam("Bending", "Bending", "True if beam has bending stiffness. Otherwise it is a truss.");
      pManager.Register_PlaneParam
      ( "Local coordinate system", "LCoSys"
      , "Plane oriented according to the beams local coordinate system."
      );
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      AddRuntimeMessage(
        GH_RuntimeMessageLevel.Warning,
        "For this component a newer version is available. Please use that. " +
          "Outdated Quadaria-components may show strange behavior.");

      GH_Element gh_mod_elem = null;
      List<Point3d> gh_pts = new List<Point3d>();

      // The result of reading the optional point list is not checked; an empty list just means no
      // node index can be resolved.
      DA.GetDataList(0, gh_pts);

      // Without a beam there is nothing to output, so the solve ends silently.
      if (!DA.GetData(1, ref gh_mod_elem)) { return; }

      GrassElement e = gh_mod_elem.Value;

      Line ln;
      List<Point3d> pts = new List<Point3d>();

      // For index-based beams both node indexes must lie in [0, point count). Example: with 10
      // points, index 10 or -1 throws and aborts the solve.
      if (e.nodeInds != null)
      {
        for (int i = 0; i < 2; i++)
        {
          if (e.nodeInds[i] >= gh_pts.Count || e.nodeInds[i] < 0)
          {
            string msg = "Beam number " + DA.Iteration + ": node-index " +
              e.nodeInds[i] + " is out of permissible range. " +
              "Did you input points so that I can derive points from node indexes?";
            throw new Exception(msg);
          }
          pts.Add(gh_pts[e.nodeInds[i]]);
        }
        ln = new Line(pts[0], pts[1]);
      }
      else
      {
        ln = new Line(e.points[0], e.points[1]);
        // Here pts refers to the element's own point list, which is then also used for the local
        // coordinate system.
        pts = e.points;
      }

      // Cross section and material stay null when the element has none, so outputs 3 and 4 then
      // receive null.
      GH_CrossSection gh_crosssection = null;
      if (e.crosssection != null)
      {
        gh_crosssection = new GH_CrossSection(e.crosssection);
      }

      GH_FemMaterial gh_material = null;
      if(e.material != null)
      {
        gh_material = new GH_FemMaterial(e.material);
      }

      // Only straight-line model elements give a local frame; for other elements output 7 is left
      // unset.
      ModelElementStraightLine molse = e.mod_element as ModelElementStraightLine;
      if (null != molse)
      {
        Vector3d[] cosys = molse.localCoSys(pts);
        // The plane's origin is the first node, its x-axis the first local vector and its y-axis
        // the second.
        Plane plane = new Plane(pts[0],cosys[0],cosys[1]);
        DA.SetData(7, new GH_Plane(plane));
      }

      DA.SetData(0, gh_mod_elem);
      DA.SetData(1, new GH_String(e.id));
      DA.SetData(2, new GH_Line(ln));
      DA.SetData(3, gh_crosssection);
      DA.SetData(4, gh_material);
      DA.SetData(5, new GH_Boolean(e.is_active));
      DA.SetData(6, new GH_Boolean(e.bending_stiff));
    }

    /// <summary>
    /// The GUID identifies this component in saved definitions and must stay unchanged for them to
    /// load.
    /// </summary>
    public override Guid ComponentGuid
    {
      get { return new Guid("{7766F729-48EF-4918-B6B2-AE64192D8D2A}"); }
    }
    public override GH_Exposure Exposure
    {
      // Hidden exposure keeps the component off the toolbar while existing definitions can still
      // use it.
      get { return GH_Exposure.hidden; }
    }

    protected override System.Drawing.Bitmap Internal_Icon_24x24
    {
      get
      {
        return Quadaria.Properties.Resources.
          QuadariaIcon_DissambleBeam;
      }
    }
  }
}
