/*
 * Deprecated component that reports, for each input model, the axial force and the resultant
 * bending moment of every element in every load case. Each model is cloned and fe2model is called
 * on the clone before its febmodel is checked for member-force results. Values go into one data
 * tree whose paths are the input target path, then model index, load case and element index.
 * Active elements with an FE id get two values in their branch, N first and then the larger end
 * moment; other elements get a single 0. If any model lacks results, the whole solve stops with an
 * error and neither output is set.
 */
using System;
using System.Collections.Generic;

using Grasshopper;
using Grasshopper.Kernel;
using Quadaria.Models;
using Rhino.Geometry;
using feb;
using Grasshopper.Kernel.Data;


namespace Quadaria.Results.Deprecated
{
    public class SectionForce_0_OBSOLETE : GH_Component
    {
        public SectionForce_0_OBSOLETE()
          : base("Section Forces Deprecated!", "S-Force Depr!", "Calculate section forces for all elements of the model", "Quadaria", "ZZZ-Deprecated")
        { }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Models.Param_Model(), "Model", "Model", "input model for which to determine section forces.", GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Models.Param_Model(), "model with displacements", "Model", "Model with displacements calculated");
            pManager.Register_DoubleParam("Section-forces", "S-Force", "Axial forces N [kN] and resultant Moment M [kNm] of all elements of all load-cases. \nN: Compressive forces < 0; tensile forces > 0. \nM: the resultant value of the in-cross-section moments My and Mz \nM and N are calculated at element end-points. For N the one which is the larger by absolute value is returned.");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Raised on every solve so users see the component is outdated, even though it still
            // produces results.
            AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "For this component a newer version is available. Please use that. Outdated Quadaria-components may show strange behavior.");

            var gh_models = new List<GH_Model>();
            // GetDataList returns false when no model arrives; then nothing is computed and no
            // output is set.
            if (DA.GetDataList(0, gh_models))
            {
                // for section force output
                var tmpSForces_res = new DataTree<double>();
                var ghModels = new List<GH_Model>();
                // Branches start from the input's target path, so the output tree follows the
                // structure of the incoming data.
                GH_Path tp = DA.ParameterTargetPath(0);

                // iterate through gh_models
                for (var k = 0; k < gh_models.Count; k++)
                {
                    // copy Model object
                    var m = (Model)gh_models[k].Value.Clone();
                    // fe2model has to run before the check below, because that check reads
                    // m.febmodel.
                    m.fe2model();
                    if (m.febmodel == null || !m.febmodel.memberForcesReady())
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "There are no calculated results available. Did you forget to calculate the model?");
                        // Returning here also discards the results of models already processed in
                        // earlier loop passes.
                        return;
                    }
                    GH_Path p0 = tp.AppendElement(k);

                    // iterate through load cases
                    for (var lc = 0; lc < m.numLC; lc++)
                    {
                        GH_Path p1 = p0.AppendElement(lc);
                        // iterate through elements
                        for (var i = 0; i < m.elems.Count; i++)
                        {
                            GH_Path stpath = p1.AppendElement(i);
                            // The branch is created for every element, active or not, so element
                            // indices stay aligned with branch indices.
                            tmpSForces_res.EnsurePath(stpath);
                            var elem_ = m.elems[i];
                            // Inactive elements and elements with a negative fe_id have no FE
                            // counterpart to query.
                            if (elem_.is_active && elem_.fe_id >= 0)
                            {
                                // calculate axial forces N [kN]; tensile forces are positive
                                var tmpNla_ = m.febmodel.element(elem_.fe_id).axialNormalForce(lc);
                                tmpSForces_res.Add(tmpNla_, stpath);


                                // The force states with second argument 0 and 1 are combined
                                // below; per the output description, these are the element end
                                // points.
                                VectReal force = m.febmodel.element(elem_.fe_id).SWIG_localForceState(lc, 0);
                                // Components 4 and 5 are combined into a resultant, e.g. 3 and 4
                                // give sqrt(9+16) = 5.
                                double maxMoment0 = Math.Sqrt(force[4] * force[4] + force[5] * force[5]);
                                force = m.febmodel.element(elem_.fe_id).SWIG_localForceState(lc, 1);
                                double maxMoment1 = Math.Sqrt(force[4] * force[4] + force[5] * force[5]);

                                // Keeps the larger of the two resultants, e.g. 5 and 2 give 5;
                                // when they are equal, the value for argument 1 is taken.
                                var result = Math.Abs(maxMoment0) > Math.Abs(maxMoment1) ? maxMoment0 : maxMoment1;
                                tmpSForces_res.Add(result, stpath);
                            }
                            else // non-active elements
                            {
                                // The placeholder is a single 0, so such branches hold one value
                                // instead of two.
                                tmpSForces_res.Add(0, stpath);
                            }
                        }
                    }
                    var wuwf = new Quadaria.Models.GH_Model(m);
                    ghModels.Add(wuwf);
                }


                // finally set data lists
                DA.SetDataList(0, ghModels);
                // Both outputs are set only after every model has been processed.
                DA.SetDataTree(1, tmpSForces_res);
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("{6B5E480B-A09A-447F-9216-8CD9D4580BA0}"); }
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override System.Drawing.Bitmap Internal_Icon_24x24
        {
            get { return Properties.Resources.sectionForces; }
        }
    }

}
