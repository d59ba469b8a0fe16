/*
 * Wraps a CommandAdapter so callers can run a command, subscribe to its mouse, initialize, exit,
 * selection and key events through Add/Remove methods, and optionally tie the run to an undoable
 * change block on a document. The constructor that takes a document enables that block; the other
 * leaves document null, which turns StartChanges, CommitChanges, the Continue handler and the
 * rollback in OnExit into no-ops. Change tracking moves through three flags: RunCommandWithLabel
 * arms beginOnContinue, the Continue event opens the block, CommitChanges or FinishCommand close
 * it, and OnExit cancels any block still open and uncommitted. Picks reach selection subscribers
 * only after SetAllowedTypes has given a non-null list.
 */
using CommandContext = App.Commands.MainPlugin;
namespace ParameterDialogs
{
    public sealed partial class CommandHost
    {
        private readonly CommandAdapter adapter;

        /// <summary>
        /// Null until SetAllowedTypes is called; while it is null, OnSelect rejects every pick.
        /// </summary>
        private System.Collections.Generic.List<TFlex.Model.ObjectType> allowedTypes;

        private readonly TFlex.Model.Document document;

        /// <summary>
        /// True while this host has a change block open on the document; OnExit reads it to decide
        /// whether to roll back.
        /// </summary>
        private bool changesStarted;

        /// <summary>
        /// Set only by RunCommandWithLabel when there is a document and a non-empty label; nothing
        /// here clears it, so every later Continue on this host that finds no open block opens a
        /// new one.
        /// </summary>
        private bool beginOnContinue;

        private string changesLabel;

        /// <summary>
        /// Set when a block is applied and ended, which keeps OnExit from cancelling work already
        /// kept; cleared when OnContinue opens a new block or FinishCommand cancels.
        /// </summary>
        private bool changesCommitted;

        private bool keyHandled;

        private event CommandDelegates.MouseMoveHandler mouseMove;

        private event CommandDelegates.InitializeHandler initialize;

        private event CommandDelegates.ExitHandler exit;

        private event CommandDelegates.SelectionHandler selection;

        private event CommandDelegates.KeyPressedHandler keyPressed;

        private event CommandDelegates.KeyHitHandler keyHit;

        public void AddMouseMoveHandler(CommandDelegates.MouseMoveHandler handler)
        {
            mouseMove += handler;
        }

        public void RemoveMouseMoveHandler(CommandDelegates.MouseMoveHandler handler)
        {
            mouseMove -= handler;
        }

        public void AddInitializeHandler(CommandDelegates.InitializeHandler handler)
        {
            initialize += handler;
        }

        public void RemoveInitializeHandler(CommandDelegates.InitializeHandler handler)
        {
            initialize -= handler;
        }

        public void AddExitHandler(CommandDelegates.ExitHandler handler)
        {
            exit += handler;
        }

        public void RemoveExitHandler(CommandDelegates.ExitHandler handler)
        {
            exit -= handler;
        }

        public void AddSelectionHandler(CommandDelegates.SelectionHandler handler)
        {
            selection += handler;
        }

        public void RemoveSelectionHandler(CommandDelegates.SelectionHandler handler)
        {
            selection -= handler;
        }

        public void AddKeyPressedHandler(CommandDelegates.KeyPressedHandler handler)
        {
            keyPressed += handler;
        }

        public void RemoveKeyPressedHandler(CommandDelegates.KeyPressedHandler handler)
        {
            keyPressed -= handler;
        }

        public void AddKeyHitHandler(CommandDelegates.KeyHitHandler handler)
        {
            keyHit += handler;
        }

        public void RemoveKeyHitHandler(CommandDelegates.KeyHitHandler handler)
        {
            keyHit -= handler;
        }

        /// <summary>
        /// Returns -1 as a sentinel when there is no adapter, otherwise the adapter's ID.
        /// </summary>
        public int GetCommandId()
        {
            if (adapter == null)
            {
                return -1;
            }

            return adapter.ID;
        }

        public TFlex.Command.PropertiesWindow GetPropertiesWindow()
        {
            return adapter?.PropertiesWindow;
        }

        public void SetPropertiesWindow(TFlex.Command.PropertiesWindow window)
        {
            if (adapter == null)
            {
                return;
            }

            adapter.PropertiesWindow = window;
        }

        public TFlex.Command.Automenu GetAutomenu()
        {
            if (adapter == null)
            {
                return null;
            }

            return adapter.Automenu;
        }

