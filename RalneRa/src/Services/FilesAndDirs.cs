/*
 * Holds the app's storage locations: a base folder "sdcard/Documents/Code", its "Projects"
 * subfolder and a text file that remembers the last opened project name. Each location is created
 * on first access if missing. The project name is cached in memory after the first read, and the
 * setter writes it through to the file.
 */
using System.IO;
using Android.App;
using Android.OS;

namespace RalneRa.Services
{
    public static class FilesAndDirs
    {
        private static bool basePathChecked;
        private static bool lastProjectCacheChecked;
        private static bool projectsFolderChecked;

        private static string lastProjectName;
        public static string LastProjectName
        {
            get
            {
                // Read only while the cache is null; a missing cache file has already been created
                // empty by LastProjectCachePath, so the first read then gives "".
                if (lastProjectName == null)
                {
                    lastProjectName = File.ReadAllText(LastProjectCachePath);
                }

                return lastProjectName;
            }
            set
            {
                lastProjectName = value;
                File.WriteAllText(LastProjectCachePath, lastProjectName);
            }
        }

        public static string LastProjectDirPath
        {
            get
            {
                // With an empty last project name this is the Projects folder itself.
                return Path.Combine(ProjectsFolderPath, LastProjectName);
            }
        }

        public static string ProjectsFolderPath
        {
            get
            {
                var projectsDirPath = Path.Combine(GetBasePath(), "Projects");

                // The flag is set only when this call creates the folder; when it already exists,
                // the Exists check runs again on the next access.
                if (!projectsFolderChecked)
                {
                    if (!Directory.Exists(projectsDirPath))
                    {
                        Directory.CreateDirectory(projectsDirPath);
                        projectsFolderChecked = true;
                    }
                }

                return projectsDirPath;
            }
        }

        private static string GetBasePath()
        {
            // A relative path, resolved against the process's current directory.
            var basePath = "sdcard/Documents/Code";

            if (!basePathChecked)
            {
                if (!Directory.Exists(basePath))
                {
                    Directory.CreateDirectory(basePath);
                    basePathChecked = true;
                }
            }

            return basePath;
        }

        private static string LastProjectCachePath
        {
            get
            {
                var lastProjectCachePath = Path.Combine(GetBasePath(), "lastProjectName.txt");

                if (!lastProjectCacheChecked)
                {
                    if (!File.Exists(lastProjectCachePath))
                    {
                        File.WriteAllText(lastProjectCachePath, "");
                        lastProjectCacheChecked = true;
                    }
                }

                return lastProjectCachePath;
            }
        }
    }
}
