/*
 * Creates, deletes and renames folders inside the last opened project, resolving each path through
 * EntityPersister so it stays inside that project's folder.
 */
using System;
using System.IO;
using RalneRa.WebNativeBridge.Exceptions;
using Newtonsoft.Json;
using Shared.ProjectManagement;
using Shared.ProjectManagement.Models;

namespace RalneRa.Services
{
    public class FolderPersister : EntityPersister
    {
        public override void Persist(string entityJson)
        {
            // Deserializes with ProjectContentJsonConverter and then writes the folder together
            // with all its nested folders and code files.
            var entity = JsonConvert.DeserializeObject<Folder>(entityJson, new ProjectContentJsonConverter());
            PersistContentRecursively(entity, GetProjectDirPath());
        }

        public override void Delete(string entityJson)
        {
            var path = GetRealPathOfEntity(entityJson);

			if (Directory.Exists(path))
			{
				// Deletes recursively, including all files and subfolders; a missing folder is
				// skipped.
				Directory.Delete(path, true);
			}
		}

        public override void Rename(string oldFullPath, string newFullPath)
        {
            var currentPath = GetContentRealPath(GetProjectDirPath(), oldFullPath);
            if (!Directory.Exists(currentPath))
            {
                throw new Exception($"Folder with name '{oldFullPath}' does not exist, therefore cannot be renamed.");
            }

            var newPath = GetContentRealPath(GetProjectDirPath(), newFullPath);
            // Moving onto an existing folder is refused up front instead of merging the two.
            if (Directory.Exists(newPath))
            {
                throw new FileSystemException($"Target folder with name '{newFullPath}' exists, therefore '{oldFullPath}' cannot be renamed.");
            }

            Directory.Move(currentPath, newPath);
        }

        private string GetRealPathOfEntity(string entityJson)
        {
			// Deserialized without the converter; only Path and Name are read.
			var entity = JsonConvert.DeserializeObject<Folder>(entityJson);
			return GetContentRealPath(GetProjectDirPath(), entity.Path, entity.Name);
		}
    }
}
