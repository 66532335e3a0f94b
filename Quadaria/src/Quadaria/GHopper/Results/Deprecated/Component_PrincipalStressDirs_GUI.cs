/*
 * Computes principal stresses at a chosen position through a shell's thickness, in two forms: a
 * standalone Grasshopper component and a SubComponent that registers an evaluation unit. Both read
 * the model and a layer position, clone the model and call fe2model on the clone. They then pass
 * the clone, its stored load case, layer 0 and the position to PrincipalStressDirs.solve. Points,
 * both direction vectors and both values go into data trees under the model input's target path,
 * and the cloned model is passed on. The component posts its errors directly, while the
 * subcomponent returns its message and level to its caller.
 */
using System;
using System.Collections.Generic;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Models;
using Quadaria.Geometry;
using Quadaria.GHopper.Geometry;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Utilities;
using Quadaria.GHopper.Utilities;
using Quadaria.Properties;
using Quadaria.GHopper.Utilities.UIWidgets;

namespace Quadaria.GHopper.Results.Deprecated
{

	public class Component_PrincipalStressDirs_GUI_0_OBSOLETE : GH_Component
    {
        public Component_PrincipalStressDirs_GUI_0_OBSOLETE()
            : base("Principal Stress Directions on Shells (Quadaria3D)", "PStressDir",
          "Calculates principal stress directions at given layer for each shell. The considered loadcase is that set at the nearest upstream ModelView-component. The setting of 'Result Threshold' limits the generated strains according to their size. Load-cases get superimposed as defined in the nearest upstream ModelView-component.",
          CategoryName.name(),
          SubCategoryName.results())
        { }

        /// <summary>
        /// Saved documents find the component through this GUID, so it must stay unchanged.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{23B85AD7-6365-46C2-9121-5894AB13F2DB}");

        /// <summary>
        /// Hidden exposure keeps the component off the ribbon while existing documents can still
        /// use it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Resources.ShellVecResults_Stress;

        /// <summary>
        /// Default position within layer 0; on the input's scale -1 is the lower and +1 the upper
        /// side, so 0 lies midway between them.
        /// </summary>
        private static int default_layer_pos = 0;

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Model(), "Analyzed model", "Model", "Model with calculated displacements", GH_ParamAccess.item);
            // The value is read as a double and is not range-checked here, so values outside -1 to
            // +1 reach the solver as given.
            pManager.AddNumberParameter(
                "Layer",
                "Layer",
                "Layer for which stresses shall be calculated. -1 designates the lower, +1 the upper side of the shell.",
                GH_ParamAccess.item,
                default_layer_pos
                );
            // Optional, so the default position is used when nothing is connected.
            Params.Input[1].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(
                new Param_Model(),
                "Analyzed model",
                "Model",
                "Model with calculated displacements");
            pManager.Register_PointParam(
                "Points",
                "P",
                "List of the anchor points of the principal stress vector field."
                );
            pManager.Register_VectorParam(
                "First principal stress direction",
                "V1",
                "First principal stress direction in global coordinates on the deformed structure. Path-structure: Layer/Element/{cx, cy, cz}[kN/cm2].");
            pManager.Register_VectorParam(
                "Second principal stress direction",
                "V2",
                "Second principal stress direction in global coordinates on the deformed structure. Path-structure: Layer/Element/{cx, cy, cz}[kN/cm2].");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            double layerPos = default_layer_pos;
            // Read before the model; if nothing arrives, layerPos keeps its default.
            DA.GetData(1, ref layerPos);

            GH_Model ghModel = null;
            DA.GetData(0, ref ghModel);
            // Without a model the solve ends quietly and no outputs are set.
            if (ghModel == null)
            { return; }

            DataTree<GH_Point> pointsTree = new DataTree<GH_Point>();
            DataTree<GH_Vector> vec1Tree = new DataTree<GH_Vector>();
            DataTree<GH_Vector> vec2Tree = new DataTree<GH_Vector>();
            DataTree<GH_Number> val1Tree = new DataTree<GH_Number>();
            DataTree<GH_Number> val2Tree = new DataTree<GH_Number>();

