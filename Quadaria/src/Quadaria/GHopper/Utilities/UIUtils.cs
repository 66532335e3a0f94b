/*
 * Collects UI helpers for the Grasshopper plugin: a message box run on the Eto UI thread,
 * recursive WinForms control enumeration, and factories for default cross-section checkers. MsgBox
 * parses an optional '=== Title ===' header and a trailing question mark out of its text. It shows
 * the box through the cached UISync context and converts Eto's result to the WinForms enum. The
 * two Linearize overloads call each other to walk a control tree depth-first. Both checker
 * factories read the model's analysed load case and combination names, and they throw when there
 * are none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Parameters;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.CroSecChecker;
using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Utilities
{
    public static class UIUtils
    {
        #region mitigation of Eto/Rhino interop glitches

        /// <summary>
        /// Cached after the first successful capture; it stays null, and is retried on the next
        /// access, while no Eto application instance exists.
        /// </summary>
        private static SynchronizationContext _UISync;
        /// <summary>
        /// The lambda is invoked on the Eto UI thread, so SynchronizationContext.Current is read
        /// there rather than on the calling thread.
        /// </summary>
        public static SynchronizationContext UISync =>
          _UISync = _UISync ?? (Eto.Forms.Application.Instance?.Invoke(() => SynchronizationContext.Current));

        public static DialogResult WinStyleDialogResult(Eto.Forms.DialogResult dr)
        {
            // Maps by member name, ignoring case, e.g. Eto Yes becomes WinForms Yes; Enum.Parse
            // throws if a name has no WinForms counterpart.
            return (DialogResult)Enum.Parse(typeof(DialogResult), dr.ToString(), true);
        }

        /// <summary>
        /// Displays a messagebox with a specified string. 
        /// </summary>
        /// <param name="aMsg">The message of the messagebox.</param>
        /// <returns>True if Yes or OK was clicked.</returns>
        public static bool MsgBox(in string aMsg)
        {
            // The regex splits aMsg into three parts: an optional title from a leading '=== Title
            // ===' header, the body, and a trailing '?' captured inside the body. Skip(1) drops
            // the whole-match group, so the captures map to title, msg and ynBtn in that order.
            Eto.Forms.Form ctl;
            string msg;
            string title;
            (title, msg, string ynBtn) = System.Text.RegularExpressions.Regex
              .Match(
                aMsg,
                @"\A(?:=== ([\w\p{Zs}+~/!?:-]+) ===\s+)?(.*?(\??))\s*\Z",
                System.Text.RegularExpressions.RegexOptions.Singleline)
              .Groups
              .ToValues()
              .Skip(1)
              .ToTuple();
            // Example: '=== Delete === Remove all?' gives title 'Delete', msg 'Remove all?' and
            // ynBtn '?', so Yes/No buttons are shown. Without the final '?' only OK is offered.
            bool needYN = !string.IsNullOrEmpty(ynBtn);

            // An empty capture means there was no header, so null rather than an empty string is
            // passed as the caption.
            if (string.IsNullOrEmpty(title)) title = null;
            ctl = Eto.Forms.Application.Instance?.MainForm;
            Eto.Forms.MessageBoxButtons etoBtns = needYN ? Eto.Forms.MessageBoxButtons.YesNo : Eto.Forms.MessageBoxButtons.OK;
            Eto.Forms.DialogResult etoBtn = Eto.Forms.DialogResult.None;

            // Send blocks until the UI thread has run the lambda, so etoBtn holds the clicked
            // button when it is read below.
            UISync.Send(
              _ => { etoBtn = Eto.Forms.MessageBox.Show(ctl, msg, title, etoBtns); }, null);

            // OK, Yes and Retry count as a positive answer; No, Cancel or an unset None give
            // false.
            return WinStyleDialogResult(etoBtn)
              .Contained(new[] { DialogResult.OK, DialogResult.Yes, DialogResult.Retry });
        }

        #endregion

        #region control traversal

        /// <summary>
        /// Traverses all controls of a collection and their children.
        /// </summary>       
        public static IEnumerable<Control> Linearize
        (
          this Control.ControlCollection cc,
          Func<Control, bool> test = null
        )
        {
            // A null collection yields nothing.
            if (cc != null)
                foreach (Control onc in cc)
                    foreach (var lc in onc.Linearize(test))
                        yield return lc;
        }

        public static IEnumerable<Control> Linearize
        (
          this Control c,
          Func<Control, bool> test = null
        )
        {
            // Without a filter every control is yielded.
            test = test ?? (_ => true);

            if (c != null)
            {
                // A control failing the test is not yielded, but its children are still visited.
                if (test(c))
                    yield return c;

                // Descendants come back already filtered by the recursive call; the test is
                // applied to them again here.
                foreach (Control lc in c.Controls.Linearize(test))
                    if (test(lc))
                        yield return lc;
            }
        }

        #endregion

        #region default utilization checkers

        /// <summary>
        /// Get default checker for 1D elements checking, using gammas from the INI file.
        /// </summary>
        public static CheckerBuilderElement1D DefaultElem1DCroSecChecker(Model model)
        {
            // Partial safety factors read from the INI configuration.
            double gammaM0 = IniConfigData.IniConfig.Gamma_EN1993("M0");
            double gammaM1 = IniConfigData.IniConfig.Gamma_EN1993("M1");
            // Names of the analysed load cases and combinations; the first one becomes the
            // checker's initial selection.
            var allLCs = model.lcActivation.AnalysisLoadCaseCombinations.Select(i => i.Name).ToList();

            if (!allLCs.Any())
            {
                throw new ArgumentException(
                  "There are no calculated results in the model to determine the utilization for.");
            }

            return new EC3_Beam_CheckerBuilder(
              3, 1.0, allLCs.First(), null, null, null, true, gammaM0, gammaM1, 1.0, true, true, true, false);
        }

        /// <summary>
        /// Get default checker for 2D elements checking.
        /// </summary>
        public static CheckerBuilderElement2D DefaultElem2DCroSecChecker(Model model)
        {
            var allLCs = model.lcActivation.AnalysisLoadCaseCombinations.Select(i => i.Name).ToList();

            if (!allLCs.Any())
            {
                throw new ArgumentException(
                  "There are no calculated results in the model to determine the utilization for.");
            }

            // Uses the same first-name selection as the 1D checker, with fixed values for the
            // remaining arguments.
            return new Stress_Elem2D_CheckerBuilder(allLCs.First(), null, null, null, false, true);
        }

        #endregion
    }
}
