/*
 * Rebuilds a project tree in memory from a folder under FilesAndDirs.ProjectsFolderPath, reading
 * every file's full text into a CodeFile. GetLastProject reopens the name stored in
 * FilesAndDirs.LastProjectName, and GetProject records the name there on success, so the next
 * start opens the same project. Folders are walked recursively, and each item's Path names its
 * parent folder relative to the project root.
 */
using Shared.ProjectManagement;
using Shared.ProjectManagement.Models;
using System.IO;
using System.Linq;

namespace RalneRa.Services
{
    public class ProjectLoader
    {
        public Project GetLastProject()
        {
            if (string.IsNullOrEmpty(FilesAndDirs.LastProjectName))
                return null; // no last open project.

            return GetProject(FilesAndDirs.LastProjectName);
        }

        public Project GetProject(string projectName)
        {
            var projectsRootDir = new DirectoryInfo(FilesAndDirs.ProjectsFolderPath);

            var projectDir = projectsRootDir.GetDirectories()
                .FirstOrDefault(d => d.Name == projectName);

            if (projectDir == null)
                return null; // a project with name 'projectName' could not be found

            // Only updated once the folder is found, so a failed lookup leaves the stored last
            // project as it was.
            FilesAndDirs.LastProjectName = projectName;

            return CreateProjectFromDirectory(projectDir);
        }

        private Project CreateProjectFromDirectory(DirectoryInfo projectDir)
        {
            var project = new Project { IsProject = true, Name = projectDir.Name };
            foreach (var dir in projectDir.GetDirectories())
            {
                // Items directly in the project root get the marker Path "(Project)" instead of a
                // folder path.
                var folder = new Folder
                {
                    Name = dir.Name,
                    Path = "(Project)"
                };

                AddDirectoriesToProjectRecursively(dir, folder);

                project.Content.Add(folder);
            }

            foreach (var file in projectDir.GetFiles())
            {
                var codeFile = new CodeFile
                {
                    Name = file.Name,
                    Path = "(Project)",
                    Content = File.ReadAllText(file.FullName)
                };

                project.Content.Add(codeFile);
            }

            return project;
        }

        private void AddDirectoriesToProjectRecursively(DirectoryInfo currentDir, Folder currentContentFolder)
        {
            foreach (var dir in currentDir.GetDirectories())
            {
                var folder = new Folder
                {
                    Name = dir.Name,
                    Path = GetPathInProject(currentContentFolder.Path, currentContentFolder.Name)
                };

                AddDirectoriesToProjectRecursively(dir, folder);
                currentContentFolder.Content.Add(folder);
            }

            foreach (var file in currentDir.GetFiles())
            {
                var codeFile = new CodeFile
                {
                    Name = file.Name,
                    Path = GetPathInProject(currentContentFolder.Path, currentContentFolder.Name),
                    Content = File.ReadAllText(file.FullName)
                };

                currentContentFolder.Content.Add(codeFile);
            }
        }

        private string GetPathInProject(string parentFolderPath, string parentFolderName)
        {
            // Strips the root marker so paths are relative: parent "(Project)" with name "src"
            // gives "(Project)/src", then "src"; parent "src" with name "lib" gives "src/lib".
            return (parentFolderPath + "/" + parentFolderName).Replace("(Project)/", "");
        }
    }
}
