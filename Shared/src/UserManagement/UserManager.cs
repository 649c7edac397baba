/*
 * Extends User with premium-key checks. A key is the SHA-256 hash of the user id string joined
 * with a fixed salt, and IsValid compares the stored key with it. Users who are not premium are
 * always valid. The JSON constructor can fill in a missing key for a premium user.
 */
namespace Shared.UserManagement
{
    using Models;
    using Newtonsoft;
    using EasyEncryption;
    using Newtonsoft.Json;

    public class UserManager : User
    {
        public UserManager() : base()
        {
        }

        public UserManager(string userJson, bool makeItValid = false) : base(userJson)
        {
            // Only when makeItValid is set and the user is premium without a key; a wrong key that
            // is already there is left unchanged.
            if (makeItValid && IsUserPremium && string.IsNullOrEmpty(PremiumKey))
            {
                PremiumKey = GeneratePremiumKey();
            }
        }

        /// <summary>
        /// Kept out of JSON because it is computed from the other fields.
        /// </summary>
        [JsonIgnore]
        public bool IsValid
        {
            get
            {
                return IsPremiumKeyValid();
            }
        }

        private bool IsPremiumKeyValid()
        {
            if (!IsUserPremium)
            {
                return true;
            }
            
            return PremiumKey == GeneratePremiumKey();
        }

        private string GeneratePremiumKey()
        {
            string idStr = Id.ToString();
            string secret = "PREMIUM_KEY_SALT_PLACEHOLDER";
            // The key depends on Id, so changing Id makes an old key fail the check.
            return SHA.ComputeSHA256Hash(idStr + secret);
        }
    }
}
