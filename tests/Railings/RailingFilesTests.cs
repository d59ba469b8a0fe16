using System;
using System.IO;
using System.Reflection;
using App.Naming;
using NLog;
using TFlex.Model;
using Xunit;

namespace SteelPlugin.Tests.Railings
{
    // 006's files: the path settings that SettingsStore keeps as JSON, and new railing documents made from a
    // template by DocumentCreator.
    [Collection("AppPaths")]
    public class RailingFilesTests
    {
        private static readonly Assembly Plugin = typeof(TokenParser).Assembly;

        private static object Create(string type) =>
            Activator.CreateInstance(Plugin.GetType(type), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { LogManager.CreateNullLogger() }, null);

        private static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method).Invoke(target, args);

        // With no file the default folder is given; a saved path is read back from the JSON file (its folder
        // created on saving); a broken file gives the default again instead of failing.
        [Fact]
        public void PathSettingsAreSavedAsJsonAndReadBackAndABrokenFileGivesTheDefault()
        {
            string oldFolder = A.AppPaths.H, oldFile = A.AppPaths.h;
            string folder = Path.Combine(Path.GetTempPath(), "rail006_" + Guid.NewGuid().ToString("N"));
            A.AppPaths.H = folder;
            A.AppPaths.h = Path.Combine(folder, "paths.json");
            try
            {
                object store = Create("App.Naming.SettingsStore");
                Assert.Equal(folder, ((SavedPathSettings)Call(store, "GetItem")).SavedPath);

                Call(store, "SetItem", new SavedPathSettings { SavedPath = @"C:\posts" });
                Assert.Contains("\"SavedPath\"", File.ReadAllText(A.AppPaths.h));
                Assert.Equal(@"C:\posts", ((SavedPathSettings)Call(store, "GetItem")).SavedPath);

                File.WriteAllText(A.AppPaths.h, "{ not json");
                Assert.Equal(folder, ((SavedPathSettings)Call(store, "GetItem")).SavedPath);
            }
            finally
            {
                A.AppPaths.H = oldFolder;
                A.AppPaths.h = oldFile;
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        // A settings file holding a JSON null, or nothing, gives the default folder.
        [Fact]
        public void PathSettingsFileHoldingNullOrNothingGivesTheDefault()
        {
            string oldFolder = A.AppPaths.H, oldFile = A.AppPaths.h;
            string folder = Path.Combine(Path.GetTempPath(), "rail006_" + Guid.NewGuid().ToString("N"));
            A.AppPaths.H = folder;
            A.AppPaths.h = Path.Combine(folder, "paths.json");
            Directory.CreateDirectory(folder);
            try
            {
                object store = Create("App.Naming.SettingsStore");
                File.WriteAllText(A.AppPaths.h, "null");
                Assert.Equal(folder, ((SavedPathSettings)Call(store, "GetItem")).SavedPath);

                File.WriteAllText(A.AppPaths.h, string.Empty);
                Assert.Equal(folder, ((SavedPathSettings)Call(store, "GetItem")).SavedPath);
            }
            finally
            {
                A.AppPaths.H = oldFolder;
                A.AppPaths.h = oldFile;
                Directory.Delete(folder, true);
            }
        }

        // The document is made from the template, saved under the given name in the folder (created when
        // missing) and opened from there; a name already taken is refused and the file left as it was.
        [Fact]
        public void NewDocumentIsSavedFromTheTemplateAndReopenedAndATakenNameIsRefused()
        {
            string folder = Path.Combine(Path.GetTempPath(), "rail006_" + Guid.NewGuid().ToString("N"));
            string template = Path.GetTempFileName();
            try
            {
                object creator = Create("App.Naming.DocumentCreator");
                string name = "post1GetString390";
                var document = (Document)Call(creator, "OpenDocument", folder, template, name);

                string path = Path.Combine(folder, name);
                Assert.True(File.Exists(path));
                Assert.Equal(Path.GetFullPath(path), document.FileName);
                Assert.Contains(document, TFlex.Application.Documents);

                var refused = Assert.Throws<TargetInvocationException>(() => Call(creator, "OpenDocument", folder, template, name));
                Assert.Equal("App.Naming.LocalizedException", refused.InnerException.GetType().FullName);
                document.Close();
            }
            finally
            {
                File.Delete(template);
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }
    }
}
