/*
 * Base for commands in which the user picks rod operations in a 3D view and a profile connection
 * is attached or replaced on them; subclasses supply AttachProfile, ReplaceProfile and
 * RefreshState. A cursor pick flows through HandleCursor into PickObject, and what happens depends
 * on the stage from Session.Layout() and the action from Session.Info(). Picked objects are marked
 * through the shared MarkedObjects list and Marks, and point decorations are redrawn for all
 * records and the selected ones. Reset keys, exit and ResetSession undo document changes, clear
 * marks, decorations, selection and the properties window, and move the command to its next state.
 */
using ConnectionValue = D.ConnectionValue;
using CommandBase = RodConnections.CommandBase;
using CommandContext = App.Commands.MainPlugin;
using ConnectionEnd = J.ConnectionEnd;
using CursorInput = App.Selection.PickEventArgs;
using DecorationService = D.DecorationService;
using ServiceContainer = c.ServiceContainer;
using App.Strings;
using CatalogItem = a.CatalogItem;
using CommandAction = g.CommandAction;
using ErrorLogger = c.ErrorLogger;
using ParameterNames = e.ParameterNames;
using ParameterWriter = a.ParameterWriter;
using WELBETOR.RalreRio.Beams.Profiles.Domain;
using NLog;
using RodConnections;
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;

namespace ParameterDialogs
{
    public abstract class MarkingCommand : CommandBase
    {
        protected readonly ServiceContainer Services;

        protected ILogger Logger;

        protected DecorationService Repository;

        private RodConnectionBuilder commandHelper;

        protected RodViewModelBase Session;

        protected MarkManager Marks;

        /// <summary>
        /// One list instance is registered with Marks in the constructor; ApplyObjectMark adds to
        /// it, and ResetSession clears and re-registers that same instance.
        /// </summary>
        protected List<KeyValuePair<Object3D, MarkManager.Style>> MarkedObjects;

        protected DecorationManager Decorations;

        private readonly string toolName;

        /// <summary>
        /// Stage restored into the session when a reset key arrives while the stage is Aborted.
        /// </summary>
        protected Stage ResetMode;

        public MarkingCommand(CommandContext context, Guid id, ServiceContainer services, RodViewModelBase session, RodConnectionBuilder helper) : base(context, id, services)
        {
            Services = services;
            Session = session;
            SetCommandHelper(helper);
            Logger = services.Get<ILogger>();
            Repository = services.Get<DecorationService>();
            Marks = new MarkManager();
            MarkedObjects = new List<KeyValuePair<Object3D, MarkManager.Style>>();
            Marks.Add(MarkedObjects);
            // Decorations are bound to the document current at construction; ResetSession removes
            // them through this same manager.
            Decorations = DecorationManager.GetManager(GetDocument());
        }

        protected RodConnectionBuilder GetCommandHelper()
        {
            return commandHelper;
        }

        private void SetCommandHelper(RodConnectionBuilder helper)
        {
            commandHelper = helper;
        }

        public override string ToolName
        {
            get { return toolName; }
        }

        /// <summary>
        /// After the base handling, a pick with no object is ignored. In the Paused stage a
        /// topology reference is recreated for the pick's document and, if it is linked to the
        /// fragment of the first selected record, handed to OnPicked with its resolved face. Every
        /// pick then goes through PickObject; in the Aborted stage an operation pick is also passed
        /// to base.SelectOperation.
        /// </summary>
        protected override void HandleCursor(CursorInput b)
        {
            base.HandleCursor(b);
            if (b.GetArgs().SelectedObject == null)
            {
                return;
            }
            KeyContext context;
            ModelObject selected = b.GetArgs().SelectedObject;
            if (selected != null)
            {
                context = RodConnectionBuilder.CreateKeyContext(GetDocument(), b.GetArgs(), selected);
            }
            else
            {
                return;
            }
            if (Session.Layout() == Stage.Paused && selected is TopolReference)
            {
                TopolReference reference = selected as TopolReference;
                AssemblyContextData3D assemblyContext = Document3D.GetAssemblyContextData3D(b.GetArgs().Document);
                // A plain reference is made when the document has no assembly context or is itself
                // the assembly document; otherwise the reference is created in the context of the
                // pick's document.
                selected = assemblyContext == null || assemblyContext.AssemblyDocument == b.GetArgs().Document ? reference.Topol.CreateReference() : reference.Topol.CreateReference(b.GetArgs().Document);
                ModelObject owner = null;
                ModelFace face = null;
                RodConnectionBuilder.ResolveTopolOwner(context.GetSelectedObject(), context.GetTopology(), ref owner, ref face);
                if (Session.SelectedRecords().Count > 0)
                {
                    // Only the first selected record's profile is compared; with no selected
                    // records OnPicked is not called.
                    Fragment3D fragment = Session.SelectedRecords()[0].Profil.GetModelObject() as Fragment3D;
                    if (fragment != null && TopologyLinkChecker.IsLinked(selected, fragment))
                    {
                        OnPicked(selected, face);
                    }
                }
            }
            PickObject(b.GetArgs());
            if (Session.Layout() == Stage.Aborted)
            {
                Operation operation = selected as Operation;
                if (operation != null)
                {
                    base.SelectOperation(operation);
                }
            }
        }

