/*
 * Project entry that holds nested entries; the constructor sets IsFolder so the JSON tells folders
 * apart from files.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Shared.ProjectManagement.Models
{
    public class Folder : ProjectContent
    {
        [JsonProperty("content")]
        public List<ProjectContent> Content { get; set; } = new List<ProjectContent>();

        public Folder() : base()
        {
            IsFolder = true;
        }

        [JsonProperty("isOpened")]
        public bool IsOpened { get; set; }
    }
}