            Model model = ghModel.Value;
            // fe2model is called on the object returned by Clone() rather than on the incoming
            // model, and that object is what output 0 passes on.
            model = model.Clone();
            model.fe2model();

            IList<Point3> points;
            IList<Vector3> vec1;
            IList<Vector3> vec2;
            IList<double> val1;
            IList<double> val2;

            try
            {
                // The layer is fixed at 0; only the position within it varies, through the input.
                int layer = 0;
                PrincipalStressDirs.solve(
                    model,
                    model.dp.StateSelectorSet.StateElement2DSelector.LoadCase,
                    layer,
                    layerPos,
                    out points,
                    out vec1,
                    out vec2,
                    out val1,
                    out val2);
            }
            catch (Exception fail)
            {
                string msg = "Model of iteration #" + DA.Iteration + ": " + fail.Message;
                AddRuntimeMessage(
                    GH_RuntimeMessageLevel.Error,
                    msg
                    );
                // After a failure nothing is written to any output.
                return;
            }

            // All results go into one branch, the model input's target path, with no per-element
            // sub-paths.
            GH_Path ghpath = DA.ParameterTargetPath(0);

            // Index i pairs each point with the vector and value at the same position, so every
            // result list must be at least as long as points.
            for (int i = 0; i < points.Count; i++)
            {
                pointsTree.Add(new GH_Point(ToRhino.Convert(points[i])), ghpath);
                vec1Tree.Add(new GH_Vector(ToRhino.Convert(vec1[i])), ghpath);
                vec2Tree.Add(new GH_Vector(ToRhino.Convert(vec2[i])), ghpath);
                val1Tree.Add(new GH_Number(val1[i]), ghpath);
                val2Tree.Add(new GH_Number(val2[i]), ghpath);
            }

