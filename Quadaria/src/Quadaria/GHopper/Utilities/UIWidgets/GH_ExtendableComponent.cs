using System;
using System.Collections.Generic;
using System.Linq;
using GH_IO.Serialization;
using Grasshopper.Kernel;

namespace Quadaria.GHopper.Utilities.UIWidgets
{
    /// <summary>
    /// A component with menus of controls (built in Setup) whose values its solution reads, and,
    /// when it holds a BaseWorker, a solution run by a copy of that worker. The controls' values
    /// are stored with the component, each under its kind and position, and restored before
    /// OnComponentLoaded.
    /// </summary>
    public abstract class GH_ExtendableComponent : GH_Component
    {
        protected internal GH_ExtendableComponent(
            string sName,
            string sAbbreviation,
            string sDescription,
            string sCategory,
            string sSubCategory) : base(sName, sAbbreviation, sDescription, sCategory, sSubCategory) { }

        protected virtual bool IsAsyncCapable
        {
            get { return false; }
        }

        public virtual WorkerInstance BaseWorker { get; protected set; }

        /// <summary>
        /// The workers that finished since the last solution started.
        /// </summary>
        public List<WorkerInstance> DoneWorkers { get; } = new List<WorkerInstance>();

        public override void CreateAttributes()
        {
            var attr = new GH_ExtendableComponentAttributes(this);
            Attributes = attr;
            Setup(attr);
        }

        /// <summary>
        /// Adds the component's menus to its attributes.
        /// </summary>
        protected virtual void Setup(GH_ExtendableComponentAttributes attr) { }

        /// <summary>
        /// Called once the controls' values were read from a file.
        /// </summary>
        protected virtual void OnComponentLoaded() { }

        protected virtual void OnComponentReset(GH_ExtendableComponentAttributes attr) { }

        /// <summary>
        /// Every control of the component, in the order of its menus.
        /// </summary>
        protected virtual IEnumerable<MenuControl> MenuControls()
        {
            var attr = Attributes as GH_ExtendableComponentAttributes;
            return attr == null ? Enumerable.Empty<MenuControl>() : attr.Menus.SelectMany(Flatten);
        }

        protected static IEnumerable<MenuControl> Flatten(MenuControl control)
        {
            yield return control;
            var children = (control as GH_ExtendableMenu)?.Controls ?? (control as MenuPanel)?.Controls;
            if (children != null)
                foreach (var child in children.SelectMany(Flatten))
                    yield return child;
            if (control is MenuRadioButtonGroup group)
                foreach (var button in group.Buttons)
                    yield return button;
        }

        protected void clearTheDoneworkers()
        {
            DoneWorkers.Clear();
        }

        protected override void BeforeSolveInstance()
        {
            base.BeforeSolveInstance();
            clearTheDoneworkers();
        }

        /// <summary>
        /// Runs a copy of BaseWorker on this iteration's data: it reads the inputs, does its work,
        /// and its messages and outputs go to the component.
        /// </summary>
        protected void AsyncSolveInstance(IGH_DataAccess DA)
        {
            if (BaseWorker == null)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "No worker for this component.");
                return;
            }
            var worker = BaseWorker.Duplicate();
            worker.Id = $"Worker{DA.Iteration}";
            worker.GetData(DA, Params);
            worker.DoWork((id, progress) => { }, done => DoneWorkers.Add(done));
            foreach (var message in worker.Messages)
                AddRuntimeMessage(
                    message.Item1 == WorkerInstance.MessageLevel.Error ? GH_RuntimeMessageLevel.Error
                    : message.Item1 == WorkerInstance.MessageLevel.Warning ? GH_RuntimeMessageLevel.Warning
                    : GH_RuntimeMessageLevel.Remark,
                    message.Item2);
            worker.SetData(DA);
        }

        public override bool Write(GH_IWriter writer)
        {
            int i = 0;
            foreach (var control in MenuControls())
            {
                string key = control.GetType().Name + i++;
                switch (control)
                {
                    case MenuCheckBox checkBox: writer.SetBoolean(key, checkBox.Active); break;
                    case MenuRadioButton button: writer.SetBoolean(key, button.Active); break;
                    case MenuSlider slider: writer.SetDouble(key, slider.Value); break;
                    case MenuDropDown dropDown: writer.SetInt32(key, dropDown.Value); break;
                    case GH_ExtendableMenu menu: writer.SetBoolean(key, menu.Expanded); break;
                }
            }
            return base.Write(writer);
        }

        public override bool Read(GH_IReader reader)
        {
            var result = base.Read(reader);
            int i = 0;
            foreach (var control in MenuControls())
            {
                string key = control.GetType().Name + i++;
                if (!reader.ItemExists(key))
                    continue;
                switch (control)
                {
                    case MenuCheckBox checkBox: checkBox.Active = reader.GetBoolean(key); break;
                    case MenuRadioButton button: button.Active = reader.GetBoolean(key); break;
                    case MenuSlider slider: slider.Value = reader.GetDouble(key); break;
                    case MenuDropDown dropDown: dropDown.Value = reader.GetInt32(key); break;
                    case GH_ExtendableMenu menu: menu.Expanded = reader.GetBoolean(key); break;
                }
            }
            OnComponentLoaded();
            return result;
        }
    }
}
