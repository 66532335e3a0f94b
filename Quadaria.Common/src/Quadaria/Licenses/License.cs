using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Linq;
using Quadaria.Utilities;
using Quadaria.Models;

namespace Quadaria.Licenses
{
    /// <summary>
    /// Holds one process-wide licence validation object; every query below goes through getLicense,
    /// so the first call pays the load cost and later calls reuse the cached result.
    /// </summary>
    public static class License
    {
        private static feb.LicenseValidation currentLicense = null;
        private static object readLicenseLock = new object();

        /// <summary>
        /// Tries to read the license file.
        /// </summary>
        /// <param name="licFilepath"></param>
        /// <param name="keyFilepath"></param>
        /// <returns></returns>
        public static feb.LicenseValidation getLicense(string licFilepath = "", string keyFilepath = "")
        {
            // Fast path without the lock; the second check inside the lock stops two threads that
            // both saw null from validating twice.
            if(currentLicense != null)
            {
                return currentLicense;
            }
            // Loading a license file is very time consuming (over 1s), that is why we do it only once
            // and keep the license in memory.
            // In case we have to revalidate another license it has to be called unload() before.
            lock(readLicenseLock)
            {
                if(currentLicense != null)
                {
                    return currentLicense;
                }

                // set default file paths if nothing else is given
                if (string.IsNullOrEmpty(licFilepath))
                {
                    licFilepath = PathUtil.LicenseFilePath( PathUtil.BaseBy.standard );
                }
                if (string.IsNullOrEmpty(keyFilepath))
                {
                    keyFilepath = PathUtil.KeyFilePath( PathUtil.BaseBy.standard );
                }

                // load license and check if there are errors
                feb.LicenseValidation lv = feb.LicenseValidation.instance();
                // We should never delete this object from C#
                // The problem, we can not reload our license because unload() will not unload the license in this case. 
                // Additionally, the license validation object 'gobbles' up memory.
                lv.swigCMemOwn = false;
                // Later calls keep the same cached object, so a licence file passed on a later
                // call is ignored until unload() clears the cache.
                lv.validate_license( licFilepath, keyFilepath );
                // On error the fallback file is tried with the same key file, and the object is
                // cached whether or not either validation succeeded; callers must check error_flg
                // themselves.
                if ( lv.error_flg() )
                {
                    licFilepath = PathUtil.LicenseFallBackFilePath(PathUtil.BaseBy.standard);

                    // try to fall back
                    if (File.Exists(licFilepath))
                    {
                        lv.validate_license( licFilepath, keyFilepath );
                    }

                    // The failed or fallback result is cached too, so a broken licence is not
                    // reread on each call.
                    currentLicense = lv;
                }
                else
                {
                    currentLicense = lv;
                }

                return currentLicense;
            }
        }

        /// <summary>
        /// Checks if the license has expired.
        /// </summary>
        /// <returns></returns>
        public static bool has_expired() {
            return getLicense().license_info().has_expired();
        }

        /// <summary>
        /// Determines the license type.
        /// </summary>
        /// <returns></returns>
        public static feb.LicenseType licenseType() {
            return getLicense().license_info().license_type();
        }

        /// <summary>
        /// Unloads the license so that it can be reloaded at a later point in time.
        /// </summary>
        public static void unload() {
            // getLicense loads the licence first if none is cached, so unload always acts on a
            // loaded object before the cache is cleared.
            getLicense().unload();
            currentLicense = null;
        }

        /// <summary>
        /// Tests the license against the model.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static bool license_is_valid(Model model, out string message) {
            var lv = getLicense();

            // getLicense runs before the null checks, so the licence is loaded even when the model
            // is rejected.
            if (model == null) {
                message = "Model is null. Could not validate its license.";
                return false;
            }
            if (model.febmodel == null) {
                message = "febModel is null. Could not validate its license.";
                return false;
            }

            message = lv.test_withErrorMsg(model.febmodel);
            // An empty or whitespace-only message from the native test counts as valid, just like
            // null.
            return (message == null || message.Trim() == String.Empty);
        }

        /// <summary>
        /// Version String.
        /// </summary>
        /// <returns></returns>
        public static string version() {
            // The conditional access leaves the version part empty if there is no executing
            // assembly.
            return "Quadaria3D " + Assembly.GetExecutingAssembly()?.GetName().Version;
        }

