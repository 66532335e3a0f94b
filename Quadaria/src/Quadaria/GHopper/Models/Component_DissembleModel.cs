/*
 * Splits a model into its pieces with Model.Disassemble and sends each piece collection to its own
 * list output. The outputs are nodes, beams, shells, supports, loads, lines, meshes,
 * cross-sections, materials, joints and checkers. The model itself is passed through on output 0.
 * The output indices used in SolveInstance must follow the registration order in
 * RegisterOutputParams. The order of Disassemble's out arguments is not the output order, so each
 * value is placed by index.
 */
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.GHopper.CodeChecker;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Elements;
using Quadaria.GHopper.Joints;
using Quadaria.GHopper.Loads;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Supports;
using Quadaria.GHopper.Utilities;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Supports;
using Quadaria.Properties;
using GH_IO.Serialization;

namespace Quadaria.GHopper.Models
{

    /// <summary>
    /// Starts with its preview switched off.
    /// </summary>
    public class Component_DissembleModel : GH_Component
    {
        public Component_DissembleModel()
            : base(  " " + Resources._DisassembleModel_Quadaria3D_,
                     Resources._Disassemble, 
                     Resources._DecomposesAModelIntoItsComponents,
                     CategoryName.name(), 
                     SubCategoryName.model())
        { Hidden = true; }

        public override Guid ComponentGuid => new Guid("7088C39C-EE7C-43AE-84B0-98B259A5572D");

        /// <summary>
        /// Hidden exposure keeps the component out of the toolbar panels.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Resources.DisassembleModel;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        { pManager.AddParameter(new Param_Model(), Resources._Model, Resources._Model, Resources._ModelToBeDisassembled, GH_ParamAccess.item); }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Output 0 returns the same model wrapper that came in.
            pManager.RegisterParam(new Param_Model(), Resources._Model, Resources._Model, Resources._DisassembledModel);
            pManager.Register_PointParam(Resources._Point, Resources._Pt, Resources._NodesOfTheModel);
            pManager.RegisterParam(new Param_Element(), Resources._Beam, Resources._Beam, Resources._Beams_S_OfTheModel);
            pManager.RegisterParam(new Param_Element(), Resources._Shell, Resources._Shell, Resources._Shell_S_OfTheModel);
            pManager.RegisterParam(new Param_Support(), Resources._Support, Resources._Support, Resources._Support_S_OfTheModel);
            pManager.RegisterParam(new Param_GenericObject(), Resources._Load, Resources._Load, Resources._Load_S_OfTheModel);
            pManager.Register_LineParam(Resources._Line, Resources._Line, Resources._OnlyTheLineConnectedToActiveBeamsWillBeOutputUseThisToEGExtractTheResultOfESO_minus_Calculations);
            pManager.Register_MeshParam(Resources._Mesh, Resources._Mesh, Resources._MeshesOfToShells);
            pManager.RegisterParam(new Param_CrossSection(), Resources._Cross_minus_Section, Resources._CroSec, Resources._Cross_minus_SectionsOfTheModelWhichWereProvidedDirectlyAtTheAssembleComponentThoseCross_minus_Sectio);
            pManager.RegisterParam(new Param_FemMaterial(), Resources._Material, Resources._Mat, Resources._Materials_S_OfTheModelWhichWereProvidedDirectlyAtTheAssembleComponentThoseMaterialsWhichWereDefinedD);
            pManager.RegisterParam(new Param_Joint(), Resources._Joint, Resources._Joint, Resources._Joint_S_OfTheModel);
            pManager.RegisterParam(new Param_CheckerBuilder(), "Checker", "Checker", "Cross-section checking procedures for structural elements.");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
 
            // 1/ variable declaration

            GH_Model ghModelIn = null;

            // 2/ input data 

            DA.GetData(0, ref ghModelIn);
            // Without a model input nothing is computed and all outputs stay unset.
            if (ghModelIn == null) return;

            // 3/ calculate

            ghModelIn.Value.Disassemble(out var ps, out var ls, out var ms,
                                        out var bes, out var ses, out var supps,
                                        out var ls2, out var mats, out var csecs,
                                        out var joints, out var checkers, out var messageLogger);

            // 4/ set output data

            DA.SetData(0, ghModelIn);
            DA.SetDataList(1, ToGH.Values(ps));
            DA.SetDataList(2, ToGH.Values(bes));
            DA.SetDataList(3, ToGH.Values(ses));
            DA.SetDataList(4, ToGH.Values(supps));
            // Loads come from ls2, not ls; ls holds the lines sent to output 6.
            DA.SetDataList(5, ToGH.Values(ls2));
            DA.SetDataList(6, ToGH.Values(ls));
            DA.SetDataList(7, ToGH.Values(ms)); 
            // Cross-sections go to 8 and materials to 9, the reverse of their order among
            // Disassemble's out arguments.
            DA.SetDataList(8, ToGH.Values(csecs));
            DA.SetDataList(9, ToGH.Values(mats));
            DA.SetDataList(10, ToGH.Values(joints));
            DA.SetDataList(11, ToGH.Values(checkers));
        }
    }
}