        /// <summary>
        /// Works only in a 3D view and only in the Running stage; any other stage, or a pick that
        /// is neither an operation nor a topology reference owned by one, ends in RefreshState.
        /// Classify must report the operation as found directly, in an assembly or in a fragment.
        /// </summary>
        public void PickObject(KeyEventArgs b)
        {
            KeyContext context;
            ModelObject selected = b.SelectedObject;
            if (selected != null)
            {
                context = RodConnectionBuilder.CreateKeyContext(GetDocument(), b, selected);
            }
            else
            {
                return;
            }
            if (!(GetDocument().ActiveView is View3D))
            {
                return;
            }
            // Cursor coordinates are narrowed to int through IntPtr before being used to find the
            // point on the operation at the cursor position.
            int x = ((IntPtr)context.GetKeyArgs().X).ToInt32();
            int y = ((IntPtr)context.GetKeyArgs().Y).ToInt32();
            if (Session.Layout() == Stage.Running)
            {
                Operation operation = null;
                if (context.GetSelectedObject() is Operation)
                {
                    operation = context.GetSelectedObject() as Operation;
                }
                else if (!(context.GetSelectedObject() is Operation) && context.GetSelectedObject() is TopolReference)
                {
                    operation = (context.GetSelectedObject() as TopolReference).Owner as Operation;
                }
                if (operation == null)
                {
                    return;
                }
                Operation related = null;
                SelectResult result = OperationLookup.Classify(operation, ref related, true);
                if (result == SelectResult.Found || result == SelectResult.FoundInAssembly || result == SelectResult.FoundInFragment)
                {
                    if (Session.Layout() == Stage.Running && Session.Info() == CommandAction.Attach)
                    {
                        ModelObject target = operation;
                        // The point on the operation at the cursor position is passed to
                        // FindConnectionEnd; when no end is found the pick only refreshes the
                        // state.
                        BasePoint3D point = RodConnectionBuilder.GetIntersectionPoint(target.Document.ActiveView as View3D, target as Operation, x, y);
                        ConnectionEnd end = OperationLookup.FindConnectionEnd(operation, Repository, point);
                        if (end == null)
                        {
                            RefreshState();
                            return;
                        }
                        ModelObject owner = null;
                        ModelFace face = null;
                        RodConnectionBuilder.ResolveTopolOwner(target, context.GetTopology(), ref owner, ref face);
                        Guid catalogGuid = FindCatalogGuid(end);
                        // Attach is allowed for the first record or when the end's catalog item
                        // matches Session.GetGuid(), so every attached end shares one catalog
                        // item. Example: with one record of guid G, an end resolving to G is
                        // attached and marked, while one resolving to another guid is skipped
                        // without a mark.
                        if (Session.Records().Count == 0 || IsCurrentProfile(catalogGuid))
                        {
                            AttachProfile(end, owner, face);
                            RodConnectionBuilder.ApplyObjectMark(GetDocument(), MarkedObjects, Marks, target, true);
                            RodConnectionBuilder.ShowPointDecorations(Decorations, Session.Records().Select(r => r.Profil).ToList(), Session.SelectedRecords().Select(r => r.Profil).ToList());
                        }
                        // When the session is visible or still empty the method refreshes and
                        // returns; otherwise it falls through to the Replace check and the final
                        // RefreshState.
                        if (Session.IsVisible() || Session.Records().Count <= 0)
                        {
                            RefreshState();
                            return;
                        }
                    }
                    if (Session.Layout() == Stage.Running && Session.Info() == CommandAction.Replace)
                    {
                        ModelObject target = operation;
                        BasePoint3D point = RodConnectionBuilder.GetIntersectionPoint(target.Document.ActiveView as View3D, target as Operation, x, y);
                        ConnectionEnd end = OperationLookup.FindConnectionEnd(operation, Repository, point);
                        if (end != null)
                        {
                            ModelObject owner = null;
                            ModelFace face = null;
                            RodConnectionBuilder.ResolveTopolOwner(target, context.GetTopology(), ref owner, ref face);
                            // The end's abbreviation parameter acts as the label; replacement is
                            // allowed while nothing is selected, which also sets the session
                            // label, or when it equals the current label.
                            string label = ParameterWriter.GetValue(end.GetModelObject() as Fragment3D, ParameterNames.Abbreviation);
                            if (Session.SelectedRecords().Count == 0 || label == Session.Label())
                            {
                                Session.Label(label);
                                ReplaceProfile(end, owner, face);
                                RodConnectionBuilder.ApplyObjectMark(GetDocument(), MarkedObjects, Marks, target, true);
                                RodConnectionBuilder.ShowPointDecorations(Decorations, Session.Records().Select(r => r.Profil).ToList(), Session.SelectedRecords().Select(r => r.Profil).ToList());
                            }
                        }
                    }
                }
            }
            RefreshState();
        }

