/*
 * Base for conversion operations that subclasses run on a document through the abstract Run. It
 * supplies helpers that collect model objects, fragments or external operations, and helpers that
 * copy fragment variables and LCS connector parameters onto new objects under renamed names.
 * Diagnostic messages build up in a private list through AddDiagnostic and HandleError, and
 * PublishDiagnostics pushes them into the document as one group, so it should run after errors are
 * handled. Objects to convert go into the shared options container through AddObjects. Dispose
 * just calls the abstract Finish with true.
 */
using A;
using NLog;
using StringStore;
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace App.FragmentModel
{
    /// <summary>
    /// Базовый класс для пользовательских команд конвертации проекта с металлокаркасами.
    /// </summary>
    abstract class ModelOperationBase : IConversionHost, IDisposable
    {
        protected readonly ILogger Logger;
        private readonly ConverterOptions context;

        /// <summary>
        /// Сообщения, которые нужно перенести на первый план после конвертации.
        /// </summary>
        private readonly List<DiagnosticsMessage> messages;

        /// <summary>
        /// Nothing is checked for null; logger and options are stored exactly as given.
        /// </summary>
        protected ModelOperationBase(ILogger logger, ConverterOptions options)
        {
            Logger = logger;
            context = options;
            messages = new List<DiagnosticsMessage>();
        }

        public abstract ConversionOutcome Run(Document document);

        public ConverterOptions Context()
        {
            return context;
        }

        /// <summary>
        /// Returns the internal list itself rather than a copy, so enumerating it sees every
        /// message added up to that point.
        /// </summary>
        public IEnumerable<DiagnosticsMessage> Messages()
        {
            return messages;
        }

        /// <summary>
        /// Достаёт из чертежа все модели.
        /// </summary>
        /// <param name="document">Чертеж с моделями.</param>
        protected ModelObject[] GetModelObjects(Document document)
        {
            Logger.Debug(StringTable.nD());
            // The identity Select adds nothing; ToArray fixes the set so the logged count matches
            // the array returned.
            var objects = document.GetObjects().Select(item => item).ToArray();
            Logger.Debug(StringTable.nd(), objects.Length);
            return objects;
        }

        /// <summary>
        /// Достаёт из моделей фрагменты.
        /// </summary>
        /// <param name="objects">Модели.</param>
        protected Fragment3D[] ExtractFragments(ModelObject[] objects)
        {
            Logger.Debug(StringTable.nE());
            // OfType drops every object that is not a Fragment3D, nulls included.
            var fragments = objects.OfType<Fragment3D>().ToArray();
            Logger.Debug(StringTable.ne(), fragments.Length);
            return fragments;
        }

        /// <summary>
        /// Выбирает элементы модели из модельного пространства чертежа.
        /// </summary>
        protected ExternalOperation[] GetExternalOperations(Document document)
        {
            Logger.Debug(StringTable.nF());
            // Queries the document again on its own, independent of GetModelObjects.
            ExternalOperation[] operations = document.GetObjects().OfType<ExternalOperation>().ToArray();
            Logger.Debug(StringTable.nf(), operations.Length);
            return operations;
        }

        /// <summary>
        /// Получает из модельного пространства фрагменты.
        /// </summary>
        /// <param name="document">Чертеж, из которого необходимо получить фрагменты.</param>
        protected Fragment3D[] GetFragments(Document document)
        {
            // Logs twice: first the total object count, then how many of those are fragments.
            return ExtractFragments(GetModelObjects(document));
        }

        protected void PublishDiagnostics(Document document)
        {
            // Every message goes into a single group between StartGroup and EndGroup. The list is
            // not cleared afterwards, so a second call would add the same messages again.
            document.Diagnostics.StartGroup();
            foreach (var message in Messages())
            {
                document.Diagnostics.Add(message);
            }
            document.Diagnostics.EndGroup();
        }

        protected void AddDiagnostic(DiagnosticsMessage message)
        {
            messages.Add(message);
        }

        protected void AddObjects(IEnumerable<ModelObject> objects)
        {
            this.Context().AddRange(objects);
        }

        public void Dispose()
        {
            Finish(true);
        }

        /// <summary>
        /// Обновляет новый фрагмент из старого.
        /// </summary>
        /// <param name="source">Старый фрагмент.</param>
        /// <param name="target">Новый фрагмент.</param>
        /// <param name="renames">Дополнительные параметры (имена, которые можно менять).</param>
        /// <param name="excluded">Параметры, которые нужно исключить.</param>
        protected void CopyVariables(Fragment3D source, Fragment3D target, IReadOnlyDictionary<string, string> renames, string[] excluded)
        {
            // Exclusion is checked against the source name before any rename. A non-blank rename
            // replaces the name. The binding then takes the attached variable first, else the real
            // value, else the text. Example: renames {"L": "Length"} and a real variable L = 500
            // give a binding "Length" set to 500 on the target.
            foreach (var variable in source.GetVariables())
            {
                var name = variable.Name;
                // на всякий случай исключим 
                if (excluded.Contains(name))
                {
                    continue;
                }
                if (renames.TryGetValue(name, out var newName))
                {
                    // A blank mapped value keeps the original name.
                    name = string.IsNullOrWhiteSpace(newName) ? name : newName;
                }
                var binding = App.Commands.BindingFactory.Create(target, name, true, false, true);
                if (variable.AttachedVariable != null)
                {
                    binding.SetVariable(variable.AttachedVariable);
                    continue;
                }
                if (variable.IsReal)
                {
                    binding.SetParameter(variable.RealValue);
                    continue;
                }
                binding.SetText(variable.TextValue);
            }
            // The target is regenerated once, after all bindings are set.
            target.Regenerate(true);
        }

        /// <summary>
        /// Copies the variables with the renames given and none excluded.
        /// </summary>
        protected void CopyVariables(Fragment3D source, Fragment3D target, IReadOnlyDictionary<string, string> renames)
        {
            CopyVariables(source, target, renames, new string[0]);
        }

        protected void HandleError(Document document, Exception error)
        {
            // Only a ConversionException adds a message; other errors are neither recorded nor
            // rethrown here.
            if (error is ConversionException conversionError)
            {
                AddDiagnostic(conversionError.Diagnostics());
            }
            // Any pending edit on the document is cancelled so it does not stay in a half-changed
            // state.
            if (document.IsChanging())
            {
                document.CancelChanges();
            }
        }

        /// <summary>
        /// Обновляет локальную СК после регенерации.
        /// </summary>
        /// <param name="source">Существующая СК (источник данных).</param>
        /// <param name="renames">Данные для новой СК.</param>
        /// <param name="excluded">Параметры, которые следует сменить.</param>
        protected PointsLCS CreateLcsCopy(LCS source, IReadOnlyDictionary<string, string> renames, string[] excluded)
        {
            // For a PointsLCS the origin and axis points are copied. Any other LCS takes its
            // origin from its geometry. Both axis directions always come from the geometry.
            var pointsSource = source as PointsLCS;
            var copy = new PointsLCS(source.Document)
            {
                PointToOrigin = pointsSource?.PointToOrigin ?? source.Geometry.Origin,
                DirectionToAxisX = source.Geometry.DirectionX,
                DirectionToAxisY = source.Geometry.DirectionY
            };
            if (pointsSource != null)
            {
                copy.PointToAxisX = pointsSource.PointToAxisX;
                copy.PointToAxisY = pointsSource.PointToAxisY;
            }
            // The copy is regenerated before the connector parameters are written to it.
            copy.Regenerate(false);
            ApplyConnectorParameters(source, copy, renames, excluded);
            return copy;
        }

        /// <summary>
        /// Обновляет параметры новой СК.
        /// </summary>
        /// <param name="source">СК, используемая как образец для конвертации.</param>
        /// <param name="target">Новая СК.</param>
        /// <param name="renames">Значения из модели, имена которых необходимо заменить.</param>
        /// <param name="excluded">Значения для исключения.</param>
        /// <summary>
        /// Copies the LCS with one parameter name excluded.
        /// </summary>
        protected PointsLCS CreateLcsCopy(LCS source, IReadOnlyDictionary<string, string> renames, string excluded)
        {
            // Wraps the single name in a one-element array.
            return CreateLcsCopy(source, renames, new[] { excluded });
        }

        protected static void ApplyConnectorParameters(LCS source, LCS target, IReadOnlyDictionary<string, string> renames, string[] excluded)
        {
            // Pairs the source with the target's parameter set from ChangeConnectorParameters and
            // passes the pair to CopyParameter by reference.
            var state = (source, target.ChangeConnectorParameters());
            for (var index = 0; index < state.Item1.ConnectorParameters.Count; index++)
            {
                var name = state.Item1.ConnectorParameters.GetParameter(index);

                // A non-empty rename wins, and the value is written under the new name. Otherwise
                // an excluded name is copied under its own name, and any other parameter is not
                // copied. Example: renames {"H": "Height"}, excluded ["W"] and parameters H, W, D
                // give Height and W on the target; D is skipped.
                if (renames.TryGetValue(name, out var newName) && !string.IsNullOrEmpty(newName))
                {
                    CopyParameter(index, newName, ref state);
                    continue;
                }
                if (excluded.Contains(name))
                {
                    // First returns the matching string, so newName equals name here.
                    newName = excluded.First(item => item == name);
                    CopyParameter(index, newName, ref state);
                }
            }
        }

        /// <summary>
        /// Copies the connector parameters that have renames, none excluded.
        /// </summary>
        protected internal static void ApplyConnectorParameters(LCS source, LCS target, IReadOnlyDictionary<string, string> renames)
        {
            // With an empty array, only parameters that have a non-empty rename are copied.
            ApplyConnectorParameters(source, target, renames, new string[0]);
        }

        protected static void SetParameterValue(string name, object value, ConnectorParameters parameters)
        {
            // Values that are neither double nor string are ignored.
            switch (value)
            {
                case double realValue:
                    parameters.SetRealValue(name, realValue);
                    break;
                case string textValue:
                    parameters.SetTextValue(name, textValue);
                    break;
            }
        }

        private static void CopyParameter(int index, string name, ref (LCS Lcs, ConnectorParameters Parameters) state)
        {
            // Real is tested before text; a parameter that is neither writes nothing.
            if (state.Lcs.ConnectorParameters.IsReal(index))
            {
                SetParameterValue(name, state.Lcs.ConnectorParameters.GetRealValue(index), state.Parameters);
                return;
            }
            if (state.Lcs.ConnectorParameters.IsText(index))
            {
                SetParameterValue(name, state.Lcs.ConnectorParameters.GetTextValue(index), state.Parameters);
            }
        }

        /// <summary>
        /// Dispose calls this with true.
        /// </summary>
        protected abstract void Finish(bool disposing);
    }
}
