/*
 * Holds one evaluation unit of a switcher component: its name, display name, description and icon,
 * and the plugs and menus it adds. The register methods name a parameter and wrap it in an
 * ExtendedPlug tied to this unit. GH_SwitcherComponent.SwitchUnit adds those plugs' parameters to
 * the component when this unit becomes active and removes them when another unit does. The
 * switcher also walks these menus when it writes and reads its control values.
 */
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

namespace Quadaria.GHopper.Utilities.UIWidgets
{
    /// <summary>
    /// One way a switcher component evaluates: the inputs and outputs it adds after the
    /// component's own, and its menus.
    /// </summary>
    public class EvaluationUnit
    {
        public EvaluationUnit(string name, string display_name, string description = null, Bitmap icon = null,
            string key = null, string subSubCategory = null)
        {
            Name = name;
            DisplayName = display_name;
            Description = description;
            Icon = icon;
        }

        public string Name { get; set; }

        public string DisplayName { get; set; }

        public string Description { get; set; }

        public Bitmap Icon { get; set; }

        public List<ExtendedPlug> Inputs { get; } = new List<ExtendedPlug>();

        public List<ExtendedPlug> Outputs { get; } = new List<ExtendedPlug>();

        public List<GH_ExtendableMenu> Menus { get; } = new List<GH_ExtendableMenu>();

        /// <summary>
        /// A default value becomes the parameter's persistent data.
        /// </summary>
        public void RegisterInputParam(IGH_Param param, string name, string nickName, string description,
            GH_ParamAccess access = GH_ParamAccess.item, IGH_Goo defaultValue = null)
        {
            param.Name = name;
            param.NickName = nickName;
            param.Description = description;
            param.Access = access;
            // The default goes in through the parameter's public SetPersistentData(object[]),
            // found by reflection, as an array of one value. With no default, or a parameter that
            // is not persistent, nothing is set here.
            if (defaultValue != null && param is IGH_PersistentParam)
                param.GetType().GetMethod("SetPersistentData", new[] { typeof(object[]) })
                    .Invoke(param, new object[] { new object[] { defaultValue } });
            Inputs.Add(new ExtendedPlug(param) { Unit = this });
        }

        public void RegisterOutputParam(IGH_Param param, string name, string nickName, string description)
        {
            param.Name = name;
            param.NickName = nickName;
            param.Description = description;
            Outputs.Add(new ExtendedPlug(param) { Unit = this });
        }

        public void AddMenu(GH_ExtendableMenu menu)
        {
            Menus.Add(menu);
        }
    }
}
