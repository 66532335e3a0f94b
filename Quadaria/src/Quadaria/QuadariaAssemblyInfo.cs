using feb;
using Grasshopper.Kernel;
using Quadaria.Utilities;
using System;
using System.Drawing;

namespace Quadaria
{
    public class QuadariaAssemblyInfo : GH_AssemblyInfo
    {
        public override string Name
        {
            get
            {
                return "Quadaria3D";
            }
        }
        public override Bitmap Icon
        {
            get
            {
                return Properties.Resources.AssemblyInfo;
            }
        }
        public override string Description
        {
            get
            {
                return "Quadaria3D interactively calculates the statical response of three dimensional beam and shell structures under the action of external loads.";
            }
        }
        public override Guid Id
        {
            get
            {
                return new Guid("06126871-6C90-44C6-8D4E-8B68CC178608");
            }
        }
        public override string AuthorName
        {
            get
            {
                return "Jane Example";
            }
        }
        public override string AuthorContact
        {
            get
            {
                return "info@vendor.example";
            }
        }
        public override GH_LibraryLicense License
        {
            get
            {
                LicenseValidation license = Licenses.License.getLicense("", "");
                if (license.license_info().has_expired())
                {
                    return GH_LibraryLicense.expired;
                }
                if (license.license_info().for_commercial_use())
                {
                    return GH_LibraryLicense.commercial;
                }
                if (license.license_info().license_type() == feb.LicenseType.open_source_community_edition)
                {
                    return GH_LibraryLicense.opensource;
                }
                return GH_LibraryLicense.evaluation;
            }
        }
        public override string Version
        {
            get
            {
                return LicenseUtil.Version ;
            }
        }
    }
}
