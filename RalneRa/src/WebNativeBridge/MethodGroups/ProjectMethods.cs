/*
 * Exposes project storage to the web side of the bridge. HandleMethodCallRequest picks a method by
 * the command's group and method names, pulls its string parameters and sends the result through
 * respondMethod. The write operations send null as their result. Each operation reports failures
 * as FileSystemException, mostly with a short message and the original exception as inner.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using RalneRa.Services;
using RalneRa.WebNativeBridge.Exceptions;
using Shared.ProjectManagement.Models;

namespace RalneRa.WebNativeBridge.MethodGroups
{
	public class ProjectMethods : MethodGroup
	{
		public async Task<Project> GetLastProject()
		{
			try
			{
				var loader = new ProjectLoader();
				return loader.GetLastProject();
			}
			catch (Exception ex)
			{
				throw new FileSystemException("Last project cannot be loaded", ex);
			}
		}

		public async Task<Project> GetProject(string projectName)
		{
			try
			{
				var loader = new ProjectLoader();
				return loader.GetProject(projectName);
			}
			catch (Exception ex)
			{
				throw new FileSystemException("Project cannot be loaded", ex);
			}
		}

		public async Task<List<string>> GetProjectList()
		{
			try
			{
				var projectsDir = new DirectoryInfo(FilesAndDirs.ProjectsFolderPath);
				// Each subdirectory of the Projects folder counts as a project; only the directory
				// names are returned.
				return new List<string>(projectsDir.GetDirectories().Select(d => d.Name));
			}
			catch (Exception ex)
			{
				throw new FileSystemException("Project list cannot be loaded", ex);
			}
		}

		public async Task Persist(string entityType, string entityJson)
		{
			try
			{
				// An unknown entity type throws inside the try, so it also reaches the caller as
				// "Persist error".
				var persister = EntityPersister.GetPersisterForEntity(entityType);
				persister.Persist(entityJson);
			}
			catch (Exception ex)
			{
				throw new FileSystemException("Persist error", ex);
			}
		}

		public async Task Delete(string entityType, string entityJson)
        {
			try
			{
				var persister = EntityPersister.GetPersisterForEntity(entityType);
				persister.Delete(entityJson);
			}
			catch (Exception ex)
			{
				throw new FileSystemException("Delete error", ex);
			}

        }

		public async Task Rename(string entityType, string oldFullPath, string newFullPath)
		{
			try
			{
				// Equal paths return early; otherwise the persister would find the target already
				// existing and refuse the rename.
				if (oldFullPath == newFullPath)
				{
					return;
				}


				var persister = EntityPersister.GetPersisterForEntity(entityType);

				persister.Rename(oldFullPath, newFullPath);

			}
			catch (FileSystemException)
			{
				// A FileSystemException from the persister, such as an existing target, is
				// rethrown unchanged so its specific message is kept; other errors become "Rename
				// error".
				throw;
			}
			catch (Exception ex)
			{
				throw new FileSystemException("Rename error", ex);
			}
		}

		public override async Task HandleMethodCallRequest(CallCommand callCommand, Action<CallCommand, object> respondMethod)
		{
			// Commands for other method groups are ignored without any response.
			if (callCommand.MethodGroupName != GetType().Name)
			{
				return;
			}

			switch (callCommand.MethodName)
			{
				case nameof(GetProjectList):
					respondMethod(callCommand, await GetProjectList());
					break;

				case nameof(GetLastProject):
					respondMethod(callCommand, await GetLastProject());
					break;

				case nameof(GetProject):
					respondMethod(callCommand, await GetProject(callCommand.Parameters["projectName"]));
					break;

				case nameof(Persist):
					await Persist(
						callCommand.Parameters["entityType"],
						callCommand.Parameters["entityJson"]
					);
					// respondMethod is called only after the write succeeded; an exception skips
					// it and leaves HandleMethodCallRequest.
					respondMethod(callCommand, null);
					break;

				case nameof(Delete):
					await Delete(callCommand.Parameters["entityType"],
								 callCommand.Parameters["entityJson"]);

					respondMethod(callCommand, null);
					break;

				case nameof(Rename):
					await Rename(
						callCommand.Parameters["entityType"],
						callCommand.Parameters["oldFullPath"],
						callCommand.Parameters["newFullPath"]
					);
					respondMethod(callCommand, null);
					break;

				// An unknown method name also ends without calling respondMethod.
				default:
					break;
			}
		}
    }
}
