/*
 * Tests the project calls that the page makes through the bridge: saving, loading, deleting and
 * renaming projects, folders and files under the projects folder. Entities travel as JSON with
 * isProject or isFolder, name, path and content; folder content is an array and file content is a
 * string. "(Project)" at the start of a path stands for the folder of
 * FilesAndDirs.LastProjectName. The checks look at disk through AppHost.ProjectPath and at the
 * last project name. Refused calls answer an error, either a generic "<operation> error" or a
 * message naming the paths involved.
 */
using System.IO;
using System.Linq;
using Android.Webkit;
using Newtonsoft.Json.Linq;
using RalneRa.Services;
using Xunit;

namespace RalneRa.Tests
{
    public class ProjectTests
    {
        // Projects/demo: main.js, src/a.js; Projects/other: empty. demo is the last project.
        static WebView StartWithProjects()
        {
            var webView = AppHost.Start();
            Directory.CreateDirectory(AppHost.ProjectPath("demo", "src"));
            Directory.CreateDirectory(AppHost.ProjectPath("other"));
            File.WriteAllText(AppHost.ProjectPath("demo", "main.js"), "main();");
            File.WriteAllText(AppHost.ProjectPath("demo", "src", "a.js"), "var a;");
            // Paths that begin with "(Project)" now resolve into demo.
            FilesAndDirs.LastProjectName = "demo";
            return webView;
        }

        [Fact]
        public void PersistProjectWritesItsTreeAndMakesItTheLastProject()
        {
            var webView = AppHost.Start();
            // Each child's path is its parent's path, so b.js inside lib has the path
            // "(Project)/src/lib".
            var project = @"{""isProject"":true,""name"":""new"",""content"":[
                {""isFolder"":true,""name"":""src"",""path"":""(Project)"",""content"":[
                    {""isFolder"":true,""name"":""lib"",""path"":""(Project)/src"",""content"":[
                        {""isFolder"":false,""name"":""b.js"",""path"":""(Project)/src/lib"",""content"":""var b;""}]}]},
                {""isFolder"":false,""name"":""main.js"",""path"":""(Project)"",""content"":""main();""}]}";

            // A successful Persist answers the JSON text "null".
            Assert.Equal("null", webView.Call("ProjectMethods.Persist", "entityType", "project", "entityJson", project).Payload());

