/*
 * Grasshopper component that splits one beam element into its properties, from identifier and axis
 * to joints, material, flags, local plane, eccentricities, buckling settings and second-order
 * normal force. When the element stores node indices instead of points, the optional point list
 * supplies the end points; otherwise the element's own points are used. Values the element lacks
 * are output as defaults (-1 joints, zero vectors, zero buckling lengths) or left empty (cross
 * section, material, plane). The component is registered but hidden from the toolbar.
 */
using Grasshopper.Kernel;
using Quadaria.CrossSections;
using Quadaria.Materials;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;

namespace Quadaria.Elements
{
  namespace Deprecated
  {
    public class Component_DisassembleBeam_2_OBSOLETE : GH_Component
    {
      public Component_DisassembleBeam_2_OBSOLETE() : base("Disassemble Beam (quadaria)", "Disassemble", "Decomposes beams into their components.", "Quadaria", "Model") { }

      protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
      {
        // The point list is optional because it is only read when the beam refers to its nodes by
        // index.
        pManager.AddPointParameter("Points", "Pts", "Input complete list of points of the model so that beams whose nodes are only given by indexes can be converted to curves", GH_ParamAccess.list);
        Params.Input[0].Optional = true;
        pManager.AddParameter(new Param_Element(), "Beam", "Beam", "Beam to disassemble.", GH_ParamAccess.item);
      }

      protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
      {
        // The conversion objects here only supply unit labels: centimetres for eccentricities,
        // metres for buckling lengths and kN for the normal force.
        var convFac = UnitsConversionFactories.Conv();
        UnitConversion convLength = convFac.cm();
        UnitConversion convLength2 = convFac.m();
        UnitConversion convForce = convFac.kN();

        pManager.RegisterParam(new Param_Element(), "Beam", "Beam", "Beam");
        pManager.Register_StringParam("Beam identifier", "Beam Id", "Identifier of beam");
        pManager.Register_CurveParam("Axis of beam", "Axis", "Axis of beam");
        pManager.RegisterParam(new Param_CrossSection(), "Cross section", "CroSec", "Cross section of beam");
        pManager.Register_DoubleParam("Joints", "Joints", "Joints at the endpoints of the beam. '-1' means fixed, '0' means free, all other positive values represent the corresponding spring-stiffness. The first six values symbolize the DOFs of the joint at the starting point of the beam, the last six those at the end-point.");
        pManager.RegisterParam(new Param_FemMaterial(), "Material", "Mat", "Material of beam");
        pManager.Register_BooleanParam("Beam is active", "is active", "True if the beam is active.");
        pManager.Register_BooleanParam("Bending", "Bending", "True if beam has bending stiffness. Otherwise it is a truss.");
        pManager.Register_PlaneParam("Local coordinate system", "LCoSys", "Plane oriented according to the beams local coordinate system.");
        pManager.Register_VectorParam("Local eccentricity" + convLength.unitB, "ecce-loc", "Part of beam eccentricity " + convLength.unitB + " which is defined in local beam coordinates.");
        pManager.Register_VectorParam("Global eccentricity" + convLength.unitB, "ecce-glo", "Part of beam eccentricity " + convLength.unitB + " which is defined in global coordinates.");
        pManager.Register_BooleanParam("Consider Buckling","Buckling","If true cross section optimization of the element is done considering buckling. Deactivating buckling can be useful for simulating slender elements which you want to pretension in reality but not in the numerical model.");
        pManager.Register_DoubleParam("Buckling Length Y"+convLength2.unitB, "BklLenY" , "Buckling length "+convLength2.unitB+" of element in local Y-direction if > 0.");
        pManager.Register_DoubleParam("Buckling Length Z"+convLength2.unitB, "BklLenZ", "Buckling length " + convLength2.unitB + " of element in local Z-direction if > 0.");
        pManager.Register_DoubleParam("NII"+convForce.unitB, "NII", "Normal force "+convForce.unitB+" that induces second order effects.");
      }

