/*
 * Grasshopper component with no inputs that reports license details as a list of lines. Its
 * right-click menu offers two actions: writing this machine's id to a file, and copying a chosen
 * license file into the license location. SolveInstance unloads the native license, asks for fresh
 * license information, re-reads the ini config and splits the result into lines. Installing a
 * license file expires the solution, so SolveInstance runs again and the output reflects the new
 * file. Both menu handlers keep a step counter that their outer catch reports, so a failure
 * message names the last point reached.
 */
using System;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

namespace Quadaria.GHopper.Licenses
{
    public class Component_License : GH_Component
    {
        public Component_License()
            : base(Properties.Resources._License_Quadaria3D_, Properties.Resources._License,
                  Properties.Resources._InformsYouAboutAndLetsYouManageYourCurrentLicenseRight_minus_ClickOnTheIconAndYouCanSaveYourMachine_minus_,
                  GHopper.Utilities.CategoryName.name(),
                  GHopper.Utilities.SubCategoryName.license())
        {
            // The component is created hidden, so it draws no preview.
            Hidden = true;
        }

        /// <summary>
        /// A fixed GUID identifies this component type in saved documents, so it must stay
        /// unchanged.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{BC3C2CCD-8F49-491D-ADF9-5FC6C1B13351}");
        public override GH_Exposure Exposure => GH_Exposure.primary;
        protected override System.Drawing.Bitmap Icon =>
            Properties.Resources.LicenceInformation;
        /// <summary>
        /// No inputs: the output depends only on license and ini state, and re-solving is triggered
        /// by ExpireSolution.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager) { }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager) =>
            pManager.Register_StringParam(Properties.Resources._License,
                    Properties.Resources._License, Properties.Resources._InformationRegardingTheLicense);

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // unload the lic from the previous run to circumvent a crash due to "error
            // 3003 - thread cannot unlock product.".
            Quadaria.Licenses.License.unload();

            // for getting information from .lic-file like network license or pro
            var results = new System.Collections.Generic.List<string>();
            try
            {
                // Replaces the empty list. If the call throws, the empty list is kept and only the
                // error message is added below.
                results = Quadaria.Licenses.License.licenseInformation();

            }
            catch (Exception e)
            {
                // default dll-loading failure message - seems to be on .TypeInit.
                var msg = "An error occurred during license checking: "
                     + e.Message + $" ({e.GetType()}: {e})";
                // A TypeInitializationException is treated as the native DLL failing to load, and
                // the generic text is replaced by the shared missing-DLL message.
                if (e is TypeInitializationException)
                {
                    msg = Quadaria.Utilities.LicenseUtil.MissingQuadariaDllMsg;
                }
                // The modal box blocks the solver until it is closed. The same text also becomes a
                // red runtime message and an output line.
                System.Windows.Forms.MessageBox.Show(msg);
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
                results.Add(msg);
            }

