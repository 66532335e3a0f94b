/*
 * A Grasshopper component that takes a model, picks one of its load-case combinations and outputs
 * that combination's text, plus the names and non-zero factors of its load cases as data trees.
 * The combination is chosen by a text name input when one is given, or otherwise from a drop-down
 * menu. SolveInstance checks the license first, then rebuilds the drop-down from the model's
 * combination names on every run, and can narrow the output to a single load case by index. The
 * drop-down is created only in Setup, so SolveInstance relies on Setup having run before it.
 * Changing the drop-down expires the solution, which runs SolveInstance again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using feb;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Licenses;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Utilities;
using Menu = Quadaria.GHopper.Utilities.UIWidgets.GH_ExtendableMenu;
using Panel = Quadaria.GHopper.Utilities.UIWidgets.MenuPanel;
using name_ = Quadaria.GHopper.Utilities.CategoryName;
using subname_ = Quadaria.GHopper.Utilities.SubCategoryName;
using Res = Quadaria.Properties.Resources;
using Quadaria.GHopper.Utilities;
using Model = Quadaria.Models.Model;
using LoadCase = Quadaria.Loads.Combination.LoadCase;
using LoadCaseCombination = Quadaria.Loads.Combination.LoadCaseCombination;
using License = Quadaria.Licenses.License;

namespace Quadaria.GHopper.Models
{
    public class Component_LoadCaseDisassemble : GH_ExtendableComponent
    {
        /// <summary>
        /// Each item's content is a combination name and its key is its position in the list,
        /// written as text; SolveInstance reads the name at the selected index.
        /// </summary>
        private MenuDropDown _loadDrop;
        /// <summary>
        /// A negative load-case index means the whole combination is output rather than a single
        /// load case.
        /// </summary>
        private static readonly int DefaultLCInd = -1;

        /// <summary>
        /// Holds the drop-down index while a name input disables the menu, so the selection can be
        /// put back once the name input is empty again.
        /// </summary>
        private int LoadDropLastValue = DefaultLCInd;

        public Component_LoadCaseDisassemble()
            : base(Res._DisassembleLoad_minus_Case_minus_Combination_Quadaria3D_,
                  Res._DisassembleLCC, Res._DisassemblesLoad_minus_Case_minus_Combinations,
                  name_.name(), subname_.load())
        {
            Hidden = true;
        }
        public override Guid ComponentGuid => new Guid("B24BBB2F-E6F8-4FAE-9CDA-8EE3C86BFC17");
        public override GH_Exposure Exposure => GH_Exposure.secondary;
        protected override Bitmap Icon => Res.DisassembleLoadCase;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Model(),  
                Res._Model, Res._Model, 
                Res._ModelFromWhichToDisassembleLoadCaseCombinations, GH_ParamAccess.item
            );
            // Only the text before the first '/' is used as the combination name.
            pManager.AddTextParameter(Res._LoadCaseCombinationName, Res._LCCName, 
                Res._NameOfTheLoadCaseCombinationToBeDisassembledOverridesSelectionViaDropDownList, GH_ParamAccess.item, string.Empty);
            Params.Input[1].Optional = true;
            // Defaults to -1, which outputs every load case of the combination.
            pManager.AddIntegerParameter(Res._LoadCaseIndex, Res._LCInd, 
                Res._IndexOfLoadCaseWithinTheCurrentLoadCaseCombinationToBeDisplayedOverridesOtherSelectionsIf0, GH_ParamAccess.item, DefaultLCInd);
            Params.Input[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Model(), Res._Model, Res._Model, Res._ModelWhichWasUsedToDisassembleLoadCaseCombinationsFrom);
            pManager.Register_StringParam(Res._LoadCaseText, Res._LCText, Res._TextualRepresentationOfTheSelectedLoadCaseOrLoad_minus_Case_minus_Combination);
            pManager.Register_StringParam(Res._LoadCaseNames, Res._LCNames, Res._NamesOfLoad_minus_CasesThatContributeToTheSelectedLoad_minus_Case);
            pManager.Register_StringParam(Res._LoadCaseFactors, Res._LCFactors, Res._FactorsOfLoad_minus_CasesThatContributeToTheSelectedLoad_minus_Case);
        }

        protected override void SolveInstance(IGH_DataAccess da)
        {
            LicenseValidation exhausted = null;
            try
            {
                // A TypeInitializationException here is reported as the missing-library message;
                // any other exception is shown, reported and then rethrown.
                exhausted = License.getLicense("", "");
            }
            catch (TypeInitializationException)
            {
                System.Windows.Forms.MessageBox.Show(License.MissingQuadariaDllMsg);
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, License.MissingQuadariaDllMsg);
                return;
            }
            catch (Exception ex)
            {
                var msg = "Unknown Error occurred during license checking: " + ex.Message +
                          $" ({ex.GetType()}: {ex})";
                System.Windows.Forms.MessageBox.Show(msg);
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
                throw;
            }

            // A license error stops the solve by throwing its message.
            if (exhausted.error_flg()) throw new Exception(exhausted.error_msg());
            if (exhausted.supportHasExpired(3))
                LicenseUtil.ThrowLicenseNeedsUpgradeFor("Disassemble Load-Case-Combination");


            // Input

            GH_Model ghModel = null;
            Model quadariaModel = null;

            if (da.GetData(0, ref ghModel)) { quadariaModel = ghModel.Value; }

            // Without a model the method returns with no outputs set.
            if (quadariaModel == null) { return; }

            // Rebuilding the list before the name is chosen makes the selected index refer to the
            // model's current combinations.
            this.UpdateLoadCaseDropDownMenu(quadariaModel.lcActivation.LoadCaseCombinationNames);
            string loadCaseName = string.Empty;
            da.GetData(1, ref loadCaseName);

            // A non-empty name input overrides the menu: the current index is saved, then the menu
            // is disabled and emptied.
            if (loadCaseName != string.Empty)
            {
                _loadDrop.Enabled = false;
                LoadDropLastValue = _loadDrop.Value;
                _loadDrop.Clear();
                // For example, "ULS1/extra" becomes "ULS1".
                loadCaseName = loadCaseName.Split('/')[0];
            }
            else
            {
                // The drop-down was disabled by a name input on an earlier run, so it is
                // re-enabled and its saved index put back, kept within the rebuilt list.
                if (!_loadDrop.Enabled)
                {
                    _loadDrop.Enabled = true;
                    // The saved index is clamped to the list, so a saved 5 with three items gives
                    // 2 and a saved -1 gives 0; with an empty list the result is -1.
                    _loadDrop.Value = Math.Min(Math.Max(LoadDropLastValue, 0), _loadDrop.Items.Count - 1);
                }
                else
                {
                    // Keeps the saved index current while the menu is in use, so a later name
                    // input stores the latest choice.
                    LoadDropLastValue = _loadDrop.Value;
                }

                // With an empty list the name stays empty, and the combination lookup below then
                // throws.
                if (_loadDrop.Items.Count > 0) { loadCaseName = (string)_loadDrop.Items[_loadDrop.Value].content; }
            }

            int loadCaseIndex = DefaultLCInd;
            da.GetData(2, ref loadCaseIndex);
            

            // Fetching data
            if (!quadariaModel.lcActivation.TryGetLoadCaseCombination(loadCaseName, out LoadCaseCombination lcc)) throw new Exception("The load-case-combination '"+ loadCaseName + "' is not active.");
            // A negative index returns all load cases, an index past the end throws, and a valid
            // index wraps that one load case in a list so the loop below handles both cases alike.
            string lccTxt;
            IEnumerable<LoadCase> lcsToReturn;
            if (loadCaseIndex < 0)
            {
                lccTxt = lcc.ToString();
                lcsToReturn = lcc.LoadCases;
            }
            else if (loadCaseIndex >= lcc.LoadCases.Count)
            {
                throw new ArgumentOutOfRangeException("Load case index out of bounds. The load case combination '" + loadCaseName + "' has " + lcc.LoadCases.Count + " load cases.");
            }
            else
            {
                LoadCase lc = lcc.LoadCases[loadCaseIndex];
                lccTxt = lc.ToString();
                lcsToReturn = new List<LoadCase> { lc };
            }

            // Each load case gets its own list of names and its own list of factors, and both are
            // filled in the same order. Zero factors are skipped, so for factors {G:1.35, Q:0,
            // W:1.5} the names are [G, W] and the factors are [1.35, 1.5].
            List<List<double>> factors = new List<List<double>>();
            List<List<string>> names = new List<List<string>>();
            foreach (LoadCase lc in lcsToReturn)
            {
                List<double> f = new List<double>();
                List<string> n = new List<string>();
                foreach (var factorName in lc.factors)
                {
                    if (factorName.Value != 0)
                    {
                        f.Add(factorName.Value);
                        n.Add(factorName.Key);
                    }
                }
                factors.Add(f);
                names.Add(n);
            }


            // Prepare outputs
            var ghModelOutput = new GH_Model(quadariaModel);
            // Both trees are built under the target path of output 0.
            GH_Path thePath = da.ParameterTargetPath(0);

            // Setting Data
            da.SetData(0, ghModelOutput);
            da.SetData(1, new GH_String(lccTxt));
            da.SetDataTree(2, ToGH.DataTree(names, thePath));
            da.SetDataTree(3, ToGH.DataTree(factors, thePath));
        }

        /// <summary>
        /// Builds the expanded menu, the panel inside it and the drop-down inside the panel, and
        /// assigns _loadDrop, which SolveInstance depends on.
        /// </summary>
        protected void SetupLoadCaseCombinationSelection(GH_ExtendableComponentAttributes attr, int index)
        {
            string tail = "'empty' means there are no model-cases defined.";

            Panel panelLC = new Panel(index++, "panel_load_case_combination")
            {
                Header = "Set here the load case combination for display.\n" + tail
            };

            Menu menuLoads =
                new Menu(3, "menu_load")
                {
                    Name = "Load Case Combi",
                    Header = "Set here the load case combination for display.\n" + tail,
                    Expanded = true,
                };

            menuLoads.AddControl(panelLC);
            attr.AddMenu(menuLoads);
            //load case combination
            _loadDrop = new MenuDropDown(1, "dropdown_loads", "loads") { VisibleItemCount = 10 };
            // A new selection re-runs the solution so the outputs follow the menu.
            _loadDrop.ValueChanged += _valueChanged;
            _loadDrop.Header = "Set here the load case combination for display.\n" + tail;
            panelLC.AddControl(_loadDrop);
        }

        protected override void Setup(GH_ExtendableComponentAttributes attr)
        {
            int index = 0;
            SetupLoadCaseCombinationSelection(attr, index++);
        }

        private void _valueChanged(object sender, EventArgs e)
        {
            ExpireSolution(true);
        }

        private void UpdateLoadCaseDropDownMenu(IEnumerable<string> lcs)
        {
            // Keys are positions written as text and the content is the name. The earlier index is
            // kept when it still fits the new list, and otherwise the last item is selected. For
            // example, an old index of 4 with three names gives 2, and an empty list gives -1.
            int oldValue = _loadDrop.Value;
            _loadDrop.Clear();
            int i = 0;
            foreach (string lc in lcs)
            {
                _loadDrop.AddItem(i.ToString(), lc);
                ++i;
            }

            if (oldValue >= 0 && _loadDrop.Items.Count > oldValue) _loadDrop.Value = oldValue;
            else _loadDrop.Value = _loadDrop.Items.Count - 1;
        }
    }
}
