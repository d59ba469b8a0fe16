/*
 * Runs a multi-stage conversion over a T-FLEX document and turns the result into a
 * ConversionOutcome. Run first rejects documents with no model objects or no extracted fragments,
 * then RunSteps drives seven step objects through IConversionHost in a fixed order. Objects
 * created by each successful step are collected with AddObjects. An open change batch on the
 * document is applied only when the final step succeeds, and is cancelled otherwise. Cleanup in
 * the finally block resets the context, publishes the collected diagnostics and restores the
 * status bar and cursor on every exit path.
 */
using System;
using System.Diagnostics;
using App.FragmentModel;
using c;
using NLog;
using StringStore;
using TFlex.Model;

namespace App.ExternalImport {
    #pragma warning disable CS1591
    /// <summary>
    /// Owns its step objects: Finish disposes every one of them, so callers should not dispose the
    /// instances they pass to the constructor.
    /// </summary>
    internal class DocumentProcessor : ModelOperationBase {
        private readonly FirstStep firstStep;
        private readonly IFragmentSource fragmentSource;
        private readonly IPlacementHandler placementHandler;
        private readonly FourthStep fourthStep;
        private readonly FifthStep fifthStep;
        private readonly IExportNotifier exportNotifier;
        private readonly SeventhStep seventhStep;
        /// <summary>
        /// Only stores the dependencies; options and logger go to the base class, which exposes
        /// Logger to the methods below.
        /// </summary>
        public DocumentProcessor(ILogger logger, FirstStep firstStep, IFragmentSource fragmentSource, IPlacementHandler placementHandler, FourthStep fourthStep, FifthStep fifthStep, IExportNotifier exportNotifier, SeventhStep seventhStep, ConverterOptions options)
            :
                base(logger,
                    options) {
            this.firstStep = firstStep;
            this.fragmentSource = fragmentSource;
            this.placementHandler = placementHandler;
            this.fourthStep = fourthStep;
            this.fifthStep = fifthStep;
            this.exportNotifier = exportNotifier;
            this.seventhStep = seventhStep;
        }

        /// <summary>
        /// Returns NothingToConvert when there are no model objects, NothingFound when no fragments
        /// are extracted, Failed on any exception, and otherwise whatever RunSteps reports.
        /// </summary>
        public override ConversionOutcome Run(Document document) {
            var stopwatch = new Stopwatch();
            stopwatch.Start();
            try {
                Logger.Info(StringTable.ConverterStarted());
                const uint totalSteps = 8;
                const uint stepSize = 1;
                TFlex.Application.ActiveMainWindow.StatusBar.StartProgress(totalSteps,
                    stepSize);
                TFlex.Application.ActiveMainWindow.StartWaitCursor();
                var modelObjects = base.GetModelObjects(document);
                // An early exit must still close an open change batch. It is cancelled rather than
                // applied, so nothing partial is committed.
                if (modelObjects.Length == 0) {
                    if (document.IsChanging()) {
                        document.CancelChanges();
                        document.EndChanges();
                    }

                    base.AddDiagnostic(new DiagnosticsMessage(DiagnosticsMessageType.Information,
                        ObjectsConverter.Localization.Messages.NoObjectsFound()));
                    Logger.Warn(StringTable.ConverterGaveNoResult());
                    return ConversionOutcome.NothingToConvert;
                }

                TFlex.Application.ActiveMainWindow.StatusBar.StepProgress();
                // Only the length of the extracted fragment array is used here, as a gate before
                // the steps run.
                if (ExtractFragments(modelObjects).Length == 0) {
                    if (document.IsChanging()) {
                        document.CancelChanges();
                        document.EndChanges();
                    }

                    base.AddDiagnostic(new DiagnosticsMessage(DiagnosticsMessageType.Information,
                        ObjectsConverter.Localization.Messages.NoFragmentsFound()));
                    Logger.Info(StringTable.ConverterFoundNothing());
                    return ConversionOutcome.NothingFound;
                }

                TFlex.Application.ActiveMainWindow.StatusBar.StepProgress();
                var outcome = RunSteps(document);
                // The batch is committed only on Success. Any other outcome from the final step
                // discards every change made by all the steps, including those that succeeded.
                if (document.IsChanging()) {
                    if (outcome == ConversionOutcome.Success) {
                        document.ApplyChanges(true);
                    } else {
                        document.CancelChanges();
                    }

                    document.EndChanges();
                }

                Logger.Info(StringTable.ConverterFinished());
                return outcome;
            } catch (Exception exception) {
                // Same rollback as the early exits, so an exception never leaves the document with
                // an open change batch.
                if (document.IsChanging()) {
                    document.CancelChanges();
                    document.EndChanges();
                }

                ErrorLogger.LogError(Logger,
                    StringTable.ConverterFailed(),
                    exception);
                return ConversionOutcome.Failed;
            } finally {
                // Runs after every return above, including the early ones. Diagnostics added on
                // those paths are therefore still published, and the wait cursor and progress bar
                // are always released.
                Context().Reset();
                stopwatch.Stop();
                Logger.Debug(StringTable.ConverterElapsed(),
                    stopwatch.Elapsed);
                PublishDiagnostics(document);
                TFlex.Application.ActiveMainWindow.EndWaitCursor();
                TFlex.Application.ActiveMainWindow.StatusBar.EndProgress();
                TFlex.Application.ActiveMainWindow.StatusBar.UnlockProgress();
            }
        }

