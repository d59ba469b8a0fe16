/*
 * Converts 3D fragments that carry a steel-product class id into placements built by a supplied
 * operation factory. Run collects the matching fragments, then converts them inside one undoable
 * document change. Each fragment gets a placement operation, and the fragment's parameters are
 * copied onto the placement's result. Successfully converted fragments are hidden and added as
 * objects. Failures become diagnostics instead of stopping the batch. The placement operations are
 * kept in a list so that Finish can dispose them.
 */
using H;
using a;
using StringStore;
using c;
using PlacementContext = App.Geometry.LcsPlacementContext;
using PlacementTarget = App.Geometry.FragmentDefinition;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using App.FragmentModel;
using ObjectsConverter.Localization;
using NLog;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace App.ExternalImport
{
    /// <summary>
    /// Implementation conversion fragment 3D to placements
    /// </summary>
    class FragmentPlacer : ModelOperationBase, IPlacementHandler, IConversionHost, IDisposable
    {
        #region Constructors.

        /// <summary>
        /// The factory is used once per converted fragment; the placement list and alias map start
        /// empty and fill during Run.
        /// </summary>
        public FragmentPlacer(ILogger logger, IOperationFactory profileConverterFactory, ConverterOptions settings)
            : base(logger, settings)
        {
            this.profileConverterFactory = profileConverterFactory;
            converters = new List<Placement>();
            propertiesMap = new ResourceAliasMap();
        }

        #endregion

        #region ModelOperationBase implementation

        /// <summary>
        /// Implements execution the converting fragment 3D to placements
        /// </summary>
        /// <param name="document">Document</param>
        public override ConversionOutcome Run(Document document)
        {
            // Times the whole operation; the elapsed time is logged in the finally block whether
            // the run succeeds or fails.
            Stopwatch watch = new Stopwatch();
            watch.Start();
            try
            {
                Logger.Info(StringTable.OperationStarted());

                // Fragments are collected into an array before any document change is opened, so a
                // collection failure leaves the document untouched.
                Fragment3D[] model3DParts = CollectSteelFragments(document);

                Convert(document, model3DParts);

                Logger.Info(StringTable.OperationFinished());

                return ConversionOutcome.Success;
            }
            catch (Exception ex)
            {
                ErrorLogger.LogError(Logger, StringTable.OperationFailed(), ex);
                // The specific cause was already logged or added as a diagnostic lower down; here
                // only a general error is added and Error is returned instead of rethrowing.
                AddDiagnostic(new DiagnosticsMessage(DiagnosticsMessageType.Error, ObjectsConverter.Localization.Messages.GeneralError()));
                return ConversionOutcome.Error;
            }
            finally
            {
                // Makes sure no change session is left open, whichever path left the try block.
                if (document.IsChanging())
                    document.EndChanges();

                watch.Stop();
                Logger.Info(StringTable.OperationElapsed(), watch.Elapsed);
                // Publishing in finally means diagnostics gathered on both the success and failure
                // paths reach the document.
                PublishDiagnostics(document);
            }
        }

        /// <summary>
        /// Implements converting the fragment 3D parts to placements
        /// </summary>
        private void Convert(Document document, Fragment3D[] parts)
        {
            Stopwatch watch = new Stopwatch();
            watch.Start();
            try
            {
                Logger.Debug(StringTable.OperationStarted());

                Application.ActiveMainWindow.StatusBar.Command = ObjectsConverter.Localization.Messages.CommandName();

                // A new undoable change is started only when none is active, so this method can
                // join a session that is already open.
                if (!document.IsChanging())
                    document.BeginChanges(StringTable.UndoName());

                List<Fragment3D> convertedFragments = new List<Fragment3D>(parts.Length);

                foreach (Fragment3D fragment in parts)
                {
                    // The single-fragment overload catches its own exceptions and returns false,
                    // so one bad fragment does not stop the loop.
                    bool beenConverted = Convert(document, fragment);

                    if (beenConverted)
                    {
                        // Only fragments that were converted are hidden and passed to AddObjects
                        // in a single call after the loop; skipped or failed ones stay visible.
                        fragment.VisibleInScene = false;
                        convertedFragments.Add(fragment);
                    }
                }

                AddObjects(convertedFragments);

                Logger.Debug(StringTable.OperationFinished());
            }
            catch (Exception ex)
            {
                ErrorLogger.LogError(Logger, StringTable.OperationFailed(), ex);

                // A ConversionException carries its own diagnostic; other exceptions are only
                // logged here and reported by Run as a general error.
                ConversionException pcException = ex as ConversionException;
                if (pcException != null)
                    AddDiagnostic(pcException.GetDiagnosticsMessage());

                // Cancelling before the rethrow rolls back placements already made for earlier
                // fragments in this batch.
                if (document.IsChanging())
                    document.CancelChanges();

                throw;
            }
            finally
            {
                if (document.IsChanging())
                    document.EndChanges();

                watch.Stop();
                Logger.Debug(StringTable.OperationElapsed(), watch.Elapsed);
            }
        }

        /// <summary>
        /// Implements converting the one fragment 3D to placement
        /// </summary>
        /// <param name="document">Document</param>
        /// <param name="fragment">Fragment 3D</param>
        /// <returns>
        /// true - успех
        /// false - неудача
        /// </returns>
        private bool Convert(Document document, Fragment3D fragment)
        {
            try
            {
                // Fragments that carry the flag attribute are skipped and return false, so the
                // caller neither hides them nor adds them.
                if (Fragment3DExtensions.HasFlagAttribute(fragment))
                {
                    Logger.Debug(StringTable.FragmentSkipped());
                    return false;
                }

                // The fragment's target coordinate system is turned into the points form that the
                // placement context takes.
                var lcs = LcsConverter.ToPointsLcs(fragment.TargetLCS);

                var ctx = new PlacementContext(document, new PlacementTarget(), lcs);
                // The factory builds a placement operation for this context, and Execute runs it;
                // the placement's result fragment then receives the copied parameters.
                var converter = profileConverterFactory.Create(ctx).Execute();

                CopyParameters(fragment, converter.Result());

                // The operation is recorded only after its parameters have been copied, so Finish
                // disposes only operations that reached this line.
                converters.Add(converter);

                return true;
            }
            catch (Exception ex)
            {
                // A ConversionException adds its own diagnostic without an extra log entry; any
                // other exception is logged with the fragment's object id and reported as an
                // invalid-value error tied to that fragment.
                ConversionException pcEx = ex as ConversionException;
                if (pcEx != null)
                {
                    AddDiagnostic(pcEx.GetDiagnosticsMessage());
                }
                else
                {
                    ErrorLogger.LogError(Logger, StringTable.FragmentConversionFailed() + (fragment as ModelObject)?.ObjectId.ToString(), ex);
                    AddDiagnostic(new DiagnosticsMessage(DiagnosticsMessageType.Error, ObjectsConverter.Localization.Messages.InvalidValue(), fragment as ModelObject));
                }
                return false;
            }
        }

        /// <summary>
        /// Получение объемных фрагментов
        /// </summary>
        /// <param name="document">Документ</param>
        /// <returns>Объемные фрагменты</returns>
        private Fragment3D[] CollectSteelFragments(Document document)
        {
            Stopwatch watch = new Stopwatch();
            watch.Start();
            try
            {
                Logger.Debug(StringTable.CollectFragmentsStarted());

                // The cast lets LINQ filter the fragments, and ToArray builds the result once so
                // that later document changes cannot alter it.
                Fragment3D[] model3DParts = ((IEnumerable<Fragment3D>)GetFragments(document))
                    .Where(IsSteelProductFragment)
                    .ToArray();

                Logger.Debug(StringTable.CollectFragmentsFinished());
                return model3DParts;
            }
            catch (Exception ex)
            {
                ErrorLogger.LogError(Logger, StringTable.CollectFragmentsFailed(), ex);
                throw;
            }
            finally
            {
                watch.Stop();
                Logger.Debug(StringTable.CollectFragmentsElapsed(), watch.Elapsed);
            }
        }

        /// <summary>
        /// Проверка является ли объемный фрагмент профилем
        /// </summary>
        /// <param name="fragment">Объемный фрагмент</param>
        /// <returns>Значение "true", если фрагмент является профилем; "false" - в противном случае</returns>
        private bool IsSteelProductFragment(Fragment3D fragment)
        {
            string valProductClassId = AttributeReader.GetGroupParameterValue(fragment, StringTable.GroupClassIdKey());
            // The match is an exact string comparison against Guid.ToString(), which uses the
            // lowercase hyphenated form, so an id stored in uppercase or in braces does not count
            // as a steel product.
            return !string.IsNullOrWhiteSpace(valProductClassId) && valProductClassId == SteelProductClassId.ToString();
        }

        /// <summary>
        /// Копирование параметров
        /// </summary>
        /// <param name="source">Объемный фрагмент - источник</param>
        /// <param name="target">Объемный фрагмент - получаетель</param>
        private void CopyParameters(Fragment3D source, Fragment3D target)
        {
            Logger.Debug(StringTable.CopyParametersStarted());
            // The alias map decides how the source variables correspond to the target's, and the
            // group class-id key is passed as the only entry of the extra key array.
            CopyVariables(source, target, propertiesMap, new[] { StringTable.GroupClassIdKey() });
            Logger.Debug(StringTable.CopyParametersFinished());
        }

        #endregion

        #region Protected, private members

        /// <summary>
        /// Освобождение созданных размещений
        /// </summary>
        protected override void Finish(bool disposing)
        {
            // Every recorded placement is disposed, whatever the value of disposing.
            foreach (Placement command in converters)
            {
                command.Dispose();
            }
        }

        #endregion

        #region Fields.
        /// <summary>
        /// Созданные размещения
        /// </summary>
        private readonly List<Placement> converters;

        /// <summary>
        /// Фабрика для создания операций размещения
        /// </summary>
        private readonly IOperationFactory profileConverterFactory;

        /// <summary>
        /// Стандартный Guid профиля
        /// </summary>
        private static Guid SteelProductClassId = Guid.Parse(StringTable.SteelProductClassIdText());

        /// <summary>
        /// Словарь соответствия параметров профилей и их размещений
        /// </summary>
        private readonly ResourceAliasMap propertiesMap;

        #endregion
    }
}
