/*
 * Computes principal section forces and moments for shell elements as a sub-component hosted by an
 * IGH_Component. registerEvaluationUnits declares an optional element-identifier input and the
 * force and moment vector and value outputs, with kN/m and kNm/m unit labels. SolveInstance reads
 * the model from input 0 and the identifiers from input 1 and checks the model with
 * fitForDisplacementCalculation. For each identifier it calls PrincipalForcesDirs.solve using the
 * load case held by the model's display state selector. The results are converted to kN/m or kNm/m
 * and gathered in data trees with one branch per identifier. Problems are returned through the msg
 * and level out parameters rather than raised as runtime messages.
 */
using System;
using System.Collections.Generic;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Results.Deprecated
{
    public class SubComponent_PrincipalForcesDirs_1_OBSOLETE : SubComponent
    {
        /// <summary>
        /// Used as the default value of the Elem Ids input registered below.
        /// </summary>
        private static string default_elemId = string.Empty;

        public SubComponent_PrincipalForcesDirs_1_OBSOLETE(IGH_Component component) : base(component)
        {
        }

        /// <summary>
        /// Used as the evaluation unit's name; display_name returns the same text.
        /// </summary>
        public override string name()
        {
            return "PrincForce";
        }

        public override string display_name()
        {
            return "PrincForce";
        }

        /// <summary>
        /// The conversions here only provide the unit labels in the output names; SolveInstance
        /// converts the values with the same kN_m and kNm_m conversions.
        /// </summary>
        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            UnitsConversionFactory ucf = UnitsConversionFactory.Conv();
            UnitConversion uForce = ucf.kN_m();
            UnitConversion uNormal = ucf.kN();
            UnitConversion uMoment = ucf.kNm_m();

            EvaluationUnit eu =
                new EvaluationUnit(
                    name(),
                    display_name(),
                    "Calculates principal section force directions for each element of a shell. The considered load-case is that set at the nearest upstream ModelView-component.",
                      null)
                {
                    Icon = Properties.Resources.ShellVecResults_Force
                };

            // The unit is registered with the manager first, and its parameters are added to it
            // afterwards.
            mngr.RegisterUnit(eu);

            eu.RegisterInputParam(
                new Param_String(),
                "Elem Ids",
                  "ElemIds",
                  "Identifier of a shells for which the principal resultant forces shall be calculated. By default the whole structure is included.",
                  GH_ParamAccess.list,
                  new GH_String(default_elemId));
            // Optional, so an unwired input still lets the unit run.
            eu.Inputs[0].Parameter.Optional = true;

            // Unit labels are appended to the names and descriptions so they show the unit the
            // values are converted to.
            eu.RegisterOutputParam(
                new Param_Vector(),
                "First principal normal force vector " + uForce.unitB,
                  "N1-Vec",
                "First principal normal force vector in global coordinates on the deformed structure. Path-structure: Shell/Element/{nx, ny, nz} "
                + uForce.unitB + ".");
            eu.RegisterOutputParam(
                new Param_Vector(),
                "Second principal normal force vector " + uForce.unitB,
                  "N2-Vec",
                "Second principal normal force vector in global coordinates on the deformed structure. Path-structure: Shell/Element/{nx, ny, nz} " + uForce.unitB + ".");
            eu.RegisterOutputParam(
                new Param_Vector(),
                "First principal moment vector " + uMoment.unitB,
                  "M1-Vec",
                "First principal moment vector in global coordinates on the deformed structure. Path-structure: Shell/Element/{mx, my, mz} " + uMoment.unitB + ".");
            eu.RegisterOutputParam(
                new Param_Vector(),
                  "Second principal moment vector " + uMoment.unitB,
                  "M2-Vec",
                  "Second principal moment vector in global coordinates on the deformed structure. Path-structure: Shell/Element/{mx, my, mz} " + uMoment.unitB + ".");
            eu.RegisterOutputParam(
                new Param_Number(),
                "First principal normal force value " + uForce.unitB,
                  "N1-Val",
                  "First principal normal force value. Path-structure: Shell/Element/n1 " + uForce.unitB + ".");
            eu.RegisterOutputParam(
                new Param_Number(),
                "Second principal normal force value " + uForce.unitB,
                  "N2-Val",
                  "Second principal normal force value. Path-structure: Shell/Element/n2 " + uForce.unitB + ".");
            eu.RegisterOutputParam(
                new Param_Number(),
                "First principal moment value " + uMoment.unitB,
                  "M1-Val",
                  "First principal moment value. Path-structure: Shell/Element/m1 " + uMoment.unitB + ".");
            eu.RegisterOutputParam(
                new Param_Number(),
                "Second principal moment value " + uMoment.unitB,
                  "M2-Val",
                  "Second principal moment value. Path-structure: Shell/Element/m2 " + uMoment.unitB + ".");
        }

        /// <summary>
        /// On a normal run msg stays empty with level Warning; a non-empty msg carries the failure
        /// text and its level.
        /// </summary>
        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            UnitsConversionFactory ucf = UnitsConversionFactory.Conv();
            UnitConversion uForce = ucf.kN_m();
            UnitConversion uMoment = ucf.kNm_m();

            msg = String.Empty;
            level = GH_RuntimeMessageLevel.Warning;

            // input model
            GH_Model ghmodel = null;
            // Without a model the method returns with msg empty and no output set.
            if (!DA.GetData(0, ref ghmodel))
                return;

            Model model = ghmodel.Value;
            // The model is used as received, without cloning; if it fails this check, its own
            // explanation is returned as a warning and nothing is written.
            if (!model.fitForDisplacementCalculation())
            {
                msg = ghmodel.Value.fitForDisplacementsCalculationMsg();
                level = GH_RuntimeMessageLevel.Warning;
                return;
            }

            // element ids
            List<GH_String> ghs_elints = new List<GH_String>();
            // The return value is ignored; an empty list leaves elids empty, so the loop never
            // runs and only empty trees are written beside the model.
            DA.GetDataList(1, ghs_elints);

            DataTree<GH_Point> pointss = new DataTree<GH_Point>();
            DataTree<GH_Vector> forceVecMinorss = new DataTree<GH_Vector>();
            DataTree<GH_Vector> forceVecMajorss = new DataTree<GH_Vector>();
            DataTree<GH_Vector> momentVecMinorss = new DataTree<GH_Vector>();
            DataTree<GH_Vector> momentVecMajorss = new DataTree<GH_Vector>();
            DataTree<GH_Vector> principalLocalXaxiss = new DataTree<GH_Vector>();
            DataTree<GH_Vector> principalLocalYaxiss = new DataTree<GH_Vector>();
            DataTree<GH_Number> forceScalarMinorss = new DataTree<GH_Number>();
            DataTree<GH_Number> forceScalarMajorss = new DataTree<GH_Number>();
            DataTree<GH_Number> momentScalarMinorss = new DataTree<GH_Number>();
            DataTree<GH_Number> momentScalarMajorss = new DataTree<GH_Number>();

            // Turns the GH_String items into plain strings, one per requested element identifier.
            List<string> elids = FromGH.Values(ghs_elints);

            IList<Point3> pts = new List<Point3>();
            IList<Vector3> n1s = new List<Vector3>(), n2s = new List<Vector3>(), m1s = new List<Vector3>(), m2s = new List<Vector3>(), lxs = new List<Vector3>(), lys = new List<Vector3>();
            IList<double> n1val = new List<double>(), n2val = new List<double>(), m1val = new List<double>(), m2val = new List<double>();

            Grasshopper.Kernel.Data.GH_Path path = DA.ParameterTargetPath(0);
            // Counts the identifiers so each gets its own branch; with path {0}, the third
            // identifier's results go to {0;2}.
            int branchIndex = 0;

            foreach (var id in elids)
            {
                // An exception for any identifier ends the whole solve with an error, so results
                // already gathered for earlier identifiers are not output.
                try
                {
                    // The result lists are passed out and may be replaced each call; every one
                    // is read only for the current id.
                    PrincipalForcesDirs.solve(
                        model,
                        id,
                        model.dp.StateSelectorSet.StateElement2DSelector.LoadCase,
                        out pts,
                        out n1s,
                        out n2s,
                        out m1s,
                        out m2s,
                        out lxs,
                        out lys,
                        out n1val,
                        out n2val,
                        out m1val,
                        out m2val);
                }
                catch (Exception e)
                {
                    msg = "Model of iteration #" + DA.Iteration + ": " + e.Message;
                    level = GH_RuntimeMessageLevel.Error;
                    return;
                }

                // Force vectors and values are converted with uForce and moment ones with uMoment
                // to match the output labels; points and local axes are left unconverted.
                n1s = uForce.toUnit(n1s);
                n1val = uForce.toUnit(n1val);
                n2s = uForce.toUnit(n2s);
                n2val = uForce.toUnit(n2val);
                m1s = uMoment.toUnit(m1s);
                m1val = uMoment.toUnit(m1val);
                m2s = uMoment.toUnit(m2s);
                m2val = uMoment.toUnit(m2val);

                // The branch is built from the input-0 target path plus the identifier's running
                // index.
                GH_Path p = path.AppendElement(branchIndex);
                // All result lists are read at the same index i, so each must hold at least
                // pts.Count items for the current identifier.
                for (int i = 0; i < pts.Count; ++i)
                {
                    pointss.Add(new GH_Point((Quadaria.GHopper.Geometry.ToRhino.Convert(pts[i]))), p);
                    forceVecMajorss.Add(new GH_Vector((Quadaria.GHopper.Geometry.ToRhino.Convert(n1s[i]))), p);
                    forceVecMinorss.Add(new GH_Vector((Quadaria.GHopper.Geometry.ToRhino.Convert(n2s[i]))), p);
                    momentVecMinorss.Add(new GH_Vector((Quadaria.GHopper.Geometry.ToRhino.Convert(m1s[i]))), p);
                    momentVecMajorss.Add(new GH_Vector((Quadaria.GHopper.Geometry.ToRhino.Convert(m2s[i]))), p);
                    principalLocalYaxiss.Add(new GH_Vector((Quadaria.GHopper.Geometry.ToRhino.Convert(lxs[i]))), p);
                    principalLocalXaxiss.Add(new GH_Vector((Quadaria.GHopper.Geometry.ToRhino.Convert(lys[i]))), p);
                    forceScalarMinorss.Add(new GH_Number(n1val[i]), p);
                    forceScalarMajorss.Add(new GH_Number(n2val[i]), p);
                    momentScalarMinorss.Add(new GH_Number(m1val[i]), p);
                    momentScalarMajorss.Add(new GH_Number(m2val[i]), p);
                }
                ++branchIndex;
            }


            // Passes the input model object on to output 0; this method only reads it.
            DA.SetData(0, new GH_Model(model));
            // Output indices written here follow the order used below for the vector and scalar
            // trees.
            DA.SetDataTree(1, pointss);
            DA.SetDataTree(2, forceVecMajorss);
            DA.SetDataTree(3, forceVecMinorss);
            DA.SetDataTree(4, momentVecMinorss);
            DA.SetDataTree(5, momentVecMajorss);
            DA.SetDataTree(6, forceScalarMinorss);
            DA.SetDataTree(7, forceScalarMajorss);
            DA.SetDataTree(8, momentScalarMinorss);
            DA.SetDataTree(9, momentScalarMajorss);
        }
    }
}
