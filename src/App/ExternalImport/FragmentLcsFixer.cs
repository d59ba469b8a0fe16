/*
 * Binds the imported source of each selected 3D fragment to that fragment's target LCS, and hides
 * every fragment whose binding succeeded. Run first keeps only fragments that the attribute reader
 * places in either of two folders. Change then reuses or opens a change session, calls
 * IsNotChangedFragment on each fragment, applies the changes and ends the session. A failure on
 * one fragment becomes a diagnostic and the loop moves on. An exception thrown from Change cancels
 * the session and makes Run return Faulted. Diagnostics are published whether the step succeeds or
 * fails.
 */
using a;
using c;
using App.FragmentModel;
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
	/// Step fixing source fragments by the LCS of converted fragments.
	/// </summary>
	internal class FragmentLcsFixer : ModelOperationBase, FourthStep, IConversionHost, IDisposable
	{
		#region Поля
		/// <summary>
		/// ImportFragment on this processor supplies the source object for a fragment; a null
		/// result skips that fragment with an information diagnostic.
		/// </summary>
		private readonly App.FragmentModel.FragmentProcessor _processor;
		#endregion /Поля

		#region Конструктор
		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="logger">Логгер.</param>
		/// <param name="processor">Объект для поиска исходного фрагмента.</param>
		/// <param name="options">Настройки конвертера.</param>
		public FragmentLcsFixer(ILogger logger, App.FragmentModel.FragmentProcessor processor, ConverterOptions options)
			: base(logger, options)
		{
			_processor = processor;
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
				Logger.Info(StringTable.StringAt1450());

				// Selection finishes before any session is opened, so a failure while selecting
				// reaches the catch below without editing the document.
				var fragments = SelectFragments(doc);
				Change(doc, fragments);

				Logger.Info(StringTable.StringAt1451());
				return ConversionOutcome.Succeeded;
			}
			catch (Exception ex)
			{
				ErrorLogger.Log(Logger, StringTable.StringAt1452(), ex);
				// The exception is not rethrown; the step turns it into an error diagnostic and a
				// Faulted outcome.
				AddDiagnostic(new DiagnosticsMessage(DiagnosticsMessageType.ERROR, ObjectsConverter.Localization.Messages.ErrorFixFragment()));
				return ConversionOutcome.Faulted;
			}
			finally
			{
				stopwatch.Stop();
				Logger.Debug(StringTable.StringAt1453(), stopwatch.Elapsed);
				// Runs after success and after failure, so diagnostics added by Change or
				// IsNotChangedFragment are published either way.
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
				Logger.Debug(StringTable.StringAt1450());
				TFlex.Application.ActiveMainWindow.StatusBar.Command = ObjectsConverter.Localization.Messages.NameOfProcessing();
				// A session that is already open is reused rather than nested, and it is still
				// applied and ended below.
				if (!doc.IsChanging())
				{
					doc.BeginChanges(StringTable.StringAt1454());
				}
				List<Fragment3D> changedFragments = new List<Fragment3D>(fragments.Length);
				foreach (var fragment in fragments)
				{
					// Only fragments whose source was bound are hidden and passed to AddObjects;
					// skipped or failed fragments stay visible.
					if (IsNotChangedFragment(fragment))
					{
						fragment.VisibleInScene = false;
						changedFragments.Add(fragment);
					}
				}
				AddObjects(changedFragments);
				doc.ApplyChanges();
				doc.EndChanges();
				Logger.Debug(StringTable.StringAt1451());
				return;
			}
			catch (Exception ex)
			{
				ErrorLogger.Log(Logger, StringTable.StringAt1455(), ex);
				if (ex is ConversionException cfex)
				{
					AddDiagnostic(cfex.GetDiagnosticsMessage());
				}
				// Cancelling discards edits already made for earlier fragments, and the rethrow
				// lets Run report Faulted.
				if (doc.IsChanging())
				{
					doc.CancelChanges();
				}
				throw;
			}
			finally
			{
				// Ends the session only if it is still open, which covers an exception thrown by
				// CancelChanges or before the catch could act.
				if (doc.IsChanging())
				{
					doc.EndChanges();
				}
				stopwatch.Stop();
				Logger.Debug(StringTable.StringAt1456(), stopwatch.Elapsed);
			}
		}

		/// <summary>
		/// Привязка исходного фрагмента к ЛСК проверяемого фрагмента.
		/// </summary>
		/// <param name="fragment">Проверяемый фрагмент.</param>
		/// <returns>Признак выполненной привязки.</returns>
		private bool IsNotChangedFragment(Fragment3D fragment)
		{
			try
			{
				// Fragments already processed in the context, or carrying the flag attribute, are
				// skipped before ImportFragment is called.
				if (Context().IsProcessed(fragment))
				{
					Logger.Debug(StringTable.StringAt1457(), fragment.ObjectId);
					return false;
				}
				if (Fragment3DExtensions.HasFlagAttribute(fragment))
				{
					Logger.Debug(StringTable.StringAt1458());
					return false;
				}
				var source = _processor.ImportFragment(fragment);
				if (source == null)
				{
					Logger.Warn(StringTable.StringAt1459(), fragment.ObjectId.ToString());
					AddDiagnostic(new DiagnosticsMessage(DiagnosticsMessageType.INFORMATION, ObjectsConverter.Localization.Messages.CantGetOperationObject(), fragment));
					return false;
				}
				var lcs = fragment.TargetLCS;
				// Connector LCSs use a separate binding call; both calls receive the same name
				// from the string table.
				if (lcs.IsConnector())
				{
					source.FixByFragmentLCSToConnector(StringTable.StringAt1460(), lcs);
				}
				else
				{
					source.FixByFragmentLCS(StringTable.StringAt1460(), lcs);
				}

				return true;

			}
			catch (Exception ex)
			{
				// A ConversionException already carries its own diagnostic, so only other
				// exceptions are logged and given a generic error. Either way false lets the loop
				// in Change continue with the remaining fragments.
				if (ex is ConversionException miex)
				{
					AddDiagnostic(miex.GetDiagnosticsMessage());
				}
				else
				{
					ErrorLogger.Log(Logger, StringTable.StringAt1461() + fragment?.ObjectId.ToString(), ex);
					AddDiagnostic(new DiagnosticsMessage(DiagnosticsMessageType.ERROR, ObjectsConverter.Localization.Messages.CantGetKitItemOfObject(), fragment));
				}
				return false;
			}
		}

		/// <summary>
		/// Метод отбора целевых фрагментов документа.
		/// </summary>
		/// <param name="doc">Документ.</param>
		/// <returns>Найденные фрагменты.</returns>
		private Fragment3D[] SelectFragments(Document doc)
		{
			var stopwatch = new Stopwatch();
			stopwatch.Start();
			try
			{
				Logger.Debug(StringTable.StringAt1462());
				// Where is lazy, so ToArray forces the folder checks to run inside this try, where
				// their exceptions are logged and rethrown.
				var fragments = GetFragments(doc).Where(f => IsTargetFragment(f)).ToArray();
				Logger.Debug(StringTable.StringAt1463());
				return fragments;
			}
			catch (Exception ex)
			{
				ErrorLogger.Log(Logger, StringTable.StringAt1464(), ex);
				throw;
			}
			finally
			{
				stopwatch.Stop();
				Logger.Debug(StringTable.StringAt1465(), stopwatch.Elapsed);
			}
		}

		/// <summary>
		/// Метод поиска целевых фрагментов.
		/// </summary>
		/// <param name="fragment">Проверяемый объект.</param>
		/// <returns>Признак принадлежности проверяемого объекта к целевым фрагментам.</returns>
		private bool IsTargetFragment(Fragment3D fragment)
		{
			// A fragment qualifies when IsInFolders reports it in either of the two folders named
			// by these string-table entries.
			return AttributeReader.IsInFolders(fragment, new[] { StringTable.StringAt1376(), StringTable.StringAt1377() }, false);
		}

		/// <inheritdoc/>
		protected override void Finish(bool disposing)
		{
		}
		#endregion /Private methods
	}
}
