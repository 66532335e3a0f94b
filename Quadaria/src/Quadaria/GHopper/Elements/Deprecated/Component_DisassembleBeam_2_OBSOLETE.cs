/*
 * Splits one beam element into its properties: geometry, cross-section and material, plus joint
 * stiffnesses, eccentricities, buckling settings and the second-order normal force. SolveInstance
 * resolves node positions from the optional point list, builds the axis and local plane and copies
 * the cross-section. It fills defaults for any part the element lacks and then sets all fifteen
 * outputs by index. The unit labels in the output names come from UnitsConversionFactory at
 * registration, and eccentricities are converted to the same centimetre unit before output.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Utilities;
using Quadaria.Geometry;
using Quadaria.Utilities;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using Point3 = Quadaria.Geometry.Point3;

namespace Quadaria.GHopper.Elements.Deprecated
{
    public class Component_DisassembleBeam_2_OBSOLETE : GH_Component
    {
        public Component_DisassembleBeam_2_OBSOLETE()
          : base("Disassemble Beam (Quadaria3D)", 
                "Disassemble",
                "Decomposes beams into their components.",
                CategoryName.name(), 
                SubCategoryName.model())
        {
        }

        public override Guid ComponentGuid => new Guid("{C8F3F892-2454-43FF-A26D-8EAB589D8865}");

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override Bitmap Icon => Properties.Resources.DissambleBeam;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddPointParameter("Points", 
                "Pts", 
                "Input complete list of points of the model so that beams"
                + " whose nodes are only given by indexes can be converted to curves", 
                GH_ParamAccess.list);
            Params.Input[0].Optional = true;
            pManager.AddParameter(new Param_Element(), "Beam", "Beam", "Beam to disassemble.",
                GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // These unit objects supply the unitB suffix appended to names and descriptions: cm
            // for eccentricities, m for buckling lengths and kN for the normal force.
            UnitsConversionFactory conv = UnitsConversionFactory.Conv();
            UnitConversion uLength = conv.cm();
            UnitConversion uBklLength = conv.m();
            UnitConversion uForce = conv.kN();
            // Registration order fixes the output indices 0 to 14 that SolveInstance sets.
            pManager.RegisterParam(new Param_Element(), "Beam", "Beam", "Beam");
            pManager.Register_StringParam("Beam identifier", "Beam Id", "Identifier of beam");
            pManager.Register_CurveParam("Axis of beam", "Axis", "Axis of beam");
            pManager.RegisterParam(new Param_CrossSection(), 
                "Cross section", 
                "CroSec",
                "Cross section of beam");
            pManager.Register_DoubleParam("Joints", 
                "Joints", 
                "Joints at the endpoints of the beam. '-1' means fixed, '0' means free,"
                     + " all other positive values represent the corresponding spring-stiffness. The first six values"
                     + " symbolize the DOFs of the joint at the starting point of the beam, the last six those at the end-point.");
            pManager.RegisterParam(new Param_FemMaterial(), 
                "Material", 
                "Mat",
                "Material of beam");
            pManager.Register_BooleanParam("Beam is active", 
                "is active",
                "True if the beam is active.");
            pManager.Register_BooleanParam("Bending", 
                "Bending",
                "True if beam has bending stiffness. Otherwise it is a truss.");
            pManager.Register_PlaneParam("Local coordinate system", 
                "LCoSys", 
                "Plane oriented according to the beams local coordinate system.");
            pManager.Register_VectorParam("Local eccentricity" + uLength.unitB, 
                "Ecce-loc", 
                "Part of beam eccentricity " + uLength.unitB + " which is defined in local beam coordinates.");
            pManager.Register_VectorParam("Global eccentricity" + uLength.unitB, 
                "ecce-glo", 
                "Part of beam eccentricity " + uLength.unitB + " which is defined in global coordinates.");
            pManager.Register_BooleanParam("Consider Buckling", 
                "Buckling", 
                "If true cross section optimization of the element is done considering buckling. " +
                "Deactivating buckling can be useful for simulating slender elements " +
                "which you want to pretension in reality but not in the numerical model.");
            pManager.Register_DoubleParam("Buckling Length Y" + uBklLength.unitB, 
                "BklLenY",
                "Buckling length " + uBklLength.unitB + " of element in local Y-direction if > 0.");
            pManager.Register_DoubleParam("Buckling Length Z" + uBklLength.unitB, 
                "BklLenZ",
                "Buckling length " + uBklLength.unitB + " of element in local Z-direction if > 0.");
            pManager.Register_DoubleParam("NII" + uForce.unitB, 
                "NII",
                "Normal force " + uForce.unitB + " that induces second order effects.");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GH_Element ghBeam = null;
            List<GH_Point> ghls_pts = new List<GH_Point>();
            DA.GetDataList(0, ghls_pts);
            IReadOnlyList<Point3> pts = FromGH.Values(ghls_pts);
            // Without a beam the solve ends with no outputs.
            if (!DA.GetData(1, ref ghBeam))
                return;
            BuilderElement be = ghBeam.Value;
            MessageLogger msgs = new MessageLogger();
            IReadOnlyList<Point3> beam_pts = be.Pos.Points(pts, msgs);
            // Position problems logged while resolving points abort the solve with an exception
            // carrying the logged text.
            if (msgs.HasMessage()) throw new Exception(msgs.message());
            Line3 line = new Line3(beam_pts);
            // clearElemIds is called on the object returned by Clone, not on be.crosec, before it
            // is wrapped for output.
            CroSec crosec = be.crosec.Clone();
            crosec.clearElemIds();
            GH_CrossSection ghCs = new GH_CrossSection(crosec);
            // Twelve values: six degrees of freedom at the start node and six at the end. All
            // start as -1, meaning fixed, and stay so unless the element is a BuilderBeam with a
            // Joint.
            List<double> springStiffness = new List<double>();
            for (int k = 0; k < 12; k++) springStiffness.Add(-1);
            if (be is BuilderBeam)
            {
                if ((be as BuilderBeam).joint is Quadaria.Joints.Joint beam_jt)
                {
                    for (var i = 0; i < 12; i++)
                    {
                        // A null entry in c also maps to -1, so c = {null, 0, 250, ...} outputs
                        // -1, 0, 250, ...
                        springStiffness[i] = beam_jt.c[i] ?? -1;
                    }
                }
            }

            GH_FemMaterial ghM = null;
            // The material comes from the element's own cross-section, not from the clone made
            // above.
            ghM = new GH_FemMaterial(be.crosec.material);
            UnitConversion unit = UnitsConversionFactory.Conv().cm();
            // A missing local or global eccentricity outputs a zero vector; a present one is
            // converted to cm, the unit named in the output labels.
            Vector3 ecce_loc_d = new Vector3(0, 0, 0);
            if (be.ecce_loc != null)
            {
                Vector3 ecce_loc = be.ecce_loc;
                ecce_loc_d = unit.toUnit(ecce_loc);
            }
            Vector3 ecce_glo_d = new Vector3(0, 0, 0);
            if (be.ecce_glo != null)
            {
                Vector3 ecce_glo = be.ecce_glo;
                ecce_glo_d = unit.toUnit(ecce_glo);
            }
            
            // The plane's origin is the first resolved beam point, and its X and Y axes are the
            // first two local axes from CooSys.
            Vector3[] ori = be.Ori.CooSys(be.Pos);
            Plane3 geom_plane = new Plane3(beam_pts[0], ori[0], ori[1]);
            DA.SetData(8, new GH_Plane(ToRhino.Convert(geom_plane)));
            
            // Only straight-line elements report buckling lengths; any other element outputs 0.0
            // for both. bklX holds the local Y value and bklY the local Z value, which go to
            // BklLenY (12) and BklLenZ (13).
            double bklX = 0.0;
            double bklY = 0.0;
            if (be is BuilderElementStraightLine bl)
            {
                bklX = bl.BucklingLength(BuilderElementStraightLine.BucklingDir.bklY);
                bklY = bl.BucklingLength(BuilderElementStraightLine.BucklingDir.bklZ);
            }

            // Indices follow registration order; index 8, the plane, was already set above.
            DA.SetData(0, ghBeam);
            DA.SetData(1, new GH_String(be.id));
            DA.SetData(2, new GH_Line(ToRhino.Convert(line)));
            DA.SetData(3, ghCs);
            DA.SetDataList(4, springStiffness);
            DA.SetData(5, ghM);
            DA.SetData(6, new GH_Boolean(be.is_active));
            DA.SetData(7, new GH_Boolean(be.bending_stiff));
            DA.SetData(9, new GH_Vector(ToRhino.Convert(ecce_loc_d)));
            DA.SetData(10, new GH_Vector(ToRhino.Convert(ecce_glo_d)));
            DA.SetData(11, new GH_Boolean(be.canBuckle));
            DA.SetData(12, new GH_Number(bklX));
            DA.SetData(13, new GH_Number(bklY));
            DA.SetData(14, new GH_Number(be.nII));
        }
    }
}
