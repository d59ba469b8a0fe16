/*
 * Lets the user gather 3D fragments into a list of feature handles, edit them together in a
 * properties window, and then apply or cancel the edits. Handles come from SetFragments or from
 * the window's add and remove events. Each handle is marked in the model, with the first one
 * styled differently from the rest. The command switches between Mode0, where cursor picks select
 * a handle in the window, and Mode1, entered when the window raises its closed event, where a
 * picked Operation is passed on. Edits are opened in OnInitialize and closed by Finish or Cancel,
 * and the automenu is rebuilt after every change to the mode or the list.
 */
using l;
using IServiceContext = Bootstrap.IResolver;
using IBeamSettings = Profiles.IRecordRepository;
using MF = App.Commands.MainPlugin;
using Mx = RalreRio.Commands.Lcs.PlacementCommandBase;
using Ga = RalreRio.Commands.Lcs.FeatureFactory;
using Dn = D.EditContext;
using ControlEventArgs = a.ControlEventArgs;
using CursorEventArgs = TFlex.Command.KeyEventArgs;
using System;
using System.Collections.Generic;
using System.Linq;
using a;
using c;
using D;
using E;
using f;
using G;
using J;
using K;
using M;
using m;
using N;
using NLog;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;

namespace App.Fragments
{
    public class FragmentCommand2 : Mx
    {
        /// <summary>
        /// CancelKeyCode and ExitKeyCode both lead to Cancel, FinishKeyCode leads to Finish, and
        /// ResetKey leads to Reset.
        /// </summary>
        private const int CancelKeyCode = 10001;
        private const int ExitKeyCode = 1021;
        private const int FinishKeyCode = 1014;
        private const KeyCode ResetKey = (KeyCode)82;
        /// <summary>
        /// The first handle in the list gets FirstMarkStyle and every later handle gets
        /// OtherMarkStyle.
        /// </summary>
        private const MarkManager.Style FirstMarkStyle = (MarkManager.Style)16;
        private const MarkManager.Style OtherMarkStyle = (MarkManager.Style)32;
        private const Button.Style NormalButtonStyle = (Button.Style)0;
        private const Button.Style DisabledButtonStyle = (Button.Style)1;
        private const Button.Style PressedButtonStyle = (Button.Style)2;
        private const DefaultButton.Kind FinishButtonKind = (DefaultButton.Kind)0;
        private const DefaultButton.Kind CancelButtonKind = (DefaultButton.Kind)2;

        /// <summary>
        /// Holds one handle per accepted fragment. SetFragments replaces the whole list, the add
        /// and remove handlers change it in place, and Detach empties it.
        /// </summary>
        private List<FeatureHandle> fragments;
        private readonly IBeamSettings beamSettings;
        private readonly ILogger logger;
        private Mode mode;
        /// <summary>
        /// Holds the mode to return to when leaving Mode1, through Cancel or a committed property.
        /// </summary>
        private Mode previousMode;
        private BeamPropertiesWindow propertiesWindow;

        public FragmentCommand2(MF commandInfo, Guid id, IServiceContext context) : base(commandInfo, id, context)
        {
            fragments = new List<FeatureHandle>();
            beamSettings = context.A<IBeamSettings>();
            logger = context.A<ILogger>();
            mode = Mode.Mode0;
        }

        public override string Title
        {
            get { return x.StringResources.GetText40(); }
        }

        /// <summary>
        /// Objects that are not Fragment3D are skipped, and so are fragments that yield a null
        /// handle. The list is replaced rather than merged, and duplicates are not filtered out
        /// here.
        /// </summary>
        public void SetFragments(IEnumerable<ModelObject> objects)
        {
            List<FeatureHandle> handles = new List<FeatureHandle>();
            foreach (ModelObject modelObject in objects)
            {
                Fragment3D fragment = modelObject as Fragment3D;
                if (fragment != (Fragment3D)null)
                {
                    FeatureHandle handle = Ga.a((Operation)fragment, beamSettings, (BasePoint3D)null);
                    if (handle != (FeatureHandle)null)
                    {
                        handles.Add(handle);
                    }
                }
            }
            fragments = handles.ToList();
            RefreshSelection();
        }

