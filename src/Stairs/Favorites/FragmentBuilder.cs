/*
 * Builds and rebuilds one staircase flight in a TFlex 3D document around a single main fragment.
 * The build writes the context's values onto that fragment, lays stringer segments between its
 * named nodes and joins them, then inserts step fragments and child fragments into the steps. It
 * then sizes the connectors, cuts the end segments at workplanes and subtracts fixed-binding
 * profiles from the segments. Every created object gets an owner attribute holding the main
 * fragment's id, and the main fragment gets indexed attributes pointing back at the objects, which
 * is what CollectFromDocument reads to rebuild the lists from a saved document.
 * GetOrBuildOperations builds only when nothing is held, RebuildOperations clears and rebuilds an
 * existing set, and DeleteOperations removes the collected set. The private lists are the shared
 * state: the build steps fill them in a fixed order, and later steps and ClearFragments read what
 * earlier steps left there.
 */
namespace Stairs.Favorites
{
    /// <summary>
    /// Context and Level are fixed at construction. MainFragment, Placement and SourceName can be
    /// replaced through their setters between builds, and the build methods also replace
    /// MainFragment themselves.
    /// </summary>
    public class FragmentBuilder
    {
        /// <summary>
        /// Decides between the two public entry points. GetOrBuildOperations builds only while this
        /// is false, and RebuildOperations rebuilds only while it is true. It becomes true after a
        /// build stores its result in operations, or after CollectFromDocument recovers any
        /// objects, and false again after DeleteOperations.
        /// </summary>
        public bool HasOperations
        {
            get { return operations.Count > 0; }
        }
        /// <summary>
        /// The state object that every build step reads sizes, flags, binding settings and the step
        /// count from. Values are read at the moment each step runs, so a change to the state takes
        /// effect only on the next build or rebuild.
        /// </summary>
        public StaircaseFavoriteState Context
        {
            get { return context; }
        }
        public int Level
        {
            get { return level; }
        }
        /// <summary>
        /// Returns the field itself, not a copy. BuildSegments assigns a new list to this field, so
        /// an enumerable taken before a rebuild keeps pointing at the old list. The list holds
        /// segments created with firstSide true, or segments recovered through SegmentIndexFormatB
        /// attributes.
        /// </summary>
        public System.Collections.Generic.IEnumerable<TFlex.Model.Model3D.Fragment3D> SecondaryFragments
        {
            get { return secondaryFragments; }
        }
        /// <summary>
        /// The counterpart of SecondaryFragments for segments created with firstSide false, or
        /// recovered through SegmentIndexFormatA attributes. It is also returned live, and
        /// BuildSegments replaces it in the same way.
        /// </summary>
        public System.Collections.Generic.IEnumerable<TFlex.Model.Model3D.Fragment3D> PrimaryFragments
        {
            get { return primaryFragments; }
        }
        /// <summary>
        /// Must be set before CollectFromDocument or BuildFragments runs, because the owner test,
        /// the index attributes and the owner values written on every child object all use this
        /// fragment and its ObjectId. BuildFragments and RebuildFragments assign a newly inserted
        /// fragment here.
        /// </summary>
        public TFlex.Model.Model3D.Fragment3D MainFragment
        {
            get { return mainFragment; }
            set { mainFragment = value; }
        }
        public global::App.Utilities.Sequence Placement
        {
            get { return placement; }
            set { placement = value; }
        }
        public string SourceName
        {
            get { return sourceName; }
            set { sourceName = value; }
        }
        /// <summary>
        /// Readonly and initialised to true, so SetFragmentFolder always takes the branch that
        /// writes the given or default folder path.
        /// </summary>
        private readonly bool saveToAssemblyFolder = true;
        /// <summary>
        /// The set the caller receives and DeleteOperations removes in one call. It is filled from
        /// a build result by GetOrBuildOperations or RebuildOperations, or from the document by
        /// CollectFromDocument.
        /// </summary>
        private System.Collections.Generic.List<TFlex.Model.Model3D.Operation> operations = new System.Collections.Generic.List<TFlex.Model.Model3D.Operation>();
        /// <summary>
        /// The final body of each segment after cutting and profile subtraction, in
        /// primary-then-secondary order. AddToGroups puts these into the operation group, and
        /// ClearFragments empties the list without deleting anything, because each entry is also
        /// held in the segment, cut or boolean lists.
        /// </summary>
        private System.Collections.Generic.List<TFlex.Model.Model3D.Operation> resultOperations = new System.Collections.Generic.List<TFlex.Model.Model3D.Operation>();
        /// <summary>
        /// Extrusion tools created by SubtractProfiles. Entries are appended across calls and
        /// renumbered from 0 in the extrusion index attributes each time.
        /// </summary>
        private System.Collections.Generic.List<TFlex.Model.Model3D.Extrusion> extrusions = new System.Collections.Generic.List<TFlex.Model.Model3D.Extrusion>();
        /// <summary>
        /// Difference operations created by SubtractProfiles. ClearFragments deletes them first
        /// because they use the extrusions and segments as operands.
        /// </summary>
        private System.Collections.Generic.List<TFlex.Model.Model3D.BooleanOperation> booleanOperations = new System.Collections.Generic.List<TFlex.Model.Model3D.BooleanOperation>();
        /// <summary>
        /// Every segment fragment of both sides in creation order. BuildResultOperations pairs it
        /// by index with the cut results, and ClearFragments deletes it last.
        /// </summary>
        private System.Collections.Generic.List<TFlex.Model.Model3D.Operation> segmentOperations = new System.Collections.Generic.List<TFlex.Model.Model3D.Operation>();
        private System.Collections.Generic.List<TFlex.Model.Model3D.Fragment3D> primaryFragments = new System.Collections.Generic.List<TFlex.Model.Model3D.Fragment3D>();
        private System.Collections.Generic.List<TFlex.Model.Model3D.Fragment3D> secondaryFragments = new System.Collections.Generic.List<TFlex.Model.Model3D.Fragment3D>();
        /// <summary>
        /// Cuts made at the start and end workplanes. CutAtWorkplanes replaces this list on each
        /// call, so it holds only the cuts of the latest build.
        /// </summary>
        private System.Collections.Generic.List<TFlex.Model.Model3D.CutOperation> cutOperations = new System.Collections.Generic.List<TFlex.Model.Model3D.CutOperation>();
        /// <summary>
        /// Child fragments inserted into the steps, in the order the ChildIndexFormat attributes
        /// number them.
        /// </summary>
        private System.Collections.Generic.List<TFlex.Model.Model3D.Fragment3D> childFragments = new System.Collections.Generic.List<TFlex.Model.Model3D.Fragment3D>();
        /// <summary>
        /// Step fragments in the order the StepIndexFormat attributes number them.
        /// InsertStepFragments replaces this list before every insertion.
        /// </summary>
        private System.Collections.Generic.List<TFlex.Model.Model3D.Fragment3D> stepFragments = new System.Collections.Generic.List<TFlex.Model.Model3D.Fragment3D>();
        /// <summary>
        /// Copied from the latest BuildFragments or RebuildFragments call. FindNodes reads this
        /// field, not a parameter, so it must be set before BuildSegments runs.
        /// </summary>
        private bool endAttached;
        private readonly StaircaseFavoriteState context;
        /// <summary>
        /// This and the next three fields are passed as the kind of each NamedParameter: the first
        /// three for the child parameters in InsertChildFragments, the last for the step parameters
        /// in InsertStepFragments.
        /// </summary>
        private readonly string boundParameterKind = global::Stairs.Resources.StringTable.LazyString326();
        private readonly string linkedParameterKind = global::Stairs.Resources.StringTable.LazyString326();
        private readonly string linkedExtraParameterKind = global::Stairs.Resources.StringTable.LazyString370();
        private readonly string stepParameterKind = global::Stairs.Resources.StringTable.LazyString572();
        private readonly int level;
        private TFlex.Model.Model3D.Fragment3D mainFragment;
        private global::App.Utilities.Sequence placement;
        private string sourceName;
        private D.ModelContext modelContext;
        /// <summary>
        /// Only stores its arguments. MainFragment stays null until a caller sets it or a build
        /// inserts one, so until then BuildFragments returns an empty list.
        /// </summary>
        public FragmentBuilder(StaircaseFavoriteState state, D.ModelContext modelContext, int level = 0)
        {
            this.modelContext = modelContext;
            context = state;
            this.level = level;
        }
        /// <summary>
        /// Rebuilds the tracking lists of an existing flight from the document. It needs
        /// MainFragment to be set first. It appends to the current lists without clearing them, so
        /// on a fresh builder the lists end up holding only what the document records. After this
        /// call, HasOperations reports whether anything was found, which steers the next Get or
        /// Rebuild call.
        /// </summary>
        public void CollectFromDocument(TFlex.Model.Document document)
        {
            // The Where filter keeps only objects whose owner attribute parses to MainFragment's
            // id. Every cut, extrusion and boolean operation the builder creates gets that
            // attribute, so all of them are found by this scan.
            foreach (TFlex.Model.ModelObject modelObject in System.Linq.Enumerable.Where<TFlex.Model.ModelObject>((System.Collections.Generic.IEnumerable<TFlex.Model.ModelObject>)document.GetObjects(), new System.Func<TFlex.Model.ModelObject, bool>(this.BelongsToMainFragment)))
            {
                // The three type checks are separate ifs, not an else chain, so an object that is
                // more than one of these kinds is added to each matching list. Owned fragments
                // match none of them and are picked up through the index attributes below.
                if (modelObject is TFlex.Model.Model3D.Operation)
                {
                    TFlex.Model.Model3D.Operation operation = (TFlex.Model.Model3D.Operation)modelObject;
                    if (operation is TFlex.Model.Model3D.Extrusion)
                    {
                        extrusions.Add((TFlex.Model.Model3D.Extrusion)operation);
                    }
                    if (operation is TFlex.Model.Model3D.CutOperation)
                    {
                        cutOperations.Add((TFlex.Model.Model3D.CutOperation)operation);
                    }
                    if (operation is TFlex.Model.Model3D.BooleanOperation)
                    {
                        booleanOperations.Add((TFlex.Model.Model3D.BooleanOperation)operation);
                    }
                }
            }
            // These four patterns are built from the same index formats that write the attributes.
            // Changing a format without keeping its placeholder replaceable would stop recovery of
            // existing flights.
            System.Text.RegularExpressions.Regex childPattern = new System.Text.RegularExpressions.Regex(ChildIndexFormat.Replace(global::Stairs.Resources.StringTable.LazyString125(), global::Stairs.Resources.StringTable.LazyString126()));
            System.Text.RegularExpressions.Regex secondaryPattern = new System.Text.RegularExpressions.Regex(SegmentIndexFormatB.Replace(global::Stairs.Resources.StringTable.LazyString125(), global::Stairs.Resources.StringTable.LazyString126()));
            System.Text.RegularExpressions.Regex primaryPattern = new System.Text.RegularExpressions.Regex(SegmentIndexFormatA.Replace(global::Stairs.Resources.StringTable.LazyString125(), global::Stairs.Resources.StringTable.LazyString126()));
            System.Text.RegularExpressions.Regex stepPattern = new System.Text.RegularExpressions.Regex(StepIndexFormat.Replace(global::Stairs.Resources.StringTable.LazyString125(), global::Stairs.Resources.StringTable.LazyString126()));
            // Only the main fragment's own attributes are scanned. Cut, extrusion, boolean and
            // result index attributes are not matched here: cuts, extrusions and booleans are
            // already found by the owner scan above, and resultOperations is left as it was.
            foreach (TFlex.Model.ModelAttribute attribute in ((TFlex.Model.ModelObject)this.MainFragment).GetAttributes())
            {
                if (childPattern.IsMatch(attribute.Name))
                {
                    // The attribute value holds an ObjectId string written by this class. If the
                    // object was removed from the document, the lookup result is added to the list
                    // as it is.
                    TFlex.Model.ObjectId childId = TFlex.Model.ObjectId.Parse(attribute.Value.ToString());
                    TFlex.Model.ModelObject child = document.GetObjectById(childId);
                    childFragments.Add(child as TFlex.Model.Model3D.Fragment3D);
                }
                if (secondaryPattern.IsMatch(attribute.Name))
                {
                    TFlex.Model.ObjectId secondaryId = TFlex.Model.ObjectId.Parse(attribute.Value.ToString());
                    TFlex.Model.Model3D.Fragment3D secondary = document.GetObjectById(secondaryId) as TFlex.Model.Model3D.Fragment3D;
                    secondaryFragments.Add(secondary);
                    // Both stringer sides feed segmentOperations, so a rebuild deletes every
                    // segment regardless of side.
                    segmentOperations.Add(secondary);
                }
                if (primaryPattern.IsMatch(attribute.Name))
                {
                    TFlex.Model.ObjectId primaryId = TFlex.Model.ObjectId.Parse(attribute.Value.ToString());
                    TFlex.Model.Model3D.Fragment3D primary = document.GetObjectById(primaryId) as TFlex.Model.Model3D.Fragment3D;
                    primaryFragments.Add(primary);
                    segmentOperations.Add(primary);
                }
                if (stepPattern.IsMatch(attribute.Name))
                {
                    TFlex.Model.ObjectId stepId = TFlex.Model.ObjectId.Parse(attribute.Value.ToString());
                    TFlex.Model.Model3D.Fragment3D step = document.GetObjectById(stepId) as TFlex.Model.Model3D.Fragment3D;
                    stepFragments.Add(step);
                }
            }
            // The concatenation order is segments, child fragments, extrusions, boolean
            // operations, cut operations, then steps. DeleteOperations removes this list in one
            // call, so every object collected above must end up here or it survives a delete.
            operations.AddRange(System.Linq.Enumerable.Concat<TFlex.Model.Model3D.Operation>(System.Linq.Enumerable.Concat<TFlex.Model.Model3D.Operation>(System.Linq.Enumerable.Concat<TFlex.Model.Model3D.Operation>(System.Linq.Enumerable.Concat<TFlex.Model.Model3D.Operation>(System.Linq.Enumerable.Concat<TFlex.Model.Model3D.Operation>(segmentOperations, childFragments), extrusions), booleanOperations), cutOperations), stepFragments));
        }
        /// <summary>
        /// The rebuild path, used by RebuildOperations on a flight that already has a main
        /// fragment. It deletes the tracked objects and the fragment, inserts a new fragment at the
        /// given LCS and runs the same build steps as RebuildFragments. Unlike that method, it
        /// calls ApplyChanges(true) without checking ResourceKeys. The returned list is what the
        /// caller stores as operations.
        /// </summary>
        public System.Collections.Generic.List<TFlex.Model.Model3D.Operation> BuildFragments(TFlex.Model.Model3D.LCS lcs, TFlex.Model.Document document, bool startAttached, bool endAttached, double firstOffset, double secondOffset, global::App.Utilities.Step step)
        {
            // Stored first because BuildSegments reaches FindNodes, which reads the field to pick
            // the node sequence.
            this.endAttached = endAttached;
            // A rebuild happens only on an existing main fragment. Old objects are cleared first,
            // then the fragment is deleted and inserted again, and the attribute indices are
            // rewritten from 0.
            if (this.MainFragment != null)
            {
                // ClearFragments deletes only what the lists hold, so objects that were never
                // collected or built by this instance survive the rebuild.
                this.ClearFragments(this.MainFragment, document);
                // Read before the delete, because the attribute is no longer reachable once the
                // old fragment is removed from the document.
                string identity = this.MainFragment.GetAttributes().GetTextAttribute(IdentityAttribute);
                document.DeleteObjects(new TFlex.Model.ObjectArray(this.MainFragment), new TFlex.Model.DeleteOptions(true));
                string fragmentPath = global::App.Utilities.ResourceKeys.TertiaryTitleSuffix;
                this.MainFragment = new TFlex.Model.Model3D.Fragment3D(fragmentPath, document);
                global::a.FragmentAttributes.A(this.MainFragment);
                // The new fragment keeps the identity attribute of the one it replaces.
                if (!string.IsNullOrEmpty(identity))
                {
                    this.MainFragment.GetAttributes().SetTextAttribute(IdentityAttribute, identity);
                }
                // Steps 3, 4 and 6 select the second LCS name and every other step selects the
                // first. The new fragment is fixed to the given LCS under that name.
                string lcsName = GetFragmentLcsName(step);
                this.MainFragment.FixByFragmentLCS(lcsName, lcs);
                this.MainFragment.IncludeInNewBom = TFlex.Model.Model3D.IncludeInBom.AlwaysInclude;
                this.SetFragmentParameters(this.MainFragment, startAttached, endAttached, firstOffset, secondOffset);
                // The parameters must be written and the links refreshed before segments are
                // built, because node positions come from the regenerated fragment.
                document.FileLinks.RefreshNonActual();
                this.MainFragment.Regenerate(true);
                document.ApplyChanges(true);
                // BuildSegments must run before InsertStepFragments, because InsertChildFragments
                // calls UpdateConnectors, and that reads the secondary and primary segment lists
                // that BuildSegments fills.
                this.BuildSegments(this.MainFragment, document);
                // The step count is the StepsNumber parameter converted to an int. The returned
                // pair holds the fixed profiles in Item1 and the alternate fixed profiles in
                // Item2, and both feed BuildResultOperations.
                System.ValueTuple<System.Collections.Generic.List<TFlex.Model.Model3D.Profile>, System.Collections.Generic.List<TFlex.Model.Model3D.Profile>> profiles = this.InsertStepFragments(this.MainFragment, global::App.Controls.ParameterExtensions.GetIntValue(this.Context.StepsNumber()));
                document.ApplyChanges(true);
                // segmentOperations is the list that BuildSegments just filled. If BuildSegments
                // returned early, it is still the list that ClearFragments emptied, and no result
                // operations are produced.
                System.Collections.Generic.List<TFlex.Model.Model3D.Operation> results = this.BuildResultOperations(this.MainFragment, document, segmentOperations, profiles.Item1, profiles.Item2, startAttached, endAttached);
                resultOperations = results;
                document.ApplyChanges(true);
                global::a.FragmentAttributes.A(this.MainFragment, false, true);
                this.MainFragment.Regenerate(true);
                // The returned list holds the main fragment, the steps, the final result bodies
                // and the children. Intermediate segments, cuts and extrusion tools are not in it,
                // so once RebuildOperations stores it, DeleteOperations reaches them only as far
                // as they are the final body of a chain.
                return this.CollectOperations(this.MainFragment, stepFragments, resultOperations, childFragments);
            }
            // With no main fragment there is nothing to rebuild. All lists and the document are
            // left unchanged.
            return new System.Collections.Generic.List<TFlex.Model.Model3D.Operation>();
        }
        /// <summary>
        /// Deletes every tracked object and empties every list. It then strips the index attributes
        /// from the given fragment and regenerates the whole document, so the later delete and
        /// re-insert of the main fragment start from a document without the old objects.
        /// </summary>
        private void ClearFragments(TFlex.Model.Model3D.Fragment3D fragment, TFlex.Model.Document document)
        {
            // Boolean results are deleted before their extrusion tools and cuts, and segments
            // last, so each owner goes before the operands it uses.
            document.DeleteObjects(new TFlex.Model.ObjectArray(booleanOperations), new TFlex.Model.DeleteOptions(true));
            booleanOperations.Clear();
            document.DeleteObjects(new TFlex.Model.ObjectArray(extrusions), new TFlex.Model.DeleteOptions(true));
            extrusions.Clear();
            document.DeleteObjects(new TFlex.Model.ObjectArray(cutOperations), new TFlex.Model.DeleteOptions(true));
            cutOperations.Clear();
            document.DeleteObjects(new TFlex.Model.ObjectArray(childFragments), new TFlex.Model.DeleteOptions(true));
            childFragments.Clear();
            document.DeleteObjects(new TFlex.Model.ObjectArray(stepFragments), new TFlex.Model.DeleteOptions(true));
            stepFragments.Clear();
            document.DeleteObjects(new TFlex.Model.ObjectArray(segmentOperations), new TFlex.Model.DeleteOptions(true));
            segmentOperations.Clear();
            // These three lists are emptied without a delete call, because their entries are also
            // held in segmentOperations, cutOperations or booleanOperations, which were deleted
            // above.
            secondaryFragments.Clear();
            primaryFragments.Clear();
            resultOperations.Clear();
            // Index attributes are removed so that stale ids from a larger earlier build do not
            // survive a smaller rebuild.
            RemoveIndexAttributes(fragment);
            document.ApplyChanges(true);
            document.FileLinks.RefreshNonActual();
            // A full regeneration, unlike the single-fragment regenerations elsewhere, so every
            // dependent object updates after the deletions before the caller goes on.
            document.Regenerate(new TFlex.Model.RegenerateOptions
            {
                Full = true
            });
        }
        /// <summary>
        /// Removes the child, segment and step index attributes and the two excluded names from a
        /// fragment. The extrusion, boolean, cut and result index attributes are not matched here
        /// and stay on the fragment.
        /// </summary>
        private static void RemoveIndexAttributes(TFlex.Model.Model3D.Fragment3D fragment)
        {
            System.Text.RegularExpressions.Regex childPattern = new System.Text.RegularExpressions.Regex(ChildIndexFormat.Replace(global::Stairs.Resources.StringTable.LazyString125(), global::Stairs.Resources.StringTable.LazyString126()));
            System.Text.RegularExpressions.Regex secondaryPattern = new System.Text.RegularExpressions.Regex(SegmentIndexFormatB.Replace(global::Stairs.Resources.StringTable.LazyString125(), global::Stairs.Resources.StringTable.LazyString126()));
            System.Text.RegularExpressions.Regex primaryPattern = new System.Text.RegularExpressions.Regex(SegmentIndexFormatA.Replace(global::Stairs.Resources.StringTable.LazyString125(), global::Stairs.Resources.StringTable.LazyString126()));
            System.Text.RegularExpressions.Regex stepPattern = new System.Text.RegularExpressions.Regex(StepIndexFormat.Replace(global::Stairs.Resources.StringTable.LazyString125(), global::Stairs.Resources.StringTable.LazyString126()));
            TFlex.Model.Attributes attributes = fragment.GetAttributes();
            System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
            foreach (TFlex.Model.ModelAttribute attribute in attributes)
            {
                if (childPattern.IsMatch(attribute.Name))
                {
                    names.Add(attribute.Name);
                }
                if (secondaryPattern.IsMatch(attribute.Name))
                {
                    names.Add(attribute.Name);
                }
                if (primaryPattern.IsMatch(attribute.Name))
                {
                    names.Add(attribute.Name);
                }
                if (stepPattern.IsMatch(attribute.Name))
                {
                    names.Add(attribute.Name);
                }
                // The two excluded names are removed by exact name rather than by pattern.
                if (attribute.Name == ExcludedNameA)
                {
                    names.Add(attribute.Name);
                }
                if (attribute.Name == ExcludedNameB)
                {
                    names.Add(attribute.Name);
                }
            }
            // Names are collected first and deleted afterwards, so the attribute collection is not
            // changed while it is being iterated.
            foreach (string name in names)
            {
                attributes.DeleteAttribute(name);
            }
        }
        /// <summary>
        /// The first-build path used by GetOrBuildOperations. It always inserts a new main
        /// fragment, tags it with IdentityAttribute, writes the parameters, then builds segments,
        /// steps, children, cuts and subtractions in the same order as BuildFragments. It does not
        /// call ClearFragments, so objects still listed from an earlier build are not deleted here.
        /// </summary>
        public System.Collections.Generic.List<TFlex.Model.Model3D.Operation> RebuildFragments(TFlex.Model.Model3D.LCS lcs, TFlex.Model.Document document, bool startAttached, bool endAttached, double firstOffset, double secondOffset, global::App.Utilities.Step step)
        {
            this.endAttached = endAttached;
            if (lcs != null)
            {
                string fragmentPath = global::App.Utilities.ResourceKeys.TertiaryTitleSuffix;
                this.MainFragment = new TFlex.Model.Model3D.Fragment3D(fragmentPath, document);
                if (this.MainFragment != null)
                {
                    global::a.FragmentAttributes.A(this.MainFragment);
                    // The identity attribute marks the fragment as one of these flights.
                    this.MainFragment.GetAttributes().SetTextAttribute(IdentityAttribute, IdentityGuid.ToString(global::Stairs.Resources.StringTable.LazyString333()));
                    string lcsName = GetFragmentLcsName(step);
                    this.MainFragment.FixByFragmentLCS(lcsName, lcs);
                    this.MainFragment.IncludeInNewBom = TFlex.Model.Model3D.IncludeInBom.AlwaysInclude;
                    // The fragment is regenerated once after being fixed to the LCS and again
                    // after the parameters are written, so the node positions read by
                    // BuildSegments reflect the new values.
                    this.MainFragment.Regenerate(true);
                    this.SetFragmentParameters(this.MainFragment, startAttached, endAttached, firstOffset, secondOffset);
                    this.MainFragment.Regenerate(true);
                    // ApplyChanges runs only when IsPrimaryEnabled is set, and the
                    // IsSecondaryEnabled flag is passed through.
                    if (global::App.Utilities.ResourceKeys.IsPrimaryEnabled)
                    {
                        document.ApplyChanges(global::App.Utilities.ResourceKeys.IsSecondaryEnabled);
                    }
                    this.BuildSegments(this.MainFragment, document);
                    System.ValueTuple<System.Collections.Generic.List<TFlex.Model.Model3D.Profile>, System.Collections.Generic.List<TFlex.Model.Model3D.Profile>> profiles = this.InsertStepFragments(this.MainFragment, global::App.Controls.ParameterExtensions.GetIntValue(this.Context.StepsNumber()));
                    if (global::App.Utilities.ResourceKeys.IsPrimaryEnabled)
                    {
                        document.ApplyChanges(global::App.Utilities.ResourceKeys.IsSecondaryEnabled);
                    }
                    System.Collections.Generic.List<TFlex.Model.Model3D.Operation> results = this.BuildResultOperations(this.MainFragment, document, segmentOperations, profiles.Item1, profiles.Item2, startAttached, endAttached);
                    resultOperations = results;
                    if (global::App.Utilities.ResourceKeys.IsPrimaryEnabled)
                    {
                        document.ApplyChanges(global::App.Utilities.ResourceKeys.IsSecondaryEnabled);
                    }
                    if (global::App.Utilities.ResourceKeys.IsPrimaryEnabled)
                    {
                        document.ApplyChanges(global::App.Utilities.ResourceKeys.IsSecondaryEnabled);
                    }
                    global::a.FragmentAttributes.A(this.MainFragment, false, true);
                    this.MainFragment.Regenerate(true);
                }
            }
            // This runs even when lcs is null, and then MainFragment may be a stale or null value.
            return this.CollectOperations(this.MainFragment, stepFragments, resultOperations, childFragments);
        }
        /// <summary>
        /// The order of the result is the main fragment first, then steps, final results and
        /// children. The main fragment is added even when it is null, while null or empty lists are
        /// skipped.
        /// </summary>
        private System.Collections.Generic.List<TFlex.Model.Model3D.Operation> CollectOperations(TFlex.Model.Model3D.Fragment3D fragment, System.Collections.Generic.List<TFlex.Model.Model3D.Fragment3D> steps, System.Collections.Generic.List<TFlex.Model.Model3D.Operation> results, System.Collections.Generic.List<TFlex.Model.Model3D.Fragment3D> children)
        {
            System.Collections.Generic.List<TFlex.Model.Model3D.Operation> collected = new System.Collections.Generic.List<TFlex.Model.Model3D.Operation>();
            collected.Add(fragment);
            if (steps != null && steps.Count > 0)
            {
                collected.AddRange(System.Linq.Enumerable.Select<TFlex.Model.Model3D.Fragment3D, TFlex.Model.Model3D.Operation>(steps, item => item));
            }
            if (results != null && results.Count > 0)
            {
                collected.AddRange(results);
            }
            if (children != null && children.Count > 0)
            {
                collected.AddRange(System.Linq.Enumerable.Select<TFlex.Model.Model3D.Fragment3D, TFlex.Model.Model3D.Operation>(children, item => item));
            }
            global::a.FragmentAttributes.A(collected);
            return collected;
        }
        /// <summary>
        /// Steps 1, 2 and 5 use one LCS name, while 3, 4 and 6 use the other. Any other value falls
        /// back to the first.
        /// </summary>
        private static string GetFragmentLcsName(global::App.Utilities.Step step)
        {
            string lcsName = global::Stairs.Resources.StringTable.LazyString137();
            switch (step)
            {
                case global::App.Utilities.Step.Step1:
                    lcsName = global::Stairs.Resources.StringTable.LazyString137();
                    break;
                case global::App.Utilities.Step.Step2:
                    lcsName = global::Stairs.Resources.StringTable.LazyString137();
                    break;
                case global::App.Utilities.Step.Step5:
                    lcsName = global::Stairs.Resources.StringTable.LazyString137();
                    break;
                case global::App.Utilities.Step.Step3:
                    lcsName = global::Stairs.Resources.StringTable.LazyString138();
                    break;
                case global::App.Utilities.Step.Step4:
                    lcsName = global::Stairs.Resources.StringTable.LazyString138();
                    break;
                case global::App.Utilities.Step.Step6:
                    lcsName = global::Stairs.Resources.StringTable.LazyString138();
                    break;
            }
            return lcsName;
        }
        /// <summary>
        /// Inserts one step fragment per step into the main fragment, records each one with an
        /// owner attribute and a StepIndexFormat attribute, inserts the child fragments and returns
        /// the fixed-binding profiles found in the steps. The call on the insertion line receives
        /// stepFragments, and the loop after it reads the steps back from that same list.
        /// </summary>
        private System.ValueTuple<System.Collections.Generic.List<TFlex.Model.Model3D.Profile>, System.Collections.Generic.List<TFlex.Model.Model3D.Profile>> InsertStepFragments(TFlex.Model.Model3D.Fragment3D fragment, int stepsCount)
        {
            System.Collections.Generic.List<a.NamedParameter> parameters = new System.Collections.Generic.List<a.NamedParameter>();
            // The list is replaced rather than cleared, so step fragments from an earlier build
            // stop being tracked here whether or not they were deleted.
            stepFragments = new System.Collections.Generic.List<TFlex.Model.Model3D.Fragment3D>();
            // A zero or negative step count inserts nothing. Child fragments are then not inserted
            // either, because InsertChildFragments is skipped.
            if (stepsCount <= 0)
            {
                return new System.ValueTuple<System.Collections.Generic.List<TFlex.Model.Model3D.Profile>, System.Collections.Generic.List<TFlex.Model.Model3D.Profile>>(new System.Collections.Generic.List<TFlex.Model.Model3D.Profile>(), new System.Collections.Generic.List<TFlex.Model.Model3D.Profile>());
            }
            // Several steps use generated parameters plus two extra ones, while a single step uses
            // one parameter.
            if (stepsCount > 1)
            {
                // With the Positive sign the generated names plus the two extra ones give one
                // parameter per step. Count 5 gives indices 1, 2 and 3 plus two extras, 5 in all,
                // and count 2 gives no generated names plus two extras, 2 in all. Count 1 takes
                // the single-parameter branch, so the number of parameters equals stepsCount for
                // any count of 1 or more.
                parameters.AddRange(BuildStepParameters(global::Stairs.Resources.StringTable.LazyString573(), global::App.Utilities.ResourceKeys.TertiaryDescriptionSuffix, stepParameterKind, stepsCount, global::App.Utilities.Sign.Positive));
                parameters.Add(new a.NamedParameter(global::Stairs.Resources.StringTable.LazyString574(), global::App.Utilities.ResourceKeys.TertiaryDescriptionSuffix, stepParameterKind));
                parameters.Add(new a.NamedParameter(global::Stairs.Resources.StringTable.LazyString575(), global::App.Utilities.ResourceKeys.TertiaryDescriptionSuffix, stepParameterKind));
            }
            else
            {
                parameters.Add(new a.NamedParameter(global::Stairs.Resources.StringTable.LazyString576(), global::App.Utilities.ResourceKeys.TertiaryDescriptionSuffix, stepParameterKind));
            }
            global::a.FragmentAttributes.A(fragment, parameters, true, stepFragments, null, global::Stairs.Resources.StringTable.LazyString53(), false, true, true, false, null, true);
            for (int i = 0; i < stepFragments.Count; i++)
            {
                TFlex.Model.Model3D.Fragment3D stepFragment = stepFragments[i];
                stepFragment.Regenerate(true);
                global::a.FragmentAttributes.A(stepFragment, false, true);
                // The owner attribute makes BelongsToMainFragment accept the step. The step itself
                // is found again through the index attribute written next.
                stepFragment.GetAttributes().SetTextAttribute(OwnerAttribute, MainFragment.ObjectId.ToString());
                // The step index attribute is what CollectFromDocument reads back, so its position
                // in the list becomes the attribute index.
                this.MainFragment.GetAttributes().SetTextAttribute(string.Format(StepIndexFormat, i), stepFragment.ObjectId.ToString());
            }
            // Runs after every step has been inserted and indexed, because the children are
            // inserted into each step in stepFragments.
            this.InsertChildFragments(fragment);
            parameters.Clear();
            // Reads the new stepFragments list, so only profiles of the steps just inserted are
            // considered.
            return this.CollectCutProfiles();
        }
        /// <summary>
        /// Produces the names prefix + index + suffix. For signs other than Zero and Positive,
        /// suffix and lastSuffix keep their initial text and start stays 0. With Zero and count 1
        /// the list is empty, because neither condition holds.
        /// </summary>
        private static System.Collections.Generic.List<a.NamedParameter> BuildStepParameters(string prefix, string path, string kind, int count, global::App.Utilities.Sign sign)
        {
            System.Collections.Generic.List<a.NamedParameter> parameters = new System.Collections.Generic.List<a.NamedParameter>();
            string suffix = global::Stairs.Resources.StringTable.LazyString53();
            string lastSuffix = global::Stairs.Resources.StringTable.LazyString53();
            int start = 0;
            switch (sign)
            {
                case global::App.Utilities.Sign.Zero:
                    suffix = global::Stairs.Resources.StringTable.LazyString227();
                    lastSuffix = global::Stairs.Resources.StringTable.LazyString577();
                    start = 0;
                    break;
                case global::App.Utilities.Sign.Positive:
                    suffix = global::Stairs.Resources.StringTable.LazyString578();
                    start = 1;
                    break;
            }
            // With the Positive sign, start is 1 and indices 1 to count-2 are produced. For count
            // 5 that gives 1, 2 and 3, and the two extra step parameters complete the set. With
            // Zero, count 4 gives 0 and 1 plus the last-suffix entry.
            if (count + start > 2)
            {
                // When the guard passes, the loop yields count - 2 entries and start only shifts
                // the first index. With Positive and count 2 the guard passes (2 + 1 > 2), but the
                // loop runs from 1 to below 1, so nothing is added.
                for (int index = start; index < count - 2 + start; index++)
                {
                    parameters.Add(new a.NamedParameter(prefix + index + suffix, path, kind));
                }
            }
            if (sign == global::App.Utilities.Sign.Zero && count > 1)
            {
                parameters.Add(new a.NamedParameter(prefix + lastSuffix, path, kind));
            }
            return parameters;
        }
        /// <summary>
        /// Builds one parameter list from the side and binding flags, inserts the same parameter
        /// set into every step and records each resulting child on the main fragment. If no flag is
        /// set, the list is empty and each step insertion receives no parameters.
        /// </summary>
        private void InsertChildFragments(TFlex.Model.Model3D.Fragment3D fragment)
        {
            System.Collections.Generic.List<a.NamedParameter> parameters = new System.Collections.Generic.List<a.NamedParameter>();
            // Binding children are added per side only when that side exists. The parameter list
            // is shared by every step.
            if (this.Context.StairsContext().A())
            {
                if (this.Context.IsStepBindingBound())
                {
                    parameters.Add(new a.NamedParameter(global::Stairs.Resources.StringTable.LazyString579(), global::a.AxisLabels.M() + BoundPartSuffix, boundParameterKind));
                }
                if (this.Context.IsStepBindingLinked())
                {
                    parameters.Add(new a.NamedParameter(global::Stairs.Resources.StringTable.LazyString580(), global::a.AxisLabels.G() + LinkedPartSuffix, linkedParameterKind));
                    parameters.Add(new a.NamedParameter(global::Stairs.Resources.StringTable.LazyString581(), global::a.AxisLabels.H() + LinkedExtraPartSuffix, linkedExtraParameterKind));
                }
            }
            if (this.Context.StairsContext().a())
            {
                if (this.Context.IsStepBindingBoundAlt())
                {
                    parameters.Add(new a.NamedParameter(global::Stairs.Resources.StringTable.LazyString582(), global::a.AxisLabels.M() + BoundPartSuffix, boundParameterKind));
                }
                if (this.Context.IsStepBindingLinkedAlt())
                {
                    parameters.Add(new a.NamedParameter(global::Stairs.Resources.StringTable.LazyString583(), global::a.AxisLabels.G() + LinkedPartSuffix, linkedParameterKind));
                    parameters.Add(new a.NamedParameter(global::Stairs.Resources.StringTable.LazyString584(), global::a.AxisLabels.H() + LinkedExtraPartSuffix, linkedExtraParameterKind));
                }
            }
            // One list collects the children of all steps, so the ChildIndexFormat indices run
            // across steps in collection order instead of restarting at 0 for each step.
            System.Collections.Generic.List<TFlex.Model.Model3D.Fragment3D> children = new System.Collections.Generic.List<TFlex.Model.Model3D.Fragment3D>();
            foreach (TFlex.Model.Model3D.Fragment3D stepFragment in stepFragments)
            {
                global::a.FragmentAttributes.A(stepFragment, parameters, true, children, null, global::Stairs.Resources.StringTable.LazyString53(), false, false, true, false, null, true);
            }
            for (int i = 0; i < children.Count; i++)
            {
                children[i].GetAttributes().SetTextAttribute(OwnerAttribute, MainFragment.ObjectId.ToString());
                this.MainFragment.GetAttributes().SetTextAttribute(string.Format(ChildIndexFormat, i.ToString()), children[i].ObjectId.ToString());
            }
            // The connectors must be updated before childFragments is replaced, and they read the
            // new children list.
            this.UpdateConnectors(fragment, children, stepFragments, this.Context.StairsContext().A(), this.Context.StairsContext().a(), this.Context.IsStepBindingBound(), this.Context.IsStepBindingBoundAlt(), this.Context.IsStepBindingLinked(), this.Context.IsStepBindingLinkedAlt());
            childFragments = children;
        }
        /// <summary>
        /// Returns the reference profiles of the steps whose original names contain the text for
        /// the fixed binding or the alternate fixed binding. When neither fixed flag is set, both
        /// lists come back empty, and BuildResultOperations then skips subtraction on both sides.
        /// </summary>
        private System.ValueTuple<System.Collections.Generic.List<TFlex.Model.Model3D.Profile>, System.Collections.Generic.List<TFlex.Model.Model3D.Profile>> CollectCutProfiles()
        {
            if (stepFragments == null)
            {
                return new System.ValueTuple<System.Collections.Generic.List<TFlex.Model.Model3D.Profile>, System.Collections.Generic.List<TFlex.Model.Model3D.Profile>>(new System.Collections.Generic.List<TFlex.Model.Model3D.Profile>(), new System.Collections.Generic.List<TFlex.Model.Model3D.Profile>());
            }
            System.Collections.Generic.List<TFlex.Model.Model3D.Profile> fixedProfiles = new System.Collections.Generic.List<TFlex.Model.Model3D.Profile>();
            System.Collections.Generic.List<TFlex.Model.Model3D.Profile> fixedAltProfiles = new System.Collections.Generic.List<TFlex.Model.Model3D.Profile>();
            for (int i = 0; i < stepFragments.Count; i++)
            {
                foreach (object reference in stepFragments[i].Reference)
                {
                    if (reference is TFlex.Model.Model3D.ReferenceProfile)
                    {
                        TFlex.Model.Model3D.ReferenceProfile profile = (TFlex.Model.Model3D.ReferenceProfile)reference;
                        // Matching uses a substring test of the original profile name, and a
                        // profile may land in both lists.
                        if (this.Context.IsStepBindingFixed() && profile.OriginalName.Contains(global::Stairs.Resources.StringTable.LazyString585()))
                        {
                            fixedProfiles.Add(profile);
                        }
                        if (this.Context.IsStepBindingFixedAlt() && profile.OriginalName.Contains(global::Stairs.Resources.StringTable.LazyString586()))
                        {
                            fixedAltProfiles.Add(profile);
                        }
                    }
                }
            }
            return new System.ValueTuple<System.Collections.Generic.List<TFlex.Model.Model3D.Profile>, System.Collections.Generic.List<TFlex.Model.Model3D.Profile>>(fixedProfiles, fixedAltProfiles);
        }
        /// <summary>
        /// Sets where the main fragment's file is saved. Before a build has inserted a main
        /// fragment, it changes nothing.
        /// </summary>
        public void SetFragmentFolder(string folder)
        {
            string path = folder;
            // An empty folder falls back to a default path. The folder is applied only when saving
            // to the assembly folder.
            if (string.IsNullOrEmpty(folder))
            {
                path = global::E.ErrorMessages.gy();
            }
            if (this.MainFragment != null)
            {
                this.MainFragment.SaveFragmentToAssemblyFolder = saveToAssemblyFolder;
                this.MainFragment.FragmentFileFolder = saveToAssemblyFolder ? path : global::Stairs.Resources.StringTable.LazyString53();
            }
        }
        /// <summary>
        /// Places the builder's objects into the four scene groups. Segments, cuts and extrusion
        /// tools are not added on their own; each of them appears only if it is the final result
        /// body of a segment.
        /// </summary>
        public void AddToGroups(TFlex.Model.Model3D.Model3DObjectGroup mainGroup, TFlex.Model.Model3D.Model3DObjectGroup childGroup, TFlex.Model.Model3D.Model3DObjectGroup operationGroup, TFlex.Model.Model3D.Model3DObjectGroup stepGroup)
        {
            // Any missing group aborts the whole call, and nothing is added.
            if (mainGroup == null || childGroup == null || operationGroup == null || stepGroup == null)
            {
                return;
            }
            if (this.MainFragment != null)
            {
                mainGroup.Add(this.MainFragment);
            }
            if (stepFragments != null)
            {
                for (int i = 0; i < stepFragments.Count; i++)
                {
                    TFlex.Model.Model3D.Fragment3D stepFragment = stepFragments[i];
                    stepGroup.Add(stepFragment);
                }
            }
            if (childFragments != null)
            {
                for (int i = 0; i < childFragments.Count; i++)
                {
                    TFlex.Model.Model3D.Fragment3D child = childFragments[i];
                    childGroup.Add(child);
                }
            }
            if (resultOperations != null)
            {
                foreach (TFlex.Model.Model3D.Operation operation in resultOperations)
                {
                    operationGroup.Add(operation);
                }
            }
        }
        /// <summary>
        /// Sizes the connectors of both sides in turn. The first data set pairs D(),
        /// secondaryFragments, E(), c() and StepBindingValue, and the second pairs d(),
        /// primaryFragments, e(), C() and StepBindingValueAlt. This matches CreateSegments, which
        /// puts firstSide segments into secondaryFragments.
        /// </summary>
        private void UpdateConnectors(TFlex.Model.Model3D.Fragment3D fragment, System.Collections.Generic.List<TFlex.Model.Model3D.Fragment3D> children, System.Collections.Generic.List<TFlex.Model.Model3D.Fragment3D> steps, bool firstSide, bool secondSide, bool firstBound, bool secondBound, bool firstLinked, bool secondLinked)
        {
            if (fragment == null || children == null || steps == null)
            {
                return;
            }
            global::App.Utilities.ConnectorModelData first = new global::App.Utilities.ConnectorModelData(this.Context.StairsContext().D(), secondaryFragments, this.Context.StairsContext().E(), steps, this.Context.StepWidth(), children, firstSide, firstLinked, firstBound, LinkedPartSuffix, BoundPartSuffix, LinkedExtraPartSuffix, this.Context.StairsContext().c(), this.Context.StepBindingValue(), global::Stairs.Resources.StringTable.LazyString587(), global::Stairs.Resources.StringTable.LazyString588());
            this.UpdateConnector(first);
            global::App.Utilities.ConnectorModelData second = new global::App.Utilities.ConnectorModelData(this.Context.StairsContext().d(), primaryFragments, this.Context.StairsContext().e(), steps, this.Context.StepWidth(), children, secondSide, secondLinked, secondBound, LinkedPartSuffix, BoundPartSuffix, LinkedExtraPartSuffix, this.Context.StairsContext().C(), this.Context.StepBindingValueAlt(), global::Stairs.Resources.StringTable.LazyString589(), global::Stairs.Resources.StringTable.LazyString590());
            this.UpdateConnector(second);
        }
        /// <summary>
        /// Derives one offset and one length for a side and writes both onto every connector
        /// fragment of that side under data.Code2 and data.Label2.
        /// </summary>
        private void UpdateConnector(global::App.Utilities.ConnectorModelData data)
        {
            string firstPathPart = null;
            string secondPathPart = null;
            string thirdPathPart = null;
            // Path parts are set only for mirrored data. Otherwise CalculateConnectorLength finds
            // no first fragment and returns 0.
            if (data.IsMirrored)
            {
                if (data.IsSymmetric)
                {
                    secondPathPart = data.Finish2;
                }
                if (data.IsVisible2)
                {
                    firstPathPart = data.Material;
                    thirdPathPart = data.Coating;
                }
            }
            double offset = 0;
            TFlex.Model.Model3D.Fragment3D firstFragment = null;
            // firstFragment feeds both the ray measurement and the fragment value. An empty
            // FrameFragments2 leaves fragmentValue at 0, and the write loop below then has no
            // connectors to update.
            if (data.FrameFragments2.Count > 0)
            {
                firstFragment = System.Linq.Enumerable.First<TFlex.Model.Model3D.Fragment3D>(data.FrameFragments2);
            }
            // A null Profile leaves offset at 0, so the base length is then just the fragment
            // value plus Length2.
            if (data.Profile != null)
            {
                // The offset comes from the profile member chosen by the stage. For stages other
                // than One, Two and Three it is measured by ray distance.
                offset = data.Frame == global::App.Utilities.Stage.Two ? offset + data.Profile.e() : data.Frame == global::App.Utilities.Stage.Three ? offset + data.Profile.D() : data.Frame != global::App.Utilities.Stage.One ? offset + global::App.Utilities.FragmentParameters.MeasureRayDistance(data.ShellFragments2, firstFragment, true, global::App.Controls.ParameterExtensions.GetDoubleValue(data.Clearance)) : offset + data.Profile.E();
            }
            double fragmentValue = 0;
            if (firstFragment != null)
            {
                fragmentValue = GetFragmentValue(firstFragment, global::Stairs.Resources.StringTable.LazyString591());
            }
            // For example, an offset of 10, a fragment value of 5 and Length2 of 100 give 115
            // before the width and clearance additions.
            double baseLength = offset + fragmentValue + global::App.Controls.ParameterExtensions.GetDoubleValue(data.Length2);
            double length = CalculateConnectorLength(data.ClearanceFragments, firstPathPart, secondPathPart, thirdPathPart, data.Width, baseLength);
            length = global::e.ConnectorFactory.A(length, true);
            // Every connector of the side gets the same length and offset, and each one is
            // regenerated at once so its geometry follows the new parameters.
            foreach (TFlex.Model.Model3D.Fragment3D connector in data.FrameFragments2)
            {
                H.FragmentWriter.A(connector, data.Code2, new TFlex.Model.Parameter(length));
                H.FragmentWriter.A(connector, data.Label2, new TFlex.Model.Parameter(offset));
                connector.Regenerate(true);
            }
        }
        private static double GetFragmentValue(TFlex.Model.Model3D.Fragment3D fragment, string name)
        {
            return global::a.FragmentAttributes.A(fragment, name, false, new string[]
            {
            });
        }
        /// <summary>
        /// Each non-empty path part selects the first fragment in list order whose FilePath
        /// contains it. The foreach-with-break acts like FirstOrDefault, and a null or empty part
        /// leaves its fragment null.
        /// </summary>
        private static double CalculateConnectorLength(System.Collections.Generic.List<TFlex.Model.Model3D.Fragment3D> fragments, string firstPathPart, string secondPathPart, string thirdPathPart, TFlex.Model.Parameter width, double baseLength)
        {
            TFlex.Model.Model3D.Fragment3D firstFragment = null;
            if (!string.IsNullOrEmpty(firstPathPart))
            {
                foreach (TFlex.Model.Model3D.Fragment3D candidate in System.Linq.Enumerable.Where(fragments, item => item.FilePath.Contains(firstPathPart)))
                {
                    firstFragment = candidate;
                    break;
                }
            }
            TFlex.Model.Model3D.Fragment3D secondFragment = null;
            if (!string.IsNullOrEmpty(secondPathPart))
            {
                foreach (TFlex.Model.Model3D.Fragment3D candidate in System.Linq.Enumerable.Where(fragments, item => item.FilePath.Contains(secondPathPart)))
                {
                    secondFragment = candidate;
                    break;
                }
            }
            TFlex.Model.Model3D.Fragment3D thirdFragment = null;
            if (!string.IsNullOrEmpty(thirdPathPart))
            {
                foreach (TFlex.Model.Model3D.Fragment3D candidate in System.Linq.Enumerable.Where(fragments, item => item.FilePath.Contains(thirdPathPart)))
                {
                    thirdFragment = candidate;
                    break;
                }
            }
            // With no first fragment the length is 0 whatever the base is. Otherwise twice the
            // first value, the third value and twice the second value are added.
            if (firstFragment != null)
            {
                // For example, a base of 115 with a first value of 3, a third value of 4 and a
                // second value of 2 gives 115 + 6 + 4 + 4 = 129.
                double length = baseLength;
                length += 2 * GetFragmentValue(firstFragment, global::Stairs.Resources.StringTable.LazyString592());
                if (thirdFragment != null)
                {
                    length += GetFragmentValue(thirdFragment, global::Stairs.Resources.StringTable.LazyString593());
                }
                if (secondFragment != null)
                {
                    length += 2 * GetFragmentValue(secondFragment, global::Stairs.Resources.StringTable.LazyString594());
                }
                return length;
            }
            return 0;
        }
        /// <summary>
        /// Creates the segments of each enabled side, then joins consecutive segments within each
        /// side. The two sides are never joined to each other, and one running index is shared by
        /// both sides for the attribute names.
        /// </summary>
        private void BuildSegments(TFlex.Model.Model3D.Fragment3D fragment, TFlex.Model.Document document)
        {
            // Segments are built only when both side dimensions exist, even if only one side is
            // enabled. Otherwise the previous lists stay.
            if (this.Context.StairsContext().D() == null || this.Context.StairsContext().d() == null)
            {
                return;
            }
            // The three lists are replaced, not cleared, so segments from an earlier build remain
            // in the document unless ClearFragments has deleted them already, as it has on the
            // BuildFragments path.
            segmentOperations = new System.Collections.Generic.List<TFlex.Model.Model3D.Operation>();
            secondaryFragments = new System.Collections.Generic.List<TFlex.Model.Model3D.Fragment3D>();
            primaryFragments = new System.Collections.Generic.List<TFlex.Model.Model3D.Fragment3D>();
            int index = 0;
            // Stays null when StairsContext().A() is false; ConnectSegments returns immediately on
            // null.
            System.Collections.Generic.List<System.Tuple<TFlex.Model.Model3D.Fragment3D, TFlex.Model.Model3D.Node3D, TFlex.Model.Model3D.Node3D>> firstSegments = null;
            if (this.Context.StairsContext().A())
            {
                firstSegments = this.CreateSegments(fragment, document, true, ref index);
            }
            System.Collections.Generic.List<System.Tuple<TFlex.Model.Model3D.Fragment3D, TFlex.Model.Model3D.Node3D, TFlex.Model.Model3D.Node3D>> secondSegments = null;
            if (this.Context.StairsContext().a())
            {
                secondSegments = this.CreateSegments(fragment, document, false, ref index);
            }
            this.ConnectSegments(firstSegments);
            this.ConnectSegments(secondSegments);
        }
        /// <summary>
        /// Returns the side's nodes in the order of the generated index sequence, and
        /// CreateSegments and ConnectSegments rely on that order to chain segments end to end. The
        /// side prefix and each index are formatted into the node name.
        /// </summary>
        private System.Collections.Generic.List<TFlex.Model.Model3D.Node3D> FindNodes(TFlex.Model.Model3D.Fragment3D fragment, bool firstSide)
        {
            System.Collections.Generic.List<TFlex.Model.Model3D.Node3D> nodes = new System.Collections.Generic.List<TFlex.Model.Model3D.Node3D>();
            string prefix = firstSide ? global::Stairs.Resources.StringTable.LazyString596() : global::Stairs.Resources.StringTable.LazyString595();
            // The node names come from the sequence generated from h() and the end attach state.
            // Missing or failing nodes are skipped silently, so gaps only shorten the list.
            foreach (int index in global::App.Utilities.StepSequence.GenerateSequence(this.Context.StairsContext().h(), endAttached))
            {
                try
                {
                    string nodeName = string.Format(global::Stairs.Resources.StringTable.LazyString597(), prefix, index);
                    TFlex.Model.Model3D.Node3D node = global::e.ConnectorFactory.C(fragment, nodeName);
                    if (node != null)
                    {
                        nodes.Add(node);
                    }
                }
                catch
                {
                }
            }
            return nodes;
        }
        /// <summary>
        /// Joins n segments with n - 1 connections, for example 3 segments as pairs (0,1) and
        /// (1,2). Because CreateSegments skips coincident node pairs, two neighbours can hold
        /// different node objects at the same point, such as nodes n1 and n1' a few
        /// hundred-thousandths apart, and the joint is still placed at those points.
        /// </summary>
        private void ConnectSegments(System.Collections.Generic.IList<System.Tuple<TFlex.Model.Model3D.Fragment3D, TFlex.Model.Model3D.Node3D, TFlex.Model.Model3D.Node3D>> segments)
        {
            if (segments == null || segments.Count <= 1)
            {
                return;
            }
            // Each segment's end node joins the next segment's start node. This pairs Item3 of i
            // with Item2 of i+1 and relies on the node order from CreateSegments.
            for (int i = 0; i < segments.Count - 1; i++)
            {
                if (segments[i] != null && segments[i + 1] != null)
                {
                    TFlex.Model.Model3D.Geometry.Point3D startPoint = new TFlex.Model.Model3D.Geometry.Point3D(segments[i].Item3.Geometry.Point);
                    TFlex.Model.Model3D.Geometry.Point3D endPoint = new TFlex.Model.Model3D.Geometry.Point3D(segments[i + 1].Item2.Geometry.Point);
                    e.SegmentHelper first = global::e.SegmentHelper.AtPoint(segments[i].Item1, startPoint);
                    e.SegmentHelper second = global::e.SegmentHelper.AtPoint(segments[i + 1].Item1, endPoint);
                    F.ConnectionObject connection = global::e.ConnectionFactory.CreateConnection(first.GetConnector(), second.GetConnector());
                    // When no connection can be created, that pair is left unjoined, neither
                    // fragment is regenerated and the loop moves on to the next pair.
                    if (connection != null)
                    {
                        connection.SetEnabled(true);
                        global::e.SegmentHelper.Connect(first, second, connection, true, null, false, null, true, 0);
                        segments[i].Item1.Regenerate(true);
                        segments[i + 1].Item1.Regenerate(true);
                    }
                }
            }
        }
        /// <summary>
        /// Creates one profile segment between each pair of neighbouring, non-coincident nodes of a
        /// side. Each segment is added to segmentOperations and to its side list, and is recorded
        /// on the main fragment. For example, 4 nodes whose second and third coincide give 2
        /// segments, and index advances by 2.
        /// </summary>
        private System.Collections.Generic.List<System.Tuple<TFlex.Model.Model3D.Fragment3D, TFlex.Model.Model3D.Node3D, TFlex.Model.Model3D.Node3D>> CreateSegments(TFlex.Model.Model3D.Fragment3D fragment, TFlex.Model.Document document, bool firstSide, ref int index)
        {
            System.Collections.Generic.List<TFlex.Model.Model3D.Node3D> nodes = this.FindNodes(fragment, firstSide);
            // A single node or no nodes gives no segments, and ConnectSegments then returns
            // immediately.
            if (nodes.Count <= 1)
            {
                return new System.Collections.Generic.List<System.Tuple<TFlex.Model.Model3D.Fragment3D, TFlex.Model.Model3D.Node3D, TFlex.Model.Model3D.Node3D>>();
            }
            if (!firstSide)
            {
                // The second side runs in reverse node order. Its segment indices therefore start
                // at the far end, and CutAtWorkplanes depends on this.
                nodes.Reverse();
            }
            System.Collections.Generic.List<System.Tuple<TFlex.Model.Model3D.Fragment3D, TFlex.Model.Model3D.Node3D, TFlex.Model.Model3D.Node3D>> segments = new System.Collections.Generic.List<System.Tuple<TFlex.Model.Model3D.Fragment3D, TFlex.Model.Model3D.Node3D, TFlex.Model.Model3D.Node3D>>();
            for (int i = 0; i < nodes.Count - 1; i++)
            {
                // Nodes closer than 1e-05 document units are treated as coincident, so no
                // zero-length segment is created between them. The segment index still advances
                // only for segments that were actually created.
                if (!(this.GetDistance(nodes[i].Geometry.Point, nodes[i + 1].Geometry.Point) < 1e-05))
                {
                    global::Stairs.Catalog.Dimension dimension = firstSide ? this.Context.StairsContext().D() : this.Context.StairsContext().d();
                    // The source LCS is looked up by the fragment's own SourceLCSName. Its Y
                    // direction, when present, orients the cross-section of every segment on this
                    // side.
                    TFlex.Model.Model3D.LCS sourceLcs = global::a.FragmentAttributes.A(fragment, fragment.SourceLCSName);
                    TFlex.Model.Model3D.Fragment3D segment = null;
                    TFlex.Model.Model3D.Geometry.ModelDirection direction = null;
                    if (sourceLcs != null)
                    {
                        direction = sourceLcs.Geometry.DirectionY;
                    }
                    if (direction == null)
                    {
                        // Without a source LCS Y direction, the segment falls back to default
                        // orientation.
                        segment = dimension.GetBuilder().CreateFragment(document, nodes[i], nodes[i + 1], true);
                    }
                    else
                    {
                        segment = dimension.GetBuilder().CreateFragment(document, nodes[i], nodes[i + 1], direction, true);
                    }
                    if (segment != null)
                    {
                        segment.Regenerate(true);
                        if (firstSide)
                        {
                            H.FragmentWriter.A(segment, global::e.AttributeKeys.sx, (F.AttributeValue)this.Context.StairsContext().B());
                            // flip is passed as false on both sides, so only the Stage.Three turn
                            // and the nonzero angle from the context are applied.
                            this.ApplyRotation(segment, false, this.Context.StairsContext().E(), this.Context.StairsContext().G());
                        }
                        else
                        {
                            H.FragmentWriter.A(segment, global::e.AttributeKeys.sx, (F.AttributeValue)this.Context.StairsContext().b());
                            this.ApplyRotation(segment, false, this.Context.StairsContext().e(), this.Context.StairsContext().f());
                        }
                        segment.Regenerate(true);
                        global::a.FragmentAttributes.B(segment);
                        // Segments are excluded from the BOM while the main fragment is always
                        // included, so the flight is not counted twice.
                        segment.IncludeInNewBom = TFlex.Model.Model3D.IncludeInBom.AlwaysExclude;
                        segment.GetAttributes().SetTextAttribute(OwnerAttribute, MainFragment.ObjectId.ToString());
                        segments.Add(new System.Tuple<TFlex.Model.Model3D.Fragment3D, TFlex.Model.Model3D.Node3D, TFlex.Model.Model3D.Node3D>(segment, nodes[i], nodes[i + 1]));
                        segmentOperations.Add(segment);
                        // The index is shared by both sides through ref. With 3 first-side
                        // segments, the second side's attributes start at 3, which keeps the names
                        // unique.
                        string attributeName = string.Format(SegmentIndexFormatB, index.ToString());
                        if (firstSide)
                        {
                            secondaryFragments.Add(segment);
                        }
                        else
                        {
                            primaryFragments.Add(segment);
                            attributeName = string.Format(SegmentIndexFormatA, index.ToString());
                        }
                        this.MainFragment.GetAttributes().SetTextAttribute(attributeName, segment.ObjectId.ToString());
                        index++;
                    }
                }
            }
            foreach (TFlex.Model.Model3D.Node3D node in nodes)
            {
                // The nodes are made non-auxiliary after use. This happens even when no segment
                // was created between them.
                node.Auxiliary = false;
            }
            return segments;
        }
        /// <summary>
        /// Adds a transformation group tied to the fragment's target LCS, with up to three local
        /// rotations in a fixed order. For example, Stage.Three with an angle of 15 adds -90 and
        /// then 15, while another stage with angle 0 adds no rotation at all.
        /// </summary>
        private void ApplyRotation(TFlex.Model.Model3D.Fragment3D fragment, bool flip, global::App.Utilities.Stage stage, TFlex.Model.Parameter angle)
        {
            TFlex.Model.Model3D.TransformationGroup group = fragment.Transformations.AddBaseTransfGroup();
            group.SetLCS(fragment.TargetLCS, true);
            TFlex.Model.Parameter rotation = angle;
            if (flip)
            {
                group.AddRotateTransf(TFlex.Model.Model3D.TransformationCoordinate.Local, new TFlex.Model.Parameter(180));
            }
            if (stage == global::App.Utilities.Stage.Three)
            {
                group.AddRotateTransf(TFlex.Model.Model3D.TransformationCoordinate.Local, new TFlex.Model.Parameter(-90));
            }
            // The rotation is added only when nonzero, and it is applied after the optional 180
            // and -90 turns, so order matters.
            if (global::App.Controls.ParameterExtensions.GetDoubleValue(rotation) != 0)
            {
                group.AddRotateTransf(TFlex.Model.Model3D.TransformationCoordinate.Local, new TFlex.Model.Parameter(global::App.Controls.ParameterExtensions.GetDoubleValue(rotation)));
            }
        }
        /// <summary>
        /// Runs the segments through the workplane cuts and records each cut result. It then sorts
        /// the results by side, subtracts the fixed-binding profiles where those are enabled and
        /// records the final bodies with owner and result index attributes. With a fragment or
        /// segment list of null, it returns an empty list and changes nothing.
        /// </summary>
        private System.Collections.Generic.List<TFlex.Model.Model3D.Operation> BuildResultOperations(TFlex.Model.Model3D.Fragment3D fragment, TFlex.Model.Document document, System.Collections.Generic.List<TFlex.Model.Model3D.Operation> segments, System.Collections.Generic.List<TFlex.Model.Model3D.Profile> fixedProfiles, System.Collections.Generic.List<TFlex.Model.Model3D.Profile> fixedAltProfiles, bool startAttached, bool endAttached)
        {
            System.Collections.Generic.List<TFlex.Model.Model3D.Operation> results = new System.Collections.Generic.List<TFlex.Model.Model3D.Operation>();
            if (fragment == null || segments == null)
            {
                return results;
            }
            // The cut index attributes are written over the whole returned list, which includes
            // segments that passed through uncut. A cut index can therefore point at a plain
            // segment.
            System.Collections.Generic.List<TFlex.Model.Model3D.Operation> cutResults = this.CutAtWorkplanes(segments, fragment, document, startAttached, endAttached);
            for (int i = 0; i < cutResults.Count; i++)
            {
                TFlex.Model.Model3D.Operation cutResult = cutResults[i];
                cutResult.GetAttributes().SetTextAttribute(OwnerAttribute, fragment.ObjectId.ToString());
                fragment.GetAttributes().SetTextAttribute(string.Format(CutIndexFormat, i.ToString()), cutResult.ObjectId.ToString());
            }
            // Keyed by object reference. For example, with segments s0 and s1 in
            // secondaryFragments, s2 in primaryFragments and cut results c0, c1 and c2,
            // primaryResults is [c2], secondaryResults is [c0, c1] and the final order is c2, c0,
            // c1.
            System.Collections.Generic.Dictionary<TFlex.Model.Model3D.Operation, TFlex.Model.Model3D.Operation> replacements = new System.Collections.Generic.Dictionary<TFlex.Model.Model3D.Operation, TFlex.Model.Model3D.Operation>();
            // Segments and cut results are paired by index. This relies on CutAtWorkplanes
            // returning exactly one result per segment in the same order.
            for (int i = 0; i < segments.Count && i < cutResults.Count; i++)
            {
                replacements[segments[i]] = cutResults[i];
            }
            // Results are regrouped by side. The primary side comes first and the secondary
            // second, matching the order of the result index attributes written below.
            System.Collections.Generic.List<TFlex.Model.Model3D.Operation> primaryResults = System.Linq.Enumerable.ToList<TFlex.Model.Model3D.Operation>(System.Linq.Enumerable.Select<TFlex.Model.Model3D.Operation, TFlex.Model.Model3D.Operation>(System.Linq.Enumerable.Where<TFlex.Model.Model3D.Operation>(System.Linq.Enumerable.Cast<TFlex.Model.Model3D.Operation>(primaryFragments), new System.Func<TFlex.Model.Model3D.Operation, bool>(replacements.ContainsKey)), operation => replacements[operation]));
            System.Collections.Generic.List<TFlex.Model.Model3D.Operation> secondaryResults = System.Linq.Enumerable.ToList<TFlex.Model.Model3D.Operation>(System.Linq.Enumerable.Select<TFlex.Model.Model3D.Operation, TFlex.Model.Model3D.Operation>(System.Linq.Enumerable.Where<TFlex.Model.Model3D.Operation>(System.Linq.Enumerable.Cast<TFlex.Model.Model3D.Operation>(secondaryFragments), new System.Func<TFlex.Model.Model3D.Operation, bool>(replacements.ContainsKey)), operation => replacements[operation]));
            System.Collections.Generic.List<TFlex.Model.Model3D.Operation> primaryFinal = primaryResults;
            // The alternate fixed profiles cut the primary side and the main fixed profiles cut
            // the secondary side. This matches the way UpdateConnectors pairs D() with the
            // secondary fragments.
            if (this.Context.IsStepBindingFixedAlt() && fixedAltProfiles != null && fixedAltProfiles.Count > 0)
            {
                primaryFinal = this.SubtractProfiles(primaryResults, fixedAltProfiles, fragment, document);
            }
            System.Collections.Generic.List<TFlex.Model.Model3D.Operation> secondaryFinal = secondaryResults;
            if (this.Context.IsStepBindingFixed() && fixedProfiles != null && fixedProfiles.Count > 0)
            {
                secondaryFinal = this.SubtractProfiles(secondaryResults, fixedProfiles, fragment, document);
            }
            results.AddRange(primaryFinal);
            results.AddRange(secondaryFinal);
            for (int i = 0; i < results.Count; i++)
            {
                TFlex.Model.Model3D.Operation result = results[i];
                result.GetAttributes().SetTextAttribute(OwnerAttribute, fragment.ObjectId.ToString());
                fragment.GetAttributes().SetTextAttribute(string.Format(ResultIndexFormat, i.ToString()), result.ObjectId.ToString());
            }
            return results;
        }
        /// <summary>
        /// Gives one result per source operation in the same order: a difference of the operation
        /// minus one new extrusion per profile. With no profiles, it returns the source list
        /// itself. The index loops below renumber all extrusions and booleans held so far from 0 on
        /// each call.
        /// </summary>
        private System.Collections.Generic.List<TFlex.Model.Model3D.Operation> SubtractProfiles(System.Collections.Generic.List<TFlex.Model.Model3D.Operation> sourceOperations, System.Collections.Generic.List<TFlex.Model.Model3D.Profile> profiles, TFlex.Model.Model3D.Fragment3D fragment, TFlex.Model.Document document)
        {
            System.Collections.Generic.List<TFlex.Model.Model3D.Operation> results = new System.Collections.Generic.List<TFlex.Model.Model3D.Operation>();
            if (profiles == null || profiles.Count < 1)
            {
                return sourceOperations;
            }
            foreach (TFlex.Model.Model3D.Operation operation in sourceOperations)
            {
                // Each segment gets its own set of extrusion tools. Two segments and three
                // profiles therefore make six extrusions and two differences.
                System.Collections.Generic.List<TFlex.Model.Model3D.Extrusion> tools = new System.Collections.Generic.List<TFlex.Model.Model3D.Extrusion>();
                foreach (TFlex.Model.Model3D.Profile profile in profiles)
                {
                    tools.Add(this.CreateExtrusion(profile, document));
                }
                if (tools.Count == 0)
                {
                    // This exit is taken only when the profile list is empty, which the earlier
                    // guard already excludes.
                    return sourceOperations;
                }
                // The extrusion and boolean lists add to the tools of earlier calls, so when
                // BuildResultOperations calls this for both sides, both sides' tools stay tracked
                // for ClearFragments.
                extrusions.AddRange(tools);
                TFlex.Model.Model3D.BooleanOperation difference = new TFlex.Model.Model3D.BooleanOperation(document);
                difference.FirstOperands.Add((TFlex.Model.Model3D.BooleanOperation.OperandsArray.Operand)operation);
                for (int i = 0; i < tools.Count; i++)
                {
                    TFlex.Model.Model3D.Operation tool = tools[i];
                    difference.SecondOperands.Add((TFlex.Model.Model3D.BooleanOperation.OperandsArray.Operand)tool);
                }
                difference.Function = TFlex.Model.Model3D.BooleanOperation.FunctionType.Difference;
                difference.Regenerate(true);
                difference.GetAttributes().SetTextAttribute(OwnerAttribute, fragment.ObjectId.ToString());
                booleanOperations.Add(difference);
                results.Add(difference);
            }
            // This loop and the next cover the whole lists, not only this call's entries. A first
            // call with 2 operations and 3 profiles writes extrusion indices 0 to 5 and boolean
            // indices 0 and 1. A second call with 1 operation and 2 profiles rewrites those and
            // adds extrusion indices 6 and 7 and boolean index 2.
            for (int i = 0; i < extrusions.Count; i++)
            {
                TFlex.Model.Model3D.Extrusion extrusion = extrusions[i];
                extrusion.GetAttributes().SetTextAttribute(OwnerAttribute, fragment.ObjectId.ToString());
                fragment.GetAttributes().SetTextAttribute(string.Format(ExtrusionIndexFormat, i.ToString()), extrusion.ObjectId.ToString());
            }
            for (int i = 0; i < booleanOperations.Count; i++)
            {
                TFlex.Model.Model3D.BooleanOperation booleanOperation = booleanOperations[i];
                fragment.GetAttributes().SetTextAttribute(string.Format(BooleanIndexFormat, i.ToString()), booleanOperation.ObjectId.ToString());
            }
            string profileName = global::Stairs.Resources.StringTable.LazyString598();
            System.Collections.Generic.List<TFlex.Model.Model3D.Profile> hiddenProfiles = null;
            try
            {
                // The lookup may throw when the named profiles are absent. In that case hiding is
                // skipped instead of failing the build.
                hiddenProfiles = System.Linq.Enumerable.ToList<TFlex.Model.Model3D.Profile>(global::a.FragmentAttributes.a(fragment, profileName));
            }
            catch
            {
            }
            if (hiddenProfiles != null)
            {
                foreach (TFlex.Model.Model3D.Profile hiddenProfile in hiddenProfiles)
                {
                    hiddenProfile.Auxiliary = false;
                    hiddenProfile.VisibleInScene = false;
                    hiddenProfile.Regenerate(true);
                }
            }
            return results;
        }
        private TFlex.Model.Model3D.Extrusion CreateExtrusion(TFlex.Model.Model3D.Profile profile, TFlex.Model.Document document)
        {
            // Each call creates a new tool, even for a profile already used, so one profile feeds
            // as many extrusions as there are source operations in SubtractProfiles. Only the
            // profile's sheet contour is added as the shape.
            TFlex.Model.Model3D.ThickenExtrusion extrusion = new TFlex.Model.Model3D.ThickenExtrusion(document);
            extrusion.Profile.Add(profile.Geometry.SheetContour);
            extrusion.LengthType = TFlex.Model.Model3D.ThickenExtrusion.LengthValue.SymmetryThroghAll;
            // A symmetric through-all length is used, so the tool depth is the stairs width
            // converted with a fallback of 0.1. Both directions get the same parameter object.
            TFlex.Model.Parameter length = extrusion.ForwardLength = global::App.Controls.ParameterExtensions.Add(this.Context.StairsWidth(), new TFlex.Model.Parameter(0.1));
            extrusion.BackwardLength = length;
            extrusion.Regenerate(true);
            // The profile is hidden after it becomes a tool so the cut sketch does not show in the
            // scene.
            profile.Auxiliary = false;
            profile.VisibleInScene = false;
            profile.Regenerate(true);
            return extrusion;
        }
        /// <summary>
        /// Returns exactly one operation per segment in input order: the segment itself, its start
        /// cut, or an end cut wrapping the start cut. It writes the calculator's labels, angles and
        /// offsets onto the boundary segments, and creates a cut only where the matching flag is
        /// set.
        /// </summary>
        private System.Collections.Generic.List<TFlex.Model.Model3D.Operation> CutAtWorkplanes(System.Collections.Generic.List<TFlex.Model.Model3D.Operation> segments, TFlex.Model.Model3D.Fragment3D fragment, TFlex.Model.Document document, bool startAttached, bool endAttached)
        {
            System.Collections.Generic.List<TFlex.Model.Model3D.Operation> result = new System.Collections.Generic.List<TFlex.Model.Model3D.Operation>();
            // Replaced on every call, so cuts from an earlier build are no longer listed here; on
            // the BuildFragments path, ClearFragments has already deleted them.
            cutOperations = new System.Collections.Generic.List<TFlex.Model.Model3D.CutOperation>();
            string startPlaneName = global::Stairs.Resources.StringTable.LazyString599();
            string endPlaneName = global::Stairs.Resources.StringTable.LazyString600();
            string startAltPlaneName = global::Stairs.Resources.StringTable.LazyString601();
            string endAltPlaneName = global::Stairs.Resources.StringTable.LazyString602();
            TFlex.Model.Model3D.Workplane startPlane = null;
            TFlex.Model.Model3D.Workplane endPlane = null;
            TFlex.Model.Model3D.Workplane startAltPlane = null;
            TFlex.Model.Model3D.Workplane endAltPlane = null;
            // Both flags start false and are set only by the attach checks below, so an attached
            // start and an attached end give a pass-through result.
            bool cutStart = false;
            bool cutEnd = false;
            if (!startAttached)
            {
                cutStart = true;
                startPlane = global::e.ConnectorFactory.E(fragment, startPlaneName);
                if (startPlane != null)
                {
                    startPlane.VisibleInScene = false;
                }
                startAltPlane = global::e.ConnectorFactory.E(fragment, startAltPlaneName);
                if (startAltPlane != null)
                {
                    startAltPlane.VisibleInScene = false;
                }
            }
            // The end is cut only when the flight is not attached at its end and h() equals 1. For
            // any other h() value the end planes are never looked up.
            if (!endAttached && this.Context.StairsContext().h() == 1)
            {
                cutEnd = true;
                endPlane = global::e.ConnectorFactory.E(fragment, endPlaneName);
                if (endPlane != null)
                {
                    endPlane.VisibleInScene = false;
                }
                endAltPlane = global::e.ConnectorFactory.E(fragment, endAltPlaneName);
                if (endAltPlane != null)
                {
                    endAltPlane.VisibleInScene = false;
                }
            }
            // With no cut at either end, the segments pass through unchanged. No calculator runs
            // and cutOperations stays empty.
            if (!cutStart && !cutEnd)
            {
                foreach (TFlex.Model.Model3D.Operation segment in segments)
                {
                    result.Add(segment);
                }
                return result;
            }
            // The layout is calculated once from the context alone. Every boundary segment at one
            // end therefore receives the same angles, offsets and flags.
            PlatformLayoutCalculator calculator = new PlatformLayoutCalculator(this.Context);
            calculator.CalculateLayout();
            for (int index = 0; index < segments.Count; index++)
            {
                TFlex.Model.Model3D.Operation current = segments[index];
                // Non-fragment operations become null here, and the attribute writers below then
                // receive null.
                TFlex.Model.Model3D.Fragment3D segmentFragment = (TFlex.Model.Model3D.Fragment3D)(current is TFlex.Model.Model3D.Fragment3D ? current : null);
                if (cutStart && cutEnd)
                {
                    // When both ends are cut, only the first, last and the two middle segments
                    // touch a platform. With 6 segments that is indices 0, 5, 2 and 3; with 2
                    // segments it is 0 and 1 only, since Count/2-1 is 0 and Count/2 is 1.
                    if (index == 0 || index == segments.Count - 1 || index == segments.Count / 2 - 1 || index == segments.Count / 2)
                    {
                        // Index 0 on the first side takes the Z and X label set. Every other
                        // boundary segment takes the W and Y set.
                        if (index == 0 && this.Context.StairsContext().A())
                        {
                            global::a.FragmentAttributes.A(segmentFragment, calculator.LabelC, calculator.AngleZAlt2, global::Stairs.Resources.StringTable.LazyString53());
                            global::a.FragmentAttributes.A(segmentFragment, calculator.LabelB2, calculator.AngleZ2, global::Stairs.Resources.StringTable.LazyString53());
                            global::a.FragmentAttributes.A(segmentFragment, calculator.LabelA, calculator.OffsetZ, global::Stairs.Resources.StringTable.LazyString53());
                            if (calculator.FlagZ || calculator.FlagZAlt2)
                            {
                                // In every cut built here, Orientation is false for start cuts and
                                // true for end cuts. The main plane is used when the first flag of
                                // the pair is set, and the alternate plane only when the alternate
                                // flag alone is set.
                                TFlex.Model.Model3D.CutOperation cut = new TFlex.Model.Model3D.CutOperation(document)
                                {
                                    Orientation = false,
                                    Workplane = (calculator.FlagZ ? startPlane : startAltPlane),
                                    Operation = current
                                };
                                cut.Regenerate(true);
                                cutOperations.Add(cut);
                                cut.GetAttributes().SetTextAttribute(OwnerAttribute, fragment.ObjectId.ToString());
                                // Chaining works by replacing current with the new cut. The end
                                // cut below then wraps the start cut instead of the raw segment,
                                // so both cuts apply to one body.
                                current = cut;
                            }
                            global::a.FragmentAttributes.A(segmentFragment, calculator.LabelF2, calculator.AngleXAlt2, global::Stairs.Resources.StringTable.LazyString53());
                            global::a.FragmentAttributes.A(segmentFragment, calculator.LabelE2, calculator.AngleX2, global::Stairs.Resources.StringTable.LazyString53());
                            global::a.FragmentAttributes.A(segmentFragment, calculator.LabelD2, calculator.OffsetX2, global::Stairs.Resources.StringTable.LazyString53());
                            if (calculator.FlagX || calculator.FlagXAlt2)
                            {
                                TFlex.Model.Model3D.CutOperation cut = new TFlex.Model.Model3D.CutOperation(document)
                                {
                                    Orientation = true,
                                    Workplane = (calculator.FlagX ? endPlane : endAltPlane),
                                    Operation = current
                                };
                                cut.Regenerate(true);
                                cutOperations.Add(cut);
                                cut.GetAttributes().SetTextAttribute(OwnerAttribute, fragment.ObjectId.ToString());
                                current = cut;
                            }
                        }
                        else
                        {
                            // The W and Y sets mirror the Z and X sets: W writes to the start
                            // planes and Y to the end planes, with the same rule for choosing
                            // between the main and alternate plane.
                            global::a.FragmentAttributes.A(segmentFragment, calculator.LabelI2, calculator.AngleWAlt2, global::Stairs.Resources.StringTable.LazyString53());
                            global::a.FragmentAttributes.A(segmentFragment, calculator.LabelH2, calculator.AngleW2, global::Stairs.Resources.StringTable.LazyString53());
                            global::a.FragmentAttributes.A(segmentFragment, calculator.LabelG2, calculator.OffsetW, global::Stairs.Resources.StringTable.LazyString53());
                            if (calculator.FlagW2 || calculator.FlagWAlt)
                            {
                                TFlex.Model.Model3D.CutOperation cut = new TFlex.Model.Model3D.CutOperation(document)
                                {
                                    Orientation = false,
                                    Workplane = (calculator.FlagW2 ? startPlane : startAltPlane),
                                    Operation = current
                                };
                                cut.Regenerate(true);
                                cutOperations.Add(cut);
                                cut.GetAttributes().SetTextAttribute(OwnerAttribute, fragment.ObjectId.ToString());
                                current = cut;
                            }
                            global::a.FragmentAttributes.A(segmentFragment, calculator.LabelL2, calculator.AngleYAlt2, global::Stairs.Resources.StringTable.LazyString53());
                            global::a.FragmentAttributes.A(segmentFragment, calculator.LabelK2, calculator.AngleY2, global::Stairs.Resources.StringTable.LazyString53());
                            global::a.FragmentAttributes.A(segmentFragment, calculator.LabelJ2, calculator.OffsetY2, global::Stairs.Resources.StringTable.LazyString53());
                            if (calculator.FlagY2 || calculator.FlagYAlt2)
                            {
                                TFlex.Model.Model3D.CutOperation cut = new TFlex.Model.Model3D.CutOperation(document)
                                {
                                    Orientation = true,
                                    Workplane = (calculator.FlagY2 ? endPlane : endAltPlane),
                                    Operation = current
                                };
                                cut.Regenerate(true);
                                cutOperations.Add(cut);
                                cut.GetAttributes().SetTextAttribute(OwnerAttribute, fragment.ObjectId.ToString());
                                current = cut;
                            }
                        }
                    }
                }
                else if (cutStart)
                {
                    // For a start-only cut with both sides present, the middle pair are the start
                    // ends, because the second side's nodes were reversed in CreateSegments. With
                    // one side present, the start end is the last segment for the first side and
                    // the first segment for the second side.
                    if (((index == segments.Count / 2 - 1 || index == segments.Count / 2) && (this.Context.StairsContext().A() && this.Context.StairsContext().a())) || ((index == segments.Count - 1 && this.Context.StairsContext().A() && !this.Context.StairsContext().a()) || (index == 0 && this.Context.StairsContext().a() && !this.Context.StairsContext().A())))
                    {
                        // For example, with both sides and 6 segments, index 2 (Count/2 - 1) takes
                        // the Z set and index 3 the W set. With StairsContext().A() only and 4
                        // segments, index 3 takes the Z set. With StairsContext().a() only, index
                        // 0 takes the W set.
                        if ((index == segments.Count / 2 - 1 && this.Context.StairsContext().A() && this.Context.StairsContext().a()) || (index == segments.Count - 1 && this.Context.StairsContext().A() && !this.Context.StairsContext().a()))
                        {
                            global::a.FragmentAttributes.A(segmentFragment, calculator.LabelC, calculator.AngleZAlt2, global::Stairs.Resources.StringTable.LazyString53());
                            global::a.FragmentAttributes.A(segmentFragment, calculator.LabelB2, calculator.AngleZ2, global::Stairs.Resources.StringTable.LazyString53());
                            global::a.FragmentAttributes.A(segmentFragment, calculator.LabelA, calculator.OffsetZ, global::Stairs.Resources.StringTable.LazyString53());
                            if (calculator.FlagZ || calculator.FlagZAlt2)
                            {
                                TFlex.Model.Model3D.CutOperation cut = new TFlex.Model.Model3D.CutOperation(document)
                                {
                                    Orientation = false,
                                    Workplane = (calculator.FlagZ ? startPlane : startAltPlane),
                                    Operation = current
                                };
                                cut.Regenerate(true);
                                cutOperations.Add(cut);
                                cut.GetAttributes().SetTextAttribute(OwnerAttribute, fragment.ObjectId.ToString());
                                current = cut;
                            }
                        }
                        else
                        {
                            global::a.FragmentAttributes.A(segmentFragment, calculator.LabelI2, calculator.AngleWAlt2, global::Stairs.Resources.StringTable.LazyString53());
                            global::a.FragmentAttributes.A(segmentFragment, calculator.LabelH2, calculator.AngleW2, global::Stairs.Resources.StringTable.LazyString53());
                            global::a.FragmentAttributes.A(segmentFragment, calculator.LabelG2, calculator.OffsetW, global::Stairs.Resources.StringTable.LazyString53());
                            if (calculator.FlagW2 || calculator.FlagWAlt)
                            {
                                TFlex.Model.Model3D.CutOperation cut = new TFlex.Model.Model3D.CutOperation(document)
                                {
                                    Orientation = false,
                                    Workplane = (calculator.FlagW2 ? startPlane : startAltPlane),
                                    Operation = current
                                };
                                cut.Regenerate(true);
                                cutOperations.Add(cut);
                                cut.GetAttributes().SetTextAttribute(OwnerAttribute, fragment.ObjectId.ToString());
                                current = cut;
                            }
                        }
                    }
                }
                else if (cutEnd && (((index == 0 || index == segments.Count - 1) && (this.Context.StairsContext().A() && this.Context.StairsContext().a())) || ((index == 0 && this.Context.StairsContext().A() && !this.Context.StairsContext().a()) || (index == segments.Count - 1 && this.Context.StairsContext().a() && !this.Context.StairsContext().A()))))
                {
                    if ((index == 0 && this.Context.StairsContext().A() && this.Context.StairsContext().a()) || (index == 0 && this.Context.StairsContext().A() && !this.Context.StairsContext().a()))
                    {
                        global::a.FragmentAttributes.A(segmentFragment, calculator.LabelF2, calculator.AngleXAlt2, global::Stairs.Resources.StringTable.LazyString53());
                        global::a.FragmentAttributes.A(segmentFragment, calculator.LabelE2, calculator.AngleX2, global::Stairs.Resources.StringTable.LazyString53());
                        global::a.FragmentAttributes.A(segmentFragment, calculator.LabelD2, calculator.OffsetX2, global::Stairs.Resources.StringTable.LazyString53());
                        if (calculator.FlagX || calculator.FlagXAlt2)
                        {
                            TFlex.Model.Model3D.CutOperation cut = new TFlex.Model.Model3D.CutOperation(document)
                            {
                                Orientation = true,
                                Workplane = (calculator.FlagX ? endPlane : endAltPlane),
                                Operation = current
                            };
                            cut.Regenerate(true);
                            cutOperations.Add(cut);
                            cut.GetAttributes().SetTextAttribute(OwnerAttribute, fragment.ObjectId.ToString());
                            current = cut;
                        }
                    }
                    else
                    {
                        global::a.FragmentAttributes.A(segmentFragment, calculator.LabelL2, calculator.AngleYAlt2, global::Stairs.Resources.StringTable.LazyString53());
                        global::a.FragmentAttributes.A(segmentFragment, calculator.LabelK2, calculator.AngleY2, global::Stairs.Resources.StringTable.LazyString53());
                        global::a.FragmentAttributes.A(segmentFragment, calculator.LabelJ2, calculator.OffsetY2, global::Stairs.Resources.StringTable.LazyString53());
                        if (calculator.FlagY2 || calculator.FlagYAlt2)
                        {
                            TFlex.Model.Model3D.CutOperation cut = new TFlex.Model.Model3D.CutOperation(document)
                            {
                                Orientation = true,
                                Workplane = (calculator.FlagY2 ? endPlane : endAltPlane),
                                Operation = current
                            };
                            cut.Regenerate(true);
                            cutOperations.Add(cut);
                            cut.GetAttributes().SetTextAttribute(OwnerAttribute, fragment.ObjectId.ToString());
                            current = cut;
                        }
                    }
                }
                // Appending exactly one entry per segment keeps the result aligned with the input,
                // which the index pairing in BuildResultOperations relies on.
                result.Add(current);
            }
            return result;
        }
        private void SetFragmentParameters(TFlex.Model.Model3D.Fragment3D fragment, bool startAttached, bool endAttached, double firstOffset, double secondOffset)
        {
            if (fragment != null)
            {
                this.SetProfileParameters(fragment, this.Context.StairsContext().D(), this.Context.StairsContext().d());
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString86(), (F.AttributeValue)this.Context.Side());
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString87(), this.Context.StairsLength());
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString88(), this.Context.StairsHeight());
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString67(), (F.AttributeValue)this.GetFavoriteKindText());
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString68(), this.Context.GapToWall());
                // Booleans are stored as 1 or 0 parameters because the fragment reads numeric
                // values.
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString89(), new TFlex.Model.Parameter(this.Context.StepProtection() ? 1 : 0));
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString90(), new TFlex.Model.Parameter(this.Context.GridVariableStatus()));
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString91(), new TFlex.Model.Parameter(this.Context.BottomEdgeBinding() ? 1 : 0));
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString75(), this.Context.StepHole());
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString92(), this.Context.StairsContext().C());
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString93(), this.Context.StairsContext().c());
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString94(), this.Context.StepsNumber());
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString95(), this.Context.ScrewSpacing());
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString96(), this.Context.DistanceScrewWithSlot());
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString97(), this.Context.UnderCutting());
                // The LengthMode enum is stored by its integer value, so reordering that enum
                // changes what an existing fragment reads.
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString98(), new TFlex.Model.Parameter((int)this.Context.LengthMode()));
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString99(), new TFlex.Model.Parameter(this.Context.TopEdgeBinding() ? 1 : 0));
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString69(), new TFlex.Model.Parameter(this.Context.AdjustTopLevels() ? 1 : 0));
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString100(), new TFlex.Model.Parameter(System.Convert.ToDouble(this.Context.IsStepBindingBound())));
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString101(), new TFlex.Model.Parameter(System.Convert.ToDouble(this.Context.IsStepBindingBoundAlt())));
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString102(), new TFlex.Model.Parameter(System.Convert.ToDouble(this.Context.IsStepBindingLinked())));
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString103(), new TFlex.Model.Parameter(System.Convert.ToDouble(this.Context.IsStepBindingLinkedAlt())));
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString104(), new TFlex.Model.Parameter(System.Convert.ToDouble(this.Context.IsStepBindingFixed())));
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString105(), new TFlex.Model.Parameter(System.Convert.ToDouble(this.Context.IsStepBindingFixedAlt())));
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString106(), this.Context.StepBindingParameter());
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString107(), this.Context.StepBindingParameterAlt());
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString108(), this.Context.StepBindingValue());
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString109(), this.Context.StepBindingValueAlt());
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString74(), new TFlex.Model.Parameter(this.Context.StairsContext().h()));
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString115(), this.Context.StairsFramingBottomVerticalOffset());
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString116(), this.Context.StairsFramingTopVerticalOffset());
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString117(), this.Context.Cutlery());
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString118(), this.Context.BottomFramingExtension());
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString119(), this.Context.TopFramingExtension());
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString120(), this.Context.YDirectionSupportVerticalOffset());
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString72(), new TFlex.Model.Parameter(System.Convert.ToDouble(this.Context.StairsContext().A())));
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString73(), new TFlex.Model.Parameter(System.Convert.ToDouble(this.Context.StairsContext().a())));
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString121(), new TFlex.Model.Parameter(firstOffset));
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString122(), new TFlex.Model.Parameter(secondOffset));
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString70(), new TFlex.Model.Parameter(startAttached ? 1 : 0));
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString71(), new TFlex.Model.Parameter(endAttached ? 1 : 0));
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString76(), this.Context.StepWidth());
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString77(), this.Context.StepDepth());
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString123(), this.Context.BearingBarsHeight());
                // The gradient angle is converted before it is stored.
                H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString124(), new TFlex.Model.Parameter(global::B.AngleConverter.a(this.Context.GradientAngle())));
            }
        }
        /// <summary>
        /// Stores each side's catalogue profile under its own prefix, together with the type name
        /// of the catalogue entry and the profile's G() value, which reads the entry's
        /// FlangeGradient. A null side is skipped and keeps whatever values the fragment already
        /// held.
        /// </summary>
        private void SetProfileParameters(TFlex.Model.Model3D.Fragment3D fragment, global::Stairs.Catalog.Dimension first, global::Stairs.Catalog.Dimension second)
        {
            if (fragment != null)
            {
                if (first != null)
                {
                    global::App.Utilities.FragmentParameters.StoreConnectorParameters(fragment, first, global::Stairs.Resources.StringTable.LazyString19(), true);
                    H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString603(), (F.AttributeValue)global::a.ObjectTypeNames.A(first.A().Description.Type));
                    H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString604(), new TFlex.Model.Parameter(first.G()));
                }
                if (second != null)
                {
                    global::App.Utilities.FragmentParameters.StoreConnectorParameters(fragment, second, global::Stairs.Resources.StringTable.LazyString21(), true);
                    H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString605(), (F.AttributeValue)global::a.ObjectTypeNames.A(second.A().Description.Type));
                    H.FragmentWriter.A(fragment, global::Stairs.Resources.StringTable.LazyString606(), new TFlex.Model.Parameter(second.G()));
                }
            }
        }
        /// <summary>
        /// Returns 0 when either point is null. That is below the 1e-05 threshold in
        /// CreateSegments, so a node without a point is treated as coincident with its neighbour
        /// and no segment is built. With a divisor of 1000, the 3-4-0 offset gives 0.005.
        /// </summary>
        private double GetDistance(TFlex.Model.Model3D.Geometry.ModelPoint3D first, TFlex.Model.Model3D.Geometry.ModelPoint3D second)
        {
            if (first == null || second == null)
            {
                return 0;
            }
            TFlex.Model.Document document = first.Owner.Document;
            // The raw coordinate distance is divided by the document unit factor. For example, a
            // 3-4-0 offset with a factor of 1 gives 5.
            return 1 / global::a.DocumentUnits.A(document) * System.Math.Sqrt((first.X - second.X) * (first.X - second.X) + (first.Y - second.Y) * (first.Y - second.Y) + (first.Z - second.Z) * (first.Z - second.Z));
        }
        /// <summary>
        /// Deletes only what operations holds and leaves the other lists untouched. Afterwards
        /// HasOperations is false, so the next GetOrBuildOperations call builds a new flight.
        /// </summary>
        public void DeleteOperations(TFlex.Model.Document document)
        {
            if (operations != null && operations.Count > 0)
            {
                document.DeleteObjects(new TFlex.Model.ObjectArray(operations), new TFlex.Model.DeleteOptions(true));
                operations.Clear();
            }
        }
        /// <summary>
        /// With a null lcs, it returns a new empty list and leaves operations unchanged. When
        /// operations already holds objects, it returns that same list instance, so a caller that
        /// changes the returned list changes the builder's state.
        /// </summary>
        public System.Collections.Generic.List<TFlex.Model.Model3D.Operation> GetOrBuildOperations(TFlex.Model.Model3D.LCS lcs, TFlex.Model.Document document, bool startAttached, bool endAttached, double firstOffset = 0, double secondOffset = 0)
        {
            System.Collections.Generic.List<TFlex.Model.Model3D.Operation> result = new System.Collections.Generic.List<TFlex.Model.Model3D.Operation>();
            if (lcs != null)
            {
                // An existing collection is returned without rebuilding; only an empty set builds
                // new objects.
                if (!this.HasOperations)
                {
                    result = this.RebuildFragments(lcs, document, startAttached, endAttached, firstOffset, secondOffset, this.Context.StairsContext().i());
                    operations = result;
                }
                else
                {
                    result = operations;
                }
            }
            return result;
        }
        /// <summary>
        /// The old list object is cleared before the new one is stored, so a list the caller got
        /// earlier from GetOrBuildOperations becomes empty after this call. Without existing
        /// operations, the current, empty list is returned.
        /// </summary>
        public System.Collections.Generic.List<TFlex.Model.Model3D.Operation> RebuildOperations(TFlex.Model.Document document, TFlex.Model.Model3D.LCS lcs, bool startAttached, bool endAttached, double firstOffset = 0, double secondOffset = 0)
        {
            // A rebuild happens only when objects already exist; otherwise the empty list comes
            // back.
            if (this.HasOperations)
            {
                System.Collections.Generic.List<TFlex.Model.Model3D.Operation> result = this.BuildFragments(lcs, document, startAttached, endAttached, firstOffset, secondOffset, this.Context.StairsContext().i());
                operations.Clear();
                operations = result;
            }
            return operations;
        }
        /// <summary>
        /// The three suffixes are appended to the axis label names for the child parameters and are
        /// also passed into both ConnectorModelData sets.
        /// </summary>
        private static readonly string BoundPartSuffix = global::Stairs.Resources.StringTable.LazyString607();
        private static readonly string LinkedPartSuffix = global::Stairs.Resources.StringTable.LazyString608();
        private static readonly string LinkedExtraPartSuffix = global::Stairs.Resources.StringTable.LazyString609();
        /// <summary>
        /// This GUID is static and mutable, yet it tags every fragment created.
        /// </summary>
        public static System.Guid IdentityGuid = new System.Guid(global::Stairs.Resources.StringTable.LazyString610());
        /// <summary>
        /// Carried over by BuildFragments from the deleted fragment to its replacement, and set
        /// from IdentityGuid by RebuildFragments.
        /// </summary>
        public static readonly string IdentityAttribute = global::Stairs.Resources.StringTable.LazyString611();
        /// <summary>
        /// Holds the main fragment's ObjectId as text on every step, child, segment, cut,
        /// extrusion, boolean and result. BelongsToMainFragment parses it back when collecting.
        /// </summary>
        private static readonly string OwnerAttribute = global::Stairs.Resources.StringTable.LazyString612();
        /// <summary>
        /// Formatted with the step's position in stepFragments. The same format, with its
        /// placeholder replaced, gives the pattern that CollectFromDocument and
        /// RemoveIndexAttributes match.
        /// </summary>
        private static readonly string StepIndexFormat = global::Stairs.Resources.StringTable.LazyString613();
        public static readonly string ExcludedNameA = global::Stairs.Resources.StringTable.LazyString614();
        public static readonly string ExcludedNameB = global::Stairs.Resources.StringTable.LazyString615();
        /// <summary>
        /// Format A names segments created with firstSide false and format B names those created
        /// with firstSide true. Both take the one running index, so the names of the two sides do
        /// not collide.
        /// </summary>
        public static readonly string SegmentIndexFormatA = global::Stairs.Resources.StringTable.LazyString616();
        public static readonly string SegmentIndexFormatB = global::Stairs.Resources.StringTable.LazyString617();
        /// <summary>
        /// These four formats are written by SubtractProfiles and BuildResultOperations with
        /// indices starting at 0, and are not among the patterns matched when collecting or when
        /// removing index attributes.
        /// </summary>
        private static readonly string ExtrusionIndexFormat = global::Stairs.Resources.StringTable.LazyString618();
        private static readonly string BooleanIndexFormat = global::Stairs.Resources.StringTable.LazyString619();
        private static readonly string CutIndexFormat = global::Stairs.Resources.StringTable.LazyString620();
        private static readonly string ResultIndexFormat = global::Stairs.Resources.StringTable.LazyString621();
        /// <summary>
        /// Formatted with the child's position across all steps in InsertChildFragments.
        /// </summary>
        private static readonly string ChildIndexFormat = global::Stairs.Resources.StringTable.LazyString623();
        /// <summary>
        /// True when the object's owner attribute parses to the main fragment's id. MainFragment
        /// must be set before this runs, and an owner value that is not a valid id makes
        /// ObjectId.Parse throw rather than return false.
        /// </summary>
        private bool BelongsToMainFragment(TFlex.Model.ModelObject modelObject)
        {
            TFlex.Model.Attributes attributes = modelObject.GetAttributes();
            return attributes.HaveAttribute(OwnerAttribute) && TFlex.Model.ObjectId.Parse(attributes.GetTextAttribute(OwnerAttribute)) == MainFragment.ObjectId;
        }
        /// <summary>
        /// Three kinds map to fixed texts, and any other kind is written as its enum name.
        /// SetFragmentParameters stores the result as a text attribute on the main fragment.
        /// </summary>
        private string GetFavoriteKindText()
        {
            global::App.Utilities.Scheme kind = this.Context.FavoriteKind();
            switch (kind)
            {
                case global::App.Utilities.Scheme.Beta:
                    return global::Stairs.Resources.StringTable.LazyString26();
                case global::App.Utilities.Scheme.Alpha:
                    return global::Stairs.Resources.StringTable.LazyString27();
                case global::App.Utilities.Scheme.Gamma:
                    return global::Stairs.Resources.StringTable.LazyString25();
                default:
                    // Unlisted kinds are stored by their enum name.
                    return this.Context.FavoriteKind().ToString();
            }
        }
    }
}
