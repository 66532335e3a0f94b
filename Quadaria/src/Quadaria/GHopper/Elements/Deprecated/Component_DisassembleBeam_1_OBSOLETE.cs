/*
 * Splits one beam element into its identifier, axis line, cross-section, material, flags and local
 * coordinate plane. SolveInstance resolves the beam's node positions with help from the optional
 * point list, because a beam may hold its nodes only as indices into it. It then builds the axis
 * and plane from those positions and writes each part to the output with the matching index. Every
 * solve posts a warning that a newer component exists.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.Elements;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Materials;
using Quadaria.Geometry;
using Quadaria.Utilities;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using Quadaria.GHopper.Utilities;

namespace Quadaria.GHopper.Elements.Deprecated
{
    public class Component_DisassembleBeam_1_OBSOLETE : GH_Component
    {
        public Component_DisassembleBeam_1_OBSOLETE()
          : base("Disassemble Beam (Quadaria3D)",
                 "Disassemble",
                 "Decomposes beams into their components.",
                 CategoryName.name(),
                 SubCategoryName.model())
        {
        }

        public override Guid ComponentGuid => new Guid("{7766F729-48EF-4918-B6B2-AE64192D8D2A}");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Internal_Icon_24x24 => Properties.Resources.DissambleBeam;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Points is input 0 and Beam is input 1; SolveInstance reads them by these indices.
            pManager.AddPointParameter("Points", "Pts", "Input complete list of points of the model so that beams whose nodes are only given by indexes can be converted to curves", GH_ParamAccess.list);
            // Marked optional so a beam can be split without a point list; whether it then
            // resolves depends on be.Pos.Points.
            Params.Input[0].Optional = true;
            pManager.AddParameter(new Param_Element(), "Beam", "Beam", "Beam to disassemble.",
                GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Registration order sets the output indices 0 to 7 used by SetData, with the plane
            // registered last as index 7.
            pManager.RegisterParam(new Param_Element(), "Beam", "Beam", "Beam");
            pManager.Register_StringParam("Beam identifier", "Beam Id", "Identifier of beam");
            pManager.Register_CurveParam("Axis of beam", "Axis", "Axis of beam");
            pManager.RegisterParam(new Param_CrossSection(), "Cross section", "CroSec",
              "Cross section of beam");
            pManager.RegisterParam(new Param_FemMaterial(), "Material", "Mat",
              "Material of beam");
            pManager.Register_BooleanParam("Beam is active", "is active",
              "True if the beam is active.");
            pManager.Register_BooleanParam("Bending", "Bending",
              "True if beam has bending stiffness. Otherwise it is a truss.");
            pManager.Register_PlaneParam("Local coordinate system", "LCoSys", "Plane oriented according to the beams local coordinate system.");
        }

        protected override void SolveInstance(IGH_DataAccess da)
        {
            this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "For this component a newer version is available. Please use that. Outdated Quadaria-components may show strange behavior.");
            
            GH_Element ghBeam = null;
            List<GH_Point> ghls_pts = new List<GH_Point>();
            da.GetDataList(0, ghls_pts);
            var pts = FromGH.Values(ghls_pts);
            // Without a beam the solve ends here, after the warning, with no outputs set.
            if (!da.GetData(1, ref ghBeam)) return;
            BuilderElement be = ghBeam.Value;
            var msgs = new MessageLogger();
            // Turns the beam's position into concrete points, looking up node indices in pts where
            // needed; problems are collected in msgs rather than thrown.
            var beam_pts = be.Pos.Points(pts, msgs);
            // Any logged message aborts the solve by throwing, so a beam that cannot be placed
            // yields no partial output.
            if (msgs.HasMessage())
            {
                throw new Exception(msgs.message());
            }
            var line = new Quadaria.Geometry.Line3(beam_pts);
            var ghCs = new GH_CrossSection(be.crosec);
            GH_FemMaterial ghM = null;
            // The material output is taken from the cross-section's material.
            ghM = new GH_FemMaterial(be.crosec.material);

            // CooSys derives the local axes from orientation and position; the first two become
            // the plane's X and Y directions, with the origin at the first beam point.
            Vector3[] ori = be.Ori.CooSys(be.Pos);
            var geom_plane = new Plane3(beam_pts[0], ori[0], ori[1]);
            da.SetData(7, new Grasshopper.Kernel.Types.GH_Plane(ToRhino.Convert(geom_plane)));

            // The input element is passed through to output 0 unchanged.
            da.SetData(0, ghBeam);
            da.SetData(1, new GH_String(be.id));
            da.SetData(2, new GH_Line(ToRhino.Convert(line)));
            da.SetData(3, ghCs);
            da.SetData(4, ghM);
            da.SetData(5, new GH_Boolean(be.is_active));
            da.SetData(6, new GH_Boolean(be.bending_stiff));
        }
    }
}
