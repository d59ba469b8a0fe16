/*
 * Sets up NLog when Ninject loads this module. It builds a configuration that writes Info-to-Fatal
 * events through an asynchronous, daily-archived file target, and installs it as the global
 * LogManager configuration. It then binds ILogger so each injection gets a logger named after the
 * service that requested it. Load must run before any ILogger is resolved, since the binding reads
 * LogManager's shared factory.
 */
using Ninject.Modules;
using NLog;
using WELBETOR.RalreRio.Settings;
using System.IO;
using Ninject.Activation;
using NLog.Config;
using NLog.Targets.Wrappers;
using NLog.Targets;
using NLog.Layouts;
using Resources;

namespace Logging
{
    public class LoggingModule : NinjectModule
    {
        public override void Load()
        {
            LogFactory factory = new LogFactory();
            LogManager.Configuration = ConfigureLogToFile(factory);
            // Transient scope re-runs the lambda for every injection, so each consumer's logger
            // name comes from its own request.
            Bind<ILogger>().ToMethod(ctx => LogManager.LogFactory.GetLogger(GetCallingAssemblyName(ctx))).InTransientScope();
        }

        private LoggingConfiguration ConfigureLogToFile(LogFactory factory)
        {
            var config = new LoggingConfiguration(factory);

            AsyncTargetWrapper fileTarget = CreateFileTarget();
            // Only events from Info up to Fatal reach the file; the last argument is the
            // logger-name pattern this rule matches.
            config.AddRule(LogLevel.Info, LogLevel.Fatal, fileTarget, EncodedStrings.GetString0());
            return config;
        }

        private static AsyncTargetWrapper CreateFileTarget()
        {
            string path = Path.Combine(Constants.PathToDataFolder, EncodedStrings.GetString1());
            string archivePath = Path.Combine(Constants.PathToDataFolder, EncodedStrings.GetString2()); ;
            string logLayout = EncodedStrings.GetString4();
            // The log file rolls over daily into date-numbered archives, and archives older than
            // seven days are removed.
            var fileTarget = new FileTarget(EncodedStrings.GetString5())
            {
                FileName = path,
                CreateDirs = true,
                Layout = logLayout,
                ArchiveEvery = FileArchivePeriod.Day,
                ArchiveNumbering = ArchiveNumberingMode.Date,
                ArchiveDateFormat = EncodedStrings.GetString6(),
                MaxArchiveDays = 7,
                ArchiveFileName = archivePath
            };

            var wrapper = new AsyncTargetWrapper(fileTarget);
            wrapper.Name = fileTarget.Name;
            wrapper.QueueLimit = 50;
            // With Grow, a burst beyond 50 queued events enlarges the queue instead of dropping
            // events or blocking the caller.
            wrapper.OverflowAction = AsyncTargetWrapperOverflowAction.Grow;
            return wrapper;
        }

        private static string GetCallingAssemblyName(IContext ctx)
        {
            // A parent request exists when ILogger is injected into another service, and that
            // service type's string becomes the logger name; otherwise a fixed default name is
            // used.
            if (ctx.Request.ParentRequest != null)
                return ctx.Request.ParentRequest.Service.ToString();
            return EncodedStrings.GetString7();
        }
    }
}