            Assert.Equal("var b;", File.ReadAllText(AppHost.ProjectPath("new", "src", "lib", "b.js")));
            Assert.Equal("main();", File.ReadAllText(AppHost.ProjectPath("new", "main.js")));
            // Saving a whole project also makes it the last project.
            Assert.Equal("new", FilesAndDirs.LastProjectName);
        }

        [Fact]
        public void PersistFolderAndFileWriteIntoTheLastProject()
        {
            var webView = StartWithProjects();

            // demo is the last project, so this folder and its nested file are written under
            // demo/src.
            webView.Call("ProjectMethods.Persist", "entityType", "folder", "entityJson",
                @"{""isFolder"":true,""name"":""lib"",""path"":""(Project)/src"",""content"":[{""isFolder"":false,""name"":""c.js"",""path"":""(Project)/src/lib"",""content"":""var c;""}]}").Payload();
            // Saving a file that already exists replaces its content.
            webView.Call("ProjectMethods.Persist", "entityType", "file", "entityJson",
                @"{""isFolder"":false,""name"":""main.js"",""path"":""(Project)"",""content"":""changed();""}").Payload();

            Assert.Equal("var c;", File.ReadAllText(AppHost.ProjectPath("demo", "src", "lib", "c.js")));
            Assert.Equal("changed();", File.ReadAllText(AppHost.ProjectPath("demo", "main.js")));
        }

        [Fact]
        public void GetProjectLoadsTheTreeAndMakesItTheLastProject()
        {
            var webView = StartWithProjects();

            // The listing order is not relied on, so the names are sorted before they are
            // compared.
            Assert.Equal(new[] { "demo", "other" }, JArray.Parse(webView.Call("ProjectMethods.GetProjectList").Payload()).Select(n => (string)n).OrderBy(n => n));
            Assert.Equal("demo", (string)JObject.Parse(webView.Call("ProjectMethods.GetLastProject").Payload())["name"]);

            var project = JObject.Parse(webView.Call("ProjectMethods.GetProject", "projectName", "demo").Payload());
            var src = project["content"].Single(c => (string)c["name"] == "src");
            Assert.True((bool)src["isFolder"]);
            // The src folder's content is an array holding the one file a.js, which carries its
            // text as content.
            Assert.Equal("var a;", (string)src["content"].Single()["content"]);
            Assert.Equal("main();", (string)project["content"].Single(c => (string)c["name"] == "main.js")["content"]);

            // An empty project loads with an empty content array, and loading it makes it the last
            // project.
            Assert.Empty(JObject.Parse(webView.Call("ProjectMethods.GetProject", "projectName", "other").Payload())["content"]);
            Assert.Equal("other", FilesAndDirs.LastProjectName);
            // A project that does not exist answers null rather than an error.
            Assert.Equal("null", webView.Call("ProjectMethods.GetProject", "projectName", "missing").Payload());
        }

        [Fact]
        public void GetLastProjectIsNullWhenThereIsNone()
        {
            Assert.Equal("null", AppHost.Start().Call("ProjectMethods.GetLastProject").Payload());
        }

        [Fact]
        public void DeleteRemovesFileFolderAndProject()
        {
            var webView = StartWithProjects();

            // Deleting a file needs only its name and path, with no content.
            webView.Call("ProjectMethods.Delete", "entityType", "file", "entityJson", @"{""isFolder"":false,""name"":""main.js"",""path"":""(Project)""}").Payload();
            Assert.False(File.Exists(AppHost.ProjectPath("demo", "main.js")));

            webView.Call("ProjectMethods.Delete", "entityType", "folder", "entityJson", @"{""isFolder"":true,""name"":""src"",""path"":""(Project)"",""content"":[]}").Payload();
            Assert.False(Directory.Exists(AppHost.ProjectPath("demo", "src")));

            webView.Call("ProjectMethods.Delete", "entityType", "project", "entityJson", @"{""isProject"":true,""name"":""demo"",""content"":[]}").Payload();
            Assert.False(Directory.Exists(AppHost.ProjectPath("demo")));
            // Deleting the last project makes the remaining project the last one.
            Assert.Equal("other", FilesAndDirs.LastProjectName);

            webView.Call("ProjectMethods.Delete", "entityType", "project", "entityJson", @"{""isProject"":true,""name"":""other"",""content"":[]}").Payload();
            // With no project left, the last project name becomes empty text, not null.
            Assert.Equal("", FilesAndDirs.LastProjectName);
        }

        [Fact]
        public void RenameMovesFileFolderAndProject()
        {
            var webView = StartWithProjects();

            // File and folder renames take full paths that begin with "(Project)", while a project
            // rename takes bare project names.
            webView.Call("ProjectMethods.Rename", "entityType", "file", "oldFullPath", "(Project)/src/a.js", "newFullPath", "(Project)/src/b.js").Payload();
            Assert.Equal("var a;", File.ReadAllText(AppHost.ProjectPath("demo", "src", "b.js")));

            // A moved folder takes its content with it, including the file renamed just before.
            webView.Call("ProjectMethods.Rename", "entityType", "folder", "oldFullPath", "(Project)/src", "newFullPath", "(Project)/lib").Payload();
            Assert.True(File.Exists(AppHost.ProjectPath("demo", "lib", "b.js")));

            webView.Call("ProjectMethods.Rename", "entityType", "project", "oldFullPath", "demo", "newFullPath", "renamed").Payload();
            Assert.True(File.Exists(AppHost.ProjectPath("renamed", "main.js")));
            // Renaming the last project also updates the last project name.
            Assert.Equal("renamed", FilesAndDirs.LastProjectName);
        }

        [Fact]
        public void RenameRefusesMissingSourcesExistingTargetsAndOutsidePaths()
        {
            var webView = StartWithProjects();
            // Each rename here is meant to fail, so the helper returns the error text.
            string Rename(string entityType, string oldPath, string newPath) =>
                webView.Call("ProjectMethods.Rename", "entityType", entityType, "oldFullPath", oldPath, "newFullPath", newPath).Error();

            // A missing source of any entity type gives only the generic error.
            Assert.Equal("Rename error", Rename("file", "(Project)/missing.js", "(Project)/b.js"));
            Assert.Equal("Rename error", Rename("folder", "(Project)/missing", "(Project)/lib"));
            Assert.Equal("Rename error", Rename("project", "missing", "new"));
            // An existing target gives a message naming both the target and the source.
            Assert.Equal("Target file with name '(Project)/main.js' exists, therefore '(Project)/src/a.js' cannot be renamed.", Rename("file", "(Project)/src/a.js", "(Project)/main.js"));
            // "(Project)" is the project folder itself, so it counts as an existing target folder.
            Assert.StartsWith("Target folder with name '(Project)' exists", Rename("folder", "(Project)/src", "(Project)"));
            Assert.StartsWith("Target project folder with name 'other' exists", Rename("project", "demo", "other"));
            // A path that climbs out of the project with ".." is refused with the generic error.
            Assert.Equal("Rename error", Rename("file", "(Project)/main.js", "(Project)/../other/main.js"));
            Assert.Equal("Project name '../outside' does not denote a folder inside the projects folder.", Rename("project", "demo", "../outside"));
            // None of the refused renames moved or removed anything.
            Assert.True(File.Exists(AppHost.ProjectPath("demo", "main.js")));

            // The same old and new path does nothing, even for a missing entity.
            Assert.Equal("null", webView.Call("ProjectMethods.Rename", "entityType", "file", "oldFullPath", "(Project)/x.js", "newFullPath", "(Project)/x.js").Payload());
        }

        [Fact]
        public void UnknownEntityTypesAndOutsidePathsAreRefused()
        {
            var webView = StartWithProjects();

            // An entity type other than project, folder or file is refused by all three calls.
            Assert.Equal("Persist error", webView.Call("ProjectMethods.Persist", "entityType", "module", "entityJson", "{}").Error());
            Assert.Equal("Delete error", webView.Call("ProjectMethods.Delete", "entityType", "module", "entityJson", "{}").Error());
            Assert.Equal("Rename error", webView.Call("ProjectMethods.Rename", "entityType", "module", "oldFullPath", "a", "newFullPath", "b").Error());

            // A path that climbs into the other project is refused, and no file is written there.
            Assert.Equal("Persist error", webView.Call("ProjectMethods.Persist", "entityType", "file", "entityJson",
                @"{""isFolder"":false,""name"":""x.js"",""path"":""(Project)/../other"",""content"":""""}").Error());
            Assert.False(File.Exists(AppHost.ProjectPath("other", "x.js")));
            // A project named ".." would name the projects folder itself. The delete is refused
            // and that folder stays.
            Assert.Equal("Delete error", webView.Call("ProjectMethods.Delete", "entityType", "project", "entityJson", @"{""isProject"":true,""name"":"".."",""content"":[]}").Error());
            Assert.True(Directory.Exists(FilesAndDirs.ProjectsFolderPath));
        }
    }
}
