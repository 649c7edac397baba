/*
 * Common fields for files and folders; the isFolder flag tells the converter which subtype to
 * create.
 */
namespace Shared.ProjectManagement.Models
{
    using Newtonsoft.Json;

    public class ProjectContent
    {
        [JsonProperty("isFolder")]
        public bool IsFolder { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("path")]
        public string Path { get; set; }
    }
}
