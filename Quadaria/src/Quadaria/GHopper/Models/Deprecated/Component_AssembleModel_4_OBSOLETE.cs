/*
 * Wraps the model assembly routine as a Grasshopper component that is hidden from the toolbar. All
 * inputs are optional lists of points, elements, supports, loads, cross sections, materials,
 * joints and element sets, plus one limit-distance number. SolveInstance reads them by index,
 * converts each Grasshopper wrapper list into library objects with FromGH.Values, and passes
 * everything to AssembleModel.solve in a single call. The solver's out values then fill the four
 * outputs by index, with the mass converted to the display unit and the center of gravity
 * converted to a Rhino point.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Elements;
using Quadaria.GHopper.Joints;
using Quadaria.GHopper.Loads;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Supports;
using Quadaria.GHopper.Utilities;
using Quadaria.Models;
using Quadaria.Utilities;
using static Quadaria.Utilities.IniConfigData;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.GHopper.Models.Deprecated
{
    public class Component_AssembleModel_4_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Passes the display name, nickname, description and the category and subcategory names
        /// that place the component in its Grasshopper tab.
        /// </summary>
        public Component_AssembleModel_4_OBSOLETE() : base(
            " Assemble Model (Quadaria3D)", "Assemble",
            "Creates a finite element model from given entities (points, beams, supports, loads, cross sections, materials,... ).",
            CategoryName.name(), SubCategoryName.model())
        {
            // Hidden turns off this component's viewport preview; keeping it out of the toolbar is
            // done by Exposure.
            Hidden = true;
        }

        /// <summary>
        /// The GUID identifies the component in saved definitions, so changing it would stop
        /// existing files from resolving to this class.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{36CEFB8A-A36A-4F35-8351-F83E9C20DC38}");

        /// <summary>
        /// Hidden exposure keeps the component out of the toolbar, while instances already placed
        /// in a definition still load and run.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Quadaria.Properties.Resources.FEModul;

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            UnitConversion uc_len = UnitsConversionFactory.Conv().base_length;
            pManager.AddPointParameter("Point", "Pt", "Input nodes of the model that may be connected by elements. May contain duplicate points. The elimination of duplicate nodes closer than 'LDist' does not apply to them. In case of duplicate points, elements are attached to them alternating: first element to first duplicate point, second element to second duplicate point, third element to first duplicate point in case there are only two points in one position. The same mechanism applies to point-loads and supports.", GH_ParamAccess.list);
            pManager.AddParameter(new Param_Element(), "Elem", "Elem", "Input beams/shells of the model", GH_ParamAccess.list);
            pManager.AddParameter(new Param_Support(), "Support", "Support", "input supports", GH_ParamAccess.list);
            pManager.AddParameter(new Param_Load(), "Load", "Load", "input loads", GH_ParamAccess.list);
            pManager.AddParameter(new Param_CrossSection(), "Cross section", "CroSec", "Input cross sections of the model", GH_ParamAccess.list);
            pManager.AddParameter(new Param_FemMaterial(), "Material", "Material", "Input material of the model", GH_ParamAccess.list);
            pManager.AddParameter(new Param_Joint(), "Joint", "Joint", "Input element joints", GH_ParamAccess.list);
            pManager.AddParameter(new Param_ElemSet(), "Beam set", "Set", "Input sets of beams", GH_ParamAccess.list);
            // The input defaults to IniConfig.LimitDist, so it holds a value even when nothing is
            // connected.
            pManager.AddNumberParameter("Limit distance " + uc_len.unitB, "LDist", "Limit Distance " + uc_len.unitB + " for coincident points (for point-loads, supports given with coordinates).", GH_ParamAccess.item, IniConfig.LimitDist);
            // Making every input optional lets SolveInstance run with any subset connected; an
            // unconnected list input yields an empty list.
            Params.Input.ForEach(i => i.Optional = true);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            UnitConversion uc_mass = UnitsConversionFactory.Conv().kg();
            pManager.RegisterParam(new Param_Model(), "Model", "Model", "Model based on inputs");
            pManager.Register_StringParam("Info", "Info", "information regarding the assembly of the model");
            pManager.Register_DoubleParam("Mass " + uc_mass.unitB, "Mass", "Mass of structure in " + uc_mass.unitB + ". Point masses are not included since version 2.0.0.");
            pManager.Register_PointParam("Center of Gravity", "COG", "Center of gravity of the model. Point masses are not included since version 2.0.0.");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // These lists receive the raw Grasshopper wrappers, which GetDataList appends into.
            List<GH_Point> gh_points = new List<GH_Point>();
            List<GH_Support> gh_supports = new List<GH_Support>();
            List<GH_Load> gh_loads = new List<GH_Load>();
            List<GH_Element> gh_elements = new List<GH_Element>();
            List<GH_CrossSection> gh_cs = new List<GH_CrossSection>();
            List<GH_FemMaterial> gh_mat = new List<GH_FemMaterial>();
            List<GH_Joint> gh_joints = new List<GH_Joint>();
            List<GH_ElemSet> gh_elem_sets = new List<GH_ElemSet>();

            DA.GetDataList(0, gh_points);
            List<Quadaria.Geometry.Point3> pts = FromGH.Values(gh_points);

            DA.GetDataList(1, gh_elements);
            // Having no elements only raises a warning; assembly still runs on the remaining
            // inputs.
            if (gh_elements.Count == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "There are no elements in the model.");
            }

            DA.GetDataList(2, gh_supports);
            DA.GetDataList(3, gh_loads);
            DA.GetDataList(4, gh_cs);
            DA.GetDataList(5, gh_mat);
            DA.GetDataList(6, gh_joints);
            DA.GetDataList(7, gh_elem_sets);
            double limit_dist = IniConfig.LimitDist;
            // GetData overwrites limit_dist only when the input holds data, so otherwise the
            // config default is used; the value is passed on as entered, without unit conversion.
            DA.GetData(8, ref limit_dist);

            List<Quadaria.Materials.FemMaterial> materials = FromGH.Values(gh_mat);
            List<Quadaria.CrossSections.CroSec> cross_sections = FromGH.Values(gh_cs);
            List<Quadaria.Joints.Joint> joints = FromGH.Values(gh_joints);
            List<Quadaria.Elements.BuilderElement> builder_elems = FromGH.Values(gh_elements);
            List<Quadaria.Elements.ElemSet> elem_sets = FromGH.Values(gh_elem_sets);
            List<Quadaria.Loads.Load> loads = FromGH.Values(gh_loads);
            List<Quadaria.Supports.Support> supports = FromGH.Values(gh_supports);

            // A negative limit distance is still passed to the solver; the warning only points the
            // user to the changed handling of zero-length elements.
            if (limit_dist < 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "The way to generate zero length elements has changed from Quadaria3D 1.2.2 to the current version. See input-plug 'Points' or the manual for details.");
            }

            GH_RuntimeMessageLevel grml = GH_RuntimeMessageLevel.Blank;

            // One call performs the whole assembly; the out parameters carry the model, an info
            // text, the mass, the center of gravity, any message text and a flag.
            AssembleModel.solve(pts, builder_elems, supports, loads, cross_sections, materials, elem_sets, joints, limit_dist,
                out Model fem_model, out string info, out double mass, out Quadaria.Geometry.Point3 cog, out string err, out bool error);
            if (error) grml = GH_RuntimeMessageLevel.Warning;

            if (err != string.Empty)
            {
                // The message text is shown at the level chosen above: a warning when the solver
                // set its flag, otherwise a blank message.
                AddRuntimeMessage(grml, err);
                if (grml == GH_RuntimeMessageLevel.Error) return;
            }

            UnitsConversionFactory conv_factory = UnitsConversionFactory.Conv();

            GH_Model gh_model = new GH_Model(fem_model);
            DA.SetData(0, gh_model);
            DA.SetData(1, new GH_String(info));
            // The mass is converted from kilograms to the chosen mass unit before output.
            DA.SetData(2, conv_factory.kg().toUnit(mass));
            // The center of gravity becomes a Rhino point so downstream components can use it.
            DA.SetData(3, new GH_Point(GHopper.Geometry.ToRhino.Convert(cog)));
        }
    }
}
