/*
 * Plugin that adds one Information diagnostics message, formatted with the plugin's Name, to the
 * first opened document that is not null. Later opens add nothing.
 */
using TFlex;
using TFlex.Command;
using TFlex.Model;
using c;
using E;

namespace App.Commands
{
    public class StartupNoticePlugin : Plugin
    {
        /// <summary>
        /// Set once the message has been added, so the notice appears once per plugin instance.
        /// </summary>
        private bool _messageOfInvalidProductDisplayed;

        public StartupNoticePlugin(PluginFactory factory) : base(factory)
        {
            _messageOfInvalidProductDisplayed = false;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
        }

        protected override void DocumentOpenEventHandler(DocumentEventArgs e)
        {
            base.DocumentOpenEventHandler(e);

            // Base handling always runs first; a null document leaves the flag unset, so a later
            // open can still show the notice.
            if (_messageOfInvalidProductDisplayed || e.Document == null)
                return;

            e.Document.Diagnostics.Add(new TFlex.Model.DiagnosticsMessage(TFlex.Model.DiagnosticsMessageType.Information,
                MessageFormatter.Format(MessageCatalog.ag(), new string[] { Name })
                ));

            _messageOfInvalidProductDisplayed = true;
        }

        protected override void OnUpdateCommand(CommandUI ui)
        {
            base.OnUpdateCommand(ui);
        }
    }
}
