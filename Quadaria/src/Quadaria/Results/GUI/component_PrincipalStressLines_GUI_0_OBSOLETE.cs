/*
 * Defines Grasshopper components for principal stress results on shells.
 * SubComponent_PrincipalStressLines describes a principal-stress-line evaluation unit for use
 * inside a switcher component, covering its button, icon, inputs and outputs.
 * Component_PrincipalStressLines_GUI_0_OBSOLETE is a hidden standalone component that reads a
 * model, sources and tracing tolerances. It delegates the tracing to
 * Component_PrincipalStressLines.solve and spreads the nested result into two line trees, one per
 * principal direction. Component_ShellVectorResults_GUI is a switcher that fills its subcomponent
 * list while registering evaluation units, then hands each solve to the subcomponent whose name
 * matches the active unit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Grasshopper.Kernel;

using Rhino.Geometry;
using Quadaria.GHopper.Models;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.GHopper.Geometry;
using Grasshopper.Kernel.Types;
using Quadaria.Elements;
using Quadaria.Algorithms;
using Grasshopper.Kernel.Parameters;

using Material = Quadaria.Materials.FemMaterial;

using Quadaria.GHopper.Attributes;
using Quadaria.Exceptions;
using Quadaria.Utilities;
using Grasshopper;
using Grasshopper.Kernel.Data;
using Quadaria.Supports;
using Quadaria.CrossSections;
using Quadaria.GHopper.CrossSections;
using Quadaria.Loads;
using Quadaria.Utilities.UIWidgets;

using feb = Quadaria.Utilities.FEBruarySwigInterface;

namespace Quadaria.Results.GUI
{
    #region def component

    // Disabled subcomponent, because we don't want to publish
    // this component, but will leave it in the codebase.
    public class SubComponent_PrincipalStressLines
        : SubComponent
    {
        /// <summary>
        /// The name doubles as the evaluation unit name, and the switcher matches the active unit
        /// against it, so it must stay unique among sibling subcomponents.
        /// </summary>
        public override string name()
        {
            return "PrincStress";
        }

        /// <summary>
        /// Registers one unit and then its parameters. Unit inputs are indexed within the unit's
        /// own list (Layer 0, Sources 1, Seg-L 2, dA 3), and the Optional flags below rely on that
        /// order.
        /// </summary>
        public override void registerEvaluationUnits(
                                EvaluationUnitManager mngr)
        {
            EvaluationUnit unit = new EvaluationUnit(
                name(),
                "PrincStress", // button-label
                "Returns principal stress lines at intersection point of given line with shell. Load-cases get superimposed as defined in the nearest upstream ModelView-component.", // tooltip
                _category_: null); // we surpressed the Shell Results-category; concern: "[Deco-19] RepParam shows result of wrong ModelView if ModelViews are nested"
            unit.Icon = Quadaria.Properties.Resources.QuadariaIcon_PrincipalShellStressStrainLines;
            mngr.RegisterUnit(unit);

            // The label of the m() conversion is appended to the segment-length name and
            // description.
            UnitsConversionFactory allunits = UnitsConversionFactories.Conv();

            UnitConversion l_units = allunits.m();

            unit.RegisterInputParam(
                new Param_Number(),
                "Layer", "Layer",
                "Layer for which stresses/strains shall be calculated." +
                " -1 designates the lower, +1 the upper side of the shell.",
                GH_ParamAccess.item,
                new GH_Number(default_layer_pos)
                );
            // Layer falls back to 0 when left empty.
            unit.Inputs[0].Parameter.Optional = true;

            unit.RegisterInputParam(
                new Param_GenericObject(),
                "List of sources of principal stress lines (Lines|Points)",
                "Sources",
                "List of lines that intersect the shell or points close to it" +
                " that define the source of a principal stress line.",
                GH_ParamAccess.list);

            unit.RegisterInputParam(
                new Param_Number(),
                 "Segment Length " + l_units.unitB, "Seg-L",
                "Approximate length of the segments of the stream lines "
                + l_units.unitB + ".",
                GH_ParamAccess.item,
                new GH_Number(default_dLtol));
            // Segment length and the angle tolerance below become optional, falling back to 0.5
            // and 5.
            unit.Inputs[2].Parameter.Optional = true;
            unit.RegisterInputParam(
                new Param_Number(),
                "dA [deg]", "dA",
                "Approximate maximum angle between the segments" +
                " of the stream lines [deg].",
                GH_ParamAccess.item, new GH_Number(default_dAtol));
            unit.Inputs[3].Parameter.Optional = true;
          
            // Two line outputs, one per principal direction, matching the two trees the standalone
            // component writes.
            unit.RegisterOutputParam(
                new Param_Line(),
                "Lines1", "Lines1",
                "Pairs of lines tangent to the first principal direction." +
                " They meet pairwise at the intersection point.");
            unit.RegisterOutputParam(
                new Param_Line(),
                "Lines2", "Lines2",
                "Pairs of lines tangent to the second principal direction." +
                "They meet pairwise at the intersection point.");
        }

        /// <summary>
        /// Static defaults for the unit's inputs, read in registerEvaluationUnits. Because they are
        /// static, they are set before any instance method runs.
        /// </summary>
        private static int default_layer_pos = 0;
        private static double default_dLtol = 0.5;
        private static double default_dAtol = 5.0;
    } 

    // Disabled component
    public class Component_PrincipalStressLines_GUI_0_OBSOLETE
        : GH_Component
    {
        /// <summary>
        /// Same defaults as the subcomponent, kept separately for the standalone component.
        /// </summary>
        private static int default_layer_pos = 0;
        private static double default_dLtol = 0.5;
        private static double default_dAtol = 5.0;

        public Component_PrincipalStressLines_GUI_0_OBSOLETE()
            : base("Principal Stress Lines on Shells (quadaria)",
                "PStressLine",
                "Returns principal stress lines at intersection point of given line with shell. Load-cases get superimposed as defined in the nearest upstream ModelView-component.",
                "Quadaria", 
                "Results")
        {
        }

        /// <summary>
        /// Inputs are 0 model, 1 layer, 2 sources, 3 segment length and 4 angle tolerance;
        /// SolveInstance reads them by these indices.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            UnitsConversionFactory allunits = UnitsConversionFactories.Conv();
            UnitConversion l_units = allunits.m();

            pManager.AddParameter(new Quadaria.Models.Param_Model(), "Analyzed model", "Model", "Model with calculated displacements", GH_ParamAccess.item);
            pManager.AddNumberParameter("Layer", "Layer", "Layer for which stresses/strains shall be calculated. -1 designates the lower, +1 the upper side of the shell.", GH_ParamAccess.item, default_layer_pos);
            Params.Input[1].Optional = true;
            pManager.AddGenericParameter("List of sources of principal stress lines (Lines|Points)", "Sources", "List of lines that intersect the shell or points close to it that define the source of a principal stress line.",
                GH_ParamAccess.list);
            pManager.AddNumberParameter(
                "Segment Length", "Seg-L",
                "Approximate length of the segments of the stream lines " + l_units.unitB + ".",
                GH_ParamAccess.item, default_dLtol);
            pManager.AddNumberParameter(
                "dA", "dA",
                "Approximate maximum angle between the segments of the stream lines [deg].",
                GH_ParamAccess.item, default_dAtol);
        }

        /// <summary>
        /// Outputs are 0 the model, 1 lines along the first principal direction and 2 lines along
        /// the second.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Quadaria.Models.Param_Model(), "Analyzed model", "Model", "Model with calculated displacements");
            pManager.Register_LineParam("Lines1", "Lines1", "Pairs of lines tangent to the first principal direction. They meet pairwise at the intersection point.");
            pManager.Register_LineParam("Lines2", "Lines2", "Pairs of lines tangent to the second principal direction.They meet pairwise at the intersection point.");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            UnitsConversionFactory allunits = UnitsConversionFactories.Conv();
            UnitConversion l_units = allunits.m();

            // Input
            Quadaria.Models.GH_Model ghmodel = null;
            // Without a model or sources the solve returns with no message and no output.
            DA.GetData<Quadaria.Models.GH_Model>(0, ref ghmodel);
            if (ghmodel == null)
            {
                return;
            }

            List<IGH_Goo> sources = new List<IGH_Goo> { };
            if (!DA.GetDataList(2, sources))
            {
                return;
            }

            // Lines pass through unchanged. Points become lines through intersectionLine and are
            // skipped when that fails. Any other value aborts the solve with an error.
            List<Rhino.Geometry.Line> src_lines = new List<Rhino.Geometry.Line>();
            foreach (IGH_Goo goo in sources)
            {
                Rhino.Geometry.Point3d point = new Rhino.Geometry.Point3d();
                Rhino.Geometry.Line line = new Rhino.Geometry.Line();
                if (Utils.convert(goo, ref line)) src_lines.Add(line);
                else if (Utils.convert(goo, ref point))
                {
                    if (ghmodel.Value.intersectionLine(point, out line)) src_lines.Add(line);
                    continue;
                }
                else
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Value " + DA.Iteration + ": Input plug Source: could not convert value to point or line.");
                    return;
                }
            }

            double delta_length = default_dLtol;
            DA.GetData(3, ref delta_length);
            // The entered segment length is converted with toBase from the same conversion whose
            // unit label the input shows.
            delta_length = l_units.toBase(delta_length);

            double dAtol = default_dAtol;
            DA.GetData(4, ref dAtol);
            // Degrees to radians, so the default 5 becomes about 0.0873.
            dAtol = dAtol / 180.0 * System.Math.PI;

            // Filled by solve and indexed below as [direction][source][flow path][segment], with
            // direction 0 and 1.
            List<List<List<List<Rhino.Geometry.Line>>>> res;

            // Step bound read from the settings key with 500 passed alongside, cast to uint for
            // the tracer.
            uint max_iter = (uint)INIReader.Instance().asInt("maximum_mesh_lines_per_element", 500);
            double layer_pos = default_layer_pos;
            DA.GetData(1, ref layer_pos);

            Quadaria.Models.Model model = ghmodel.Value;

            try
            {
                // Any exception from solve becomes an error message naming the iteration, and
                // nothing is output.
                Component_PrincipalStressLines.solve(model, layer_pos, src_lines, delta_length, dAtol, max_iter, 
                    ghmodel.Value.superimpFacsStates, out res);
            }
            catch (Exception ex)
            {
                string msg
                    = "Model of iteration #" + DA.Iteration + ": " + ex.Message;
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
                return;
            }

            List<DataTree<GH_Line>> stream_lines_list = new List<DataTree<GH_Line>>();

            // Builds one tree per principal direction: k selects res[0] or res[1], and both trees
            // use the same path scheme.
            for (int k = 0; k < 2; ++k)
            {
                stream_lines_list.Add(
                    new DataTree<GH_Line>());

                // Paths are the target path of input 0, then the source index, then the flow path
                // index. For example, target {0}, first source and second path gives {0;0;1}.
                GH_Path path = DA.ParameterTargetPath(0);

                for (int i = 0; i < res[k].Count; ++i) // source lines
                {
                    GH_Path path2 = path.AppendElement(i);

                    for (int j = 0; j < res[k][i].Count; ++j) // flowpaths
                    {
                        GH_Path path3 = path2.AppendElement(j);

                        // Every segment of a flow path goes into the same branch, in the order
                        // solve produced them.
                        for (int iter = 0; iter < res[k][i][j].Count; ++iter) // segment of flowpaths
                        {
                            stream_lines_list[k].Add(
                                new GH_Line(res[k][i][j][iter]), path3);
                        }
                    }
                }
            }
            // The model goes out wrapped again, and trees 0 and 1 map to outputs Lines1 and
            // Lines2.
            DA.SetData(0, new Quadaria.Models.GH_Model(ghmodel.Value));
            DA.SetDataTree(1, stream_lines_list[0]);
            DA.SetDataTree(2, stream_lines_list[1]);
        }

        public override Guid ComponentGuid
        {
            // Obsolete!
            get { return new Guid("{370289f4-f1e0-42f7-8ddf-f95527bc6468}"); }
        }

        /// <summary>
        /// Hidden keeps it off the toolbar while its GUID still resolves in saved definitions.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Quadaria.Properties.Resources.QuadariaIcon_PrincipalShellStressStrainLines; }
        }
    }
    #endregion


    #region Deco-Component

    /// <summary>
    /// Switcher that hosts result subcomponents. Only the shared model input and the model and
    /// point outputs are registered here; each evaluation unit registers its own parameters.
    /// </summary>
    public class Component_ShellVectorResults_GUI
        : GH_SwitcherComponent
    {
        /// <summary>
        /// Filled in RegisterEvaluationUnits and read by DefaultEvaluationUnit and SolveInstance,
        /// so it stays empty until registration has run.
        /// </summary>
        private List<SubComponent> subcomponents_
            = new List<SubComponent>();

        public Component_ShellVectorResults_GUI()
            : base("Result Vectors on Shells (quadaria)",
            "ShellVecResults",
            "Returns results as vectors."+
            " The considered loadcase is that set at the nearest upstream ModelView-component.",
                "Quadaria", 
                "Results")
        {
            // Starts with its geometry preview turned off.
            Hidden = true;
        }

        /// <summary>
        /// Label shown above the menu for choosing the evaluation unit.
        /// </summary>
        public override String UnitMenuName
        {
            get
            {
                return "Type of Result:";
            }
        }

        /// <summary>
        /// Returns the first subcomponent's name, so it depends on RegisterEvaluationUnits having
        /// run and on the order of adds there. With the current list this is the name of
        /// SubComponent_PrincipalStressDirs.
        /// </summary>
        protected override String DefaultEvaluationUnit
        {
            get
            {
                return this.subcomponents_[0].name();
            }
        }

        /// <summary>
        /// Only the model is registered here; further inputs come with the selected evaluation
        /// unit.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Quadaria.Models.Param_Model(), "Analyzed model", "Model", "Model with calculated displacements", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Quadaria.Models.Param_Model(), "Analyzed model", "Model", "Analyzed model");
            pManager.RegisterParam(new Param_Point(), "Points", "P", "List of the anchor points of the principal resultant forces vector fields.");
        }

        /// <summary>
        /// The order of adds decides the default unit. Each subcomponent then registers its units
        /// with the manager.
        /// </summary>
        protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr)
        {
            subcomponents_.Add(new SubComponent_PrincipalStressDirs());
            subcomponents_.Add(new SubComponent_PrincipalForcesDirs());

            foreach (SubComponent subcomp in this.subcomponents_)
            {
                subcomp.registerEvaluationUnits(mngr);
            }
        }

        /// <summary>
        /// Lets each subcomponent run its own load handling after the base class has finished.
        /// </summary>
        protected override void OnComponentLoaded()
        {
            base.OnComponentLoaded();

            foreach (SubComponent subcomp in subcomponents_)
            {
                subcomp.OnComponentLoaded();
            }
        }

        /// <summary>
        /// With a null unit nothing is computed. Otherwise the unit's name selects the subcomponent
        /// that does the work, and a name matching no subcomponent throws.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA,
                                              EvaluationUnit unit)
        {
            if (unit != null)
            {
                String warning;
                GH_RuntimeMessageLevel msgLevel;

                foreach (SubComponent subcomp in subcomponents_)
                {
                    if (unit.Name.Equals(subcomp.name()))
                    {
                        subcomp.SolveInstance(DA,
                                              out warning,
                                              out msgLevel);
                        // An empty string means no warning. Only non-empty text raises a message,
                        // at the level the subcomponent returned, with a note about exported
                        // models appended.
                        if (warning != "")
                            AddRuntimeMessage(msgLevel,
                                              warning +
                                              " May cause errors in exported models."
                                              );
                        return;
                    }
                }
                throw new Exception("Invalid sub-component");
            }
        }
        /// <summary>
        /// Fixed GUID by which saved definitions find this component.
        /// </summary>
        public override Guid ComponentGuid
        {

            get { return new Guid("{1FE205F7-0F10-4BB7-8832-745780FD6A20}"); }

        }
        /// <summary>
        /// Tertiary places it in the third group of its toolbar panel.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.tertiary; }
        }

        protected override Bitmap Icon
        {
            get
            {
                return Quadaria.Properties.Resources.QuadariaIcon_PrincipalShellStressStrains;
            }
        }
        #endregion
    }

}