            // local ini config file may have changed since initial read
            try
            {
                // Runs even after a license failure. An ini error only downgrades to a warning and
                // does not discard the license lines.
                Quadaria.Utilities.IniConfigData.IniConfig.ReRead();
            }
            catch (Exception e)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, e.Message);
            }

            // return string-list to grasshopper
            results = results
                .Where(i => i != null)
                .SelectMany(i => i.Split('\n'))
                .Select(i => i.PadRight(1))
                .ToList();
            // By here null entries are dropped, multi-line entries are split at '\n', and empty
            // lines are padded to one space. Example: "Pro\n\nNetwork" becomes "Pro", " ",
            // "Network".
            DA.SetDataList(0, results.Select(s => new GH_String(s)));
        }

        // "install license file" function in right-click menu
        protected override void AppendAdditionalComponentMenuItems(
            System.Windows.Forms.ToolStripDropDown iMenu)
        {
            // Both items are wired to the handlers below, which run on the UI thread outside
            // SolveInstance.
            Menu_AppendItem(iMenu, "Save machine-id file", SaveMachineId,
                Properties.Resources.AssemblyInfo);
            Menu_AppendItem(iMenu, "Load license file", InstallLicenseFile,
                Properties.Resources.AssemblyInfo);
        }

        /// <summary>
        /// Lets the user pick a target file and writes the machine id there. A failed write gets
        /// its own message, and TypeInitializationException gets the missing-DLL message. Any other
        /// exception reports the step reached and writes the id to "machine.id" relative to the
        /// current working directory.
        /// </summary>
        private void SaveMachineId(object sender, EventArgs e)
        {
            string Path = System.String.Empty;
            // Progress marker quoted in the generic catch message, so a report such as "at step 7"
            // locates the failing call.
            int step = 0;
            try
            {
                step = 1;
                // standard SaveFileDialog
                var dialog = new System.Windows.Forms.SaveFileDialog();
                step = 2;
                dialog.Filter = "id files (*.id)|*.id|All files (*.*)|*.*";
                step = 3;
                // The starting folder is derived from the standard machine-id file path.
                dialog.InitialDirectory =
                    Quadaria.Utilities.PathUtil.MachineIDFilePath(Quadaria.Utilities.PathUtil.BaseBy.standard);
                step = 4;
                dialog.Title = "Save id-file of your computer";
                step = 5;
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    step = 6;
                    Path = dialog.FileName;
                    step = 7;
                    // Clears the SWIG ownership flag on the license validation singleton, so its
                    // managed wrapper does not free the native object when the wrapper is
                    // collected.
                    feb.LicenseValidation.instance().swigCMemOwn = false;
                    step = 8;
                    bool saveSuccessful = false; 
                    try
                    {
                        // Any exception from generating or writing the id is swallowed here and
                        // surfaces only as the "Could not save" message.
                        System.IO.File.WriteAllText(Path, Quadaria.Utilities.LicenseUtil.MachineID(true));
                        saveSuccessful = true;
                    }
                    catch
                    { }

                    step = 9;
                    if (saveSuccessful)
                    {
                        step = 10;
                        System.Windows.Forms.MessageBox.Show("The machine-id has been saved to '" + Path + "'");
                    }
                    else
                    {
                        step = 11;
                        System.Windows.Forms.MessageBox.Show("Could not save machine-id to '" + Path + "'. Is the target write protected? Do you have the necessary rights?");
                    }
                }
            }
            catch (TypeInitializationException)
            {
                System.Windows.Forms.MessageBox.Show(Quadaria.Utilities.LicenseUtil.MissingQuadariaDllMsg);
            }
            catch (Exception error)
            {
                // handle exceptions and use a safe way to save the .id-file
                System.Windows.Forms.MessageBox.Show("An exception occurred during saving the machine.id to '" + Path + "'" +
                    $" at step {step}.\n Exception: '{error.Message}'\n" +
                    $"I will try to save the machine.id-file to 'C:\\machine.id'.");
                // save to the working directory directly
                System.IO.File.WriteAllText("machine.id", Quadaria.Utilities.LicenseUtil.MachineID(true));
            }
        }
        /// <summary>
        /// Lets the user pick a .lic file and copies it, overwriting any existing file, to the
        /// standard pro license path. The license directory is created first if needed. On success
        /// it expires the solution so SolveInstance re-reads the license. Each failure shows a
        /// message and returns without re-solving.
        /// </summary>
        private void InstallLicenseFile(object sender, EventArgs e)
        {
            int step = 0;
            string SourceFilePath = string.Empty;
            try
            {
                // standard OpenDialog for choosing a file
                var dialog = new System.Windows.Forms.OpenFileDialog();
                step = 1;
                dialog.Filter = "lic files (*.lic)|*.lic|All files (*.*)|*.*";
                // Only the dialog's starting folder; the user may browse anywhere.
                dialog.InitialDirectory = "C:";
                dialog.Title = "Load license file";
                step = 2;
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    step = 3;
                    SourceFilePath = dialog.FileName;
                    // The directory is created after the message, so the copy below has a target
                    // folder. The message asks the user to supply public.key by hand.
                    if (!System.IO.Directory.Exists(Quadaria.Utilities.PathUtil.LicenseDir()))
                    {
                        // if default license directories do not exist - create them
                        step = 4;
                        System.Windows.Forms.MessageBox.Show("The default license directory '" + Quadaria.Utilities.PathUtil.LicenseDir() + "' does not exist and thus I create it. " +
                            "Please search the Quadaria3D installation directory for the file 'public.key' and copy it to the new license directory. " +
                            "You can set the default license directory in 'quadaria.ini' which is located in the 'Quadaria'-folder. " +
                            "This file can be edited with any text editor");
                        step = 5;
                        System.IO.Directory.CreateDirectory(Quadaria.Utilities.PathUtil.LicenseDir());
                        step = 6;
                    }

                    //See if file exists
                    if (!System.IO.File.Exists(SourceFilePath))
                    {
                        step = 7;
                        System.Windows.Forms.MessageBox.Show("The license-file '" + SourceFilePath + "' does not exist.");
                        step = 8;
                        return;
                    }

                    //copy file
                    try
                    {
                        // Overwrite is true, so an existing license file is replaced without
                        // asking.
                        System.IO.File.Copy(SourceFilePath, Quadaria.Utilities.PathUtil.LicenseProFilePath(Quadaria.Utilities.PathUtil.BaseBy.standard), true);
                        step = 9;
                    }
                    catch (UnauthorizedAccessException unauthorizedAccessException)
                    {
                        // Access denied gets advice to run elevated. Other copy errors report both
                        // paths; step values 14 and 10/11 tell the two apart.
                        System.Windows.Forms.MessageBox.Show(unauthorizedAccessException.Message + "\n" + "Start Rhino as an administrator and try again.");
                        step = 14;
                        return;
                    }
                    catch (Exception excep)
                    {
                        step = 10;
                        System.Windows.Forms.MessageBox.Show(excep.Message + "\n" + "The file '" + SourceFilePath + "' could not be copied to '" +
                            Quadaria.Utilities.PathUtil.LicenseProFilePath(Quadaria.Utilities.PathUtil.BaseBy.standard) + "'.");
                        step = 11;
                        return;
                    }
                    System.Windows.Forms.MessageBox.Show("The license-file '" + SourceFilePath + "' has been successfully copied.");
                    step = 12;
                    // Re-runs SolveInstance, which unloads the old license before reading the new
                    // file.
                    ExpireSolution(true);
                    step = 13;
                }
            }

            catch (Exception excep)
            {
                // Catches anything from the dialog, directory creation or the success path, and
                // reports the chosen file and step.
                System.Windows.Forms.MessageBox.Show("An exception occurred during loading the machine.id " +
                    $"from '{SourceFilePath}' at step {step}.\n" +
                    "Exception: '" + excep.Message + "'\n");
            }
        }
    }
}
