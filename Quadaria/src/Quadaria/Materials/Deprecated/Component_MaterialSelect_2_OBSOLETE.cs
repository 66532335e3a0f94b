/*
 * Legacy Grasshopper component that picks materials by name from a supplied list of FemMaterial
 * objects and outputs clones of the matches. Each run first posts a warning that points to a newer
 * component. It then cleans each requested name with StringUtil and compares it case-insensitively
 * with the repository names. A name with no match produces no output item, so the result can be
 * shorter than the name list. test_SolveInstance lets the protected solve step be called directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.Utilities;
using Quadaria.GHopper.Materials;

namespace Quadaria.Materials.Deprecated
{
    /// <summary>
    /// Select a material from a list of known materials
    /// </summary>
    public class Component_MaterialSelect_2_OBSOLETE : GH_Component
    {
        public Component_MaterialSelect_2_OBSOLETE()
            : base("Material Selection depricated! (quadaria)", "MatSelect", 
            "Lets you select material properties from a list of materials.", 
            "Quadaria", "Material")
        { }

        protected override void RegisterInputParams
            ( GH_Component.GH_InputParamManager pManager )
        {
            pManager.AddTextParameter("Name of material", "Name", 
                "type of material to select (e.g. 'S235 # Steel'). Material names are case-sensitive. Everything that comes after '#' is comment", 
                GH_ParamAccess.list, 
                "S235");
            Params.Input[0].Optional = true;
            pManager.AddParameter(
                new Param_FemMaterial(),
                "Material", "Mat", "Input list of materials to select from",
                GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams
            ( GH_Component.GH_OutputParamManager pManager )
        {
            pManager.RegisterParam(
            new Param_FemMaterial(),
            "Material", "Mat", "Material properties");
        }

        public void test_SolveInstance( IGH_DataAccess DA)
        {
            this.SolveInstance(DA);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            AddRuntimeMessage(
                GH_RuntimeMessageLevel.Warning,
                "For this component a newer version is available. Please use that. Outdated Quadaria-components may show strange behavior.");

            List<GH_String> names = new List<GH_String>();
            List<GH_FemMaterial> repos = new List<GH_FemMaterial>();
            DataTree<GH_FemMaterial> grepos = new DataTree<GH_FemMaterial>();

            // If the name input gives nothing, S235 is used as the only requested name.
            if (!DA.GetDataList(0, names))
            {
                names.Add(new GH_String("S235"));
            }
            int quant = names.Count;

            // Without a material list there is nothing to search, so no output is set.
            if (!(DA.GetDataList(1, repos)))
                return;

            FemMaterial femMat = null;

            for (int i = 0; i < quant; i++)
            {
                string material_name = names[i].Value;
                // The name goes through RemoveComments and LineTrim before comparison. Per the
                // input description, text after '#' counts as comment.
                material_name = StringUtil.LineTrim(StringUtil.RemoveComments(material_name));
                femMat = null;

                // Both sides are lower-cased before comparison. The loop does not stop at the
                // first match, so when several entries share a name, the clone of the last one is
                // kept.
                foreach (GH_FemMaterial grb in repos)
                {
                    if (grb.Value.name.ToLower() == material_name.ToLower())
                    {
                        femMat = (FemMaterial)grb.Value.Clone();
                    }
                }
                if (femMat != null)
                {
                    grepos.Add(new GH_FemMaterial(femMat));
                }
            }

            DA.SetDataTree(0, grepos);
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("{AE92260C-29AF-47C6-A92C-EDE676C8B0C4}"); }
        }

        public override GH_Exposure Exposure
        {
            // Hidden exposure keeps this outdated component off the toolbar, while definitions
            // that already use it still load it.
            get { return GH_Exposure.hidden; }
        }

        protected override Bitmap Internal_Icon_24x24
        {
            get { return Properties.Resources.MaterialSelection; }
        }
    }
}
