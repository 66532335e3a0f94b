using Grasshopper;
using Grasshopper.Kernel;
using System;
using System.IO;

namespace Quadaria.GHopper.Licenses
{
    public class CompatibilityChecksInstaller : GH_AssemblyPriority
    {
        /// <summary>
        /// Looks for a library with a fixed id and for installer-placed files at two fixed drive
        /// paths. Any exception here is swallowed, so a failed check never blocks loading.
        /// </summary>
        public override GH_LoadingInstruction PriorityLoad()
        {
            Guid id_euro = new Guid("f5801884-25d9-43da-1e38-333dfa0bdc8c");
            try
            {
                // ATTENTION: the directly referenced GH-Library is crucial here. In case it is
                // absent, Grasshopper cannot even find the class as an assembly-info-class
                // => we get a more relaxed runtime check in case an older release of quadaria is removed
                // in the future
                foreach (var library in Instances.ComponentServer.Libraries)
                    if (id_euro == library.Id)
                        Eto.Forms.MessageBox.Show("Please remove the old version of Quadaria3D (<1.3.3) due to incompatibility with Quadaria3D 2.2.0 and upwards.","Quadaria3D compatibility problem", Eto.Forms.MessageBoxButtons.OK, Eto.Forms.MessageBoxType.Warning,Eto.Forms.MessageBoxDefaultButton.OK);

                // Only these two literal paths are probed. An install elsewhere is not detected.
                if (File.Exists("C:\\Program Files\\Rhino 7\\Plug-ins\\Quadaria\\quadaria.dll") ||
                    File.Exists("D:\\Program Files\\Rhino 7\\Plug-ins\\Quadaria\\quadaria.dll"))
                    Eto.Forms.MessageBox.Show("Please uninstall the version of Quadaria3D which was installed using the Windows msi-installer. It is incompatible with " +
                    "installations via the YAK package manager.",
                    "Quadaria3D compatibility problem", Eto.Forms.MessageBoxButtons.OK, Eto.Forms.MessageBoxType.Warning,
                    Eto.Forms.MessageBoxDefaultButton.OK);
            }
            catch (Exception) {}

            // Warnings never stop loading here.
            return GH_LoadingInstruction.Proceed;
        }
    }
}
