/*
 * Collects the document's fragments whose file path contains a folder string from the string
 * table, and adds one information diagnostic for each of them inside a change session. Run calls
 * SelectFragments and then Change. Change reuses an open session or begins a new one, and it
 * cancels the session and rethrows if anything fails. Run logs that failure and turns it into an
 * error diagnostic and a Faulted outcome. Diagnostics are published whether or not the step
 * succeeds.
 */
using c;
using App.FragmentModel;
using ObjectsConverter.Localization;
using NLog;
using StringStore;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace App.ExternalImport
{
	/// <summary>
	/// Step collecting fragments from the library folder.
	/// </summary>
	internal class FragmentOperationRunner : ModelOperationBase, FifthStep, IConversionHost, IDisposable
	{
		#region Поля
		/// <summary>
		/// Read from the string table once per instance; IsTargetFragment looks for it as a
		/// substring of each fragment's file path.
		/// </summary>
		private readonly string FRAGMENTS_FOLDER_PATH = StringTable.StringAt1441();
		private readonly string CONNECTION_FRAGMENTS_FOLDER_PATH = StringTable.StringAt1442();
		private readonly ConversionRules _rules;
		private readonly IOperationFactory _operationFactory;
		#endregion /Поля

		#region Конструктор
		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="logger">Логгер.</param>
		/// <param name="options">Настройки конвертера.</param>
		/// <param name="rules">Правила конвертации.</param>
		/// <param name="operationFactory">Фабрика операций.</param>
		public FragmentOperationRunner(ILogger logger, ConverterOptions options, ConversionRules rules
			, IOperationFactory operationFactory) :
			base(logger, options)
		{
			_rules = rules;
			_operationFactory = operationFactory;
		}
		#endregion /Конструктор

		#region Run

		/// <inheritdoc/>
		public override ConversionOutcome Run(Document doc)
		{
			var stopwatch = new Stopwatch();
			stopwatch.Start();
			try
			{
				Logger.Info(StringTable.StringAt1443());

				var fragments = SelectFragments(doc);
				Change(doc, fragments);

				Logger.Info(StringTable.StringAt1444());
				return ConversionOutcome.Succeeded;
			}
			catch (Exception ex)
			{
				ErrorLogger.Log(Logger, StringTable.StringAt1445(), ex);
				AddDiagnostic(new DiagnosticsMessage(DiagnosticsMessageType.ERROR, ObjectsConverter.Localization.Messages.ErrorProcessFragment()));
				return ConversionOutcome.Faulted;
			}
			finally
			{
				// Ends a session that is still open even when SelectFragments threw before Change
				// ran.
				if (doc.IsChanging())
				{
					doc.EndChanges();
				}
				stopwatch.Stop();
				Logger.Info(StringTable.StringAt1446(), stopwatch.Elapsed);
				PublishDiagnostics(doc);
			}
		}
		#endregion /Run

		#region Private methods

		/// <summary>
		/// Метод обработки найденных фрагментов.
		/// </summary>
		/// <param name="doc">Документ.</param>
		/// <param name="fragments">Найденные фрагменты.</param>
		private void Change(Document doc, Fragment3D[] fragments)
		{
			var stopwatch = new Stopwatch();
			stopwatch.Start();
			try
			{
				Logger.Info(StringTable.StringAt1443());
				TFlex.Application.ActiveMainWindow.StatusBar.Command = ObjectsConverter.Localization.Messages.ProcessingScale();
				// An open session is reused; a new one is begun under the string-table name only
				// when none is open.
				if (!doc.IsChanging())
				{
					doc.BeginChanges(StringTable.StringAt1447());
				}
				List<Fragment3D> changedFragments = new List<Fragment3D>(fragments.Length);

				foreach (Fragment3D fragment3D in fragments)
				{
					// Each selected fragment gets exactly one information diagnostic that refers
					// to it; an empty selection adds none.
					AddDiagnostic(new DiagnosticsMessage(DiagnosticsMessageType.INFORMATION, ObjectsConverter.Localization.Messages.FragmentScaleInfo(), fragment3D));
				}

				AddObjects(changedFragments);
				Logger.Info(StringTable.StringAt1444());
				return;
			}
			catch (Exception ex)
			{
				ErrorLogger.Log(Logger, StringTable.StringAt1445(), ex);
				if (ex is ConversionException cfex)
				{
					AddDiagnostic(cfex.GetDiagnosticsMessage());
				}
				// Cancelling discards whatever the session holds before the rethrow lets Run
				// report Faulted.
				if (doc.IsChanging())
				{
					doc.CancelChanges();
				}
				throw;
			}
			finally
			{
				// The success path returns without calling EndChanges, so this block is what ends
				// the session on that path.
				if (doc.IsChanging())
				{
					doc.EndChanges();
				}
				stopwatch.Stop();
				Logger.Debug(StringTable.StringAt1446(), stopwatch.Elapsed);
			}
		}

		/// <summary>
		/// Метод отбора целевых фрагментов документа.
		/// </summary>
		/// <param name="doc">Документ.</param>
		/// <returns>Найденные фрагменты.</returns>
		private Fragment3D[] SelectFragments(Document doc)
		{
			// The same lazy filter, written as a method group; ToArray runs the path checks here,
			// before Change opens its session.
			return GetFragments(doc).Where(IsTargetFragment).ToArray();
		}

		/// <inheritdoc/>
		protected override void Finish(bool disposing)
		{
		}

		/// <summary>
		/// Метод поиска целевых фрагментов.
		/// </summary>
		/// <param name="fragment">Проверяемый объект.</param>
		/// <returns>Признак принадлежности проверяемого объекта к целевым фрагментам.</returns>
		private bool IsTargetFragment(Fragment3D fragment)
		{
			// String.Contains is an ordinal, case-sensitive test, so the folder string matches
			// anywhere in the path, not only at its start.
			return fragment.FilePath.Contains(FRAGMENTS_FOLDER_PATH);
		}

		#endregion /Private methods
	}
}
