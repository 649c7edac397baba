/*
 * Saves, deletes and renames project folders inside FilesAndDirs.ProjectsFolderPath, reading
 * projects from JSON with ProjectContentJsonConverter. Every operation checks its target path with
 * EnsureInsideProjectsFolder before touching the disk. Each keeps FilesAndDirs.LastProjectName
 * pointing at a project that exists: the saved one, the renamed one, or after a delete the first
 * folder left.
 */
using RalneRa.WebNativeBridge.Exceptions;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using Shared.ProjectManagement;
using Shared.ProjectManagement.Models;

namespace RalneRa.Services
{
    /// <summary>
    /// Provides save, load, rename and delete processes for *.project files.
    /// </summary>
    public class ProjectPersister : EntityPersister
    {
        /// <summary>
        /// Save
        /// </summary>
        /// <param name="entityJson"></param>
        public override void Persist(string entityJson)
        {
            var project = JsonConvert.DeserializeObject<Project>(entityJson, new ProjectContentJsonConverter());

            var projectDirPath = GetProjectDirPath(project);
            EnsureInsideProjectsFolder(projectDirPath, project.Name);
            // Creates the project folder if needed before the content loop below writes into it.
            PersistProjectDirectory(projectDirPath);

            foreach (var content in project.Content)
                PersistContentRecursively(content, projectDirPath);

            FilesAndDirs.LastProjectName = project.Name;
        }

        public override void Delete(string entityJson)
        {
            var project = JsonConvert.DeserializeObject<Project>(entityJson, new ProjectContentJsonConverter());
            var projectDirPath = GetProjectDirPath(project);
            EnsureInsideProjectsFolder(projectDirPath, project.Name);

            if (Directory.Exists(projectDirPath))
                Directory.Delete(projectDirPath, true);

            // When no project folders remain this stores an empty string, which
            // ProjectLoader.GetLastProject treats as no last project.
            FilesAndDirs.LastProjectName = FindAnExistingProjectName();
        }

        public override void Rename(string oldProjectName, string newProjectName)
        {
            var oldProjectPath = Path.Combine(FilesAndDirs.ProjectsFolderPath, oldProjectName);
            EnsureInsideProjectsFolder(oldProjectPath, oldProjectName);

            if (!Directory.Exists(oldProjectPath))
                throw new Exception($"Project folder with name '{oldProjectName}' does not exist, therefore cannot be renamed.");

            var newProjectPath = Path.Combine(FilesAndDirs.ProjectsFolderPath, newProjectName);
            EnsureInsideProjectsFolder(newProjectPath, newProjectName);

            // Both names are checked before moving, so the only rename that proceeds is from an
            // existing folder to a free name.
            if (Directory.Exists(newProjectPath))
                throw new FileSystemException($"Target project folder with name '{newProjectName}' exists, therefore '{oldProjectName}' cannot be renamed.");

            Directory.Move(oldProjectPath, newProjectPath);

            FilesAndDirs.LastProjectName = newProjectName;
        }

        // Should make sure there is a last project
        private string FindAnExistingProjectName()
        {
            // The first directory in enumeration order is taken, which is not necessarily the most
            // recently used project.
            var dir = new DirectoryInfo(FilesAndDirs.ProjectsFolderPath).GetDirectories().FirstOrDefault();

            // a file folder did not exist
            if (dir == null)
                return string.Empty;

            return dir.Name;
        }

        private static void EnsureInsideProjectsFolder(string projectDirPath, string projectName)
        {
            var rootPath = string.IsNullOrEmpty(FilesAndDirs.ProjectsFolderPath) ? "." : FilesAndDirs.ProjectsFolderPath;
            // Builds the root with exactly one trailing separator so prefix matching cannot accept
            // a sibling such as "projects2" for root "projects".
            var root = Path.GetFullPath(rootPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(projectDirPath);

            // A path equal to the root fails too: with root "/data/projects/", an empty or "."
            // name resolves to "/data/projects" and throws, as does "../x" resolving to "/data/x".
            if (!fullPath.StartsWith(root, StringComparison.Ordinal) || fullPath.Length <= root.Length)
                throw new FileSystemException($"Project name '{projectName}' does not denote a folder inside the projects folder.");
        }

        private void PersistProjectDirectory(string projectDirPath)
        {
            // if already exists, quit
            if (Directory.Exists(projectDirPath))
                return;

            Directory.CreateDirectory(projectDirPath);
        }
    }
}
