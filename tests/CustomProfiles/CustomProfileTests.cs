using System;
using System.IO;
using System.Linq;
using System.Reflection;
using App.Commands;
using Bootstrap;
using DocumentAccess;
using Newtonsoft.Json;
using Profiles;
using SteelPlugin.Tests.Start;
using Status;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model2D;
using WELBETOR.RalreRio.Beams.Profiles.Storage;
using Xunit;

namespace SteelPlugin.Tests.CustomProfiles
{
    /// <summary>
    /// Custom profiles: 043's plug-in, a host of the start (its marked module binds it to 042's host interface), with
    /// "create profile" and the profile library in the beams' ribbon group and menu; behind the licence check their ids
    /// stop at 033's create-profile window and 001's catalogue window (WPF, which does not run here), and what follows
    /// runs as those windows hand on to 033's document handler; a profile's drawing closed through the host is saved
    /// into the user's catalogue. 016's macro entry reaches the updater through the start's container.
    /// </summary>
    [Collection("AppPaths")]
    public class CustomProfileTests
    {
        private readonly StartedPlugin started;

        public CustomProfileTests(StartedPlugin started) => this.started = started;

        private static readonly Assembly PluginAssembly = typeof(IDocumentHandler).Assembly;

        /// <summary>043's plug-in as the start made it.</summary>
        private IDocumentHost ProfilePlugin() =>
            started.Container.ResolveAll<IDocumentHost>().Single(h => h.GetType().FullName == "ProfilePlugin.BeamProfilePlugin");

        /// <summary>The plug-in's own texts (its encoded table, decoded by the plug-in at run time).</summary>
        private static string Text(int n) =>
            (string)PluginAssembly.GetType("ProfilePlugin.Localization.StringTable").GetMethod("Text" + n.ToString("00")).Invoke(null, null);

        /// <summary>033's hidden strings (its own accessors).</summary>
        private static string Text033(int n) =>
            (string)PluginAssembly.GetType("DocumentAccess.Resources.ResourceStrings").GetMethod("GetString" + n).Invoke(null, null);

        private static void Send(int id) => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(Application.NewDocument(), id);

        /// <summary>The command is in the beams' ribbon group and menu, and refused unlicensed.</summary>
        private void AssertListedAndRefused(int id)
        {
            var tab = Application.ActiveMainWindow.RibbonBar.Tabs.Single();
            Assert.Contains(id, tab.Groups.Single(g => g.Caption == ResourceStrings.TooltipText).Buttons);
            var menu = Application.ActiveMainWindow.PluginMenus.Values.Single().SubMenus.Single(m => m.Caption == ResourceStrings.TooltipText);
            Assert.Contains(menu.Items, i => i.Key == id);
            Assert.False(started.Plugin.RunCommand(started.Document, id));
        }

        /// <summary>The drawing's sizes as the user leaves them (each a variable of the plug-in's names) before it closes.</summary>
        private static void SetSizes(Document drawing, params double[] sizes)
        {
            for (int i = 0; i < sizes.Length; i++)
                (drawing.FindVariable(Text(9 + i)) ?? new Variable(drawing, Text(9 + i), 0)).RealValue = sizes[i];
        }

        private static SectionDimensions Saved(Guid guid) =>
            new Storage.StoreJsonSerializer().Deserialize<SteelSection[]>(new JsonTextReader(new StringReader(File.ReadAllText(A.AppPaths.C))))
                .Single(p => p.Guid == guid).Dimensions;

