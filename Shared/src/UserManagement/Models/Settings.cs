/*
 * Editor and account preferences stored inside a user record, each mapped to a camelCase JSON
 * name; values absent from the JSON stay false or zero.
 */
namespace Shared.UserManagement.Models
{
    using Newtonsoft.Json;

    public class Settings
    {
        [JsonProperty("autoSave")]
        public bool AutoSave { get; set; }

        [JsonProperty("codeCompletion")]
        public bool CodeCompletion { get; set; }

        [JsonProperty("symbolRow")]
        public bool SymbolRow { get; set; }

        [JsonProperty("numberRow")]
        public bool NumberRow { get; set; }

        [JsonProperty("fontSize")]
        public int FontSize { get; set; }

        [JsonProperty("showAdvertisements")]
        public bool ShowAdvertisements { get; set; }
    }
}
