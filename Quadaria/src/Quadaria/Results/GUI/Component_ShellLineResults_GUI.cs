/*
 * Grasshopper component that takes an analyzed model, passes it on, and lets the user switch among
 * four kinds of line results on shells. RegisterEvaluationUnits creates the sub-components and has
 * each register its own evaluation units. SolveInstance then hands the work to the sub-component
 * whose name matches the selected unit and turns any warning it returns into a runtime message.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

using Grasshopper;
using Grasshopper.Kernel;
using Rhino.Geometry;

using Quadaria.Models;
using Quadaria.Utilities;
using Quadaria.Results;
using Quadaria.Utilities.UIWidgets;
using Quadaria.Properties;

// This file defines the types involved in the Grasshopper component
// displaying lines on shells representing force-flow, principal moments,
// principal stresses, and iso-lines.

namespace Quadaria.Results.GUI
{
    public class Component_ShellLineResults_GUI : GH_SwitcherComponent
    {
        /// <summary>
        /// Filled only in RegisterEvaluationUnits; the order of the list decides the default unit.
        /// </summary>
        List<SubComponent> subcomponents_ = new List<SubComponent> ();

        public Component_ShellLineResults_GUI ()
          : base( "Line Results on Shells (quadaria)", 
                  "ShellLineResults",
                  "Returns results as lines painted on the shell mesh. The considered loadcase is that set at the nearest upstream ModelView-component.",
                  "Quadaria", 
                  "Results") 
        { }

        public override  string UnitMenuName { get { return "Type of Result:"; } }

        /// <summary>
        /// Reads the first sub-component (force-flow lines), so it relies on
        /// RegisterEvaluationUnits having filled the list.
        /// </summary>
        protected override string DefaultEvaluationUnit { get { return subcomponents_[0].name (); } }

        protected override void RegisterInputParams (GH_InputParamManager pManager) {
            pManager.AddParameter (new Param_Model (), "Analyzed model", "Model", 
                                   "Model with calculated displacements", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams (GH_OutputParamManager pManager) {
            pManager.RegisterParam (new Param_Model (), "Analyzed model", "Model", "Analyzed model");
        }

        protected override void RegisterEvaluationUnits (EvaluationUnitManager mngr) {
            subcomponents_.Add (new SubComponent_ForceFlowLines ());
            // The iso-line sub-component is the only one given the owning component.
            subcomponents_.Add (new SubComponent_IsoLines (this));
            subcomponents_.Add (new SubComponent_PrincipalMomentLines ());
            subcomponents_.Add (new SubComponent_PrincipalStressLines ());

            foreach (SubComponent subcomp in subcomponents_) {
                subcomp.registerEvaluationUnits (mngr);
            }
        }

        protected override void OnComponentLoaded () {
            base.OnComponentLoaded ();
            // Each sub-component gets the load notification after the base class has handled it.
            foreach (SubComponent subcomp in subcomponents_) {
                subcomp.OnComponentLoaded ();
            }
        }

        protected override void SolveInstance (IGH_DataAccess DA, EvaluationUnit unit) {
            // With no selected unit, the call returns without setting any output.
            if (unit == null) return;
            
            foreach (SubComponent subcomp in subcomponents_) {
                if (unit.Name.Equals (subcomp.name ())) {
                    string warning;
                    GH_RuntimeMessageLevel warningLevel;
                    subcomp.SolveInstance (DA, out warning, out warningLevel);
                    // An empty string means the sub-component had nothing to report.
                    if (warning != "") {
                        AddRuntimeMessage (warningLevel, warning + " May cause errors in exported models.");
                    }
                    return;
                }
            }
            // Reached only when the selected unit's name matches no sub-component.
            throw new Exception ("Invalid sub-component");
        }

        /// <summary>
        /// Grasshopper identifies the component in saved definitions by this GUID, so it must stay
        /// unchanged.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid ("098A9CE9-433B-49D1-A328-3731078448D5"); } }

        public override GH_Exposure Exposure { get { return GH_Exposure.tertiary; } }

        protected override System.Drawing.Bitmap Icon { get { return Resources.QuadariaIcon_ShellForceFlowLines; } }
    }
}
