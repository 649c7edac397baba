/*
 * Tests saving the user profile through the bridge and reading it back from user.json in the app
 * data folder. PersistUser writes the profile and GetUser answers it. A premium profile whose
 * stored premium key has been changed is refused, and GetUser answers null for the whole profile.
 */
using System.IO;
using Newtonsoft.Json.Linq;
using Xunit;

namespace RalneRa.Tests
{
    public class UserTests
    {
        /// <summary>
        /// A profile that is not premium, with its id and settings.
        /// </summary>
        const string UserJson = @"{""id"":""0f8fad5b-d9cb-469f-a165-70867728950e"",""isUserPremium"":false,""settings"":{""autoSave"":true,""fontSize"":14}}";

        [Fact]
        public void PersistUserWritesTheProfileThatGetUserAnswers()
        {
            var webView = AppHost.Start();

            // Before any profile is saved, GetUser answers null.
            Assert.Equal("null", webView.Call("UserMethods.GetUser").Payload());
            webView.Call("UserMethods.PersistUser", "userJson", UserJson).Payload();

            Assert.True(File.Exists(Path.Combine(AppHost.AppDataPath, "user.json")));
            var user = JObject.Parse(webView.Call("UserMethods.GetUser").Payload());
            Assert.Equal("0f8fad5b-d9cb-469f-a165-70867728950e", (string)user["id"]);
            Assert.Equal(14, (int)user["settings"]["fontSize"]);
        }

        [Fact]
        public void GetUserRefusesAPremiumProfileWhoseKeyDoesNotMatch()
        {
            var webView = AppHost.Start();
            var userFile = Path.Combine(AppHost.AppDataPath, "user.json");

            // Only the app's own PersistUser writes a matching key.
            webView.Call("UserMethods.PersistUser", "userJson", UserJson.Replace("\"isUserPremium\":false", "\"isUserPremium\":true")).Payload();
            // The file as PersistUser wrote it is kept so the test can change it.
            var saved = JObject.Parse(File.ReadAllText(userFile));
            // The premium profile written by PersistUser is accepted.
            Assert.True((bool)JObject.Parse(webView.Call("UserMethods.GetUser").Payload())["isUserPremium"]);

            // Any other key value makes GetUser drop the whole profile, not just the premium flag.
            saved["premiumKey"] = "0000";
            File.WriteAllText(userFile, saved.ToString());
            Assert.Equal("null", webView.Call("UserMethods.GetUser").Payload());
        }
    }
}