      /// <summary>
      /// Output indices follow the registration order above. Index 8 is set earlier than the rest,
      /// and only for straight-line model elements.
      /// </summary>
      protected override void SolveInstance(IGH_DataAccess DA)
      {
        GH_Element gh_elem = null;

        List<Rhino.Geometry.Point3d> usupplied_pts = new List<Rhino.Geometry.Point3d>();
        // The return value of GetDataList is ignored, so an unconnected point input just leaves
        // the list empty.
        DA.GetDataList(0, usupplied_pts);

        // Without a beam, nothing is output for this iteration.
        if (!DA.GetData(1, ref gh_elem))
          return;
        GrassElement elem = gh_elem.Value;

        Rhino.Geometry.Line ax;
        List<Rhino.Geometry.Point3d> nds = new List<Rhino.Geometry.Point3d>();
        // Both node indices must fall within the supplied list. For example, with 3 points the
        // valid indices are 0 to 2, and an index of 3 or -1 throws with the iteration number in
        // the message.
        if (elem.nodeInds != null)
        {
          for (int i = 0; i < 2; ++i)
          {
            if (elem.nodeInds[i] >= usupplied_pts.Count || elem.nodeInds[i] < 0)
            {
              string msg = "Beam number " + DA.Iteration + ": node-index " + elem.nodeInds[i].ToString()
                + " is out of permissible range. Did you input points so that I can derive points from node indexes?";
              throw new Exception(msg);
            }
            nds.Add(usupplied_pts[elem.nodeInds[i]]);
          }
          ax = new Rhino.Geometry.Line(nds[0], nds[1]);
        }
        else
        {
          ax = new Rhino.Geometry.Line(elem.points[0], elem.points[1]);
          // Here nds refers to the element's own point list, which the plane construction below
          // also uses.
          nds = elem.points;
        }

        GH_CrossSection ghSec = null;
        if (elem.crosssection != null)
        {
          // Element ids are cleared on a clone of the section rather than on the section the beam
          // holds.
          CroSec modif_sec = (CroSec)elem.crosssection.Clone();
          modif_sec.clearElemIds();
          ghSec = new GH_CrossSection(modif_sec);
        }

        // All twelve joint values default to -1, meaning fixed. The first six belong to the start
        // node and the last six to the end node.
        List<Double> joint_properties = new List<double>();
        for (int i = 0; i < 12; ++i)
          joint_properties.Add(-1);
        if (elem is GrassBeam)
        {
          GrassBeam beam = elem as GrassBeam;
          CroSec_Joint joint = beam.joint;
          if (joint != null)
            for (int e = 0; e < 12; ++e)
              joint_properties[e] = joint.c[e] ?? -1;
        }

        GH_FemMaterial ghMat = null;
        if (elem.material != null)
          ghMat = new GH_FemMaterial(elem.material);

        UnitsConversionFactory convertionFactory = UnitsConversionFactories.Conv();
        UnitConversion convLength = convertionFactory.cm();

        // A missing eccentricity is output as a zero vector; a present one is converted with the
        // centimetre conversion.
        Rhino.Geometry.Vector3d ecce_loc = new Rhino.Geometry.Vector3d(0, 0, 0);
        if (elem.ecce_loc != null)
          ecce_loc = convLength.toUnit(elem.ecce_loc);

        Rhino.Geometry.Vector3d ecce_glo = new Rhino.Geometry.Vector3d(0, 0, 0);
        if (elem.ecce_glo != null)
          ecce_glo = convLength.toUnit(elem.ecce_glo);

        ModelElementStraightLine strLine = elem.mod_element as ModelElementStraightLine;
        if (strLine != null)
        {
          // The plane originates at the first node and takes its X and Y axes from the first two
          // vectors of the local coordinate system.
          Rhino.Geometry.Vector3d[] lcs = strLine.localCoSys(nds);
          Rhino.Geometry.Plane plane = new Rhino.Geometry.Plane
          (
            nds[0],
            lcs[0],
            lcs[1]
          );
          DA.SetData(8, new Grasshopper.Kernel.Types.GH_Plane(plane));
        }

        // Buckling lengths stay 0 unless the element is a GrassElementStraightLine.
        double bucklingLengthY = 0;
        double bucklingLengthZ = 0;
        var elementStraightLines = elem as GrassElementStraightLine;
        if (elementStraightLines!=null){
          bucklingLengthY = elementStraightLines.buckling_length_y;
          bucklingLengthZ = elementStraightLines.buckling_length_z;
        }

        // The input beam itself is passed through at output 0.
        DA.SetData(0, gh_elem);
        DA.SetData(1, new Grasshopper.Kernel.Types.GH_String(elem.id));
        DA.SetData(2, new Grasshopper.Kernel.Types.GH_Line(ax));
        DA.SetData(3, ghSec);
        DA.SetDataList(4, joint_properties);
        DA.SetData(5, ghMat);
        DA.SetData(6, new Grasshopper.Kernel.Types.GH_Boolean(elem.is_active));
        DA.SetData(7, new Grasshopper.Kernel.Types.GH_Boolean(elem.bending_stiff));
        DA.SetData(9, new Grasshopper.Kernel.Types.GH_Vector(ecce_loc));
        DA.SetData(10, new Grasshopper.Kernel.Types.GH_Vector(ecce_glo));
        DA.SetData(11, new Grasshopper.Kernel.Types.GH_Boolean(elem.canBuckle));
        DA.SetData(12, new Grasshopper.Kernel.Types.GH_Number(bucklingLengthY));
        DA.SetData(13, new Grasshopper.Kernel.Types.GH_Number(bucklingLengthZ));
        DA.SetData(14, new Grasshopper.Kernel.Types.GH_Number(elem.nII));
      }

      public override Guid ComponentGuid { get { return new Guid("{C8F3F892-2454-43FF-A26D-8EAB589D8865}"); } }

      public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

      protected override System.Drawing.Bitmap Icon
      {
        get
        {
          return (Quadaria.Properties.Resources.QuadariaIcon_DissambleBeam);
        }
      }
    }
  }
}
