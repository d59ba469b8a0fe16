/*
 * Wraps an angle rotator with a document tree control through which a document parameter is
 * picked, and keeps the current parameter and its name. The constructor places the tree in the
 * base content grid and subscribes to it. A document change in the tree replaces the parameter and
 * raises angleChanged unless SuppressEvents is set. A confirmation in the tree is passed on as
 * confirmed. ApplyParameters sets the base angle first, then the name, then the document.
 * SetDocument may fill in missing model data by opening the parameter's file through
 * ReadModelData, and ignores any failure while doing so.
 */
using System;
using System.Threading;
using App.Fragments;
using App.Text.Railings;
using c;
using D;
using J;
using j;
using Localization;
using ParameterDialogs;
using TFlex.Model;
using StringTable = App.Text.Railings.StringTable;
using ConnectorLookup = E.ConnectorLookup;

namespace App.Naming
{
    using Resources2 = global::Localization.Resources2;
    using App.Naming.RailEditor;
	public class AngleParameter : AngleRotator
	{
		private EventHandler angleChanged;

		private EventHandler confirmed;

		private DocumentTreeControl documentTree;

		private ApplicationContext applicationContext;

		private ParameterValue parameter;

		private string documentName;

		public new void AddAngleChanged(EventHandler handler)
		{
			// Lock-free subscription: the new list is built from a snapshot, and CompareExchange
			// stores it only if the field still holds that snapshot. Otherwise the loop retries
			// with the value another thread stored.
			EventHandler eventHandler = angleChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref angleChanged, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public new void RemoveAngleChanged(EventHandler handler)
		{
			EventHandler eventHandler = angleChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				// Same retry loop; removing a handler that is not subscribed leaves the list
				// unchanged.
				EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref angleChanged, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void AddConfirmed(EventHandler handler)
		{
			EventHandler eventHandler = confirmed;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref confirmed, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void RemoveConfirmed(EventHandler handler)
		{
			EventHandler eventHandler = confirmed;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref confirmed, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public AngleParameter(ParameterValue parameterValue, double margin, string step3DKey)
			: base(margin)
		{
			// The context is read first because the tree control is given it.
			applicationContext = CacheHolder.Current;
			parameter = parameterValue;
			documentName = parameterValue?.GetName();
			// A null parameterValue passes null source and name to the tree.
			documentTree = new DocumentTreeControl(parameterValue?.GetSource(), step3DKey, parameterValue?.GetName(), applicationContext, null);
			base.ContentControl.SetControl(0, 0, documentTree.GetControl());
			documentTree.AddDocumentChanged(Step_TextModeChanged);
			documentTree.AddConfirmed(Step_TextChanged);
		}

		public void SetPanelValue(JointData templateType, string plugin)
		{
			documentTree.SetPanelValue(templateType, plugin);
		}

		private void Step_TextModeChanged(object sender, DocumentChangedArgs e)
		{
			// The parameter is rebuilt from the tree's value, so Profile follows the tree even
			// when events are suppressed.
			parameter = ParameterValue.Create(e.GetValue());
			documentName = e.GetName();
			if (!SuppressEvents)
			{
				angleChanged?.Invoke(sender, EventArgs.Empty);
			}
		}

		public ParameterValue Profile
		{
			get
			{
				return parameter;
			}
		}

		/// <summary>
		/// Hides the base member, so callers get the document name, while base.ContentControl in
		/// the constructor still reaches the base control.
		/// </summary>
		public new string ContentControl
		{
			get
			{
				return documentName;
			}
		}

		public void ApplyParameters(ParameterValue stepDescriptor, double newMargin, string step, bool isStepExists, bool isTextExists, bool enable)
		{
			base.SetAngle(newMargin, isTextExists);
			SetDocumentName(step, enable);
			// SetDocument runs last, so documentName ends as the parameter's own name or empty,
			// not the step passed in.
			SetDocument(stepDescriptor, isStepExists);
		}

		public void SetDocument(ParameterValue parameterValue, bool enable)
		{
			// When disabled, the parameter and name are cleared, so Profile returns null.
			if (!enable)
			{
				parameter = null;
				documentName = string.Empty;
				documentTree.ShowMessage(Resources2.DocumentDisabled());
				return;
			}
			parameter = parameterValue;
			if (!(null == parameter))
			{
				documentName = parameter.GetName();
				// Model data is loaded only when absent. An exception leaves it unset and the tree
				// is still updated.
				if (null == parameter.GetModelData())
				{
					try
					{
						parameter.SetModelData(ReadModelData());
					}
					catch
					{
					}
				}
				documentTree.SetDocument(parameter.GetSource(), documentName);
			}
			else
			{
				documentName = string.Empty;
				documentTree.ShowMessage(string.Empty);
			}
		}

		public void SetDocumentName(string step, bool enable)
		{
			if (!enable)
			{
				documentName = string.Empty;
				documentTree.ShowMessage(Resources2.NameDisabled());
				return;
			}
			documentName = step;
			if (null != parameter)
			{
				documentTree.SetDocument(parameter.GetSource(), documentName);
			}
		}

		public ModelData ReadModelData()
		{
			ModelData result = null;
			// Needs a non-null parameter; SetDocument calls this only after its null check.
			Document document = TFlex.Application.OpenDocument(parameter.GetFilePath(), false, false);
			if (document != null)
			{
				// A change session is started only if none is already open.
				if (!document.IsChanging())
				{
					document.BeginChanges(StringTable.GetString895());
				}
				try
				{
					parameter.ApplyTo(document);
					document.ApplyChanges();
					result = ConnectorLookup.Find(document);
				}
				finally
				{
					// Runs even when reading throws, so the applied parameter is discarded and the
					// document is closed. A result already found is still returned.
					document.CancelChanges();

					document.Close();
				}
			}

			return result;
		}

		private void Step_TextChanged(object sender, EventArgs e)
		{
			// The sender is replaced with this control rather than the tree.
			confirmed?.Invoke(this, EventArgs.Empty);
		}
	}
}
