/*
 * Creates, deletes and renames single code files inside the last opened project, using
 * EntityPersister's path resolution so each target stays inside that project's folder.
 */
using System;
using System.IO;
using RalneRa.WebNativeBridge.Exceptions;
using Newtonsoft.Json;
using Shared.ProjectManagement.Models;

namespace RalneRa.Services
{
    public class FilePersister : EntityPersister
    {
        public override void Persist(string entityJson)
        {
            var entity = JsonConvert.DeserializeObject<CodeFile>(entityJson);
            // Overwrites an existing file; the parent folder is not created here, so it must
            // already exist.
            File.WriteAllText(GetContentRealPath(GetProjectDirPath(), entity.Path, entity.Name), entity.Content);
        }

        public override void Delete(string entityJson)
        {
            var entity = JsonConvert.DeserializeObject<CodeFile>(entityJson);
            var path = GetContentRealPath(GetProjectDirPath(), entity.Path, entity.Name);
            
            // Deleting a file that does not exist does nothing.
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        public override void Rename(string oldFullPath, string newFullPath)
        {
            var currentPath = GetContentRealPath(GetProjectDirPath(), oldFullPath);
            if (!File.Exists(currentPath))
            {
                // This plain Exception is wrapped by ProjectMethods.Rename, while the
                // FileSystemException below reaches the caller unchanged.
                throw new Exception($"File with name '{oldFullPath}' does not exist, therefore cannot be renamed.");
            }

            var newPath = GetContentRealPath(GetProjectDirPath(), newFullPath);
            if (File.Exists(newPath))
            {
                throw new FileSystemException($"Target file with name '{newFullPath}' exists, therefore '{oldFullPath}' cannot be renamed.");
            }

            File.Move(currentPath, newPath);
        }
    }
}
