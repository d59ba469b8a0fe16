using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using App.Commands;
using SteelPlugin.Tests.Start;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using Xunit;

namespace SteelPlugin.Tests.Railings
{
    /// <summary>
    /// 006's railing commands from the start: RailingCommands, bound by the marked Bootstrapper to 042's host interface,
    /// is made with the plug-in's container; its four commands are listed, refused unlicensed and enabled by its own
    /// rule; behind the licence check the custom posts' storage it holds saves a post and its next start reads the
    /// saved posts back (the WPF windows in front of each job are followed through the code).
    /// </summary>
    [Collection("AppPaths")]
    public class RailingCommandsTests
    {
        private static readonly Assembly Plugin = typeof(MainPlugin).Assembly;
        private readonly StartedPlugin started;

        public RailingCommandsTests(StartedPlugin started) => this.started = started;

        private static int Id(string name) => (int)Plugin.GetType("M.CommandIds").GetField(name).GetValue(null);

        private IDocumentHost Host => started.Container.ResolveAll<IDocumentHost>().Single(h => h.GetType().FullName == "ParameterDialogs.RailingCommands");

        private static bool Registered(Guid guid) => (bool)Plugin.GetType("App.Naming.PostRegistry").GetMethod("Contains").Invoke(null, new object[] { guid });

        private static Document Document3D()
        {
            var document = Application.NewDocument();
            document.ActiveView = new View3D();
            return document;
        }

        private bool Enabled(int id, Document document)
        {
            var ui = new CommandUI(id) { Document = document };
            Host.BindCommandUI(ui);
            return ui.Enabled;
        }

        [Fact]
        public void RailingCommands_FromTheStart_AreListedRefusedUnlicensedAndEnabledOnlyIn3DViews()
        {
            var ids = new[] { "CreateRailing", "EditFragments", "ManipulateFragments", "CustomPostOptions" }.Select(Id).ToArray();
            Assert.Equal(ids, Host.GetMenuItems().Select(entry => entry.GetId()));
            // in 042's ribbon group and menu of its tools (HintText): the railing button with the three others under it
            var group = Application.ActiveMainWindow.RibbonBar.Tabs.Single().Groups.Single(g => g.Caption == ResourceStrings.HintText);
            Assert.Contains(ids[0], group.Buttons);
            var menu = Application.ActiveMainWindow.PluginMenus.Values.Single().SubMenus.Single(m => m.Caption == ResourceStrings.HintText);
            Assert.Equal(ids, menu.Items.Select(i => i.Key).Where(ids.Contains));
            foreach (int id in ids)
                Assert.False(started.Plugin.RunCommand(started.Document, id));

            // the model commands need a 3D view; the custom posts' options are always open
            Assert.True(Enabled(ids[0], Document3D()));
            Assert.False(Enabled(ids[1], Application.NewDocument()));
            Assert.True(Enabled(ids[3], Application.NewDocument()));

            // the context menu of a 3D path offers the railing along it; of other objects, nothing
            var args = new TrackingContextPopupMenuEventArgs { Object = new Path3D(Document3D()) };
            ((App.Selection.ApplicationModule)Host).OnPopupMenuShowing(args);
            Assert.Equal(ids[0], args.Menu.Items.Single().Key);
            args = new TrackingContextPopupMenuEventArgs { Object = new Node3D(Document3D()) };
            ((App.Selection.ApplicationModule)Host).OnPopupMenuShowing(args);
            Assert.Empty(args.Menu.Items);
        }

        [Fact]
        public void CustomPosts_SavedByTheStartedCommands_InTheLibraryFolderOfThePathSettings_AreRegisteredKeptAndAllReadBackAtTheNextStart_ATakenNameRefused()
        {
            // the custom-post window opens on the library folder of the path settings the started commands hold (their
            // JSON file); confirmed, the folder chosen is saved there and read back, then the post saved into it
            object paths = Host.GetType().GetField("pathProvider", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Host);
            string oldFolder = A.AppPaths.H, oldFile = A.AppPaths.h;
            A.AppPaths.H = Path.Combine(Path.GetTempPath(), "paths006_" + Guid.NewGuid().ToString("N"));
            A.AppPaths.h = Path.Combine(A.AppPaths.H, "paths.json");
            object storage = Host.GetType().GetField("postStorage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Host);
            MethodInfo save = storage.GetType().GetMethod("Save");
            string root = Path.Combine(Path.GetTempPath(), "posts006_" + Guid.NewGuid().ToString("N"));
            string template = Path.GetTempFileName();
            File.WriteAllText(template, "post");
            try
            {
                var library = (App.Naming.SavedPathSettings)paths.GetType().GetMethod("GetLibrary").Invoke(paths, null);
                library.RootPath = root;
                paths.GetType().GetMethod("SaveLibrary").Invoke(paths, new object[] { library });
                Assert.Contains(root.Replace(@"\", @"\\"), File.ReadAllText(A.AppPaths.h));
                Assert.Equal(root, ((App.Naming.SavedPathSettings)paths.GetType().GetMethod("GetLibrary").Invoke(paths, null)).RootPath);

                var guid = (Guid)save.Invoke(storage, new object[] { root, template, "Post" });
                Assert.Equal("post", File.ReadAllText(Path.Combine(root, "Post" + Path.GetExtension(template))));
                Assert.True(Registered(guid));

                // the same name again: refused as the command expects it (a message, then the window again)
                var refused = Assert.Throws<TargetInvocationException>(() => save.Invoke(storage, new object[] { root, template, "Post" }));
                Assert.Equal("LocalizedException", refused.InnerException.GetType().Name);

                // a second post saved beside the first: at the next start (the plug-in's settings read anew from their file,
                // no post registered yet) both are registered
                var second = (Guid)save.Invoke(storage, new object[] { root, template, "Post 2" });
                Plugin.GetType("E.SettingsProvider").GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
                object posts = Plugin.GetType("App.Naming.PostRegistry").GetField("posts", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                posts.GetType().GetMethod("Clear").Invoke(posts, null);
                Host.Start();
                Assert.True(Registered(guid));
                Assert.True(Registered(second));
            }
            finally
            {
                Directory.Delete(A.AppPaths.H, true);
                A.AppPaths.H = oldFolder;
                A.AppPaths.h = oldFile;
                File.Delete(template);
                if (Directory.Exists(root))
                    Directory.Delete(root, true);
            }
        }
    }
}