        /// <summary>
        /// BeginChanges is called before any edit, so Finish and Cancel always have changes to end
        /// or discard.
        /// </summary>
        public override void OnInitialize(InitializeEventArgs args)
        {
            base.OnInitialize(args);
            RegisterSelectionModes();
            CreatePropertiesWindow();
            d().BeginChanges(N.StringResources.S());
            A((int)mode);
            UpdateAutomenu();
        }

        private void RegisterSelectionModes()
        {
            A(0, x.StringResources.GetText41(), BeamEditTexts.iH(), true);
            A(1, x.StringResources.GetText41(), BeamEditTexts.iH(), true);
        }

        private void CreatePropertiesWindow()
        {
            // The window starts with a copy of the current list, so fragments set before
            // OnInitialize appear in it.
            propertiesWindow = new BeamPropertiesWindow(BZe, fragments.ToArray());
            propertiesWindow.A(new EventHandler<ObjectsEventArgs>(OnObjectsAdded));
            propertiesWindow.A(new EventHandler<ControlEventArgs>(OnObjectsRemoved));
            propertiesWindow.A(new EventHandler<ElementEventArgs>(OnElementChanged));
            // The window's closed event is handled as a request to enter Mode1.
            propertiesWindow.AddClosedHandler(new EventHandler(OnPlacementRequested));
            PropertiesWindow = propertiesWindow;
        }

        private void OnPlacementRequested(object sender, EventArgs args)
        {
            // previousMode is saved only when the command is not already in Mode1. Otherwise a
            // repeated request would store Mode1, and Cancel could never leave it.
            if (mode != Mode.Mode1)
            {
                previousMode = mode;
            }
            mode = Mode.Mode1;
            A((int)mode);
            UpdateAutomenu();
        }

        public override void OnExit(ExitEventArgs args)
        {
            // Errors from Detach are logged so that base.OnExit still runs.
            try
            {
                Detach();
            }
            catch (Exception exception)
            {
                Logging.LoggerExtensions.LogError(logger, x.StringResources.GetText42(), exception);
            }
            base.OnExit(args);
        }

        protected override void OnCursorEvent(CursorInput args)
        {
            base.OnCursorEvent(args);
            if (mode == Mode.Mode0)
            {
                FeatureHandle handle = args.a<FeatureHandle>();
                if (handle != (FeatureHandle)null)
                {
                    // In Mode0 a picked handle is selected in the window, and the rest of the
                    // method is skipped.
                    propertiesWindow.SelectElement(handle);
                    return;
                }
            }
            else if (mode == Mode.Mode1)
            {
                // In Mode1 the event data is cast to the key event type, and its SelectedObject is
                // used only if it is an Operation.
                Operation operation = ((CursorEventArgs)args.A()).SelectedObject as Operation;
                if (operation != (Operation)null)
                {
                    A(operation);
                }
            }
        }

        protected override void OnPropertyCommitted(ModelObject modelObject, EditContext context)
        {
            // A null context is passed on with a null second argument instead of calling a() on
            // it.
            propertiesWindow.ApplyElementSettings(context, context != (EditContext)null ? context.a() : null);
            mode = previousMode;
            A((int)mode);
            UpdateAutomenu();
        }

        protected override void OnKeyPressed(ButtonInput args)
        {
            if ((int)args.a() == CancelKeyCode || (int)args.a() == ExitKeyCode)
            {
                Cancel();
                return;
            }
            if ((int)args.a() == FinishKeyCode)
            {
                Finish();
                return;
            }
            if (args.a() == ResetKey)
            {
                Reset();
            }
        }

        /// <summary>
        /// In Mode1, Cancel only goes back to previousMode and keeps the pending changes. In any
        /// other mode it discards all changes and leaves the command.
        /// </summary>
        private void Cancel()
        {
            if (mode == Mode.Mode1)
            {
                mode = previousMode;
                A((int)previousMode);
                UpdateAutomenu();
                return;
            }
            d().CancelChanges();
            Detach();
            Command.GoToPrevState();
        }

        private void Finish()
        {
            // ApplyChanges(true) runs before EndChanges and before the window is disposed.
            d().ApplyChanges(true);
            d().EndChanges();
            Detach();
            Command.GoToPrevState();
        }

        private void Reset()
        {
            propertiesWindow.RefreshModelPanel();
            // Reset leaves previousMode as it was.
            mode = Mode.Mode0;
            A((int)mode);
            UpdateAutomenu();
        }

