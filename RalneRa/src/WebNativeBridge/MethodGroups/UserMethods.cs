/*
 * Loads and saves the user record as "user.json" in the ApplicationData folder, reached through
 * HandleMethodCallRequest by group and method name; errors become FileSystemException with the
 * original as inner.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using RalneRa.WebNativeBridge.Exceptions;
using Shared.UserManagement;
using Shared.UserManagement.Models;

namespace RalneRa.WebNativeBridge.MethodGroups
{
	public class UserMethods : MethodGroup
	{
		public async Task<User> GetUser()
		{
			try
			{
			    var userFilePath = GetUserFilePath();
			    // A missing file, or one that UserManager reports as invalid, gives null rather
			    // than an error.
			    if (!File.Exists(userFilePath))
			    {
				    return null;
			    }

			    var user = new UserManager(File.ReadAllText(userFilePath), false);
			    if (!user.IsValid)
			    {
				    return null;
			    }

			    return user;
			}
            catch (Exception ex)
            {
				throw new FileSystemException("User loading error", ex);
            }
		}

		public async Task PersistUser(string userJson)
		{
			try
			{
				var user = new UserManager(userJson, true);
				// The file receives the AsJson form produced by UserManager, not the raw input
				// string.
				File.WriteAllText(GetUserFilePath(), user.AsJson);
			}
			catch (Exception ex)
			{
				throw new FileSystemException("User persistion error", ex);
			}
		}

        private string GetUserFilePath()
        {
            var path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            return Path.Combine(path, "user.json");
        }

		public override async Task HandleMethodCallRequest(CallCommand callCommand, Action<CallCommand, object> respondMethod)
		{
			// Commands for other groups, and unknown method names below, get no response.
			if (callCommand.MethodGroupName != GetType().Name)
			{
				return;
			}

			switch (callCommand.MethodName)
			{
				case nameof(GetUser):
					respondMethod(callCommand, await GetUser());
					break;

				case nameof(PersistUser):
					await PersistUser(callCommand.Parameters["userJson"]);
					respondMethod(callCommand, null);
					break;

				default:
					break;
			}
		}
    }
}