        public CommandHost(CommandContext context)
        {
            // Every adapter event is routed to a private handler of this class, so the public
            // events fire only through these forwarders; the document constructor repeats the same
            // wiring.
            adapter = new CommandAdapter(context);
            adapter.AddSelectHandler(new CommandDelegates.SelectHandler(OnSelect));
            adapter.MouseMove += new TFlex.Command.MouseEventHandler(OnMouseMove);
            adapter.Initialize += new TFlex.Command.InitializeEventHandler(OnInitialize);
            allowedTypes = null;
            adapter.Exit += new TFlex.Command.ExitEventHandler(OnExit);
            adapter.KeyPressed += new TFlex.Command.KeyEventHandler(OnKeyPressed);
            adapter.ShowCursor += new TFlex.Command.MouseEventHandler(OnShowCursor);
            adapter.Continue += new TFlex.Command.ContinueEventHandler(OnContinue);
        }

        /// <summary>
        /// Opens the labelled block when the command continues, at most once per block: with no
        /// document, with beginOnContinue unset, or with a block already open it returns. Example:
        /// after RunCommandWithLabel(view, "Move"), the first Continue calls BeginChanges("Move")
        /// and sets changesStarted; a second Continue before CommitChanges does nothing.
        /// </summary>
        private void OnContinue(object sender, TFlex.Command.ContinueEventArgs args)
        {
            if (document == null || !beginOnContinue || changesStarted)
            {
                return;
            }

            document.BeginChanges(changesLabel);
            changesStarted = true;
            changesCommitted = false;
        }

        public CommandHost(CommandContext context, TFlex.Model.Document document)
        {
            // Storing the document here is what enables every change-tracking path; the rest
            // matches the first constructor.
            this.document = document;
            adapter = new CommandAdapter(context);
            adapter.AddSelectHandler(new CommandDelegates.SelectHandler(OnSelect));
            adapter.MouseMove += new TFlex.Command.MouseEventHandler(OnMouseMove);
            adapter.Initialize += new TFlex.Command.InitializeEventHandler(OnInitialize);
            allowedTypes = null;
            adapter.Exit += new TFlex.Command.ExitEventHandler(OnExit);
            adapter.KeyPressed += new TFlex.Command.KeyEventHandler(OnKeyPressed);
            adapter.ShowCursor += new TFlex.Command.MouseEventHandler(OnShowCursor);
            adapter.Continue += new TFlex.Command.ContinueEventHandler(OnContinue);
        }

        private void OnShowCursor(object sender, TFlex.Command.MouseEventArgs args)
        {
        }

        public void SetAutomenu(TFlex.Command.Automenu automenu)
        {
            if (adapter == null)
            {
                return;
            }

            adapter.SetAutomenu(automenu);
        }

        /// <summary>
        /// Order matters: the uncommitted block is cancelled first, then the selection is cleared,
        /// and only then are exit subscribers told, so they see the document after the rollback. A
        /// block opened by StartChanges alone is not cancelled here, because the rollback also
        /// needs beginOnContinue.
        /// </summary>
        private void OnExit(object sender, TFlex.Command.ExitEventArgs args)
        {
            if (document != null && changesStarted && beginOnContinue && !changesCommitted)
            {
                document.CancelChanges();
                changesStarted = false;
            }

            if (document != null)
            {
                document.Selection.DeselectAll();
            }

            if (exit == null)
            {
                return;
            }

            exit.Invoke(args);
        }

        /// <summary>
        /// Uses the current changesLabel, which stays null unless RunCommandWithLabel stored one;
        /// if the document is already in a change it returns without touching the flags, so it
        /// never nests a second block.
        /// </summary>
        public void StartChanges()
        {
            if (document == null || document.IsChanging())
            {
                return;
            }

            document.BeginChanges(changesLabel);
            changesStarted = true;
        }

        /// <summary>
        /// Forwards only when someone has subscribed; with no subscribers the event is dropped, as
        /// in OnMouseMove.
        /// </summary>
        private void OnInitialize(object sender, TFlex.Command.InitializeEventArgs args)
        {
            if (initialize == null)
            {
                return;
            }

            initialize.Invoke(args);
        }

        private void OnMouseMove(object sender, TFlex.Command.MouseEventArgs args)
        {
            if (mouseMove == null)
            {
                return;
            }

            mouseMove.Invoke(args);
        }

