/*
 * Outputs reaction forces and moments at the supports of an analyzed model for every load case.
 * The input model is cloned and fe2model is called on the clone.
 * Component_Reaction_Deprecated_0.solve then fills the support positions, the force and moment
 * vectors per load case and support, and the sums per load case. Forces and moments are converted
 * from base units to the force and moment units chosen through UnitsConversionFactory. Per-support
 * values go into trees branched by load case under the model input's path, sums become one list
 * entry per load case, and support positions form a flat list.
 */
using System;
using System.Collections.Generic;
using Grasshopper;
using Grasshopper.Kernel;
using System.Drawing;
using Rhino.Geometry;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Models;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Loads;
using Quadaria.Supports;
using Quadaria.Results;
using Quadaria.Utilities;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using System.Windows.Forms;

namespace Quadaria.GHopper.Results.Deprecated
{
    /// <summary>
    /// This class is a compatibility layer between Grasshopper
    /// and the actual method that computes the reaction forces.
    /// </summary>
    public class Component_Reaction_0_OBSOLETE : GH_Component
    {
        public Component_Reaction_0_OBSOLETE()
            : base("Reaction Forces (Quadaria3D)", // Deprecated Quadaria1 component
                  "React",
                  "Returns reaction forces and moments at supports.",
                  CategoryName.name(),
                  SubCategoryName.results())
        {
            // Hides this component's viewport preview by default.
            Hidden = true;
        }
        public override Guid ComponentGuid
        {
            get { return new Guid("{F7154BCF-D948-4511-8E19-E3B27F2114C0}"); }
        }
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Properties.Resources.ReactionForces;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // model
            pManager.AddParameter(
                new Param_Model(),
                "Analyzed model",
                "Model",
                "Model with calculated displacements",
                GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // These unit objects only supply the unit labels shown in the output names and
            // descriptions.
            UnitsConversionFactory convFctry = UnitsConversionFactory.Conv();
            UnitConversion convF = convFctry.kN();
            UnitConversion convM = convFctry.kNm();

            pManager.RegisterParam(
                new Param_Model(),
                "Analyzed model",
                "Model",
                "Model with calculated displacements");

            pManager.Register_VectorParam(
                "Reaction Forces " + convF.unitB,
                "RF",
                "Reaction forces " + convF.unitB +
                " at supports. For all load-cases and supports. " +
                "Path-structure: Loadcase/Support/{RFx, RFy, RF}. " +
                "In case a local coordinate system was used for defining the support orientation, reactions are given in that system."
            );

            pManager.Register_VectorParam(
                "Reaction Moments " + convM.unitB,
                "RM",
                "Reaction moments " + convM.unitB +
                " at supports. For all load-cases and supports. " +
                "Path-structure: Loadcase/Support/{RMx, RMy, RMz}. " +
                "In case a local coordinate system was used for defining the support orientation, reactions are given in that system."
            );

            pManager.Register_VectorParam(
                "Support Position",
                "Pos",
                "List of positions of the supports."
            );

            pManager.Register_VectorParam(
                "Sum of Reaction Forces " + convF.unitB,
                "SumRF",
                "Sum of reaction forces " + convF.unitB +
                " at supports. For all load-cases and supports, " +
                "oriented according to the global coordinate system. " +
                "Path-structure: Loadcase/{SumRFx, SumRFy, SumRF}."
            );

            pManager.Register_VectorParam(
                "Sum of Reaction Moments " + convM.unitB,
                "SumRM",
                "Sum of reaction moments " + convM.unitB +
                " at supports. For all load-cases and supports, " +
                "oriented according to the global coordinate system. " +
                "Path-structure: Loadcase/{SumRMx, SumRMy, SumRMz}."
            );
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            UnitsConversionFactory convFctry = UnitsConversionFactory.Conv();
            UnitConversion convF = convFctry.kN();
            UnitConversion convM = convFctry.kNm();

            GH_Model ghml = null;
            // A missing model leaves all outputs empty without a message.
            DA.GetData(0, ref ghml);
            if (ghml == null)
            {
                return;
            }

            // fe2model and the solve act on the object returned by Clone, and that object, not the
            // input's Value, is passed on at output 0.
            Model mdl = ghml.Value.Clone();
            mdl.fe2model();

            List<Point3> supPt;
            List<List<Vector3>> suppReacVecsF;
            List<List<Vector3>> suppReacVecsM;
            List<Vector3> sumReacVecsF;
            List<Vector3> sumReacVecsM;
            try
            {
                // On return the per-support lists are indexed [load case][support], the sums are
                // indexed by load case, and supPt is indexed by support.
                Component_Reaction_Deprecated_0.solve(
                    mdl,
                    out supPt,
                    out suppReacVecsF,
                    out suppReacVecsM,
                    out sumReacVecsF,
                    out sumReacVecsM);
            }
            catch (Exception ex)
            {
                // Any exception from the calculation becomes an error message, and no output is
                // set.
                string error =
                    "Model of iteration #" + DA.Iteration.ToString() +
                    ": " + ex.Message;
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, error);
                return;
            }



            // output
            DataTree<GH_Vector> vctsRFps = new DataTree<GH_Vector>();
            DataTree<GH_Vector> vctsRMps = new DataTree<GH_Vector>();
            List<GH_Point> suppLocs = new List<GH_Point>();
            List<GH_Vector> sumRFps = new List<GH_Vector>();
            List<GH_Vector> sumRMps = new List<GH_Vector>();
            var pth = DA.ParameterTargetPath(0);
            // The loop count comes from the model's load-case collection, so solve must have
            // produced at least that many entries in each per-load-case list.
            for (int i = 0; i < mdl.lcCombinationCollection.NumberOfLoadCases; i++)
            {
                // One branch per load case, e.g. target path {0} and load case 2 give {0;2}; the
                // forces and moments of every support go there in the same support order.
                GH_Path ghp = pth.AppendElement(i);
                for (int j = 0; j < suppReacVecsF[i].Count; j++)
                {
                    // toUnit turns the base-unit result into the unit named in the output label.
                    Vector3 rfF = convF.toUnit(suppReacVecsF[i][j]);
                    vctsRFps.Add(new GH_Vector(ToRhino.Convert(rfF)), ghp);

                    Vector3 rfM = convM.toUnit(suppReacVecsM[i][j]);
                    vctsRMps.Add(new GH_Vector(ToRhino.Convert(rfM)), ghp);
                }

                // The sums are converted to the user's units, like the per-support
                // reactions above.
                sumRFps.Add(new GH_Vector(ToRhino.Convert(convF.toUnit(sumReacVecsF[i]))));
                sumRMps.Add(new GH_Vector(ToRhino.Convert(convM.toUnit(sumReacVecsM[i]))));
            }

            // Positions do not depend on the load case, so they form one flat list in support
            // order.
            foreach (Point3 p in supPt)
            {
                suppLocs.Add(new GH_Point(ToRhino.Convert(p)));
            }

            // Output indices follow the registration order in RegisterOutputParams.
            DA.SetData(0, new GH_Model(mdl));
            DA.SetDataTree(1, vctsRFps);
            DA.SetDataTree(2, vctsRMps);
            DA.SetDataList(3, suppLocs);
            DA.SetDataList(4, sumRFps);
            DA.SetDataList(5, sumRMps);
        }
    }
}
