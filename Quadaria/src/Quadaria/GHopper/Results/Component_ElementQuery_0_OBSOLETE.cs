/*
 * Reports the mass, surface area, volume, display meshes and axis geometry of selected elements of
 * a model, as a hidden Grasshopper component. SolveInstance first looks up the requested elements
 * by serial number and by Guid. It then walks them once to fill four index-aligned lists: mass,
 * area, volume and geometry, with inactive elements getting zeros and null. Two result visitors
 * then walk the same element sequence again to build cross-section meshes. Output indices 0 to 5
 * are written in the same order RegisterOutputParams declares them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Quadaria.GHopper.Models;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Utilities;
using Quadaria.Nodes;
using Quadaria.Results;
using Quadaria.GHopper.Geometry;
using Quadaria.Elements;
using Quadaria.GHopper.Utilities;


namespace Quadaria.GHopper.Results
{
    /// <summary>
    /// Queries mass, surface area, volume, meshes and axes of given elements of a model.
    /// </summary>
    public class Component_ElementQuery_0_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Appended to both the name and the nickname passed to the base constructor.
        /// </summary>
        private const string ObsoleteCountSuffix = " (0)";

        /// <summary>
        /// Each implementation of GH_Component must provide a public 
        /// constructor without any arguments.
        /// Category represents the Tab in which the component will appear, 
        /// Subcategory the panel. If you use non-existing tab or panel names, 
        /// new tabs/panels will automatically be created.
        /// </summary>
        public Component_ElementQuery_0_OBSOLETE() :
            base(Properties.Resources._ElementQuery_Quadaria3D_ + ObsoleteCountSuffix,
                 Properties.Resources._ElemQuery + Quadaria.Utilities.StringUtil.EnglishNickname("ElemQuery") + ObsoleteCountSuffix,
                 Properties.Resources._QueryElementPropertiesForGivenElements + "\nThis component is marked Obsolete because a new but WIP ElementQuery-component is available.",
                 GHopper.Utilities.CategoryName.name(),
                 GHopper.Utilities.SubCategoryName.results())
        { }

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar while its ComponentGuid still lets
        /// existing definitions load it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// You can add image files to your project resources and access them like this:
        /// return Resources.IconForThisComponent;
        /// </summary>
        protected override Bitmap Icon => Properties.Resources.ElementQuery;

        /// <summary>
        /// Each component must have a unique Guid to identify it. 
        /// It is vital this Guid doesn't change otherwise old ghx files 
        /// that use the old ID will partially fail during loading.
        /// </summary>
        public override Guid ComponentGuid => new Guid("4b4ed411-13ed-48e1-89e5-f8241f760dff");

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(
                new Param_Model(),
                Properties.Resources._Model,
                Properties.Resources._Model,
                Properties.Resources._ModelFromWhichToQueryTheElements,
                GH_ParamAccess.item);

            // Each list item may be an element or an identifier; GetElementIds in SolveInstance
            // sorts them into serial numbers and Guids.
            pManager.AddGenericParameter(
                Properties.Resources._Elements_or_Identifiers,
                Properties.Resources._Elems_or_Ids,
                Properties.Resources._ElementsOrIdentifiersOfElementsToBeQueriedByDefaultAllElementsAreIncluded,
                GH_ParamAccess.list);
            // Allow element list input to be optional
            Params.Input[1].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // These conversions are used here only for their unitB labels in the output names and
            // descriptions, so the labels match the units SolveInstance converts to.
            UnitsConversionFactory conv = UnitsConversionFactory.Conv();
            UnitConversion uconv_kg = conv.kg();
            UnitConversion uconv_quadr_meters = conv.m2();
            UnitConversion uconv_cube_meters = conv.m3();

            pManager.AddParameter(
                new Param_Model(),
                Properties.Resources._Model,
                Properties.Resources._Model,
                Properties.Resources._QueriedModel,
                GH_ParamAccess.item);

            pManager.AddNumberParameter(
                string.Format(Properties.Resources._Mass0, uconv_kg.unitB),
                Properties.Resources._Mass,
                string.Format(Properties.Resources._MassOfTheElements0, uconv_kg.unitB),
                GH_ParamAccess.list);

            pManager.AddNumberParameter(
                string.Format(Properties.Resources._Area0, uconv_quadr_meters.unitB),
                Properties.Resources._Surface,
                string.Format(Properties.Resources._SurfaceAreaOfTheElements0, uconv_quadr_meters.unitB),
                GH_ParamAccess.list);

            pManager.AddNumberParameter(
                string.Format(Properties.Resources._Volume0, uconv_cube_meters.unitB),
                Properties.Resources._Volume,
                string.Format(Properties.Resources._VolumeOfTheElements0, uconv_cube_meters.unitB),
                GH_ParamAccess.list);

            pManager.AddMeshParameter(
                Properties.Resources._Meshes,
                Properties.Resources._Meshes,
                Properties.Resources._MeshesOfTheElements,
                GH_ParamAccess.list);

            pManager.AddGeometryParameter(
                Properties.Resources._AxisOfElement,
                Properties.Resources._Axis,
                "Longitudinal axis of beam or mesh of middle surface of shell.",
                GH_ParamAccess.list);
        }

        /// <summary>
        /// The model input is required; the elements input is optional and falls back through
        /// DefaultId. Outputs 1 to 3 and 5 hold one entry per queried element in the same order.
        /// Output 4 is a separate, unaligned list of visitor meshes.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess da)
        {
            // Input
            GH_Model gh_mdl = null;
            // Returns without setting any output when the model input is missing or wraps no
            // model.
            if (!da.GetData(0, ref gh_mdl)) return;
            if (gh_mdl?.Value == null) return;
            Model mdl = gh_mdl.Value;

            // C# evaluates arguments left to right, so GetDataList fills this list before
            // GetElementIds receives it along with GetDataList's success flag.
            List<IGH_Goo> elements_or_ids = new List<IGH_Goo>();

            (List<string> serialNumbers, List<Guid> ids) =
                ComponentUtilities.GetElementIds(
                    da.GetDataList(1, elements_or_ids),
                    DefaultId,
                    elements_or_ids);

            // Serial-number matches come first, then Guid matches. Select is deferred, so the
            // foreach and both visitors below each enumerate this sequence again.
            IEnumerable<ModelElement> queried_elements =
                mdl.ElementInds(serialNumbers)
                .Concat(mdl.ElementInds(ids))
                .Select(elemInd => mdl.elems[elemInd]);

            // Go through elements an pick out item for answer
            List<double> masses = new List<double>();
            List<double> areas = new List<double>();
            List<double> volumes = new List<double>();
            List<IGH_Goo> geometry = new List<IGH_Goo>();
            UnitsConversionFactory conv = UnitsConversionFactory.Conv();
            MessageLogger logger = new MessageLogger();

            // An inactive element still takes a slot in every list, so the indices of the outputs
            // stay aligned with queried_elements.
            foreach (ModelElement elem in queried_elements)
                if (elem.IsActive)
                {
                    // elem.weight is a force; force2mass().toBase turns it into a mass in base
                    // units, and kg().toUnit then expresses that mass in the unit named in output
                    // 1's label.
                    masses.Add(conv.kg().toUnit(conv.force2mass().toBase(elem.weight(mdl.nodes))));
                    areas.Add(elem.SurfaceArea(mdl.nodes));
                    volumes.Add(elem.Volume(mdl.nodes));

                    switch (elem.BuilderElement())
                    {
                        case BuilderElementStraightLine _:
                            {
                                // BuilderElement() is called again here and cast, because the case
                                // pattern discards its match. With fewer than two points no line
                                // can be formed, so null is added instead.
                                IReadOnlyList<Point3> points = (elem.BuilderElement() as BuilderElementStraightLine).Pos.Points(mdl.nodes, logger);
                                geometry.Add(points.Count > 1 ?
                                    new Grasshopper.Kernel.Types.GH_Line(
                                        GHopper.Geometry.ToRhino.Convert(new Line3(points))) :
                                    null);
                                }
                            break;
                        // Shells yield their mesh; every other builder type falls through to the
                        // default branch and adds null so the list stays aligned.
                        case BuilderShell shell:
                            {
                                geometry.Add(
                                    new GH_Mesh(GHopper.Geometry.ToRhino.Convert(shell.mesh)));
                            }
                            break;
                        default:
                            {
                                geometry.Add(null);
                            }
                            break;
                    }
                }
                else
                {
                    masses.Add(0.0);
                    areas.Add(0.0);
                    volumes.Add(0.0);
                    geometry.Add(null);
                }

            // return output
            da.SetData(0, new GH_Model(mdl));
            da.SetDataList(1, masses);
            da.SetDataList(2, areas);
            da.SetDataList(3, volumes);
            
            List<IMesh> meshes_all_results = new List<IMesh>();

            // The beam visitor sees every queried element, active or not; only its mesh list is
            // kept, and the two other outputs of result are discarded.
            BeamsCroSecVisitorParallel beamCroSecResultVisitor = new BeamsCroSecVisitorParallel(
                mdl, mdl.dp.StateSelectorSet.StateElement1DSelector, 0, true);
            beamCroSecResultVisitor.VisitElements(queried_elements);
            List<IMesh> meshes_shell_results = new List<IMesh>();
            beamCroSecResultVisitor.result(meshes_shell_results, out _, out _);

            // The shell boundary visitor runs over the same queried elements, and again only the
            // meshes are kept.
            ShellsCroSecBoundariesColored shellCroSecBoundariesResultVisitor =
                new ShellsCroSecBoundariesColored(mdl, 0, mdl.dp.StateSelectorSet.StateNodeSelector, true);
            shellCroSecBoundariesResultVisitor.VisitElements(queried_elements);
            List<IMesh> meshes_shell_boundary_results = new List<IMesh>();
            shellCroSecBoundariesResultVisitor.result(meshes_shell_boundary_results, out _, out _);

            // Beam meshes come first in output 4, then shell boundary meshes.
            meshes_all_results.AddRange(meshes_shell_results);
            meshes_all_results.AddRange(meshes_shell_boundary_results);
            da.SetDataList(4, ToGH.Values(meshes_all_results));
            da.SetDataList(5, geometry);
        }

        /// <summary>
        /// Fallback identifier passed to GetElementIds in SolveInstance.
        /// </summary>
        static readonly string DefaultId = string.Empty;
    }
}
