/*
 * Before Grasshopper loads the plugin, requires the license terms to be accepted. This is
 * satisfied by an ini flag or by a marker text file under the license agreement path. Without
 * either, it shows a modal disclaimer form. Ticking the accept box creates the marker file
 * containing the disclaimer text and proceeds; otherwise loading aborts. Once the file exists, the
 * form is not shown again.
 */
using Grasshopper.Kernel;
using System.IO;

namespace Quadaria.GHopper.Licenses
{
    public class Disclaimer : GH_AssemblyPriority
    {
        public override GH_LoadingInstruction PriorityLoad()
        {
            if (Quadaria.Utilities.IniConfigData.IniConfig.IAcceptLicenseAndTermsOfUse)
                return GH_LoadingInstruction.Proceed;
            // The marker's folder is derived from the "Quadaria" subpath, and its existence alone
            // counts as acceptance.
            var testBasePath = Quadaria.Utilities.PathUtil.LicenseAgreementPath(new[] { "Quadaria" });
            var testfile = Path.Combine(testBasePath, "LicenceAgreement.txt");
            var testexists = File.Exists(testfile);
            var isNotStr = testexists ? string.Empty : "NOT ";
            Rhino.Runtime.HostUtils.DebugString($"License Agreement {isNotStr}found at {testfile}");
            if (testexists)
            {
                return GH_LoadingInstruction.Proceed;
            }
            var disclaimer = new Quadaria.src._Grasshopper.Licenses.FormDisclaimer();
            disclaimer.richTextBox1.Rtf = Properties.Resources.DisclaimerRtf;
            disclaimer.ShowDialog();
            // Only the checkbox state is read after the dialog closes, not how the form was
            // closed.
            if (disclaimer.checkBox_accept.Checked)
            {
                if (!System.IO.Directory.Exists(testBasePath))
                {
                    System.IO.Directory.CreateDirectory(testBasePath);
                }
                var fileinfo = new System.IO.FileInfo(testfile);
                if (fileinfo.Exists)
                {
                    return GH_LoadingInstruction.Proceed;
                }
                else
                {
                    // The using block disposes the handle from Create immediately, so
                    // AppendAllLines can open the file to write the disclaimer text.
                    using (fileinfo.Create()) { }
                    System.IO.File.AppendAllLines(testfile, new System.Collections.Generic.List<
                        string> { Properties.Resources.DisclaimerTxt });
                    return GH_LoadingInstruction.Proceed;
                }
            }
            else
            {
                return GH_LoadingInstruction.Abort;
            }
        }
    }
}
