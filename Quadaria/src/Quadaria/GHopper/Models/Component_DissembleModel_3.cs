/*
 * Provides a Grasshopper component that takes a single model and splits it into its parts.
 * SolveInstance reads the model and has it fill a set of lists through out parameters. It then
 * writes the model back out, followed by ten lists: points, beams, shells, supports, loads, lines,
 * meshes, cross-sections, materials and joints. Each list is converted with ToGH.Values before it
 * is set. The output indices used in SolveInstance follow the order in which RegisterOutputParams
 * adds the parameters, so the two methods must be changed together.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Quadaria.CroSecChecker;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Elements;
using Quadaria.GHopper.Joints;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Supports;
using Quadaria.GHopper.Utilities;
using Quadaria.Geometry;
using Quadaria.Joints;
using Quadaria.Loads;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Supports;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Models
{
    /// <summary>
    /// This class represents the GH component with the nickname=Disassemble to DISASSEMBLE a Model
    /// into its components.
    /// </summary>
    public class Component_DissembleModel_3 : GH_Component
    {
        /// <summary>
        /// Constructor of the GH component.
        /// </summary>
        public Component_DissembleModel_3() :
            base(
                $" {Quadaria.Properties.Resources._DisassembleModel_Quadaria3D_}",
                Quadaria.Properties.Resources._Disassemble,
                Quadaria.Properties.Resources._DecomposesAModelIntoItsComponents,
                CategoryName.name(),
                Quadaria.GHopper.Utilities.SubCategoryName.model()
            ) => Hidden = true;

        /// <summary>
        /// This method returns the GUID of the GH component.
        /// </summary>
        public override Guid ComponentGuid =>
            new Guid("{2CAB506B-C3CA-4DA0-A5FE-6579603E43A7}");

        /// <summary>
        /// This method returns the Exposure of the GH component. It sets it among Primary components.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.primary;

        /// <summary>
        /// Returns the icon of the GH component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Quadaria.Properties.Resources.DisassembleModel;

        /// <summary>
        /// This method registers the input parameters of the GH component.
        /// </summary>
        /// <param name="pManager"></param>
        protected override void RegisterInputParams(
            GH_InputParamManager pManager)
            => pManager.AddParameter(
                new Param_Model(), Quadaria.Properties.Resources._Model,
                Quadaria.Properties.Resources._Model,
                Quadaria.Properties.Resources._ModelToBeDisassembled,
                GH_ParamAccess.item
            );

        /// <summary>
        /// This method registers the output parameters of the GH component.
        /// </summary>
        /// <param name="pManager"></param>
        protected override void RegisterOutputParams(
            GH_OutputParamManager pManager)
        {
            // Output 0 passes the input model on. Every registration below takes the next index,
            // so inserting or reordering one here shifts every later index and requires
            // renumbering the matching SetData or SetDataList call in SolveInstance.
            pManager.RegisterParam(
                new Param_Model(), Quadaria.Properties.Resources._Model,
                Quadaria.Properties.Resources._Model,
                Quadaria.Properties.Resources._DisassembledModel);

            // Output 1 receives the node points of the model.
            pManager.Register_PointParam(
                Quadaria.Properties.Resources._Point, Quadaria.Properties.Resources._Pt,
                Quadaria.Properties.Resources._NodesOfTheModel);

            // Outputs 2 and 3 both use Param_Element, so beams and shells are told apart only by
            // their position.
            pManager.RegisterParam(
                new Param_Element(), Quadaria.Properties.Resources._Beam,
                Quadaria.Properties.Resources._Beam, Quadaria.Properties.Resources._Beams_S_OfTheModel);

            // Output 3 is filled from the BuilderShell list.
            pManager.RegisterParam(
                new Param_Element(), Quadaria.Properties.Resources._Shell,
                Quadaria.Properties.Resources._Shell, Quadaria.Properties.Resources._Shell_S_OfTheModel);

            // Output 4 receives the supports.
            pManager.RegisterParam(
                new Param_Support(), Quadaria.Properties.Resources._Support, Quadaria.Properties.Resources._Support,
                Quadaria.Properties.Resources._Support_S_OfTheModel);

            // Loads go through a generic object parameter at output 5, so no Quadaria-specific
            // parameter type is applied to them.
            pManager.RegisterParam(
                new Param_GenericObject(), Quadaria.Properties.Resources._Load,
                Quadaria.Properties.Resources._Load, Quadaria.Properties.Resources._Load_S_OfTheModel);

            // Output 6 takes the line list returned by Disassemble directly, not lines rebuilt
            // from the beam output.
            pManager.Register_LineParam(
                Quadaria.Properties.Resources._Line, Quadaria.Properties.Resources._Line,
                Quadaria.Properties.Resources._OnlyTheLineConnectedToActiveBeamsWillBeOutputUseThisToEGExtractTheResultOfESO_minus_Calculations);

            // Output 7 carries the mesh list returned by Disassemble.
            pManager.Register_MeshParam(
                Quadaria.Properties.Resources._Mesh, Quadaria.Properties.Resources._Mesh,
                Quadaria.Properties.Resources._MeshesOfToShells);

            // Output 8 receives the cross-section list.
            pManager.RegisterParam(
                new Param_CrossSection(), Quadaria.Properties.Resources._Cross_minus_Section,
                Quadaria.Properties.Resources._CroSec,
                Quadaria.Properties.Resources._Cross_minus_SectionsOfTheModelWhichWereProvidedDirectlyAtTheAssembleComponentThoseCross_minus_Sectio);

            // Output 9 receives the material list.
            pManager.RegisterParam(
                new Param_FemMaterial(), Quadaria.Properties.Resources._Material,
                Quadaria.Properties.Resources._Mat,
                Quadaria.Properties.Resources._Materials_S_OfTheModelWhichWereProvidedDirectlyAtTheAssembleComponentThoseMaterialsWhichWereDefinedD);

            // Output 10 holds the joints. As the last registration, it must stay the highest index
            // written in SolveInstance.
            pManager.RegisterParam(
                new Param_Joint(), Quadaria.Properties.Resources._Joint,
                Quadaria.Properties.Resources._Joint, Quadaria.Properties.Resources._Joint_S_OfTheModel);
        }

        /// <summary>
        /// Method SolveInstance() disassembles the input model into its components.
        /// </summary>
        /// <param name="DA">IGH_DataAccess</param>
        protected override void SolveInstance(
            IGH_DataAccess DA)
        {
            // Starts as null so that the check below catches a missing or unconvertible input,
            // since GetData then leaves the variable unchanged.
            GH_Model gh_model = null;
            /* 0 */
            DA.GetData(0, ref gh_model);
            // With no model, the method returns before any output is set, so all eleven outputs
            // stay empty for this solution.
            if (gh_model == null) return;

            // These locals are only declared here. Disassemble assigns every one of them through
            // its out parameters, which the language requires before they can be read.
            List<Point3> pts;
            List<Line3> tslins;
            List<IMesh> meshes;
            List<BuilderBeam> bms;
            List<BuilderShell> shs;
            List<Support> sups;
            List<Load> lds;
            List<FemMaterial> mats;
            List<CroSec> crss;
            List<Joint> jnts;
            List<CheckerBuilder> ca;
            MessageLogger msgLogger;

            // The call goes to the wrapped model in gh_model.Value. Its argument order puts lines
            // and meshes before beams, which differs from the output order, so the calls below
            // match each list to its output by variable, not by position.
            gh_model.Value.Disassemble(out pts, out tslins, out meshes,
                out bms, out shs, out sups, out lds, out mats, out crss,
                out jnts, out ca, out msgLogger);

            /* 0 */
            DA.SetData(0, gh_model);
            /* 1 */
            DA.SetDataList(1, ToGH.Values(pts));
            /* 2 */
            DA.SetDataList(2, ToGH.Values(bms));
            /* 3 */
            DA.SetDataList(3, ToGH.Values(shs));
            /* 4 */
            DA.SetDataList(4, ToGH.Values(sups));
            /* 5 */
            DA.SetDataList(5, ToGH.Values(lds));
            /* 6 */
            DA.SetDataList(6, ToGH.Values(tslins));
            /* 7 */
            DA.SetDataList(7, ToGH.Values(meshes));
            /* 8 */
            DA.SetDataList(8, ToGH.Values(crss));
            /* 9 */
            DA.SetDataList(9, ToGH.Values(mats));
            /* 10 */
            DA.SetDataList(10, ToGH.Values(jnts));
        }
    };
};
