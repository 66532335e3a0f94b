using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Grasshopper;
using Grasshopper.Kernel;
using Quadaria.Models;
using Rhino.Geometry;
using Quadaria.Utilities;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.GUI;

namespace Quadaria.Results.Deprecated
{
    /// <summary>
    /// This component allows to retrieve displacements of model elements
    /// </summary>
    public class Component_BeamDisp_GUI_0_OBSOLETE : GH_Component
    {

        /// <summary>
        /// Public constructor
        /// </summary>
        public Component_BeamDisp_GUI_0_OBSOLETE()
          : base("Beam Displacements (quadaria)", "BeamDisp",
              "Returns displacements along beams: translations/rotations in global x-, y-, and z-direction; rotations about global x-, y- and z-axis.",
              "Quadaria", "Results")
        {
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // unitB is the label of the display length unit. It appears in the input names and
            // descriptions.
            UnitsConversionFactory convFactory = UnitsConversionFactories.Conv();
            UnitConversion conv_results = convFactory.m();
            //---------
            pManager.AddParameter(new Param_Model(), "Analyzed model", "Model", "Model with calculated displacements", GH_ParamAccess.item);

            pManager.AddNumberParameter("Maximum distance " + conv_results.unitB + " between results", "maxL",
                                        "Maximum distance " + conv_results.unitB + " between results.",
                                        GH_ParamAccess.item, default_results_dist);

            Params.Input[1].Optional = true;
            // The name and description say that a supplied maxL can overrule this count.
            pManager.AddIntegerParameter("Number of results per element", "NRes", "Number of results per element. Can be overruled when providing a value for maxL."
                                        , GH_ParamAccess.item, default_results_n);
            Params.Input[2].Optional = true;
        }


        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            UnitsConversionFactory convFactory = UnitsConversionFactories.Conv();
            UnitConversion conv_results = convFactory.m();
            //---------
            pManager.RegisterParam(new Param_Model(), "Analyzed model", "Model", "Model with calculated displacements");
            pManager.Register_VectorParam("Translations", "Trans", "Translations (t) in global x-, y-, and z-direction " + conv_results.unitB + ". For all load-cases and elements. Path-structure: Loadcase/Element/{tx, ty, tz}.");
            pManager.Register_VectorParam("Rotations", "Rot", "Rotations (r) about global x-, y-, and z-direction [rad]. For all load-cases and elements. Path-structure: Loadcase/Element/{rx, ry, rz}.");
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">
        /// The DA object is used to retrieve from inputs and store in outputs.
        /// </param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // retrieve optional inputs
            UnitsConversionFactory convFactory = UnitsConversionFactories.Conv();
            UnitConversion conv_results = convFactory.m();
            double maxL = default_results_dist;
            DA.GetData(1, ref maxL);
            // maxL is entered in the display length unit, and the solver receives it in base
            // units. Translations are converted back with toUnit further down.
            maxL = conv_results.toBase(maxL);
            int nRes = default_results_n;
            // If an optional input is empty, GetData fails and the static default stays in place.
            DA.GetData(2, ref nRes);
            // retrieve mandatory inputs
            Quadaria.Models.GH_Model gH_Model = null;
            DA.GetData(0, ref gH_Model);
            // A missing model ends the solve without a message, and all outputs stay empty.
            if (gH_Model == null) return;
            //---
            List<string> caseIds = new List<string>();
            caseIds.Add("");
            int caseCompositionId = -1;
            List<List<List<Vector3d>>> translationsUnit;
            List<List<List<Vector3d>>> rotations;
            // call the solver
            Component_BeamDisp.solve(gH_Model.Value, caseIds, caseCompositionId, maxL, nRes, out translationsUnit, out rotations);
            // check solver results
            if (translationsUnit.Count == 0)
            {
                // An empty outer list means the model carries no results. This is reported per
                // iteration, using DA.Iteration as the model index.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "There are no calculated results available for model " + DA.Iteration + ". Did you forget to calculate the model?");
                return;
            }
            // extract the resulting tree structure from the endless nested lists
            DataTree<GH_Vector> translationsData = new DataTree<GH_Vector>();
            DataTree<GH_Vector> rotationsData = new DataTree<GH_Vector>();
            // Output paths are the model's input path plus the load case and element indices. For
            // example, a model at {0} yields {0;2;5} for load case 2, element 5.
            GH_Path treePath = DA.ParameterTargetPath(0);
            for (int iLoadCase = 0; iLoadCase < translationsUnit.Count; iLoadCase++)
            {
                GH_Path loadCasePath = treePath.AppendElement(iLoadCase);
                // rotations is indexed with the bounds of translationsUnit, so both lists must
                // share the same load-case/element nesting.
                for (int iElem = 0; iElem < translationsUnit[iLoadCase].Count; iElem++)
                {
                    GH_Path elemPath = loadCasePath.AppendElement(iElem);

                    foreach (Vector3d dispVec in translationsUnit[iLoadCase][iElem])
                    {
                        // Only translations are converted to the display unit. Rotations stay in
                        // radians.
                        translationsData.Add(new GH_Vector(conv_results.toUnit(dispVec)), elemPath);
                    }
                    foreach (Vector3d dispVec in rotations[iLoadCase][iElem])
                    {
                        rotationsData.Add(new GH_Vector(dispVec), elemPath);
                    }
                }
            }
            // set the output
            DA.SetData(0, gH_Model);
            DA.SetDataTree(1, translationsData);
            // Output 0 passes the incoming model through unchanged. Both trees share the same path
            // layout.
            DA.SetDataTree(2, rotationsData);
        }

        /// <summary>
        /// A unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("{3896126F-DDBC-4A5D-A790-C1ACF81AE0A2}"); }
        }

        public override GH_Exposure Exposure
        {
            // this component is obsolete and should not clutter the ribbon
            get { return GH_Exposure.hidden | GH_Exposure.obscured; }
        }

        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.QuadariaIcon_BeamDisplacements;
            }
        }

        // all default values of optional parameters are defined here
        static double default_results_dist = -1.0;
        static int default_results_n = 2;
    }
}
