/*
 * Collects the text of every file under a project folder into one ordered list, walking subfolders
 * by name before each folder's own files, also sorted by name.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace RalneRa.Services
{
    public class ScriptPreparator
    {
        public List<string> GetAllScriptsOfProject(string projectDirPath)
        {
            var projectDir = new DirectoryInfo(projectDirPath);
            var scripts = new List<string>();
            AddScriptsInDirectory(projectDir, ref scripts);

            return scripts;
        }

        private void AddScriptsInDirectory(DirectoryInfo dir, ref List<string> scriptList)
        {
            // add from nested directories first, but deepest folders first.
            foreach (var directory in dir.GetDirectories().OrderBy(d => d.Name))
                AddScriptsInDirectory(directory, ref scriptList);

            // after that, add from this directory
            foreach (var file in dir.GetFiles().OrderBy(f => f.Name))
                scriptList.Add(File.ReadAllText(file.FullName));
        }
    }
}