        protected virtual void OnPicked(ModelObject b, ModelFace c)
        {
        }

        protected abstract void RefreshState();

        /// <summary>
        /// A catalogue part picked for a rod in the command's window (other commands override it
        /// under these three names).
        /// </summary>
        protected virtual void OnModelObjectChanged(ModelObject modelObject, ConnectionValue value)
        {
        }

        /// <summary>
        /// By default both variants route to OnModelObjectChanged, so a subclass that overrides
        /// only that method handles all three.
        /// </summary>
        protected virtual void OnFaceObjectChanged(ModelObject modelObject, ConnectionValue value) => OnModelObjectChanged(modelObject, value);

        protected virtual void ApplySelection(ModelObject modelObject, ConnectionValue value) => OnModelObjectChanged(modelObject, value);

        /// <summary>
        /// Passes the current stage's numeric value to the base as its state.
        /// </summary>
        protected virtual void OnModeChanged()
        {
            base.SwitchState((int)Session.Layout());
        }

        protected abstract void AttachProfile(ConnectionEnd end, ModelObject owner, ModelFace face);

        protected abstract void ReplaceProfile(ConnectionEnd end, ModelObject owner, ModelFace face);

        /// <summary>
        /// Matches a catalog item on name, abbreviation and standard read from the end's fragment;
        /// only the abbreviation read from the end passes through NormalizeSeparators, while the
        /// catalog side is compared as stored.
        /// </summary>
        protected Guid FindCatalogGuid(ConnectionEnd b)
        {
            (string, string, string) description = ReadDescription(b);
            string abbreviation = description.Item1;
            string name = description.Item2;
            string standard = description.Item3;
            return Repository.FindCatalogItem((CatalogItem p) => p.Description.Name == name && p.Description.Abbreviation == ConnectionCalculator.NormalizeSeparators(abbreviation) && p.Description.Standard == standard).Guid;
        }

        /// <summary>
        /// Each value is read from the end's model object cast to Fragment3D; all three reads use
        /// the same object.
        /// </summary>
        private (string, string, string) ReadDescription(ConnectionEnd b)
        {
            string abbreviation = ParameterWriter.GetValue(b.GetModelObject() as Fragment3D, ParameterNames.Abbreviation);
            string name = ParameterWriter.GetValue(b.GetModelObject() as Fragment3D, ParameterNames.Name);
            string standard = ParameterWriter.GetValue(b.GetModelObject() as Fragment3D, ParameterNames.Standard);
            return (abbreviation, name, standard);
        }

        private bool IsCurrentProfile(Guid b)
        {
            return b.Equals(Session.GetGuid());
        }

        /// <summary>
        /// Either of two key codes resets. In the Aborted stage it only restores ResetMode,
        /// refreshes and re-syncs the base state; in any other stage it cancels the document's
        /// changes and runs ResetSession.
        /// </summary>
        public override void OnKeyPressed(KeyEventArgs b)
        {
            base.OnKeyPressed(b);
            KeyCode code = b.Code;
            if ((int)code == 1021 || (int)code == 10001)
            {
                if (Session.Layout() == Stage.Aborted)
                {
                    Session.Layout(ResetMode);
                    RefreshState();
                    OnModeChanged();
                    return;
                }
                GetDocument().CancelChanges();
                ResetSession();
            }
        }

        /// <summary>
        /// CloseCommand failures are logged and swallowed so that base.OnExit always runs.
        /// </summary>
        public override void OnExit(ExitEventArgs b)
        {
            try
            {
                CloseCommand();
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(Logger, StringTable.GetString515(), ex);
            }
            base.OnExit(b);
        }

        /// <summary>
        /// Clearing happens in this order: selection, marks, decorations, then any change still
        /// open on a live document is cancelled, the properties window is disposed, and the status
        /// bar progress is unlocked and its prompt reset before the command moves to its next state
        /// with no argument.
        /// </summary>
        protected void ResetSession()
        {
            GetDocument().Selection.DeselectAll();
            MarkedObjects.Clear();
            // Handing the emptied list back to Marks keeps Marks tied to the same list instance
            // that ApplyObjectMark fills.
            Marks.Add(MarkedObjects);
            Decorations.RemoveAllDecorations();
            if (GetDocument() != null && !GetDocument().IsDisposed)
            {
                if (GetDocument().IsChanging())
                {
                    GetDocument().CancelChanges();
                }
                GetDocument().Selection.DeselectAll();
            }
            if (PropertiesWindow != null)
            {
                PropertiesWindow.Dispose();
                PropertiesWindow = null;
            }
            Application.ActiveMainWindow.StatusBar.UnlockProgress();
            Application.ActiveMainWindow.StatusBar.Prompt = StringTable.GetString86();
            Command.GoToNextState(null);
        }

        /// <summary>
        /// Cancels changes before ResetSession, then releases base resources; PropertiesWindow is
        /// set to null again after DisposeResources.
        /// </summary>
        private void CloseCommand()
        {
            GetDocument().CancelChanges();
            ResetSession();
            base.DisposeResources();
            PropertiesWindow = null;
        }
    }
}