        [Fact]
        public void CreateProfileFromTheStartMakesItsDrawingWhichIsSavedIntoTheUsersCatalogueWhenItCloses()
        {
            int create = CommandCodes.Code07;
            AssertListedAndRefused(create);
            var repository = started.Container.Resolve<IRecordRepository>();
            int count = repository.GetCount();

            // behind the licence check: the id as the host sends it stops at 033's create-profile window (WPF); the
            // plug-in shows its error message and nothing is created
            var shown = MessageBoxes.Answer(() => Send(create));
            Assert.Single(shown);
            Assert.Equal(count, repository.GetCount());

            // past the window, as 033's handler goes on with what its "create drawing" hands on (the new profile its view
            // model edited, of the drawn kind, its sizes locked): the drawing made from the installation's template
            // (named by hidden strings) and saved in the user's folder, the profile added to the catalogue, and the
            // handler's result kept by the plug-in
            string template = Path.Combine(Path.GetDirectoryName(A.AppPaths.d), Text033(79), Text033(80), Text033(81));
            Directory.CreateDirectory(Path.GetDirectoryName(template));
            File.WriteAllText(template, string.Empty);
            var profile = new SteelSection(repository.GetNextProfileId(), Guid.NewGuid(), Text033(93))
            {
                Description = new SectionDescription("CP", "Created " + Guid.NewGuid().ToString("N").Substring(0, 6), "", StatusCode.FromFile),
                Dimensions = new SectionDimensions(80, 40, 4, 6, 0, 0, 0, 0, 0),
            };
            Document drawing = started.Container.Resolve<IDocumentSource>().Load(profile, true);
            profile.SetFilePath(drawing.FileName);
            repository.AddNewCustomProfile(profile);
            var plugin = ProfilePlugin();
            plugin.GetType().GetField("profileData", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(plugin, new ProfileEditContext(profile, true, drawing));

            // the drawing is open, active, in the user's folder, with the profile's sizes
            Assert.Same(drawing, Application.ActiveDocument);
            Assert.Equal(Path.GetFullPath(A.AppPaths.b), Path.GetDirectoryName(drawing.FileName));
            Assert.Equal(80, drawing.FindVariable("Высота").RealValue);

            // closed before the profile is drawn on its page: refused, kept open with the plug-in's message, nothing saved
            SetSizes(drawing, 1, 999);
            bool closed = true;
            shown = MessageBoxes.Answer(() => closed = started.Plugin.CloseDocument(drawing));
            Assert.False(closed);
            Assert.Single(shown);
            Assert.Contains(drawing, Application.Documents);
            Assert.Equal(40, Saved(profile.Guid).Width);

            // the user draws the profile on its page, changes its sizes and closes the drawing again
            var page = new Page(drawing) { Name = Text(8) };
            new Area(drawing) { Page = page };
            SetSizes(drawing, 1, 150, 75, 7, 10.7, 3, 8, 9, 4);
            shown = MessageBoxes.Answer(() => closed = started.Plugin.CloseDocument(drawing));

            // closed, with the plug-in's message; the eight sizes saved into the user's catalogue file and repository
            Assert.True(closed);
            Assert.Single(shown);
            Assert.DoesNotContain(drawing, Application.Documents);
            var saved = Saved(profile.Guid);
            Assert.Equal(new[] { 150, 75, 7, 10.7, 3, 8, 9, 4 }, new[] { saved.Width, saved.Height, saved.BarWidth, saved.FlangeThickness,
                saved.Radius, saved.FlangeGradient, saved.FlangeTransitionRadius, saved.FlangeRadius });
            Assert.Equal(150, repository.FindFirst(p => p.Guid == profile.Guid).Dimensions.Width);
        }

        [Fact]
        public void ProfileLibraryFromTheStartOpensACustomProfilesDrawingForEditing()
        {
            int library = CommandCodes.Code08;
            AssertListedAndRefused(library);

            // behind the licence check: the id stops at 001's catalogue window (WPF); the plug-in shows its error message
            Assert.Single(MessageBoxes.Answer(() => Send(library)));

            // past the window, its "edit drawing" on a custom profile of the user's catalogue (the view model's
            // OnEditRequested: 001's profile repository): the profile's drawing opened, active, with its sizes written
            Directory.CreateDirectory(A.AppPaths.b);
            string file = Path.Combine(A.AppPaths.b, "custom-" + Guid.NewGuid().ToString("N") + ".grb");
            File.WriteAllText(file, string.Empty);
            var repository = started.Container.Resolve<IRecordRepository>();
            var profile = new SteelSection(repository.GetCount(), Guid.NewGuid(), file)
            {
                Description = new SectionDescription("CP", "Custom " + Guid.NewGuid().ToString("N").Substring(0, 6), "", StatusCode.FromFile),
                Dimensions = new SectionDimensions(80, 40, 4, 6, 0, 0, 0, 0, 0),
            };
            repository.AddNewCustomProfile(profile);
            var profiles = typeof(IResolver).GetMethod(nameof(IResolver.Resolve)).MakeGenericMethod(PluginAssembly.GetType("Domain2.ProfileRepository")).Invoke(started.Container, null);
            profiles.GetType().GetMethod("a").Invoke(profiles, new object[] { profile });
            Document drawing = Application.ActiveDocument;
            Assert.Equal(profile.FilePath, drawing.FileName);
            Assert.Equal(new[] { 40d, 80 }, new[] { drawing.FindVariable("Ширина").RealValue, drawing.FindVariable("Высота").RealValue });
        }

        [Fact]
        public void TheProfileDrawingsMacroRebuildsItsProfileThroughTheStartsContainer()
        {
            // the start handed its container to 016's holder, through which the drawing's macro reaches the updater
            Assert.Same(started.Container, ProfileUpdating.KernelHolder.GetKernel());
            Document document = Application.NewDocument();
            new Page(document) { Name = Name("PageName") };
            new Variable(document, Name("FlagVariableName"), 1);

            WELBETOR.RalreRio.Plugins.CustomMetalRodProfiles.Api.DocumentApi.Save();

            // no contour on the page: the bounds are written as 0
            Assert.Equal(0, document.FindVariable(Name("WidthVariableName")).RealValue);
        }

        private static string Name(string accessor) =>
            (string)PluginAssembly.GetType("Resources.LocalizedStrings").GetMethod(accessor).Invoke(null, null);
    }
}
