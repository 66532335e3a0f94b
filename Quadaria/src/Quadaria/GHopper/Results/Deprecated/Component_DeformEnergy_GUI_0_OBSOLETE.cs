/*
 * A hidden component that returns axial and bending deformation energies of the elements of an
 * analyzed model. It takes only the model and calls DeformEnergy_1_OBSOLETE.solve with a load-case
 * list holding a single empty string; the output descriptions present the result as covering all
 * load cases. If no load-case results come back, it reports an error. Otherwise the nested
 * results, indexed by load case, element and value, are converted with the kNm unit converter and
 * written to two data trees alongside the unchanged model.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;

using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.Utilities;
using Quadaria.Results;


namespace Quadaria.GHopper.Results.Deprecated
{
    public class Component_DeformEnergy_GUI_0_OBSOLETE : GH_Component
    {
        public Component_DeformEnergy_GUI_0_OBSOLETE() : base(
            "Deformation-Energy (Quadaria3D)",
            "D-Energy",
            "Retrieves deformation energies of the elements of the model.",
            CategoryName.name(),
            SubCategoryName.results())
        {
            Hidden = true;
        }

        #region Properties
        public override Guid ComponentGuid => new Guid("{70094173-C429-4872-8FBA-4D0F556077A5}");
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        protected override System.Drawing.Bitmap Icon => Properties.Resources.BendingEnergy;
        #endregion

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(
                new Param_Model(), 
                "Analyzed model", 
                "Model", 
                "Model with calculated displacements",
                GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            var U = UnitsConversionFactory.Conv().kNm();

            pManager.RegisterParam(
                new Param_Model(), 
                "Analyzed model", 
                "Model", 
                "Model with calculated displacements");
            pManager.Register_DoubleParam(
                "Axial deformation Energies " + U.unitB, "Ax-Energy", 
                "Internal axial deformation energy (ADE) " + 
                    U.unitB + " of all elements of all load-cases." + 
                " Path-structure: Load-case/Element/{ADE}.");
            pManager.Register_DoubleParam(
                "Bending Energies " + U.unitB, "Be-Energy",
                "Internal bending energy (BE) " + U.unitB +
                    " of all elements of all load-cases. Path-structure: Load-case/Element/{BE}.");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            var U = UnitsConversionFactory.Conv().kNm();

            // Unpack data input
            GH_Model GHmodel = null;
            DA.GetData(0, ref GHmodel);
            // A missing model leaves GHmodel null, which ends the solve here without output.
            if (GHmodel == null) return;

            // Solve
            List<string> loadCases = new List<string> { string.Empty };
            List<List<List<double>>> axialEnergies;
            List<List<List<double>>> bendingEnergies;
            DeformEnergy_1_OBSOLETE.solve(GHmodel.Value, loadCases, out axialEnergies, out bendingEnergies);
            // An empty outer list means no load case produced results. The error treats this as an
            // uncalculated model and uses the iteration index to identify which input it was.
            if (axialEnergies.Count == 0)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error,
                    String.Format("There are no calculated results available for model {0}. Did you forget to calculate the model?", DA.Iteration));
                return;
            }

            // Transfer solution to output data.
            Grasshopper.DataTree<double> E_axial_output = new Grasshopper.DataTree<double>();
            Grasshopper.DataTree<double> E_bending_output = new Grasshopper.DataTree<double>();
            // Paths are built from the target path of input 0, then the load case, then the
            // element. For example, with target path {0}, load case 1 and element 4 go to {0;1;4}.
            Grasshopper.Kernel.Data.GH_Path Apath = DA.ParameterTargetPath(0);
            for (int il = 0; il < axialEnergies.Count; ++il)
            {
                Grasshopper.Kernel.Data.GH_Path Apath_il = Apath.AppendElement(il);
                for (int im = 0; im < axialEnergies[il].Count; ++im)
                {
                    Grasshopper.Kernel.Data.GH_Path Apath_im = Apath_il.AppendElement(im);
                    for (int ires = 0; ires < axialEnergies[il][im].Count; ++ires)
                    {
                        // Each value is converted with U.toUnit, and the bending list is read with
                        // the same indices as the axial list, so entries in both trees correspond.
                        E_axial_output.Add(U.toUnit(axialEnergies[il][im][ires]), Apath_im);
                        E_bending_output.Add(U.toUnit(bendingEnergies[il][im][ires]), Apath_im);
                    }
                }
            }
            // The model is passed through unchanged as the first output.
            DA.SetData(0, GHmodel);
            DA.SetDataTree(1, E_axial_output);
            DA.SetDataTree(2, E_bending_output);
        }
    }
}
