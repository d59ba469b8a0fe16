/*
 * Command state that runs the conversion host, obtained at construction, on the current document
 * as soon as the state initializes, and then returns straight to the previous state. On exit it
 * disposes that host.
 */
using c;
using l;
using M;
using StringStore;
using System;
using TFlex.Command;
using MI = App.Commands.SelectionCommand;
using lp = App.Commands.MainPlugin;
using IErrorSink = Bootstrap.IResolver;

namespace App.FragmentModel
{
    /// <summary>
    /// Состояние, запускающее обработку фрагментов.
    /// </summary>
    class ProcessModelCommand : MI
    {
        private readonly IConversionHost host;

        public ProcessModelCommand(lp application, Guid id, IErrorSink errorSink) : base(application, id, errorSink)
        {
            host = errorSink.A<IConversionHost>();
        }

        public override string GetName()
        {
            return StringTable.mK();
        }

        public override void OnInitialize(InitializeEventArgs args)
        {
            base.OnInitialize(args);

            // The outcome of Run is discarded. If Run throws, the return to the previous state is
            // not reached.
            host.Run(args.Document);
            Command.GoToPrevState();
        }

        public override void OnExit(ExitEventArgs args)
        {
            base.OnExit(args);
            // The null check covers a host that was never obtained.
            host?.Dispose();
        }
    }
}