            // Output 0 carries the cloned model processed by fe2model, not the incoming one.
            DA.SetData(0, new GH_Model(model));
            DA.SetDataTree(1, pointsTree);
            DA.SetDataTree(2, vec1Tree);
            DA.SetDataTree(3, vec2Tree);
            DA.SetDataTree(4, val1Tree);
            DA.SetDataTree(5, val2Tree);
        }
    }

    /// <summary>
    /// Performs the same computation as the component above, packaged as a named evaluation unit.
    /// Results go through DA, and errors come back through the out parameters instead of
    /// AddRuntimeMessage.
    /// </summary>
    public class SubComponent_PrincipalStressDirs_1_OBSOLETE : SubComponent
    {
        /// <summary>
        /// Default layer position, wrapped in a GH_Number as the input's default value and also
        /// used when reading the input.
        /// </summary>
        private static readonly int default_layer_pos = 0;

        public SubComponent_PrincipalStressDirs_1_OBSOLETE(IGH_Component component) : base(component)
        { }
        
        /// <summary>
        /// Both names are handed to the EvaluationUnit constructor in registerEvaluationUnits.
        /// </summary>
        public override string name() => "PrincStress";

        public override string display_name() => "PrincStress";

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            // Supplies the kN/cm² unit label appended to every output name and description.
            Quadaria.Utilities.UnitConversion N_cm2 = Quadaria.Utilities.UnitsConversionFactory.Conv().kN_cm2();
            EvaluationUnit eval_unit = new EvaluationUnit(
                name(),
                display_name(),
                "Calculates principal stress directions at given layer for each shell. " +
                "The considered loadcase is that set at the nearest upstream ModelView-component. " +
                "The setting of 'Result Threshold' limits the generated strains according to their size. " +
                "Load-cases get superimposed as defined in the nearest upstream ModelView-component.",
                null)
            {
                Icon = Resources.ShellVecResults_Stress
            };
            // The unit is registered before its parameters are added; the later calls add them to
            // the same unit object.
            mngr.RegisterUnit(eval_unit);

            eval_unit.RegisterInputParam(
                new Param_Number(),
                "Layer Position",
                "LayerPos",
                "Position on layer '0' for which stresses/strains shall be calculated. -1 designates the lower, +1 the upper side of the shell.",
                GH_ParamAccess.item,
                new GH_Number(default_layer_pos));
            // Makes the layer position optional so the default applies when nothing is connected.
            eval_unit.Inputs[0].Parameter.Optional = true;

            // Outputs are registered as first vector, second vector, first value, second value.
            eval_unit.RegisterOutputParam(new Param_Vector(),
                "First principal stress vector " + N_cm2.unitB,
                "Sig1-Vec",
                "First principal stress direction in global coordinates on the deformed structure. Path-structure: Layer/Element/{cx, cy, cz} " +
                N_cm2.unitB + ".");
            eval_unit.RegisterOutputParam(new Param_Vector(),
                "Second principal stress vector " + N_cm2.unitB,
                "Sig2-Vec",
                "Second principal stress direction in global coordinates on the deformed structure. Path-structure: Layer/Element/{cx, cy, cz} " +
                N_cm2.unitB + ".");
            eval_unit.RegisterOutputParam(new Param_Number(),
                "First principal stress value " + N_cm2.unitB,
                "Sig1-Val",
                "First principal stress value. Path-structure: Layer/Element/Sig1 " +
                N_cm2.unitB + ".");
            eval_unit.RegisterOutputParam(new Param_Number(),
                "Second principal stress value " + N_cm2.unitB,
                "Sig2-Val",
                "Second principal stress value. Path-structure: Layer/Element/Sig2 " +
                N_cm2.unitB + ".");
        }

        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            // Return values for success: an empty message at Warning level. Only the catch block
            // below replaces both.
            msg = string.Empty;
            level = GH_RuntimeMessageLevel.Warning;

            double layerPos = default_layer_pos;
            // As in the standalone component, the position is read before the model and keeps its
            // default if nothing arrives.
            DA.GetData(1, ref layerPos);

            GH_Model ghModel = null;
            DA.GetData(0, ref ghModel);
            if (ghModel == null)
            { return; }

            DataTree<GH_Point> pointsTree = new DataTree<GH_Point>();
            DataTree<GH_Vector> vec1Tree = new DataTree<GH_Vector>();
            DataTree<GH_Vector> vec2Tree = new DataTree<GH_Vector>();
            DataTree<GH_Number> val1Tree = new DataTree<GH_Number>();
            DataTree<GH_Number> val2Tree = new DataTree<GH_Number>();

            // Works on the clone processed by fe2model, leaving the incoming model object
            // unprocessed.
            Model model = ghModel.Value;
            model = model.Clone();
            model.fe2model();

            IList<Point3> points;
            IList<Vector3> vec1;
            IList<Vector3> vec2;
            IList<double> val1;
            IList<double> val2;

            try
            {
                int layer = 0;
                PrincipalStressDirs.solve(
                    model,
                    model.dp.StateSelectorSet.StateElement2DSelector.LoadCase,
                    layer,
                    layerPos,
                    out points,
                    out vec1,
                    out vec2,
                    out val1,
                    out val2);
            }
            catch (Exception fail)
            {
                // The error is returned to the caller in msg and level rather than posted here,
                // and no outputs are written.
                msg = "Model of iteration #" + DA.Iteration + ": " + fail.Message;
                level = GH_RuntimeMessageLevel.Error;
                return;
            }

            // Uses the same single-branch layout as the standalone component: every point and
            // value sits under the model input's target path.
            GH_Path ghpath = DA.ParameterTargetPath(0);

            for (int i = 0; i < points.Count; i++)
            {
                pointsTree.Add(new GH_Point(Geometry.ToRhino.Convert(points[i])), ghpath);
                vec1Tree.Add(new GH_Vector(Geometry.ToRhino.Convert(vec1[i])), ghpath);
                vec2Tree.Add(new GH_Vector(Geometry.ToRhino.Convert(vec2[i])), ghpath);
                val1Tree.Add(new GH_Number(val1[i]), ghpath);
                val2Tree.Add(new GH_Number(val2[i]), ghpath);
            }

            // Output 0 passes on the cloned, fe2model-processed model, followed by the point,
            // vector and value trees.
            DA.SetData(0, new GH_Model(model));
            DA.SetDataTree(1, pointsTree);
            DA.SetDataTree(2, vec1Tree);
            DA.SetDataTree(3, vec2Tree);
            DA.SetDataTree(4, val1Tree);
            DA.SetDataTree(5, val2Tree);
        }
    }
}
