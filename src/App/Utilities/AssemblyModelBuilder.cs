/*
 * Builds and maintains a parametric spiral stair assembly as nested 3D fragments in a model
 * document, driven by a FragmentSettings instance. BuildFromLcs anchors a root assembly fragment
 * to an LCS and writes the settings onto it as variables. It then inserts part groups in a fixed
 * order: spindle, steps and their supports, platform and its supports, posts with handrails and
 * brackets, then platform handrails and brackets. Each group is gated by a settings flag and
 * followed by ApplyAndRefreshLinks, and later groups need earlier ones. Each part is kept in a
 * per-group list and its object id is stored as an indexed real attribute on the root;
 * LoadFromFragment rebuilds the lists from those attributes, and BuildWithFlags deletes and
 * rebuilds only the groups selected by an Options mask. An optional text report summarises key
 * values of the built parts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using App.Core;
using Stairs.Resources;
using Stairs.Favorites;
using TFlex.Model;
using TFlex.Model.Model3D;
using a;
using c;
using E;
using e;
using f;
using F;
using H;
using i;
using j;
using Dimension = global::Stairs.Catalog.Dimension;
using ILogger = NLog.ILogger;

namespace App.Utilities
{
    /// <summary>
    /// One instance holds the state of one assembly across calls: the root fragment, the per-group
    /// part lists and the two pending flags. Build, load, rebuild and delete calls all read and
    /// replace that shared state, so the same instance should be used for every operation on a
    /// given assembly.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false)]
    public class AssemblyModelBuilder
    {
        /// <summary>
        /// Required by the constructor. Used for progress messages and for warnings when a part
        /// cannot be created, found or deleted; those failures are logged rather than thrown.
        /// </summary>
        private readonly ILogger _logger;

        /// <summary>
        /// Root fragment that every other part is inserted into, directly or through steps, posts
        /// or the platform. StoreOwnerId and StoreIndexedId both dereference it, so it must be set
        /// before any Build* helper runs. It is null until BuildFromLcs or LoadFromFragment sets
        /// it, and DeleteOperations sets it back to null.
        /// </summary>
        private Fragment3D _assemblyFragment;

        /// <summary>
        /// The single platform fragment. BuildPlatform creates it on an LCS found on the root, and
        /// it then hosts platform supports, platform posts and platform handrails. Null when the
        /// platform is disabled, could not be created, or was deleted by RemoveFlaggedParts.
        /// </summary>
        private Fragment3D _platformFragment;

        /// <summary>
        /// Step fragments inserted into the root. They are also the hosts for step supports, step
        /// posts and post supports, so BuildStepSupports and BuildPosts do nothing useful while
        /// this list is empty.
        /// </summary>
        private List<Fragment3D> _stepFragments = new List<Fragment3D>();
        /// <summary>
        /// The part lists below follow one pattern: the Build* methods, ResetLists and RestoreLists
        /// replace a list with a new instance, while RemoveFlaggedParts clears it in place. A
        /// reference taken to one of these lists therefore goes stale after a rebuild.
        /// </summary>
        private List<Fragment3D> _stepSupportFragments = new List<Fragment3D>();
        private List<Fragment3D> _platformSupportFragments = new List<Fragment3D>();
        private List<Fragment3D> _spindleFragments = new List<Fragment3D>();
        /// <summary>
        /// Spindle entries as they should appear in the result. SubtractFromSpindle seeds this list
        /// from _spindleFragments on first use and replaces each entry with a BooleanOperation.
        /// CollectOperations reports the spindle only through this list, not through
        /// _spindleFragments.
        /// </summary>
        private List<Operation> _spindleOperations = new List<Operation>();
        private List<Fragment3D> _mainPostFragments = new List<Fragment3D>();
        private List<Fragment3D> _stepPostFragments = new List<Fragment3D>();
        private List<Fragment3D> _mainHandrailFragments = new List<Fragment3D>();
        private List<Fragment3D> _stepHandrailFragments = new List<Fragment3D>();
        private List<Fragment3D> _postBracketFragments = new List<Fragment3D>();
        private List<Fragment3D> _postSupportFragments = new List<Fragment3D>();
        private List<Fragment3D> _platformPostFragments = new List<Fragment3D>();
        private List<Fragment3D> _platformHandrailFragments = new List<Fragment3D>();
        private List<Fragment3D> _platformBracketFragments = new List<Fragment3D>();
        private List<Fragment3D> _platformPostSupportFragments = new List<Fragment3D>();
        /// <summary>
        /// Result of the last BuildFromLcs call with the standalone argument, or of BuildWithFlags.
        /// DeleteOperations prefers it over a freshly collected list, and the refresh-only branch
        /// of BuildWithFlags returns a copy of it.
        /// </summary>
        private List<Operation> _builtOperations = new List<Operation>();

        /// <summary>
        /// One-shot flags for ComputeSupportLength: _primaryPending for step supports,
        /// _secondaryPending for platform supports. Each is cleared after its first computation.
        /// Later calls then return 0, which ApplySupportLength ignores, until the matching public
        /// property sets the flag back to true.
        /// </summary>
        private bool _primaryPending = true;
        private bool _secondaryPending = true;

        /// <summary>
        /// Both arguments are required; a null settings or logger throws ArgumentNullException
        /// before any state is touched.
        /// </summary>
        public AssemblyModelBuilder(FragmentSettings settings, ILogger logger)
        {
            Settings = settings ?? throw new ArgumentNullException(StringTable.LazyString176());
            _logger = logger ?? throw new ArgumentNullException(StringTable.LazyString177());
        }

        /// <summary>
        /// Read throughout building. ApplyCommonAttributes and the support builders dereference
        /// ChildItems, Joints, Limits and their Binding members without null checks, so those must
        /// be populated before a build. A replaced instance takes effect on the next build or
        /// refresh.
        /// </summary>
        public FragmentSettings Settings { get; set; }

        /// <summary>
        /// Setting this only swaps the root reference; the part lists and indexed attributes are
        /// not reloaded. LoadFromFragment is the path that also restores the lists.
        /// </summary>
        public Fragment3D AssemblyFragment
        {
            get { return _assemblyFragment; }
            set { _assemblyFragment = value; }
        }

        public Sequence Profile { get; set; }

        /// <summary>
        /// Filled from the main group's name in AddFragmentsToGroups and from the same text
        /// attribute on the root in LoadFromFragment.
        /// </summary>
        public string ModelFolder { get; set; }

        /// <summary>
        /// Exposes the step-support one-shot flag; setting it to true lets the next
        /// ComputeSupportLength call for step supports compute a length again.
        /// </summary>
        public bool PrimaryPending
        {
            get { return _primaryPending; }
            set { _primaryPending = value; }
        }

        /// <summary>
        /// Exposes the platform-support one-shot flag, with the same reset rule as PrimaryPending.
        /// </summary>
        public bool SecondaryPending
        {
            get { return _secondaryPending; }
            set { _secondaryPending = value; }
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this is true when the built list is non-empty, or
        /// whenever a root fragment exists even if no list was stored.
        /// </summary>
        public bool HasResults
        {
            get { return _builtOperations != null && _builtOperations.Count > 0 || _assemblyFragment != null; }
        }

        /// <summary>
        /// Full build of the assembly under lcs. With a null lcs nothing is created, and the result
        /// is whatever the part lists already hold, which is only the root and any earlier parts.
        /// Unlike the three-argument overload, this one does not store its result in
        /// _builtOperations.
        /// </summary>
        public List<Operation> BuildFromLcs(LCS lcs, Document document)
        {
            _logger.Info(StringTable.LazyString178());

            if (lcs == null)
            {
                _logger.Info(StringTable.LazyString179());
                return CollectOperations();
            }

            // The root is created from SpindleKeyPrimary, prepared, fixed to the given LCS and
            // regenerated once before the settings are written. After the settings and the text
            // attribute holding SpiralStairsKeys.FragmentGuid are written it is regenerated again,
            // so the written variables take effect.
            _assemblyFragment = new Fragment3D(SpiralStairsKeys.SpindleKeyPrimary, document);
            FragmentAttributes.PrepareFragment(_assemblyFragment);
            _assemblyFragment.FixByFragmentLCS(StringTable.LazyString23(), lcs);
            _assemblyFragment.IncludeInNewBom = (IncludeInBom)3;
            _assemblyFragment.Regenerate(true);
            ApplyCommonAttributes(_assemblyFragment);
            _assemblyFragment.GetAttributes().SetTextAttribute(StringTable.LazyString180(), SpiralStairsKeys.FragmentGuid.ToString());
            _assemblyFragment.Regenerate(true);
            // Applying document changes here comes before any child insertion, so the children are
            // inserted into a root whose changes are already applied.
            ApplyAndRefreshLinks(document);

            // The spindle is built first because SubtractFromSpindle, called by both support
            // builders, works on _spindleFragments. With the spindle disabled, cut-outs requested
            // by supports do nothing.
            if (Settings.Symmetry == Polarity.High)
            {
                BuildSpindle(document);
                ApplyAndRefreshLinks(document);
            }

            // Steps must exist before their supports, because BuildStepSupports inserts supports
            // into each step in _stepFragments.
            if (Settings.Flip == Polarity.High)
            {
                BuildSteps(document);
                ApplyAndRefreshLinks(document);
                BuildStepSupports(document);
                ApplyAndRefreshLinks(document);
            }

            // The platform must exist before its supports; BuildPlatformSupports inserts only when
            // _platformFragment is set.
            if (Settings.Closed == Polarity.High)
            {
                BuildPlatform(document);
                ApplyAndRefreshLinks(document);
                BuildPlatformSupports(document);
                ApplyAndRefreshLinks(document);
            }

            // BuildPosts needs steps and returns early without them; brackets are then inserted
            // into the posts it produced.
            if (Settings.HasCap == Polarity.High)
            {
                BuildPosts(document);
                ApplyAndRefreshLinks(document);
                BuildPostBrackets(document);
                ApplyAndRefreshLinks(document);
            }

            // Platform handrails, posts and brackets all hang from _platformFragment, so this
            // block adds nothing when the platform was not built.
            if (Settings.Mirror == Polarity.High)
            {
                BuildPlatformHandrail(document);
                ApplyAndRefreshLinks(document);
                BuildPlatformBrackets(document);
                ApplyAndRefreshLinks(document);
            }

            // Flags are set on the root only after all children exist. Step and platform grid
            // values are then applied once more, so each part carries the current grid settings
            // after every insertion has finished.
            FragmentAttributes.SetFlags(_assemblyFragment, false, true);
            _assemblyFragment.Regenerate(true);
            UpdateStepFragments();
            UpdatePlatformFragment();
            ApplyAndRefreshLinks(document);
            // Operations are finalized as one batch before the report is written, and the return
            // value is a second, freshly collected list in the same order.
            FragmentAttributes.FinalizeOperations(CollectOperations());
            WriteDiagnosticReports();

            _logger.Info(StringTable.LazyString181());

            return CollectOperations();
        }

        /// <summary>
        /// Writes the diagnostic report only when the environment variable is set to a non-empty
        /// value. Two reserved values, compared without case, redirect the first copy to the temp
        /// folder; a second copy always goes under the user profile. Both writes share one try
        /// block, so a failing first write skips the second, and any exception is logged instead of
        /// propagated.
        /// </summary>
        private void WriteDiagnosticReports()
        {
            string reportPath = Environment.GetEnvironmentVariable(StringTable.LazyString182());
            if (string.IsNullOrEmpty(reportPath))
            {
                return;
            }

            if (string.Equals(reportPath, StringTable.LazyString183(), StringComparison.OrdinalIgnoreCase) ||
                string.Equals(reportPath, StringTable.LazyString184(), StringComparison.OrdinalIgnoreCase))
            {
                reportPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), StringTable.LazyString185());
            }

            string profileReportPath = System.IO.Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
                StringTable.LazyString186(),
                StringTable.LazyString187(),
                StringTable.LazyString185());

            try
            {
                WriteReportToPath(reportPath);
                WriteReportToPath(profileReportPath);
                _logger.Info(StringTable.LazyString188());
            }
            catch (Exception exception)
            {
                Logging.LoggerExtensions.LogError(_logger, StringTable.LazyString189(), exception);
            }
        }

        /// <summary>
        /// Creates the target folder when it is missing, then writes. A bare file name has no
        /// directory part and is written relative to the current directory.
        /// </summary>
        private void WriteReportToPath(string path)
        {
            string directory = System.IO.Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(directory) && !System.IO.Directory.Exists(directory))
            {
                System.IO.Directory.CreateDirectory(directory);
            }

            WriteReportFile(path);
        }

        /// <summary>
        /// Empties every part list and drops the platform reference without deleting anything from
        /// the document. The root, _builtOperations and both pending flags are left as they are.
        /// LoadFromFragment calls this before restoring, so lists from an earlier assembly never
        /// mix with the loaded one.
        /// </summary>
        public void ResetLists()
        {
            _stepFragments = new List<Fragment3D>();
            _stepSupportFragments = new List<Fragment3D>();
            _platformSupportFragments = new List<Fragment3D>();
            _spindleFragments = new List<Fragment3D>();
            _spindleOperations = new List<Operation>();
            _platformFragment = null;
            _mainPostFragments = new List<Fragment3D>();
            _stepPostFragments = new List<Fragment3D>();
            _mainHandrailFragments = new List<Fragment3D>();
            _stepHandrailFragments = new List<Fragment3D>();
            _postBracketFragments = new List<Fragment3D>();
            _postSupportFragments = new List<Fragment3D>();
            _platformPostFragments = new List<Fragment3D>();
            _platformHandrailFragments = new List<Fragment3D>();
            _platformBracketFragments = new List<Fragment3D>();
            _platformPostSupportFragments = new List<Fragment3D>();
        }

        /// <summary>
        /// Sorts the built parts into four model groups. If any group is null, nothing is added at
        /// all. Posts go to mainGroup, handrails, brackets and spindle to detailGroup, all support
        /// kinds to supportGroup, and steps plus the platform to stepGroup.
        /// </summary>
        public void AddFragmentsToGroups(Model3DObjectGroup mainGroup, Model3DObjectGroup supportGroup, Model3DObjectGroup detailGroup, Model3DObjectGroup stepGroup)
        {
            if (mainGroup == null || supportGroup == null || detailGroup == null || stepGroup == null)
            {
                return;
            }

            // The main group's name is written to the root as a text attribute and mirrored in
            // ModelFolder. LoadFromFragment reads that same attribute back into ModelFolder.
            if (_assemblyFragment != null)
            {
                _assemblyFragment.GetAttributes().SetTextAttribute(StringTable.LazyString190(), mainGroup.Name);
                ModelFolder = mainGroup.Name;
                mainGroup.Add(_assemblyFragment);
            }

            AddToGroup(detailGroup, _spindleFragments);
            AddToGroup(mainGroup, _platformPostFragments);
            AddToGroup(detailGroup, _platformHandrailFragments);
            AddToGroup(supportGroup, _platformPostSupportFragments);
            AddToGroup(detailGroup, _platformBracketFragments);
            AddToGroup(mainGroup, _mainPostFragments);
            AddToGroup(mainGroup, _stepPostFragments);
            AddToGroup(detailGroup, _mainHandrailFragments);
            AddToGroup(detailGroup, _stepHandrailFragments);
            AddToGroup(supportGroup, _postSupportFragments);
            AddToGroup(detailGroup, _postBracketFragments);
            AddToGroup(stepGroup, _stepFragments);
            AddToGroup(supportGroup, _stepSupportFragments);

            if (_platformFragment != null)
            {
                stepGroup.Add(_platformFragment);
            }

            AddToGroup(supportGroup, _platformSupportFragments);
        }

        /// <summary>
        /// Makes the root save its fragment file into the assembly folder. An empty or null path
        /// falls back to ErrorMessages.DefaultFragmentFolder(), and the call does nothing before a
        /// root exists.
        /// </summary>
        public void SetFragmentFolder(string path)
        {
            if (_assemblyFragment == null)
            {
                return;
            }

            string folder = path;
            if (string.IsNullOrEmpty(folder))
            {
                folder = ErrorMessages.DefaultFragmentFolder();
            }

            _assemblyFragment.SaveFragmentToAssemblyFolder = true;
            _assemblyFragment.FragmentFileFolder = folder;
        }

        /// <summary>
        /// Null-tolerant: a null list or null entries are skipped, so partly built groups can be
        /// passed without checks.
        /// </summary>
        private static void AddToGroup(Model3DObjectGroup group, IEnumerable<Fragment3D> fragments)
        {
            if (fragments == null)
            {
                return;
            }

            foreach (Fragment3D fragment in fragments)
            {
                if (fragment != null)
                {
                    group.Add(fragment);
                }
            }
        }

        /// <summary>
        /// Inserts the spindle preset into the root, then sets up each inserted fragment. Each one
        /// gets an owner id and the first data key, then either tube defaults (SurfaceType One) or
        /// the profile of Settings.Reference. Its length is set from Length combined with Offset,
        /// and after a regeneration its id is stored under an indexed name.
        /// </summary>
        private void BuildSpindle(Document document)
        {
            _spindleFragments = new List<Fragment3D>();

            FeatureTemplate template = HandrailPresets.CreateSpindle();
            List<NamedParameter> parameters = ToNamedParameters(template);

            FragmentAttributes.InsertFragments(_assemblyFragment, parameters, true, _spindleFragments, null, StringTable.LazyString53(),
                false, true, true, template.IsExclusive, null, template.IsFixed);

            for (int index = 0; index < _spindleFragments.Count; index++)
            {
                Fragment3D fragment = _spindleFragments[index];
                StoreOwnerId(fragment);
                fragment.GetAttributes().SetTextAttribute(StringTable.LazyString191(), SpiralStairsKeys.DataKeyFirst);

                if (Settings.SurfaceType == Trend.One)
                {
                    ApplyTubeDefaults(fragment);
                }
                else
                {
                    ApplyElementProfile(fragment, Settings.Reference);
                }

                // SetLength ignores values at or below 1e-6, so a non-positive combined length
                // leaves the template's own length in place.
                SetLength(fragment, SpiralStairsKeys.SumWithBaseOffset(global::App.Controls.ParameterExtensions.GetDoubleValue(Settings.Length), global::App.Controls.ParameterExtensions.GetDoubleValue(Settings.Offset)));
                fragment.Regenerate(true);
                StoreIndexedId(StringTable.LazyString192(), index, fragment);
                FragmentAttributes.SetFlags(fragment, false, true);
            }
        }

        /// <summary>
        /// Writes a full profile description of element onto the fragment. Catalogue dimension
        /// values are preferred over the handle's own, each size has a fallback, and the catalogue
        /// text attributes are written only when a profile is attached. A null fragment or element
        /// leaves the fragment unchanged.
        /// </summary>
        private static void ApplyElementProfile(Fragment3D fragment, ElementHandle element)
        {
            if (fragment == null || element == null)
            {
                return;
            }

            Dimension dimension = element.Dimension;
            double width = dimension != null ? dimension.Width : element.Width;
            double height = dimension != null ? dimension.Height : element.Height;

            // Falls back to the handle's own width or height when the catalogue value is
            // effectively zero; when there is no dimension, this re-reads the same value.
            if (width <= 1e-06)
            {
                width = element.Width;
            }

            if (height <= 1e-06)
            {
                height = element.Height;
            }

            double outerWidth, outerHeight;
            SpiralStairsKeys.SelectDimensions(element.IsRound, element.Diameter, width, height, out outerWidth, out outerHeight);

            // Size fallbacks: if SelectDimensions yields 0 for both, the result is 40 × 40. If
            // only the height is 0, for example 60 and 0, the height copies the width and gives 60
            // × 60.
            if (outerWidth <= 1e-06)
            {
                outerWidth = 40d;
            }

            if (outerHeight <= 1e-06)
            {
                outerHeight = outerWidth;
            }

            double thickness = dimension != null ? dimension.Thickness : element.Thickness;
            // A wall thickness at or below 1e-6 becomes 2; radius has no such fallback and may be
            // written as 0.
            if (thickness <= 1e-06)
            {
                thickness = 2d;
            }

            double radius = dimension != null ? dimension.Radius : element.Radius;

            FragmentWriter.SetVariable(fragment, StringTable.LazyString193(), new Parameter(outerWidth));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString194(), new Parameter(outerHeight));
            FragmentWriter.SetVariable(fragment, AttributeKeys.Radius, new Parameter(radius));
            FragmentWriter.SetVariable(fragment, AttributeKeys.Thickness, new Parameter(thickness));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString195(), new Parameter(dimension != null ? dimension.FlangeThickness : 0d));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString196(), new Parameter(dimension != null ? dimension.WebThickness : 0d));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString197(), new Parameter(dimension != null ? dimension.InnerRadius : 0d));

            // Profile type, abbreviation, name, standard and weight are written only when a
            // catalogue profile is attached; otherwise whatever the fragment held before stays.
            if (dimension != null && dimension.Profile != null)
            {
                FragmentWriter.SetVariable(fragment, AttributeKeys.ProfileType, (AttributeValue)ObjectTypeNames.GetName(dimension.Profile.Description.Type));
                FragmentWriter.SetVariable(fragment, AttributeKeys.Abbreviation, (AttributeValue)dimension.Profile.Description.Abbreviation);
                FragmentWriter.SetVariable(fragment, AttributeKeys.ProfileName, (AttributeValue)dimension.Profile.Description.Name);
                FragmentWriter.SetVariable(fragment, AttributeKeys.Standard, (AttributeValue)dimension.Profile.Description.Standard);
                FragmentWriter.SetVariable(fragment, StringTable.LazyString198(), new Parameter(dimension.Weight));

                if (!string.IsNullOrEmpty(dimension.Profile.FilePath))
                {
                    FragmentWriter.SetVariable(fragment, AttributeKeys.ProfilePath, (AttributeValue)dimension.Profile.FilePath);
                }
            }

            // These five writes run for every element: one text variable is cleared, the
            // designation is copied, and three numeric variables are reset to 0.
            FragmentWriter.SetVariable(fragment, StringTable.LazyString199(), (AttributeValue)string.Empty);
            FragmentWriter.SetVariable(fragment, AttributeKeys.Designation, (AttributeValue)element.Designation);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString200(), new Parameter(0d));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString201(), new Parameter(0d));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString202(), new Parameter(0d));
        }

        /// <summary>
        /// Lighter variant of ApplyElementProfile that writes only the outer sizes and, when a
        /// catalogue file exists, the profile path. Used for handrail brackets whose other
        /// variables come from ApplyBindings.
        /// </summary>
        private static void ApplyElementSize(Fragment3D fragment, ElementHandle element)
        {
            if (fragment == null || element == null)
            {
                return;
            }

            Dimension dimension = element.Dimension;
            double width = dimension != null ? dimension.Width : element.Width;
            double height = dimension != null ? dimension.Height : element.Height;

            double outerWidth, outerHeight;
            SpiralStairsKeys.SelectDimensions(element.IsRound, element.Diameter, width, height, out outerWidth, out outerHeight);

            if (outerWidth <= 1e-06)
            {
                outerWidth = 40d;
            }

            if (outerHeight <= 1e-06)
            {
                outerHeight = outerWidth;
            }

            FragmentWriter.SetVariable(fragment, StringTable.LazyString193(), new Parameter(outerWidth));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString194(), new Parameter(outerHeight));

            if (dimension != null && dimension.Profile != null && !string.IsNullOrEmpty(dimension.Profile.FilePath))
            {
                FragmentWriter.SetVariable(fragment, AttributeKeys.ProfilePath, (AttributeValue)dimension.Profile.FilePath);

                // After the profile path changes, non-actual file links in the fragment's document
                // are refreshed so the fragment's file link is brought up to date; a fragment
                // without a document skips this.
                Document document = fragment.Document;
                if (document != null && document.FileLinks != null)
                {
                    document.FileLinks.RefreshNonActual();
                }
            }
        }

        /// <summary>
        /// Tube profile taken from the settings rather than a catalogue element: Clearance is
        /// written as both outer sizes and Repeat as wall thickness. Radius is 0, and the
        /// designation is the user label.
        /// </summary>
        private void ApplyTubeDefaults(Fragment3D fragment)
        {
            if (fragment == null)
            {
                return;
            }

            FragmentWriter.SetVariable(fragment, StringTable.LazyString193(), Settings.Clearance);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString194(), Settings.Clearance);
            FragmentWriter.SetVariable(fragment, AttributeKeys.Radius, new Parameter(0d));
            FragmentWriter.SetVariable(fragment, AttributeKeys.Thickness, Settings.Repeat);
            FragmentWriter.SetVariable(fragment, AttributeKeys.ProfileType, (AttributeValue)StringTable.LazyString203());
            FragmentWriter.SetVariable(fragment, AttributeKeys.ProfilePath, (AttributeValue)(ProductKeys.LibraryPrefix() + StringTable.LazyString175()));
            FragmentWriter.SetVariable(fragment, AttributeKeys.Designation, (AttributeValue)Settings.Label);
        }

        /// <summary>
        /// Decides by file path, case-insensitively, whether a fragment is a handrail profile.
        /// Paths with the marker also counted by CountPlatformProfiles, and bracket paths, are
        /// excluded first. A null fragment or empty path yields false.
        /// </summary>
        private static bool IsHandrailProfile(Fragment3D fragment)
        {
            if (fragment == null || string.IsNullOrEmpty(fragment.FilePath))
            {
                return false;
            }

            string path = fragment.FilePath;

            if (path.IndexOf(StringTable.LazyString204(), StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return false;
            }

            if (IsBracket(fragment))
            {
                return false;
            }

            if (path.IndexOf(ProductKeys.HandrailKey(), StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }

            return path.IndexOf(ProductKeys.HandrailKeyAlt(), StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// A fragment is a bracket when its file path contains the bracket marker, compared without
        /// case; a null fragment or empty path is never a bracket.
        /// </summary>
        private static bool IsBracket(Fragment3D fragment)
        {
            return fragment != null &&
                   !string.IsNullOrEmpty(fragment.FilePath) &&
                   fragment.FilePath.IndexOf(StringTable.LazyString205(), StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Writes the same length into two variables. Values at or below 1e-6 and null fragments
        /// are ignored, so 0 means "leave the length alone".
        /// </summary>
        private static void SetLength(Fragment3D fragment, double length)
        {
            if (fragment == null || length <= 1e-06)
            {
                return;
            }

            FragmentWriter.SetVariable(fragment, StringTable.LazyString206(), new Parameter(length));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString207(), new Parameter(length));
        }

        /// <summary>
        /// Makes sure a handrail profile has a positive length and leaves other fragments
        /// untouched. Example: first variable 0, Length attribute 0, second variable 1200 gives
        /// 1200 in both variables. If all three are 0 and fallback is 0, nothing is written.
        /// </summary>
        private static void EnsureLength(Fragment3D fragment, double fallback = 0d)
        {
            if (!IsHandrailProfile(fragment))
            {
                return;
            }

            double length = FragmentAttributes.GetReal(fragment, StringTable.LazyString206(), false, Array.Empty<string>());
            if (length > 1e-06)
            {
                return;
            }

            length = FragmentAttributes.GetReal(fragment, AttributeKeys.Length, false, Array.Empty<string>());
            if (length > 1e-06)
            {
                SetLength(fragment, length);
                return;
            }

            double baseLength = FragmentAttributes.GetReal(fragment, StringTable.LazyString207(), false, Array.Empty<string>());
            if (baseLength <= 1e-06)
            {
                baseLength = fallback;
            }

            SetLength(fragment, baseLength);
        }

        /// <summary>
        /// Writes the outer sizes, radius, thickness, profile type and profile path, with the same
        /// 40 and 2 fallbacks as ApplyElementProfile. Designation, catalogue texts and weight are
        /// not written here.
        /// </summary>
        private static void ApplyElementBasics(Fragment3D fragment, ElementHandle element)
        {
            if (fragment == null || element == null)
            {
                return;
            }

            Dimension dimension = element.Dimension;
            double width = dimension != null ? dimension.Width : element.Width;
            double height = dimension != null ? dimension.Height : element.Height;

            double outerWidth, outerHeight;
            SpiralStairsKeys.SelectDimensions(element.IsRound, element.Diameter, width, height, out outerWidth, out outerHeight);

            if (outerWidth <= 1e-06)
            {
                outerWidth = 40d;
            }

            if (outerHeight <= 1e-06)
            {
                outerHeight = outerWidth;
            }

            FragmentWriter.SetVariable(fragment, StringTable.LazyString193(), new Parameter(outerWidth));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString194(), new Parameter(outerHeight));

            double thickness = dimension != null ? dimension.Thickness : element.Thickness;
            double radius = dimension != null ? dimension.Radius : element.Radius;

            FragmentWriter.SetVariable(fragment, AttributeKeys.Radius, new Parameter(radius));
            FragmentWriter.SetVariable(fragment, AttributeKeys.Thickness, new Parameter(thickness > 1e-06 ? thickness : 2d));

            if (dimension != null && dimension.Profile != null)
            {
                FragmentWriter.SetVariable(fragment, AttributeKeys.ProfileType, (AttributeValue)ObjectTypeNames.GetName(dimension.Profile.Description.Type));

                if (!string.IsNullOrEmpty(dimension.Profile.FilePath))
                {
                    FragmentWriter.SetVariable(fragment, AttributeKeys.ProfilePath, (AttributeValue)dimension.Profile.FilePath);
                }
            }
        }

        /// <summary>
        /// Inserts the step fragments into the root. The number of named insertion parameters
        /// equals Divisions when it is at least 2, and is 1 otherwise. Example: Divisions 5 gives
        /// three indexed entries and one closing entry from CreateIntermediateParameters, plus the
        /// entry added here, so 5 in total. Divisions 0, 1 or a negative value gives a single
        /// entry.
        /// </summary>
        private void BuildSteps(Document document)
        {
            _stepFragments = new List<Fragment3D>();

            List<NamedParameter> parameters = new List<NamedParameter>();
            int count = global::App.Controls.ParameterExtensions.GetIntValue(Settings.Divisions);

            if (count > 1)
            {
                parameters.AddRange(CreateIntermediateParameters(count));
                parameters.Add(new NamedParameter(StringTable.LazyString208(), SpiralStairsKeys.SpindleKeySecondary, StringTable.LazyString23()));
            }
            else
            {
                parameters.Add(new NamedParameter(StringTable.LazyString209(), SpiralStairsKeys.SpindleKeySecondary, StringTable.LazyString23()));
            }

            FragmentAttributes.InsertFragments(_assemblyFragment, parameters, true, _stepFragments, null, StringTable.LazyString53(),
                false, true, true, false, null, false);

            for (int index = 0; index < _stepFragments.Count; index++)
            {
                Fragment3D fragment = _stepFragments[index];
                // Each step gets its BOM inclusion mode, owner id, grid values with an empty
                // suffix, grid flags with the step flag suffix and the side mode index before it
                // is regenerated and its id stored.
                fragment.IncludeInNewBom = (IncludeInBom)2;
                StoreOwnerId(fragment);
                ApplyGridVariables(fragment, Settings.ChildItems.Grid, string.Empty, StringTable.LazyString210());
                FragmentWriter.SetVariable(fragment, StringTable.LazyString211(), new Parameter(FragmentParameters.SideModeToIndex(Settings.ChildItems.Mode)));
                fragment.Regenerate(true);
                StoreIndexedId(StringTable.LazyString212(), index, fragment);
            }
        }

        /// <summary>
        /// Writes grid dimensions, grid flags and connector grid values onto one fragment. Values
        /// and flags get separate suffixes, so a caller can write unsuffixed values with suffixed
        /// flags, as the step and platform updates do. A null fragment or grid leaves the fragment
        /// unchanged.
        /// </summary>
        private static void ApplyGridVariables(Fragment3D fragment, GridVariables grid, string suffix, string flagSuffix)
        {
            if (fragment == null || grid == null)
            {
                return;
            }

            WriteGridValues(fragment, grid, suffix);
            WriteGridFlags(fragment, grid, flagSuffix);
            WriteGridConnectors(fragment, grid);
        }

        /// <summary>
        /// Re-applies side mode, grid values and one flag set to 1 to every step after all other
        /// parts exist. It also makes reference geometry visible and regenerates each step. Without
        /// child items or a grid it does nothing; null steps are skipped.
        /// </summary>
        private void UpdateStepFragments()
        {
            if (_stepFragments == null || Settings.ChildItems == null || Settings.ChildItems.Grid == null)
            {
                return;
            }

            GridVariables grid = Settings.ChildItems.Grid;
            int mode = FragmentParameters.SideModeToIndex(Settings.ChildItems.Mode);

            foreach (Fragment3D fragment in _stepFragments)
            {
                if (fragment != null)
                {
                    fragment.IncludeInNewBom = (IncludeInBom)2;
                    FragmentWriter.SetVariable(fragment, StringTable.LazyString211(), new Parameter(mode));
                    ApplyGridVariables(fragment, grid, string.Empty, StringTable.LazyString210());
                    FragmentWriter.SetVariable(fragment, StringTable.LazyString213(), new Parameter(1d));
                    ShowReferenceGeometry(fragment);
                    fragment.Regenerate(true);
                }
            }
        }

        /// <summary>
        /// Makes the fragment's reference geometry visible in the scene. Pictures are shown
        /// together with their workplane, and elements whose names mark them as grid parts are
        /// shown even if they would count as construction elements. Every other non-construction
        /// element is shown too; construction elements keep their current visibility.
        /// </summary>
        private static void ShowReferenceGeometry(Fragment3D fragment)
        {
            if (fragment == null || fragment.Reference == null)
            {
                return;
            }

            foreach (Object3D item in fragment.Reference)
            {
                if (item != null)
                {
                    Picture3D picture = item as Picture3D;
                    if (picture != null)
                    {
                        MakeVisible(item);
                        if (picture.Workplane != null)
                        {
                            MakeVisible(picture.Workplane);
                        }
                    }
                    else if (IsGridElement(item))
                    {
                        MakeVisible(item);
                    }
                    else if (!IsConstructionElement(item))
                    {
                        item.Auxiliary = false;
                        item.VisibleInScene = true;
                    }
                }
            }
        }

        /// <summary>
        /// Construction elements are reference LCSs, workplanes, reference profiles and anything
        /// whose name contains, starts with, or equals one of the listed texts. The name checks
        /// ignore case, and a null name is treated as empty.
        /// </summary>
        private static bool IsConstructionElement(Object3D item)
        {
            if (item is ReferenceLCS || item is Workplane)
            {
                return true;
            }

            if (item is ReferenceProfile)
            {
                return true;
            }

            string name = item.Name ?? string.Empty;

            if (name.IndexOf(StringTable.LazyString214(), StringComparison.OrdinalIgnoreCase) >= 0 ||
                name.IndexOf(StringTable.LazyString215(), StringComparison.OrdinalIgnoreCase) >= 0 ||
                name.IndexOf(StringTable.LazyString216(), StringComparison.OrdinalIgnoreCase) >= 0 ||
                name.IndexOf(StringTable.LazyString217(), StringComparison.OrdinalIgnoreCase) >= 0 ||
                name.StartsWith(StringTable.LazyString218(), StringComparison.OrdinalIgnoreCase) ||
                name.StartsWith(StringTable.LazyString219(), StringComparison.OrdinalIgnoreCase) ||
                string.Equals(name, StringTable.LazyString220(), StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Clears the auxiliary flag and shows the item; null is ignored.
        /// </summary>
        private static void MakeVisible(Object3D item)
        {
            if (item == null)
            {
                return;
            }

            item.Auxiliary = false;
            item.VisibleInScene = true;
        }

        /// <summary>
        /// Matches the original name, not the displayed one, against five texts without case, so
        /// renamed reference copies of grid elements are still recognised.
        /// </summary>
        private static bool IsGridElement(Object3D item)
        {
            string name = GetOriginalName(item);

            return name.IndexOf(StringTable.LazyString221(), StringComparison.OrdinalIgnoreCase) >= 0 ||
                   name.IndexOf(StringTable.LazyString222(), StringComparison.OrdinalIgnoreCase) >= 0 ||
                   name.IndexOf(StringTable.LazyString223(), StringComparison.OrdinalIgnoreCase) >= 0 ||
                   name.IndexOf(StringTable.LazyString224(), StringComparison.OrdinalIgnoreCase) >= 0 ||
                   name.IndexOf(StringTable.LazyString225(), StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// For reference LCSs and reference operations the OriginalName wins when it is non-empty.
        /// Otherwise Name is used, and null becomes an empty string so callers can use IndexOf
        /// without checks.
        /// </summary>
        private static string GetOriginalName(Object3D item)
        {
            if (item == null)
            {
                return string.Empty;
            }

            ReferenceLCS referenceLcs = item as ReferenceLCS;
            if (referenceLcs != null && !string.IsNullOrEmpty(referenceLcs.OriginalName))
            {
                return referenceLcs.OriginalName;
            }

            ReferenceOperation referenceOperation = item as ReferenceOperation;
            if (referenceOperation != null && !string.IsNullOrEmpty(referenceOperation.OriginalName))
            {
                return referenceOperation.OriginalName;
            }

            return item.Name ?? string.Empty;
        }

        /// <summary>
        /// Builds the named parameters that come before the closing one of BuildSteps. Indexed
        /// entries number count − 2, starting at 0, and are followed by one more entry. Example:
        /// count 4 gives indexed entries 0 and 1 plus the extra one, three in all; count 2 gives
        /// only the extra one; count 1 or less gives an empty list.
        /// </summary>
        private static List<NamedParameter> CreateIntermediateParameters(int count)
        {
            List<NamedParameter> parameters = new List<NamedParameter>();

            if (count > 2)
            {
                for (int index = 0; index < count - 2; index++)
                {
                    parameters.Add(new NamedParameter(StringTable.LazyString226() + index.ToString() + StringTable.LazyString227(),
                        SpiralStairsKeys.SpindleKeySecondary, StringTable.LazyString23()));
                }
            }

            if (count > 1)
            {
                parameters.Add(new NamedParameter(StringTable.LazyString228(), SpiralStairsKeys.SpindleKeySecondary, StringTable.LazyString23()));
            }

            return parameters;
        }

        /// <summary>
        /// Tags a part with the root's object id as text. The root must already exist, since it is
        /// dereferenced without a check.
        /// </summary>
        private void StoreOwnerId(ModelObject modelObject)
        {
            modelObject.GetAttributes().SetTextAttribute(StringTable.LazyString229(), _assemblyFragment.ObjectId.ToString());
        }

        /// <summary>
        /// Records a part's object id on the root under string.Format(format, index). For example,
        /// index 3 fills the format's {0} placeholder with 3. The id is stored as a real by way of
        /// ulong, and FindObject converts it back the same way when the lists are restored.
        /// </summary>
        private void StoreIndexedId(string format, int index, ModelObject modelObject)
        {
            _assemblyFragment.GetAttributes().SetRealAttribute(string.Format(format, index), (double)(ulong)modelObject.ObjectId);
        }

        /// <summary>
        /// Flattens all built parts into one list in a fixed order: root, steps, spindle
        /// operations, platform, posts, handrails, brackets, post supports, platform parts, then
        /// step and platform supports. Null entries are skipped. The spindle appears only through
        /// _spindleOperations, which SubtractFromSpindle seeds from the spindle fragments.
        /// </summary>
        private List<Operation> CollectOperations()
        {
            List<Operation> operations = new List<Operation>();

            if (_assemblyFragment != null)
            {
                operations.Add(_assemblyFragment);
            }

            AddOperations(operations, _stepFragments);
            AddOperations(operations, _spindleOperations);

            if (_platformFragment != null)
            {
                operations.Add(_platformFragment);
            }

            AddOperations(operations, _mainPostFragments);
            AddOperations(operations, _stepPostFragments);
            AddOperations(operations, _mainHandrailFragments);
            AddOperations(operations, _stepHandrailFragments);
            AddOperations(operations, _postBracketFragments);
            AddOperations(operations, _postSupportFragments);
            AddOperations(operations, _platformPostFragments);
            AddOperations(operations, _platformHandrailFragments);
            AddOperations(operations, _platformBracketFragments);
            AddOperations(operations, _platformPostSupportFragments);
            AddOperations(operations, _stepSupportFragments);
            AddOperations(operations, _platformSupportFragments);

            return operations;
        }

        /// <summary>
        /// Appends non-null items only; a null source list is treated as empty.
        /// </summary>
        private static void AddOperations(List<Operation> target, IEnumerable<Operation> operations)
        {
            if (operations == null)
            {
                return;
            }

            foreach (Operation operation in operations)
            {
                if (operation != null)
                {
                    target.Add(operation);
                }
            }
        }

        /// <summary>
        /// Applies pending document changes when the primary resource switch is on, passing the
        /// secondary switch as ApplyChanges' argument. It then always refreshes non-actual file
        /// links. The document must be non-null. Called after each build stage so later stages see
        /// the committed result.
        /// </summary>
        internal static void ApplyAndRefreshLinks(Document document)
        {
            if (ResourceKeys.IsPrimaryEnabled)
            {
                document.ApplyChanges(ResourceKeys.IsSecondaryEnabled);
            }

            document.FileLinks.RefreshNonActual();
        }

        /// <summary>
        /// True for Axis.One, Axis.Two and Axis.Three, false for any other value. The support and
        /// post builders insert supports only when a binding's step connection is in one of these
        /// modes.
        /// </summary>
        internal static bool IsSpecialMode(Axis axis)
        {
            switch (axis)
            {
                case Axis.One:
                case Axis.Three:
                    return true;
            }

            return axis == Axis.Two;
        }

        /// <summary>
        /// Copies the whole settings object onto a fragment as named variables: overall sizes,
        /// surface type and reference element, step grid and binding, joints with up to three
        /// elements and a frame, and platform limits. The root and standalone fragments both
        /// receive it. Settings.ChildItems, Joints and Limits must be non-null, because they are
        /// dereferenced without checks.
        /// </summary>
        public void ApplyCommonAttributes(Fragment3D fragment)
        {
            if (fragment == null)
            {
                return;
            }

            FragmentWriter.SetVariable(fragment, StringTable.LazyString230(), Settings.Length);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString231(), Settings.Width);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString232(), Settings.Divisions);
            // Depth is split evenly between two variables; for example a Depth of 300 writes 150
            // to each.
            FragmentWriter.SetVariable(fragment, StringTable.LazyString233(), new Parameter(global::App.Controls.ParameterExtensions.GetDoubleValue(Settings.Depth) * 0.5));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString234(), new Parameter(global::App.Controls.ParameterExtensions.GetDoubleValue(Settings.Depth) * 0.5));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString235(), (AttributeValue)FragmentParameters.ModeToText(Settings.Arrangement));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString236(), new Parameter(FragmentParameters.PlateKindToIndex(Settings.Kind)));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString237(), new Parameter((int)Settings.Shape));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString238(), Settings.OuterSize);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString239(), Settings.Height);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString240(), new Parameter(FragmentParameters.FlagOf(Settings.Symmetry)));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString241(), new Parameter(FragmentParameters.StairSideToIndex(Settings.SurfaceType)));

            // The reference size depends on surface type. For Trend.Zero with an element it is the
            // diameter when round, otherwise the height, with the element's profile written under
            // the shared suffix. For Trend.One it is Clearance, with tube attributes from
            // Clearance and Repeat. Any other surface type writes neither.
            if (Settings.SurfaceType == Trend.Zero && Settings.Reference != null)
            {
                ElementHandle element = Settings.Reference;
                FragmentWriter.SetVariable(fragment, StringTable.LazyString242(), new Parameter(element.IsRound ? element.Diameter : element.Height));
                WriteElementAttributes(fragment, Settings.Reference, new Parameter(0d), Settings.Label, StringTable.LazyString243());
            }
            else if (Settings.SurfaceType == Trend.One)
            {
                FragmentWriter.SetVariable(fragment, StringTable.LazyString242(), Settings.Clearance);
                WriteTubeAttributes(fragment, Settings.Clearance, Settings.Repeat, Settings.Label, Settings.Reference, StringTable.LazyString243());
            }

            FragmentWriter.SetVariable(fragment, StringTable.LazyString244(), Settings.Offset);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString211(), new Parameter(FragmentParameters.SideModeToIndex(Settings.ChildItems.Mode)));
            WriteGridValues(fragment, Settings.ChildItems.Grid, StringTable.LazyString210());
            WriteGridFlags(fragment, Settings.ChildItems.Grid, StringTable.LazyString210());
            WriteBindingFlags(fragment, Settings.ChildItems.Binding, StringTable.LazyString210(), StringTable.LazyString243());
            // The binding is cast to ConnectorParameters2 to read its step connection; a binding
            // of another runtime type makes this cast throw InvalidCastException.
            FragmentWriter.SetVariable(fragment, StringTable.LazyString245(),
                new Parameter(FragmentParameters.StepConnectionToIndex(((ConnectorParameters2)Settings.ChildItems.Binding).StepConnection)));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString246(), Settings.ChildItems.Binding.CollarDistance);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString247(), Settings.ChildItems.Binding.CollarLength);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString248(), Settings.ChildItems.Binding.PlateDistance);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString249(), Settings.ChildItems.Binding.PlateAngle);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString250(), Settings.ChildItems.Binding.PlateHeight);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString251(), Settings.ChildItems.Binding.PlateHoleDistance);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString252(), Settings.ChildItems.Binding.PlateThickness);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString253(), new Parameter(FragmentParameters.FlagFrom(Settings.HasCap)));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString254(), new Parameter(FragmentParameters.FlagSource(Settings.Mirror)));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString255(), Settings.Joints.Pitch);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString256(), new Parameter(RotationToIndex(Settings.Joints.Rotation)));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString257(),
                new Parameter(FragmentParameters.StepConnectionToIndex(((ConnectorParameters2)Settings.Joints.Binding).StepConnection)));

            // Each joint element that is set is written with its own offset and its own suffix, so
            // up to three element descriptions live side by side on the fragment. Unset elements
            // leave their variables as they were.
            if (Settings.Joints.PrimaryElement != null)
            {
                WriteElementAttributes(fragment, Settings.Joints.PrimaryElement, Settings.Joints.PrimaryOffset, string.Empty, StringTable.LazyString258());
            }

            if (Settings.Joints.SecondaryElement != null)
            {
                WriteElementAttributes(fragment, Settings.Joints.SecondaryElement, Settings.Joints.SecondaryOffset, string.Empty, StringTable.LazyString259());
            }

            if (Settings.Joints.TertiaryElement != null)
            {
                WriteElementAttributes(fragment, Settings.Joints.TertiaryElement, Settings.Joints.TertiaryOffset, string.Empty, StringTable.LazyString260());
            }

            FragmentWriter.SetVariable(fragment, StringTable.LazyString261(), Settings.Joints.Frame.First);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString262(), Settings.Joints.Frame.Second);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString263(), Settings.Joints.Frame.Third);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString264(), Settings.Joints.Frame.Fourth);
            // Closed becomes a numeric flag here; ApplyPostAttributes writes the same variable as
            // 1 for platform posts and 0 for others.
            FragmentWriter.SetVariable(fragment, StringTable.LazyString265(), new Parameter(FragmentParameters.EnumToFlag(Settings.Closed)));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString266(), Settings.Limits.Height);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString267(), Settings.Limits.Width);
            // Platform limit grid and binding use their own suffix, so they do not overwrite the
            // step values written under the step suffix above.
            WriteGridValues(fragment, Settings.Limits.Grid, StringTable.LazyString268());
            WriteGridFlags(fragment, Settings.Limits.Grid, StringTable.LazyString268());
            WriteBindingFlags(fragment, Settings.Limits.Binding, StringTable.LazyString268(), StringTable.LazyString243());
            FragmentWriter.SetVariable(fragment, StringTable.LazyString269(),
                new Parameter(FragmentParameters.StepConnectionToIndex(((ConnectorParameters2)Settings.Limits.Binding).StepConnection)));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString270(), new Parameter(Settings.Limits.Count));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString271(), Settings.Limits.Depth);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString272(), Settings.Limits.Spacing);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString273(), Settings.Limits.Margin);
            // Constant 50 written into a variable that BuildPlatformHandrail also sets to 50 on
            // the platform fragment.
            FragmentWriter.SetVariable(fragment, StringTable.LazyString274(), new Parameter(50d));
        }

        /// <summary>
        /// Index is the enum's underlying integer value.
        /// </summary>
        private static int RotationToIndex(Rotation rotation)
        {
            return (int)rotation;
        }

        /// <summary>
        /// Writes six grid dimensions, each under its base name plus suffix. Unlike
        /// ApplyGridVariables, it has no null check, so grid must be non-null.
        /// </summary>
        private static void WriteGridValues(Fragment3D fragment, GridVariables grid, string suffix)
        {
            FragmentWriter.SetVariable(fragment, StringTable.LazyString127() + suffix, grid.MainRodThickness);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString128() + suffix, grid.FillRodThickness);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString129() + suffix, grid.EdgeRodThickness);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString130() + suffix, grid.MainRodDistance);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString131() + suffix, grid.FillRodDistance);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString132() + suffix, grid.GridHeight);
        }

        /// <summary>
        /// Each Polarity setting becomes 1 when High and 0 otherwise. Two flags are always written
        /// as fixed 0 and 1, and one text variable always gets the same constant text.
        /// </summary>
        private static void WriteGridFlags(Fragment3D fragment, GridVariables grid, string suffix)
        {
            FragmentWriter.SetVariable(fragment, StringTable.LazyString133() + suffix, new Parameter(grid.MeshRotate90 == Polarity.High ? 1 : 0));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString275() + suffix, new Parameter(0));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString90() + suffix, new Parameter(grid.GridAsTexture == Polarity.High ? 1 : 0));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString134() + suffix, new Parameter(grid.MainRodsSymmetry == Polarity.High ? 1 : 0));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString135() + suffix, new Parameter(grid.FillRodsSymmetry == Polarity.High ? 1 : 0));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString136() + suffix, new Parameter(grid.MeshSymbol == Polarity.High ? 1 : 0));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString276() + suffix, new Parameter(1));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString277() + suffix, (AttributeValue)StringTable.LazyString29());
        }

        /// <summary>
        /// Pushes the grid values into the parameters of connector LCSs in the fragment's reference
        /// geometry, so parts later inserted at those connectors read the current grid. Only
        /// connectors whose original name contains the marker text are changed. Each value goes
        /// under two parameter names, and names a connector does not define are skipped by the
        /// setter helpers.
        /// </summary>
        private static void WriteGridConnectors(Fragment3D fragment, GridVariables grid)
        {
            if (fragment == null || fragment.Reference == null || grid == null)
            {
                return;
            }

            FragmentWriter.SetVariable(fragment, StringTable.LazyString277(), (AttributeValue)StringTable.LazyString29());

            foreach (Object3D item in fragment.Reference)
            {
                LCS lcs = item as LCS;
                if (lcs != null && lcs.IsConnector() &&
                    GetOriginalName(item).IndexOf(StringTable.LazyString278(), StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    ConnectorParameters parameters = lcs.ChangeConnectorParameters();
                    if (parameters != null)
                    {
                        SetConnectorText(parameters, StringTable.LazyString277(), StringTable.LazyString29());
                        SetConnectorValue(parameters, StringTable.LazyString130(), grid.MainRodDistance);
                        SetConnectorValue(parameters, StringTable.LazyString131(), grid.FillRodDistance);
                        SetConnectorValue(parameters, StringTable.LazyString127(), grid.MainRodThickness);
                        SetConnectorValue(parameters, StringTable.LazyString128(), grid.FillRodThickness);
                        SetConnectorValue(parameters, StringTable.LazyString129(), grid.EdgeRodThickness);
                        SetConnectorValue(parameters, StringTable.LazyString132(), grid.GridHeight);
                        SetConnectorValue(parameters, StringTable.LazyString279(), grid.MainRodDistance);
                        SetConnectorValue(parameters, StringTable.LazyString280(), grid.FillRodDistance);
                        SetConnectorValue(parameters, StringTable.LazyString281(), grid.MainRodThickness);
                        SetConnectorValue(parameters, StringTable.LazyString282(), grid.FillRodThickness);
                        SetConnectorValue(parameters, StringTable.LazyString283(), grid.EdgeRodThickness);
                        SetConnectorValue(parameters, StringTable.LazyString54(), grid.GridHeight);
                        // The connector LCS is regenerated after its parameters change, so the new
                        // values take effect.
                        lcs.Regenerate(false);
                    }
                }
            }
        }

        /// <summary>
        /// Writes a text parameter only if the connector defines it (Find returns 0 or more);
        /// otherwise it does nothing, so templates that lack a parameter are not extended.
        /// </summary>
        private static void SetConnectorText(ConnectorParameters parameters, string name, string value)
        {
            if (parameters == null || string.IsNullOrEmpty(name) || parameters.Find(name) < 0)
            {
                return;
            }

            parameters.SetTextValue(name, value);
        }

        /// <summary>
        /// Same rule as SetConnectorText for real values, and a null value is skipped as well.
        /// </summary>
        private static void SetConnectorValue(ConnectorParameters parameters, string name, Parameter value)
        {
            if (parameters == null || string.IsNullOrEmpty(name) || value == null || parameters.Find(name) < 0)
            {
                return;
            }

            parameters.SetRealValue(name, value);
        }

        /// <summary>
        /// Writes the step connection flags, size text, designation and offset of a binding. Only
        /// the first variable's name carries connectorSuffix after suffix; the others carry suffix
        /// alone. The offset is written under two names.
        /// </summary>
        private static void WriteBindingFlags(Fragment3D fragment, FavoritePayload binding, string suffix, string connectorSuffix)
        {
            FragmentWriter.SetVariable(fragment, StringTable.LazyString284() + suffix + connectorSuffix, new Parameter(binding.StepConnection().CutOut == Polarity.High ? 1 : 0));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString285() + suffix, new Parameter(binding.StepConnection().Doubled == Polarity.High ? 1 : 0));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString286() + suffix, new Parameter(binding.StepConnection().WithPost == Polarity.High ? 1 : 0));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString287() + suffix, (AttributeValue)binding.StepConnection().SizeText);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString288() + suffix, (AttributeValue)binding.StepConnection().Designation);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString289() + suffix, binding.StepConnection().Offset);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString290() + suffix, binding.StepConnection().Offset);
        }

        /// <summary>
        /// The user label wins over the element's own designation for the labelled designation
        /// variable. WriteProfileAttributes still writes the element's own designation under the
        /// plain name, so both are available.
        /// </summary>
        private static void WriteElementAttributes(Fragment3D fragment, ElementHandle element, Parameter offset, string label, string suffix)
        {
            if (fragment == null || element == null)
            {
                return;
            }

            string designation = !string.IsNullOrEmpty(label) ? label : element.Designation;
            FragmentWriter.SetVariable(fragment, AttributeKeys.Designation + StringTable.LazyString291() + suffix, (AttributeValue)designation);
            WriteProfileAttributes(fragment, element, suffix);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString292() + suffix, offset);
        }

        /// <summary>
        /// Writes the full profile description of element under names ending in suffix. The
        /// fallbacks differ from ApplyElementProfile: a zero outer width falls back to the raw
        /// width before 40, and a zero outer height to the raw height before the outer width.
        /// Example: outer values 0, 0 with width 50 and height 30 give 50 and 30.
        /// </summary>
        private static void WriteProfileAttributes(Fragment3D fragment, ElementHandle element, string suffix)
        {
            if (element == null)
            {
                return;
            }

            Dimension dimension = element.Dimension;
            double width = dimension != null ? dimension.Width : element.Width;
            double height = dimension != null ? dimension.Height : element.Height;

            double outerWidth, outerHeight;
            SpiralStairsKeys.SelectDimensions(element.IsRound, element.Diameter, width, height, out outerWidth, out outerHeight);

            if (outerWidth <= 1e-06)
            {
                outerWidth = width > 1e-06 ? width : 40d;
            }

            if (outerHeight <= 1e-06)
            {
                outerHeight = height > 1e-06 ? height : outerWidth;
            }

            if (dimension != null && dimension.Profile != null)
            {
                FragmentWriter.SetVariable(fragment, StringTable.LazyString293() + suffix, (AttributeValue)dimension.Profile.Guid.ToString());
                FragmentWriter.SetVariable(fragment, AttributeKeys.Abbreviation + suffix, (AttributeValue)dimension.Profile.Description.Abbreviation);
                FragmentWriter.SetVariable(fragment, AttributeKeys.ProfileName + suffix, (AttributeValue)dimension.Profile.Description.Name);
                FragmentWriter.SetVariable(fragment, AttributeKeys.Standard + suffix, (AttributeValue)dimension.Profile.Description.Standard);
            }

            FragmentWriter.SetVariable(fragment, AttributeKeys.Designation + suffix, (AttributeValue)element.Designation);

            // The profile type text is built from the type name with the standard passed to
            // AppendSuffixIfAbsent, and is written only when a catalogue profile exists.
            if (dimension != null && dimension.Profile != null)
            {
                FragmentWriter.SetVariable(fragment, StringTable.LazyString294() + suffix,
                    (AttributeValue)SpiralStairsKeys.AppendSuffixIfAbsent(ObjectTypeNames.GetName(dimension.Profile.Description.Type), dimension.Profile.Description.Standard));
            }

            if (dimension != null && dimension.Profile != null && !string.IsNullOrEmpty(dimension.Profile.FilePath))
            {
                FragmentWriter.SetVariable(fragment, AttributeKeys.ProfilePath + suffix, (AttributeValue)dimension.Profile.FilePath);
            }

            FragmentWriter.SetVariable(fragment, StringTable.LazyString193() + suffix, new Parameter(outerWidth));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString194() + suffix, new Parameter(outerHeight));
            FragmentWriter.SetVariable(fragment, AttributeKeys.Thickness + suffix, new Parameter(dimension != null ? dimension.Thickness : element.Thickness));
            FragmentWriter.SetVariable(fragment, AttributeKeys.Radius + suffix, new Parameter(dimension != null ? dimension.Radius : element.Radius));
            FragmentWriter.SetVariable(fragment, AttributeKeys.FlangeThickness + suffix, new Parameter(dimension != null ? dimension.FlangeThickness : 0d));
            FragmentWriter.SetVariable(fragment, AttributeKeys.WebThickness + suffix, new Parameter(dimension != null ? dimension.WebThickness : 0d));
            FragmentWriter.SetVariable(fragment, AttributeKeys.InnerRadius + suffix, new Parameter(dimension != null ? dimension.InnerRadius : 0d));
            FragmentWriter.SetVariable(fragment, AttributeKeys.Weight + suffix, new Parameter(dimension != null ? dimension.Weight : 0d));
        }

        /// <summary>
        /// Describes a tube under suffix from Parameter values rather than a catalogue element. The
        /// element, when given, contributes its id and designation. A non-empty label overrides
        /// both designation variables; otherwise the labelled designation comes from the element.
        /// </summary>
        private static void WriteTubeAttributes(Fragment3D fragment, Parameter size, Parameter thickness, string label, ElementHandle element, string suffix)
        {
            if (fragment == null)
            {
                return;
            }

            if (element != null)
            {
                FragmentWriter.SetVariable(fragment, StringTable.LazyString293() + suffix, (AttributeValue)element.Id.ToString());
                FragmentWriter.SetVariable(fragment, AttributeKeys.Designation + suffix, (AttributeValue)element.Designation);
            }

            if (!string.IsNullOrEmpty(label))
            {
                FragmentWriter.SetVariable(fragment, AttributeKeys.Designation + StringTable.LazyString291() + suffix, (AttributeValue)label);
                FragmentWriter.SetVariable(fragment, AttributeKeys.Designation + suffix, (AttributeValue)label);
            }
            else if (element != null)
            {
                FragmentWriter.SetVariable(fragment, AttributeKeys.Designation + StringTable.LazyString291() + suffix, (AttributeValue)element.Designation);
            }

            FragmentWriter.SetVariable(fragment, StringTable.LazyString294() + suffix, (AttributeValue)StringTable.LazyString203());

            // Numbers are formatted with the invariant culture, so 42.4 becomes "42.4" in the
            // abbreviation and name texts on every system locale, never "42,4".
            string sizeText = global::App.Controls.ParameterExtensions.GetDoubleValue(size).ToString(CultureInfo.InvariantCulture);
            string thicknessText = global::App.Controls.ParameterExtensions.GetDoubleValue(thickness).ToString(CultureInfo.InvariantCulture);

            FragmentWriter.SetVariable(fragment, AttributeKeys.Abbreviation + suffix,
                (AttributeValue)(StringTable.LazyString295() + sizeText + StringTable.LazyString296() + thicknessText));
            FragmentWriter.SetVariable(fragment, AttributeKeys.ProfileName + suffix,
                (AttributeValue)(StringTable.LazyString297() + sizeText + StringTable.LazyString298() + thicknessText));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString193() + suffix, size);
            FragmentWriter.SetVariable(fragment, StringTable.LazyString194() + suffix, size);
            FragmentWriter.SetVariable(fragment, AttributeKeys.Thickness + suffix, thickness);
        }

        /// <summary>
        /// Attaches the builder to an assembly that already exists in a document. The given
        /// fragment becomes the root, the lists are emptied, ModelFolder is read back if the
        /// attribute exists, and every list is rebuilt from the root's indexed id attributes. A
        /// null fragment logs a warning and leaves all state unchanged.
        /// </summary>
        public void LoadFromFragment(Fragment3D fragment, Document document)
        {
            _logger.Info(StringTable.LazyString299());

            if (fragment == null)
            {
                _logger.Warn(StringTable.LazyString300());
                return;
            }

            _assemblyFragment = fragment;
            ResetLists();

            Attributes attributes = fragment.GetAttributes();
            if (attributes.HaveAttribute(StringTable.LazyString190()))
            {
                ModelFolder = attributes.GetTextAttribute(StringTable.LazyString190());
            }

            RestoreLists(document);

            _logger.Info(StringTable.LazyString301());
        }

        /// <summary>
        /// Rebuilds each part list from the root's indexed attributes, one prefix per list. The
        /// platform takes the first match only. Spindle operations are restored separately from
        /// spindle fragments, so earlier cut-out results are found again.
        /// </summary>
        private void RestoreLists(Document document)
        {
            _stepFragments = FindFragments(document, StringTable.LazyString302());
            _platformFragment = FindFirstFragment(document, StringTable.LazyString303());
            _stepSupportFragments = FindFragments(document, StringTable.LazyString304());
            _platformSupportFragments = FindFragments(document, StringTable.LazyString305());
            _spindleFragments = FindFragments(document, StringTable.LazyString306());
            _spindleOperations = FindOperations(document, StringTable.LazyString307());
            _mainPostFragments = FindFragments(document, StringTable.LazyString308());
            _stepPostFragments = FindFragments(document, StringTable.LazyString309());
            _mainHandrailFragments = FindFragments(document, StringTable.LazyString310());
            _stepHandrailFragments = FindFragments(document, StringTable.LazyString311());
            _postBracketFragments = FindFragments(document, StringTable.LazyString312());
            _postSupportFragments = FindFragments(document, StringTable.LazyString313());
            _platformPostFragments = FindFragments(document, StringTable.LazyString314());
            _platformHandrailFragments = FindFragments(document, StringTable.LazyString315());
            _platformBracketFragments = FindFragments(document, StringTable.LazyString316());
            _platformPostSupportFragments = FindFragments(document, StringTable.LazyString317());
        }

        /// <summary>
        /// Resolves every indexed attribute for prefix to a Fragment3D in index order. Ids that no
        /// longer resolve, or resolve to another type, are dropped silently.
        /// </summary>
        private List<Fragment3D> FindFragments(Document document, string prefix)
        {
            List<Fragment3D> fragments = new List<Fragment3D>();

            foreach (string name in GetIndexedAttributeNames(prefix))
            {
                Fragment3D fragment = FindObject(document, name) as Fragment3D;
                if (fragment != null)
                {
                    fragments.Add(fragment);
                }
            }

            return fragments;
        }

        /// <summary>
        /// Same as FindFragments but keeps any Operation, so restored spindle entries may be
        /// boolean operations as well as fragments.
        /// </summary>
        private List<Operation> FindOperations(Document document, string prefix)
        {
            List<Operation> operations = new List<Operation>();

            foreach (string name in GetIndexedAttributeNames(prefix))
            {
                Operation operation = FindObject(document, name) as Operation;
                if (operation != null)
                {
                    operations.Add(operation);
                }
            }

            return operations;
        }

        /// <summary>
        /// Returns the first indexed entry that resolves to a fragment, or null if none does.
        /// </summary>
        private Fragment3D FindFirstFragment(Document document, string prefix)
        {
            foreach (string name in GetIndexedAttributeNames(prefix))
            {
                Fragment3D fragment = FindObject(document, name) as Fragment3D;
                if (fragment != null)
                {
                    return fragment;
                }
            }

            return null;
        }

        /// <summary>
        /// Finds the root's attribute names that match a pattern wrapping the escaped prefix, and
        /// orders them by the number captured in the first group. Sorting numerically keeps index
        /// 10 after index 9, where plain text order would put it after index 1. int.Parse is
        /// applied to each captured group.
        /// </summary>
        private List<string> GetIndexedAttributeNames(string prefix)
        {
            Regex pattern = new Regex(StringTable.LazyString318() + Regex.Escape(prefix) + StringTable.LazyString319());
            List<Tuple<int, string>> entries = new List<Tuple<int, string>>();

            foreach (ModelAttribute attribute in _assemblyFragment.GetAttributes())
            {
                Match match = pattern.Match(attribute.Name);
                if (match.Success)
                {
                    entries.Add(Tuple.Create(int.Parse(match.Groups[1].Value), attribute.Name));
                }
            }

            entries.Sort((first, second) => first.Item1.CompareTo(second.Item1));

            List<string> names = new List<string>();
            foreach (Tuple<int, string> entry in entries)
            {
                names.Add(entry.Item2);
            }

            return names;
        }

        /// <summary>
        /// Turns a stored real attribute back into an ObjectId through ulong and looks the object
        /// up. Any exception, such as a missing attribute, is logged as a warning and yields null,
        /// so callers simply skip that entry.
        /// </summary>
        private ModelObject FindObject(Document document, string attributeName)
        {
            try
            {
                ObjectId id = (ObjectId)(ulong)_assemblyFragment.GetAttributes().GetRealAttribute(attributeName);
                return document.GetObjectById(id);
            }
            catch (Exception exception)
            {
                _logger.Warn(StringTable.LazyString320() + exception.Message);
                return null;
            }
        }

        /// <summary>
        /// One named parameter per template rule, in rule order, taking the rule's name, group and
        /// label.
        /// </summary>
        private static List<NamedParameter> ToNamedParameters(FeatureTemplate template)
        {
            return template.Rules
                .Select(item => new NamedParameter(item.GetName(), item.GetGroup(), item.GetLabel()))
                .ToList();
        }

        /// <summary>
        /// Copies the template's labels, dropping null and empty ones; the list restricts insertion
        /// to labelled points where InsertFragments receives it.
        /// </summary>
        private static List<string> GetLabels(FeatureTemplate template)
        {
            List<string> labels = new List<string>();

            foreach (string label in template.Labels)
            {
                if (!string.IsNullOrEmpty(label))
                {
                    labels.Add(label);
                }
            }

            return labels;
        }

        /// <summary>
        /// Creates the platform fragment on an LCS looked up on the root. A missing LCS logs a
        /// warning, and a failure while creating or preparing the fragment logs an error; in both
        /// cases _platformFragment is left as it was.
        /// </summary>
        private void BuildPlatform(Document document)
        {
            LCS lcs = FragmentAttributes.FindLcs(_assemblyFragment, StringTable.LazyString321());
            if (lcs == null)
            {
                _logger.Warn(StringTable.LazyString322());
                return;
            }

            Fragment3D platform;

            try
            {
                platform = new Fragment3D(SpiralStairsKeys.SpindleKeyTertiary, document);
                platform.FragmentFileFolder = ErrorMessages.DefaultFragmentFolder();
                FragmentAttributes.PrepareFragment(platform);
            }
            catch (Exception exception)
            {
                Logging.LoggerExtensions.LogError(_logger, StringTable.LazyString323(), exception);
                return;
            }

            // The platform is fixed through connector points built from the found LCS rather than
            // to the LCS itself.
            PointsLCS points = ConnectorPoints.Create(lcs);
            platform.FixByFragmentLCSToConnector(StringTable.LazyString23(), points);
            platform.IncludeInNewBom = (IncludeInBom)2;
            StoreOwnerId(platform);
            // Only one platform exists, so its id is always stored under index 0.
            StoreIndexedId(StringTable.LazyString324(), 0, platform);

            // A positive limits height is pushed onto the platform before regeneration; a zero or
            // missing height keeps the template value.
            if (Settings.Limits != null && Settings.Limits.Height != null)
            {
                double height = global::App.Controls.ParameterExtensions.GetDoubleValue(Settings.Limits.Height);
                if (height > 1e-06)
                {
                    FragmentWriter.SetVariable(platform, StringTable.LazyString266(), new Parameter(height));
                }
            }

            platform.Regenerate(true);
            _platformFragment = platform;
        }

        /// <summary>
        /// Inserts supports into the platform. It runs only when the limits binding's step
        /// connection is a special mode and at least one of Doubled, WithPost or CutOut is High.
        /// Example: Axis.Two with all three Low returns with an empty list. WithPost selects the
        /// post support key instead of the platform one.
        /// </summary>
        private void BuildPlatformSupports(Document document)
        {
            _platformSupportFragments = new List<Fragment3D>();

            FavoritePayload binding = Settings.Limits.Binding;
            bool doubled = binding.StepConnection().Doubled == Polarity.High;
            bool withPost = binding.StepConnection().WithPost == Polarity.High;
            bool cutOut = binding.StepConnection().CutOut == Polarity.High;

            if (!IsSpecialMode(((ConnectorParameters2)binding).StepConnection) || !(doubled | cutOut | withPost))
            {
                return;
            }

            if (_platformFragment != null)
            {
                List<NamedParameter> parameters = new List<NamedParameter>
                {
                    new NamedParameter(StringTable.LazyString325(), withPost ? SpiralStairsKeys.PostKeyPrimary : SpiralStairsKeys.PlatformKeyPrimary, StringTable.LazyString326())
                };
                List<Fragment3D> inserted = new List<Fragment3D>();

                FragmentAttributes.InsertFragments(_platformFragment, parameters, true, inserted, null, StringTable.LazyString53(),
                    false, false, true, false, null, true);

                _platformSupportFragments.AddRange(inserted);

                // With both WithPost and Doubled, an extra platform piece is inserted into each
                // inserted support, and those pieces join the same list.
                if (withPost & doubled)
                {
                    _platformSupportFragments.AddRange(InsertPlatformPieces(inserted));
                }

                // CutOut subtracts the supports whose path holds the platform key from the
                // spindle; Doubled is passed on as the operand's reverse flag.
                if (cutOut)
                {
                    SubtractFromSpindle(_platformSupportFragments, doubled);
                }
            }

            // One length is computed from the first platform-key support and applied to all
            // supports. ApplySupportLength skips parts without the platform key and skips a length
            // of 0.
            double length = 0d;
            if (_platformSupportFragments.Count > 0)
            {
                length = ComputeSupportLength(FindPlatformSupport(_platformSupportFragments), false);
            }

            for (int index = 0; index < _platformSupportFragments.Count; index++)
            {
                Fragment3D fragment = _platformSupportFragments[index];
                ApplySupportSize(fragment, binding.StepConnection().SizeText, binding.StepConnection().Designation);
                ApplySupportLength(fragment, length);
                StoreOwnerId(fragment);
                fragment.Regenerate(true);
                StoreIndexedId(StringTable.LazyString327(), index, fragment);
                FragmentAttributes.SetFlags(fragment, false, true);
            }
        }

        /// <summary>
        /// Inserts supports into every step under the same gating and key choice as
        /// BuildPlatformSupports, but driven by the child items binding.
        /// </summary>
        private void BuildStepSupports(Document document)
        {
            _stepSupportFragments = new List<Fragment3D>();

            FavoritePayload binding = Settings.ChildItems.Binding;
            bool doubled = binding.StepConnection().Doubled == Polarity.High;
            bool withPost = binding.StepConnection().WithPost == Polarity.High;
            bool cutOut = binding.StepConnection().CutOut == Polarity.High;

            if (!IsSpecialMode(((ConnectorParameters2)binding).StepConnection) || !(doubled | cutOut | withPost))
            {
                return;
            }

            foreach (Fragment3D step in _stepFragments)
            {
                List<NamedParameter> parameters = new List<NamedParameter>
                {
                    new NamedParameter(StringTable.LazyString325(), withPost ? SpiralStairsKeys.PostKeyPrimary : SpiralStairsKeys.PlatformKeyPrimary, StringTable.LazyString326())
                };
                List<Fragment3D> inserted = new List<Fragment3D>();

                FragmentAttributes.InsertFragments(step, parameters, true, inserted, null, StringTable.LazyString53(),
                    false, false, true, false, null, true);

                _stepSupportFragments.AddRange(inserted);

                if (withPost & doubled)
                {
                    _stepSupportFragments.AddRange(InsertPlatformPieces(inserted));
                }
            }

            // The cut-out runs once after all steps, so every step support acting as a tool is
            // added to the spindle booleans in a single pass.
            if (cutOut)
            {
                SubtractFromSpindle(_stepSupportFragments, doubled);
            }

            double length = 0d;
            if (_stepSupportFragments.Count > 0)
            {
                length = ComputeSupportLength(FindPlatformSupport(_stepSupportFragments), true);
            }

            for (int index = 0; index < _stepSupportFragments.Count; index++)
            {
                Fragment3D fragment = _stepSupportFragments[index];
                ApplySupportSize(fragment, binding.StepConnection().SizeText, binding.StepConnection().Designation);
                ApplySupportLength(fragment, length);
                StoreOwnerId(fragment);
                fragment.Regenerate(true);
                StoreIndexedId(StringTable.LazyString328(), index, fragment);
                FragmentAttributes.SetFlags(fragment, false, true);
            }
        }

        /// <summary>
        /// Cuts tool fragments out of the spindle. The tools are the fragments whose file path
        /// contains the platform key. Each spindle entry that is not yet a BooleanOperation is
        /// regenerated and wrapped as the first operand of a new one; each tool is then added as a
        /// second operand with the reverse flag.
        /// </summary>
        private void SubtractFromSpindle(List<Fragment3D> fragments, bool reverse)
        {
            if (_spindleFragments == null || _spindleFragments.Count == 0)
            {
                return;
            }

            // Seeds the spindle operations from the spindle fragments the first time; later calls
            // keep the existing entries. The seeding happens even when no tools follow.
            if (_spindleOperations == null || _spindleOperations.Count == 0)
            {
                _spindleOperations = new List<Operation>();
                _spindleOperations.AddRange(_spindleFragments);
            }

            if (fragments == null || fragments.Count == 0)
            {
                return;
            }

            List<Fragment3D> tools = new List<Fragment3D>();

            foreach (Fragment3D fragment in fragments)
            {
                if (fragment != null && fragment.FilePath != null && fragment.FilePath.Contains(ProductKeys.PlatformKey()))
                {
                    tools.Add(fragment);
                }
            }

            if (tools.Count == 0)
            {
                return;
            }

            // The new boolean operations are created in the document that owns the first spindle
            // entry.
            Document document = _spindleOperations[0].Document;

            for (int index = 0; index < _spindleOperations.Count; index++)
            {
                Operation operation = _spindleOperations[index];
                BooleanOperation booleanOperation = operation as BooleanOperation;

                if (booleanOperation == null)
                {
                    operation.Regenerate(true);
                    booleanOperation = new BooleanOperation(document);
                    booleanOperation.Function = (BooleanOperation.FunctionType)1;
                    booleanOperation.FirstOperands.Add((BooleanOperation.OperandsArray.Operand)operation);
                }

                foreach (Fragment3D tool in tools)
                {
                    BooleanOperation.OperandsArray.Operand operand = new BooleanOperation.OperandsArray.Operand(tool, reverse);
                    booleanOperation.SecondOperands.Add(operand);
                }

                booleanOperation.Regenerate(true);
                // The wrapped boolean replaces the list entry, so a later call, for example
                // platform supports after step supports, adds its tools to the same boolean
                // instead of wrapping it again. The owner and indexed id are stored on the
                // boolean.
                _spindleOperations[index] = booleanOperation;
                StoreOwnerId(booleanOperation);
                StoreIndexedId(StringTable.LazyString329(), index, booleanOperation);
            }
        }

        /// <summary>
        /// Computes the required support length once per kind, step or platform. It returns 0 for a
        /// null fragment, for a kind whose pending flag is already cleared, or for a fragment
        /// without the platform key in its path. Otherwise it adds up material, plate or collar,
        /// and catalogue offsets, rounds up to a catalogue length and clears the pending flag.
        /// </summary>
        private double ComputeSupportLength(Fragment3D fragment, bool isStep)
        {
            double length = 0d;

            if (fragment == null || !_primaryPending & isStep || (!_secondaryPending && !isStep || !fragment.FilePath.Contains(ProductKeys.PlatformKey())))
            {
                return length;
            }

            // The base is the material thickness: Repeat for Trend.One, or the reference element's
            // thickness for Trend.Zero with an element; otherwise it stays 0.
            if (Settings.SurfaceType == Trend.One)
            {
                length = global::App.Controls.ParameterExtensions.GetDoubleValue(Settings.Repeat);
            }
            else if (Settings.SurfaceType == Trend.Zero && Settings.Reference != null)
            {
                length = Settings.Reference.Thickness;
            }

            FavoritePayload binding = isStep ? Settings.ChildItems.Binding : Settings.Limits.Binding;

            // Axis.One and Axis.Two add the binding's plate thickness; Axis.Three adds its collar
            // thickness.
            if (((ConnectorParameters2)binding).StepConnection == Axis.One || ((ConnectorParameters2)binding).StepConnection == Axis.Two)
            {
                length += global::App.Controls.ParameterExtensions.GetDoubleValue(binding.PlateThickness);
            }
            else if (((ConnectorParameters2)binding).StepConnection == Axis.Three)
            {
                length += global::App.Controls.ParameterExtensions.GetDoubleValue(binding.CollarThickness);
            }

            double size = 12d;
            // Only a size text that parses as a number adds catalogue values: the post value when
            // WithPost is High, plus three times the platform offset for that size.
            if (double.TryParse(binding.StepConnection().SizeText, out size))
            {
                if (binding.StepConnection().WithPost == Polarity.High)
                {
                    length += PartCatalog.LookupValue(SpiralStairsKeys.PostKeyPrimary, StringTable.LazyString330(), size);
                }

                length += 3d * PartCatalog.LookupOffset(SpiralStairsKeys.PlatformKeyPrimary, StringTable.LazyString330(), size);
            }

            // Example: a sum of 87 with catalogue lengths 60, 80, 100 and 120 becomes 100, and a
            // sum of 130 becomes 120, the longest available.
            length = FindCatalogLength(size, length);

            // The matching pending flag is cleared only after a full computation; early returns
            // above leave it set.
            if (isStep)
            {
                _primaryPending = false;
            }
            else
            {
                _secondaryPending = false;
            }

            return length;
        }

        /// <summary>
        /// Reads the platform part catalogue and returns the smallest catalogue length at or above
        /// fallback, or the largest one if all are shorter. A missing file, a document that fails
        /// to open, an empty result or any exception returns fallback unchanged; exceptions are
        /// also logged as warnings.
        /// </summary>
        private double FindCatalogLength(double size, double fallback)
        {
            try
            {
                List<double> lengths = new List<double>();
                LibraryFile file = new LibraryFile(SpiralStairsKeys.PlatformKeyPrimary);

                if (!file.Exists)
                {
                    return fallback;
                }

                using (file)
                {
                    Document catalog = TFlex.Application.OpenDocument(file.Path, false, true);
                    if (catalog == null)
                    {
                        return fallback;
                    }

                    foreach (Database database in catalog.GetDatabases())
                    {
                        InternalDatabase table = database as InternalDatabase;
                        if (table != null)
                        {
                            int sizeColumn = FindColumn(table, StringTable.LazyString330());
                            int lengthColumn = FindColumn(table, StringTable.LazyString207());

                            // Tables without a length column are skipped. Without a size column
                            // every row counts; otherwise only rows whose size is within 1e-5 of
                            // the requested size.
                            if (lengthColumn != -1)
                            {
                                for (int count = table.GetRecordCount(), row = 0; row < count; row++)
                                {
                                    if (sizeColumn == -1 || !(Math.Abs(table.GetRealValue(sizeColumn, row) - size) > 1e-05))
                                    {
                                        double value = table.GetRealValue(lengthColumn, row);
                                        // Only positive lengths are kept, each value once, so
                                        // duplicate rows across tables do not repeat.
                                        if (value > 0d && !lengths.Contains(value))
                                        {
                                            lengths.Add(value);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    catalog.Close();
                }

                if (lengths.Count == 0)
                {
                    return fallback;
                }

                lengths.Sort();

                foreach (double value in lengths)
                {
                    if (value >= fallback)
                    {
                        return value;
                    }
                }

                return lengths[lengths.Count - 1];
            }
            catch (Exception exception)
            {
                _logger.Warn(StringTable.LazyString331() + exception.Message);
                return fallback;
            }
        }

        /// <summary>
        /// Uses the shared column lookup first and falls back to a case-insensitive scan of the
        /// column names. Returns -1 when no column matches.
        /// </summary>
        private static int FindColumn(InternalDatabase table, string name)
        {
            int index = DatabaseColumns.IndexOf(table, name);

            if (index == -1)
            {
                for (int count = table.GetColumnCount(), column = 0; column < count; column++)
                {
                    if (string.Equals(table.GetColumnName(column), name, StringComparison.OrdinalIgnoreCase))
                    {
                        index = column;
                        break;
                    }
                }
            }

            return index;
        }

        /// <summary>
        /// Applies a computed length to a platform-key part only. A length of exactly 0 means "not
        /// computed", and the part keeps its own length. If the first variable cannot be set, the
        /// alternative name is tried.
        /// </summary>
        private void ApplySupportLength(Fragment3D fragment, double length)
        {
            if (length == 0d || !fragment.FilePath.Contains(ProductKeys.PlatformKey()))
            {
                return;
            }

            if (!FragmentWriter.SetVariable(fragment, StringTable.LazyString207(), new Parameter(length)))
            {
                FragmentWriter.SetVariable(fragment, StringTable.LazyString332(), new Parameter(length));
            }
        }

        /// <summary>
        /// Writes the parsed size under the first name, or under the alternative when the first
        /// cannot be set. A size text that does not parse writes no size. The designation is
        /// written in every case.
        /// </summary>
        private void ApplySupportSize(Fragment3D fragment, string sizeText, string designation)
        {
            double size = 12d;
            if (double.TryParse(sizeText, out size) && !FragmentWriter.SetVariable(fragment, StringTable.LazyString330(), new Parameter(size)))
            {
                FragmentWriter.SetVariable(fragment, StringTable.LazyString333(), new Parameter(size));
            }

            FragmentWriter.SetVariable(fragment, StringTable.LazyString334(), (AttributeValue)designation);
        }

        /// <summary>
        /// First support whose file path contains the platform key, or null. Each entry's FilePath
        /// is dereferenced directly.
        /// </summary>
        private static Fragment3D FindPlatformSupport(List<Fragment3D> fragments)
        {
            if (fragments == null)
            {
                return null;
            }

            foreach (Fragment3D fragment in fragments)
            {
                if (fragment.FilePath.Contains(ProductKeys.PlatformKey()))
                {
                    return fragment;
                }
            }

            return null;
        }

        /// <summary>
        /// Entry point that records its result in _builtOperations. With standalone false it runs
        /// the full assembly build. With standalone true it creates a single fragment on the LCS
        /// that carries the settings and two operand slots, without any part groups. A null lcs
        /// returns an empty list and leaves the stored result alone.
        /// </summary>
        public List<Operation> BuildFromLcs(LCS lcs, Document document, bool standalone)
        {
            _logger.Info(StringTable.LazyString335());

            List<Operation> operations = new List<Operation>();

            if (lcs == null)
            {
                _logger.Info(StringTable.LazyString336());
                return operations;
            }

            if (!standalone)
            {
                operations = BuildFromLcs(lcs, document);
                _builtOperations = operations;
                _logger.Info(StringTable.LazyString337());
                return operations;
            }

            // The standalone fragment is never assigned to _assemblyFragment, so DeleteOperations
            // and RefreshBuiltFragments reach it only through _builtOperations.
            Fragment3D fragment = new Fragment3D(SpiralStairsKeys.SpindleKeyPrimary, document);
            fragment.FragmentFileFolder = ErrorMessages.DefaultFragmentFolder();
            fragment.FixByFragmentLCS(StringTable.LazyString23(), lcs);
            fragment.IncludeInNewBom = (IncludeInBom)1;
            ApplyOperandAttributes(fragment);
            fragment.Regenerate(true);
            FragmentAttributes.RefreshFragment(fragment);
            operations.Add(fragment);
            _builtOperations = operations;

            _logger.Info(StringTable.LazyString337());

            return operations;
        }

        /// <summary>
        /// Deletes everything this builder produced in one call. It uses the stored result when one
        /// exists, otherwise the collected part lists. With nothing to delete it returns without
        /// changes. After deleting, the stored result is cleared and the root reference dropped.
        /// </summary>
        public void DeleteOperations(Document document)
        {
            List<Operation> operations = _builtOperations != null && _builtOperations.Count > 0 ? _builtOperations : CollectOperations();

            if (operations.Count == 0)
            {
                return;
            }

            document.DeleteObjects(new ObjectArray(operations), new DeleteOptions(true));
            _builtOperations.Clear();
            _assemblyFragment = null;
        }

        /// <summary>
        /// Re-applies the settings and operand slots to every fragment in the stored result. Each
        /// one is regenerated and refreshed, with document changes applied after each fragment;
        /// operations that are not fragments are skipped.
        /// </summary>
        private void RefreshBuiltFragments(Document document)
        {
            if (_builtOperations == null)
            {
                return;
            }

            foreach (Operation operation in _builtOperations)
            {
                Fragment3D fragment = operation as Fragment3D;
                if (fragment != null)
                {
                    ApplyOperandAttributes(fragment);
                    fragment.Regenerate(true);
                    FragmentAttributes.RefreshFragment(fragment);
                    ApplyAndRefreshLinks(document);
                }
            }
        }

        /// <summary>
        /// The common settings plus two operand slots, indexes 0 and 1, with the same placement
        /// text.
        /// </summary>
        private void ApplyOperandAttributes(Fragment3D fragment)
        {
            if (fragment == null)
            {
                return;
            }

            ApplyCommonAttributes(fragment);
            FragmentAttributes.SetOperand(fragment, StringTable.LazyString338(), 0, StringTable.LazyString53());
            FragmentAttributes.SetOperand(fragment, StringTable.LazyString339(), 1, StringTable.LazyString53());
        }

        /// <summary>
        /// Builds the handrail system on steps. It resets the five post-related lists and requires
        /// at least one step. It then inserts the spiral handrail and main posts on the root, and
        /// posts on each step with handrails attached. When the joints binding is a special mode,
        /// supports are inserted into each step too. Ids are stored at the end.
        /// </summary>
        private void BuildPosts(Document document)
        {
            _mainPostFragments = new List<Fragment3D>();
            _stepPostFragments = new List<Fragment3D>();
            _mainHandrailFragments = new List<Fragment3D>();
            _stepHandrailFragments = new List<Fragment3D>();
            _postSupportFragments = new List<Fragment3D>();

            if (_stepFragments == null || _stepFragments.Count == 0)
            {
                return;
            }

            // The spiral handrail is inserted first and lands in _stepHandrailFragments, ahead of
            // the handrails attached to step posts.
            BuildSpiralHandrail(document);

            FeatureTemplate template = HandrailPresets.CreateStepPoleFrame(Settings.Arrangement);
            List<NamedParameter> parameters = ToNamedParameters(template);
            List<Fragment3D> mainPosts = new List<Fragment3D>();

            FragmentAttributes.InsertFragments(_assemblyFragment, parameters, true, mainPosts, null, StringTable.LazyString53(),
                false, true, true, template.IsExclusive, null, template.IsFixed);

            foreach (Fragment3D post in mainPosts)
            {
                // Main posts get handrails with isMain true, so InsertHandrail also adds the
                // extension length.
                AttachHandrail(post, _mainHandrailFragments, false, true);
            }

            _mainPostFragments.AddRange(mainPosts);

            // Step posts use the same template rules as main posts but are limited to the
            // template's labels.
            List<string> labels = GetLabels(template);
            FavoritePayload binding = Settings.Joints.Binding;
            bool doubled = binding.StepConnection().Doubled == Polarity.High;
            bool withPost = binding.StepConnection().WithPost == Polarity.High;

            foreach (Fragment3D step in _stepFragments)
            {
                List<Fragment3D> stepPosts = new List<Fragment3D>();

                FragmentAttributes.InsertFragments(step, parameters, true, stepPosts, null, StringTable.LazyString53(),
                    false, true, true, template.IsExclusive, labels, template.IsFixed);

                foreach (Fragment3D post in stepPosts)
                {
                    AttachHandrail(post, _stepHandrailFragments, false, false);
                }

                _stepPostFragments.AddRange(stepPosts);

                // Post supports follow the same key choice and doubled pieces as the other
                // supports, but they are not cut from the spindle.
                if (IsSpecialMode(((ConnectorParameters2)binding).StepConnection))
                {
                    List<Fragment3D> supports = new List<Fragment3D>();
                    List<NamedParameter> supportParameters = new List<NamedParameter>
                    {
                        new NamedParameter(StringTable.LazyString340(), withPost ? SpiralStairsKeys.PostKeyPrimary : SpiralStairsKeys.PlatformKeyPrimary, StringTable.LazyString326())
                    };

                    FragmentAttributes.InsertFragments(step, supportParameters, true, supports, null, StringTable.LazyString53(),
                        false, false, true, false, null, true);

                    _postSupportFragments.AddRange(supports);

                    if (withPost & doubled)
                    {
                        _postSupportFragments.AddRange(InsertPlatformPieces(supports));
                    }
                }
            }

            // The three storing helpers differ. Posts are flagged without regeneration; handrails
            // get a data key and only handrail profiles are regenerated; supports are regenerated
            // and flagged.
            StoreWithOwner(_mainPostFragments, StringTable.LazyString341());
            StoreWithOwner(_stepPostFragments, StringTable.LazyString342());
            StoreWithDataKey(_mainHandrailFragments, StringTable.LazyString343());
            StoreWithDataKey(_stepHandrailFragments, StringTable.LazyString344());
            StoreRegenerated(_postSupportFragments, StringTable.LazyString345());
        }

        /// <summary>
        /// Inserts brackets into every main and step post, only when the joints rotation is
        /// Rotation.Forward. Rotation.Extended additionally logs a warning. The list is reset
        /// first, so a skipped run leaves it empty.
        /// </summary>
        private void BuildPostBrackets(Document document)
        {
            _postBracketFragments = new List<Fragment3D>();

            if (!IsRotationForward(Settings.Joints.Rotation))
            {
                return;
            }

            foreach (Fragment3D post in _mainPostFragments)
            {
                InsertBrackets(post, _postBracketFragments);
            }

            foreach (Fragment3D post in _stepPostFragments)
            {
                InsertBrackets(post, _postBracketFragments);
            }

            StoreWithDataKey(_postBracketFragments, StringTable.LazyString346());
        }

        /// <summary>
        /// Builds platform handrails, posts and supports on the platform fragment. It resets the
        /// three platform lists and returns when there is no platform. The profile and frame
        /// presets are inserted first; the posts then get handrails, and supports are inserted at
        /// two platform connectors when the joints binding is a special mode. It ends by
        /// re-applying the platform grid.
        /// </summary>
        private void BuildPlatformHandrail(Document document)
        {
            _platformPostFragments = new List<Fragment3D>();
            _platformHandrailFragments = new List<Fragment3D>();
            _platformPostSupportFragments = new List<Fragment3D>();

            if (_platformFragment == null)
            {
                return;
            }

            ElementHandle element = Settings.Joints != null ? Settings.Joints.PrimaryElement : null;

            // The platform fragment is regenerated after this variable is written so the handrail
            // templates inserted next see the updated platform.
            FragmentWriter.SetVariable(_platformFragment, StringTable.LazyString274(), new Parameter(50d));
            _platformFragment.Regenerate(true);

            InsertPlatformHandrail(HandrailPresets.CreatePoleProfile(Settings.Arrangement), element);

            // A failing default frame insert is logged and building continues with the remaining
            // parts.
            try
            {
                InsertPlatformHandrail(HandrailPresets.CreateDefaultFrame(Settings.Arrangement), element);
            }
            catch (Exception exception)
            {
                Logging.LoggerExtensions.LogError(_logger, StringTable.LazyString347(), exception);
            }

            // The frame feature preset is tried only when no fragment carrying the profile marker
            // was inserted so far, and a failure there is logged as well.
            if (CountPlatformProfiles(_platformHandrailFragments) == 0)
            {
                try
                {
                    InsertPlatformHandrail(HandrailPresets.CreateFrameFeature(Settings.Arrangement, StringTable.LazyString348(), StringTable.LazyString349()), element);
                }
                catch (Exception exception)
                {
                    Logging.LoggerExtensions.LogError(_logger, StringTable.LazyString350(), exception);
                }
            }

            FeatureTemplate template = HandrailPresets.CreatePlatformSet(Settings.Arrangement);
            List<NamedParameter> parameters = ToNamedParameters(template);
            List<Fragment3D> posts = new List<Fragment3D>();

            FragmentAttributes.InsertFragments(_platformFragment, parameters, true, posts, null, StringTable.LazyString53(),
                false, true, true, template.IsExclusive, null, template.IsFixed);

            foreach (Fragment3D post in posts)
            {
                AttachHandrail(post, _platformHandrailFragments, true, false);
            }

            _platformPostFragments.AddRange(posts);

            FavoritePayload binding = Settings.Joints.Binding;
            bool doubled = binding.StepConnection().Doubled == Polarity.High;
            bool withPost = binding.StepConnection().WithPost == Polarity.High;

            // Supports are inserted at two different platform connectors with the same key. Each
            // gets doubled pieces when WithPost and Doubled are both High, and all of them go to
            // one list.
            if (IsSpecialMode(((ConnectorParameters2)binding).StepConnection))
            {
                string key = withPost ? SpiralStairsKeys.PostKeyPrimary : SpiralStairsKeys.PlatformKeyPrimary;

                List<Fragment3D> firstSupports = new List<Fragment3D>();
                parameters = new List<NamedParameter> { new NamedParameter(StringTable.LazyString351(), key, StringTable.LazyString326()) };

                FragmentAttributes.InsertFragments(_platformFragment, parameters, true, firstSupports, null, StringTable.LazyString53(),
                    false, false, true, false, null, true);

                _platformPostSupportFragments.AddRange(firstSupports);

                if (withPost & doubled)
                {
                    _platformPostSupportFragments.AddRange(InsertPlatformPieces(firstSupports));
                }

                List<Fragment3D> secondSupports = new List<Fragment3D>();
                parameters = new List<NamedParameter> { new NamedParameter(StringTable.LazyString340(), key, StringTable.LazyString326()) };

                FragmentAttributes.InsertFragments(_platformFragment, parameters, true, secondSupports, null, StringTable.LazyString53(),
                    false, false, true, false, null, true);

                _platformPostSupportFragments.AddRange(secondSupports);

                if (withPost & doubled)
                {
                    _platformPostSupportFragments.AddRange(InsertPlatformPieces(secondSupports));
                }
            }

            StoreWithOwner(_platformPostFragments, StringTable.LazyString352());
            StoreWithDataKey(_platformHandrailFragments, StringTable.LazyString353());
            StoreRegenerated(_platformPostSupportFragments, StringTable.LazyString354());
            UpdatePlatformFragment();
        }

        /// <summary>
        /// Inserts brackets into each platform post when the rotation is forward, then stores them
        /// with data keys; otherwise the list stays empty.
        /// </summary>
        private void BuildPlatformBrackets(Document document)
        {
            _platformBracketFragments = new List<Fragment3D>();

            if (!IsRotationForward(Settings.Joints.Rotation))
            {
                return;
            }

            foreach (Fragment3D post in _platformPostFragments)
            {
                InsertBrackets(post, _platformBracketFragments);
            }

            StoreWithDataKey(_platformBracketFragments, StringTable.LazyString355());
        }

        /// <summary>
        /// Inserts one handrail template into the platform and collects every inserted fragment
        /// into _platformHandrailFragments. Only handrail profiles receive the connector-driven
        /// profile, length and angles. Nothing happens without a template or a platform.
        /// </summary>
        private void InsertPlatformHandrail(FeatureTemplate template, ElementHandle element)
        {
            if (template == null || _platformFragment == null)
            {
                return;
            }

            List<NamedParameter> parameters = ToNamedParameters(template);
            List<string> labels = GetLabels(template);
            List<Fragment3D> inserted = new List<Fragment3D>();

            FragmentAttributes.InsertFragments(_platformFragment, parameters, true, inserted, null, StringTable.LazyString53(),
                false, true, true, template.IsExclusive, labels, template.IsFixed);

            foreach (Fragment3D fragment in inserted)
            {
                if (IsHandrailProfile(fragment))
                {
                    ApplyConnectorProfile(fragment, element);
                }

                fragment.Regenerate(true);
                _platformHandrailFragments.Add(fragment);
            }
        }

        /// <summary>
        /// Re-applies the platform limit grid, a flag variable set to 1, the BOM mode and visible
        /// reference geometry to the platform, then regenerates it. Without a platform, limits or
        /// grid it does nothing.
        /// </summary>
        private void UpdatePlatformFragment()
        {
            if (_platformFragment == null || Settings.Limits == null || Settings.Limits.Grid == null)
            {
                return;
            }

            GridVariables grid = Settings.Limits.Grid;
            ApplyGridVariables(_platformFragment, grid, string.Empty, StringTable.LazyString268());
            FragmentWriter.SetVariable(_platformFragment, StringTable.LazyString356(), new Parameter(1d));
            _platformFragment.IncludeInNewBom = (IncludeInBom)2;
            ShowReferenceGeometry(_platformFragment);
            _platformFragment.Regenerate(true);
        }

        /// <summary>
        /// Counts fragments whose file path contains the profile marker, ignoring case.
        /// BuildPlatformHandrail uses a count of 0 to decide whether to try the frame feature.
        /// </summary>
        private static int CountPlatformProfiles(List<Fragment3D> fragments)
        {
            if (fragments == null)
            {
                return 0;
            }

            int count = 0;

            foreach (Fragment3D fragment in fragments)
            {
                if (fragment != null && fragment.FilePath != null &&
                    fragment.FilePath.IndexOf(StringTable.LazyString204(), StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Sets up a platform handrail profile from the connector it sits on. The length comes from
        /// the target connector's parameters, or from the fragment's own variables when the
        /// connector has none, each tried under three names. Start and end angles come from the
        /// connector under two names each. The catalogue element profile is then applied, followed
        /// by the length and angles.
        /// </summary>
        private void ApplyConnectorProfile(Fragment3D fragment, ElementHandle element)
        {
            if (fragment == null)
            {
                return;
            }

            double connectorLength = ReadConnectorValue(fragment.TargetLCS, StringTable.LazyString206());
            if (connectorLength <= 1e-06)
            {
                connectorLength = ReadConnectorValue(fragment.TargetLCS, StringTable.LazyString207());
            }

            if (connectorLength <= 1e-06)
            {
                connectorLength = ReadConnectorValue(fragment.TargetLCS, AttributeKeys.Length);
            }

            double ownLength = FragmentAttributes.GetReal(fragment, StringTable.LazyString206(), false, Array.Empty<string>());
            if (ownLength <= 1e-06)
            {
                ownLength = FragmentAttributes.GetReal(fragment, StringTable.LazyString207(), false, Array.Empty<string>());
            }

            if (ownLength <= 1e-06)
            {
                ownLength = FragmentAttributes.GetReal(fragment, AttributeKeys.Length, false, Array.Empty<string>());
            }

            // A connector length wins over the fragment's own. Example: connector 0 with own 900
            // gives 900, and connector 1200 with own 900 gives 1200.
            double length = connectorLength > 1e-06 ? connectorLength : ownLength;

            double startAngle = ReadConnectorValue(fragment.TargetLCS, StringTable.LazyString357());
            // An angle counts as absent when it is within 1e-9 of 0, and the alternative name is
            // read instead.
            if (Math.Abs(startAngle) <= 1e-09)
            {
                startAngle = ReadConnectorValue(fragment.TargetLCS, AttributeKeys.Angle);
            }

            double endAngle = ReadConnectorValue(fragment.TargetLCS, StringTable.LazyString358());
            if (Math.Abs(endAngle) <= 1e-09)
            {
                endAngle = ReadConnectorValue(fragment.TargetLCS, AttributeKeys.SecondAngle);
            }

            if (element != null)
            {
                ApplyElementProfile(fragment, element);
            }
            else
            {
                ApplyElementBasics(fragment, element);
            }

            // With no positive length found, EnsureLength with fallback 0 keeps whatever length
            // the profile variables already hold.
            if (length > 1e-06)
            {
                SetLength(fragment, length);
            }
            else
            {
                EnsureLength(fragment, 0d);
            }

            FragmentWriter.SetVariable(fragment, StringTable.LazyString357(), new Parameter(startAngle));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString358(), new Parameter(endAngle));
        }

        /// <summary>
        /// Returns 0 for a null LCS, an empty name, a non-connector LCS, missing parameters or an
        /// unknown name. Callers therefore treat 0 as "not provided".
        /// </summary>
        private static double ReadConnectorValue(LCS lcs, string name)
        {
            if (lcs == null || string.IsNullOrEmpty(name) || !lcs.IsConnector() || lcs.ConnectorParameters == null)
            {
                return 0d;
            }

            int index = lcs.ConnectorParameters.Find(name);
            if (index < 0)
            {
                return 0d;
            }

            return lcs.ConnectorParameters.GetRealValue(index);
        }

        /// <summary>
        /// Inserts the spiral handrail preset into the root and binds each inserted fragment to the
        /// assembly and its connector through ApplyBindings. When a primary joint element exists
        /// its size is applied too. The fragments go to the step handrail list, and a warning is
        /// logged when nothing was inserted.
        /// </summary>
        private void BuildSpiralHandrail(Document document)
        {
            FeatureTemplate template = HandrailPresets.CreateSpiralHandrail();
            List<NamedParameter> parameters = ToNamedParameters(template);
            List<Fragment3D> inserted = new List<Fragment3D>();

            FragmentAttributes.InsertFragments(_assemblyFragment, parameters, true, inserted, null, StringTable.LazyString53(),
                false, true, true, template.IsExclusive, null, template.IsFixed);

            ElementHandle element = Settings.Joints != null ? Settings.Joints.PrimaryElement : null;

            foreach (Fragment3D fragment in inserted)
            {
                fragment.IncludeInNewBom = (IncludeInBom)1;
                ApplyBindings(fragment);

                if (element != null)
                {
                    ApplyElementSize(fragment, element);
                }

                fragment.Regenerate(true);
                _stepHandrailFragments.Add(fragment);
            }

            if (inserted.Count == 0)
            {
                _logger.Warn(StringTable.LazyString359());
            }
        }

        /// <summary>
        /// Re-runs the bindings on the bracket fragments of the step and main handrail lists, using
        /// the current primary joint element. RefreshAssembly calls it after the root's variables
        /// change.
        /// </summary>
        private void RefreshHandrailBindings()
        {
            ElementHandle element = Settings.Joints != null ? Settings.Joints.PrimaryElement : null;
            RefreshBindings(_stepHandrailFragments, element);
            RefreshBindings(_mainHandrailFragments, element);
        }

        /// <summary>
        /// Only fragments recognised as brackets are rebound; other entries in the lists are left
        /// untouched.
        /// </summary>
        private void RefreshBindings(IEnumerable<Fragment3D> fragments, ElementHandle element)
        {
            if (fragments == null)
            {
                return;
            }

            foreach (Fragment3D fragment in fragments)
            {
                if (IsBracket(fragment))
                {
                    ApplyBindings(fragment);

                    if (element != null)
                    {
                        ApplyElementSize(fragment, element);
                    }
                }
            }
        }

        /// <summary>
        /// Resolves each parameter binding from two sources, root values and the fragment's target
        /// connector parameters, and writes every value that resolves onto the fragment. Bindings
        /// that do not resolve leave the fragment's variable as it was. Nothing happens without a
        /// fragment or root.
        /// </summary>
        private void ApplyBindings(Fragment3D fragment)
        {
            if (fragment == null || _assemblyFragment == null)
            {
                return;
            }

            Dictionary<string, double> assemblyValues = ReadAssemblyNumbers();
            Dictionary<string, string> assemblyTexts = ReadAssemblyTexts();
            Dictionary<string, double> connectorValues = new Dictionary<string, double>(StringComparer.Ordinal);
            Dictionary<string, string> connectorTexts = new Dictionary<string, string>(StringComparer.Ordinal);

            ReadConnectorParameters(fragment.TargetLCS, connectorValues, connectorTexts);

            foreach (ParameterBinding binding in ParameterRules.GetBindings())
            {
                double value;
                if (ParameterRules.TryResolveNumber(binding, assemblyValues, connectorValues, out value))
                {
                    FragmentWriter.SetVariable(fragment, binding.Name, new Parameter(value));
                }
            }

            foreach (StringParameterBinding binding in ParameterRules.GetStringBindings())
            {
                string text;
                if (ParameterRules.TryResolveText(binding, assemblyTexts, connectorTexts, out text))
                {
                    FragmentWriter.SetVariable(fragment, binding.Name, (AttributeValue)text);
                }
            }
        }

        /// <summary>
        /// Reads from the root every numeric key named by any binding's primary keys, once per key.
        /// </summary>
        private Dictionary<string, double> ReadAssemblyNumbers()
        {
            Dictionary<string, double> values = new Dictionary<string, double>(StringComparer.Ordinal);

            foreach (ParameterBinding binding in ParameterRules.GetBindings())
            {
                foreach (string key in binding.PrimaryKeys)
                {
                    ReadAssemblyValue(values, key);
                }
            }

            return values;
        }

        /// <summary>
        /// Text counterpart of ReadAssemblyNumbers for the string bindings.
        /// </summary>
        private Dictionary<string, string> ReadAssemblyTexts()
        {
            Dictionary<string, string> texts = new Dictionary<string, string>(StringComparer.Ordinal);

            foreach (StringParameterBinding binding in ParameterRules.GetStringBindings())
            {
                foreach (string key in binding.PrimaryKeys)
                {
                    ReadAssemblyValue(texts, key);
                }
            }

            return texts;
        }

        /// <summary>
        /// Skips empty keys and keys already read, so a key shared by several bindings is read from
        /// the root only once.
        /// </summary>
        private void ReadAssemblyValue(IDictionary<string, double> values, string key)
        {
            if (string.IsNullOrEmpty(key) || values.ContainsKey(key))
            {
                return;
            }

            values[key] = FragmentAttributes.GetReal(_assemblyFragment, key, false, Array.Empty<string>());
        }

        /// <summary>
        /// Text variant; reads the root's text attribute once per key.
        /// </summary>
        private void ReadAssemblyValue(IDictionary<string, string> texts, string key)
        {
            if (string.IsNullOrEmpty(key) || texts.ContainsKey(key))
            {
                return;
            }

            texts[key] = FragmentAttributes.GetText(_assemblyFragment, key);
        }

        /// <summary>
        /// Copies every named connector parameter into the real or text dictionary by its type;
        /// null texts become empty strings. A repeated name overwrites the earlier value.
        /// Non-connector LCSs add nothing.
        /// </summary>
        private static void ReadConnectorParameters(LCS lcs, IDictionary<string, double> values, IDictionary<string, string> texts)
        {
            if (lcs == null || !lcs.IsConnector() || lcs.ConnectorParameters == null)
            {
                return;
            }

            ConnectorParameters parameters = lcs.ConnectorParameters;

            for (int index = 0; index < parameters.Count; index++)
            {
                string name = parameters.GetParameter(index);
                if (!string.IsNullOrEmpty(name))
                {
                    if (parameters.IsReal(index))
                    {
                        values[name] = parameters.GetRealValue(index);
                    }
                    else
                    {
                        texts[name] = parameters.GetTextValue(index) ?? string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Prepares a post and inserts its handrails. The post gets a BOM mode, owner id and post
        /// attributes, and is regenerated before the handrails are inserted into it, so the values
        /// InsertHandrail reads back from the post are current. Only the handrails inserted here
        /// are appended to target.
        /// </summary>
        private void AttachHandrail(Fragment3D post, List<Fragment3D> target, bool isPlatform, bool isMain = false)
        {
            if (post == null)
            {
                return;
            }

            post.IncludeInNewBom = (IncludeInBom)1;
            StoreOwnerId(post);
            ApplyPostAttributes(post, isPlatform);
            post.Regenerate(true);

            List<Fragment3D> handrails = new List<Fragment3D>();
            InsertHandrail(post, handrails, isPlatform, isMain);
            target.AddRange(handrails);
        }

        /// <summary>
        /// Pitch comes from the joint settings when set; otherwise a positive pitch is copied from
        /// the root. The platform flag is written as 1 or 0. Platform posts also get the frame
        /// values and one variable reset to 0, and a positive root extension is copied before the
        /// post size is applied.
        /// </summary>
        private void ApplyPostAttributes(Fragment3D fragment, bool isPlatform)
        {
            if (Settings.Joints != null && Settings.Joints.Pitch != null)
            {
                FragmentWriter.SetVariable(fragment, StringTable.LazyString255(), Settings.Joints.Pitch);
            }
            else if (_assemblyFragment != null)
            {
                double pitch = FragmentAttributes.GetReal(_assemblyFragment, StringTable.LazyString255(), false, Array.Empty<string>());
                if (pitch > 1e-06)
                {
                    FragmentWriter.SetVariable(fragment, StringTable.LazyString255(), new Parameter(pitch));
                }
            }

            FragmentWriter.SetVariable(fragment, StringTable.LazyString265(), new Parameter(isPlatform ? 1d : 0d));

            if (isPlatform && Settings.Joints != null && Settings.Joints.Frame != null)
            {
                FragmentWriter.SetVariable(fragment, StringTable.LazyString360(), new Parameter(0d));
                FragmentWriter.SetVariable(fragment, StringTable.LazyString261(), Settings.Joints.Frame.First);
                FragmentWriter.SetVariable(fragment, StringTable.LazyString262(), Settings.Joints.Frame.Second);
                FragmentWriter.SetVariable(fragment, StringTable.LazyString263(), Settings.Joints.Frame.Third);
                FragmentWriter.SetVariable(fragment, StringTable.LazyString264(), Settings.Joints.Frame.Fourth);
            }

            if (_assemblyFragment != null)
            {
                double extension = FragmentAttributes.GetReal(_assemblyFragment, StringTable.LazyString361(), false, Array.Empty<string>());
                if (extension > 1e-06)
                {
                    FragmentWriter.SetVariable(fragment, StringTable.LazyString361(), new Parameter(extension));
                }
            }

            ApplyPostSize(fragment, isPlatform);
        }

        /// <summary>
        /// Post size comes from the primary joint element when one is set, with its attributes
        /// written using the primary offset or 0. Otherwise a positive size already on the root is
        /// used. With no positive size, nothing is written; otherwise the size goes to two
        /// variables, plus a third for platform posts.
        /// </summary>
        private void ApplyPostSize(Fragment3D fragment, bool isPlatform)
        {
            if (fragment == null)
            {
                return;
            }

            double size = 0d;

            if (Settings.Joints != null && Settings.Joints.PrimaryElement != null)
            {
                Parameter offset = Settings.Joints.PrimaryOffset != null ? Settings.Joints.PrimaryOffset : new Parameter(0d);
                WriteElementAttributes(fragment, Settings.Joints.PrimaryElement, offset, string.Empty, StringTable.LazyString258());
                size = GetOuterSize(Settings.Joints.PrimaryElement);
            }

            if (size <= 1e-06 && _assemblyFragment != null)
            {
                size = FragmentAttributes.GetReal(_assemblyFragment, StringTable.LazyString362(), false, Array.Empty<string>());
            }

            if (size <= 1e-06)
            {
                return;
            }

            FragmentWriter.SetVariable(fragment, StringTable.LazyString362(), new Parameter(size));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString363(), new Parameter(size));

            if (isPlatform)
            {
                FragmentWriter.SetVariable(fragment, StringTable.LazyString364(), new Parameter(size));
            }
        }

        /// <summary>
        /// Outer width when positive, else outer height when positive, else 0. For example, outer
        /// values 0 and 25 give 25.
        /// </summary>
        private static double GetOuterSize(ElementHandle element)
        {
            if (element == null)
            {
                return 0d;
            }

            Dimension dimension = element.Dimension;
            double width = dimension != null ? dimension.Width : element.Width;
            double height = dimension != null ? dimension.Height : element.Height;

            double outerWidth, outerHeight;
            SpiralStairsKeys.SelectDimensions(element.IsRound, element.Diameter, width, height, out outerWidth, out outerHeight);

            if (outerWidth > 1e-06)
            {
                return outerWidth;
            }

            if (!(outerHeight > 1e-06))
            {
                return 0d;
            }

            return outerHeight;
        }

        /// <summary>
        /// Inserts handrails into a post and sizes them. Pitch comes from the post, then from the
        /// joint settings. Post size comes from the primary element, then from two post variables.
        /// Main posts also add an extension from the post or the root. ComputeAdjustedLength turns
        /// these into the handrail length. Each handrail gets a profile, the length, zero angles
        /// and, on platforms, two more zeroed variables, and is then regenerated.
        /// </summary>
        private void InsertHandrail(Fragment3D post, List<Fragment3D> handrails, bool isPlatform, bool isMain = false)
        {
            FeatureTemplate template = HandrailPresets.CreatePlatformHandrail();
            List<NamedParameter> parameters = ToNamedParameters(template);

            FragmentAttributes.InsertFragments(post, parameters, true, handrails, null, StringTable.LazyString53(),
                false, true, true, template.IsExclusive, null, template.IsFixed);

            double pitch = post != null ? FragmentAttributes.GetReal(post, StringTable.LazyString365(), false, Array.Empty<string>()) : 0d;
            if (pitch <= 1e-06 && Settings.Joints != null && Settings.Joints.Pitch != null)
            {
                pitch = global::App.Controls.ParameterExtensions.GetDoubleValue(Settings.Joints.Pitch);
            }

            double postSize = GetOuterSize(Settings.Joints != null ? Settings.Joints.PrimaryElement : null);
            if (postSize <= 1e-06 && post != null)
            {
                postSize = FragmentAttributes.GetReal(post, StringTable.LazyString364(), false, Array.Empty<string>());
            }

            if (postSize <= 1e-06 && post != null)
            {
                postSize = FragmentAttributes.GetReal(post, StringTable.LazyString363(), false, Array.Empty<string>());
            }

            double extension = 0d;
            if (isMain)
            {
                if (post != null)
                {
                    extension = FragmentAttributes.GetReal(post, StringTable.LazyString361(), false, Array.Empty<string>());
                }

                if (extension <= 1e-06 && _assemblyFragment != null)
                {
                    extension = FragmentAttributes.GetReal(_assemblyFragment, StringTable.LazyString361(), false, Array.Empty<string>());
                }
            }

            // A non-positive adjusted length is not forced on the handrails; EnsureLength keeps or
            // recovers their own length instead.
            double length = SpiralStairsKeys.ComputeAdjustedLength(pitch, isPlatform, postSize, isMain, extension);
            ElementHandle element = SelectHandrailElement();

            foreach (Fragment3D handrail in handrails)
            {
                if (element != null)
                {
                    ApplyElementProfile(handrail, element);
                }
                else
                {
                    ApplyDefaultTube(handrail);
                }

                if (length > 1e-06)
                {
                    SetLength(handrail, length);
                }
                else
                {
                    EnsureLength(handrail, 0d);
                }

                FragmentWriter.SetVariable(handrail, StringTable.LazyString357(), new Parameter(0d));
                FragmentWriter.SetVariable(handrail, StringTable.LazyString358(), new Parameter(0d));

                if (isPlatform)
                {
                    FragmentWriter.SetVariable(handrail, StringTable.LazyString366(), new Parameter(0d));
                    FragmentWriter.SetVariable(handrail, StringTable.LazyString367(), new Parameter(0d));
                }

                handrail.Regenerate(true);
            }
        }

        /// <summary>
        /// Handrail profile source in priority order: secondary joint element, primary joint
        /// element, then the surface reference element. The result may be null, in which case
        /// ApplyDefaultTube is used.
        /// </summary>
        private ElementHandle SelectHandrailElement()
        {
            if (Settings.Joints != null && Settings.Joints.SecondaryElement != null)
            {
                return Settings.Joints.SecondaryElement;
            }

            if (Settings.Joints != null && Settings.Joints.PrimaryElement != null)
            {
                return Settings.Joints.PrimaryElement;
            }

            return Settings.Reference;
        }

        /// <summary>
        /// Fixed tube profile used when no element is available: 42.4 outer size in both
        /// directions, wall 2, radius 0, with constant type, path, abbreviation and standard texts.
        /// </summary>
        private static void ApplyDefaultTube(Fragment3D fragment)
        {
            if (fragment == null)
            {
                return;
            }

            double size = 42.4;
            FragmentWriter.SetVariable(fragment, StringTable.LazyString193(), new Parameter(size));
            FragmentWriter.SetVariable(fragment, StringTable.LazyString194(), new Parameter(size));
            FragmentWriter.SetVariable(fragment, AttributeKeys.Radius, new Parameter(0d));
            FragmentWriter.SetVariable(fragment, AttributeKeys.Thickness, new Parameter(2d));
            FragmentWriter.SetVariable(fragment, AttributeKeys.ProfileType, (AttributeValue)StringTable.LazyString203());
            FragmentWriter.SetVariable(fragment, AttributeKeys.ProfilePath, (AttributeValue)SpiralStairsKeys.ProfilePrefixKey);
            FragmentWriter.SetVariable(fragment, AttributeKeys.Abbreviation, (AttributeValue)StringTable.LazyString368());
            FragmentWriter.SetVariable(fragment, AttributeKeys.Standard, (AttributeValue)StringTable.LazyString369());
        }

        /// <summary>
        /// Inserts the bracket template into one post and applies the tertiary joint element's
        /// profile when set. Brackets classed as handrail profiles get a length check, and every
        /// bracket is regenerated.
        /// </summary>
        private void InsertBrackets(Fragment3D post, List<Fragment3D> brackets)
        {
            FeatureTemplate template = HandrailPresets.CreateBracketSet();
            List<NamedParameter> parameters = ToNamedParameters(template);

            FragmentAttributes.InsertFragments(post, parameters, true, brackets, null, StringTable.LazyString53(),
                false, true, true, template.IsExclusive, null, template.IsFixed);

            ElementHandle element = Settings.Joints != null ? Settings.Joints.TertiaryElement : null;

            foreach (Fragment3D bracket in brackets)
            {
                if (element != null)
                {
                    ApplyElementProfile(bracket, element);
                }

                if (IsHandrailProfile(bracket))
                {
                    EnsureLength(bracket, 0d);
                }

                bracket.Regenerate(true);
            }
        }

        /// <summary>
        /// Inserts one platform piece into each given fragment and returns all pieces in one list,
        /// in insertion order.
        /// </summary>
        private List<Fragment3D> InsertPlatformPieces(List<Fragment3D> fragments)
        {
            List<Fragment3D> pieces = new List<Fragment3D>();
            List<NamedParameter> parameters = new List<NamedParameter>
            {
                new NamedParameter(StringTable.LazyString370(), SpiralStairsKeys.PlatformKeyPrimary, StringTable.LazyString326())
            };

            foreach (Fragment3D fragment in fragments)
            {
                FragmentAttributes.InsertFragments(fragment, parameters, true, pieces, null, StringTable.LazyString53(),
                    false, false, true, false, null, true);
            }

            return pieces;
        }

        /// <summary>
        /// True only for Rotation.Forward. Rotation.Extended also logs a warning, and any other
        /// value returns false silently.
        /// </summary>
        private bool IsRotationForward(Rotation rotation)
        {
            if (rotation == Rotation.Extended)
            {
                _logger.Warn(StringTable.LazyString371());
                return false;
            }

            return rotation == Rotation.Forward;
        }

        /// <summary>
        /// Tags each part with the owner id, stores its id under the indexed name and sets its
        /// flags, without regenerating.
        /// </summary>
        private void StoreWithOwner(List<Fragment3D> fragments, string format)
        {
            for (int index = 0; index < fragments.Count; index++)
            {
                Fragment3D fragment = fragments[index];
                StoreOwnerId(fragment);
                StoreIndexedId(format, index, fragment);
                FragmentAttributes.SetFlags(fragment, false, true);
            }
        }

        /// <summary>
        /// Tags each part with the owner id and a data key chosen by GetDataKey. Only handrail
        /// profiles are regenerated, and flags are not set.
        /// </summary>
        private void StoreWithDataKey(List<Fragment3D> fragments, string format)
        {
            for (int index = 0; index < fragments.Count; index++)
            {
                Fragment3D fragment = fragments[index];
                StoreOwnerId(fragment);
                fragment.GetAttributes().SetTextAttribute(StringTable.LazyString191(), GetDataKey(fragment));

                if (IsHandrailProfile(fragment))
                {
                    fragment.Regenerate(true);
                }

                StoreIndexedId(format, index, fragment);
            }
        }

        /// <summary>
        /// Owner id, regeneration, indexed id and flags, in that order, for every part.
        /// </summary>
        private void StoreRegenerated(List<Fragment3D> fragments, string format)
        {
            for (int index = 0; index < fragments.Count; index++)
            {
                Fragment3D fragment = fragments[index];
                StoreOwnerId(fragment);
                fragment.Regenerate(true);
                StoreIndexedId(format, index, fragment);
                FragmentAttributes.SetFlags(fragment, false, true);
            }
        }

        /// <summary>
        /// Chooses among three data keys by target LCS name and file path. The first key is the
        /// default and the second applies to profile-marker parts. The third applies to brackets
        /// and is checked last, so it wins when both tests match.
        /// </summary>
        private static string GetDataKey(Fragment3D fragment)
        {
            string key = SpiralStairsKeys.DataKeyFirst;
            string lcsName = fragment.TargetLCS != null ? fragment.TargetLCS.Name : string.Empty;
            string path = fragment.FilePath ?? string.Empty;

            if (lcsName.Contains(StringTable.LazyString349()) || path.IndexOf(StringTable.LazyString204(), StringComparison.OrdinalIgnoreCase) >= 0)
            {
                key = SpiralStairsKeys.DataKeySecond;
            }

            if (lcsName.Contains(StringTable.LazyString372()) || path.IndexOf(StringTable.LazyString205(), StringComparison.OrdinalIgnoreCase) >= 0)
            {
                key = SpiralStairsKeys.DataKeyThird;
            }

            return key;
        }

        /// <summary>
        /// Collects numbers from the built parts into a ValidationInput: root pitch, step count,
        /// first spindle length and size, first post values, handrail part counts, platform grid
        /// values and first step values. Missing parts leave their fields at defaults. The four
        /// counters are reset to 0 before CountHandrailParts increments them.
        /// </summary>
        public ValidationInput BuildReport()
        {
            ValidationInput report = new ValidationInput();

            if (_assemblyFragment != null)
            {
                report.Primary = FragmentAttributes.GetReal(_assemblyFragment, StringTable.LazyString255(), false, Array.Empty<string>());
            }

            report.Level = _stepFragments != null ? _stepFragments.Count : 0;
            report.Slot = 0;
            report.Index = 0;
            report.Mode = 0;
            report.Channel = 0;
            // Priority is 1 only when a secondary joint element is set, and 0 otherwise or when
            // settings are incomplete.
            report.Priority = Settings == null || Settings.Joints == null || Settings.Joints.SecondaryElement == null ? 0 : 1;

            if (_spindleFragments != null && _spindleFragments.Count > 0)
            {
                Fragment3D spindle = _spindleFragments[0];
                report.Ceiling = FragmentAttributes.GetReal(spindle, StringTable.LazyString206(), false, Array.Empty<string>());

                // When the spindle's first length variable is effectively zero, the generic Length
                // attribute is read instead.
                if (report.Ceiling <= 1e-06)
                {
                    report.Ceiling = FragmentAttributes.GetReal(spindle, AttributeKeys.Length, false, Array.Empty<string>());
                }

                report.Margin = FragmentAttributes.GetReal(spindle, StringTable.LazyString193(), false, Array.Empty<string>());
                report.Caption = FragmentAttributes.GetText(spindle, StringTable.LazyString373());
            }

            Fragment3D firstPost = FindFirstPost();
            if (firstPost != null)
            {
                report.Secondary = FragmentAttributes.GetReal(firstPost, StringTable.LazyString255(), false, Array.Empty<string>());
                report.Reference = FragmentAttributes.GetReal(firstPost, StringTable.LazyString365(), false, Array.Empty<string>());
                report.Baseline = FragmentAttributes.GetReal(firstPost, StringTable.LazyString364(), false, Array.Empty<string>());
            }

            CountHandrailParts(_mainHandrailFragments, report);
            CountHandrailParts(_stepHandrailFragments, report);
            CountHandrailParts(_platformHandrailFragments, report);
            CountHandrailParts(_postBracketFragments, report);
            CountHandrailParts(_platformBracketFragments, report);

            if (_platformFragment != null)
            {
                report.MinimumB = FragmentAttributes.GetReal(_platformFragment, StringTable.LazyString132(), false, Array.Empty<string>());
                report.LimitA = FragmentAttributes.GetReal(_platformFragment, StringTable.LazyString127(), false, Array.Empty<string>());
                report.LimitB = FragmentAttributes.GetReal(_platformFragment, StringTable.LazyString374(), false, Array.Empty<string>());
                report.Scale = FragmentAttributes.GetReal(_platformFragment, StringTable.LazyString356(), false, Array.Empty<string>());
                report.Unit = FragmentAttributes.GetText(_platformFragment, StringTable.LazyString375());
                report.Span = FragmentAttributes.GetReal(_platformFragment, StringTable.LazyString376(), false, Array.Empty<string>());
                report.Bias = FragmentAttributes.GetReal(_platformFragment, StringTable.LazyString266(), false, Array.Empty<string>());
                // Ratio and Drift are read with two alternative names each, passed to GetReal.
                report.Ratio = FragmentAttributes.GetReal(_platformFragment, StringTable.LazyString377(), false,
                    new string[] { StringTable.LazyString378(), StringTable.LazyString379() });
                report.Drift = FragmentAttributes.GetReal(_platformFragment, StringTable.LazyString380(), false,
                    new string[] { StringTable.LazyString381(), StringTable.LazyString382() });
            }

            if (_stepFragments != null && _stepFragments.Count > 0 && _stepFragments[0] != null)
            {
                Fragment3D step = _stepFragments[0];
                report.Factor = FragmentAttributes.GetReal(step, StringTable.LazyString211(), false, Array.Empty<string>());
                report.Minimum = FragmentAttributes.GetReal(step, StringTable.LazyString132(), false, Array.Empty<string>());
                report.Excess = FragmentAttributes.GetReal(step, StringTable.LazyString383(), false, Array.Empty<string>());
            }

            return report;
        }

        /// <summary>
        /// The first post in the order main posts, step posts, platform posts, or null when none
        /// exist.
        /// </summary>
        private Fragment3D FindFirstPost()
        {
            if (_mainPostFragments != null && _mainPostFragments.Count > 0)
            {
                return _mainPostFragments[0];
            }

            if (_stepPostFragments != null && _stepPostFragments.Count > 0)
            {
                return _stepPostFragments[0];
            }

            if (_platformPostFragments != null && _platformPostFragments.Count > 0)
            {
                return _platformPostFragments[0];
            }

            return null;
        }

        /// <summary>
        /// Builds the report, formats each field as one line between fixed label texts, and writes
        /// it to path as UTF-8, replacing any existing file. Numbers use the invariant culture and
        /// texts pass through EscapeText; a write failure propagates to the caller.
        /// </summary>
        public void WriteReportFile(string path)
        {
            ValidationInput report = BuildReport();
            StringBuilder builder = new StringBuilder();

            builder.AppendLine(StringTable.LazyString384());
            builder.AppendLine(StringTable.LazyString385() + FormatNumber(report.Primary) + StringTable.LazyString386());
            builder.AppendLine(StringTable.LazyString387() + FormatNumber(report.Secondary) + StringTable.LazyString386());
            builder.AppendLine(StringTable.LazyString388() + FormatNumber(report.Reference) + StringTable.LazyString386());
            builder.AppendLine(StringTable.LazyString389() + FormatNumber(report.Baseline) + StringTable.LazyString386());
            builder.AppendLine(StringTable.LazyString390() + FormatNumber(report.Measured) + StringTable.LazyString386());
            builder.AppendLine(StringTable.LazyString391() + FormatNumber(report.Ceiling) + StringTable.LazyString386());
            builder.AppendLine(StringTable.LazyString392() + FormatNumber(report.Margin) + StringTable.LazyString386());
            builder.AppendLine(StringTable.LazyString393() + EscapeText(report.Caption) + StringTable.LazyString394());
            builder.AppendLine(StringTable.LazyString395() + report.Level.ToString() + StringTable.LazyString386());
            builder.AppendLine(StringTable.LazyString396() + report.Mode.ToString() + StringTable.LazyString386());
            builder.AppendLine(StringTable.LazyString397() + FormatNumber(report.Threshold) + StringTable.LazyString386());
            builder.AppendLine(StringTable.LazyString398() + FormatNumber(report.Offset) + StringTable.LazyString386());
            builder.AppendLine(StringTable.LazyString399() + EscapeText(report.Tag) + StringTable.LazyString394());
            builder.AppendLine(StringTable.LazyString400() + report.Priority.ToString() + StringTable.LazyString386());
            builder.AppendLine(StringTable.LazyString401() + report.Channel.ToString() + StringTable.LazyString386());
            builder.AppendLine(StringTable.LazyString402() + FormatNumber(report.Gain) + StringTable.LazyString386());
            builder.AppendLine(StringTable.LazyString403() + FormatNumber(report.MinimumA) + StringTable.LazyString386());
            builder.AppendLine(StringTable.LazyString404() + FormatNumber(report.MinimumB) + StringTable.LazyString386());
            builder.AppendLine(StringTable.LazyString405() + FormatNumber(report.LimitA) + StringTable.LazyString386());
            builder.AppendLine(StringTable.LazyString406() + FormatNumber(report.LimitB) + StringTable.LazyString386());
            builder.AppendLine(StringTable.LazyString407() + FormatNumber(report.Scale) + StringTable.LazyString386());
            builder.AppendLine(StringTable.LazyString408() + EscapeText(report.Unit) + StringTable.LazyString394());
            builder.AppendLine(StringTable.LazyString409() + FormatNumber(report.Ratio) + StringTable.LazyString386());
            builder.AppendLine(StringTable.LazyString410() + FormatNumber(report.Drift) + StringTable.LazyString386());
            builder.AppendLine(StringTable.LazyString411() + FormatNumber(report.Span) + StringTable.LazyString386());
            builder.AppendLine(StringTable.LazyString412() + FormatNumber(report.Bias) + StringTable.LazyString386());
            builder.AppendLine(StringTable.LazyString413() + FormatNumber(report.Factor) + StringTable.LazyString386());
            builder.AppendLine(StringTable.LazyString414() + FormatNumber(report.Minimum) + StringTable.LazyString386());
            builder.AppendLine(StringTable.LazyString415() + FormatNumber(report.Excess) + StringTable.LazyString386());
            builder.AppendLine(StringTable.LazyString416() + report.Index.ToString() + StringTable.LazyString386());
            builder.AppendLine(StringTable.LazyString417() + report.Slot.ToString());
            builder.AppendLine(StringTable.LazyString418());

            System.IO.File.WriteAllText(path, builder.ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// Counts handrail-related parts by file path. Brackets bump Slot, and profile-marker parts
        /// bump both Index and Channel. Handrails are split by target LCS name into Mode and
        /// Channel, and the first part of each kind supplies its length, size, caption and angle.
        /// Channel is shared with the profile-marker branch, so gain is captured only if the
        /// handrail is the first part to raise Channel to 1.
        /// </summary>
        private void CountHandrailParts(List<Fragment3D> fragments, ValidationInput report)
        {
            if (fragments == null)
            {
                return;
            }

            foreach (Fragment3D fragment in fragments)
            {
                if (fragment != null)
                {
                    string path = fragment.FilePath ?? string.Empty;

                    if (path.IndexOf(StringTable.LazyString205(), StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        report.Slot++;
                    }
                    else if (path.IndexOf(StringTable.LazyString204(), StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        report.Index++;
                        report.Channel++;
                    }
                    else if (path.IndexOf(ProductKeys.HandrailKey(), StringComparison.OrdinalIgnoreCase) >= 0 ||
                             path.IndexOf(ProductKeys.HandrailKeyAlt(), StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        string lcsName = fragment.TargetLCS != null ? fragment.TargetLCS.Name : string.Empty;

                        // The first name test is case-sensitive (ordinal) while the second ignores
                        // case.
                        if (lcsName.IndexOf(StringTable.LazyString419(), StringComparison.Ordinal) >= 0 ||
                            lcsName.IndexOf(StringTable.LazyString420(), StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            report.Mode++;

                            if (report.Mode == 1)
                            {
                                report.Threshold = FragmentAttributes.GetReal(fragment, StringTable.LazyString206(), false, Array.Empty<string>());

                                if (report.Threshold <= 1e-06)
                                {
                                    report.Threshold = FragmentAttributes.GetReal(fragment, AttributeKeys.Length, false, Array.Empty<string>());
                                }

                                report.Offset = FragmentAttributes.GetReal(fragment, StringTable.LazyString193(), false, Array.Empty<string>());
                                report.Tag = FragmentAttributes.GetText(fragment, StringTable.LazyString373());
                                report.Measured = FragmentAttributes.GetReal(fragment, StringTable.LazyString357(), false, Array.Empty<string>());

                                if (Math.Abs(report.Measured) <= 1e-09)
                                {
                                    report.Measured = FragmentAttributes.GetReal(fragment, AttributeKeys.Angle, false, Array.Empty<string>());
                                }
                            }
                        }
                        else if (lcsName.IndexOf(StringTable.LazyString421(), StringComparison.OrdinalIgnoreCase) >= 0 ||
                                 lcsName.IndexOf(StringTable.LazyString422(), StringComparison.OrdinalIgnoreCase) >= 0 ||
                                 lcsName.IndexOf(StringTable.LazyString423(), StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            report.Channel++;

                            if (report.Channel == 1)
                            {
                                report.Gain = FragmentAttributes.GetReal(fragment, StringTable.LazyString206(), false, Array.Empty<string>());

                                if (report.Gain <= 1e-06)
                                {
                                    report.Gain = FragmentAttributes.GetReal(fragment, AttributeKeys.Length, false, Array.Empty<string>());
                                }

                                report.MinimumA = FragmentAttributes.GetReal(fragment, StringTable.LazyString357(), false, Array.Empty<string>());

                                if (Math.Abs(report.MinimumA) <= 1e-09)
                                {
                                    report.MinimumA = FragmentAttributes.GetReal(fragment, AttributeKeys.Angle, false, Array.Empty<string>());
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Invariant culture keeps the decimal point stable across locales, for example 42.4 rather
        /// than 42,4.
        /// </summary>
        private static string FormatNumber(double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Null or empty text becomes empty. Two replacements run in this order, so text produced
        /// by the first is also seen by the second.
        /// </summary>
        private static string EscapeText(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            return text.Replace(StringTable.LazyString58(), StringTable.LazyString59()).Replace(StringTable.LazyString424(), StringTable.LazyString425());
        }

        /// <summary>
        /// Partial rebuild controlled by flags. With refreshOnly it re-applies settings to the
        /// stored fragments and returns a copy of the stored result. Otherwise it deletes the
        /// flagged groups, optionally refreshes the root (Bit1), and rebuilds the flagged groups.
        /// It then re-applies step and platform grids and stores the finalized result.
        /// </summary>
        public List<Operation> BuildWithFlags(Options flags, Document document, bool refreshOnly)
        {
            _logger.Info(StringTable.LazyString426());

            if (refreshOnly)
            {
                RefreshBuiltFragments(document);
                _logger.Info(StringTable.LazyString427());
                return new List<Operation>(_builtOperations);
            }

            RemoveFlaggedParts(flags, document);
            ApplyAndRefreshLinks(document);

            if (flags.HasFlag(Options.Bit1) && _assemblyFragment != null)
            {
                RefreshAssembly(document);
            }

            RebuildFlaggedParts(flags, document);
            UpdateStepFragments();
            UpdatePlatformFragment();
            ApplyAndRefreshLinks(document);

            List<Operation> operations = CollectOperations();
            FragmentAttributes.FinalizeOperations(operations);
            _builtOperations = operations;

            _logger.Info(StringTable.LazyString427());

            return operations;
        }

        /// <summary>
        /// Deletes the parts of each flagged group from the document, clears its list and removes
        /// its indexed id attributes from the root. Boolean spindle results (Bit15) go before
        /// spindle fragments (Bit7). Bit9 covers step posts, their handrails and supports, Bit10
        /// the platform posts, handrails and supports, Bit8 or Bit2 the steps, and Bit4 the
        /// platform itself.
        /// </summary>
        private void RemoveFlaggedParts(Options flags, Document document)
        {
            if (flags.HasFlag(Options.Bit15) && _spindleOperations != null && _spindleOperations.Count > 0)
            {
                // Only BooleanOperation entries are deleted here; plain spindle fragments stay
                // until Bit7 removes them.
                DeleteObjects(_spindleOperations.OfType<BooleanOperation>(), document);
                _spindleOperations.Clear();
                RemoveIndexedAttributes(StringTable.LazyString307());
            }

            if (flags.HasFlag(Options.Bit7) && _spindleFragments != null && _spindleFragments.Count > 0)
            {
                DeleteObjects(_spindleFragments, document);
                _spindleFragments.Clear();
                // Deleting spindle fragments also empties the spindle operation list, so the next
                // cut-out seeds it again from rebuilt spindle fragments.
                _spindleOperations?.Clear();
                RemoveIndexedAttributes(StringTable.LazyString306());
            }

            if (flags.HasFlag(Options.Bit11) && _postBracketFragments != null && _postBracketFragments.Count > 0)
            {
                DeleteObjects(_postBracketFragments, document);
                _postBracketFragments.Clear();
                RemoveIndexedAttributes(StringTable.LazyString312());
            }

            if (flags.HasFlag(Options.Bit9))
            {
                if (_mainHandrailFragments != null && _mainHandrailFragments.Count > 0)
                {
                    DeleteObjects(_mainHandrailFragments, document);
                    _mainHandrailFragments.Clear();
                    RemoveIndexedAttributes(StringTable.LazyString310());
                }

                if (_stepHandrailFragments != null && _stepHandrailFragments.Count > 0)
                {
                    DeleteObjects(_stepHandrailFragments, document);
                    _stepHandrailFragments.Clear();
                    RemoveIndexedAttributes(StringTable.LazyString311());
                }

                if (_mainPostFragments != null && _mainPostFragments.Count > 0)
                {
                    DeleteObjects(_mainPostFragments, document);
                    _mainPostFragments.Clear();
                    RemoveIndexedAttributes(StringTable.LazyString308());
                }

                if (_stepPostFragments != null && _stepPostFragments.Count > 0)
                {
                    DeleteObjects(_stepPostFragments, document);
                    _stepPostFragments.Clear();
                    RemoveIndexedAttributes(StringTable.LazyString309());
                }

                if (_postSupportFragments != null && _postSupportFragments.Count > 0)
                {
                    DeleteObjects(_postSupportFragments, document);
                    _postSupportFragments.Clear();
                    RemoveIndexedAttributes(StringTable.LazyString313());
                }
            }

            if (flags.HasFlag(Options.Bit12) && _platformBracketFragments != null && _platformBracketFragments.Count > 0)
            {
                DeleteObjects(_platformBracketFragments, document);
                _platformBracketFragments.Clear();
                RemoveIndexedAttributes(StringTable.LazyString316());
            }

            if (flags.HasFlag(Options.Bit10))
            {
                if (_platformPostSupportFragments != null && _platformPostSupportFragments.Count > 0)
                {
                    DeleteObjects(_platformPostSupportFragments, document);
                    _platformPostSupportFragments.Clear();
                    RemoveIndexedAttributes(StringTable.LazyString317());
                }

                if (_platformHandrailFragments != null && _platformHandrailFragments.Count > 0)
                {
                    DeleteObjects(_platformHandrailFragments, document);
                    _platformHandrailFragments.Clear();
                    RemoveIndexedAttributes(StringTable.LazyString315());
                }

                if (_platformPostFragments != null && _platformPostFragments.Count > 0)
                {
                    DeleteObjects(_platformPostFragments, document);
                    _platformPostFragments.Clear();
                    RemoveIndexedAttributes(StringTable.LazyString314());
                }
            }

            if (flags.HasFlag(Options.Bit13) && _stepSupportFragments != null && _stepSupportFragments.Count > 0)
            {
                DeleteObjects(_stepSupportFragments, document);
                _stepSupportFragments.Clear();
                RemoveIndexedAttributes(StringTable.LazyString304());
            }

            if (flags.HasFlag(Options.Bit8) || flags.HasFlag(Options.Bit2))
            {
                if (_stepFragments != null && _stepFragments.Count > 0)
                {
                    DeleteObjects(_stepFragments, document);
                    _stepFragments.Clear();
                    RemoveIndexedAttributes(StringTable.LazyString302());
                }
            }

            if (flags.HasFlag(Options.Bit14) && _platformSupportFragments != null && _platformSupportFragments.Count > 0)
            {
                DeleteObjects(_platformSupportFragments, document);
                _platformSupportFragments.Clear();
                RemoveIndexedAttributes(StringTable.LazyString305());
            }

            if (flags.HasFlag(Options.Bit4) && _platformFragment != null)
            {
                DeleteObjects(new Fragment3D[] { _platformFragment }, document);
                _platformFragment = null;
                RemoveIndexedAttributes(StringTable.LazyString303());
            }
        }

        /// <summary>
        /// Re-applies the settings to the existing root and refreshes bracket bindings. Every
        /// tracked part is then regenerated, support sizes and lengths are re-applied, and the
        /// document is regenerated with every optional update switched off. Support lengths change
        /// only if the matching pending flag was set to true again; otherwise the computed length
        /// is 0 and is ignored.
        /// </summary>
        private void RefreshAssembly(Document document)
        {
            ApplyCommonAttributes(_assemblyFragment);
            _assemblyFragment.Regenerate(true);
            ApplyAndRefreshLinks(document);
            RefreshHandrailBindings();

            RegenerateAll(_stepFragments);
            _platformFragment?.Regenerate(true);
            RegenerateAll(_spindleFragments);
            RegenerateAll(_spindleOperations);
            RegenerateAll(_mainHandrailFragments);
            RegenerateAll(_stepHandrailFragments);
            RegenerateAll(_postBracketFragments);
            RegenerateAll(_postSupportFragments);
            RegenerateAll(_platformHandrailFragments);
            RegenerateAll(_platformBracketFragments);
            RegenerateAll(_platformPostSupportFragments);

            if (_stepSupportFragments != null && _stepSupportFragments.Count > 0)
            {
                double length = ComputeSupportLength(FindPlatformSupport(_stepSupportFragments), true);
                string sizeText = Settings.ChildItems.Binding.StepConnection().SizeText;
                string designation = Settings.ChildItems.Binding.StepConnection().Designation;

                foreach (Fragment3D fragment in _stepSupportFragments)
                {
                    ApplySupportSize(fragment, sizeText, designation);
                    ApplySupportLength(fragment, length);
                    fragment.Regenerate(true);
                }
            }

            if (_platformSupportFragments != null && _platformSupportFragments.Count > 0)
            {
                double length = ComputeSupportLength(FindPlatformSupport(_platformSupportFragments), false);
                string sizeText = Settings.Limits.Binding.StepConnection().SizeText;
                string designation = Settings.Limits.Binding.StepConnection().Designation;

                foreach (Fragment3D fragment in _platformSupportFragments)
                {
                    ApplySupportSize(fragment, sizeText, designation);
                    ApplySupportLength(fragment, length);
                    fragment.Regenerate(true);
                }
            }

            ApplyAndRefreshLinks(document);

            document.Regenerate(new RegenerateOptions
            {
                Full = false,
                Projections = false,
                UpdateAllLinks = false,
                UpdateProductStructures = false,
                UpdateBillOfMaterials = false,
                UpdateDrawingViews = false,
                UpdateSymbols = false,
                NotifyPlugins = false
            });
        }

        /// <summary>
        /// Regenerates each non-null operation; a null list is ignored.
        /// </summary>
        private static void RegenerateAll(IEnumerable<Operation> operations)
        {
            if (operations == null)
            {
                return;
            }

            foreach (Operation operation in operations)
            {
                operation?.Regenerate(true);
            }
        }

        /// <summary>
        /// Rebuilds each flagged group only when its settings flag is also High, in the same order
        /// as BuildFromLcs. That way spindle, steps and platform exist before the parts that depend
        /// on them. Bit15 rebuilds the spindle only when the Bit7 step did not already produce one.
        /// </summary>
        private void RebuildFlaggedParts(Options flags, Document document)
        {
            if (flags.HasFlag(Options.Bit7) && Settings.Symmetry == Polarity.High)
            {
                BuildSpindle(document);
                ApplyAndRefreshLinks(document);
            }

            if (flags.HasFlag(Options.Bit15) && Settings.Symmetry == Polarity.High)
            {
                if (_spindleFragments == null || _spindleFragments.Count == 0)
                {
                    BuildSpindle(document);
                    ApplyAndRefreshLinks(document);
                }
            }

            if (flags.HasFlag(Options.Bit8) || flags.HasFlag(Options.Bit2))
            {
                if (Settings.Flip == Polarity.High)
                {
                    BuildSteps(document);
                    ApplyAndRefreshLinks(document);
                }
            }

            if (flags.HasFlag(Options.Bit13) && Settings.Flip == Polarity.High)
            {
                BuildStepSupports(document);
                ApplyAndRefreshLinks(document);
            }

            if (flags.HasFlag(Options.Bit4) && Settings.Closed == Polarity.High)
            {
                BuildPlatform(document);
                ApplyAndRefreshLinks(document);
            }

            if (flags.HasFlag(Options.Bit14) && Settings.Closed == Polarity.High)
            {
                BuildPlatformSupports(document);
                ApplyAndRefreshLinks(document);
            }

            if (flags.HasFlag(Options.Bit9) && Settings.HasCap == Polarity.High)
            {
                BuildPosts(document);
                ApplyAndRefreshLinks(document);
            }

            if (flags.HasFlag(Options.Bit11) && Settings.HasCap == Polarity.High)
            {
                BuildPostBrackets(document);
                ApplyAndRefreshLinks(document);
            }

            if (flags.HasFlag(Options.Bit10) && Settings.Mirror == Polarity.High)
            {
                BuildPlatformHandrail(document);
                ApplyAndRefreshLinks(document);
            }

            if (flags.HasFlag(Options.Bit12) && Settings.Mirror == Polarity.High)
            {
                BuildPlatformBrackets(document);
                ApplyAndRefreshLinks(document);
            }
        }

        /// <summary>
        /// Deletes the given objects in one call. A failure is logged as a warning, not thrown, and
        /// document changes and links are refreshed in either case.
        /// </summary>
        private void DeleteObjects(IEnumerable<ModelObject> objects, Document document)
        {
            try
            {
                document.DeleteObjects(new ObjectArray(objects.ToList()), new DeleteOptions(true));
            }
            catch (Exception exception)
            {
                _logger.Warn(StringTable.LazyString428() + exception.Message);
            }

            ApplyAndRefreshLinks(document);
        }

        /// <summary>
        /// Removes the root's attributes whose names match the pattern built around the escaped
        /// prefix. Names are collected first and deleted afterwards, so the attribute collection is
        /// not modified while it is being enumerated. Does nothing without a root.
        /// </summary>
        private void RemoveIndexedAttributes(string prefix)
        {
            if (_assemblyFragment == null)
            {
                return;
            }

            Regex pattern = new Regex(StringTable.LazyString318() + Regex.Escape(prefix) + StringTable.LazyString429());
            Attributes attributes = _assemblyFragment.GetAttributes();
            List<string> names = new List<string>();

            foreach (ModelAttribute attribute in attributes)
            {
                if (pattern.IsMatch(attribute.Name))
                {
                    names.Add(attribute.Name);
                }
            }

            foreach (string name in names)
            {
                attributes.DeleteAttribute(name);
            }
        }
    }
}
