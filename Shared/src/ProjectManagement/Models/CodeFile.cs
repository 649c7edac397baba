/*
 * Project entry holding a file's text and its dirty, undo and redo flags as JSON properties.
 */
namespace Shared.ProjectManagement.Models
{
    using Newtonsoft.Json;

    public class CodeFile : ProjectContent
    {
        [JsonProperty("isDirty")]
        public bool IsDirty { get; set; }

        [JsonProperty("isUndoable")]
        public bool IsUndoable { get; set; }

        [JsonProperty("isRedoable")]
        public bool IsRedoable { get; set; }

        [JsonProperty("content")]
        public string Content { get; set; }
    }
}