        public static string MissingQuadariaDllMsg = @"Grasshopper can not find a suitable version of 'quadaria.dll'. Check whether you use Quadaria3D 64bit with Rhino 5 64bit (it has 64 in its program name) and Quadaria3D 32 bit with all other Rhino versions. Try to uninstall and reinstall Quadaria3D. If this does not help check out the trouble shooting section of the manual.";

        /// <summary>
        /// License Information.
        /// </summary>
        /// <returns></returns>
        public static List<string> licenseInformation()
        {
            List<String> linfos = new List<String>();
            linfos.Add("-----------");
            linfos.Add(version());
            linfos.Add("-----------");

            try {
                // The unload here makes the next getLicense call reload and revalidate from disk,
                // so the details listed below are current. It is also the first call into the
                // native library, where a platform mismatch surfaces as
                // TypeInitializationException.
                getLicense().unload();
            }
            catch (TypeInitializationException) {
                // This Exception should never happen with a correct installation.
                // SWIG makes sure that the *.dll's are given to initialize feb.dll.
                // If wrong dll's are given to feb.dll the exception location is inside our fe.dll
                // and not inside ./feb/LicenseValidation.cs.
                throw new Exception("Grasshopper can not find a suitable version of 'quadaria.dll'. Check whether you use Quadaria3D 64bit with Rhino 5 64bit (it has 64 in its program name) and Quadaria3D 32 bit with all other Rhino versions. Try to uninstall and reinstall Quadaria. If this does not help check out the trouble shooting section of the manual.");
            }
            // We must make sure that we transfer the correct version of quadaria.dll for the correct platform.
            // Otherwise the user will see an exception.

            feb.LicenseValidation lv = License.getLicense();

            // If this is a trial license there should never be an error message
            if ( lv.error_flg() )
            {
                throw new Exception( lv.error_msg() );
            }

            // The user name arrives as raw bytes and is decoded as UTF-8 so that non-ASCII names
            // display correctly.
            var byteArr = lv.license_info().bluser_name().ToArray();
            var userBytes = System.Text.Encoding.GetEncoding("UTF-8").GetString(byteArr);
            var email = lv.license_info().user_email();

            feb.LicenseType lic_type = lv.license_info().license_type();
            string lic_string = feb.LicenseInfo.license_type_as_string(lic_type);
            // Student licences are shown as "Educational", and workshop licences flagged for
            // commercial use are shown as "Cloud"; other types keep the native name.
            if ( lic_type == feb.LicenseType.lic_student )
                lic_string = "Educational";
            if ( lic_type == feb.LicenseType.lic_workshop )
                if ( lv.license_info().for_commercial_use() )
                    lic_string = "Cloud";


            string lic_expir_date = lv.license_info().expir_date_as_string();
            string lic_issue_date = lv.license_info().issue_date_as_string();
            // Pro licences always count as commercial, whatever the commercial-use flag says.
            bool commercialUse = lic_type == feb.LicenseType.lic_pro || lv.license_info().for_commercial_use();

            linfos.Add("License type: " + lic_string);

            if ( commercialUse == false )
                linfos.Add("FOR NON-COMMERCIAL USE ONLY");
            else
                linfos.Add("FOR COMMERCIAL USE");

            // Floating licences carry no local dates, so both date lines point to the licence
            // server instead.
            if ( lv.license_info().license_mechanism() == feb.LicenseMechanism.lic_floating )
                linfos.Add("Date of expiration: see Zoo-Lan or Zoo-Cloud");
            else
                linfos.Add("Date of expiration: " + lic_expir_date);

            if ( lv.license_info().license_mechanism() == feb.LicenseMechanism.lic_floating )
                linfos.Add("Date of issue: see Zoo-Lan or Zoo-Cloud");
            else if ( lv.license_info().has_issue_date() )
                linfos.Add("Date of issue: " + lic_issue_date);
            
            linfos.Add("-----------");
            // Free and trial licences get a purchase hint instead of licensee details.
            if ( ( lic_type == feb.LicenseType.lic_free ) || ( lic_type == feb.LicenseType.lic_trial ) )
            {
                const string noLicMsg = "In order to purchase a Quadaria3D license visit 'http://www.vendor.example'.";
                linfos.Add(noLicMsg);
                linfos.Add("-----------");
            }
            else
            { 
                linfos.Add("Licensee:");
                linfos.Add(userBytes);
                // for the communication with users (regulary it is not needed)
                if ( email != String.Empty ) 
                    linfos.Add("E-Mail: " + email);
            }
            linfos.Add(" ");
            linfos.Add("Best regards,");
            linfos.Add("your Quadaria3D-team");

            return linfos;
        }
    }
}
