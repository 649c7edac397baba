/*
 * Reads project entries of either kind from JSON: each object is loaded whole, its isFolder value
 * picks Folder or CodeFile, and the serializer then fills that instance from the loaded object.
 */
namespace Shared.ProjectManagement
{
    using Models;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using Newtonsoft.Json.Linq;
    using System;

    public class ProjectContentJsonConverter : CustomCreationConverter<ProjectContent>
    {
        public override ProjectContent Create(Type objectType)
        {
            // This overload cannot see the JSON, so creation goes through the JObject overload.
            throw new NotSupportedException();
        }

        public ProjectContent Create(Type objectType, JObject jObject)
        {
            // Any object whose isFolder is false becomes a CodeFile.
            if ((bool)jObject.Property("isFolder"))
            {
                return new Folder();
            }
            else
            {
                return new CodeFile();
            }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Load the JSON for the Result into a JObject
            JObject jsonResult = JObject.Load(reader);
            ProjectContent realContent = Create(objectType, jsonResult);
            // Populate reads from the loaded JObject, since JObject.Load has already moved the
            // reader past this object.
            serializer.Populate(jsonResult.CreateReader(), realContent);
            return realContent;
        }
    }
}
