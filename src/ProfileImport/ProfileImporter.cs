/*
 * Turns the XML extracted from a tm3da archive into profile rows, then stores the rows the user
 * picks. FindProfiles deserializes the root and passes each item that has rod info to
 * BuildProfile. BuildProfile names the profile either from the type resolved off the typed link
 * path or from a file path built by ComposePath, copies descriptions and dimensions, and flags
 * whether the repository already holds a match. SaveProfiles sends each chosen profile through
 * AddProfileToRepository, steps the main window's status bar once per row and reports a summary of
 * successes at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RodProfile = Status.SteelSection;
using ProfileType = Status.StatusCode;
using ProfileRepository = Profiles.IRecordRepository;
using ProfileTypeResolver = Status.SectionTypeExtensions;
using MessageService = App.Commands.DiagnosticsHelper;
using IProfileUpdater = ProfileUpdating.IProfileUpdater;
using WELBETOR.RalreRio.Plugins.Import.Tm3da.Dto;
using WELBETOR.RalreRio.Plugins.Import.Tm3da.Windows;
using M;
using NLog;
using TFlex;
using TFlex.Model;

namespace ProfileImport
{
    internal class ProfileImporter : IProfileImporter
    {
        private readonly ILogger _logger;
        /// <summary>
        /// Maps a normalized typed-link path to a section type; an Undefined result sends naming to
        /// ComposePath instead.
        /// </summary>
        private readonly IRodTypeResolver _rodTypeResolver;
        /// <summary>
        /// Used to look up existing profiles and, through GetCount, to number new ones.
        /// </summary>
        private readonly ProfileRepository _repository;
        private readonly IProfileUpdater _profileUpdater;

        public ProfileImporter(ILogger logger, ProfileRepository repository, IRodTypeResolver rodTypeResolver, IProfileUpdater profileUpdater)
        {
            _logger = logger;
            _repository = repository;
            _rodTypeResolver = rodTypeResolver;
            _profileUpdater = profileUpdater;
        }

        /// <summary>
        /// Returns an empty list for a blank or missing path or an XML without items. Any exception
        /// while reading is logged, and the rows built before it are still returned.
        /// </summary>
        public IReadOnlyList<ImportedProfileViewModel> FindProfiles(string xmlPath)
        {
            var result = new List<ImportedProfileViewModel>();

            if (string.IsNullOrWhiteSpace(xmlPath) || !File.Exists(xmlPath))
            {
                return result;
            }

            try
            {
                // Relative linked file names are resolved against the folder that holds the XML.
                var xmlDirectory = Path.GetDirectoryName(xmlPath);
                var serializer = new System.Xml.Serialization.XmlSerializer(typeof(Tm3daRootDto));
                using (var stream = File.OpenRead(xmlPath))
                {
                    var root = serializer.Deserialize(stream) as Tm3daRootDto;
                    if (root?.Items == null)
                    {
                        return result;
                    }

                    foreach (var archiveItem in root.Items)
                    {
                        var rodInfo = archiveItem.RodInfo;
                        if (rodInfo == null)
                        {
                            // Items without rodinfo produce no row, so there can be fewer rows
                            // than archive items.
                            continue;
                        }

                        var profile = BuildProfile(rodInfo, archiveItem.LinkedFileName, xmlDirectory, out var exists);
                        result.Add(new ImportedProfileViewModel(profile, exists));
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "An error occurred when parsing the XML.");
            }

            return result;
        }

        /// <summary>
        /// A null argument returns before the status bar is touched. Otherwise the bar is sized to
        /// all rows, including rows with no profile, and advances once per row so it ends full.
        /// </summary>
        public void SaveProfiles(IEnumerable<ImportedProfileViewModel> selectedItems)
        {
            if (selectedItems == null)
            {
                return;
            }

            var successCount = 0;

            // Materialized once so Count and the loop do not enumerate the source twice.
            var selectedItemsList = selectedItems as IList<ImportedProfileViewModel> ?? selectedItems.ToList();

            // Without an active main window the import still runs, but no progress, wait cursor or
            // summary is shown.
            var mainWindow = Application.ActiveMainWindow;
            if (mainWindow != null)
            {
                var total = (uint)selectedItemsList.Count;
                mainWindow.StatusBar.StartProgress(total, 1);
                mainWindow.StartWaitCursor();
            }

            foreach (var item in selectedItemsList)
            {
                var profile = item.Profile;
                if (profile == null)
                {
                    // A row without a profile still steps the bar but is not a success. Example: 5
                    // rows, one with a null profile and one whose save throws, gives a summary of
                    // 3 of 5.
                    BeginStatusStep(mainWindow);
                    continue;
                }

                if (AddProfileToRepository(profile))
                {
                    successCount++;
                }

                BeginStatusStep(mainWindow);
            }

            FinishStatusProgress(mainWindow, successCount, selectedItemsList.Count);
        }

        /// <summary>
        /// Returns true when the repository call finishes without throwing. On an exception it
        /// logs, reports the profile's name, abbreviation and standard to the user, and returns
        /// false, so SaveProfiles leaves that profile out of the success count.
        /// </summary>
        private bool AddProfileToRepository(RodProfile profile)
        {
            if (profile == null)
            {
                return false;
            }

            try
            {
                // Typed profiles other than fasteners are upserted here after a lookup. Undefined
                // and FastenerProfile go to ProfileLookup's add-or-replace together with the
                // updater.
                var metaClass = ProfileTypeResolver.ParseSectionType(profile.Description.Type, profile.FilePath);
                if (metaClass != ProfileType.Undefined && metaClass != ProfileType.FastenerProfile)
                {
                    if (ProfileLookup.GetProfileFromRepository(_repository, profile) != null)
                    {
                        _repository.Update(profile);
                    }
                    else
                    {
                        _repository.Add(profile);
                    }
                }
                else
                {
                    AddUntypedProfileToRepository(profile);
                }

                return true;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Failed to add profile to a repository.");
                var description = profile.Description;
                // The description is checked for null because a null description also lands in
                // this catch, through the type read above, and the report must not throw again.
                var name = description != null ? description.Name : string.Empty;
                var abbreviation = description != null ? description.Abbreviation : string.Empty;
                var standard = description != null ? description.Standard : string.Empty;
                MessageService.Report(null, ImportResources.ImportFailedMessage, new object[] { name, abbreviation, standard });
                return false;
            }
        }

        private static void BeginStatusStep(MainWindow? mainWindow)
        {
            if (mainWindow == null)
            {
                return;
            }

            // The bar was started with a step of 1, so N calls fill a bar of total N.
            mainWindow.StatusBar.StepProgress();
        }

        private static void FinishStatusProgress(MainWindow? mainWindow, int successCount, int total)
        {
            if (mainWindow == null)
            {
                return;
            }

            mainWindow.EndWaitCursor();
            mainWindow.StatusBar.EndProgress();
            mainWindow.StatusBar.UnlockProgress();
            // The summary puts successCount against the full row count, not only against rows that
            // had a profile.
            MessageService.Report(
                null,
                DiagnosticsMessageType.Information,
                ImportResources.ImportSummaryMessage,
                new object[] { successCount, total });
        }

        /// <summary>
        /// Builds an unsaved profile. When a typed link is present, its resolved type sets the
        /// name; ComposePath supplies the name when that type is Undefined or there is no typed
        /// link. existsInRepository reports whether ProfileLookup already finds a match.
        /// </summary>
        private RodProfile BuildProfile(RodInfoDto rodInfo, string linkedFileName, string xmlDirectory, out bool existsInRepository)
        {
            existsInRepository = false;

            string? unresolvedPath = null;
            ProfileType type;
            string name;

            if (rodInfo.CustomTypedProdFileLink != null)
            {
                unresolvedPath = NormalizeUnresolvedPathForPersistence(rodInfo.CustomTypedProdFileLink.Path);
                // Example: '/Classifiers/Beams/A/B.prod' reaches the resolver as '/A/B'.
                type = _rodTypeResolver.GetTypeValue(unresolvedPath);

                if (type == ProfileType.Undefined)
                {
                    name = ComposePath(xmlDirectory, linkedFileName, rodInfo);
                }
                else
                {
                    name = ProfileTypeResolver.ToFullName(type);
                }
            }
            else
            {
                name = ComposePath(xmlDirectory, linkedFileName, rodInfo);
            }

            // The identifier is the repository's current count plus a fresh Guid.
            var profile = new RodProfile(_repository.GetCount(), System.Guid.NewGuid(), name);
            // The description type is set to Undefined here, whatever type was resolved above.
            profile.Description.Type = ProfileType.Undefined;
            ApplyBaseProperties(profile, rodInfo);
            // The typed link's parameters are passed when present; otherwise ApplyParameters falls
            // back to the rod's own width and height.
            ApplyParameters(profile, rodInfo, rodInfo.CustomTypedProdFileLink?.Parameters);

            // The lookup runs after descriptions and dimensions are applied, so those fields are
            // already filled when it compares.
            if (ProfileLookup.GetProfileFromRepository(_repository, profile) != null)
            {
                existsInRepository = true;
            }

            return profile;
        }

        /// <summary>
        /// Strips the prefix and a trailing .prod, both ignoring case, and keeps the slash left
        /// after the prefix. Example: '/classifiers/beams/A/B.PROD' becomes '/A/B'. A path without
        /// the prefix keeps its start, and blank input gives an empty string.
        /// </summary>
        private static string NormalizeUnresolvedPathForPersistence(string? path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return string.Empty;
            }

            var prefix = PathConstants.PathPrefix;
            var segment = path;

            if (segment.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                segment = segment.Substring(prefix.Length);
            }

            if (segment.EndsWith(".prod", StringComparison.OrdinalIgnoreCase))
            {
                segment = segment.Substring(0, segment.Length - ".prod".Length);
            }

            return segment;
        }

        /// <summary>
        /// Same prefix stripping as for typed links, but the extension is kept. Example:
        /// '/Classifiers/Beams/sub/x.prod' becomes '/sub/x.prod'.
        /// </summary>
        private static string NormalizeLinkedFileNameForPersistence(string? path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return string.Empty;
            }

            var prefix = PathConstants.PathPrefix;
            var segment = path;

            if (segment.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                segment = segment.Substring(prefix.Length);
            }

            return segment;
        }

        /// <summary>
        /// Tworzy pełną nazwę pliku profilu używaną dla profili typu 99, umieszczanych w TM3DA.
        /// </summary>
        private static string ComposePath(string? xmlDirectory, string linkedFileName, RodInfoDto rodInfo)
        {
            // The untyped link's path is the first choice, and it is used only if it resolves to a
            // file that exists.
            var segment = rodInfo.CustomUntypedRodFileLink?.UnresolvedPath;
            if (!string.IsNullOrWhiteSpace(segment))
            {
                var resolved = PathResolver.Resolve(segment);
                if (!string.IsNullOrWhiteSpace(resolved) && File.Exists(resolved))
                {
                    return resolved;
                }
            }

            var normalizedFileName = NormalizeLinkedFileNameForPersistence(linkedFileName);

            if (!string.IsNullOrWhiteSpace(xmlDirectory)
                && !string.IsNullOrWhiteSpace(normalizedFileName))
            {
                // The trailing separator makes the containment check compare whole folder names,
                // so '/tmp/abc2/f' does not pass as lying under '/tmp/abc'.
                var baseDirectory = Path.GetFullPath(xmlDirectory);
                if (!baseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
                {
                    baseDirectory += Path.DirectorySeparatorChar;
                }

                // Leading slashes are trimmed because Path.Combine drops the base when the second
                // part is rooted. Example: base '/tmp/x/' with '/sub/x.prod' gives
                // '/tmp/x/sub/x.prod'.
                var relativeFileName = normalizedFileName.TrimStart('/', '\\');
                var combined = Path.GetFullPath(Path.Combine(baseDirectory, relativeFileName));
                // A name that climbs out of the base, such as '../y.prod', gives an empty path.
                if (!combined.StartsWith(baseDirectory, StringComparison.OrdinalIgnoreCase))
                {
                    return string.Empty;
                }

                return combined;
            }

            // With no directory or no name, the normalized name is returned as it is, possibly
            // empty.
            return normalizedFileName;
        }

        private static void ApplyBaseProperties(RodProfile profile, RodInfoDto rodInfo)
        {
            if (profile == null || rodInfo == null)
            {
                return;
            }

            // These values overwrite whatever the description held after construction.
            profile.Description.Abbreviation = rodInfo.ShortDescription;
            profile.Description.Name = rodInfo.LongDescription;
            profile.Description.Standard = rodInfo.Norm;
        }

        private static void ApplyParameters(RodProfile profile, RodInfoDto rodInfo, ParametersDto? parameters)
        {
            if (profile == null)
            {
                return;
            }

            // Typed-link parameters set all eight dimensions. Without them, only width and height
            // come from the rod and the other dimensions keep their values.
            if (parameters != null)
            {
                profile.Dimensions.Width = parameters.Width;
                profile.Dimensions.Height = parameters.Height;
                profile.Dimensions.FlangeGradient = parameters.FlangeGradient;
                profile.Dimensions.BarWidth = parameters.BarWidth;
                profile.Dimensions.FlangeThickness = parameters.FlangeThickness;
                profile.Dimensions.Radius = parameters.Radius;
                profile.Dimensions.FlangeTransitionRadius = parameters.FlangeTransitionRadius;
                profile.Dimensions.FlangeRadius = parameters.FlangeRadius;
            }
            else if (rodInfo != null)
            {
                profile.Dimensions.Width = rodInfo.Width;
                profile.Dimensions.Height = rodInfo.Height;
            }
        }

        /// <summary>
        /// Used for profiles whose parsed type is Undefined or FastenerProfile.
        /// </summary>
        private void AddUntypedProfileToRepository(RodProfile profile)
        {
            ProfileLookup.AddOrReplaceProfileToRepository(_repository, profile, _profileUpdater, _logger);
        }
    }
}
