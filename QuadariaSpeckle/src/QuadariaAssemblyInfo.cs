using Grasshopper.Kernel;
using System;
using System.Drawing;

namespace Quadaria
{
    public class QuadariaAssemblyInfo : GH_AssemblyInfo
    {
        public override string Name => "Quadaria3D SpeckleConnector";

        public override Bitmap Icon => Quadaria.Properties.Resources.AssemblyInfo;

        public override string Description => "The Quadaria3D SpeckleConnector provides import and export components for exchanging model data between Quadaria3D and Speckle.";

        public override Guid Id => new Guid("C54B99E8-E8EB-438C-BA19-75A484D07CCB");

        public override string AuthorName => "Jane Doe, John Roe";

        public override string AuthorContact => "info@vendor.example";
        public override string Version => Quadaria.Utilities.LicenseUtil.Version;
    }
}
