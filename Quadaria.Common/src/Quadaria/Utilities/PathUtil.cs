using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace Quadaria.Utilities
{
    /// <summary>
    /// support for retrieving some base directory for this code
    /// </summary>
    public static class PathUtil
    {
        /// <summary>
        /// Selects the strategy used to resolve the plug-in base directory in OurBaseDir.
        /// </summary>
        public enum BaseBy
        {
            standard,  /* same as codebase */
            codebase,  /* use only the AssemblyBase's "CodeBase" to see our base directory */
            appctx,    /* use AppContext's BaseDirectory */
            currdom,   /* use CurrentDomain's BaseDirectory or RelativeSearchPath */
            location,  /* use 'Location' member ( "path to the location where the assembly was last loaded from" - kind of ) */
            winreg,    /* use the windows registry to look for the plugin folder of an installed Rhino version;
                          the preferred version comes first and further ones after. */
        } // enum BaseBy

        /// <summary>
        /// Removes any slashes at the end of the string because we will add our own when we build paths.
        /// </summary>
        public static string NoSlashAtEnd(string s)
        {
            // remove any slashes at end
            return Regex.Replace(s, "[/\\\\]$", string.Empty);
        }

        /// <summary>
        /// Returns our our Plugin directory from the view of the given AssemblyBase that defaults to the
        /// executing assembly. This is the directory without any slashes at its end.
        /// 
        /// There are various techniques available that might each fit in its own context?
        /// We should explore which works the best where and how to use them most efficiently.
        /// </summary>
        public static string OurBaseDir(BaseBy by = BaseBy.standard, int preferredVersion = 7 /* presumeably the most stable version */)
        {
            // source: https://stackoverflow.com/a/283917
            // The assembly which's dir we are looking for
            Assembly UsedAssembly() => Assembly.GetExecutingAssembly();

            // Stays null only if a strategy yields nothing, which triggers the "base not found"
            // exception below.
            string baseDir = null;
            string description = string.Empty;

            // a trailing License folder is cut off from the path in any case
            var licRe = new Regex(@"[/\\]License[/\\]?");

            // Every branch except appctx strips a License segment. appctx returns the base
            // directory as given.
            switch (by)
            {
                case BaseBy.standard:
                case BaseBy.codebase:
                {
                    // not really useful any more:
                    // https://stackoverflow.com/a/52053293
                    string baseUrl = UsedAssembly().CodeBase;
                    string filePath()
                    {
                        return new Uri(baseUrl).LocalPath;
                    }
                    // Path.GetDirectoryName drops the assembly file name first, so a build loaded
                    // from a License subfolder resolves to its parent.
                    baseDir = licRe.Replace(Path.GetDirectoryName(filePath()), string.Empty);
                    break;
                }
                case BaseBy.appctx:
                {
                    // https://learn.microsoft.com/en-us/dotnet/api/system.appcontext?view=netframework-4.8
                    baseDir = AppContext.BaseDirectory;
                    description = "per AppContext";
                    break;
                }
                case BaseBy.currdom:
                {
                    var curAppDom = AppDomain.CurrentDomain;
                    baseDir = curAppDom.BaseDirectory;
                    string relSearchPath = curAppDom.RelativeSearchPath;
                    // seems to point to the same dir in Quadaria's use-cases
                    baseDir = licRe.Replace(relSearchPath ?? baseDir, string.Empty);
                    // (−> we describe to get some kind of confirmation if we need it)
                    description = string.IsNullOrEmpty(relSearchPath) ? "search path" : "domain base";
                    // This overwrites the label chosen above by prefixing it. description is not
                    // used outside this method.
                    description = " over " + description;
                    break;
                }
                case BaseBy.location:
                {
                    string usedAssmblyLocation = UsedAssembly().Location;
                    // seems to point to the same dir in Quadaria's use-cases
                    baseDir = licRe.Replace(Path.GetDirectoryName(usedAssmblyLocation), string.Empty);
                    break;
                }
                case BaseBy.winreg:
                {
                    // versions matching the preferred version come first, then all in descending order
                    var verRe = new Regex(string.Format(@"^{0}(\..*)$", preferredVersion));

                    // OpenSubKey returns null if the host's registry key is absent. The chained
                    // GetSubKeyNames call then throws rather than reaching the null check.
                    var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\McNeel\Rhinoceros");
                    (string tag, string dir) = key
                        .GetSubKeyNames().Where(v => v != "SDK")
                        .OrderByDescending(v => verRe.IsMatch(v)).ThenByDescending(v => v)
                        .Select(v => key.OpenSubKey(v+@"\Install"))
                        .Where(k =>
                            // Locate Rhino.exe
                            File.Exists(k?.GetValue("ExePath")?.ToString())
                        )
                        // extract path to plugins
                        .Select(k => (k.Name, k.GetValue("Default Plug-ins Folder")?.ToString()))
                        .Where(t => Directory.Exists( Path.Combine(t.Item2,"Quadaria") ) )
                        .FirstOrDefault()
                        ;
                    // "over registry <tag> for version v<preferredVersion>"
                    description = string.Format(" over {0} for version {1}", tag, preferredVersion);
                    // When no install matches, FirstOrDefault yields a default tuple, so dir is
                    // null and the exception below fires.
                    baseDir = dir;
                    if (!string.IsNullOrEmpty(baseDir)) baseDir = Path.Combine(baseDir, "Quadaria");
                    break;
                } // BaseBy.winreg
                default:
                    throw new Exception("unspecified method");
            } // switch over possible location start options

            // Trailing slash removal keeps later Path.Combine calls from depending on how the base
            // was written.
            if (baseDir == null) throw new Exception("base not found");
            return NoSlashAtEnd(baseDir);
        } // OurBaseDir

                     /// <summary>
        /// concatenates the given subpaths (top-dir to bottom-dir)
        /// </summary>
        public static string PluginPath
        (
            BaseBy by = BaseBy.standard,
            params string[] subPaths
        )
        {
            // The preferred version is fixed at 7 here, regardless of what OurBaseDir's callers
            // might pass.
            string ourDir = OurBaseDir(by, 7);
            string[] parts = { ourDir };
            // Null subpath entries are dropped before combining, because Path.Combine throws on
            // null elements.
            subPaths = subPaths ?? new string[] { };
            // remove any null entries from subPaths list
            subPaths = Array.FindAll( subPaths, (p) => p != null );
            // paths = new string[] { plugDir, p_ath1, p_ath2,...,p_athN}
            return Path.Combine(parts.Concat(subPaths).ToArray() );
        }

        /// <summary>
        /// same as PluginPath( BaseBy.standard, subPaths )
        /// </summary>
        public static string PluginPath
        (
            params string[] subPaths
        )
        {
            return PluginPath(BaseBy.standard, subPaths);
        }

        /// <summary>
        /// same as PluginPath( BaseBy by = BaseBy.standard, subPaths )
        /// </summary>
        public static string PluginPath
        (
            PathUtil.BaseBy by,
            in IEnumerable<string> subPaths
        )
        { return PluginPath(by, subPaths.ToArray()); }

        /// <summary>
        /// same as PluginPath( BaseBy.standard, subPaths )
        /// </summary>
        public static string PluginPath
        (
            in IEnumerable<string> subPaths
        )
        {
            return PluginPath(BaseBy.standard, subPaths);
        }

        /// <summary>
        /// returns the directory to be used for local configurations.
        /// If this directory does not exist and the argument `createDir` is set to true
        /// then the directory will be created.
        /// 
        /// Tries to read `quadaria.ini` from the directory which is tried first, and
        /// if this file exists we use the _first_ directory that contains this config-file.
        /// 
        /// If we don't find any quadaria.ini in the first directory, we just use the first one
        /// anyway.
        ///
        /// Note that $USERDIR/Application Data is just an alias for $USERDIR/AppData/Roaming
        /// so there are just two directories to be used for configurations: $USERDIR/Local and
        /// $USERDIR/Roaming both in directory AppData.
        /// </summary>
        /// <returns></returns>
        public static string UserConfigDirectory(bool createDir = true)
        {
            // Roaming comes before Local, so Roaming wins when both contain quadaria.ini and is the
            // default when neither does.
            string[] dirs = new[]
                {
                    Environment.SpecialFolder.ApplicationData,
                    Environment.SpecialFolder.LocalApplicationData
                }
                .Select(d =>
                    Path.Combine(
                        Environment.GetFolderPath(d),
                        "Quadaria"
                    )
                ).ToArray();

            string iniFile = dirs.Select(d => Path.Combine(d, "quadaria.ini")).FirstOrDefault(f => File.Exists(f));

            if (iniFile != null) return Path.GetDirectoryName(iniFile);

            if (createDir)
            {
                // Only the Roaming directory is ever created. The Local one is used only when it
                // already holds an ini file.
                Directory.CreateDirectory(dirs[0]);
            }
            return dirs[0];
        }

        /// <summary>
        /// returns the "quadaria.ini" from the user config directory, that's the directory that is computed
        /// by `UserConfigDirectory`.
        /// </summary>
        /// <param name="createDir">if the user local directory is missing then create ome?</param>
        /// <returns></returns>
        public static string UserConfigPath(bool createDir = true) =>
            Path.Combine(UserConfigDirectory(createDir), "quadaria.ini");

        /// <summary>
        /// Returns a list of paths to our quadaria.ini that may exist. Not all may exist so
        /// check if they exist.
        /// </summary>
        /// <param name="by"></param>
        /// <param name="inclUserCfg"></param>
        /// <returns></returns>
        public static string[] IniFilePaths(BaseBy by = BaseBy.standard, bool inclUserCfg = true)
        {
            List<string> list = new List<string>();

            if (inclUserCfg)
            {
                // This call creates the user config directory as a side effect, because it uses
                // the default createDir=true.
                var cuf = UserConfigPath();
                if (File.Exists(cuf))
                {
                    list.Add(cuf);
                }
            }

            // quadaria_user.ini comes before quadaria.ini
            var p = PluginPath(by, "quadaria_user.ini");
            if (File.Exists(p))
            {
                list.Add(p);
            }

            // the default quadaria.ini comes last
            p = PluginPath(by, "quadaria.ini");
            if (File.Exists(p))
            {
                list.Add(p);
            }

            // Order runs from most specific to least: user config, then quadaria_user.ini, then
            // quadaria.ini. Distinct guards against the user path coinciding with a plug-in path.
            return list.Distinct().ToArray();
        }

        /// <summary>
        /// returns our "License" directory ... obviously
        /// </summary>
        /// <param name="by"></param>
        /// <param name="subPaths"></param>
        /// <returns></returns>
        public static string LicenseDir(BaseBy by = BaseBy.standard, params string[] subPaths)
        {
            // Precedence, lowest to highest: the plug-in License folder, then a user License
            // folder containing license*.lic, then license_path from the ini config.
            subPaths = subPaths ?? new string[] { };
            // Goes through the IEnumerable overload of PluginPath, because Prepend yields a
            // sequence.
            string licDir = PluginPath(by, subPaths.Prepend("License")); // this is overridden by:
            // Passing false keeps this lookup from creating the user config directory.
            string custLicDir = Path.Combine(UserConfigDirectory(false), "License");
            // prepended license folder if exists configuration file
            if (Directory.Exists(custLicDir) &&
                Directory.EnumerateFiles(custLicDir, "license*.lic").Any())
            {
                licDir = Path.Combine(subPaths.Prepend(custLicDir).ToArray());
            }
            // SingleOrDefault throws if license_path has more than one value.
            string alternativeLicensePath = IniConfigData
                .IniConfig["license_path"]?.Values?.SingleOrDefault();

            // prepends alternatives
            if (!string.IsNullOrEmpty(alternativeLicensePath))
            {
                licDir = Path.Combine(subPaths.Prepend(alternativeLicensePath).ToArray());
            }
            return licDir;
        }

        public static string LicenseDir(params string[] subPaths) => LicenseDir(BaseBy.standard, subPaths);

        public static string LicenseDir(BaseBy by, IEnumerable<string> subPaths)
        {
            return LicenseDir(by, subPaths.ToArray());
        }

        public static string LicenseDir(IEnumerable<string> subPaths)
        {
            return LicenseDir(BaseBy.standard, subPaths);
        }

        /// <summary>
        /// Returns the path of the licensePRO.lic file.
        /// </summary>
        /// <param name="by"></param>
        /// <returns></returns>
        public static string LicenseProFilePath(BaseBy by = BaseBy.standard)
        {
            return LicenseDir(by, "licensePRO.lic");
        }

        /// <summary>
        /// Returns the path of the normal license file.
        /// </summary>
        /// <param name="by"></param>
        /// <returns></returns>
        public static string LicenseFallBackFilePath(BaseBy by = BaseBy.standard)
        {
            return LicenseDir(by, "license.lic");
        }

        /// <summary>
        /// Note that if a license file is missing it will return License/license.lic even if the file does not exist.
        /// </summary>
        /// <param name="by"></param>
        /// <returns></returns>
        public static string LicenseFilePath(BaseBy by = BaseBy.standard)
        {
            // The PRO licence file takes precedence. If it is absent, the fallback path is
            // returned even when that file does not exist either.
            string licFileCand = LicenseProFilePath(by);
            if (!File.Exists(licFileCand))
            {
                licFileCand = LicenseFallBackFilePath(by);
            }
            return licFileCand;
        }

        public static string LicenseAgreementPath(params string[] subPaths)
        {
            // A single null argument arrives when the method is called with one explicit null, so
            // it is treated the same as no argument.
            if ( subPaths == null || (subPaths.Length == 1 && subPaths[0] == null) )
            {
                subPaths = new string[] { "LicenseAgreement.txt" };
            }
            OperatingSystem os = Environment.OSVersion;
            var specFolder = Environment.SpecialFolder.ApplicationData;
            var appDataDir = Environment.GetFolderPath(specFolder);
            // On Unix and macOS the agreement is placed in the license directory. Elsewhere it
            // sits directly under the roaming application data folder.
            if (os.Platform == PlatformID.Unix || os.Platform == PlatformID.MacOSX)
            {
                return LicenseDir(subPaths);
            }
            else
            {
                return Path.Combine(subPaths.Prepend(appDataDir).ToArray());
            }
        }

        /// <summary>
        /// returns the path to `public.key`.
        /// </summary>
        /// <param name="by"></param>
        /// <returns></returns>
        public static string KeyFilePath(BaseBy by = BaseBy.standard)
        {
            return LicenseDir(by, "public.key");
        }

        /// <summary>
        /// returns the path to `machine.id` in the license directory.
        /// </summary>
        /// <param name="by"></param>
        /// <returns></returns>
        public static string MachineIDFilePath(BaseBy by = BaseBy.standard)
        {
            return LicenseDir(by, "machine.id");
        }

        public static string MaterialsDir(BaseBy by = BaseBy.standard, params string[] subPaths)
        {
            return PluginPath(by, (subPaths ?? new string[] { }).Prepend("Materials"));
        }
        public static string MaterialsDir(params string[] subPaths)
        {
            return PluginPath((subPaths ?? new string[] { }).Prepend("Materials"));
        }

        /// <summary>
        /// returns the path of MaterialProperties{version}.csv in the materials directory;
        /// version seems to have the format "_xyz"
        /// </summary>
        public static string MaterialPropertiesFile(BaseBy by = BaseBy.standard, string version="")
        {
            // As the summary notes, the version seems to be "_xyz". AddSeparator's effect is not
            // shown here, and an empty version presumably gives "MaterialProperties.csv".
            version = StringUtil.AddSeparator(version, "_", true);
            return MaterialsDir(by, $"MaterialProperties{version}.csv");
        }

        public static string MaterialPropertiesFile(string version) =>
            MaterialPropertiesFile(BaseBy.standard, version);

        public static string CrossSectionsDir(
            PathUtil.BaseBy by = PathUtil.BaseBy.standard,
            params string[] subPaths
        )
        { return PluginPath(by, (subPaths ?? new string[] { }).Prepend("CrossSections")); }

        public static string CrossSectionsDir(params string[] subPaths)
        {
            return PluginPath((subPaths ?? new string[] { }).Prepend("CrossSections"));
        }

        public static string CrossSectionValuesFile(BaseBy by = BaseBy.standard)
        {
            return CrossSectionsDir(by, "CrossSectionValues.bin");
        }

        public static string CrossSectionValuesFile_prior_to_250912(BaseBy by = BaseBy.standard)
        {
            return CrossSectionsDir(by, "CrossSectionValues_prior_to_250912.bin");
        }

        /// <summary>
        /// the csv file containing the aliases of cross-section names
        /// </summary>
        public static string CrossSectionAliasFile(BaseBy by = BaseBy.standard, string what = "RStab")
        {
            return CrossSectionsDir(by, $"CrossSectionNameAliases_{what}.csv");
        }

        public static string CrossSectionAliasFile(string what) =>
            CrossSectionAliasFile(BaseBy.standard, what);

        /// <summary>
        /// deletes this folder along with any files directly located in the folder
        /// </summary>
        /// <param name="onlyThese">delete these entries but nothing else</param>
        public static void DeleteDirWithFiles
        (
            this DirectoryInfo di,
            params string[] onlyThese
        )
        {
            // Only the top-level entries are deleted. A subdirectory that is not empty makes
            // Delete throw, and Directory.Delete then fails as well.
            if (di == null) return;
            IEnumerable<FileSystemInfo> ies = di.EnumerateFileSystemInfos();
            string[] only = onlyThese ?? Array.Empty<string>();
            // With a filter active, any remaining entries stay behind, so the final di.Delete()
            // throws unless the folder ends up empty.
            if (only.Length>0) ies = ies.Where(e => only.Contains(e.Name));
            foreach (FileSystemInfo fe in ies)
                fe.Delete();
            di.Delete();
        }

        public static DirectoryInfo TempSubdir()
        {
            var tmpDir = Path.GetTempPath();
            DirectoryInfo di;
            // fool-proof: prevent from guaranteed collision
            do
            {
                // construct candidate
                var tmpSubdir = "quadaria_" + (Path.GetRandomFileName().Replace(".", "_"));
                di = new DirectoryInfo(Path.Combine(tmpDir, tmpSubdir));
            } while (di.Exists);
            di.Create();
            return di;
        }

        /// <summary>
        /// Copies a file to the destination saved file name - if the source file exist.
        /// If the file to copy from does not exist the empty file is created at the destination.
        /// </summary>
        /// <param name="src">The file path to copy from.</param>
        /// <param name="dest">The file path to copy to.</param>
        public static void CopyFileOrCreateEmpty(string src, string dest)
        {
            // File.Copy without overwrite throws if dest already exists. File.Create truncates an
            // existing file.
            if (File.Exists(src))
                File.Copy(src, dest);
            else
                File.Create(dest).Dispose();
        }

        /// <summary>
        /// Show explorer with file/folder selected.
        /// If the file does not exist (or is null) the method returns false.
        /// </summary>
        /// <param name="filepath">The file or directory path.</param>
        /// <returns>True if the file/directory exists.</returns>
        public static bool OpenFileLocation(string filepath)
        {
            if (File.Exists(filepath))
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo()
                {
                    Arguments = "/select,\"" + filepath + "\"",
                    FileName = "explorer.exe"
                });
                return true;
            }
            else if (Directory.Exists(filepath))
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo()
                {
                    Arguments = "" + filepath,
                    FileName = "explorer.exe"
                });
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Returns a string that starts with "[Error] Directory does not exist"
        /// plus the filepath that does not exist (if given any).
        /// </summary>
        /// <param name="filepath">The file/directory path.</param>
        /// <returns>The error message.</returns>
        public static string FileLocationNotFoundMessage(string filepath)
        {
            return "[Error] Directory does not exist" 
                + (string.IsNullOrEmpty(filepath) ? "." : " - " + filepath);
        } 
    } // class PathUtil
} // namespace Quadaria.Utilities
