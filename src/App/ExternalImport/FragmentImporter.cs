/*
 * Replaces marked fragment assemblies in a 3D document with newly built fragment copies. Run finds
 * model groups whose display name starts with a fixed prefix. It sorts the fragments above each
 * group into six kinds by substrings of their file paths and builds one FragmentSet for each group
 * that has a marker. Each set is converted kind by kind. Every copy goes into a shared list and
 * stores its source's id in a text attribute, and later kinds look up earlier copies there, so the
 * conversion order matters. Afterwards the copies are grouped per model group, other fragments are
 * re-fixed onto the copies' coordinate systems, and all edits share one change block that is
 * cancelled on failure.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using App.FragmentModel;
using ObjectsConverter.Localization;
using StringStore;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace App.ExternalImport
{
    /// <summary>
    /// Per-run state lives in the six copy lists and six group dictionaries below. They are filled
    /// by CollectSets and the converters, read by the later passes, and emptied by Finish.
    /// </summary>
    internal class FragmentImporter : ModelOperationBase, SeventhStep, IConversionHost, System.IDisposable
    {
        /// <summary>
        /// Passed as the object type for both nested groups that CreateGroups makes for each model
        /// group.
        /// </summary>
        private const ObjectType NestedGroupType = (ObjectType)29;

        /// <summary>
        /// A marker or caption whose file path contains this name is flagged in BuildSets. A
        /// flagged marker gets a different template file and the primary replacement map in
        /// ConvertMarker.
        /// </summary>
        private static readonly string FlagFileName = StringTable.StringAt1760();
        /// <summary>
        /// Replacement map that ConvertMarker uses for markers that are not flagged, both when
        /// copying a connector LCS and when copying variables.
        /// </summary>
        private readonly QuaternaryReplacementMap quaternaryMap;
        /// <summary>
        /// Replacement map that ConvertMarker uses for flagged markers, in the same two places
        /// where unflagged markers use quaternaryMap.
        /// </summary>
        private readonly PrimaryReplacementMap primaryMap;
        /// <summary>
        /// Searched by FindDescriptor for the record whose name, abbreviation and standard match
        /// the values read from a marker's attributes.
        /// </summary>
        private readonly global::D.IDocumentContext documentContext;
        /// <summary>
        /// Turns a source fragment's target LCS display name into the name searched for among a
        /// marker copy's reference LCSs in ConvertFragment. A blank result aborts that fragment.
        /// </summary>
        private readonly TextLookup textLookup;
        /// <summary>
        /// Decides whether a reference LCS on a copy corresponds to a source fragment's target LCS.
        /// It is always combined with a name test when choosing where fragments, hidden fragments
        /// and selected fragments attach.
        /// </summary>
        private readonly TopolMatcher<TFlex.Model.Model3D.LCS> lcsMatcher;
        /// <summary>
        /// Replacement map applied in ConvertFragment, both when copying variables and when pushing
        /// connector parameters onto the target LCS.
        /// </summary>
        private readonly SymbolMap symbolMap;

        /// <summary>
        /// File-path substring that marks marker fragments. ConvertFragment also uses it to find
        /// the marker among a fragment's target LCS parents.
        /// </summary>
        private static readonly string MarkerFileName = StringTable.StringAt1761();

        private static readonly string CaptionFileName1 = StringTable.StringAt1305();

        private static readonly string CaptionFileName2 = StringTable.StringAt1307();

        private static readonly string CaptionFileName3 = StringTable.StringAt1309();

        private static readonly string CaptionFileName4 = StringTable.StringAt1311();

        private static readonly string CaptionFileName5 = StringTable.StringAt1313();

        /// <summary>
        /// File-path substring that puts a fragment into the hidden kind.
        /// </summary>
        private static readonly string HiddenFileName = StringTable.StringAt1762();

        /// <summary>
        /// File-path substring for ordinary fragments. TryFindSourceFragment also uses it to walk
        /// from a reference LCS back to its source fragment.
        /// </summary>
        private static readonly string FragmentFileName = StringTable.StringAt1763();

        /// <summary>
        /// File-path substring that puts a fragment into the selected kind.
        /// </summary>
        private static readonly string SelectedFileName = StringTable.StringAt1764();

        /// <summary>
        /// First of ten wrapper substrings. A fragment whose path contains any of them is filed
        /// under the wrapper kind in CollectSets.
        /// </summary>
        private static readonly string WrapperFileName1 = StringTable.StringAt1285();

        private static readonly string WrapperFileName2 = StringTable.StringAt1287();

        private static readonly string WrapperFileName3 = StringTable.StringAt1289();

        private static readonly string WrapperFileName4 = StringTable.StringAt1291();

        private static readonly string WrapperFileName5 = StringTable.StringAt1293();

        private static readonly string WrapperFileName6 = StringTable.StringAt1295();

        private static readonly string WrapperFileName7 = StringTable.StringAt1297();

        private static readonly string WrapperFileName8 = StringTable.StringAt1299();

        private static readonly string WrapperFileName9 = StringTable.StringAt1301();

        private static readonly string WrapperFileName10 = StringTable.StringAt1303();

        /// <summary>
        /// The five caption substrings as one array. Classification, ConvertWrapper and
        /// TryFindCaptionSource all treat a path that contains any of them as a caption.
        /// </summary>
        private static readonly string[] CaptionFileNames = new[]
        {
            CaptionFileName1,
            CaptionFileName2,
            CaptionFileName3,
            CaptionFileName4,
            CaptionFileName5
        };

        private readonly List<Fragment3D> markerCopies = new List<Fragment3D>();
        private readonly List<Fragment3D> captionCopies = new List<Fragment3D>();
        private readonly List<Fragment3D> fragmentCopies = new List<Fragment3D>();
        private readonly List<Fragment3D> hiddenCopies = new List<Fragment3D>();
        private readonly List<Fragment3D> selectedCopies = new List<Fragment3D>();
        private readonly List<Fragment3D> wrapperCopies = new List<Fragment3D>();
        /// <summary>
        /// Source fragments of each kind, keyed by the ObjectId of the model group they were found
        /// under and filled through AddToGroup. One fragment may appear under several kinds when
        /// its path contains several names.
        /// </summary>
        private readonly Dictionary<ObjectId, List<Fragment3D>> markerGroups = new Dictionary<ObjectId, List<Fragment3D>>();
        private readonly Dictionary<ObjectId, List<Fragment3D>> captionGroups = new Dictionary<ObjectId, List<Fragment3D>>();
        private readonly Dictionary<ObjectId, List<Fragment3D>> fragmentGroups = new Dictionary<ObjectId, List<Fragment3D>>();
        private readonly Dictionary<ObjectId, List<Fragment3D>> hiddenGroups = new Dictionary<ObjectId, List<Fragment3D>>();
        private readonly Dictionary<ObjectId, List<Fragment3D>> selectedGroups = new Dictionary<ObjectId, List<Fragment3D>>();
        private readonly Dictionary<ObjectId, List<Fragment3D>> wrapperGroups = new Dictionary<ObjectId, List<Fragment3D>>();

        /// <summary>
        /// Only stores the collaborators; no lookup or document access happens until Run.
        /// </summary>
        public FragmentImporter(NLog.ILogger logger, ConverterOptions options, QuaternaryReplacementMap quaternaryReplacements, PrimaryReplacementMap primaryReplacements, TextLookup lookup, TopolMatcher<TFlex.Model.Model3D.LCS> matcher, SymbolMap symbols, global::D.IDocumentContext context) : base(logger, options)
        {
            quaternaryMap = quaternaryReplacements;
            primaryMap = primaryReplacements;
            documentContext = context;
            symbolMap = symbols;
            lcsMatcher = matcher;
            textLookup = lookup;
        }

        /// <summary>
        /// Top-level entry point. Any exception from collection or conversion is logged, turned
        /// into one generic error diagnostic and reported as Failure instead of being rethrown.
        /// Item failures are caught lower down and never reach this handler, so Success can still
        /// come with error diagnostics for single objects.
        /// </summary>
        public override ConversionOutcome Run(Document document)
        {
            var timer = new Stopwatch();
            timer.Start();
            try
            {
                Logger.Info(StringTable.StringAt1571());
                FragmentSet[] sets = this.CollectSets(document);
                this.ConvertSets(document, sets);
                Logger.Info(StringTable.StringAt1573());
                return ConversionOutcome.Success;
            }
            catch (Exception exc)
            {
                global::c.ErrorLogger.Log(Logger, StringTable.StringAt1574(), exc);
                base.AddDiagnostic(new DiagnosticsMessage(DiagnosticsMessageType.Error, ObjectsConverter.Localization.Messages.ConversionFailed()));
                return ConversionOutcome.Failure;
            }
            finally
            {
                // The document may still be inside a change block, for example one opened before
                // Run. It is ended here before the diagnostics are published.
                if (document.IsChanging())
                {
                    document.EndChanges();
                }

                timer.Stop();
                Logger.Info(StringTable.StringAt1575(), timer.Elapsed);
                // Diagnostics collected during the run are published for both Success and Failure.
                base.PublishDiagnostics(document);
            }
        }

        /// <summary>
        /// Runs the whole conversion inside one change block, reusing a block that is already open.
        /// All sets are converted before the later passes run, because grouping and re-fixing need
        /// the copy lists of every set.
        /// </summary>
        private void ConvertSets(Document document, FragmentSet[] sets)
        {
            var timer = new Stopwatch();
            timer.Start();
            try
            {
                Logger.Debug(StringTable.StringAt1571());
                TFlex.Application.ActiveMainWindow.StatusBar.Command = ObjectsConverter.Localization.Messages.ConvertingStatus();
                if (!document.IsChanging())
                {
                    document.BeginChanges(StringTable.StringAt1576());
                }

                // Holds only the source fragments that produced a copy. Failed items are absent,
                // so they keep their visibility and are not passed to AddObjects.
                var converted = new List<Fragment3D>(sets.Length);

                foreach (var set in sets)
                {
                    // ToArray materialises the result once. By then the per-kind conversions
                    // inside ConvertSet have already appended their copies to the shared lists.
                    var sources = this.ConvertSet(document, set).ToArray();
                    converted.AddRange(sources);
                    // Выключаем преобразованные
                    foreach (var source in sources)
                    {
                        // Each converted source is hidden as soon as its set is done; the copies
                        // take its place in the scene.
                        source.VisibleInScene = false;
                    }
                }

                // These calls must follow the loop, in this order. GroupCopies needs every copy
                // list complete, ConnectMarkedFragments and ReattachPrimaryFragments look up
                // fragment copies by AttributeKeyH, and ReattachSecondaryFragments looks up
                // caption copies by AttributeKeyG.
                this.GroupCopies(document);
                this.ConnectMarkedFragments(document);
                this.ReattachPrimaryFragments(document);
                this.ReattachSecondaryFragments(document);
                this.AddObjects(converted);

                Logger.Debug(StringTable.StringAt1573());
            }
            catch (Exception exc)
            {
                global::c.ErrorLogger.Log(Logger, StringTable.StringAt1574(), exc);
                // A ConversionException already carries its diagnostic. Any other exception adds
                // nothing here and is left to the generic diagnostic added by Run.
                if (exc is ConversionException conversionException)
                {
                    base.AddDiagnostic(conversionException.Diagnostic);
                }

                // On failure the change block is cancelled rather than ended, and the exception is
                // then passed on to Run, which reports Failure.
                if (document.IsChanging())
                {
                    document.CancelChanges();
                }

                throw;
            }
            finally
            {
                if (document.IsChanging())
                {
                    document.EndChanges();
                }

                timer.Stop();
                Logger.Debug(StringTable.StringAt1575(), timer.Elapsed);
            }
        }

        /// <summary>
        /// The call order is required. Markers come before fragments because ConvertFragment
        /// searches markerCopies, captions before wrappers because ConvertWrapper searches
        /// captionCopies, and fragments before hidden and selected because both search
        /// fragmentCopies. Each kind's copies are appended right away so the next kind can find
        /// them, and copies from earlier sets remain findable too.
        /// </summary>
        private IEnumerable<Fragment3D> ConvertSet(Document document, FragmentSet set)
        {
            ValueTuple<IEnumerable<Fragment3D>, IEnumerable<Fragment3D>> markers = this.ConvertMarkers(document, set.Markers);
            markerCopies.AddRange(markers.Item2);

            ValueTuple<IEnumerable<Fragment3D>, IEnumerable<Fragment3D>> captions = this.ConvertCaptions(document, set.Items);
            captionCopies.AddRange(captions.Item2);

            ValueTuple<IEnumerable<Fragment3D>, IEnumerable<Fragment3D>> fragments = this.ConvertFragments(document, set.Fragments);
            fragmentCopies.AddRange(fragments.Item2);

            ValueTuple<IEnumerable<Fragment3D>, IEnumerable<Fragment3D>> hidden = this.ConvertHidden(document, set.HiddenFragments);
            hiddenCopies.AddRange(hidden.Item2);

            ValueTuple<IEnumerable<Fragment3D>, IEnumerable<Fragment3D>> selected = this.ConvertSelected(document, set.Selected);
            selectedCopies.AddRange(selected.Item2);

            ValueTuple<IEnumerable<Fragment3D>, IEnumerable<Fragment3D>> wrappers = this.ConvertWrappers(document, set.Wrappers);
            wrapperCopies.AddRange(wrappers.Item2);

            // Returns the sources that converted, concatenated in the same order as the
            // conversions above.
            return markers.Item1
                .Concat(captions.Item1)
                .Concat(fragments.Item1)
                .Concat(hidden.Item1)
                .Concat(selected.Item1)
                .Concat(wrappers.Item1);
        }

        /// <summary>
        /// Scans the model for prefixed groups, classifies the fragments above each one and builds
        /// the sets. The group dictionaries are instance fields and keep their contents after this
        /// method, so GroupCopies can use them later.
        /// </summary>
        private FragmentSet[] CollectSets(Document document)
        {
            var timer = new Stopwatch();
            timer.Start();

            try
            {
                Logger.Debug(StringTable.StringAt1577());
                // Every substring a fragment path must contain to be collected at all. A fragment
                // whose path contains none of them is never picked up.
                var names = new[]
                {
                    MarkerFileName,
                    CaptionFileName1,
                    CaptionFileName2,
                    CaptionFileName3,
                    CaptionFileName4,
                    CaptionFileName5,
                    HiddenFileName,
                    FragmentFileName,
                    SelectedFileName,
                    WrapperFileName1,
                    WrapperFileName2,
                    WrapperFileName3,
                    WrapperFileName4,
                    WrapperFileName5,
                    WrapperFileName6,
                    WrapperFileName7,
                    WrapperFileName8,
                    WrapperFileName9,
                    WrapperFileName10
                };
                // The wrapper substrings only, kept separate for the classification test below.
                var wrapperNames = new[]
                {
                    WrapperFileName1,
                    WrapperFileName2,
                    WrapperFileName3,
                    WrapperFileName4,
                    WrapperFileName5,
                    WrapperFileName6,
                    WrapperFileName7,
                    WrapperFileName8,
                    WrapperFileName9,
                    WrapperFileName10
                };

                Logger.Debug(StringTable.StringAt1578());
                // Only object groups whose display name starts with the fixed prefix are
                // considered.
                var groups = base.GetModelObjects(document)
                    .Where(modelObject => modelObject is Model3DObjectGroup)
                    .Cast<Model3DObjectGroup>()
                    .Where(group => group.DisplayName.StartsWith(StringTable.StringAt1783()))
                    .ToArray();

                Logger.Debug(StringTable.StringAt1579(), groups.Length);

                foreach (var modelGroup in groups)
                {
                    Logger.Debug(StringTable.StringAt1580(), modelGroup.DisplayName);

                    // A group without parents contributes nothing. Fragments are searched for up
                    // the group's parent chain, not among the group's members.
                    if (modelGroup.Parents.Any())
                    {
                        Logger.Warn(StringTable.StringAt1581(), modelGroup.DisplayName);

                        ParentObjects parents = modelGroup.Parents;
                        Logger.Debug(StringTable.StringAt1582(), modelGroup.DisplayName);

                        // FindFragments adds a fragment once for each matching name and each path
                        // that reaches it, so Distinct keeps a single entry per fragment.
                        Fragment3D[] found = FindFragments(parents, ref names).Distinct().ToArray();
                        Logger.Debug(StringTable.StringAt1583(), modelGroup.DisplayName, found.Length);

                        if (found.Any())
                        {
                            foreach (var fragment in found)
                            {
                                // The tests are independent ifs, not else-if. A path that contains
                                // both a caption name and the hidden name is therefore filed under
                                // both kinds.
                                if (fragment.FilePath.Contains(MarkerFileName))
                                {
                                    AddToGroup(markerGroups, modelGroup, fragment);
                                }

                                if (CaptionFileNames.Any(name => fragment.FilePath.Contains(name)))
                                {
                                    AddToGroup(captionGroups, modelGroup, fragment);
                                }

                                if (fragment.FilePath.Contains(FragmentFileName))
                                {
                                    AddToGroup(fragmentGroups, modelGroup, fragment);
                                }

                                if (fragment.FilePath.Contains(HiddenFileName))
                                {
                                    AddToGroup(hiddenGroups, modelGroup, fragment);
                                }

                                if (fragment.FilePath.Contains(SelectedFileName))
                                {
                                    AddToGroup(selectedGroups, modelGroup, fragment);
                                }

                                if (wrapperNames.Any(name => fragment.FilePath.Contains(name)))
                                {
                                    AddToGroup(wrapperGroups, modelGroup, fragment);
                                }
                            }
                        }
                    }

                    Logger.Debug(StringTable.StringAt1584(), modelGroup.DisplayName);
                }

                // BuildSets is lazy, and ToArray forces it here while the dictionaries are filled.
                // FlagFileName sets the flag on markers and captions.
                FragmentSet[] sets = this.BuildSets(
                    markerGroups,
                    captionGroups,
                    fragmentGroups,
                    hiddenGroups,
                    selectedGroups,
                    wrapperGroups,
                    FlagFileName).ToArray();

                Logger.Debug(StringTable.StringAt1585());
                // The sets variable is already an array, so ToArray returns a fresh copy of it.
                return sets.ToArray();
            }
            catch (Exception exc)
            {
                global::c.ErrorLogger.Log(Logger, StringTable.StringAt1586(), exc);
                throw;
            }
            finally
            {
                timer.Stop();
                Logger.Debug(StringTable.StringAt1476(), timer.Elapsed);
            }
        }

        /// <summary>
        /// Yields one set for each key of the marker dictionary. A model group with captions,
        /// fragments or other kinds but no marker yields no set, and its fragments are not
        /// converted. For each marker group, the other kinds are fetched by the same group key and
        /// default to empty arrays.
        /// </summary>
        private IEnumerable<FragmentSet> BuildSets(
            Dictionary<ObjectId, List<Fragment3D>> markers,
            Dictionary<ObjectId, List<Fragment3D>> captions,
            Dictionary<ObjectId, List<Fragment3D>> fragments,
            Dictionary<ObjectId, List<Fragment3D>> hidden,
            Dictionary<ObjectId, List<Fragment3D>> selected,
            Dictionary<ObjectId, List<Fragment3D>> wrappers, string flagName)
        {
            foreach (var entry in markers)
            {
                Fragment3D[] sources = entry.Value.ToArray();

                // This stays a deferred Select, so a new FragmentMarker is built whenever its
                // result is enumerated. Captions, by contrast, are materialised with ToArray.
                var markerItems = sources.Select(fragment =>
                {
                    var marker = new FragmentMarker(fragment);
                    marker.SetFlagged(fragment.FilePath.Contains(flagName));
                    return marker;
                });
                var captionItems = Array.Empty<FragmentCaption>();

                if (captions.TryGetValue(entry.Key, out List<Fragment3D> captionList))
                {
                    captionItems = captionList
                        .Select(fragment =>
                        {
                            var caption = new FragmentCaption(fragment);
                            caption.SetFlagged(fragment.FilePath.Contains(flagName));
                            return caption;
                        })
                        .ToArray();
                }

                var fragmentItems = Array.Empty<Fragment3D>();

                if (fragments.TryGetValue(entry.Key, out List<Fragment3D> fragmentList))
                {
                    fragmentItems = fragmentList.ToArray();
                }

                var hiddenItems = Array.Empty<Fragment3D>();

                if (hidden.TryGetValue(entry.Key, out List<Fragment3D> hiddenList))
                {
                    hiddenItems = hiddenList.ToArray();
                }

                var selectedItems = Array.Empty<Fragment3D>();

                if (selected.TryGetValue(entry.Key, out List<Fragment3D> selectedList))
                {
                    selectedItems = selectedList.ToArray();
                }

                Fragment3D[] wrapperItems = Array.Empty<Fragment3D>();

                if (wrappers.TryGetValue(entry.Key, out List<Fragment3D> wrapperList))
                {
                    wrapperItems = wrapperList.ToArray();
                }

                // Selected fragments and wrappers go in through setters rather than the
                // constructor. Each wrapper fragment is wrapped in a FragmentWrapper here.
                FragmentSet set = new FragmentSet(markerItems, captionItems, fragmentItems, hiddenItems);
                set.SetSelected(selectedItems);
                set.SetWrappers(wrapperItems.Select(fragment => new FragmentWrapper(fragment)));

                yield return set;
            }
        }

        /// <summary>
        /// Clears all six copy lists and all six group dictionaries, so no copy or grouped fragment
        /// carries over from one run to the next.
        /// </summary>
        protected override void Finish(bool disposing)
        {
            markerCopies.Clear();
            fragmentCopies.Clear();
            hiddenCopies.Clear();
            selectedCopies.Clear();
            wrapperCopies.Clear();

            captionCopies.Clear();

            markerGroups.Clear();
            fragmentGroups.Clear();
            selectedGroups.Clear();
            wrapperGroups.Clear();

            captionGroups.Clear();
            hiddenGroups.Clear();
        }

        /// <summary>
        /// Converts each selected item on its own. A failing item adds a diagnostic, is left out of
        /// both lists, and the loop continues. A ConversionException from ConvertSelectedFragment
        /// already carries its diagnostic, so only other exceptions are logged here.
        /// </summary>
        private ValueTuple<IEnumerable<Fragment3D>, IEnumerable<Fragment3D>> ConvertSelected(
            Document document,
            IEnumerable<Fragment3D> items)
        {
            var sources = new List<Fragment3D>();
            var copies = new List<Fragment3D>();

            Logger.Debug(StringTable.StringAt1587());

            foreach (var item in items)
            {
                try
                {
                    ValueTuple<Fragment3D, Fragment3D> result = this.ConvertSelectedFragment(document, item);
                    sources.Add(result.Item1);
                    copies.Add(result.Item2);
                }
                catch (Exception exc)
                {
                    if (exc is ConversionException conversionException)
                    {
                        base.AddDiagnostic(conversionException.Diagnostic);
                    }
                    else
                    {
                        global::c.ErrorLogger.Log(Logger, StringTable.StringAt1588() + item?.ObjectId.ToString(), exc);
                        base.AddDiagnostic(new DiagnosticsMessage(
                            DiagnosticsMessageType.Error,
                            ObjectsConverter.Localization.Messages.ObjectConversionFailed(),
                            item));
                    }
                }
            }

            Logger.Debug(StringTable.StringAt1589());
            return new ValueTuple<IEnumerable<Fragment3D>, IEnumerable<Fragment3D>>(sources, copies);
        }

        /// <summary>
        /// Finds the fragment copy that owns a reference LCS corresponding to the selected
        /// fragment's target LCS. That owner is copied with a name replacement, and the result is
        /// tagged with the source id. Any failure is rewrapped in a ConversionException with an
        /// error diagnostic for the source.
        /// </summary>
        private ValueTuple<Fragment3D, Fragment3D> ConvertSelectedFragment(
            Document document,
            Fragment3D source)
        {
            try
            {
                if (source == null)
                {
                    throw new ArgumentNullException(StringTable.StringAt1590());
                }

                var replacementName = StringTable.StringAt1591();
                var referenceName = StringTable.StringAt1592();
                Fragment3D owner = null;

                // Searches fragmentCopies of all sets converted so far. Within one copy every
                // reference is tested and the last match wins; the outer loop stops at the first
                // copy with any match.
                foreach (var item in fragmentCopies)
                {
                    if (item == null)
                    {
                        continue;
                    }

                    foreach (object dependency in item.Reference)
                    {
                        if (!(dependency is ReferenceLCS reference))
                        {
                            continue;
                        }

                        // Both conditions must hold: the name must contain the fixed reference
                        // name, and lcsMatcher must accept the reference against the selected
                        // fragment's target LCS.
                        if (reference.OriginalName.Contains(referenceName) && lcsMatcher.Matches(reference, source.TargetLCS))
                        {
                            owner = item;
                        }
                    }

                    if (owner != null)
                    {
                        break;
                    }
                }

                // No owning copy, for example because the fragment under that LCS failed to
                // convert, aborts this item.
                if (owner == null)
                {
                    throw new Exception(StringTable.StringAt1593());
                }

                // CopyFragment receives one replacement from the reference name to the replacement
                // name. The new fragments are collected in the created list.
                var replacements = new List<global::a.FragmentReplacement> { new global::a.FragmentReplacement(referenceName, replacementName, StringTable.StringAt1594()) };
                var created = new List<Fragment3D>();
                global::a.AttributeReader.CopyFragment(owner, replacements, true, created, null, StringTable.StringAt60(), false, true, false, true);

                // An empty created list counts as failure; otherwise only the first entry is used.
                if (!created.Any())
                {
                    throw new Exception(StringTable.StringAt1595());
                }

                var copy = created.First();
                // Prepare, the BOM setting and Complete run in this same order on every new copy
                // in this class.
                global::a.AttributeReader.Prepare(copy);
                copy.IncludeInNewBom = IncludeInBom.YesSpecification;
                global::a.AttributeReader.Complete(copy);
                // AttributeKeyJ links the copy back to its source, and GroupCopies joins on it.
                copy.GetAttributes().SetTextAttribute(AttributeKeys.AttributeKeyJ, source.ObjectId.ToString());
                copy.Regenerate(true);

                return new ValueTuple<Fragment3D, Fragment3D>(source, copy);
            }
            catch (Exception exc)
            {
                string message = StringTable.StringAt1596() + source?.ObjectId.ToString();
                global::c.ErrorLogger.Log(Logger, message, exc);
                throw new ConversionException(message, exc, new DiagnosticsMessage(
                    DiagnosticsMessageType.Error,
                    ObjectsConverter.Localization.Messages.ObjectConversionFailed(),
                    source));
            }
        }

        /// <summary>
        /// Follows the same per-item pattern as the other converters. Diagnostics name the
        /// caption's fragment, using null-safe access because the item itself may be null.
        /// </summary>
        private ValueTuple<IEnumerable<Fragment3D>, IEnumerable<Fragment3D>> ConvertCaptions(
            Document document,
            IEnumerable<FragmentCaption> items)
        {
            var sources = new List<Fragment3D>();
            var copies = new List<Fragment3D>();

            Logger.Debug(StringTable.StringAt1597());

            foreach (var item in items)
            {
                try
                {
                    ValueTuple<Fragment3D, Fragment3D> result = this.ConvertCaption(document, item);
                    sources.Add(result.Item1);
                    copies.Add(result.Item2);
                }
                catch (Exception exc)
                {
                    if (exc is ConversionException conversionException)
                    {
                        base.AddDiagnostic(conversionException.Diagnostic);
                    }
                    else
                    {
                        global::c.ErrorLogger.Log(Logger, StringTable.StringAt1598() + item?.Fragment?.ObjectId.ToString(), exc);
                        base.AddDiagnostic(new DiagnosticsMessage(
                            DiagnosticsMessageType.Error,
                            ObjectsConverter.Localization.Messages.ObjectConversionFailed(),
                            item?.Fragment));
                    }
                }
            }

            Logger.Debug(StringTable.StringAt1599());
            return new ValueTuple<IEnumerable<Fragment3D>, IEnumerable<Fragment3D>>(sources, copies);
        }

        /// <summary>
        /// Builds a new fragment from the caption's own file, fixes it to the caption fragment's
        /// target LCS and copies variables using the caption's path settings. AttributeKeyG records
        /// the source id, and ConvertWrapper, TryFindCaptionCopy and GroupCopies find the copy by
        /// it.
        /// </summary>
        private ValueTuple<Fragment3D, Fragment3D> ConvertCaption(
            Document document,
            FragmentCaption caption)
        {
            try
            {
                if (caption == null)
                {
                    throw new ArgumentNullException(StringTable.StringAt1600());
                }

                var copy = new Fragment3D(caption.Caption, document);
                global::a.AttributeReader.Prepare(copy);
                copy.IncludeInNewBom = IncludeInBom.YesSpecification;
                global::a.AttributeReader.Complete(copy);
                copy.GetAttributes().SetTextAttribute(AttributeKeys.AttributeKeyG, caption.Fragment.ObjectId.ToString());
                // The copy is fixed to the same LCS as its source, so it takes the caption's
                // place.
                copy.FixByFragmentLCS(StringTable.StringAt1601(), caption.Fragment.TargetLCS);
                this.CopyVariables(caption.Fragment, copy, caption.PathSettings);
                copy.Regenerate(true);

                return new ValueTuple<Fragment3D, Fragment3D>(caption.Fragment, copy);
            }
            catch (Exception exc)
            {
                var message = StringTable.StringAt1602() + caption?.Fragment?.ObjectId.ToString();
                global::c.ErrorLogger.Log(Logger, message, exc);
                throw new ConversionException(message, exc, new DiagnosticsMessage(
                    DiagnosticsMessageType.Error,
                    ObjectsConverter.Localization.Messages.ObjectConversionFailed(),
                    caption?.Fragment));
            }
        }

        /// <summary>
        /// Converts each wrapper on its own. A failure adds a diagnostic for the wrapper's fragment
        /// and does not stop the remaining wrappers.
        /// </summary>
        private ValueTuple<IEnumerable<Fragment3D>, IEnumerable<Fragment3D>> ConvertWrappers(
            Document document,
            IEnumerable<FragmentWrapper> items)
        {
            var sources = new List<Fragment3D>();
            var copies = new List<Fragment3D>();

            Logger.Debug(StringTable.StringAt1603());

            foreach (var item in items)
            {
                try
                {
                    ValueTuple<Fragment3D, Fragment3D> result = this.ConvertWrapper(document, item);
                    sources.Add(result.Item1);
                    copies.Add(result.Item2);
                }
                catch (Exception exc)
                {
                    if (exc is ConversionException conversionException)
                    {
                        base.AddDiagnostic(conversionException.Diagnostic);
                    }
                    else
                    {
                        global::c.ErrorLogger.Log(Logger, StringTable.StringAt1604() + item?.Fragment?.ObjectId.ToString(), exc);
                        base.AddDiagnostic(new DiagnosticsMessage(
                            DiagnosticsMessageType.Error,
                            ObjectsConverter.Localization.Messages.ObjectConversionFailed(),
                            item?.Fragment));
                    }
                }
            }

            Logger.Debug(StringTable.StringAt1605());
            return new ValueTuple<IEnumerable<Fragment3D>, IEnumerable<Fragment3D>>(sources, copies);
        }

        /// <summary>
        /// Walks from the wrapper to the copy of its caption and duplicates that copy. The path is
        /// the wrapper's target LCS, then a parent reference LCS whose name contains the fixed
        /// reference name, then a parent caption fragment, then its copy in captionCopies by
        /// AttributeKeyG. A missing link at any step throws, so the wrapper is reported and
        /// skipped.
        /// </summary>
        private ValueTuple<Fragment3D, Fragment3D> ConvertWrapper(
            Document document,
            FragmentWrapper wrapper)
        {
            try
            {
                if (wrapper == null)
                {
                    throw new ArgumentNullException(StringTable.StringAt1606());
                }

                // The wrapper's source name becomes the replacement target below. A null, empty or
                // whitespace name aborts the wrapper.
                var sourceName = wrapper.GetSourceName;

                if (string.IsNullOrWhiteSpace(sourceName))
                {
                    throw new Exception(StringTable.StringAt1607());
                }

                var referenceName = StringTable.StringAt1608();
                // Parents are searched in order and the first match wins. The cast holds because
                // the predicate has already checked the type.
                ReferenceLCS sourceReference = (ReferenceLCS)wrapper.Fragment.TargetLCS.Parents.FirstOrDefault(parent => parent.Object is ReferenceLCS lcs && lcs.OriginalName.Contains(referenceName))?.Object;
                if (sourceReference == null)
                {
                    throw new Exception(StringTable.StringAt1609() + referenceName + StringTable.StringAt1610());
                }

                var captionSource = sourceReference.Parents.FirstOrDefault(parent => parent.Object is Fragment3D fragment && CaptionFileNames.Any(name => fragment.FilePath.Contains(name)))?.Object;

                if (captionSource == null)
                {
                    throw new Exception(string.Format(StringTable.StringAt1611(), sourceReference.ObjectId));
                }

                // Checking the attribute first skips caption copies that lack AttributeKeyG before
                // any parsing is attempted.
                var captionCopy = captionCopies.FirstOrDefault(copy => copy.GetAttributes().HaveAttribute(AttributeKeys.AttributeKeyG) &&
                                                 ObjectId.Parse(copy.GetAttributes().GetTextAttribute(AttributeKeys.AttributeKeyG)) == captionSource.ObjectId);
                if (captionCopy == null)
                {
                    throw new Exception(StringTable.StringAt1612());
                }

                // Unlike the hidden and selected paths, the replacement target here is the
                // wrapper's own source name.
                var replacements = new List<global::a.FragmentReplacement> { new global::a.FragmentReplacement(referenceName, sourceName, StringTable.StringAt1601()) };
                var created = new List<Fragment3D>();
                global::a.AttributeReader.CopyFragment(captionCopy, replacements, true, created, null, StringTable.StringAt60(), false, true, false, true);

                if (!created.Any())
                {
                    throw new Exception(StringTable.StringAt1613());
                }

                var result = created.First();
                global::a.AttributeReader.Prepare(result);
                result.IncludeInNewBom = IncludeInBom.YesSpecification;
                global::a.AttributeReader.Complete(result);
                // AttributeKeyK stores the wrapper fragment's id for GroupCopies.
                result.GetAttributes().SetTextAttribute(AttributeKeys.AttributeKeyK, wrapper.Fragment.ObjectId.ToString());
                result.Regenerate(true);

                return new ValueTuple<Fragment3D, Fragment3D>(wrapper.Fragment, result);
            }
            catch (Exception exc)
            {
                var message = StringTable.StringAt1614() + wrapper?.Fragment?.ObjectId.ToString();
                global::c.ErrorLogger.Log(Logger, message, exc);
                throw new ConversionException(message, exc, new DiagnosticsMessage(
                    DiagnosticsMessageType.Error,
                    ObjectsConverter.Localization.Messages.ObjectConversionFailed(),
                    wrapper?.Fragment));
            }
        }

        /// <summary>
        /// Puts every copy into a pair of new nested groups that belongs to the model group its
        /// source came from. Marker, caption and fragment copies go into the first group; hidden,
        /// selected and wrapper copies go into the second.
        /// </summary>
        private void GroupCopies(Document document)
        {
            Logger.Debug(StringTable.StringAt1615());

            // ObjectId.Parse reads the source id that each converter wrote. The two booleans mark
            // membership in the first group and the second group.
            var copies = markerCopies
                .Select(copy => new
                    Quadruple<Fragment3D, ObjectId, bool, bool>(
                        copy,
                        ObjectId.Parse(copy.GetAttributes().GetTextAttribute(AttributeKeys.AttributeKeyF)),
                        true,
                        false))
                .Concat(captionCopies
                    .Select(copy => new
                        Quadruple<Fragment3D, ObjectId, bool, bool>(
                            copy,
                            ObjectId.Parse(copy.GetAttributes().GetTextAttribute(AttributeKeys.AttributeKeyG)),
                            true,
                            false)))
                .Concat(fragmentCopies
                    .Select(copy => new
                        Quadruple<Fragment3D, ObjectId, bool, bool>(
                            copy,
                            ObjectId.Parse(copy.GetAttributes().GetTextAttribute(AttributeKeys.AttributeKeyH)),
                            true,
                            false)))
                .Concat(hiddenCopies
                    .Select(copy => new
                        Quadruple<Fragment3D, ObjectId, bool, bool>(
                            copy,
                            ObjectId.Parse(copy.GetAttributes().GetTextAttribute(AttributeKeys.AttributeKeyI)),
                            false,
                            true)))
                .Concat(selectedCopies
                    .Select(copy => new
                        Quadruple<Fragment3D, ObjectId, bool, bool>(
                            copy,
                            ObjectId.Parse(copy.GetAttributes().GetTextAttribute(AttributeKeys.AttributeKeyJ)),
                            false,
                            true)))
                .Concat(wrapperCopies
                    .Select(copy => new
                        Quadruple<Fragment3D, ObjectId, bool, bool>(
                            copy,
                            ObjectId.Parse(copy.GetAttributes().GetTextAttribute(AttributeKeys.AttributeKeyK)),
                            false,
                            true)));

            // Flattens each group dictionary into pairs of a source fragment and its model group
            // id.
            var sources = markerGroups
                .SelectMany(entry => entry.Value.Select(fragment => new Pair<Fragment3D, ObjectId>(fragment, entry.Key)))
                .Concat(captionGroups.SelectMany(entry => entry.Value.Select(fragment => new Pair<Fragment3D, ObjectId>(fragment, entry.Key))))
                .Concat(fragmentGroups.SelectMany(entry => entry.Value.Select(fragment => new Pair<Fragment3D, ObjectId>(fragment, entry.Key))))
                .Concat(hiddenGroups.SelectMany(entry => entry.Value.Select(fragment => new Pair<Fragment3D, ObjectId>(fragment, entry.Key))))
                .Concat(selectedGroups.SelectMany(entry => entry.Value.Select(fragment => new Pair<Fragment3D, ObjectId>(fragment, entry.Key))))
                .Concat(wrapperGroups.SelectMany(entry => entry.Value.Select(fragment => new Pair<Fragment3D, ObjectId>(fragment, entry.Key))));

            // Inner join on the source id: a source without a copy drops out, and a source filed
            // under two kinds or two groups yields one row per pairing. Rows are then bucketed by
            // model group id. For example, a group with one marker and two hidden fragments gives
            // three rows: the marker copy flagged (true, false) and two hidden copies flagged
            // (false, true).
            var byGroup = sources
                .Join(
                    copies,
                    source => source.First().ObjectId,
                    copy => copy.Second(),
                    (source, copy) => new Quintuple<Fragment3D, ObjectId, Fragment3D, bool, bool>(
                        source.First(),
                        source.Second(),
                        copy.First(),
                        copy.Third(),
                        copy.Fourth()))
                .GroupBy(item => item.Second())
                .ToDictionary(group => group.Key, group => group.ToArray());

            foreach (var entry in byGroup)
            {
                // A new first group and second group are created for each model group key.
                CreateGroups(document, out Model3DObjectGroup rootGroup, out Model3DObjectGroup firstGroup, out Model3DObjectGroup secondGroup);
                foreach (var item in entry.Value)
                {
                    // Fourth is the first-group flag and Fifth the second-group flag; every row
                    // built above has exactly one of them set.
                    if (item.Fourth())
                    {
                        firstGroup.Add(item.Third());
                    }
                    else if (item.Fifth())
                    {
                        secondGroup.Add(item.Third());
                    }
                }
            }
            
            Logger.Debug(StringTable.StringAt1616());
        }

        /// <summary>
        /// Finds the root group by name, or creates it if the lookup returns null. It then creates
        /// a first group inside the root and a second group inside the first. Names come from
        /// GroupNameGenerator over the existing groups found with the same prefix, with a fallback
        /// to the overload taking the title when the first call returns a blank name.
        /// </summary>
        private static void CreateGroups(
            Document document,
            out Model3DObjectGroup rootGroup,
            out Model3DObjectGroup firstGroup,
            out Model3DObjectGroup secondGroup)
        {
            rootGroup = global::a.DocumentProvider.FindGroup(document, global::E.GroupNames.RootName()) ?? new Model3DObjectGroup(document, global::E.GroupNames.RootName());

            var firstSiblings = global::a.DocumentProvider.FindGroups(document, StringTable.StringAt1617() + global::G.GroupTitles.Primary).ToArray();
            var firstName = global::a.GroupNameGenerator.NextName(firstSiblings.AsEnumerable());

            if (string.IsNullOrWhiteSpace(firstName))
            {
                firstName = global::a.GroupNameGenerator.NextName(firstSiblings.AsEnumerable(), global::G.GroupTitles.Primary);
            }

            firstGroup = new Model3DObjectGroup(document, firstName, NestedGroupType);
            rootGroup.Add(firstGroup);

            var secondSiblings = global::a.DocumentProvider.FindGroups(document, StringTable.StringAt1617() + global::G.GroupTitles.Secondary).ToArray();
            var secondName = global::a.GroupNameGenerator.NextName(secondSiblings.AsEnumerable());

            if (string.IsNullOrWhiteSpace(secondName))
            {
                secondName = global::a.GroupNameGenerator.NextName(secondSiblings.AsEnumerable(), global::G.GroupTitles.Secondary);
            }

            secondGroup = new Model3DObjectGroup(document, secondName, NestedGroupType);
            // The second group is nested in the first group, not in the root.
            firstGroup.Add(secondGroup);
        }

        /// <summary>
        /// Converts each marker on its own. Every marker copy is appended to markerCopies by
        /// ConvertSet before fragments are converted, so a marker that fails here leaves every
        /// fragment relying on it without a marker copy.
        /// </summary>
        private ValueTuple<IEnumerable<Fragment3D>, IEnumerable<Fragment3D>> ConvertMarkers(
            Document document,
            IEnumerable<FragmentMarker> items)
        {
            var sources = new List<Fragment3D>();
            var copies = new List<Fragment3D>();

            Logger.Debug(StringTable.StringAt1618());

            foreach (var item in items)
            {
                try
                {
                    ValueTuple<Fragment3D, Fragment3D> result = this.ConvertMarker(document, item);
                    sources.Add(result.Item1);
                    copies.Add(result.Item2);
                }
                catch (Exception exc)
                {
                    if (exc is ConversionException conversionException)
                    {
                        base.AddDiagnostic(conversionException.Diagnostic);
                    }
                    else
                    {
                        global::c.ErrorLogger.Log(Logger, StringTable.StringAt1619() + item?.Fragment?.ObjectId.ToString(), exc);
                        base.AddDiagnostic(new DiagnosticsMessage(
                            DiagnosticsMessageType.Error,
                            ObjectsConverter.Localization.Messages.ObjectConversionFailed(),
                            item?.Fragment));
                    }
                }
            }

            Logger.Debug(StringTable.StringAt1620());
            return new ValueTuple<IEnumerable<Fragment3D>, IEnumerable<Fragment3D>>(sources, copies);
        }

        /// <summary>
        /// Looks up a record whose name, abbreviation and standard all equal the given values,
        /// compared through ToLower so that case is ignored. Returns null when nothing matches, and
        /// each parameter-set method turns that into an exception naming the three values.
        /// </summary>
        private global::D.IObjectDescriptorSource FindDescriptor(string abbreviation, string name, string standard)
        {
            Func<global::Status.SteelSection, bool> matches = info =>
                info.Description.Name.ToLower() == name.ToLower() &&
                info.Description.Abbreviation.ToLower() == abbreviation.ToLower() &&
                info.Description.Standard.ToLower() == standard.ToLower();

            global::Status.SteelSection found = documentContext.FindObjectInfo(matches);

            // The found record is wrapped in a FragmentRecord, with two null arguments and the
            // same extra string used for other writes in this class.
            return found == null ? null : new global::D.FragmentRecord(found, null, null, StringTable.StringAt60());
        }

        /// <summary>
        /// Creates a marker copy from one of two template files and drives it from the source's
        /// LCS, variables and four descriptor parameter sets. The flag chooses both the template
        /// and the replacement map: flagged markers use primaryMap, the rest quaternaryMap.
        /// </summary>
        private ValueTuple<Fragment3D, Fragment3D> ConvertMarker(Document document, FragmentMarker marker)
        {
            try
            {
                if (marker == null)
                {
                    throw new ArgumentNullException(StringTable.StringAt1621());
                }

                var fileName = StringTable.StringAt1622();

                if (marker.IsFlagged)
                {
                    fileName = StringTable.StringAt1623();
                }

                var copy = new Fragment3D(fileName, document);
                global::a.AttributeReader.Prepare(copy);
                copy.IncludeInNewBom = IncludeInBom.YesSpecification;
                global::a.AttributeReader.Complete(copy);
                
                LCS targetLcs = null;
                // A connector target LCS is not reused: CreateLcsCopy builds a copy with names
                // replaced through the chosen map. A plain target LCS is reused as it is.
                if (marker.Fragment.TargetLCS.IsConnector())
                {
                    IReadOnlyDictionary<string, string> replacements;
                    if (marker.IsFlagged)
                    {
                        replacements = primaryMap;
                    }
                    else
                    {
                        replacements = quaternaryMap;
                    }
                    targetLcs = CreateLcsCopy(marker.Fragment.TargetLCS, replacements, StringTable.StringAt1106());
                }
                else
                {
                    targetLcs = marker.Fragment.TargetLCS;
                }
                // AttributeKeyF holds the source marker id. ConvertFragment finds this copy
                // through it, and it is set here before any fragment of the set is converted.
                copy.GetAttributes().SetTextAttribute(AttributeKeys.AttributeKeyF, marker.Fragment.ObjectId.ToString());
                // Variables are copied only for a non-connector LCS. With a connector, the values
                // reach the copy through the connector parameters in ApplyParameters instead.
                if (!targetLcs.IsConnector())
                {
                    IReadOnlyDictionary<string, string> replacements;
                    if (marker.IsFlagged)
                    {
                        replacements = primaryMap;
                    }
                    else
                    {
                        replacements = quaternaryMap;
                    }
                    this.CopyVariables(marker.Fragment, copy, replacements);
                }
                // Each set reads its own four source attributes and throws if no descriptor
                // matches. One missing descriptor therefore fails the whole marker, even when the
                // other sets would succeed.
                this.ApplyFirstParameterSet(marker.Fragment, copy, targetLcs);
                this.ApplySecondParameterSet(marker.Fragment, copy, targetLcs);
                this.ApplyThirdParameterSet(marker.Fragment, copy, targetLcs);
                this.ApplyFourthParameterSet(marker.Fragment, copy, targetLcs);
                // The fix method must match the LCS kind: a connector needs
                // FixByFragmentLCSToConnector, anything else FixByFragmentLCS.
                if (targetLcs.IsConnector())
                {
                    copy.FixByFragmentLCSToConnector(StringTable.StringAt1601(), targetLcs);
                }
                else
                {
                    copy.FixByFragmentLCS(StringTable.StringAt1601(), targetLcs);
                }
                copy.Regenerate(true);

                return new ValueTuple<Fragment3D, Fragment3D>(marker.Fragment, copy);
            }
            catch (Exception exc)
            {
                var message = StringTable.StringAt1624() + marker?.Fragment?.ObjectId.ToString();
                global::c.ErrorLogger.Log(Logger, message, exc);
                throw new ConversionException(message, exc, new DiagnosticsMessage(
                    DiagnosticsMessageType.Error,
                    ObjectsConverter.Localization.Messages.ObjectConversionFailed(),
                    marker?.Fragment));
            }
        }

        /// <summary>
        /// Reads the name, abbreviation, standard and new name from the source's attributes and
        /// finds the matching descriptor. It then writes fourteen values to the copy under this
        /// set's own keys: the descriptor's name, abbreviation, standard, file path and formatted
        /// type, the new name, and eight descriptor values.
        /// </summary>
        private void ApplyFirstParameterSet(
            Fragment3D source,
            Fragment3D copy,
            LCS lcs)
        {
            Logger.Debug(StringTable.StringAt1625());

            var name = global::a.AttributeReader.ReadText(source, StringTable.StringAt1626());
            var abbreviation = global::a.AttributeReader.ReadText(source, StringTable.StringAt1627());
            var standard = global::a.AttributeReader.ReadText(source, StringTable.StringAt1628());
            var newName = global::a.AttributeReader.ReadText(source, StringTable.StringAt1629());

            global::D.IObjectDescriptorSource descriptor = FindDescriptor(abbreviation, name, standard);

            if (descriptor == null)
            {
                throw new Exception(StringTable.StringAt1630() + abbreviation + StringTable.StringAt1631() + name + StringTable.StringAt1632() + standard);
            }

            var dictionaryAttribute = new Dictionary<string, object>
            {
                {StringTable.StringAt1633(), descriptor.Info().Description.Name},
                {StringTable.StringAt1634(), descriptor.Info().Description.Abbreviation},
                {StringTable.StringAt1635(), descriptor.Info().Description.Standard},
                {StringTable.StringAt1636(), descriptor.Info().FilePath},
                {StringTable.StringAt1637(), global::a.ObjectKindFormatter.Format(descriptor.Info().Description.Type)},
                {StringTable.StringAt1638(), newName},
                {StringTable.StringAt1639(), descriptor.FirstValue()},
                {StringTable.StringAt1640() , descriptor.SecondValue()},
                {StringTable.StringAt1641(), descriptor.ThirdValue()},
                {StringTable.StringAt1642(), descriptor.FourthValue()},
                {StringTable.StringAt1643(), descriptor.FifthValue()},
                {StringTable.StringAt1644(), descriptor.SixthValue()},
                {StringTable.StringAt1645(), descriptor.SeventhValue()},
                {StringTable.StringAt1646(), descriptor.EighthValue()}
            };

            ApplyParameters(copy, dictionaryAttribute, lcs);
            Logger.Debug(StringTable.StringAt1647());
        }

        /// <summary>
        /// Works like the first set but reads the third set's attributes and writes under the third
        /// set's keys. The call order in ConvertMarker is first, second, third, fourth.
        /// </summary>
        private void ApplyThirdParameterSet(
            Fragment3D source,
            Fragment3D copy,
            LCS lcs)
        {
            Logger.Debug(StringTable.StringAt1648());

            var name = global::a.AttributeReader.ReadText(source, StringTable.StringAt1649());
            var abbreviation = global::a.AttributeReader.ReadText(source, StringTable.StringAt1650());
            var standard = global::a.AttributeReader.ReadText(source, StringTable.StringAt1651());
            var newName = global::a.AttributeReader.ReadText(source, StringTable.StringAt1652());

            global::D.IObjectDescriptorSource descriptor = FindDescriptor(abbreviation, name, standard);

            if (descriptor == null)
            {
                throw new Exception(StringTable.StringAt1630() + abbreviation + StringTable.StringAt1631() + name + StringTable.StringAt1632() + standard);
            }

            var dictionaryAttribute = new Dictionary<string, object>
            {
                {StringTable.StringAt1653(), descriptor.Info().Description.Name},
                {StringTable.StringAt1654(), descriptor.Info().Description.Abbreviation},
                {StringTable.StringAt1655(), descriptor.Info().Description.Standard},
                {StringTable.StringAt1656(), descriptor.Info().FilePath},
                {StringTable.StringAt1657(), global::a.ObjectKindFormatter.Format(descriptor.Info().Description.Type)},
                {StringTable.StringAt1658(), newName},
                {StringTable.StringAt1659(), descriptor.FirstValue()},
                {StringTable.StringAt1660() , descriptor.SecondValue()},
                {StringTable.StringAt1661(), descriptor.ThirdValue()},
                {StringTable.StringAt1662(), descriptor.FourthValue()},
                {StringTable.StringAt1663(), descriptor.FifthValue()},
                {StringTable.StringAt1664(), descriptor.SixthValue()},
                {StringTable.StringAt1665(), descriptor.SeventhValue()},
                {StringTable.StringAt1666(), descriptor.EighthValue()}
            };

            ApplyParameters(copy, dictionaryAttribute, lcs);
            Logger.Debug(StringTable.StringAt1667());
        }

        /// <summary>
        /// Works like the first set but reads the second set's attributes and writes under the
        /// second set's keys.
        /// </summary>
        private void ApplySecondParameterSet(
            Fragment3D source,
            Fragment3D copy,
            LCS lcs)
        {
            Logger.Debug(StringTable.StringAt1668());

            var name = global::a.AttributeReader.ReadText(source, StringTable.StringAt1669());
            var abbreviation = global::a.AttributeReader.ReadText(source, StringTable.StringAt1670());
            var standard = global::a.AttributeReader.ReadText(source, StringTable.StringAt1671());
            var newName = global::a.AttributeReader.ReadText(source, StringTable.StringAt1672());

            global::D.IObjectDescriptorSource descriptor = FindDescriptor(abbreviation, name, standard);

            if (descriptor == null)
            {
                throw new Exception(StringTable.StringAt1630() + abbreviation + StringTable.StringAt1631() + name + StringTable.StringAt1632() + standard);
            }

            var dictionaryAttribute = new Dictionary<string, object>
            {
                {StringTable.StringAt1673(), descriptor.Info().Description.Name},
                {StringTable.StringAt1674(), descriptor.Info().Description.Abbreviation},
                {StringTable.StringAt1675(), descriptor.Info().Description.Standard},
                {StringTable.StringAt1676(), descriptor.Info().FilePath},
                {StringTable.StringAt1677(), global::a.ObjectKindFormatter.Format(descriptor.Info().Description.Type)},
                {StringTable.StringAt1678(), newName},
                {StringTable.StringAt1679(), descriptor.FirstValue()},
                {StringTable.StringAt1680() , descriptor.SecondValue()},
                {StringTable.StringAt1681(), descriptor.ThirdValue()},
                {StringTable.StringAt1682(), descriptor.FourthValue()},
                {StringTable.StringAt1683(), descriptor.FifthValue()},
                {StringTable.StringAt1684(), descriptor.SixthValue()},
                {StringTable.StringAt1685(), descriptor.SeventhValue()},
                {StringTable.StringAt1686(), descriptor.EighthValue()}
            };

            ApplyParameters(copy, dictionaryAttribute, lcs);
            Logger.Debug(StringTable.StringAt1687());
        }

        /// <summary>
        /// Works like the first set but reads the fourth set's attributes and writes under the
        /// fourth set's keys; it is the last set applied before the copy is fixed.
        /// </summary>
        private void ApplyFourthParameterSet(
            Fragment3D source,
            Fragment3D copy,
            LCS lcs)
        {
            Logger.Debug(StringTable.StringAt1688());

            var name = global::a.AttributeReader.ReadText(source, StringTable.StringAt1689());
            var abbreviation = global::a.AttributeReader.ReadText(source, StringTable.StringAt1690());
            var standard = global::a.AttributeReader.ReadText(source, StringTable.StringAt1691());
            var newName = global::a.AttributeReader.ReadText(source, StringTable.StringAt1692());

            global::D.IObjectDescriptorSource descriptor = FindDescriptor(abbreviation, name, standard);

            if (descriptor == null)
            {
                throw new Exception(StringTable.StringAt1630() + abbreviation + StringTable.StringAt1631() + name + StringTable.StringAt1632() + standard);
            }

            var dictionaryAttribute = new Dictionary<string, object>
            {
                {StringTable.StringAt1693(), descriptor.Info().Description.Name},
                {StringTable.StringAt1694(), descriptor.Info().Description.Abbreviation},
                {StringTable.StringAt1695(), descriptor.Info().Description.Standard},
                {StringTable.StringAt1696(), descriptor.Info().FilePath},
                {StringTable.StringAt1697(), global::a.ObjectKindFormatter.Format(descriptor.Info().Description.Type)},
                {StringTable.StringAt1698(), newName},
                {StringTable.StringAt1699(), descriptor.FirstValue()},
                {StringTable.StringAt1700() , descriptor.SecondValue()},
                {StringTable.StringAt1701(), descriptor.ThirdValue()},
                {StringTable.StringAt1702(), descriptor.FourthValue()},
                {StringTable.StringAt1703(), descriptor.FifthValue()},
                {StringTable.StringAt1704(), descriptor.SixthValue()},
                {StringTable.StringAt1705(), descriptor.SeventhValue()},
                {StringTable.StringAt1706(), descriptor.EighthValue()}
            };

            ApplyParameters(copy, dictionaryAttribute, lcs);
            Logger.Debug(StringTable.StringAt1707());
        }

        /// <summary>
        /// Chooses where the values go. The condition groups as (the copy has a target LCS and it
        /// is a connector) or (lcs is a connector). If it holds, every value is set on connector
        /// parameters. Otherwise strings and doubles become fragment variables, doubles with an
        /// extra unit argument, and values of any other type are skipped.
        /// </summary>
        private static void ApplyParameters(Fragment3D fragment, Dictionary<string, object> values, LCS lcs)
        {
            var onlyConnector = fragment.TargetLCS != null && fragment.TargetLCS.IsConnector() || lcs.IsConnector();

            if (onlyConnector)
            {
                // The null-conditional chain with ?? falls back to the parameters of lcs when the
                // copy has no target LCS yet.
                var parameters = fragment?.TargetLCS?.ChangeConnectorParameters() ?? lcs.ChangeConnectorParameters();
                foreach (var item in values)
                {
                    ModelOperationBase.SetParameterValue(item.Key, item.Value, parameters);
                }
            }
            else
            {
                foreach (var item in values)
                {
                    if (item.Value is string text)
                    {
                        global::a.AttributeReader.WriteVariable(fragment, item.Key, text);
                    }
                    else if (item.Value is double number)
                    {
                        global::a.AttributeReader.WriteVariable(fragment, item.Key, number, StringTable.StringAt60());
                    }
                }
            }
        }

        /// <summary>
        /// Converts each ordinary fragment on its own. Any copy produced is later searched by the
        /// hidden, selected and reattach steps, so a failed fragment can cause failures further
        /// down.
        /// </summary>
        private ValueTuple<IEnumerable<Fragment3D>, IEnumerable<Fragment3D>> ConvertFragments(
            Document document,
            IEnumerable<Fragment3D> items)
        {
            var sources = new List<Fragment3D>();
            var copies = new List<Fragment3D>();

            Logger.Debug(StringTable.StringAt1708());

            foreach (var item in items)
            {
                try
                {
                    ValueTuple<Fragment3D, Fragment3D> result = this.ConvertFragment(document, item);
                    sources.Add(result.Item1);
                    copies.Add(result.Item2);
                }
                catch (Exception exc)
                {
                    if (exc is ConversionException conversionException)
                    {
                        base.AddDiagnostic(conversionException.Diagnostic);
                    }
                    else
                    {
                        global::c.ErrorLogger.Log(Logger, StringTable.StringAt1709() + item?.ObjectId.ToString(), exc);
                        base.AddDiagnostic(
                            new DiagnosticsMessage(
                                DiagnosticsMessageType.Error,
                                ObjectsConverter.Localization.Messages.ObjectConversionFailed(),
                                item));
                    }
                }
            }

            Logger.Debug(StringTable.StringAt1710());
            return new ValueTuple<IEnumerable<Fragment3D>, IEnumerable<Fragment3D>>(sources, copies);
        }

        /// <summary>
        /// Attaches a new fragment to the marker copy that replaced this fragment's marker. The
        /// path is the target LCS parents, then the marker fragment found by MarkerFileName, then
        /// its copy by AttributeKeyF, then a reference LCS on that copy whose name contains the
        /// looked-up LCS name and which lcsMatcher accepts.
        /// </summary>
        private ValueTuple<Fragment3D, Fragment3D> ConvertFragment(
            Document document,
            Fragment3D source)
        {
            try
            {
                if (source == null)
                {
                    throw new ArgumentNullException(StringTable.StringAt1711());
                }

                // The id is nullable, so a missing marker parent ends as null instead of throwing.
                ObjectId? markerId = source.TargetLCS.Parents.FirstOrDefault(parent => parent.Object is Fragment3D fragment && fragment.FilePath.Contains(MarkerFileName))?.Object?.ObjectId;

                if (markerId == null)
                {
                    throw new ArgumentException(StringTable.StringAt1712() + source.ObjectId, StringTable.StringAt1711());
                }

                // TryParse handles attribute text that does not parse, and copies without
                // AttributeKeyF are skipped before it runs.
                var markerCopy = markerCopies.FirstOrDefault(copy =>
                {
                    var attributes = copy.GetAttributes();
                    return attributes.HaveAttribute(AttributeKeys.AttributeKeyF) &&
                           ObjectId.TryParse(attributes.GetTextAttribute(AttributeKeys.AttributeKeyF), out ObjectId parsedId) &&
                           markerId == parsedId;
                });
                if (markerCopy == null)
                {
                    throw new Exception(string.Format(StringTable.StringAt1713(), markerId));
                }

                // textLookup translates the source LCS display name into the name expected on the
                // marker copy's references.
                var lcsName = textLookup.FindMatchingValue(source.TargetLCS.DisplayName);
                if (string.IsNullOrWhiteSpace(lcsName))
                {
                    throw new Exception(StringTable.StringAt1714() + source.TargetLCS.DisplayName);
                }

                LCS target = null;

                // Loops over every reference without breaking, so when several references match
                // the last one is used.
                foreach (object dependency in markerCopy.Reference)
                {
                    if (!(dependency is ReferenceLCS reference))
                    {
                        continue;
                    }

                    if (reference.OriginalName.Contains(lcsName))
                    {
                        if (lcsMatcher.Matches(reference, source.TargetLCS))
                        {
                            target = reference;
                        }
                    }
                }

                if (target == null)
                {
                    throw new Exception(StringTable.StringAt1715() + lcsName);
                }

                var copy = new Fragment3D(StringTable.StringAt1716(), document);
                global::a.AttributeReader.Prepare(copy);
                copy.IncludeInNewBom = IncludeInBom.YesSpecification;
                global::a.AttributeReader.Complete(copy);

                // Variables are copied with symbolMap before the fix, for both LCS kinds.
                this.CopyVariables(source, copy, symbolMap);

                // For a connector, the source LCS's connector parameters are first applied to the
                // target through symbolMap, and only then is the copy fixed to it.
                if (target.IsConnector())
                {
                    ModelOperationBase.ApplyConnectorParameters(source.TargetLCS, target, symbolMap);
                    copy.FixByFragmentLCSToConnector(StringTable.StringAt1601(), target);                    
                }
                else
                {
                    copy.FixByFragmentLCS(StringTable.StringAt1601(), target);
                }
                // AttributeKeyH is set here, and TryFindFragmentCopy and GroupCopies match on it.
                copy.GetAttributes().SetTextAttribute(AttributeKeys.AttributeKeyH, source.ObjectId.ToString());
                copy.Regenerate(true);

                return new ValueTuple<Fragment3D, Fragment3D>(source, copy);
            }
            catch (Exception exc)
            {
                var message = StringTable.StringAt1717() + source?.ObjectId.ToString();
                global::c.ErrorLogger.Log(Logger, message, exc);
                throw new ConversionException(message, exc, new DiagnosticsMessage(
                    DiagnosticsMessageType.Error,
                    ObjectsConverter.Localization.Messages.ObjectConversionFailed(),
                    source));
            }
        }

        /// <summary>
        /// Reconnects existing fragments whose kind attribute equals ObjectWrapper.KindValue to the
        /// new fragment copies. For each candidate it finds an LCS above the target LCS that has a
        /// matching reference parent, then the source fragment above that reference, then that
        /// fragment's copy. A missing link only logs a warning and skips the candidate.
        /// </summary>
        private void ConnectMarkedFragments(Document document)
        {
            Logger.Debug(StringTable.StringAt1718());
            var candidates = base.GetFragments(document).Where(candidate => candidate.GetAttributes().HaveAttribute(global::j.ObjectWrapper.KindAttribute) &&
                                         candidate.GetAttributes().GetTextAttribute(global::j.ObjectWrapper.KindAttribute) == global::j.ObjectWrapper.KindValue);

            // Four names; a reference matches when its OriginalName contains any one of them.
            var lcsNames = new Dictionary<string, string>
            {
                {StringTable.StringAt1719(), StringTable.StringAt1719()},
                {StringTable.StringAt1720(), StringTable.StringAt1720()},
                {StringTable.StringAt1721(), StringTable.StringAt1721()},
                {StringTable.StringAt1722(), StringTable.StringAt1722()}
            };

            // Shared by TryFindParentLcs and TryFindReference, so both steps accept the same
            // names.
            Func<ParentObject, bool> predicate = parent => parent.Object is ReferenceLCS parentReference && lcsNames.Any(pair => parentReference.OriginalName.Contains(pair.Key));

            foreach (var fragment in candidates)
            {
                try
                {
                    if (!this.TryFindParentLcs(fragment, predicate, out LCS parentLcs))
                    {
                        continue;
                    }

                    if (!this.TryFindReference(parentLcs, predicate, out ReferenceLCS reference))
                    {
                        continue;
                    }

                    if (!this.TryFindSourceFragment(reference, out Fragment3D sourceFragment))
                    {
                        continue;
                    }

                    if (!this.TryFindFragmentCopy(sourceFragment, out Fragment3D copy))
                    {
                        continue;
                    }

                    // lcsNames maps each name to itself. The first key contained in OriginalName is
                    // taken, the same way the predicate above matches by Contains.
                    var lcsName = lcsNames.First(pair => reference.OriginalName.Contains(pair.Key)).Value;

                    // Every reference on the copy whose name contains the chosen name is
                    // processed, but a candidate is re-fixed only when its target LCS is a points
                    // LCS.
                    foreach (object dependency in copy.Reference)
                    {
                        if (!(dependency is ReferenceLCS copyReference))
                        {
                            continue;
                        }

                        if (copyReference.OriginalName.Contains(lcsName))
                        {
                            var points = fragment.TargetLCS as PointsLCS;
                            if (points != null)
                            {
                                var connector = global::H.LcsConverter.ToPointsLcs(copyReference);
                                // The conditional throws when the chosen name contains one
                                // particular substring; the catch below then reports this
                                // candidate. Otherwise the connector LCS name from
                                // OperationAttributes is used.
                                fragment.FixByFragmentLCSToConnector(
                                    !lcsName.Contains(StringTable.StringAt1723()) ? global::g.OperationAttributes.ConnectorLcsName : throw new Exception(StringTable.StringAt1724()),
                                    connector);
                                // The old points LCS is deleted only after the fragment has been
                                // fixed to the new connector.
                                document.DeleteObjects(new ObjectArray(points), new DeleteOptions(true));
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    if (exc is ConversionException conversionException)
                    {
                        base.AddDiagnostic(conversionException.Diagnostic);
                    }
                    else
                    {
                        global::c.ErrorLogger.Log(Logger, StringTable.StringAt1725() + fragment?.ObjectId.ToString(), exc);
                        base.AddDiagnostic(new DiagnosticsMessage(
                            DiagnosticsMessageType.Error,
                            ObjectsConverter.Localization.Messages.ObjectConversionFailed(),
                            fragment));
                    }
                }
            }

            Logger.Debug(StringTable.StringAt1726());
        }

        /// <summary>
        /// Finds the copy whose AttributeKeyH equals the source id. Returns false with a warning
        /// when there is none, and the caller then skips its candidate.
        /// </summary>
        private bool TryFindFragmentCopy(Fragment3D source, out Fragment3D copy)
        {
            var original = source;

            copy = fragmentCopies.FirstOrDefault(item => TFlex.Model.ObjectId.Parse(item.GetAttributes().GetTextAttribute(AttributeKeys.AttributeKeyH)) ==
                                        original.ObjectId);

            if (copy == null)
            {
                Logger.Warn(string.Format(StringTable.StringAt1727(), original.ObjectId));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Takes the first parent of the reference that is a fragment whose path contains
        /// FragmentFileName.
        /// </summary>
        private bool TryFindSourceFragment(ReferenceLCS reference, out Fragment3D source)
        {
            source = (Fragment3D)reference.Parents.FirstOrDefault(parent => parent.Object is Fragment3D fragment && fragment.FilePath.Contains(FragmentFileName))?.Object;

            if (source == null)
            {
                Logger.Warn(StringTable.StringAt1728());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Takes the first parent that passes the predicate. The cast holds because the predicate
        /// only accepts ReferenceLCS objects.
        /// </summary>
        private bool TryFindReference(LCS lcs, Func<ParentObject, bool> predicate, out ReferenceLCS reference)
        {
            reference = (ReferenceLCS)lcs.Parents.FirstOrDefault(predicate)?.Object;

            if (reference == null)
            {
                Logger.Warn(StringTable.StringAt1729());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Looks one level up from the fragment's target LCS for an LCS that itself has a parent
        /// passing the predicate. For example, if the target LCS has parent P and P has a matching
        /// reference R, this returns P and TryFindReference then returns R.
        /// </summary>
        private bool TryFindParentLcs(Fragment3D fragment, Func<ParentObject, bool> predicate, out LCS lcs)
        {
            lcs = (LCS)fragment.TargetLCS.Parents.FirstOrDefault(
                parent => parent.Object is LCS parentLcs && parentLcs.Parents.Any(predicate))?.Object;

            if (lcs == null)
            {
                Logger.Warn(StringTable.StringAt1730());
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Moves fragments of two given kinds off their old target LCS and onto a connector built
        /// from the same-named reference LCS on the matching fragment copy.
        /// </summary>
        private void ReattachPrimaryFragments(Document document)
        {
            Logger.Debug(StringTable.StringAt1731());

            // A candidate needs the kind attribute set to one of two values;
            // ReattachSecondaryFragments uses the same filter.
            var candidates = base.GetFragments(document).Where(candidate =>
            {
                var attributes = candidate.GetAttributes();
                return attributes.HaveAttribute(global::G.KindAttributes.KindKey) &&
                       (attributes.GetTextAttribute(global::G.KindAttributes.KindKey) == global::D.FragmentKinds.FirstKind ||
                        attributes.GetTextAttribute(global::G.KindAttributes.KindKey) == global::D.FragmentKinds.SecondKind);
            });
            var lcsNames = new Dictionary<string, string>
            {
                {StringTable.StringAt1732(), StringTable.StringAt1732()},
                {StringTable.StringAt1733(), StringTable.StringAt1733()},
                {StringTable.StringAt1734(), StringTable.StringAt1734()}
            };

            Func<ParentObject, bool> predicate = parent => parent.Object is ReferenceLCS parentReference && lcsNames.Any(pair => parentReference.OriginalName.Contains(pair.Key));

            foreach (var fragment in candidates)
            {
                try
                {
                    if (!this.TryFindParentLcs(fragment, predicate, out LCS parentLcs))
                    {
                        continue;
                    }

                    if (!this.TryFindReference(parentLcs, predicate, out ReferenceLCS reference))
                    {
                        continue;
                    }

                    if (!this.TryFindSourceFragment(reference, out Fragment3D sourceFragment))
                    {
                        continue;
                    }

                    if (!this.TryFindFragmentCopy(sourceFragment, out Fragment3D copy))
                    {
                        continue;
                    }

                    // FindByName looks the reference up by the exact OriginalName found on the
                    // source side. First throws if the copy has no such reference, and the catch
                    // reports that candidate.
                    var connector = global::H.LcsConverter.ToPointsLcs(global::E.LcsLookup.FindByName(copy, reference.OriginalName).First() as ReferenceLCS);
                    // The old target LCS is captured before the fix replaces TargetLCS, because it
                    // still has to be deleted afterwards. The fragment keeps its own source LCS
                    // name.
                    var previousLcs = fragment.TargetLCS;
                    fragment.FixByFragmentLCSToConnector(fragment.SourceLCSName, connector);
                    document.DeleteObjects(new ObjectArray(previousLcs), new DeleteOptions(true));
                }
                catch (Exception exc)
                {
                    // A failure affects only this candidate; the loop continues with the next one.
                    if (exc is ConversionException conversionException)
                    {
                        base.AddDiagnostic(conversionException.Diagnostic);
                    }
                    else
                    {
                        global::c.ErrorLogger.Log(Logger, StringTable.StringAt1735() + fragment?.ObjectId.ToString(), exc);
                        base.AddDiagnostic(new DiagnosticsMessage(
                            DiagnosticsMessageType.Error,
                            ObjectsConverter.Localization.Messages.ObjectConversionFailed(),
                            fragment));
                    }
                }
            }

            Logger.Debug(StringTable.StringAt1736());
        }

        /// <summary>
        /// Works like the primary pass, but with eleven names and through captions: the source is a
        /// caption fragment and its copy is found by AttributeKeyG. It runs after the primary pass
        /// over the same candidate filter, so it sees target LCSs as that pass left them.
        /// </summary>
        private void ReattachSecondaryFragments(Document document)
        {
            Logger.Debug(StringTable.StringAt1737());

            var candidates = base.GetFragments(document).Where(candidate =>
            {
                var attributes = candidate.GetAttributes();
                return attributes.HaveAttribute(global::G.KindAttributes.KindKey) &&
                       (attributes.GetTextAttribute(global::G.KindAttributes.KindKey) == global::D.FragmentKinds.FirstKind ||
                        attributes.GetTextAttribute(global::G.KindAttributes.KindKey) == global::D.FragmentKinds.SecondKind);
            });

            var lcsNames = new Dictionary<string, string>
            {
                {StringTable.StringAt1738(), StringTable.StringAt1738()},
                {StringTable.StringAt1739(), StringTable.StringAt1739()},
                {StringTable.StringAt1740(), StringTable.StringAt1740()},
                {StringTable.StringAt1741(), StringTable.StringAt1741()},
                {StringTable.StringAt1742(), StringTable.StringAt1742()},
                {StringTable.StringAt1743(), StringTable.StringAt1743()},
                {StringTable.StringAt1744(), StringTable.StringAt1744()},
                {StringTable.StringAt1745(), StringTable.StringAt1745()},
                {StringTable.StringAt1746(), StringTable.StringAt1746()},
                {StringTable.StringAt1747(), StringTable.StringAt1747()},
                {StringTable.StringAt1748(), StringTable.StringAt1748()}
            };

            Func<ParentObject, bool> predicate = parent => parent.Object is ReferenceLCS parentReference && lcsNames.Any(pair => parentReference.OriginalName.Contains(pair.Key));

            foreach (var fragment in candidates)
            {
                try
                {
                    if (!this.TryFindParentLcs(fragment, predicate, out LCS parentLcs))
                    {
                        continue;
                    }

                    if (!this.TryFindReference(parentLcs, predicate, out ReferenceLCS reference))
                    {
                        continue;
                    }

                    if (!this.TryFindCaptionSource(reference, out Fragment3D sourceFragment))
                    {
                        continue;
                    }

                    if (!this.TryFindCaptionCopy(sourceFragment, out Fragment3D copy))
                    {
                        continue;
                    }

                    // Exact-name lookup on the caption copy. First throws when no reference has
                    // that name, and the catch reports the candidate.
                    var copyReference =
                        global::E.LcsLookup.FindByName(copy, reference.OriginalName).First() as ReferenceLCS;

                    // A plain points LCS is built from the copy reference's origin and X and Y
                    // directions. The fragment is fixed to it with FixByFragmentLCS, not as a
                    // connector.
                    var points = new PointsLCS(document)
                    {
                        PointToOrigin = copyReference.Geometry.Origin,
                        DirectionToAxisX = copyReference.Geometry.DirectionX,
                        DirectionToAxisY = copyReference.Geometry.DirectionY
                    };
                    LCS previousLcs = fragment.TargetLCS;
                    fragment.FixByFragmentLCS(fragment.SourceLCSName, points);
                    // The previous target LCS is deleted only after the fragment has been fixed to
                    // the new points LCS.
                    document.DeleteObjects(new ObjectArray(previousLcs), new DeleteOptions(true));
                }
                catch (Exception exc)
                {
                    if (exc is ConversionException conversionException)
                    {
                        base.AddDiagnostic(conversionException.Diagnostic);
                    }
                    else
                    {
                        global::c.ErrorLogger.Log(Logger, StringTable.StringAt1735() + fragment?.ObjectId.ToString(), exc);
                        base.AddDiagnostic(new DiagnosticsMessage(
                            DiagnosticsMessageType.Error,
                            ObjectsConverter.Localization.Messages.ObjectConversionFailed(),
                            fragment));
                    }
                }
            }

            Logger.Debug(StringTable.StringAt1749());
        }

        /// <summary>
        /// Matches on AttributeKeyG, which ConvertCaption writes. Returns false with a warning when
        /// no caption copy exists for the source.
        /// </summary>
        private bool TryFindCaptionCopy(Fragment3D source, out Fragment3D copy)
        {
            var original = source;

            copy = captionCopies.FirstOrDefault(item => TFlex.Model.ObjectId.Parse(item.GetAttributes().GetTextAttribute(AttributeKeys.AttributeKeyG)) ==
                                        original.ObjectId);

            if (copy == null)
            {
                Logger.Warn(string.Format(StringTable.StringAt1750(), original.ObjectId));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Takes the first parent of the reference that is a fragment whose path contains any
        /// caption substring.
        /// </summary>
        private bool TryFindCaptionSource(ReferenceLCS reference, out Fragment3D source)
        {
            source = (Fragment3D)reference.Parents.FirstOrDefault(parent => parent.Object is Fragment3D fragment && CaptionFileNames.Any(name => fragment.FilePath.Contains(name)))?.Object;

            if (source == null)
            {
                Logger.Warn(StringTable.StringAt1751());
                return false;
            }

            return true;
        }
        /// <summary>
        /// Converts each hidden fragment on its own. Success depends on fragmentCopies, which
        /// ConvertSet fills before this runs.
        /// </summary>
        private ValueTuple<IEnumerable<Fragment3D>, IEnumerable<Fragment3D>> ConvertHidden(
            Document document,
            IEnumerable<Fragment3D> items)
        {
            var sources = new List<Fragment3D>();
            var copies = new List<Fragment3D>();

            Logger.Debug(StringTable.StringAt1752());

            foreach (var item in items)
            {
                try
                {
                    ValueTuple<Fragment3D, Fragment3D> result = this.ConvertHiddenFragment(document, item);
                    sources.Add(result.Item1);
                    copies.Add(result.Item2);
                }
                catch (Exception exc)
                {
                    if (exc is ConversionException conversionException)
                    {
                        base.AddDiagnostic(conversionException.Diagnostic);
                    }
                    else
                    {
                        global::c.ErrorLogger.Log(Logger, StringTable.StringAt1753() + item?.ObjectId.ToString(), exc);
                        base.AddDiagnostic(new DiagnosticsMessage(
                            DiagnosticsMessageType.Error,
                            ObjectsConverter.Localization.Messages.ObjectConversionFailed(),
                            item));
                    }
                }
            }

            Logger.Debug(StringTable.StringAt1754());
            return new ValueTuple<IEnumerable<Fragment3D>, IEnumerable<Fragment3D>>(sources, copies);
        }

        /// <summary>
        /// Uses the same owner search and copy steps as ConvertSelectedFragment, with this kind's
        /// own names and AttributeKeyI as the link back to the source. The third replacement
        /// argument is StringAt1601, where the selected path passes StringAt1594.
        /// </summary>
        private ValueTuple<Fragment3D, Fragment3D> ConvertHiddenFragment(
            Document document,
            Fragment3D source)
        {
            try
            {
                if (source == null)
                {
                    throw new ArgumentNullException(StringTable.StringAt1755());
                }

                var replacementName = StringTable.StringAt1756();
                var referenceName = StringTable.StringAt1757();
                Fragment3D owner = null;

                foreach (var item in fragmentCopies)
                {
                    if (item == null)
                    {
                        continue;
                    }

                    foreach (object dependency in item.Reference)
                    {
                        if (!(dependency is ReferenceLCS reference))
                        {
                            continue;
                        }

                        if (reference.OriginalName.Contains(referenceName) && lcsMatcher.Matches(reference, source.TargetLCS))
                        {
                            owner = item;
                        }
                    }

                    if (owner != null)
                    {
                        break;
                    }
                }

                if (owner == null)
                {
                    throw new Exception(StringTable.StringAt1593());
                }

                var replacements = new List<global::a.FragmentReplacement> { new global::a.FragmentReplacement(referenceName, replacementName, StringTable.StringAt1601()) };
                var created = new List<Fragment3D>();
                global::a.AttributeReader.CopyFragment(owner, replacements, true, created, null, StringTable.StringAt60(), false, true, false, true);

                if (!created.Any())
                {
                    throw new Exception(StringTable.StringAt1758());
                }

                var copy = created.First();
                global::a.AttributeReader.Prepare(copy);
                copy.IncludeInNewBom = IncludeInBom.YesSpecification;
                global::a.AttributeReader.Complete(copy);
                copy.GetAttributes().SetTextAttribute(AttributeKeys.AttributeKeyI, source.ObjectId.ToString());
                copy.Regenerate(true);

                return new ValueTuple<Fragment3D, Fragment3D>(source, copy);
            }
            catch (Exception exc)
            {
                var message = StringTable.StringAt1759() + source?.ObjectId.ToString();
                global::c.ErrorLogger.Log(Logger, message, exc);
                throw new ConversionException(message, exc, new DiagnosticsMessage(
                    DiagnosticsMessageType.Error,
                    ObjectsConverter.Localization.Messages.ObjectConversionFailed(),
                    source));
            }
        }

        /// <summary>
        /// Recursive walk up the parent graph. A fragment parent is added once for each name its
        /// path contains, and any parent that is an Object3D has its own parents searched, with the
        /// results appended. For example, a fragment whose path contains two names and is reached
        /// along two paths appears four times; CollectSets removes the repeats with Distinct.
        /// </summary>
        private static IEnumerable<Fragment3D> FindFragments(ParentObjects parents, ref string[] names)
        {
            var found = new List<Fragment3D>();

            foreach (var parent in parents)
            {
                Fragment3D fragment = parent.Object as Fragment3D;

                if (fragment != null)
                {
                    foreach (var name in
                             names)
                    {
                        if (fragment.FilePath.Contains(name))
                        {
                            found.Add(fragment);
                        }
                    }
                }

                //Рекурсивная функция
                Object3D parentObject = parent.Object as Object3D;
                if (parentObject != null)
                {
                    found.AddRange(FindFragments(parentObject.Parents, ref names));
                }
            }

            return found;
        }

        /// <summary>
        /// Appends the fragment under the model group's ObjectId and creates the list on first use.
        /// Repeats within one kind are kept as they are.
        /// </summary>
        internal static void AddToGroup(Dictionary<ObjectId, List<Fragment3D>> groups, Model3DObjectGroup group, Fragment3D fragment)
        {
            if (groups.ContainsKey(group.ObjectId))
            {
                groups[group.ObjectId].Add(fragment);
            }
            else
            {
                groups.Add(group.ObjectId, new List<Fragment3D>{fragment});
            }
        }
    }
}