        /// <summary>
        /// The disposing flag is not checked; all seven steps are disposed unconditionally.
        /// </summary>
        protected override void Finish(bool disposing) {
            firstStep.Dispose();
            fragmentSource.Dispose();
            placementHandler.Dispose();
            fourthStep.Dispose();
            fifthStep.Dispose();
            exportNotifier.Dispose();
            seventhStep.Dispose();
        }

        /// <summary>
        /// The steps do not run in the order their names suggest: fourthStep runs last, after
        /// seventhStep. A failing earlier step does not stop the chain. It only skips adding that
        /// step's created objects.
        /// </summary>
        private ConversionOutcome RunSteps(Document document) {
            Logger.Debug(StringTable.FirstStepStarted());
            // Each step is called through the IConversionHost interface. Its context is read only
            // after a successful Run, so created objects from failed steps are never added.
            if (((IConversionHost)firstStep).Run(document) == ConversionOutcome.Success) AddObjects(((IConversionHost)firstStep).Context().CreatedObjects());

            Logger.Debug(StringTable.FirstStepFinished());
            TFlex.Application.ActiveMainWindow.StatusBar.StepProgress();
            Logger.Debug(StringTable.FragmentSourceStarted());
            if (((IConversionHost)fragmentSource).Run(document) == ConversionOutcome.Success) AddObjects(((IConversionHost)fragmentSource).Context().CreatedObjects());

            Logger.Debug(StringTable.FragmentSourceFinished());
            TFlex.Application.ActiveMainWindow.StatusBar.StepProgress();
            Logger.Debug(StringTable.FifthStepStarted());
            if (((IConversionHost)fifthStep).Run(document) == ConversionOutcome.Success) AddObjects(((IConversionHost)fifthStep).Context().CreatedObjects());

            Logger.Debug(StringTable.FifthStepFinished());
            TFlex.Application.ActiveMainWindow.StatusBar.StepProgress();
            Logger.Debug(StringTable.PlacementStarted());
            if (((IConversionHost)placementHandler).Run(document) == ConversionOutcome.Success) AddObjects(((IConversionHost)placementHandler).Context().CreatedObjects());

            Logger.Debug(StringTable.PlacementFinished());
            TFlex.Application.ActiveMainWindow.StatusBar.StepProgress();
            Logger.Debug(StringTable.ExportNotifierStarted());
            if (((IConversionHost)exportNotifier).Run(document) == ConversionOutcome.Success) AddObjects(((IConversionHost)exportNotifier).Context().CreatedObjects());

            Logger.Debug(StringTable.ExportNotifierFinished());
            TFlex.Application.ActiveMainWindow.StatusBar.StepProgress();
            Logger.Debug(StringTable.SeventhStepStarted());
            if (((IConversionHost)seventhStep).Run(document) == ConversionOutcome.Success) AddObjects(((IConversionHost)seventhStep).Context().CreatedObjects());

            Logger.Debug(StringTable.SeventhStepFinished());
            TFlex.Application.ActiveMainWindow.StatusBar.StepProgress();
            Logger.Debug(StringTable.FourthStepStarted());
            // Only this last step's outcome is returned. Run uses it to decide whether the
            // document changes are applied or cancelled. For example, if the other six steps fail
            // and this one succeeds, the result is still Success.
            var outcome = ((IConversionHost)fourthStep).Run(document);
            if (outcome == ConversionOutcome.Success) AddObjects(((IConversionHost)fourthStep).Context().CreatedObjects());

            Logger.Debug(StringTable.FourthStepFinished());
            TFlex.Application.ActiveMainWindow.StatusBar.StepProgress();
            return outcome;
        }
    }
}
