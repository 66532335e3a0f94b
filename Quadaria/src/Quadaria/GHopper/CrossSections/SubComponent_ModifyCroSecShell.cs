/*
 * Adds the shell branch of the cross-section modifier. Its unit declares an optional material list
 * and an optional height list. SolveInstance copies the incoming shell section and overwrites
 * name, family, element ids, colour, materials and heights wherever an input supplies data. A
 * missing section is replaced by a CroSec_ShellModifier, and any value that is not a CroSec_Shell
 * passes to output 0 unchanged.
 */
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Properties;
using Quadaria.Utilities;
using static Quadaria.Properties.Resources;

namespace Quadaria.GHopper.CrossSections
{
    public class SubComponent_ModifyCroSecShell : SubComponent
    {
        public SubComponent_ModifyCroSecShell(IGH_Component component) : base(component) { }
        public override string name() => "Shell";
        public override string display_name() => _Shell;
        /// <summary>
        /// Only two unit inputs are added: the material list at index 0, which is kept out of every
        /// menu, and the height list at index 1, which is placed in the collapsed Geometry menu.
        /// </summary>
        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            var conv = UnitsConversionFactory.Conv();
            var U1 = conv.cm();

            var unit = new EvaluationUnit(
                name: name(),
                display_name: display_name(),
                description: _ModifiesThePropertiesOfAGivenShellCrossSectionOnTheFlyIfNoCrossSectionIsGivenItModifiesCrossSections,
                key: null
            ) {Icon = Resources.ModifyShellCrossSection};

            mngr.RegisterUnit(unit);

            unit.RegisterInputParam(
                new Param_FemMaterial(),
                _Materials,
                "Mats",
                _MaterialsUsedForTheCrossSectionOverrulesTheMaterialDefinitionsSuppliedAtTheAssemble_minus_ComponentI, 
                GH_ParamAccess.list);
            unit.Inputs[0].Parameter.Optional = true;
            
            unit.RegisterInputParam(
                new Param_Number(),
                string.Format(_Heights0, U1.unitB),
                _Heights,
                string.Format(_ListOfHeights0OfTheCross_minus_SectionIf0TheItemsInTheListActOnTheCorrespondingFacesOfTheMeshTheLast, U1.unitB),
                GH_ParamAccess.list);
            unit.Inputs[1].Parameter.Optional = true;

            var menu_geometry = new GH_ExtendableMenu(0, "menu_geometry") {Name = "Geometry" };
            menu_geometry.Collapse();
            unit.AddMenu(menu_geometry);

            menu_geometry.RegisterInputPlug(unit.Inputs[1]);
        }

        /// <summary>
        /// Reads positions 0 section, 1 name, 2 family, 3 element ids, 4 colour, 5 materials and 6
        /// heights. These are literal indices rather than a running counter, so inserting an input
        /// means renumbering each later read.
        /// </summary>
        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = string.Empty;
            level = GH_RuntimeMessageLevel.Warning;

            var conv = UnitsConversionFactory.Conv();
            var U1 = conv.cm();

            GH_CrossSection ghcroInput = null;
            if (!DA.GetData(0, ref ghcroInput))
            {
                ghcroInput = new GH_CrossSection(new CroSec_ShellModifier());
            }

            if (!(ghcroInput.Value is CroSec_Shell mcro))
            {
                DA.SetData(0, ghcroInput);
                return;
            }

            // All edits go to the clone, so the incoming section object keeps its values.
            mcro = (CroSec_Shell)mcro.Clone();

            GH_String ghstr = null;
            if (DA.GetData(1, ref ghstr))
            {
                mcro.name = ghstr.Value;
            }

            if (DA.GetData(2, ref ghstr))
            {
                mcro.family = ghstr.Value;
            }

            //set element IDs
            var ids = new List<GH_String>();
            // The copy's ids are replaced by the supplied strings in list order only when
            // GetDataList succeeds. Otherwise the existing ids remain.
            if (DA.GetDataList(3, ids))
            {
                mcro.cloneElemIds();
                mcro.clearElemIds();
                foreach (var _ in ids)
                {
                    mcro.AddElemId(_.Value);
                }
            }

            //set colour
            var col = new GH_Colour();
            if (DA.GetData(4, ref col))
            {
                mcro.color = col.Value;
            }

            //set materials
            var ghmats = new List<GH_FemMaterial>();
            // The materials arrive as a list and are unwrapped with FromGH.Values, and setMaterial
            // receives the whole list in one call.
            if (DA.GetDataList(5, ghmats))
            {
                mcro.setMaterial(FromGH.Values(ghmats));
            }

            //set Heights
            var ghnums = new List<GH_Number>();
            if (DA.GetDataList(6, ghnums))
            {
                // The whole height list is converted from the display length unit to base units in
                // one call, then handed to modifyHeights with its order kept.
                mcro.modifyHeights(U1.toBase(FromGH.Values(ghnums)));
            }

            DA.SetData(0, new GH_CrossSection(mcro));
        }
    }
}
