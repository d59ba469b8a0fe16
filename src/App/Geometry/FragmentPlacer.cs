/*
 * Places a fragment into a TFlex model document and keeps two companion fragments in step with it:
 * a secondary fragment and a connector fragment, each linked to the primary through real-valued
 * attributes that hold object ids. The two Evaluate overloads are the entry points. Each builds a
 * fragment with FragmentBuilder, wraps it in a ModelContext, runs UpdateSecondary and then
 * UpdateConnector, and, when a target selection is given, calls ApplyPlacement. ApplyPlacement
 * chooses between creating a PlacementOperation (ApplyToFaces), rebuilding an applied one
 * (ApplyToFacePair) or removing it (ApplyToDocument). Per-call state, such as the current
 * operation, the linked fragment and the built results, lives on the ModelContext rather than on
 * the placer.
 */
using System;
using System.Collections.Generic;
using App.Strings;
using NLog;
using Ninject.Modules;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using g;
using SelectionSet = FragmentSelection.SelectionSet;

namespace App.Geometry
{
    public class FragmentBindingModule : NinjectModule
    {
        public override void Load()
        {
            // The binding is in singleton scope, so one FragmentPlacer serves every caller; it
            // holds only the logger, and all placement state travels in the ModelContext passed to
            // each method.
            Bind<IFaceEvaluator>().To<FragmentPlacer>().InSingletonScope();
        }
    }

    internal class FragmentPlacer : IFaceEvaluator
    {
        /// <summary>
        /// Written as the source coordinate-system type of the built shape's transformations in
        /// both Evaluate overloads.
        /// </summary>
        private const TransformationLCSType SourceLcsType = (TransformationLCSType)3;
        /// <summary>
        /// Axis for the 270-degree rotation that only the connector overload of Evaluate adds to
        /// the base transformation group.
        /// </summary>
        private const TransformationCoordinate RotationAxis = (TransformationCoordinate)1;
        /// <summary>
        /// BOM inclusion mode given to each connector fragment that CreateConnector creates.
        /// </summary>
        private const IncludeInBom ConnectorBomMode = (IncludeInBom)0;

        private readonly ILogger _logger;

