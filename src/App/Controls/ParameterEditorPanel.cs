/*
 * Edits one Parameter that holds either a number or a variable, through a nested text box. The box
 * shows the parameter's value and commits when it loses focus or gets Enter. On commit it parses
 * the text as a number or, for text it cannot parse, lets the user pick a variable in a dialog. It
 * raises its ValueChanged only when the committed text differs from the last commit, and the panel
 * re-raises that as its own event. The panel's SetParameter and UndoParameterEdit do nothing until
 * CreateParameterBox has run.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using TFlex.Model;
using Application = TFlex.Application;

namespace App.Controls;

public class ParameterEditorPanel : UserControl
{
	/// <summary>
	/// Takes either a number or, for unparsable text, a variable chosen in a dialog.
	/// </summary>
	protected class ParameterTextBox : TextBox
	{
		private Parameter parameter;

		private EventHandler valueChanged;

		/// <summary>
		/// Text after the last commit; ValueChanged fires only when the committed text differs from
		/// it.
		/// </summary>
		private string lastText = Localization2.ResourceStrings.CachedText004();

		public Parameter GetParameter()
		{
			return parameter;
		}

		public void SetParameter(Parameter value)
		{
			parameter = value;
			// value is dereferenced, so a null parameter throws. lastText is not updated here, so
			// the next commit is compared with the previous commit's text, not with this displayed
			// value.
			base.Text = parameter.Value.ToString(Localization2.ResourceStrings.ParameterValueFormat(), new CultureInfo(Localization2.ResourceStrings.ParameterValueCultureName()));
		}

		public void AddValueChanged(EventHandler value)
		{
			EventHandler eventHandler = this.valueChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref this.valueChanged, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		public void RemoveValueChanged(EventHandler value)
		{
			EventHandler eventHandler = this.valueChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref this.valueChanged, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		/// <summary>
		/// Enter commits the text the same way as leaving the box.
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			if (e.KeyCode == Keys.Return)
			{
				// OnLeave is called directly, so Leave handlers run too and receive the
				// KeyEventArgs as their arguments.
				OnLeave(e);
			}
		}

		/// <summary>
		/// Empty text commits nothing. A number clears any variable link; cancelling the dialog
		/// leaves the parameter as it was.
		/// </summary>
		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			double result = 0.0;
			if (!string.IsNullOrEmpty(Text))
			{
				bool flag = false;
				// NumberStyles.Any also accepts thousands separators, currency symbols,
				// parentheses and exponents, all read in the input culture.
				if (double.TryParse(Text, NumberStyles.Any, new CultureInfo(Localization2.ResourceStrings.InputCultureName()), out result))
				{
					if (parameter != null)
					{
						parameter.Value = result;
						parameter.Variable = null;
					}
					else
					{
						// With no parameter yet, a numeric commit creates a new one.
						parameter = new Parameter(result);
					}
					// Text is rewritten to the value's default string in the input culture, so
					// change detection uses this normalised text, not what was typed. If that
					// culture uses a point as decimal separator, typing "2.50" after a commit of
					// "2.5" raises nothing.
					string text = parameter.Value.ToString(new CultureInfo(Localization2.ResourceStrings.InputCultureName()));
					flag = text != lastText;
					Text = text;
				}
				else if (Text != lastText)
				{
					global::Dialogs.VariableSelectionForm variableSelectionForm = new global::Dialogs.VariableSelectionForm(Application.ActiveDocument);
					if (variableSelectionForm.ShowDialog() == DialogResult.OK)
					{
						// The picked result is turned into a variable in the application's active
						// document.
						Variable variable = variableSelectionForm.Result.CreateVariable(Application.ActiveDocument);
						if (variable != null)
						{
							if (parameter != null)
							{
								parameter.Variable = variable;
							}
							else
							{
								parameter = new Parameter(variable);
							}
							flag = variable.Name != lastText;
							Text = variable.Name;
						}
					}
				}
				if (flag)
				{
					RaiseValueChanged();
				}
			}
			// lastText takes the text even when nothing was committed. After a cancelled dialog,
			// the typed text becomes the baseline, and leaving again without edits does not reopen
			// the dialog.
			lastText = Text;
		}

		private void RaiseValueChanged()
		{
			if (valueChanged != null)
			{
				valueChanged(this, new EventArgs());
			}
		}
	}

	private ParameterTextBox parameterBox;

	private IContainer components;

	private EventHandler valueChanged;

	public void AddValueChanged(EventHandler value)
	{
		EventHandler eventHandler = this.valueChanged;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
			eventHandler = Interlocked.CompareExchange(ref this.valueChanged, value2, eventHandler2);
		}
		while ((object)eventHandler != eventHandler2);
	}

	public void RemoveValueChanged(EventHandler value)
	{
		EventHandler eventHandler = this.valueChanged;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
			eventHandler = Interlocked.CompareExchange(ref this.valueChanged, value2, eventHandler2);
		}
		while ((object)eventHandler != eventHandler2);
	}

	public ParameterEditorPanel()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Builds the box only once, but the handler is added on every call, so repeated calls raise
	/// ValueChanged several times per edit.
	/// </summary>
	public void CreateParameterBox()
	{
		if (parameterBox == null)
		{
			parameterBox = new ParameterTextBox();
			parameterBox.TabIndex = 0;
			parameterBox.TabStop = true;
			base.Controls.Clear();
			base.Controls.Add(parameterBox);
			parameterBox.KeyUp += HandleParameterBoxKeyUp;
			// A newly built box starts with a zero-valued parameter.
			parameterBox.SetParameter(new Parameter(0));
		}
		parameterBox.Dock = DockStyle.Fill;
		parameterBox.AcceptsReturn = true;
		parameterBox.AcceptsTab = true;
		parameterBox.AddValueChanged(HandleParameterBoxValueChanged);
	}

	private void HandleParameterBoxValueChanged(object sender, EventArgs e)
	{
		if (this.valueChanged != null)
		{
			// Re-raised with the panel as sender and the box's arguments passed through.
			this.valueChanged(this, e);
		}
	}

	private void HandleParameterBoxKeyUp(object sender, KeyEventArgs e)
	{
		_ = e.KeyCode;
	}

	public void SetParameter(Parameter value)
	{
		if (parameterBox != null)
		{
			parameterBox.SetParameter(value);
		}
	}

	public Parameter GetParameter()
	{
		if (parameterBox != null)
		{
			return parameterBox.GetParameter();
		}
		// With no box, returns a fresh zero parameter rather than null.
		return new Parameter(0);
	}

	public void UndoParameterEdit()
	{
		if (parameterBox != null)
		{
			// Undo reverts only the text shown in the box; the parameter changes only at the next
			// commit.
			parameterBox.Undo();
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		base.SuspendLayout();
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.Name = Localization2.ResourceStrings.ParameterEditorPanelName();
		base.Size = new Size(345, 35);
		base.ResumeLayout(false);
	}
}
