/*
 * Drives an interactive 3D command that builds straight stairs inside one open document change:
 * the user picks a coordinate system, a placement pair and a side pair, edits a preset collection
 * in a property panel, and the step generator turns that collection into an LCS, operations and
 * object groups. Each regeneration first deletes what the previous one created, so only one
 * generated set exists at a time. Picks run as sub-commands. automenuMode records which pick is
 * running, so that OnInitialize applies its result and Cleanup and OnExit leave the shared state
 * alone meanwhile. Change messages from the event bus and panel events only raise flags in
 * buttonState and recompute the step layout, while keys rotate, reset, apply or finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using A;
using a;
using App.Bindings;
using c;
using D;
using E;
using k;
using L;
using l;
using NLog;
using Resources;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Visual;
using StringTable = StairsFavorites.Resources.StringTable;
// The stairs model and services this command works with, under the names this file gives them: the straight-stairs
// model (FavoriteCollection) over the model context (Dk) and change notifier (EventBus), 057's straight-stairs builder
// (Ly) and its result (LY), the riser calculator (ke) and step divider (Le); the preset editor panel (oQ); the
// start mode (kx); the running plug-in (CommandContext); a picked beam's catalogue profile (IStairFavorite).
using FavoriteCollection = L.FavoriteCollection;
using Dk = D.ModelContext;
using EventBus = A.EventBus;
using Ly = global::Stairs.Favorites.IFeatureBuilder;
using LY = global::Stairs.Favorites.LcsPointsSource;
using ke = App.Core.IEvaluator;
using Le = App.Utilities.IProfileSource;
using oQ = App.Bindings.StraightStairsFavoriteEditor;
using kx = k.CommandMode;
using CommandContext = App.Commands.MainPlugin;
using CursorCommandArgs = M.CursorCommandArgs;
using IStairFavorite = global::Stairs.Catalog.Dimension;
// The change messages the command reacts to (short names), as 057's model and 009's panels send them: a flight's
// length (ko: the steps are laid out again), its gradient limits (kp: the contour), the left and right stringer
// profile (kj, kM), the construction height (kk: rebuild), the construction mode (kL: reset), the first and second
// stringer (kl, kK: the sides), the preset selected (Lz), a stringer material (lA), a flight's undercutting (kI).
using ko = App.Core.ParameterHolder;
using kp = App.Core.RangeLimits;
using kj = global::Stairs.Favorites.PrimaryDimension;
using kM = global::Stairs.Favorites.SecondaryDimension;
using kk = App.Core.OptionalRule;
using kL = App.Core.ComponentHolder;
using kl = k.PrimaryFlightMessage;
using kK = k.SecondaryFlightMessage;
using Lz = k.FavoriteSelectedMessage;
using lA = App.Core.GammaRule;
using kI = App.Core.ParameterWrapper;
using Formatter = a.Formatter;

namespace StairsFavorites
{
    /// <summary>
    /// One instance holds the whole session: the open document change, the generated objects, the
    /// three pick sub-commands and the property panel. All of these are released together in
    /// Cleanup, and ApplyAndRestart rebuilds them.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false)]
    [System.Reflection.Obfuscation(Exclude = false)]
    [System.Reflection.Obfuscation(Exclude = false)]
    internal class LcsTransformCommand : PickCommandBase
    {
        /// <summary>
        /// The document every pick, generation, deletion and change bracket acts on, fixed for the
        /// command's lifetime.
        /// </summary>
        private readonly Document document;
        /// <summary>
        /// Operations produced by the latest generation. DeleteGenerated removes them from the
        /// document before the next one is built.
        /// </summary>
        private List<Operation> operations;
        /// <summary>
        /// Coordinate system returned by the latest generation. It is null until something has been
        /// generated, and that decides whether Z rotates or cycles orientationIndex.
        /// </summary>
        private LCS lcs;
        private ObjectId? primaryObjectId;
        private ObjectId? secondaryObjectId;
        /// <summary>
        /// Which pick sub-command was last started. The Apply*Pick methods read their pick's result
        /// only when this matches, then move it to bHz, and Cleanup and OnExit act only when it
        /// holds its default value.
        /// </summary>
        private AutomenuMode automenuMode;
        private CommandKind commandKind;
        /// <summary>
        /// Value commandKind returns to when an apply sub-state ends, either through Finish or
        /// after OnParameterApplied.
        /// </summary>
        private CommandKind previousCommandKind;
        /// <summary>
        /// Accumulated change flags ORed in by pick results and messages, for example Modified |
        /// Profile after a kj message. Every generation resets it to 0.
        /// </summary>
        private ButtonState buttonState;
        private bool started;
        private bool primarySelected;
        private bool secondarySelected;
        /// <summary>
        /// True once a generation produced at least one operation. It tells GenerateSteps and
        /// GenerateResult there is something to delete first.
        /// </summary>
        private bool hasOperations;
        /// <summary>
        /// Returned by each generation result and passed back into the next generator call, so it
        /// carries over between builds.
        /// </summary>
        private bool resultFlag;
        /// <summary>
        /// Orientation choice passed to the generator. It stays within 0 to 3 because
        /// RotateZOrCycle wraps it.
        /// </summary>
        private int orientationIndex;
        private Model3DObjectGroup helperGroup;
        private Model3DObjectGroup firstPlacementGroup;
        private Model3DObjectGroup secondPlacementGroup;
        private Model3DObjectGroup thirdPlacementGroup;
        private Model3DObjectGroup fourthPlacementGroup;
        /// <summary>
        /// Handle from Application.LockUpdateUI taken in the constructor. Cleanup disposes it once
        /// and then clears it so a second Cleanup skips it.
        /// </summary>
        private IDisposable uiLock;
        private oQ propertyWindow;
        private DualObjectPickCommand placePickCommand;
        private DualObjectPickCommand sidePickCommand;
        private ModePickCommand lcsPickCommand;
        private readonly Dk favoriteSource;
        private readonly Ly stepGenerator;
        private readonly EventBus eventBus;
        /// <summary>
        /// Stays true for the whole constructor body, so OnMessage ignores anything raised while
        /// fields are still being assigned.
        /// </summary>
        private readonly bool constructing;
        private readonly FavoriteContext favoriteContext;
        private kx sourceMode;
        private readonly ke heightCalculator;
        private readonly Le stepDistributor;
        private readonly ILogger logger;
        private FavoriteCollection favorites;
        /// <summary>
        /// Groups from generation. GenerateSteps appends to this list and DeleteGenerated empties
        /// it.
        /// </summary>
        private List<Model3DObjectGroup> groups = new List<Model3DObjectGroup>();
        /// <summary>
        /// Degrees added per key press. Each press appends another rotation, so two presses of A
        /// add two 90° rotations.
        /// </summary>
        private const double RotationAngle = 90d;

        //command state
        protected override void HandleKeyDown(TFlex.Command.KeyEventArgs args)
        {
            // The base handler runs first, so its key handling happens before the command's own
            // mapping.
            base.HandleKeyDown(args);
            // Letter keys and numeric key codes map to command actions, and unmapped keys are
            // ignored. Both 1021 and 10001 lead to Finish.
            var commands = new Dictionary<KeyCode, Action>()
            {
                { (KeyCode)'O', RotateY },
                { (KeyCode)'R', Reset },
                { (KeyCode)'A', RotateX },
                { (KeyCode)'Z', RotateZOrCycle },
                { (KeyCode)1009, Application.ShowHelp },
                { (KeyCode)1014, ApplyAndRestart },
                { (KeyCode)1021, Finish },
                { (KeyCode)10001, Finish }
            };
            var key = args.a();
            if (commands.TryGetValue(key, out var action))
            {
                action.Invoke();
            }
        }

        /// <summary>
        /// Calls favorites.o(), then regenerates the preview from the current picks and clears the
        /// change flags.
        /// </summary>
        private void Reset()
        {
            favorites.o();
            GenerateSteps();
            buttonState = 0;
            UpdateCommandState(automenuMode, commandKind, buttonState, hasOperations, primarySelected);
        }

        /// <summary>
        /// Commits the current stairs and starts a new session in the same command. The final
        /// generation runs first, then the open change is ended with EndChanges, and afterwards
        /// every piece of session state is replaced with a fresh, empty one.
        /// </summary>
        private void ApplyAndRestart()
        {
            GenerateResult();
            if (FavoriteOptionCatalog.ApplyEditsAtOnce)
            {
                document.ApplyChanges(FavoriteOptionCatalog.RegenerateOnApply);
                propertyWindow.a();
            }

            // Non-actual file links are refreshed before EndChanges so the committed change
            // includes them.
            document.FileLinks.RefreshNonActual();
            document.EndChanges(true, true);

            // A new collection and empty operations list mean later generations start clean and
            // never delete the objects just committed.
            favorites = new FavoriteCollection(favoriteSource, eventBus);
            operations = new List<Operation>();
            lcs = null;
            buttonState = 0;
            primarySelected = false;
            secondarySelected = false;
            primarySelected = false;
            secondarySelected = false;
            hasOperations = false;
            commandKind = CommandKind.Idle;
            orientationIndex = 0;

            // Cleanup disposes the old panel and pick commands here. CreatePropertyWindow below
            // then builds a new panel, because propertyWindow is null again.
            Cleanup();
            G();
            Cleanup();
            G();

            ClearGroups();
            CreatePropertyWindow();
            AttachPropertyWindow();
            propertyWindow.b();
            // Opens a new change for the next stairs. It does nothing if a change is already open.
            BeginDocumentChanges();
            buttonState = 0;
            UpdateCommandState(automenuMode, commandKind, buttonState, hasOperations, primarySelected);
        }

        /// <summary>
        /// Inside an apply sub-state (ApplyBoth, ApplyFirst or ApplySecond), Finish only leaves
        /// that sub-state and returns to previousCommandKind. Otherwise it cleans up and ends the
        /// command by moving to a null state.
        /// </summary>
        private void Finish()
        {
            if (commandKind == CommandKind.ApplyBoth || commandKind == CommandKind.ApplyFirst || commandKind == CommandKind.ApplySecond)
            {
                commandKind = previousCommandKind;
                base.A((int)commandKind);
                UpdateCommandState(automenuMode, commandKind, buttonState, hasOperations, primarySelected);
                return;
            }

            Cleanup();
            base.Command.GoToNextState((CommandState)null);
        }

        private void ClearGroups()
        {
            firstPlacementGroup = null;
            secondPlacementGroup = null;
            thirdPlacementGroup = null;
            fourthPlacementGroup = null;
        }

        /// <summary>
        /// All generated objects are gathered into one list and deleted in a single call, then the
        /// changes are applied. Emptying the lists and setting hasOperations to false stops a later
        /// call from deleting the same objects twice.
        /// </summary>
        private void DeleteGenerated()
        {
            var deleteList = new List<ModelObject>();
            deleteList.AddRange(operations.Where(o => o != null));
            deleteList.AddRange(groups.Where(o => o != null));
            if (lcs != null)
            {
                deleteList.Add(lcs);
            }
            document.DeleteObjects(new ObjectArray(deleteList), new DeleteOptions(true));
            document.ApplyChanges();
            lcs = null;
            operations.Clear();
            groups.Clear();
            hasOperations = false;
        }

        /// <summary>
        /// Builds the preview: it deletes any earlier result, calls the generator with true as its
        /// last argument, and keeps the returned LCS, flag, operations and groups. The wait cursor
        /// covers the whole rebuild.
        /// </summary>
        private void GenerateSteps()
        {
            Application.ActiveMainWindow.StartWaitCursor();

            if (hasOperations)
            {
                DeleteGenerated();
            }

            // Arguments include both picked object ids, the LCS pick's secondary object (null if
            // no LCS pick exists), the orientation, the previous result flag and the preset
            // collection.
            LY result = stepGenerator.A(
                document,
                primaryObjectId,
                secondaryObjectId,
                lcsPickCommand?.GetSecondaryObject(),
                orientationIndex,
                resultFlag,
                favorites,
                true);

            lcs = result.a();
            resultFlag = result.B();
            // Operations are replaced, while groups are appended. DeleteGenerated has already
            // emptied groups whenever a previous result existed.
            operations = result.A().OfType<Operation>().ToList();
            groups.AddRange(result.A().OfType<Model3DObjectGroup>());

            // hasOperations is only ever set to true here, so an empty result leaves the flag as
            // it was. After a deletion that means false.
            if (operations != null && operations.Count > 0)
            {
                hasOperations = true;
            }

            if (FavoriteOptionCatalog.ApplyEditsAtOnce)
            {
                document.ApplyChanges(FavoriteOptionCatalog.RegenerateOnApply);
            }

            buttonState = 0;
            UpdateCommandState(automenuMode, commandKind, buttonState, hasOperations, primarySelected);
            Application.ActiveMainWindow.EndWaitCursor();
        }

        /// <summary>
        /// Builds the final result with false as the generator's last argument. It rebuilds only
        /// when sourceMode is its default value or Interactive, and otherwise it just applies
        /// pending changes. Either way it clears the selection and the pick flags.
        /// </summary>
        private void GenerateResult()
        {
            Application.ActiveMainWindow.StartWaitCursor();
            if (sourceMode == 0 || sourceMode == kx.Interactive)
            {
                if (hasOperations)
                {
                    DeleteGenerated();
                }

                LY result = stepGenerator.A(
                    document,
                    primaryObjectId,
                    secondaryObjectId,
                    lcsPickCommand?.GetSecondaryObject(),
                    orientationIndex,
                    resultFlag,
                    favorites,
                    false);

                lcs = result.a();
                resultFlag = result.B();
                // Only Operation objects from the result are kept, and groups from this build are
                // not added to the groups list.
                operations.Clear();
                foreach (ModelObject o in result.A())
                {
                    if (o is Operation op)
                    {
                        operations.Add(op);
                    }
                }
                document.Selection.DeselectAll();
            }

            if (FavoriteOptionCatalog.ApplyEditsAtOnce)
            {
                document.ApplyChanges(FavoriteOptionCatalog.RegenerateOnApply);
            }

            document.Selection.DeselectAll();
            Application.ActiveMainWindow.EndWaitCursor();
            buttonState = 0;
            primarySelected = false;
            secondarySelected = false;
            UpdateCommandState(automenuMode, commandKind, buttonState, hasOperations, primarySelected);
        }

        /// <summary>
        /// Looks for an existing group with the helper name before creating one, so running the
        /// command again reuses that group instead of adding a duplicate.
        /// </summary>
        private void EnsureHelperGroup()
        {
            if (helperGroup != null)
            {
                return;
            }

            foreach (Model3DObjectGroup group in Document3D.GetModel3DObjectGroups(document))
            {
                if (group.Name == StairCommandTexts.gY())
                {
                    helperGroup = group;
                    break;
                }
            }
            if (helperGroup != null)
            {
                return;
            }

            helperGroup = new Model3DObjectGroup(document, StairCommandTexts.gY(), (ObjectType)29);
        }

        /// <summary>
        /// Returns early when a change is already open, so repeated calls from OnInitialize and
        /// ApplyAndRestart never nest changes. In Manual mode the change gets a different label.
        /// </summary>
        private void BeginDocumentChanges()
        {
            if (document.IsChanging())
            {
                return;
            }

            var changeText = Labels.ba();
            if (sourceMode == kx.Manual)
            {
                changeText = Labels.bL();
            }
            document.BeginChanges(changeText);
        }

        public override string CommandName => StringTable.Text285();

        /// <summary>
        /// Resolves the services, attaches OnMessage to the event bus, and uses the supplied preset
        /// collection or a new one when null is passed. It also locks UI updates until Cleanup.
        /// </summary>
        public LcsTransformCommand(CommandContext context, Document document, ServiceLocator services, FavoriteCollection initialFavorites, kx mode) : base(context, DocumentGuids.a(document), services)
        {
            constructing = true;
            sourceMode = mode;
            favoriteSource = services.A<Dk>();
            stepGenerator = services.A<Ly>();
            heightCalculator = services.A<ke>();
            stepDistributor = services.A<Le>();
            logger = services.A<ILogger>();
            this.document = document;
            eventBus = services.A<EventBus>();
            favoriteContext = services.A<FavoriteContext>();
            eventBus.A(new EventHandler<MessageEventArgs>(OnMessage));
            favorites = initialFavorites ?? new FavoriteCollection(favoriteSource, eventBus);

            operations = new List<Operation>();
            lcs = null;
            placePickCommand = null;
            sidePickCommand = null;
            lcsPickCommand = null;

            buttonState = 0;
            started = true;
            primarySelected = false;
            secondarySelected = false;
            hasOperations = false;
            commandKind = CommandKind.Idle;

            uiLock = Application.LockUpdateUI(this.document);
            constructing = false;
        }

        /// <summary>
        /// Runs when the command starts and again when control returns from a pick sub-command.
        /// Only the Apply*Pick method whose mode matches automenuMode acts, and it consumes that
        /// pick's result.
        /// </summary>
        public override void OnInitialize(InitializeEventArgs e)
        {
            base.OnInitialize(e);
            BeginDocumentChanges();
            SetFilters();
            CreatePropertyWindow();
            AttachPropertyWindow();
            EnsureHelperGroup();
            // The three apply steps run after the panel exists, because ApplyPickedObjects
            // refreshes propertyWindow.
            ApplyPlacePick();
            ApplySidePick();
            ApplyLcsPick();
            UpdateCommandState(automenuMode, commandKind, buttonState, hasOperations, primarySelected);
            propertyWindow?.b();
            // With nothing picked yet, the LCS pick starts straight away. FinishIfPickCancelled
            // then ends the command if that pick has been cancelled.
            StartPickIfNothingSelected();
            FinishIfPickCancelled();
            Application.ActiveMainWindow.StatusBar.Prompt = string.Empty;
            commandKind = 0;
            Application.ActiveMainWindow.EndWaitCursor();
        }

        //Stage 1 Select
        private void SetFilters()
        {
            base.A(13, StringTable.Text286(), StairCommandTexts.ig(), true);
            base.A(12, StringTable.Text286(), StairCommandTexts.ig(), true);
            base.A(7, StringTable.Text286(), StairCommandTexts.ig(), true);
        }

        /// <summary>
        /// Starts the LCS pick only on the first entry, when no primary object is known and no LCS
        /// pick command exists yet.
        /// </summary>
        private void StartPickIfNothingSelected()
        {
            if (primaryObjectId == null && lcsPickCommand == null)
            {
                StartLcsPick();
            }
        }

        /// <summary>
        /// Reads the LCS pick's outcome: it takes the primary object id, sets the selected flags
        /// from the cancel state and non-null objects, marks the picked objects, and passes the
        /// pick's property page to favorites.C.
        /// </summary>
        private void ApplyLcsPick()
        {
            if (automenuMode == AutomenuMode.bhA)
            {
                if (lcsPickCommand != null && !lcsPickCommand.GetCancelled())
                {
                    primaryObjectId = lcsPickCommand?.GetPrimaryObject()?.ObjectId;
                    primarySelected = !(lcsPickCommand?.GetCancelled() ?? true) && primaryObjectId != null;
                    secondarySelected = !(lcsPickCommand?.GetCancelled() ?? true) && lcsPickCommand?.GetSecondaryObject() != null;
                    buttonState |= ButtonState.Picked;
                    if (primarySelected)
                    {
                        base.A(lcsPickCommand?.GetPrimaryObject());
                        base.A(lcsPickCommand?.GetPrimaryObject(), (MarkManager.Style)16);
                    }

                    if (secondarySelected)
                    {
                        base.A(lcsPickCommand?.GetSecondaryObject());
                        base.A(lcsPickCommand?.GetSecondaryObject(), (MarkManager.Style)16);
                    }

                    favorites.C(new Parameter(lcsPickCommand.GetPropertyPage()));
                }
                else
                {
                    buttonState |= 0;
                }

                automenuMode = AutomenuMode.bHz;
            }
        }

        /// <summary>
        /// Applies the side pick's two objects through ApplyPickedObjects and flags the change. A
        /// cancelled or missing pick leaves the state unchanged, but automenuMode is still moved
        /// on.
        /// </summary>
        private void ApplySidePick()
        {
            if (automenuMode == AutomenuMode.bhB)
            {
                if (sidePickCommand != null && !sidePickCommand.GetCancelled())
                {
                    ApplyPickedObjects(sidePickCommand.GetSecondaryObject(), sidePickCommand.GetPrimaryObject(), automenuMode);
                    buttonState = buttonState | ButtonState.Modified | ButtonState.Picked;
                }
                else
                {
                    buttonState |= 0;
                }

                automenuMode = AutomenuMode.bHz;
            }
        }

        /// <summary>
        /// Applies a placement pick. After a new placement, any rotations already stored on the LCS
        /// are deleted so they are not carried over to the new position.
        /// </summary>
        private void ApplyPlacePick()
        {
            if (automenuMode == AutomenuMode.bha)
            {
                if (placePickCommand != null && !placePickCommand.GetCancelled())
                {
                    ApplyPickedObjects(placePickCommand.GetSecondaryObject(), placePickCommand.GetPrimaryObject(), automenuMode);
                    buttonState = buttonState | ButtonState.Modified | ButtonState.Picked;
                    if (lcs != null && automenuMode == AutomenuMode.bha && lcs.Transformations.GetBaseTransfCount() != 0)
                    {
                        lcs.Transformations.DeleteAllBaseTransfGroups();
                    }
                }
                else
                {
                    buttonState |= 0;
                }

                automenuMode = AutomenuMode.bHz;
            }
        }

        /// <summary>
        /// Stores height and length expressions from the two picked objects on the first preset
        /// entry. It then creates two new document variables from expressions the entry supplies
        /// and regenerates each one at once. First() throws when the collection has no entries.
        /// </summary>
        private void SetPlacementAttributes(ModelObject p1, ModelObject p2)
        {
            favorites.N().First().a(FlightExpressions.Height(p1, p2));
            favorites.N().First().B(FlightExpressions.Length(p1, p2));
            favorites.N().First().b().Variable = new Variable(document)
            {
                Expression = favorites.N().First().V()
            };
            favorites.N().First().b().Variable.Regenerate(true);
            favorites.N().First().C().Variable = new Variable(document)
            {
                Expression = favorites.N().First().v()
            };
            favorites.N().First().C().Variable.Regenerate(true);
        }

        /// <summary>
        /// Same pattern as SetPlacementAttributes but for width: one expression is stored, and one
        /// variable is created and regenerated.
        /// </summary>
        private void SetSideAttribute(ModelObject p1, ModelObject p2)
        {
            favorites.N().First().b(FlightExpressions.Width(p1, p2));
            favorites.N().First().B().Variable = new Variable(document)
            {
                Expression = favorites.N().First().W()
            };
            favorites.N().First().B().Variable.Regenerate(true);
        }

        /// <summary>
        /// Both objects must be present, otherwise nothing changes. Callers pass the pick's
        /// secondary object as p1 and its primary as p2, so primaryObjectId receives the pick's
        /// secondary object.
        /// </summary>
        private void ApplyPickedObjects(ModelObject p1, ModelObject p2, AutomenuMode mode)
        {
            if (p1 == null || p2 == null)
            {
                return;
            }

            switch (mode)
            {
                case AutomenuMode.bha:
                    SetPlacementAttributes(p1, p2);
                    primaryObjectId = p1.ObjectId;
                    secondaryObjectId = p2.ObjectId;
                    base.A(placePickCommand.GetPrimaryObject());
                    base.A(placePickCommand.GetPrimaryObject(), (MarkManager.Style)16);
                    base.A(placePickCommand.GetSecondaryObject());
                    base.A(placePickCommand.GetSecondaryObject(), (MarkManager.Style)16);
                    primarySelected = true;
                    secondarySelected = false;
                    // A new placement sets a default SideKind on the first entry before
                    // favorites.o() runs.
                    favorites.N().First().A(default(SideKind));
                    favorites.o();
                    break;
                case AutomenuMode.bhB:
                    SetSideAttribute(p1, p2);
                    favorites.N().First().A(true);
                    favoriteContext.A(favorites.N().First());
                    break;
            }

            if (FavoriteOptionCatalog.ApplyEditsAtOnce)
            {
                document.ApplyChanges(FavoriteOptionCatalog.RegenerateOnApply);
            }

            document.FileLinks.RefreshNonActual();
            propertyWindow.b();
            buttonState |= ButtonState.Modified;
        }

        //PropertyWindow
        private void CreatePropertyWindow()
        {
            if (propertyWindow != null)
            {
                propertyWindow.b();
                return;
            }

            propertyWindow = new oQ(favorites, ServiceLocator, sourceMode)
            {
                Caption = Labels.bk()
            };
            propertyWindow.A(new EventHandler<EmptyEventArgs>(OnPickLcs));
            propertyWindow.B(new EventHandler<EmptyEventArgs>(OnPickPlace));
            propertyWindow.C(new EventHandler<EmptyEventArgs>(OnPickSide));
            propertyWindow.A(new EventHandler<PayloadEventArgs>(OnCommandKindChanged));
            propertyWindow.D(new EventHandler(OnParametersChanged));
            propertyWindow.A(new EventHandler(OnParametersModified));
            propertyWindow.B(new EventHandler(OnHeightChanged));
            propertyWindow.C(new EventHandler(OnStepCountChanged));
            propertyWindow.E(new EventHandler(OnStepsChanged));
        }

        /// <summary>
        /// Saves the current kind first so that Finish and OnParameterApplied can restore it.
        /// </summary>
        private void OnCommandKindChanged(object sender, PayloadEventArgs e)
        {
            previousCommandKind = commandKind;
            commandKind = e.Payload();
            UpdateCommandState(automenuMode, commandKind, buttonState, hasOperations, primarySelected);
        }

        private void OnParametersChanged(object sender, EventArgs e)
        {
            RecalculateSteps();
        }

        private void OnParametersModified(object sender, EventArgs e)
        {
            buttonState |= ButtonState.Modified;
            RecalculateSteps();
        }

        private void OnStepCountChanged(object sender, EventArgs e)
        {
            RecalculateSteps();
        }

        private void OnStepsChanged(object sender, EventArgs e)
        {
            RecalculateAndRefreshList();
        }

        /// <summary>
        /// RecalculateSteps already refreshes the list when favorites.K() is true, so this
        /// refreshes only in the opposite case and the list is never rebuilt twice.
        /// </summary>
        private void RecalculateAndRefreshList()
        {
            RecalculateSteps();
            if (!favorites.K())
            {
                propertyWindow?.C();
                propertyWindow?.A(favorites.N());
            }
        }

        private void OnHeightChanged(object sender, EventArgs e)
        {
            RecalculateSteps();
            if (!favorites.K())
            {
                propertyWindow?.b();
            }
        }

        /// <summary>
        /// Lays out the steps only when favorites.K() is true. When favorites.k() is true the
        /// height is computed from the base value and step count and written back; otherwise the
        /// stored height is read. The layout then comes from base value, count and height.
        /// </summary>
        private void RecalculateSteps()
        {
            if (!favorites.K())
            {
                return;
            }

            double baseValue = Formatter.GetValue(favorites.j());
            int count = Formatter.GetWholeNumber(favorites.J());
            double height;
            if (favorites.k())
            {
                height = heightCalculator.A(baseValue, count);
                Formatter.Copy(favorites.L(), new Parameter(height));
                propertyWindow?.c();
            }
            else
            {
                height = Formatter.GetValue(favorites.L());
            }

            // A zero or negative height logs a warning and stops before any entry or the panel
            // list is touched, so the previous layout remains.
            if (height <= 0d)
            {
                logger.Warn(StringTable.Text287());
                return;
            }

            var layout = stepDistributor.A(baseValue, count, height).ToList();
            var entries = favorites.N().ToList();
            // Only matching positions are updated. For example, 5 entries and a 3-item layout
            // update entries 0 to 2 and leave entries 3 and 4 as they were.
            for (var i = 0; i < Math.Min(entries.Count, layout.Count); i++)
            {
                entries[i].A(layout[i].a(), layout[i].B());
            }

            propertyWindow?.C();
            propertyWindow?.A(favorites.N());
        }

        private void OnPickLcs(object sender, EmptyEventArgs e)
        {
            StartLcsPick();
        }

        /// <summary>
        /// Creates the LCS pick command only once. Its preselection is the whole current selection
        /// when sourceMode is default, the known primary object when one is picked, and otherwise
        /// nothing. Control then passes to that command with automenuMode set to bhA.
        /// </summary>
        private void StartLcsPick()
        {
            if (lcsPickCommand == null)
            {
                Guid guid = Guid.NewGuid();
                DocumentGuids.A(document, guid);
                lcsPickCommand = new ModePickCommand(BUe, document, ServiceLocator, AutomenuMode.bhA, StartMode.bhc, buttonState, sourceMode == 0 ? document.Selection.GetAllObjects() : primaryObjectId != null && primarySelected ? new ModelObject[] { document.GetObjectById(primaryObjectId) } : Array.Empty<ModelObject>());
                lcsPickCommand.AddCompleted(OnLcsPickCompleted);
            }

            sourceMode = kx.Interactive;
            automenuMode = AutomenuMode.bhA;

            base.Command.GoToNextState(lcsPickCommand);
        }

        /// <summary>
        /// Same pattern as StartLcsPick for the side pick, with no preselection. Setting
        /// automenuMode before switching states is what lets OnInitialize apply the result later.
        /// </summary>
        private void OnPickSide(object sender, EventArgs e)
        {
            if (sidePickCommand == null)
            {
                Guid guid = Guid.NewGuid();
                DocumentGuids.A(document, guid);
                sidePickCommand = new DualObjectPickCommand(BUe, document, AutomenuMode.bhB, StartMode.bhc, ServiceLocator, Array.Empty<ModelObject>());
                sidePickCommand.AddCompleted(OnSidePickCompleted);
            }

            sourceMode = kx.Interactive;
            automenuMode = AutomenuMode.bhB;

            base.Command.GoToNextState(sidePickCommand);
        }

        private void OnPickPlace(object sender, EventArgs e)
        {
            if (placePickCommand == null)
            {
                Guid guid = Guid.NewGuid();
                DocumentGuids.A(document, guid);
                placePickCommand = new DualObjectPickCommand(BUe, document, AutomenuMode.bha, StartMode.bhc, ServiceLocator, Array.Empty<ModelObject>());
                placePickCommand.AddCompleted(OnPlacePickCompleted);
            }

            sourceMode = kx.Interactive;
            automenuMode = AutomenuMode.bha;

            base.Command.GoToNextState(placePickCommand);
        }

        private void AttachPropertyWindow()
        {
            PropertiesWindow = propertyWindow;
        }

        /// <summary>
        /// Releases session resources in order: marks and selection, the UI lock, the open change,
        /// the panels, then the pick commands. The change is cancelled, and the pick commands are
        /// disposed, only while automenuMode holds its default value, so a pick that is still
        /// running keeps both.
        /// </summary>
        private void Cleanup()
        {
            base.F();
            document.Selection.DeselectAll();
            if (uiLock != null)
            {
                uiLock.Dispose();
                uiLock = null;
            }

            // Cancelling the change discards the preview. The link refresh and full regeneration
            // then restore the model's displayed state.
            if (document.IsChanging() && automenuMode == 0)
            {
                document.CancelChanges();
                document.FileLinks.RefreshAll();
                document.Regenerate(new RegenerateOptions
                {
                    Full = true
                });
            }

            if (propertyWindow != null)
            {
                propertyWindow.Dispose();
                propertyWindow = null;
            }

            // The panel is disposed through both references, and each reference is set to null
            // after disposal.
            if (PropertiesWindow != null)
            {
                PropertiesWindow.Dispose();
                PropertiesWindow = null;
            }

            if (automenuMode == 0 && placePickCommand != null)
            {
                placePickCommand.Dispose();
                placePickCommand = null;
            }

            if (automenuMode == 0 && sidePickCommand != null)
            {
                sidePickCommand.Dispose();
                sidePickCommand = null;
            }

            if (automenuMode == 0 && lcsPickCommand != null)
            {
                lcsPickCommand.Dispose();
                lcsPickCommand = null;
            }

            Application.ActiveMainWindow.StatusBar.UnlockProgress();
            Application.ActiveMainWindow.StatusBar.Prompt = StringTable.Text203();
        }

        /// <summary>
        /// Ends the command when the first LCS pick was cancelled before any primary object
        /// existed.
        /// </summary>
        private void FinishIfPickCancelled()
        {
            if (primaryObjectId == null && lcsPickCommand != null && lcsPickCommand.GetCancelled())
            {
                Finish();
            }
        }

        /// <summary>
        /// While automenuMode is non-default a pick sub-command is running, so exiting must keep
        /// the session. Cleanup and disposal of the generator happen only on a real exit.
        /// </summary>
        public override void OnExit(ExitEventArgs e)
        {
            if (automenuMode != 0)
            {
                return;
            }

            Cleanup();
            if (stepGenerator != null)
            {
                ((IDisposable)stepGenerator).Dispose();
            }
            base.OnExit(e);
        }

        /// <summary>
        /// Selecting an Operation is passed to the base class only inside an apply sub-state. Other
        /// selections are ignored.
        /// </summary>
        protected override void OnObjectSelected(CursorCommandArgs e)
        {
            base.OnObjectSelected(e);
            if (!(((CursorEventArgs)e.GetKeyArgs()).SelectedObject is Operation op))
            {
                return;
            }

            if (commandKind == CommandKind.ApplyBoth || commandKind == CommandKind.ApplyFirst || commandKind == CommandKind.ApplySecond)
            {
                base.A(op);
            }
        }

        /// <summary>
        /// ApplyFirst passes the picked favorite to one set of calls and ApplySecond to the other,
        /// while ApplyBoth takes both branches. The panel is then refreshed and the previous
        /// command kind restored.
        /// </summary>
        protected override void OnParameterApplied(ModelObject modelObject, IStairFavorite favorite)
        {
            if (commandKind == CommandKind.ApplyFirst || commandKind == CommandKind.ApplyBoth)
            {
                favorites.A(favorite);
                favorites.A(favorite.a());
                favorites.A(favorite.A().Guid);
            }

            if (commandKind == CommandKind.ApplySecond || commandKind == CommandKind.ApplyBoth)
            {
                favorites.a(favorite);
                favorites.a(favorite.a());
                favorites.a(favorite.A().Guid);
            }

            propertyWindow.A(favorites);
            propertyWindow.b();
            commandKind = previousCommandKind;
            UpdateCommandState(automenuMode, commandKind, buttonState, hasOperations, primarySelected);
        }

        /// <summary>
        /// Ignored while the constructor runs or before the panel exists. Otherwise the message
        /// goes to every handler, and each one acts only on its own message type.
        /// </summary>
        private void OnMessage(object sender, MessageEventArgs e)
        {
            if (constructing || propertyWindow == null)
            {
                return;
            }

            HandleItemMessage(e?.A());
            HandleRefreshMessage(e?.A());
            HandleContourMessage(e?.A());
            HandleProfileMessage(e?.A());
            HandleProfileSizeMessage(e?.A());
            HandleRebuildMessage(e?.A());
            HandleResetMessage(e?.A());
            HandleSideMessage(e?.A());
            HandleFavoriteMessage(e?.A());
            HandleDefaultsMessage(e?.A());
            HandleRecalcMessage(e?.A());
            HandleOptionMessage(e?.A());
        }

        /// <summary>
        /// A ko message also recomputes the step layout, while the other handlers only add flags
        /// and refresh the command state.
        /// </summary>
        private void HandleItemMessage(IChangeMessage message)
        {
            if (message is ko)
            {
                buttonState |= ButtonState.Modified;
                RecalculateAndRefreshList();
                UpdateCommandState(automenuMode, commandKind, buttonState, hasOperations, primarySelected);
            }
        }

        private void HandleRefreshMessage(IChangeMessage message)
        {
            if (message is RefreshMessage)
            {
                buttonState |= ButtonState.Modified;
                UpdateCommandState(automenuMode, commandKind, buttonState, hasOperations, primarySelected);
            }
        }

        private void HandleContourMessage(IChangeMessage message)
        {
            if (message is kp)
            {
                buttonState = buttonState | ButtonState.Modified | ButtonState.Contour;
                UpdateCommandState(automenuMode, commandKind, buttonState, hasOperations, primarySelected);
            }
        }

        private void HandleProfileMessage(IChangeMessage message)
        {
            if (message is kj)
            {
                buttonState = buttonState | ButtonState.Modified | ButtonState.Profile;
                UpdateCommandState(automenuMode, commandKind, buttonState, hasOperations, primarySelected);
            }
        }

        private void HandleProfileSizeMessage(IChangeMessage message)
        {
            if (message is kM)
            {
                buttonState = buttonState | ButtonState.Modified | ButtonState.Profile;
                UpdateCommandState(automenuMode, commandKind, buttonState, hasOperations, primarySelected);
            }
        }

        private void HandleRebuildMessage(IChangeMessage message)
        {
            if (message is kk)
            {
                buttonState = buttonState | ButtonState.Modified | ButtonState.Rebuild;
                UpdateCommandState(automenuMode, commandKind, buttonState, hasOperations, primarySelected);
            }
        }

        private void HandleResetMessage(IChangeMessage message)
        {
            if (message is kL)
            {
                buttonState |= ButtonState.Reset;
                UpdateCommandState(automenuMode, commandKind, buttonState, hasOperations, primarySelected);
            }
        }

        /// <summary>
        /// kl and kK are checked separately. Each raises its own side flag together with Rebuild
        /// and then refreshes the panel.
        /// </summary>
        private void HandleSideMessage(IChangeMessage message)
        {
            if (message is kl)
            {
                buttonState = buttonState | ButtonState.Modified | ButtonState.FirstSide | ButtonState.Rebuild;
                propertyWindow.b();
                UpdateCommandState(automenuMode, commandKind, buttonState, hasOperations, primarySelected);
            }

            if (message is kK)
            {
                buttonState = buttonState | ButtonState.Modified | ButtonState.SecondSide | ButtonState.Rebuild;
                propertyWindow.b();
                UpdateCommandState(automenuMode, commandKind, buttonState, hasOperations, primarySelected);
            }
        }

        private void HandleFavoriteMessage(IChangeMessage message)
        {
            if (message is Lz)
            {
                buttonState = buttonState | ButtonState.Modified | ButtonState.Favorite;
                UpdateCommandState(automenuMode, commandKind, buttonState, hasOperations, primarySelected);
            }

            if (message is lA)
            {
                buttonState = buttonState | ButtonState.Modified | ButtonState.Material;
                UpdateCommandState(automenuMode, commandKind, buttonState, hasOperations, primarySelected);
            }
        }

        private void HandleDefaultsMessage(IChangeMessage message)
        {
            if (message is ShowDefaultsMessage)
            {
                buttonState = buttonState | ButtonState.Modified | ButtonState.Rebuild;
                UpdateCommandState(automenuMode, commandKind, buttonState, hasOperations, primarySelected);
            }
        }

        private void HandleRecalcMessage(IChangeMessage message)
        {
            if (message is RecalcEvent)
            {
                buttonState = buttonState | ButtonState.Modified | ButtonState.Rebuild;
                UpdateCommandState(automenuMode, commandKind, buttonState, hasOperations, primarySelected);
            }
        }

        private void HandleOptionMessage(IChangeMessage message)
        {
            if (message is kI)
            {
                buttonState = buttonState | ButtonState.Modified | ButtonState.Rebuild;
                UpdateCommandState(automenuMode, commandKind, buttonState, hasOperations, primarySelected);
            }
        }

        /// <summary>
        /// With an LCS present, Z rotates it. Without one, Z advances orientationIndex with
        /// wraparound, for example 3 becomes 4 and is reset to 0, and the new value is used by the
        /// next generation.
        /// </summary>
        private void RotateZOrCycle()
        {
            if (lcs != null)
            {
                Rotate((TransformationCoordinate)2, RotationAngle);
                return;
            }

            orientationIndex++;
            if (orientationIndex >= 4)
            {
                orientationIndex = 0;
            }

            UpdateCommandState(automenuMode, commandKind, buttonState, hasOperations, primarySelected);
        }

        private void RotateX()
        {
            Rotate((TransformationCoordinate)0, RotationAngle);
        }

        private void RotateY()
        {
            Rotate((TransformationCoordinate)1, RotationAngle);
        }

        /// <summary>
        /// Does nothing before an LCS exists. Otherwise it creates the first base transformation
        /// group if needed and appends the rotation to group 0, so rotations accumulate. Changes
        /// are applied only when edits apply at once.
        /// </summary>
        private void Rotate(TransformationCoordinate axis, double angle)
        {
            if (lcs is null)
            {
                return;
            }

            if (lcs.Transformations.GetBaseTransfCount() == 0)
            {
                lcs.Transformations.AddBaseTransfGroup();
            }

            lcs.Transformations.GetBaseTransfGroupAt(0).AddRotateTransf(axis, (Parameter)angle);
            if (!FavoriteOptionCatalog.ApplyEditsAtOnce)
            {
                return;
            }
            document.ApplyChanges(FavoriteOptionCatalog.RegenerateOnApply);
        }

        /// <summary>
        /// Each pick's completion runs Cleanup; while automenuMode still names that pick, the
        /// change and the pick commands are kept.
        /// </summary>
        private void OnLcsPickCompleted(object sender, EventArgs e)
        {
            Cleanup();
        }

        private void OnSidePickCompleted(object sender, EventArgs e)
        {
            Cleanup();
        }

        private void OnPlacePickCompleted(object sender, EventArgs e)
        {
            Cleanup();
        }
    }
}
