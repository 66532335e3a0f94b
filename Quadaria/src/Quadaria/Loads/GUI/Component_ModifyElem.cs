/*
 * A Grasshopper switcher component for modifying elements. It offers two sub-components, one for
 * beams and one for shells, and each registers its own evaluation unit. On solving, the
 * sub-component whose name equals the selected unit's name does the work. A non-empty message it
 * returns is reported as a runtime message at the level it gives.
 */
namespace Quadaria.Loads.GUI
{
    using Grasshopper.Kernel;
    using Quadaria.Elements;
    using Quadaria.Elements.GUI;
    using Quadaria.Utilities.UIWidgets;
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    public class Component_ModifyElem : GH_SwitcherComponent
    {
        /// <summary>
        /// Filled by RegisterEvaluationUnits. Its order matters, because entry 0 supplies the
        /// default unit.
        /// </summary>
        private List<SubComponent> subcomponents_ = new List<SubComponent>();

        public Component_ModifyElem() : base("Modify Element (quadaria)", "ModifyElem", "Modifies all types of elements or creates element modifiers that do this when the model is assembled.", "Quadaria", "Model")
        {
            // Starts the component with its viewport preview switched off.
            base.Hidden = true;
        }

        protected override void OnComponentLoaded()
        {
            base.OnComponentLoaded();
            // Sub-components get the load event after the base component has handled it.
            foreach (SubComponent component in this.subcomponents_)
            {
                component.OnComponentLoaded();
            }
        }

        protected override void RegisterEvaluationUnits(EvaluationUnitManager mngr)
        {
            this.subcomponents_.Add(new SubComponent_ModifyBeam());
            this.subcomponents_.Add(new SubComponent_ModifyShell());
            foreach (SubComponent component in this.subcomponents_)
            {
                component.registerEvaluationUnits(mngr);
            }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Element(), "Element", "Elem", "Modified element or element-modifier.");
        }

        protected override void SolveInstance(IGH_DataAccess DA, Quadaria.Utilities.UIWidgets.EvaluationUnit unit)
        {
            // With no unit selected, nothing is solved and no output is set.
            if (unit != null)
            {
                foreach (SubComponent component in this.subcomponents_)
                {
                    // The first sub-component whose name equals the unit name handles the call. If
                    // none matches, an exception is thrown.
                    if (unit.Name.Equals(component.name()))
                    {
                        string message;
                        GH_RuntimeMessageLevel level;
                        component.SolveInstance(DA, out message, out level);
                        // An empty message means there is nothing to report.
                        if (message != "")
                        {
                            base.AddRuntimeMessage(level, message + " May cause errors in exported models.");
                        }
                        return;
                    }
                }
                throw new Exception("Invalid sub-component");
            }
        }

        public override Guid ComponentGuid
        {
            get
            {
                return new Guid("{96CED74A-B75D-413D-AD83-013B86F0B28C}");
            }
        }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.secondary;
            }
        }

        protected override Bitmap Icon
        {
            get
            {
                return Quadaria.Properties.Resources.Modify_Beam;
            }
        }

        public override string UnitMenuName
        {
            get
            {
                return "Element Type:";
            }
        }

        protected override string DefaultEvaluationUnit
        {
            get
            {
                // The beam sub-component, added first, is the default unit.
                return this.subcomponents_[0].name();
            }
        }
    }
}
