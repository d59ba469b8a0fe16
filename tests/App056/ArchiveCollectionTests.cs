using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using a;
using App.Fragments;
using App.Model.Processing;
using Fragments;
using Status;
using System.Xml;
using Xunit;

namespace SteelPlugin.Tests.App056
{
    // The profile-file archive: the structure file and the linked profile files packed into one zip.
    public class ArchiveCollectionTests
    {
        // Saving over an earlier archive keeps it under the old-file name and writes a zip whose first entry is the
        // structure file; the temporary structure file beside the target is removed.
        [Fact]
        public void SaveOverAnEarlierArchiveKeepsItAsTheOldFileAndPacksTheStructureFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), "arch056_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string zip = Path.Combine(folder, "set.zip");
            File.WriteAllBytes(zip, new byte[] { 9 });

            new ArchiveCollection().SaveArchive(zip);

            string earlier = Directory.GetFiles(folder).Single(f => f != zip);
            Assert.StartsWith("set", Path.GetFileName(earlier));
            Assert.Equal(".zip", Path.GetExtension(earlier));
            Assert.Equal(new byte[] { 9 }, File.ReadAllBytes(earlier));
            using (ZipArchive archive = ZipFile.OpenRead(zip))
            using (Stream structure = archive.Entries.Single().Open())
            {
                var xml = new XmlDocument();
                xml.Load(structure);
                Assert.Empty(xml.DocumentElement.ChildNodes);
            }
            Directory.Delete(folder, true);
        }

        // Saving into a folder that does not exist cannot write the structure file: the failure is shown in one message
        // box, not thrown, and no archive appears.
        [Fact]
        public void SaveIntoAMissingFolderShowsTheFailureInsteadOfThrowing()
        {
            string zip = Path.Combine(Path.GetTempPath(), "arch056_" + Guid.NewGuid().ToString("N"), "set.zip");

            var shown = CustomProfiles.MessageBoxes.Answer(() => new ArchiveCollection().SaveArchive(zip));

            Assert.Single(shown);
            Assert.False(File.Exists(zip));
        }

        // A fragment linked to a profile file is taken only while the file exists, under the file's bare name (the
        // file sits at the archive's root), its link keeping the full path of the file that goes into the zip.
        [Fact]
        public void LinkToAProfileFileIsTakenUnderItsBareNameOnlyWhenTheFileExists()
        {
            string folder = Path.Combine(Path.GetTempPath(), "arch056_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string profile = Path.Combine(folder, "angle.grb");
            File.WriteAllBytes(profile, new byte[] { 1 });
            var archive = new ArchiveCollection();

            archive.AddLink(LinkTo(profile));
            archive.AddLink(LinkTo(Path.Combine(folder, "missing.grb")));

            ArchiveItem item = Assert.Single(archive.GetItems());
            Assert.Equal("angle.grb", item.GetPath());
            var link = Assert.IsType<RodFileLink>(item.GetContent());
            Assert.Equal(profile, link.GetFormat().GetFile().FullName);
            Directory.Delete(folder, true);
        }

        // A profile element in the binary layout its writer gives (nine sizes, texts and flags, then the display name,
        // the guid text, the dimensions name and the kind name) reads back with its id, guid and kind, the stream read
        // to its end.
        [Fact]
        public void ProfileElementInItsBinaryLayoutReadsBackWithItsGuidAndKind()
        {
            Guid guid = Guid.NewGuid();
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            for (int i = 0; i < 9; i++)
                writer.Write(10.0 * i);
            writer.Write("label");
            writer.Write(false);
            writer.Write("path");
            writer.Write(7);
            foreach (string text in new[] { "STD", "L", "Angle", "1", "L 50" })
                writer.Write(text);
            writer.Write(false);
            writer.Write(false);
            writer.Write("L 50x5");
            writer.Write(guid.ToString());
            writer.Write("Variable");
            writer.Write("LinkToFile");
            stream.Position = 0;

            FragmentBase read = FragmentBase.ReadFromReader(new BinaryReader(stream));

            Assert.NotNull(read);
            Assert.Equal(7, read.GetMajor());
            Assert.Equal(guid, read.GetGuid());
            Assert.Equal(ElementKind.LinkToFile, read.GetOwner());
            Assert.Equal(stream.Length, stream.Position);
        }

        private static FragmentBase LinkTo(string file) => FragmentBase.Wrap(new SteelSection(7, Guid.NewGuid(), file)
        {
            Description = new Status.SectionDescription("L", "Angle", "STD", (StatusCode)(int)ElementKind.LinkToFile),
        });
    }
}
