/*
 * Root of a project tree serialized with Json.NET; AsJson returns the whole tree as JSON and is
 * itself left out of that output.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Shared.ProjectManagement.Models
{
    public class Project
    {
        [JsonProperty("isProject")]
        public bool IsProject { get; set; } = true;

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("content")]
        public List<ProjectContent> Content { get; set; } = new List<ProjectContent>();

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