        private void Detach()
        {
            // Only the add and remove handlers are unsubscribed before the window is disposed.
            propertiesWindow.a(new EventHandler<ObjectsEventArgs>(OnObjectsAdded));
            propertiesWindow.a(new EventHandler<ControlEventArgs>(OnObjectsRemoved));
            propertiesWindow.Dispose();
            fragments.Clear();
        }

        private void OnObjectsRemoved(object sender, ControlEventArgs args)
        {
            // The ids are collected first so that the handles can be removed from the list and
            // each removed object can still be looked up by id.
            ObjectId[] ids = ((A.ModelObjectsEventArgs)args).A().Select(modelObject => modelObject.ObjectId).ToArray();
            fragments.RemoveAll(fragment => ids.Contains(((ModelObject)fragment.l()).ObjectId));
            foreach (ObjectId id in ids)
            {
                A(d().GetObjectById(id));
            }
            // The marks are redrawn because the first remaining handle may change. For example, if
            // the first of three handles is removed, the old second handle now gets
            // FirstMarkStyle.
            RefreshSelection();
            propertiesWindow.SetElements(fragments);
            UpdateAutomenu();
        }

        private void OnObjectsAdded(object sender, ObjectsEventArgs args)
        {
            bool isFirst = true;
            // isFirst turns false once the list already holds a handle before an add, and it stays
            // false. Adding two fragments to an empty list gives the first FirstMarkStyle and the
            // second OtherMarkStyle. If the list was not empty, every added handle gets
            // OtherMarkStyle.
            foreach (ModelObject modelObject in ((A.ModelObjectsEventArgs)args).A())
            {
                Fragment3D fragment = modelObject as Fragment3D;
                if (fragment != (Fragment3D)null)
                {
                    FeatureHandle handle = Ga.a((Operation)fragment, beamSettings, (BasePoint3D)null);
                    if (handle != (FeatureHandle)null
                        && !fragments.Select(item => ((Rod)item).C()?.ObjectId).Contains(((Rod)handle).C().ObjectId))
                    {
                        if (fragments.Any())
                        {
                            isFirst = false;
                        }
                        fragments.Add(handle);
                        A(((Rod)handle).C(), isFirst ? FirstMarkStyle : OtherMarkStyle);
                    }
                }
            }
            propertiesWindow.SetElements(fragments);
            UpdateAutomenu();
        }

        private void RefreshSelection()
        {
            // DeselectAll runs first, so only the listed handles remain selected when the marks
            // are drawn.
            d().Selection.DeselectAll();
            fragments.ForEach(item => A(((Rod)item).C()));
            bool isFirst = true;
            fragments.ForEach(item =>
            {
                if (isFirst)
                {
                    A(((Rod)item).C(), FirstMarkStyle);
                    isFirst = false;
                    return;
                }
                A(((Rod)item).C(), OtherMarkStyle);
            });
        }

        private void OnElementChanged(object sender, ElementEventArgs args)
        {
            // A new Dn is built from the event values for each handle. ApplyChanges is then called
            // once after all handles are processed.
            fragments.ForEach(item => Ga.A(new Dn(args.A(), args.a(), null, x.StringResources
                .GetText36()), item, d()));
            fragments.ForEach(item => item.A(false));
            d().ApplyChanges();
        }

        private void UpdateAutomenu()
        {
            // Finish is disabled while the list is empty, and Reset is shown pressed while the
            // command is in Mode0.
            Button.Style finishStyle = fragments.Any() ? NormalButtonStyle : DisabledButtonStyle;
            Button.Style cancelStyle = NormalButtonStyle;
            Button.Style resetStyle = mode == Mode.Mode0 ? PressedButtonStyle : NormalButtonStyle;
            Button[] buttons;
            // Mode1 offers only Cancel, which returns to previousMode.
            if (mode == Mode.Mode1)
            {
                buttons = new Button[] { new DefaultButton(CancelButtonKind, cancelStyle) };
            }
            else
            {
                // The custom button uses ResetKey, the same value OnKeyPressed checks to call
                // Reset.
                buttons = new Button[]
                {
                    new DefaultButton(FinishButtonKind, finishStyle),
                    new CustomButton(Nj.bcX, ResetKey, BeamEditTexts.ic(), resetStyle),
                    new DefaultButton(CancelButtonKind, cancelStyle)
                };
            }
            Automenu = new Automenu(buttons);
            Command.Automenu = Automenu;
        }
    }
}
