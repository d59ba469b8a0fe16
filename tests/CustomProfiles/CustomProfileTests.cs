using System;
using System.IO;
using System.Linq;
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
using Xunit;

namespace SteelPlugin.Tests.CustomProfiles
{
    /// <summary>
    /// Custom profiles (033's document handler, 043's plug-in, 016's macro entry) on the started plug-in's container.
    /// 043's plug-in is made by its marked module but is no host of the start (its profile-library entry takes its
    /// caption and icons from resources named by its encoded table, which are not in the repo): it is driven here as
    /// its host would drive it. A custom profile's drawing opened for editing (the catalogue's "edit drawing") is
    /// handed to the plug-in; when the drawing closes, its sizes are saved into the user's catalogue.
    /// </summary>
    [Collection("AppPaths")]
    public class CustomProfileTests
    {
        private readonly StartedPlugin started;

        public CustomProfileTests(StartedPlugin started) => this.started = started;

        private static readonly Type PluginType = typeof(IDocumentHandler).Assembly.GetType("ProfilePlugin.BeamProfilePlugin");

        /// <summary>The plug-in as its module binds it (once), made with the started host plug-in.</summary>
        private ApplicationModuleHost Plugin()
        {
            var resolve = typeof(IResolver).GetMethod(nameof(IResolver.ResolveWithParameters)).MakeGenericMethod(PluginType);
            return new ApplicationModuleHost((App.Selection.ApplicationModule)resolve.Invoke(started.Container, new object[] { new IArgument[] { new TypedConstructorArgument<MainPlugin>(started.Plugin) } }));
        }

        private sealed class ApplicationModuleHost
        {
            public readonly App.Selection.ApplicationModule Module;
            public ApplicationModuleHost(App.Selection.ApplicationModule module) => Module = module;
        }

        /// <summary>The plug-in's own texts (its encoded table, decoded by the plug-in at run time).</summary>
        private static string Text(int n) =>
            (string)PluginType.Assembly.GetType("ProfilePlugin.Localization.StringTable").GetMethod("Text" + n.ToString("00")).Invoke(null, null);

        /// <summary>A custom profile of the user's catalogue with a drawing file in the user's folder.</summary>
        private SteelSection CustomProfile()
        {
            Directory.CreateDirectory(A.AppPaths.b);
            string drawing = Path.Combine(A.AppPaths.b, "custom-" + Guid.NewGuid().ToString("N") + ".grb");
            File.WriteAllText(drawing, string.Empty);
            var repository = started.Container.Resolve<IRecordRepository>();
            var profile = new SteelSection(repository.GetCount(), Guid.NewGuid(), drawing)
            {
                Description = new SectionDescription("CP", "Custom " + Guid.NewGuid().ToString("N").Substring(0, 6), "", StatusCode.FromFile),
                Dimensions = new SectionDimensions(80, 40, 4, 6, 0, 0, 0, 0, 0),
            };
            started.Container.Resolve<IDocumentHandler>().Remove(profile);
            return profile;
        }

        [Fact]
        public void AProfileDrawingOpenedForEditingIsSavedIntoTheUsersCatalogueWhenItCloses()
        {
            var plugin = Plugin();
            SteelSection profile = CustomProfile();

            // its drawing opened for editing: the profile's sizes written into it, and the drawing handed to the plug-in
            started.Container.Resolve<IDocumentHandler>().Detach(profile);
            Document drawing = Application.ActiveDocument;
            Assert.Equal(profile.FilePath, drawing.FileName);
            Assert.Equal(80, drawing.FindVariable("Высота").RealValue);

            // the drawing has the profile's page; its sizes are changed, then it closes
            var page = new Page(drawing) { Name = Text(8) };
            new Area(drawing) { Page = page };
            double[] sizes = { 1, 150, 75, 7, 10.7, 3, 8, 9, 4 };
            for (int i = 0; i < sizes.Length; i++)
                new Variable(drawing, Text(9 + i), sizes[i]);
            var closing = new DocumentEventArgs(drawing);
            var shown = MessageBoxes.Answer(() => plugin.Module.OnDocumentRenamed(closing));

            Assert.False(closing.Cancel);
            Assert.Single(shown);
            var saved = new Storage.StoreJsonSerializer().Deserialize<SteelSection[]>(new JsonTextReader(new StringReader(File.ReadAllText(A.AppPaths.C))))
                .Single(p => p.Guid == profile.Guid);
            Assert.Equal(new[] { 150, 75, 7, 10.7, 3, 8, 9, 4 }, new[] { saved.Dimensions.Width, saved.Dimensions.Height, saved.Dimensions.BarWidth, saved.Dimensions.FlangeThickness,
                saved.Dimensions.Radius, saved.Dimensions.FlangeGradient, saved.Dimensions.FlangeTransitionRadius, saved.Dimensions.FlangeRadius });
            Assert.Equal(150, started.Container.Resolve<IRecordRepository>().FindFirst(p => p.Guid == profile.Guid).Dimensions.Width);
            plugin.Module.OnDocumentClosed(new DocumentEventArgs(drawing));
        }

        [Fact]
        public void ClosingTheDrawingWithoutTheProfilesPageIsRefusedAndSavesNothing()
        {
            var plugin = Plugin();
            SteelSection profile = CustomProfile();
            started.Container.Resolve<IDocumentHandler>().Detach(profile);
            Document drawing = Application.ActiveDocument;
            new Variable(drawing, Text(9), 1);
            new Variable(drawing, Text(10), 999);

            var closing = new DocumentEventArgs(drawing);
            var shown = MessageBoxes.Answer(() => plugin.Module.OnDocumentRenamed(closing));

            Assert.True(closing.Cancel);
            Assert.Single(shown);
            Assert.Equal(40, started.Container.Resolve<IRecordRepository>().FindFirst(p => p.Guid == profile.Guid).Dimensions.Width);
            plugin.Module.OnDocumentClosed(new DocumentEventArgs(drawing));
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
            (string)typeof(IDocumentHandler).Assembly.GetType("Resources.LocalizedStrings").GetMethod(accessor).Invoke(null, null);
    }
}
