/*
 * Presents a modal dialog that previews a fragment in an embedded TFlex view and lets the user
 * pick a point cloud or variable by clicking it. The target arrives through IResource.SetTargets,
 * and the interface's GetNullable shows the dialog and reports whether it ended with OK. The
 * variant, view mode and orientation handlers redraw the preview through ShowFragment, which opens
 * a template document on first use and writes the fragment's description and data into it. Clicks
 * count only after ShowStateLabels has run. On closing, the form copies its fields, modes, last
 * picked name and target into the PickSettings singleton.
 */
using A;
using App.Config;
using App.Fragments;
using App.Model.Processing;
using Localization2;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Localization
{
	[Obsolete]
	public partial class PointPickForm : Form, IResource<FragmentBase>
	{
		/// <summary>
		/// Builds a path under the application's startup folder with fileName placed between two
		/// fixed strings. After a cancel fileName is empty, so the path then has no name between
		/// those strings.
		/// </summary>
		public string GetNullable()
		{
			return Application.StartupPath + ResourceStrings.CachedText001() + this.fileName + ResourceStrings.CachedText002();
		}

		public string GetDocumentName()
		{
			return this.documentName;
		}

		public void SetDocumentName(string value)
		{
			this.documentName = value;
		}

		public string GetBlankText()
		{
			return string.Empty;
		}

		public ViewMode GetViewMode()
		{
			return this.viewMode;
		}

		/// <summary>
		/// The enum value is used directly as the combo box index, so the box's items must follow
		/// the enum order. An index outside the item range makes the ComboBox throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		public void SetViewMode(ViewMode value)
		{
			this.viewMode = value;
			this.viewModeBox.SelectedIndex = (int)value;
		}

		public OrientMode GetOrientMode()
		{
			return this.orientMode;
		}

		public void SetOrientMode(OrientMode value)
		{
			this.orientMode = value;
			this.orientModeBox.SelectedIndex = (int)value;
		}

		public Vector3 GetDefaultPoint()
		{
			return Vector3.Create(100.0, 80.0, 0.0);
		}

		public bool IsSnapEnabled()
		{
			return this.isSnapEnabled;
		}

		public void SetSnapEnabled(bool value)
		{
			this.isSnapEnabled = value;
		}

		public bool IsPickEnabled()
		{
			return this.isPickEnabled;
		}

		public void SetPickEnabled(bool value)
		{
			this.isPickEnabled = value;
		}

		public bool IsPickActive()
		{
			return this.isPickActive;
		}

		public void SetPickActive(bool value)
		{
			this.isPickActive = value;
		}

		public ExportContext GetSelectedEntity()
		{
			return this.selectedEntity;
		}

		public FragmentBase GetPickTarget()
		{
			return this.pickTarget;
		}

		public void SetPickedEntities(List<ExportContext> value)
		{
			this.pickedEntities = value;
		}

		/// <summary>
		/// Sets hasDataTable to true on every call, even when the table passed is null.
		/// </summary>
		public void SetDataTable(DataTable value)
		{
			this.dataTable = value;
			this.hasDataTable = true;
		}

		public List<int> GetSelectedIds()
		{
			return this.selectedIds;
		}

		public bool IsGridVisible()
		{
			return this.isGridVisible;
		}

		public void SetGridVisible(bool value)
		{
			this.isGridVisible = value;
		}

		public bool IsLabelVisible()
		{
			return this.isLabelVisible;
		}

		public void SetLabelVisible(bool value)
		{
			this.isLabelVisible = value;
		}

		public bool IsModeEnabled()
		{
			return this.isModeEnabled;
		}

		/// <summary>
		/// Copies the flag onto the view mode box, so disabling it also greys out that control.
		/// </summary>
		public void SetModeEnabled(bool value)
		{
			this.isModeEnabled = value;
			this.viewModeBox.Enabled = value;
		}

		public bool IsOrientEnabled()
		{
			return this.isOrientEnabled;
		}

		public void SetOrientEnabled(bool value)
		{
			this.isOrientEnabled = value;
			this.orientModeBox.Enabled = value;
		}

		private void OnRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
		}

		public string GetLastPickedName()
		{
			return this.lastPickedName;
		}

		public FragmentBase GetCurrentTarget()
		{
			return this.pickTarget;
		}

		public bool IsDialogCanceled()
		{
			return this.isDialogCanceled;
		}

		public void SetDialogCanceled(bool value)
		{
			this.isDialogCanceled = value;
		}

		/// <summary>
		/// Builds the embedded view without a document, and ShowFragment opens one on first use.
		/// Mouse presses go to OnViewMouseDown. The filter prepared here, limited to points,
		/// overviews and parts, is the one OnPreviewMouseDown uses.
		/// </summary>
		private void InitializeViewControl()
		{
			this.viewControl = new TFlex.Control();
			this.previewPanel.Controls.Add(this.viewControl);
			this.viewControl.Dock = DockStyle.Fill;
			this.viewControl.ViewType = false;
			this.viewControl.ShowPageTabs = false;
			this.viewControl.ShowControlButtons = false;
			this.viewControl.Document = null;
			this.viewControl.AutoZoom = true;
			this.viewControl.CausesValidation = true;
			this.viewControl.ViewStyle = TFlex.Control.ViewStyleMode.NoTwinkle;
			this.viewControl.MouseDown += this.OnViewMouseDown;
			this.viewControl.ExplodeMode = true;
			this.viewControl.ShowPageTabs = false;
			this.previewPanel.Refresh();
			this.selectionFilter = new TFlex.Model.SelectionFilter();
			this.selectionFilter.DisableAllTypes();
			this.selectionFilter.Enable(TFlex.Model.ObjectType.LTPoint);
			this.selectionFilter.Enable(TFlex.Model.ObjectType.Overview);
			this.selectionFilter.Enable(TFlex.Model.ObjectType.Part);
		}

		/// <summary>
		/// Ignores clicks until ShowStateLabels has set isPickActive and the filter exists. A hit
		/// replaces the whole selection with that one object, and a miss leaves the selection as it
		/// was.
		/// </summary>
		private void OnPreviewMouseDown(object sender, MouseEventArgs e)
		{
			if (this.selectionFilter == null || !this.isPickActive)
			{
				return;
			}
			TFlex.Model.ModelObject modelObject = this.viewControl.Select(e.Location, this.selectionFilter);
			if (modelObject == null)
			{
				return;
			}
			this.viewControl.Document.Selection.DeselectAll();
			this.viewControl.Document.Selection.Select(modelObject);
		}

		private void OnViewMouseDown(object sender, TFlex.ControlEventArgs e)
		{
			if (this.viewControl.Document == null || !this.isPickActive)
			{
				return;
			}
			// Builds a fresh filter on each click, limited to point clouds and variables and
			// separate from the one built in InitializeViewControl.
			TFlex.Model.SelectionFilter selectionFilter = new TFlex.Model.SelectionFilter();
			selectionFilter.DisableAllTypes();
			selectionFilter.Enable(TFlex.Model.ObjectType.PointCloud);
			selectionFilter.Enable(TFlex.Model.ObjectType.Variable);
			TFlex.Model.ModelObject modelObject = this.viewControl.Select(e.x, e.y, selectionFilter);
			// The selection is cleared before the hit is checked, so a click on empty space leaves
			// nothing selected.
			this.viewControl.Document.Selection.DeselectAll();
			if (modelObject != null)
			{
				this.viewControl.Document.Selection.Select(modelObject, TFlex.Model.SelectionContainer.MarkType.Pick);
				this.lastPickedName = modelObject.Name;
			}
			else
			{
				this.lastPickedName = ResourceStrings.CachedText005();
			}
			// The raw name is shown first. The chain below then replaces it with a caption chosen
			// by how the name ends, and the first matching ending wins, so reordering the checks
			// can change the caption. If no ending matches, the raw name stays.
			this.pickedNameLabel.Text = this.lastPickedName;
			if (this.lastPickedName.EndsWith(ResourceStrings.CachedText006()))
			{
				this.pickedNameLabel.Text = ResourceStrings.CachedText007();
			}
			else if (this.lastPickedName.EndsWith(ResourceStrings.CachedText008()))
			{
				this.pickedNameLabel.Text = ResourceStrings.CachedText009();
			}
			else if (this.lastPickedName.EndsWith(ResourceStrings.CachedText010()))
			{
				this.pickedNameLabel.Text = ResourceStrings.CachedText011();
			}
			else if (this.lastPickedName.EndsWith(ResourceStrings.CachedText012()))
			{
				this.pickedNameLabel.Text = ResourceStrings.CachedText013();
			}
			else if (this.lastPickedName.EndsWith(ResourceStrings.CachedText014()))
			{
				this.pickedNameLabel.Text = ResourceStrings.CachedText005();
			}
			else if (this.lastPickedName.EndsWith(ResourceStrings.CachedText015()))
			{
				this.pickedNameLabel.Text = ResourceStrings.CachedText016();
			}
			else if (this.lastPickedName.EndsWith(ResourceStrings.CachedText017()))
			{
				this.pickedNameLabel.Text = ResourceStrings.CachedText018();
			}
			else if (this.lastPickedName.EndsWith(ResourceStrings.CachedText019()))
			{
				this.pickedNameLabel.Text = ResourceStrings.CachedText020();
			}
			else if (this.lastPickedName.EndsWith(ResourceStrings.CachedText021()))
			{
				this.pickedNameLabel.Text = ResourceStrings.CachedText022();
			}
			else if (this.lastPickedName.EndsWith(ResourceStrings.CachedText023()))
			{
				this.pickedNameLabel.Text = ResourceStrings.CachedText024();
			}
			this.viewControl.Refresh();
			this.viewControl.Update();
		}

		/// <summary>
		/// Arms picking: until this runs, both mouse handlers return without doing anything.
		/// </summary>
		public void ShowStateLabels()
		{
			this.pickCaptionLabel.Visible = true;
			this.pickedNameLabel.Visible = true;
			this.isPickActive = true;
		}

		/// <summary>
		/// Looks for a loaded assembly whose lowercased full name contains a fixed text, so that
		/// text must itself be lowercase to match. If such an assembly is found, the first menu
		/// item is enabled. Otherwise only the item's caption changes and its Enabled state is left
		/// as it was. The menu needs at least one item or Items[0] throws.
		/// </summary>
		private void OnMenuOpening(object sender, CancelEventArgs e)
		{
			Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
			if (assemblies == null)
			{
				return;
			}
			bool flag = false;
			foreach (Assembly assembly in assemblies)
			{
				if (assembly.FullName.ToLower().Contains(ResourceStrings.CachedText025()))
				{
					this.toolsMenu.Items[0].Enabled = true;
					flag = true;
					break;
				}
			}
			if (flag)
			{
				return;
			}
			this.toolsMenu.Items[0].Text = ResourceStrings.CachedText026();
		}

		private void OnSuffixKeyUp(object sender, KeyEventArgs e)
		{
		}

		private void OnFormLoad(object sender, EventArgs e)
		{
		}

		private void OnCellClick(object sender, DataGridViewCellEventArgs e)
		{
		}

		private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
		}

		/// <summary>
		/// Opens the template document only when the view has none yet. When snapping is off, the
		/// first variable with a given name is set to 1.0 inside a change block, and that block
		/// stays open until the finally clause below ends it.
		/// </summary>
		private void ShowFragment(FragmentBase target, bool refresh = false)
		{
			if (this.viewControl.Document == null)
			{
				this.viewControl.Document = TFlex.Application.OpenDocument(StringResources.LocalizedText139() + ResourceStrings.CachedText027(), false);
				if (!this.IsSnapEnabled())
				{
					foreach (TFlex.Model.Variable variable in this.viewControl.Document.GetVariables())
					{
						if (variable.Name == ResourceStrings.CachedText028())
						{
							this.viewControl.Document.BeginChanges(ResourceStrings.CachedText029());
							variable.RealValue = 1.0;
							break;
						}
					}
				}
			}
			try
			{
				string description = target.GetDescription();
				// An empty description skips every step below, including the redraw, though the
				// finally clause still closes any open change block.
				if (!string.IsNullOrEmpty(description))
				{
					List<TFlex.Model.Variable> variables = SafeListConverter<TFlex.Model.Variable>.ToSafeList(this.viewControl.Document.GetVariables());
					if (variables != null)
					{
						// A change block may already be open from the first-use branch above, so a
						// second one is opened only when none is.
						if (!this.viewControl.Document.IsChanging())
						{
							this.viewControl.Document.BeginChanges(ResourceStrings.CachedText029());
						}
						// If no variable has the expected name, the description is not written,
						// but the fragment is still applied and the document regenerated.
						TFlex.Model.Variable textVariable = variables.Find((TFlex.Model.Variable item) => item.Name == ResourceStrings.yf());
						if (textVariable != null)
						{
							textVariable.TextValue = description;
						}
						target.ApplyToDocument(this.viewControl.Document);
						// Regenerates fully so the values just written take effect before the view
						// is zoomed and redrawn.
						this.viewControl.Document.Regenerate(new TFlex.Model.RegenerateOptions
						{
							Full = true
						});
					}
					this.viewControl.ShowControlButtons = false;
					this.viewControl.AutoZoom = true;
					this.viewControl.HideConstructions = false;
					this.viewControl.ZoomLimits();
					this.viewControl.CausesValidation = true;
					this.viewControl.Refresh();
				}
			}
			catch (Exception ex)
			{
				// Any failure while filling the document is shown in a message box instead of
				// propagating.
				MessageBox.Show(ex.Message);
			}
			finally
			{
				// Closes the change block whichever branch opened it, including after an
				// exception.
				if (this.viewControl.Document != null && this.viewControl.Document.IsChanging())
				{
					this.viewControl.Document.EndChanges();
				}
			}
		}

		/// <summary>
		/// Adds a handler without a lock. It combines with the delegate read earlier and publishes
		/// the result only if the field still holds that delegate; otherwise it retries with the
		/// value another thread stored.
		/// </summary>
		public void AddPickCompleted(NotifyHandler handler)
		{
			NotifyHandler current = this.pickCompleted;
			NotifyHandler previous;
			do
			{
				previous = current;
				NotifyHandler value = (NotifyHandler)Delegate.Combine(previous, handler);
				current = Interlocked.CompareExchange<NotifyHandler>(ref this.pickCompleted, value, previous);
			}
			while (current != previous);
		}

		/// <summary>
		/// Uses the same retry loop as AddPickCompleted. Removing a handler that was never added
		/// leaves the delegate unchanged, and removing the last one sets the field to null.
		/// </summary>
		public void RemovePickCompleted(NotifyHandler handler)
		{
			NotifyHandler current = this.pickCompleted;
			NotifyHandler previous;
			do
			{
				previous = current;
				NotifyHandler value = (NotifyHandler)Delegate.Remove(previous, handler);
				current = Interlocked.CompareExchange<NotifyHandler>(ref this.pickCompleted, value, previous);
			}
			while (current != previous);
		}

		/// <summary>
		/// Clearing fileName makes GetNullable return a path with no file name in it.
		/// </summary>
		private void OnCancelClick(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			this.fileName = string.Empty;
			base.Close();
		}

		private void OnValueChanged(object sender, EventArgs e)
		{
			this.hasChanges = true;
		}

		/// <summary>
		/// Only notifies subscribers and neither sets DialogResult nor closes the form. With no
		/// subscribers nothing happens.
		/// </summary>
		private void OnAcceptClick(object sender, EventArgs e)
		{
			this.pickCompleted?.Invoke(this, e);
		}

		private void OnFormKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				this.OnCancelClick(this, new EventArgs());
			}
		}

		private void OnSelectionChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Runs on every close, cancel included, so the singleton receives the current values, and
		/// it is created here if nothing has created it yet. Slot is not written. Both branches
		/// below store pickTarget, null included.
		/// </summary>
		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			if (!PickSettings.HasInstance())
			{
				PickSettings.CreateInstance();
			}
			PickSettings settings = PickSettings.Instance();
			settings.Prefix(this.prefixBox.Text);
			settings.Suffix(this.suffixBox.Text);
			settings.Note(this.valueBox.Text);
			settings.ViewMode(this.viewMode);
			settings.OrientMode(this.orientMode);
			settings.Label(this.lastPickedName);
			settings.Index(this.variantBox.SelectedIndex);
			settings.IsEnabled(this.optionCheckBox.Checked);
			if (this.pickTarget != null)
			{
				settings.Target(this.pickTarget);
				return;
			}
			settings.Target(null);
		}

		/// <summary>
		/// Empty variant text or a missing target leaves the preview untouched. Otherwise the text
		/// is written into the target as its key text, and the fragment is then redrawn.
		/// </summary>
		private void OnVariantChanged(object sender, EventArgs e)
		{
			string text = this.variantBox.Text;
			if (string.IsNullOrEmpty(text) || this.pickTarget == null)
			{
				return;
			}
			this.GetPickTarget().SetKeyText(text);
			this.ShowFragment(this.GetPickTarget(), false);
		}

		private void OnViewModeChanged(object sender, EventArgs e)
		{
			// Accepts only indexes 0 to 2, the three ViewMode members, and ignores -1, which means
			// nothing is selected.
			if (this.viewModeBox.SelectedIndex < 0 || this.viewModeBox.SelectedIndex > 2)
			{
				return;
			}
			this.viewMode = (ViewMode)this.viewModeBox.SelectedIndex;
			this.UpdatePreview(sender, e);
		}

		/// <summary>
		/// Shows the pick target again after the view or orientation mode changed.
		/// </summary>
		private void UpdatePreview(object sender, EventArgs e)
		{
			if (this.pickTarget != null)
			{
				this.ShowFragment(this.pickTarget, true);
			}
		}

		private void OnOrientModeChanged(object sender, EventArgs e)
		{
			// Applies the same guard for the three OrientMode members.
			if (this.orientModeBox.SelectedIndex < 0 || this.orientModeBox.SelectedIndex > 2)
			{
				return;
			}
			this.orientMode = (OrientMode)this.orientModeBox.SelectedIndex;
			this.UpdatePreview(sender, e);
		}

		private void OnAbortClick(object sender, EventArgs e)
		{
			// Does nothing, and the form stays open, while no entity is selected.
			if (this.selectedEntity == null)
			{
				return;
			}
			this.DialogResult = DialogResult.Abort;
			base.Close();
		}

		private void OnValidating(object sender, CancelEventArgs e)
		{
		}

		/// <summary>
		/// Shows the form modally and reports true only for DialogResult.OK. Cancel, abort or any
		/// other way of closing gives false, and null is never returned.
		/// </summary>
		bool? IResource<FragmentBase>.GetNullable()
		{
			if (this.ShowDialog() != DialogResult.OK)
			{
				return new bool?(false);
			}
			return new bool?(true);
		}

		/// <summary>
		/// The form edits one fragment: the first of the given ones becomes the pick target.
		/// </summary>
		void IResource<FragmentBase>.SetTargets(FragmentBase[] objects)
		{
			// A null or empty array clears the target, and entries after the first are ignored.
			this.pickTarget = objects != null && objects.Length > 0 ? objects[0] : null;
		}

		/// <summary>
		/// Only one option name is recognised, and its value must be a boxed bool. A failed cast,
		/// including one on a null value, is caught and leaves the flag unchanged.
		/// </summary>
		public void ApplyOption(string name, object value)
		{
			try
			{
				if (!(name == ResourceStrings.CachedText030()))
				{
					return;
				}
				this.SetDialogCanceled((bool)value);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Returns the flag boxed as bool for the recognised name and null for any other name.
		/// </summary>
		public object GetOption(string name)
		{
			object result = null;
			if (name == ResourceStrings.CachedText030())
			{
				result = this.IsDialogCanceled();
			}
			return result;
		}

		/// <summary>
		/// Disposes the components container, if there is one, before the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.Data.DataSet dataSet = new System.Data.DataSet(ResourceStrings.CachedText003());

		private DataTable dataTable = new DataTable();

		private static string sectionKey = ResourceStrings.CachedText031();

		private static string optionKey = ResourceStrings.CachedText032();

		private List<string> captions = new List<string>();

		private string fileName = ResourceStrings.CachedText004();

		private string documentName;

		private ViewMode viewMode;

		private OrientMode orientMode;

		private bool hasDataTable;

		public TFlex.Plugin plugin;

		private ExportContext selectedEntity;

		private bool isLoaded;

		private bool isPickEnabled;

		private bool isDialogCanceled;

		private List<ExportContext> pickedEntities;

		private TFlex.PickPointParameters pickParameters;

		private TFlex.Model.SelectionFilter selectionFilter;

		private bool isPickActive;

		private TFlex.Control viewControl;

		private FragmentBase pickTarget;

		private string lastPickedName;

		private List<int> selectedIds;

		private bool isGridVisible = true;

		private bool isLabelVisible = true;

		private bool isSnapEnabled;

		private bool isModeEnabled = true;

		public bool isOrientEnabled = true;

		private bool hasChanges;

		private IContainer components;

		private Panel previewPanel;

		private CheckBox optionCheckBox;

		public TextBox valueBox;

		public TextBox suffixBox;

		public TextBox prefixBox;

		public Label prefixLabel;

		public Label valueLabel;

		public Label suffixLabel;

		private Button applyButton;

		private Button okButton;

		private Label pickCaptionLabel;

		private Label pickedNameLabel;

		public Label statusLabel;

		private ComboBox variantBox;

		private Label hintLabel;

		private Panel drawingPanel;

		private Label firstAxisLabel;

		private Label secondAxisLabel;

		private ComboBox orientModeBox;

		private ComboBox viewModeBox;

		private ContextMenuStrip contextMenu;

		private ContextMenuStrip toolsMenu;

		private ToolStripMenuItem firstMenuItem;

		private ToolStripMenuItem secondMenuItem;

		private Button extraButton;

		/// <summary>
		/// Holds the pick-completed delegate, which is changed through the compare-and-exchange
		/// loops above and invoked by OnAcceptClick.
		/// </summary>
		private NotifyHandler pickCompleted;

		/// <summary>
		/// Members map to combo indexes 0, 1 and 2 in this order, which SetOrientMode and
		/// OnOrientModeChanged depend on.
		/// </summary>
		public enum OrientMode
		{
			Default,
			Normal,
			Alternate
		}

		/// <summary>
		/// The view mode box uses the same index mapping.
		/// </summary>
		public enum ViewMode
		{
			Standard,
			Compact,
			Extended
		}
	}
}
