using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.Geometry;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;

namespace Quadaria.GHopper.Results.Deprecated
{
    /// <summary>
    /// Oldest deformation-energy version. Unlike the other placeholders, it still computes energies
    /// for a list of models.
    /// </summary>
    public class DeformEnergy_0_OBSOLETE : GH_Component
    {
        /* Each implementation of GH_Component must provide a public 
           constructor without any arguments.
           Category represents the Tab in which the component will appear, 
           Subcategory the panel. If you use non-existing tab or panel names, 
           new tabs/panels will automatically be created. */
        public DeformEnergy_0_OBSOLETE()
          : base(
                "Deformation-Energy Deprecated!"
            , "D-Energy Depr!"
            , "Deprecated: Calculate deformation energies of the elements of the model"
            , CategoryName.name()
            , "ZZZ-Deprecated")
        {}

        #region Properties
        /// <summary>
        /// Gets the unique ID for this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{73E68477-75B6-4494-8B01-CBAB4D944B5A}");

        /// <summary>
        /// Exposure
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        /// <summary>
        /// The Icon
        /// </summary>
        protected override System.Drawing.Bitmap Internal_Icon_24x24 => Properties.Resources.BendingEnergy;
        #endregion

        /* Registers all the input parameters for this component. */
        protected override void RegisterInputParams
            (GH_Component.GH_InputParamManager pManager)
        {
            // List access means one solve handles every model at once. The output paths therefore
            // carry a model index ahead of the load case.
            pManager.AddParameter(new Param_Model(), "Model", "Model", "input model for which to determine deformation energies."
                , GH_ParamAccess.list);
        }

        /* Registers all the output parameters for this component. */
        protected override void RegisterOutputParams
            (GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Model(), "model with displacements", "Model", "Model with displacements calculated");
            pManager.Register_DoubleParam("Deformation Energies", "D-Energy", "internal axial deformation energy (ADE) [kNm] " + 
                "and bending energy (BE) [kNm] of all elements of all load-cases. Path-structure: Model/Load-case/Element/{ADE, BE}.");
        }

        /* This is the method that actually does the work.
           param DA: The DA object can be used to retrieve data from input parameters and
           to store data in output parameters. */
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Only a Remark, not a Warning, because this version still produces results.
            AddRuntimeMessage(GH_RuntimeMessageLevel.Remark, 
                "For this component a newer version is available. Please use that. " +
                "Outdated Quadaria-components may show strange behavior.");
            List<GH_Model> ghmodel_in = new List<GH_Model>();
            if (!DA.GetDataList(0, ghmodel_in))
                return;
            // output values
            DataTree<double> energy_out = new DataTree<double>();
            List<GH_Model> ghmodel_out = new List<GH_Model>();
            var A = DA.ParameterTargetPath(0);

            for (int j = 0; j < ghmodel_in.Count; ++j)
            {
                // The model is cloned so that building the FE model does not change the upstream
                // input.
                Model quadaria_model = ghmodel_in[j].Value.Clone();
                // Builds or refreshes febmodel, which is checked straight after.
                quadaria_model.fe2model();

                // Any model without member forces stops the whole solve before SetDataList.
                // Energies already gathered for earlier models are dropped too.
                if (quadaria_model.febmodel == null || !quadaria_model.febmodel.memberForcesReady())
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,
                        "There are no calculated results available. Did you forget to calculate the model?");
                    return;
                }

                // Path layout is input path/model/load case. Each branch holds two values per
                // element: axial energy, then bending energy.
                GH_Path p_j = A.AppendElement(j);
                for (int zz = 0; zz < quadaria_model.lcCombinationCollection.NumberOfLoadCases; ++zz)
                {
                    GH_Path p_zz = p_j.AppendElement(zz);
                    // The visitor takes the FE state for load case zz. Energies are therefore in
                    // model units, with no unit conversion applied here.
                    var energyVisior = new feb.EnergyVisitor(quadaria_model.febmodel, quadaria_model.febmodel.state(zz), zz);
                    energyVisior.visit(quadaria_model.febmodel);
                    for (int i = 0; i < quadaria_model.elems.Count; ++i)
                    {
                        var element = quadaria_model.elems[i];
                        // Inactive elements and elements without an FE counterpart (fe_id < 0) get
                        // two zeros. This keeps element i at positions 2i and 2i+1 in every
                        // branch.
                        if (element.IsActive && element.fe_id >= 0)
                        {
                            // axial deformation energy
                            double axialEnergy = energyVisior.axialEnergy(element.fe_id);
                            energy_out.Add(axialEnergy, p_zz);
                            // bending deformation energy
                            double bendingEnergy = energyVisior.bendingEnergy(element.fe_id); 
                            energy_out.Add(bendingEnergy, p_zz);
                        }
                        else
                        {
                            energy_out.Add(0, p_zz);
                            energy_out.Add(0, p_zz);
                        }
                    }
                }
                // output data
                GH_Model model_out = new GH_Model(quadaria_model);
                ghmodel_out.Add(model_out);
            }
            DA.SetDataList(0, ghmodel_out);
            DA.SetDataTree(1, energy_out);
        }
    }
}
