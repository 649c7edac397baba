/*
 * Writes project content to disk under the projects folder, with one subclass per entity type
 * chosen by GetPersisterForEntity. Subclasses turn their JSON or paths into real paths through
 * GetContentRealPath. It strips the "(Project)" marker and joins the rest to the project
 * directory. EnsureInside then checks that each path resolved here stays within that directory.
 * The project directory comes either from the last project name or from a project's own name.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using Shared.ProjectManagement.Models;
using Android.App;

namespace RalneRa.Services
{
    public class EntityPersister
    {
        public virtual void Persist(string entityJson)
        {
        }
        public virtual void Delete(string entityJson)
        {
        }
        public virtual void Rename(string oldFullPath, string newFullPath)
        {
        }

        /// <summary>
        /// Maps "project", "file" or "folder" to a new persister; any other name, compared
        /// case-sensitively, throws.
        /// </summary>
        public static EntityPersister GetPersisterForEntity(string entityTypeName)
        {
            switch (entityTypeName)
            {
                case "project":
                    return new ProjectPersister();

                case "file":
                    return new FilePersister();

                case "folder":
                    return new FolderPersister();
            }
            throw new Exception($"EntityPersister.GetPersisterForEntity cannot recognize entity type '{entityTypeName}'.");
        }

        /// <summary>
        /// Each child carries its own Path, so it is resolved from the project root rather than
        /// from the parent's real path. Folders are created when missing before their children are
        /// written, and code files overwrite any existing file.
        /// </summary>
        protected void PersistContentRecursively(ProjectContent content, string projectDirPath)
        {
            var contentPath = GetContentRealPath(projectDirPath, content.Path, content.Name);
            if (content is Folder)
            {
                var folder = (Folder)content;
                if (!Directory.Exists(contentPath))
                {
                    Directory.CreateDirectory(contentPath);
                }
                foreach (var subContent in folder.Content)
                {
                    PersistContentRecursively(subContent, projectDirPath);
                }
            }

            if (content is CodeFile)
            {
                var codeFile = (CodeFile)content;
                File.WriteAllText(contentPath, codeFile.Content);
            }
        }

        /// <summary>
        /// Example: project dir "Projects/Demo", path "(Project)/src" and name "a.js" give
        /// "Projects/Demo/src/a.js". A path of just "(Project)" reduces to empty and gives
        /// "Projects/Demo/a.js".
        /// </summary>
        protected string GetContentRealPath(string projectDirPath, string contentPath, string contentName)
        {
            string environmentDependentContentPath = GetEnvironmentDependentContentPath(contentPath);
            if (!string.IsNullOrEmpty(environmentDependentContentPath))
            {
                return EnsureInside(projectDirPath, Path.Combine(projectDirPath, environmentDependentContentPath, contentName));
            }
            else
            {
                return EnsureInside(projectDirPath, Path.Combine(projectDirPath, contentName));
            }
        }

        protected string GetContentRealPath(string projectDirPath, string contentFullPath)
        {
            string environmentDependentContentPath = GetEnvironmentDependentContentPath(contentFullPath);
            return EnsureInside(projectDirPath, Path.Combine(projectDirPath, environmentDependentContentPath));
        }

        private static string EnsureInside(string baseDirPath, string path)
        {
            // Full paths resolve ".." segments; the trailing separator is trimmed so the prefix
            // test below adds exactly one.
            var fullBase = Path.GetFullPath(baseDirPath).TrimEnd(Path.DirectorySeparatorChar);
            var fullPath = Path.GetFullPath(path);
            // Adding the separator keeps a sibling such as "Projects/Demo2/x" from passing as
            // inside "Projects/Demo". The base path itself is accepted, and the caller gets back
            // the unresolved path.
            if (fullPath != fullBase && !fullPath.StartsWith(fullBase + Path.DirectorySeparatorChar, StringComparison.Ordinal))
            {
                throw new Exception($"Path '{path}' is outside of the folder '{baseDirPath}'.");
            }
            return path;
        }

        private string GetEnvironmentDependentContentPath(string contentPath)
        {
            var realPath = contentPath.Replace("(Project)", "");
            if (realPath.StartsWith("/"))
            {
                realPath = realPath.Substring(1);
            }

            return realPath.Replace('/', Path.DirectorySeparatorChar);
        }

        protected string GetProjectDirPath()
        {
            return EnsureInside(FilesAndDirs.ProjectsFolderPath, FilesAndDirs.LastProjectDirPath);
        }

        protected string GetProjectDirPath(Project project)
        {
            return GetProjectDirPath(project.Name);
        }

        private string GetProjectDirPath(string projectName)
        {
            return EnsureInside(FilesAndDirs.ProjectsFolderPath, Path.Combine(FilesAndDirs.ProjectsFolderPath, projectName));
        }
    }
}
