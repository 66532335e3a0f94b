using System;
using System.Collections.Generic;
using System.Linq;

using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.Utilities;
using Quadaria.Elements;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Utilities;

namespace Quadaria.Materials.Deprecated
{
    /// <summary>
    /// Selects materials by name or regular expression from a list of materials.
    /// </summary>
    public class Component_MaterialSelect_3_OBSOLETE : GH_Component
    {
        /// <summary>
        /// The empty identifier is used when no element ids are supplied.
        /// </summary>
        static string default_beamId = "";

        /// <summary>
        /// Initializes a new instance of the Component_MaterialSelect_3_OBSOLETE class.
        /// </summary>
        public Component_MaterialSelect_3_OBSOLETE()
            : base("Material Selection depricated! (quadaria)", // name
                   "MatSelect",  // nickname
                   "Lets you select a materials by name or regular expression from a list of materials.",
                   "Quadaria",  // rubric
                   "Material")  // detail
        { }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter(
                "ElemIds", "ElemIds",
                "Identifier of element to attach the material to",
                GH_ParamAccess.list,
                default_beamId);

            // A generic parameter, because it accepts either an integer index or a name string.
            pManager.AddGenericParameter(
                "Name or list index of material", "Name|Ind",
                "Name of material to select (e.g. 'S235 # Steel') or index of cross section in list. Material names are converted to lower case. Everything that comes after '#' is a comment",
                GH_ParamAccess.item);

            pManager.AddParameter(
                new Param_FemMaterial(), "Materials", "Mat",
                "Input list of materials to select from",
                GH_ParamAccess.list);
            // Without a material list, the default material table is read instead.
            Params.Input[2].Optional = true;
        }


        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_FemMaterial(), "Material", "Mat", "Material properties");
        }


        /// <summary>
        /// Allows to test the solution with GH_UnitTest in GH_TestSuite
        /// </summary>
        public void test_SolveInstance(IGH_DataAccess DA)
        { SolveInstance(DA); }


        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
        /// to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<GH_String> ids = new List<GH_String>();
            if (!DA.GetDataList(0, ids))
                ids.Add(new GH_String(default_beamId));

            // Falls back to "S235" when nothing is connected to Name|Ind.
            IGH_Goo goo_name_index = new GH_String("S235");
            DA.GetData(1, ref goo_name_index);

            List<GH_FemMaterial> fem_materials = new List<GH_FemMaterial>();
            if (!DA.GetDataList(2, fem_materials))
            {
                // If the default table cannot be read, the component returns without setting any
                // output.
                try { fem_materials = Default_Material_Table.Instance.gh_materials; }
                catch (System.Exception) { return; }
            }

            List<FemMaterial> new_materials = new List<FemMaterial>();

            string nam_expr = "";
            int mati = 0;

            // The integer conversion is tried before the string one, so input that converts to a
            // number is used as a list index. An index outside the list throws.
            if (GHUtils.convert(goo_name_index, ref mati))
            {
                new_materials.Add(fem_materials[mati].Value);
            }
            else if (GHUtils.convert(goo_name_index, ref nam_expr))
            {
                // Text after '#' is removed, so a name like "S235 # Steel" is compared as "S235".
                nam_expr = StringUtil.LineTrim(StringUtil.RemoveComments(nam_expr));

                if (!nam_expr.StartsWith("&"))
                {
                    // Plain names are compared case-insensitively and must match the whole name.
                    // Every material with that name is added.
                    foreach (GH_FemMaterial fmat in fem_materials)
                        if (fmat.Value.name.ToLower() == nam_expr.ToLower())
                            new_materials.Add((FemMaterial)fmat.Value.Clone());
                }
                else
                {
                    string expr = nam_expr.Substring(1, nam_expr.Length - 1);
                    System.Text.RegularExpressions.Regex rex;
                    try { rex = new System.Text.RegularExpressions.Regex(expr); }
                    catch (System.Exception e)
                    {
                        string msg = "Error in regular expression '" + expr + "':\n" + e.Message + "\n";
                        throw new Exception(msg);
                    }
                    // Regex matching here is case-sensitive and may match part of the name, so one
                    // pattern can select several materials.
                    foreach (GH_FemMaterial fmat in fem_materials)
                        if (rex.IsMatch(fmat.Value.name))
                            new_materials.Add((FemMaterial)fmat.Value.Clone());
                }
                // A name or pattern that matches nothing is an error. The index branch never
                // reaches this check.
                if (new_materials.Count == 0)
                    throw new Exception("Could not find material that matches '" + nam_expr + "'");
            }
            else
                throw new Exception("Wrong type in input-plug 'Name|Ind'");

            // A single material receives every element id.
            if (new_materials.Count == 1)
            {
                // Cloning and resetting the beam ids before adding new ones keeps recomputations
                // from adding the same ids twice.
                new_materials[0] = (FemMaterial)new_materials[0].Clone();

                // before adding new ids reset the ids of the material
                // this makes sure that ids are not doubled if kind of a "undo"
                // is performed on the materials.
                new_materials[0].cloneBeamIDs();

                foreach (GH_String gid in ids)
                    new_materials[0].AddBeamId(gid.Value);
            }
            else
            {
                // With several materials the id list is stretched to the material count and each
                // material gets the id at its own position. Example: 3 materials and ids {a} give
                // a, a, a, assuming blowUp repeats the last id.
                Utils.blowUp(ids, new_materials.Count);
                for (int i = 0; i < new_materials.Count; ++i)
                {
                    new_materials[i] = (FemMaterial)new_materials[i].Clone();
                    new_materials[i].cloneBeamIDs();
                    new_materials[i].AddBeamId(ids[i].Value);
                }
            }

            DA.SetDataList(0, ToGH.Values(new_materials));
        } // end of SolveInstance


        /// <summary>
        /// Exposure in canvas toolbar.
        /// </summary>
        public override GH_Exposure Exposure
        { get { return GH_Exposure.hidden; } }

        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        { get { return Quadaria.Properties.Resources.MaterialSelection; } }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        { get { return new Guid("{EB5FD6A2-7C04-4B66-845A-D8DF224B7164}"); } }
    }
}
