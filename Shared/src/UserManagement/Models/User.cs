/*
 * User record stored as JSON: a new user gets a random Guid id, and the string constructor copies
 * the id, premium flag, key and settings from a deserialized user.
 */
namespace Shared.UserManagement.Models
{
    using System;
    using Newtonsoft.Json;

    public class User
    {
        public User()
        {
            Id = Guid.NewGuid();
        }

        public User(string userJson) : this()
        {
            // Json.NET calls the parameterless constructor here, so a fresh Guid is made first;
            // the JSON id replaces it only when present.
            User tempUser = JsonConvert.DeserializeObject<User>(userJson);
            this.Id = tempUser.Id;
            this.IsUserPremium = tempUser.IsUserPremium;
            this.PremiumKey = tempUser.PremiumKey;
            this.Settings = tempUser.Settings;
        }

        [JsonProperty("id")]
        public Guid Id { get; set; }

        [JsonProperty("isUserPremium")]
        public bool IsUserPremium { get; set; }

        [JsonProperty("premiumKey")]
        public string PremiumKey { get; set; }

        [JsonProperty("settings")]
        public Settings Settings { get; set; }

        [JsonIgnore]
        public string AsJson
        {
            get
            {
                return JsonConvert.SerializeObject(this);
            }
        }
    }
}