        public FragmentPlacer(ILogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Creates a new PlacementOperation, fills it from the context, the faces and the flags,
        /// then builds it and applies it to the document. It is the only one of the three placement
        /// methods that calls Apply; ApplyToSelection and ApplyToFacePair only rebuild an existing
        /// operation.
        /// </summary>
        public void ApplyToFaces(
            ModelContext context,
            Document document,
            SelectionSet selection,
            ModelFace startFace,
            ModelFace endFace,
            bool isLinked,
            bool isFixed,
            bool isReversed)
        {
            _logger.Info(StringDecoder.DecodeString0());

            // IsLinked is set before the null check, so the flag changes even when the call
            // returns early without placing anything.
            context.IsLinked = isLinked;

            if (selection == null)
            {
                _logger.Debug(StringDecoder.DecodeString1());
                return;
            }

            // A new operation replaces whatever context.Placement held before, and it stays on the
            // context even if a later early return skips building it.
            context.Placement = new PlacementOperation(document);

            var fragment = context.Fragment.Instance as Fragment3D;
            LCS lcs = App.Controls.FragmentExtensions.FindLcs(fragment, ModelContext.TopLcsId);
            var node = ModelHelpers.FindNode(fragment, ModelContext.CenterNodeId) as ReferenceNode3D;
            // Moves the fragment to the origin of its top LCS before the anchor is read.
            if (lcs != null)
                ModelHelpers.SetTransformation(fragment, lcs.Geometry.Origin, null);

            // For a primary fragment that already has a linked secondary and no connector, the LCS
            // and centre node are taken from the linked fragment instead. The anchor then comes
            // from the secondary, while FragmentOperation below still points at the primary
            // fragment.
            if (context.LinkedFragment != null &&
                context.Fragment.Definition.Role == FragmentRole.Primary &&
                context.Connector == null)
            {
                var linkedFragment = context.LinkedFragment.Instance as Fragment3D;
                lcs = App.Controls.FragmentExtensions.FindLcs(linkedFragment, ModelContext.TopLcsId);
                node = ModelHelpers.FindNode(linkedFragment, ModelContext.CenterNodeId) as ReferenceNode3D;
                if (lcs != null)
                    ModelHelpers.SetTransformation(linkedFragment, lcs.Geometry.Origin, null);
            }

            // Parameters and Variables are copied before the LCS and node check, so they are set
            // on the operation even when it is never built.
            context.Placement.Parameters = context.Parameters;
            context.Placement.Variables = context.Variables;

            // Without both an LCS and a centre node there is no anchor point, so the method stops
            // without building or applying the operation.
            if (lcs == null || node == null)
                return;

            context.Placement.AnchorPoint = ((Node3D)node).Geometry.Point;
            context.Placement.Lcs = lcs;

            if (startFace != null)
                context.Placement.StartFace = startFace;

            if (endFace != null)
            {
                context.Placement.EndFace = endFace;
                // The operation that owns the end face becomes the base operation; a non-null
                // context.BaseOperation, assigned next, overrides it.
                context.Placement.BaseOperation = (Operation)endFace.Owner;
            }

            if (context.BaseOperation != null)
                context.Placement.BaseOperation = context.BaseOperation;

            // AdditionalFaces is assigned only when the list has at least one face, so an empty
            // list leaves the operation's own value in place.
            if (context.AdditionalFaces != null && context.AdditionalFaces.Count > 0)
                context.Placement.AdditionalFaces = context.AdditionalFaces;

            context.Placement.FragmentOperation = fragment;
            context.Placement.Profile = context.Fragment.Definition.Profile;
            context.Placement.Selection = selection;
            context.Placement.Thickness = context.Fragment.Definition.Thickness.Value;
            context.Placement.IsReversed = isReversed;
            context.Placement.IsFixed = isFixed;

            // Build runs before GetObjects so that the result objects come from this build, and
            // Apply then commits the operation to the document.
            context.Result = context.Placement.Build();
            context.ResultObjects = context.Placement.GetObjects();
            context.Placement.Apply(document);

            _logger.Info(StringDecoder.DecodeString2());
        }

        /// <summary>
        /// Rebuilds the existing operation for a new selection and flip state. It does not check
        /// context.Placement for null, so an operation must already have been created, for example
        /// by ApplyToFaces.
        /// </summary>
        public void ApplyToSelection(ModelContext context, SelectionSet selection, bool isFlipped)
        {
            _logger.Info(StringDecoder.DecodeString3());

            if (selection == null)
            {
                _logger.Warn(StringDecoder.DecodeString4());
                return;
            }

            context.Placement.Selection = selection;
            context.Placement.Parameters = context.Parameters;
            context.Placement.Variables = context.Variables;
            context.Placement.IsFlipped = isFlipped;

            context.Result = context.Placement.Build();
            context.ResultObjects = context.Placement.GetObjects();

            _logger.Info(StringDecoder.DecodeString5());
        }

        /// <summary>
        /// Rebuilds an existing operation with new faces and flags without applying it again.
        /// Unlike ApplyToFaces, it always sets IsFixed to true and uses the context fragment itself
        /// rather than the linked one.
        /// </summary>
        public void ApplyToFacePair(
            ModelContext context,
            SelectionSet selection,
            ModelFace startFace,
            ModelFace endFace,
            bool isReversed,
            bool isDetached)
        {
            _logger.Info(StringDecoder.DecodeString6());

            // With no operation on the context there is nothing to rebuild, so the method only
            // logs and returns.
            if (context.Placement == null)
            {
                _logger.Info(StringDecoder.DecodeString7());
                return;
            }

            context.Placement.IsDetached = isDetached;
            context.Placement.Profile = context.Fragment.Definition.Profile;
            context.Placement.Selection = selection;
            context.Placement.Parameters = context.Parameters;
            context.Placement.Variables = context.Variables;

            if (startFace != null)
                context.Placement.StartFace = startFace;

            if (endFace != null)
            {
                context.Placement.EndFace = endFace;
                context.Placement.BaseOperation = (Operation)endFace.Owner;
            }

            if (context.BaseOperation != null)
                context.Placement.BaseOperation = context.BaseOperation;

            if (context.AdditionalFaces != null && context.AdditionalFaces.Count > 0)
                context.Placement.AdditionalFaces = context.AdditionalFaces;

            context.Placement.FragmentOperation = context.Fragment.Instance as Fragment3D;
            context.Placement.Profile = context.Fragment.Definition.Profile;
            context.Placement.Selection = selection;
            context.Placement.Thickness = context.Fragment.Definition.Thickness.Value;
            context.Placement.IsReversed = isReversed;
            context.Placement.IsFixed = true;

            context.Result = context.Placement.Build();
            context.ResultObjects = context.Placement.GetObjects();

            _logger.Info(StringDecoder.DecodeString5());
        }

        /// <summary>
        /// Removes the placement: it deletes the document object with the operation's ObjectId,
        /// drops the placement attribute from the fragment instance, disposes the operation and
        /// clears it from the context.
        /// </summary>
        public void ApplyToDocument(ModelContext context, Document document)
        {
            _logger.Info(StringDecoder.DecodeString8());

            // Throws when the context, its Fragment or that fragment's Instance is null. This
            // check comes before the Placement check, so a missing instance fails even when there
            // is nothing to remove.
            if (context?.Fragment?.Instance == null)
                throw new ArgumentNullException(StringDecoder.DecodeString9());

            if (context.Placement == null)
            {
                _logger.Info(StringDecoder.DecodeString10());
                return;
            }

            var objects = new List<ModelObject> { document.GetObjectById(context.Placement.ObjectId) };
            if (objects.Count > 0)
            {
                // The delete is silent and disables smart-fragment macros, so removing the
                // operation object does not trigger them.
                document.DeleteObjects(
                    new ObjectArray(objects),
                    new DeleteOptions { Silent = true, DisableMacrosSmartFragments = true });
            }

            objects.Clear();

            ((ModelObject)context.Fragment.Instance).GetAttributes().DeleteAttribute(PlacementOperation.AttributeName);
            // Dispose and null come after the deletion and attribute removal, and ApplyChanges
            // then commits all of it to the document.
            context.Placement.Dispose();
            context.Placement = null;
            document.ApplyChanges();

            _logger.Info(StringDecoder.DecodeString11());
        }

        /// <summary>
        /// Routes a placement request by the definition's placement flag. When placement is enabled
        /// and an operation is already applied, it is rebuilt; otherwise a new one is created. When
        /// placement is disabled, the operation is removed.
        /// </summary>
        private void ApplyPlacement(
            ModelContext context,
            Document document,
            SelectionSet selection,
            ModelFace startFace,
            ModelFace endFace,
            bool isLinked,
            bool isFixed,
            bool isReversed = false)
        {
            _logger.Debug(StringDecoder.DecodeString12());

            // Only the context is checked here; a null Fragment or Definition would fail on the
            // next line.
            if (context == null)
                throw new ArgumentNullException(StringDecoder.DecodeString9());

            if (context.Fragment.Definition.IsPlacementEnabled)
            {
                if (context.Placement != null && context.Placement.IsApplied)
                {
                    // The isDetached argument is always false on this path, because the branch is
                    // reached only when IsPlacementEnabled is true.
                    ApplyToFacePair(context, selection, startFace, endFace, isReversed,
                        !context.Fragment.Definition.IsPlacementEnabled);
                }
                else
                {
                    ApplyToFaces(context, document, selection, startFace, endFace, isLinked, isFixed, isReversed);
                }
            }
            else
            {
                ApplyToDocument(context, document);
            }

            _logger.Debug(StringDecoder.DecodeString13());
        }

        /// <summary>
        /// Builds a fragment on the LCS supplied by the caller, on the bottom side. It records the
        /// definition's variant as an integer attribute, syncs the secondary and connector, and
        /// places the fragment when a target selection is present. Any exception is logged and
        /// rethrown unchanged.
        /// </summary>
        public PlacementResult Evaluate(LcsPlacementContext placementContext)
        {
            try
            {
                _logger.Info(StringDecoder.DecodeString14());

                var builder = new FragmentBuilder(placementContext.SourceObject, placementContext.Document);
                builder.Lcs = placementContext.Lcs;
                ((Object3D)builder.Shape).Transformations.SourceCSType = SourceLcsType;
                ((Object3D)builder.Shape).Transformations.AddBaseTransfGroup();
                builder.Side = GlobalIds.PlacementSide.Bottom;
                builder.Create();
                ((ModelObject)builder.Instance).GetAttributes().SetIntAttribute(
                    GlobalIds.DefinitionVariantAttribute, (int)placementContext.SourceObject.Variant);

                var context = new ModelContext(builder, placementContext.SourceObject, null,
                    placementContext.StartFace, placementContext.EndFace);

                // UpdateSecondary runs before UpdateConnector. When it creates or deletes a
                // secondary with a non-null selection, it already calls ApplyPlacement itself, so
                // one Evaluate call can place the fragment twice.
                UpdateSecondary(context, placementContext.Document, placementContext.TargetReference,
                    placementContext.StartFace, placementContext.EndFace, placementContext.IsReversed, false);
                UpdateConnector(context, placementContext.Document);

                if (placementContext.TargetReference != null)
                {
                    ApplyPlacement(context, placementContext.Document, placementContext.TargetReference,
                        placementContext.StartFace, placementContext.EndFace, true, true, placementContext.IsReversed);
                }

                _logger.Info(StringDecoder.DecodeString15());
                return new PlacementResult(context);
            }
            catch (Exception e)
            {
                global::Logging.LoggerExtensions.LogError(_logger, StringDecoder.DecodeString16(), e);
                throw;
            }
        }

        /// <summary>
        /// Builds a fragment on a connector: it finds the connector fragment's LCS named by
        /// ReferenceName and derives a points LCS from it. The fragment is placed on the top side
        /// and rotated 270 degrees about RotationAxis. It records the reference name and the
        /// connector's object id, syncs the secondary (in connector mode) and the connector, and
        /// can resolve references into the returned flags.
        /// </summary>
        public PlacementResult Evaluate(ConnectorPlacementContext placementContext)
        {
            try
            {
                _logger.Info(StringDecoder.DecodeString17());

                // Null-conditional access makes both a null context and a null Connector throw the
                // same ArgumentNullException.
                if (placementContext?.Connector == null)
                    throw new ArgumentNullException(StringDecoder.DecodeString18());

                LCS referenceLcs = App.Controls.FragmentExtensions.FindLcs(
                    placementContext.Connector.Fragment as Fragment3D, placementContext.ReferenceName);

                if (referenceLcs == null)
                {
                    // The decoded text is used as a format string with the reference name as its
                    // single argument, both for the warning and for the exception message.
                    string message = StringDecoder.DecodeString19();
                    _logger.Warn(message, placementContext.ReferenceName);
                    throw new ArgumentException(string.Format(message, placementContext.ReferenceName));
                }

                PointsLCS pointsLcs = LcsHelpers.CreatePointsLcs(referenceLcs);

                var builder = new FragmentBuilder(placementContext.SourceObject, placementContext.Document);
                builder.Lcs = pointsLcs;
                builder.Side = GlobalIds.PlacementSide.Top;
                builder.Create();
                ((Object3D)builder.Shape).Transformations.SourceCSType = SourceLcsType;
                ((Object3D)builder.Shape).Transformations.AddBaseTransfGroup().AddRotateTransf(RotationAxis, 270.0);
                ((ModelObject)builder.Instance).GetAttributes().SetTextAttribute(
                    GlobalIds.ReferenceNameAttribute, placementContext.ReferenceName);
                ((ModelObject)builder.Instance).GetAttributes().SetRealAttribute(
                    GlobalIds.ConnectorIdAttribute,
                    (double)(ulong)((ModelObject)placementContext.Connector.Fragment).ObjectId);

                var context = new ModelContext(builder, placementContext.SourceObject, placementContext.Connector,
                    null, null);
                // StartFace is set after construction because the constructor call passes null for
                // both faces here.
                context.StartFace = placementContext.StartFace;

                UpdateSecondary(context, placementContext.Document, placementContext.TargetReference,
                    placementContext.StartFace, placementContext.EndFace, placementContext.IsReversed, true);
                UpdateConnector(context, placementContext.Document);

                // When ResolveReferences is off, both flags are false, the same as the
                // single-argument PlacementResult constructor produces.
                PlacementFlags flags = placementContext.ResolveReferences
                    ? ResolveReferences(context, placementContext.Document, placementContext.ReferenceName)
                    : new PlacementFlags(false, false);

                if (placementContext.TargetReference != null)
                {
                    ApplyPlacement(context, placementContext.Document, placementContext.TargetReference,
                        placementContext.StartFace, placementContext.EndFace, true, true, placementContext.IsReversed);
                }

                _logger.Info(StringDecoder.DecodeString20());
                return new PlacementResult(context, flags);
            }
            catch (Exception e)
            {
                global::Logging.LoggerExtensions.LogError(_logger, StringDecoder.DecodeString21(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns null when the context's fragment is not a FragmentBuilder, so callers must
        /// handle a missing fragment.
        /// </summary>
        private static Fragment3D GetFragment(ModelContext context)
        {
            Fragment3D fragment = null;
            var builder = context.Fragment as FragmentBuilder;
            if (builder != null)
                fragment = builder.Fragment;

            return fragment;
        }

        /// <summary>
        /// Looks up the connector through the fragment's connector-id attribute and deletes it if
        /// found; a missing connector is only logged.
        /// </summary>
        private void DeleteConnector(Document document, Fragment3D fragment)
        {
            _logger.Debug(StringDecoder.DecodeString22());

            Fragment3D connector = FindConnector(fragment, document);
            if (connector != null)
            {
                document.DeleteObjects(new ObjectArray(connector), new DeleteOptions(true));
                _logger.Debug(StringDecoder.DecodeString23());
                return;
            }

            _logger.Debug(StringDecoder.DecodeString24());
        }

        /// <summary>
        /// Reads the connector id stored on the fragment by CreateConnector. Unlike FindSecondary,
        /// it looks the id up even when it is zero; the as-cast yields null when the object is
        /// missing or is not a Fragment3D.
        /// </summary>
        private Fragment3D FindConnector(Fragment3D fragment, Document document)
        {
            ulong id = (ulong)fragment.GetAttributes().GetRealAttribute(GlobalIds.ConnectorFragmentIdAttribute);
            return document.GetObjectById((ObjectId)id) as Fragment3D;
        }

        /// <summary>
        /// Brings the connector in line with the definition's ConnectorMode. Enabled with no
        /// connector creates one, and Disabled deletes any existing one. Enabled with a connector
        /// already present, any other mode, or a null definition leaves things unchanged.
        /// </summary>
        private void UpdateConnector(ModelContext context, Document document)
        {
            _logger.Debug(StringDecoder.DecodeString25());

            if (context == null)
                throw new ArgumentNullException(StringDecoder.DecodeString9());

            if (document == null)
                throw new ArgumentNullException(StringDecoder.DecodeString26());

            Fragment3D fragment = GetFragment(context);
            Fragment3D connector = FindConnector(fragment, document);

            if (context.Fragment.Definition != null &&
                context.Fragment.Definition.ConnectorMode == ConnectorMode.Enabled &&
                connector == null)
            {
                CreateConnector(fragment, document);
                return;
            }

            if (context.Fragment.Definition != null &&
                context.Fragment.Definition.ConnectorMode == ConnectorMode.Disabled)
            {
                DeleteConnector(document, fragment);
            }
        }

        /// <summary>
        /// Loads the connector fragment from the library path and fixes its connector LCS to the
        /// fragment's connector LCS. It then regenerates it, sets its BOM mode, and links the two
        /// fragments both ways through id attributes.
        /// </summary>
        private void CreateConnector(Fragment3D fragment, Document document)
        {
            _logger.Debug(StringDecoder.DecodeString27());

            string path = LibraryPaths.Root + LibraryPaths.ConnectorFragment;
            string lcsName = GlobalIds.ConnectorLcs;
            string connectorLcsName = LcsNames.Connector;

            LCS lcs = null;
            if (fragment != null)
                lcs = App.Controls.FragmentExtensions.FindLcs(fragment, lcsName);

            // A null fragment or a missing connector LCS means no connector is created, and the
            // only trace is the closing debug log.
            if (lcs != null)
            {
                var connector = new Fragment3D(path, document);
                connector.FixByFragmentLCSToConnector(connectorLcsName, lcs);
                ((ModelObject)connector).Regenerate(true);
                connector.IncludeInNewBom = ConnectorBomMode;

                fragment.GetAttributes().SetRealAttribute(
                    GlobalIds.ConnectorFragmentIdAttribute, (double)(ulong)connector.ObjectId);
                connector.GetAttributes().SetRealAttribute(
                    GlobalIds.OwnerFragmentIdAttribute, (double)(ulong)fragment.ObjectId);
            }

            _logger.Debug(StringDecoder.DecodeString28());
        }

        /// <summary>
        /// Starts both flags at false and lets the context set them through ref arguments, then
        /// returns them as PlacementFlags.
        /// </summary>
        private PlacementFlags ResolveReferences(ModelContext context, Document document, string referenceName)
        {
            _logger.Debug(StringDecoder.DecodeString29());

            if (context == null)
                throw new ArgumentNullException(StringDecoder.DecodeString9());

            bool keepSource = false, keepTarget = false;
            context.ResolveReferences(document, referenceName, ref keepSource, ref keepTarget);

            _logger.Debug(StringDecoder.DecodeString30());
            return new PlacementFlags(keepSource, keepTarget);
        }

        /// <summary>
        /// For a primary fragment, it creates the secondary if none is linked and otherwise pushes
        /// the current definition to it. For any other role, it hands over to DeleteSecondary,
        /// which acts only on the secondary role.
        /// </summary>
        private void UpdateSecondary(
            ModelContext context,
            Document document,
            SelectionSet selection,
            ModelFace startFace,
            ModelFace endFace,
            bool isReversed = false,
            bool isConnector = false)
        {
            _logger.Debug(StringDecoder.DecodeString31());

            if (context == null)
            {
                _logger.Warn(StringDecoder.DecodeString32());
                return;
            }

            Fragment3D fragment = GetFragment(context);
            if (fragment == null)
            {
                _logger.Warn(StringDecoder.DecodeString33());
                return;
            }

            Fragment3D secondary = FindSecondary(document, fragment);

            if (context.Fragment.Definition.Role == FragmentRole.Primary)
            {
                if (secondary == null)
                {
                    // CreateSecondary receives the already resolved fragment so that it does not
                    // look it up again.
                    CreateSecondary(context, document, selection, startFace, endFace, isReversed, isConnector, fragment);
                    return;
                }

                UpdateSecondaryDefinition(context, document);
                return;
            }

            DeleteSecondary(context, document, selection, startFace, endFace, isReversed);
        }

        /// <summary>
        /// Creates a secondary fragment from a clone of the primary's definition, with the
        /// connector disabled and the role set to secondary, so that UpdateConnector and
        /// UpdateSecondary never act on it as a primary. In connector mode it uses the
        /// connector-specific LCS and the top side; otherwise it uses the bottom side.
        /// </summary>
        private void CreateSecondary(
            ModelContext context,
            Document document,
            SelectionSet selection,
            ModelFace startFace,
            ModelFace endFace,
            bool isReversed,
            bool isConnector,
            Fragment3D fragment)
        {
            _logger.Debug(StringDecoder.DecodeString34());

            string lcsName = GlobalIds.SecondaryLcs;
            GlobalIds.PlacementSide side = GlobalIds.PlacementSide.Bottom;
            if (isConnector)
            {
                lcsName = GlobalIds.SecondaryConnectorLcs;
                side = GlobalIds.PlacementSide.Top;
            }

            LCS lcs = LcsHelpers.CreatePointsLcs(App.Controls.FragmentExtensions.FindLcs(fragment, lcsName));

            FragmentDefinition definition = context.Fragment.Definition.Clone();
            definition.ConnectorMode = ConnectorMode.Disabled;
            definition.Role = FragmentRole.Secondary;

            var builder = new FragmentBuilder(definition, document);
            builder.Lcs = lcs;
            builder.Side = side;
            builder.Create();

            // The ids are cross-linked in both directions: the secondary stores its primary, and
            // the primary stores its secondary for FindSecondary.
            builder.Fragment.GetAttributes().SetRealAttribute(
                GlobalIds.PrimaryFragmentIdAttribute, (double)(ulong)fragment.ObjectId);
            fragment.GetAttributes().SetRealAttribute(
                GlobalIds.SecondaryFragmentIdAttribute, (double)(ulong)builder.Fragment.ObjectId);

            // ApplyChanges commits the new fragment before it is stored as LinkedFragment, which
            // ApplyToFaces reads to anchor the primary placement.
            document.ApplyChanges();
            context.LinkedFragment = builder;

            _logger.Debug(StringDecoder.DecodeString35());

            if (selection == null)
                return;

            ApplyPlacement(context, document, selection, startFace, endFace, true, true, isReversed);
        }

        /// <summary>
        /// Updates an existing secondary in place with a fresh clone of the primary's definition,
        /// again with the connector disabled and the role set to secondary. A non-primary role, a
        /// missing fragment or a missing secondary returns after logging.
        /// </summary>
        private void UpdateSecondaryDefinition(ModelContext context, Document document)
        {
            _logger.Debug(StringDecoder.DecodeString36());

            if (context.Fragment.Definition.Role != FragmentRole.Primary)
            {
                _logger.Debug(StringDecoder.DecodeString37());
                return;
            }

            Fragment3D fragment = GetFragment(context);
            if (fragment == null)
            {
                _logger.Debug(StringDecoder.DecodeString38());
                return;
            }

            Fragment3D secondary = FindSecondary(document, fragment);
            if (secondary == null)
            {
                _logger.Debug(StringDecoder.DecodeString39());
                return;
            }

            var builder = new FragmentBuilder(secondary, FragmentOpenMode.Existing);
            FragmentDefinition definition = context.Fragment.Definition.Clone();
            definition.ConnectorMode = ConnectorMode.Disabled;
            definition.Role = FragmentRole.Secondary;
            builder.Definition = definition;
            builder.Update();

            _logger.Debug(StringDecoder.DecodeString40());
        }

        /// <summary>
        /// An id of 0 is taken to mean that no secondary is linked, and returns null without a
        /// document lookup.
        /// </summary>
        private static Fragment3D FindSecondary(Document document, Fragment3D fragment)
        {
            ulong id = (ulong)fragment.GetAttributes().GetRealAttribute(GlobalIds.SecondaryFragmentIdAttribute);
            Fragment3D secondary = null;
            if (id != 0)
                secondary = document.GetObjectById((ObjectId)id) as Fragment3D;

            return secondary;
        }

        /// <summary>
        /// Acts only when the context fragment has the secondary role and its own secondary-id
        /// attribute points to a fragment. It deletes that fragment's connector first and then the
        /// fragment itself, and removes the id attribute so FindSecondary no longer finds it.
        /// </summary>
        private void DeleteSecondary(
            ModelContext context,
            Document document,
            SelectionSet selection,
            ModelFace startFace,
            ModelFace endFace,
            bool isReversed)
        {
            _logger.Debug(StringDecoder.DecodeString41());

            if (context.Fragment.Definition.Role != FragmentRole.Secondary)
            {
                _logger.Debug(StringDecoder.DecodeString42());
                return;
            }

            Fragment3D fragment = GetFragment(context);
            if (fragment == null)
            {
                _logger.Debug(StringDecoder.DecodeString43());
                return;
            }

            Fragment3D secondary = FindSecondary(document, fragment);
            if (secondary == null)
            {
                _logger.Debug(StringDecoder.DecodeString44());
                return;
            }

            DeleteConnector(document, secondary);
            document.DeleteObjects(new ObjectArray(secondary), new DeleteOptions(true));
            fragment.GetAttributes().DeleteAttribute(GlobalIds.SecondaryFragmentIdAttribute);

            // With a selection, the fragment is placed again through ApplyPlacement after the
            // deletion.
            if (selection == null)
                return;

            ApplyPlacement(context, document, selection, startFace, endFace, true, true, isReversed);
        }
    }
}