        /// <summary>
        /// Запускает выполнение команды.
        /// </summary>
        /// <param name="view">Активный в данный момент вид.</param>
        /// <returns>Истина, если команда запущена.</returns>
        public bool RunCommand(TFlex.Model.View view)
        {
            if (adapter == null)
            {
                return false;
            }

            adapter.Run(view);
            return true;
        }

        /// <summary>
        /// Запускает выполнение команды.
        /// </summary>
        /// <param name="view">Активный в данный момент вид.</param>
        /// <param name="label">Сообщение для отката модели при прерывании команды.</param>
        /// <returns>Истина, если команда запущена.</returns>
        public bool RunCommandWithLabel(TFlex.Model.View view, string label = null)
        {
            if (adapter == null)
            {
                return false;
            }

            // With a null or empty label, or without a document, this behaves like RunCommand and
            // Continue opens no block; otherwise the label is kept for OnContinue and
            // StartChanges.
            if (document != null && !string.IsNullOrEmpty(label))
            {
                beginOnContinue = true;
                changesLabel = label;
            }

            adapter.Run(view);
            return true;
        }

        /// <summary>
        /// With apply false or no open block nothing reaches the document, yet changesStarted is
        /// still cleared at the end, so OnExit will no longer roll that block back. With apply and
        /// cancel both true the block's edits are cancelled and ApplyChanges runs afterwards.
        /// </summary>
        public void CommitChanges(bool apply = true, bool cancel = false)
        {
            if (adapter == null)
            {
                return;
            }

            if (document != null & apply && changesStarted)
            {
                if (!cancel)
                {
                    document.ApplyChanges();
                    document.EndChanges();
                    changesCommitted = true;
                }
                else
                {
                    // The cancel path does not set changesCommitted; OnContinue clears it when it
                    // opens a new block.
                    document.CancelChanges();
                    document.ApplyChanges();
                }
            }

            changesStarted = false;
        }

        /// <summary>
        /// Прерывает выполнение команды.
        /// </summary>
        public void FinishCommand(bool apply = true, bool cancel = false)
        {
            if (adapter == null)
            {
                return;
            }

            // Unlike CommitChanges, changesStarted is reset before Terminate only on the cancel path.
            if (document != null & apply && changesStarted)
            {
                // On this path changesStarted stays true but changesCommitted is set, so the
                // OnExit rollback, which needs an uncommitted block, is skipped.
                if (!cancel)
                {
                    document.ApplyChanges();
                    document.EndChanges();
                    changesCommitted = true;
                }
                else
                {
                    document.CancelChanges();
                    changesCommitted = false;
                    changesStarted = false;
                }
            }

            adapter.Terminate();
        }

        /// <summary>
        /// Ends an open block without ApplyChanges and without setting changesCommitted; clearing
        /// changesStarted is what keeps OnExit from cancelling it afterwards.
        /// </summary>
        public void EndAndTerminate()
        {
            if (adapter == null)
            {
                return;
            }

            if (document != null && changesStarted)
            {
                document.EndChanges();
                changesStarted = false;
            }

            adapter.Terminate();
        }

        /// <summary>
        /// The list is stored by reference, not copied; passing null again makes OnSelect reject
        /// every pick.
        /// </summary>
        public void SetAllowedTypes(System.Collections.Generic.List<TFlex.Model.ObjectType> types)
        {
            allowedTypes = types;
        }

        /// <summary>
        /// A null allowedTypes rejects the pick. Otherwise GetTopologyState decides visibility: a
        /// visible pick is wrapped in a SelectContext with the resolved kind and topology and
        /// passed to selection subscribers, a hidden one is rejected. With no subscribers, or if
        /// anything throws, the method returns and args.Result is left as it came in.
        /// </summary>
        private void OnSelect(TFlex.Command.SelectEventArgs args, object sender)
        {
            if (allowedTypes != null)
            {
                try
                {
                    TopologyState state = GetTopologyState(args.GroupType, args.Object);
                    if (state.IsVisible)
                    {
                        SelectContext context = new SelectContext(args, state.ObjectKind, args.Object, state.Topology);
                        if (selection == null)
                        {
                            return;
                        }

                        selection.Invoke(context);
                    }
                    else
                    {
                        args.Result = false;
                    }
                }
                catch (System.Exception)
                {
                }
            }
            else
            {
                args.Result = false;
            }
        }

        private bool AcceptsTopology(TFlex.Model.Model3D.Geometry.ModelTopol topology)
        {
            return false;
        }
    }
}
