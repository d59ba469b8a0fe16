/*
 * Hosts a CAD view control inside a WinForms user control and shows a document opened from a
 * temporary copy of a source file. The view control is created on Load and kept in an untyped
 * field, and most members check that field and do nothing or return a default when it is absent.
 * OpenDocument copies the file, opens the copy hidden, can move dimensions onto a hidden layer,
 * binds the document to the view and fits the zoom. CloseDocument closes the document and deletes
 * the copy. Changes are made by calling BeginDocumentChanges, then the variable setters, then
 * ApplyDocumentChanges or EndDocumentChanges.
 */
#nullable disable
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using TFlex;
using TFlex.Drawing;
using TFlex.Model;
using TFlex.Model.Model2D;
using Application = TFlex.Application;
using Control = TFlex.Control;
using Rectangle = TFlex.Drawing.Rectangle;

namespace App.Controls;

public class DocumentViewHost : UserControl, IDisposable
{
	/// <summary>
	/// Holds the view control made by CreateViewControl. It is typed as object, so each use checks
	/// it is a Control before casting, and ReleaseView and IDisposable.Dispose set it back to null.
	/// </summary>
	private object viewControl;

	private IContainer components;

	/// <summary>
	/// Backing delegate for the document-loaded notification, which is raised from the
	/// right-mouse-up handler.
	/// </summary>
	private EventHandler documentLoaded;

	private string sourceFileName = Localization2.ResourceStrings.CachedText004();

	/// <summary>
	/// Path of the temporary copy now shown; DeleteTempFile deletes it and resets it to the same
	/// default string it starts with.
	/// </summary>
	private string tempFileName = Localization2.ResourceStrings.CachedText004();

	/// <summary>
	/// Returns null in the designer process; otherwise returns the view control's document, or null
	/// when there is no view control.
	/// </summary>
	public object GetDocument()
	{
		return IsDesignerProcess() ? null : GetControlDocument();
	}

	public object GetPage()
	{
		return IsDesignerProcess() ? null : GetControlPage();
	}

	public object GetViewControl()
	{
		return viewControl;
	}

	/// <summary>
	/// True only when a document is loaded and has an open change block; false in the designer or
	/// with no view.
	/// </summary>
	public bool IsDocumentChanging()
	{
		bool result = false;
		if (!IsDesignerProcess())
		{
			object obj = GetDocument();
			if (obj != null && obj is Document)
			{
				Document document = obj as Document;
				if (document != null)
				{
					result = document.IsChanging();
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Falls back to true when there is no view control; GetViewStyle and GetGlobalLcsVisible
	/// follow the same pattern with their own defaults.
	/// </summary>
	public bool GetHideConstructions()
	{
		if (viewControl != null && viewControl is Control)
		{
			return (viewControl as Control).HideConstructions;
		}
		return true;
	}

	public void SetHideConstructions(bool value)
	{
		if (viewControl != null && viewControl is Control)
		{
			(viewControl as Control).HideConstructions = value;
		}
	}

	public Control.ViewStyleMode GetViewStyle()
	{
		if (viewControl != null && viewControl is Control)
		{
			return (viewControl as Control).ViewStyle;
		}
		return Control.ViewStyleMode.VS_Realistic;
	}

	public void SetViewStyle(Control.ViewStyleMode value)
	{
		if (viewControl != null && viewControl is Control)
		{
			(viewControl as Control).ViewStyle = value;
		}
	}

	public bool GetGlobalLcsVisible()
	{
		if (viewControl != null && viewControl is Control)
		{
			return (viewControl as Control).GlobalLcsVisible;
		}
		return true;
	}

	public void SetGlobalLcsVisible(bool value)
	{
		if (viewControl != null && viewControl is Control)
		{
			(viewControl as Control).GlobalLcsVisible = value;
		}
	}

	/// <summary>
	/// Adds the handler without a lock: it combines it into a new delegate and publishes that with
	/// CompareExchange, retrying if another thread replaced the field in the meantime, so a
	/// concurrent add or remove is not lost. RemoveDocumentLoaded uses the same loop.
	/// </summary>
	public void AddDocumentLoaded(EventHandler value)
	{
		EventHandler eventHandler = this.documentLoaded;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
			eventHandler = Interlocked.CompareExchange(ref this.documentLoaded, value2, eventHandler2);
		}
		while ((object)eventHandler != eventHandler2);
	}

	public void RemoveDocumentLoaded(EventHandler value)
	{
		EventHandler eventHandler = this.documentLoaded;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
			eventHandler = Interlocked.CompareExchange(ref this.documentLoaded, value2, eventHandler2);
		}
		while ((object)eventHandler != eventHandler2);
	}

	/// <summary>
	/// Load creates the view control and VisibleChanged closes the document when the host is
	/// hidden, so a document can be opened only after the control has loaded.
	/// </summary>
	public DocumentViewHost()
	{
		InitializeComponent();
		base.Load += HandleLoad;
		base.VisibleChanged += HandleVisibleChanged;
	}

	/// <summary>
	/// Closes any open document and deletes its temporary copy when the host is finalized outside
	/// the designer.
	/// </summary>
	~DocumentViewHost()
	{
		if (!IsDesignerProcess())
		{
			CloseDocument();
		}
	}

	/// <summary>
	/// A failed delete is ignored, for example when the file is still locked. The path is reset in
	/// finally either way, so a second call does not retry.
	/// </summary>
	private void DeleteTempFile()
	{
		if (string.IsNullOrEmpty(tempFileName))
		{
			return;
		}
		try
		{
			File.Delete(tempFileName);
		}
		catch (Exception)
		{
		}
		finally
		{
			tempFileName = Localization2.ResourceStrings.CachedText004();
		}
	}

	/// <summary>
	/// Resolves the name through Application.FindPathName and copies the file into the temp folder
	/// under a new GUID, a separator string and the original file name, so opening the same file
	/// twice gives two distinct copies. If the copy fails, the path is reset to the same default as
	/// for an absent file name.
	/// </summary>
	public static string CreateTempCopy(string fileName)
	{
		string path = Localization2.ResourceStrings.CachedText004();
		if (!string.IsNullOrEmpty(fileName))
		{
			string path2 = Application.FindPathName(fileName);
			FileInfo fileInfo = new FileInfo(path2);
			path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + Localization2.ResourceStrings.TempFileSeparator() + fileInfo.Name);
			try
			{
				File.Copy(path2, path, overwrite: true);
			}
			catch (Exception)
			{
				path = Localization2.ResourceStrings.CachedText004();
			}
		}
		return path;
	}

	/// <summary>
	/// Compares the current process name with a resource string; the lifecycle handlers use this
	/// check to skip view work at design time.
	/// </summary>
	protected bool IsDesignerProcess()
	{
		if (Process.GetCurrentProcess().ProcessName == Localization2.ResourceStrings.DesignerProcessName())
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Removes the design-time background image before adding the view control on top.
	/// </summary>
	private void HandleLoad(object sender, EventArgs e)
	{
		if (!IsDesignerProcess())
		{
			ClearBackground();
			CreateViewControl();
		}
	}

	/// <summary>
	/// Hiding the host closes the document and deletes its temp copy; showing it again reopens
	/// nothing.
	/// </summary>
	private void HandleVisibleChanged(object sender, EventArgs e)
	{
		if (!Visible && !IsDesignerProcess())
		{
			CloseDocument();
		}
	}

	/// <summary>
	/// Creates the view only once, so later loads keep the existing instance. Releasing the right
	/// mouse button refits the zoom and raises the document-loaded event.
	/// </summary>
	private void CreateViewControl()
	{
		if (viewControl == null)
		{
			Control control = new Control();
			control.Border = false;
			control.ViewType = true;
			control.Dock = DockStyle.Fill;
			control.RMouseUp += HandleRightMouseUp;
			control.Margin = new Padding(10);
			viewControl = control;
			base.Controls.Add(control);
			control.Dock = DockStyle.Fill;
		}
	}

	/// <summary>
	/// Refits the view and then notifies subscribers, passing null event args.
	/// </summary>
	private void HandleRightMouseUp(object sender, TFlex.ControlEventArgs e)
	{
		ExpandZoomRectangle();
		if (this.documentLoaded != null)
		{
			this.documentLoaded(this, null);
		}
	}

	private void ClearBackground()
	{
		BackgroundImage = null;
	}

	private object GetControlDocument()
	{
		object result = null;
		if (viewControl != null && viewControl is Control)
		{
			result = (viewControl as Control).Document;
		}
		return result;
	}

	private object GetControlPage()
	{
		object result = null;
		if (viewControl != null && viewControl is Control)
		{
			result = (viewControl as Control).Page;
		}
		return result;
	}

	/// <summary>
	/// Opens a temporary copy of fileName rather than the file itself. If the copy fails, the
	/// current document is closed and the method returns. If no view control exists yet, nothing
	/// happens. Any exception during opening is swallowed, leaving whatever state had been reached.
	/// </summary>
	public void OpenDocument(string fileName, string pageName, bool keepDimensions = false, bool readOnly = true)
	{
		string text = CreateTempCopy(fileName);
		if (string.IsNullOrEmpty(text))
		{
			CloseDocument();
			return;
		}
		object obj = viewControl;
		if (!(obj is Control control))
		{
			return;
		}
		try
		{
			Document document = control.Document;
			if (document != null)
			{
				// This close runs before tempFileName is replaced, so DeleteTempFile removes the
				// previous copy and not the one just made.
				CloseDocument();
			}
			sourceFileName = fileName;
			tempFileName = text;
			// The global link-refresh mode is switched to cached update only for the open call and
			// restored right after it.
			Application.FileLinksRefreshMode fileLinksAutoRefresh = Application.FileLinksAutoRefresh;
			Application.FileLinksAutoRefresh = Application.FileLinksRefreshMode.CachedUpdate;
			Document document2 = Application.OpenDocument(text, new OpenDocumentOptions
			{
				ForceNewObject = true,
				Visible = false,
				ReadOnly = readOnly
			});
			Application.FileLinksAutoRefresh = fileLinksAutoRefresh;
			if (document2 != null)
			{
				// Unless keepDimensions is set, the dimensions are moved onto a hidden layer. This
				// is done inside one change block with diagnostics turned off, and diagnostics are
				// then restored to their previous state.
				if (!keepDimensions && document2.GetDimensions().Count > 0)
				{
					bool oldState = document2.Diagnostics.Enable(state: false);
					document2.BeginChanges(Localization2.ResourceStrings.HideDimensionsChangesName());
					Layer layer = null;
					// Every layer whose name matches the dimensions layer name is hidden; if
					// several match, the last one receives the dimensions.
					foreach (Layer layer2 in document2.GetLayers())
					{
						if (layer2.Name == Localization2.ResourceStrings.DimensionsLayerName())
						{
							layer = layer2;
							layer.Hidden = true;
						}
					}
					// If no layer matches, a new hidden layer is created to hold the dimensions.
					if (layer == null)
					{
						layer = new Layer(document2);
						layer.Hidden = true;
					}
					if (layer != null)
					{
						layer.Regenerate(false);
						foreach (Dimension dimension in document2.GetDimensions())
						{
							dimension.Layer = layer;
							dimension.Regenerate(false);
						}
					}
					document2.EndChanges();
					document2.Diagnostics.Enable(oldState);
				}
				// Binding the document shows it; the named page, if one is given, and the zoom fit
				// are then applied to the bound document.
				control.Document = document2;
				if (!string.IsNullOrEmpty(pageName))
				{
					SetActivePage(pageName);
				}
				ExpandZoomRectangle();
			}
			// Closes the old document if it is still open and is not the one now shown; the
			// CloseDocument call above has usually closed it already, which the IsClosed check
			// covers.
			if (document != null && document != control.Document && !App.Model.Processing.DocumentExtensions.IsClosed(document))
			{
				document.Close();
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Close errors are swallowed, and the finally clears the view's document even when Close
	/// throws. The temp file is deleted whether or not a document or a view existed.
	/// </summary>
	protected void CloseDocument()
	{
		if (viewControl != null && viewControl is Control)
		{
			Control control = viewControl as Control;
			if (control.Document != null)
			{
				try
				{
					control.Document.IsChanging();
					control.Document.Close();
					control.Document = null;
				}
				catch (Exception)
				{
				}
				finally
				{
					try
					{
						control.Document = null;
					}
					catch (Exception)
					{
					}
				}
			}
		}
		DeleteTempFile();
	}

	/// <summary>
	/// Matches page names case-insensitively by lowering both sides and takes the first match; an
	/// unknown name leaves the current page unchanged. Does nothing when there is no view or no
	/// document.
	/// </summary>
	public void SetActivePage(string pageName)
	{
		if (viewControl == null)
		{
			return;
		}
		object obj = viewControl;
		Control control = obj as Control;
		Document document = control.Document;
		if (document == null)
		{
			return;
		}
		Page page = null;
		foreach (Page page2 in document.GetPages())
		{
			if (page2.Name.ToLower() == pageName.ToLower())
			{
				page = page2;
				break;
			}
		}
		if (page != null)
		{
			control.Page = page;
		}
	}

	/// <summary>
	/// Sets a public instance property of the view control by name through reflection; a name that
	/// is missing or read-only is silently ignored.
	/// </summary>
	public void SetViewProperty(string propertyName, object value)
	{
		if (viewControl == null)
		{
			return;
		}
		object obj = viewControl;
		Control control = obj as Control;
		if (control != null)
		{
			PropertyInfo propertyInfo = control.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty);
			if (null != propertyInfo && propertyInfo.CanWrite)
			{
				propertyInfo.SetValue(control, value);
			}
		}
	}

	/// <summary>
	/// First applies the view's zoom limits, then widens the resulting rectangle by margin on every
	/// side. With margin 2, a rectangle of left 0, top 100, right 200, bottom 0 becomes left -2,
	/// top 102, right 202, bottom -2.
	/// </summary>
	public virtual void ExpandZoomRectangle(double margin = 2.0)
	{
		if (viewControl == null)
		{
			return;
		}
		object obj = viewControl;
		(obj as Control)?.ZoomLimits();
		if (viewControl == null)
		{
			return;
		}
		object obj2 = viewControl;
		if (!(obj2 is Control control))
		{
			return;
		}
		Rectangle rectangle = control.ZoomRectangle;
		rectangle.Top += margin;
		rectangle.Left -= margin;
		rectangle.Bottom -= margin;
		rectangle.Right += margin;
		control.SetZoomRectangle(rectangle);
	}

	/// <summary>
	/// Sets the visible area directly, passing the values to the rectangle constructor in left,
	/// top, right, bottom order.
	/// </summary>
	public virtual void SetZoomRectangle(double left, double top, double right, double bottom)
	{
		if (viewControl != null)
		{
			object obj = viewControl;
			if (obj is Control control)
			{
				Rectangle rectangle = new Rectangle(left, top, right, bottom);
				control.SetZoomRectangle(rectangle);
			}
		}
	}

	public virtual void ApplyZoomLimits()
	{
		if (viewControl == null)
		{
			return;
		}
		object obj = viewControl;
		Control control = obj as Control;
		if (control != null)
		{
			control.ZoomLimits();
		}
	}

	/// <summary>
	/// Returns 0 when no view exists; GetViewHeight does the same for height.
	/// </summary>
	public int GetViewWidth()
	{
		if (viewControl != null && viewControl is Control)
		{
			return (viewControl as Control).Width;
		}
		return 0;
	}

	public int GetViewHeight()
	{
		if (viewControl != null && viewControl is Control)
		{
			return (viewControl as Control).Height;
		}
		return 0;
	}

	/// <summary>
	/// Sets the current page's background and grid to the same color index, marks the colors as set
	/// and assigns them back to the page properties. Acts only when a view, a document and a page
	/// are all present.
	/// </summary>
	public void ApplyPageColors()
	{
		if (viewControl == null)
		{
			return;
		}
		object obj = viewControl;
		if (obj is Control control && control.Document != null && control.Page != null)
		{
			PageColors pageColors = control.Page.Properties.PageColors;
			pageColors.BackgroundColor = 15;
			pageColors.SetColors = true;
			pageColors.GridColor = 15;
			control.Page.Properties.PageColors.Assign(pageColors);
		}
	}

	/// <summary>
	/// Cancels any change block still open before starting a new one, so only one block is active
	/// at a time; the block name is taken from a resource string.
	/// </summary>
	public void BeginDocumentChanges(string changesName = "update_values")
	{
		object obj = GetDocument();
		if (obj == null || !(obj is Document))
		{
			return;
		}
		Document document = obj as Document;
		if (document != null)
		{
			if (document.IsChanging())
			{
				document.CancelChanges();
			}
			document.BeginChanges(Localization2.ResourceStrings.UpdateValuesChangesName());
		}
	}

	/// <summary>
	/// Applies pending changes with diagnostics turned off, then restores the earlier diagnostics
	/// state; does nothing when no change block is open.
	/// </summary>
	public void ApplyDocumentChanges()
	{
		object obj = GetDocument();
		if (obj != null && obj is Document)
		{
			bool oldState = (obj as Document).Diagnostics.Enable(state: false);
			Document document = obj as Document;
			if (document != null && document.IsChanging())
			{
				document.ApplyChanges();
			}
			(obj as Document).Diagnostics.Enable(oldState);
		}
	}

	/// <summary>
	/// Ends the open change block; with no block open or no document, it does nothing.
	/// </summary>
	public void EndDocumentChanges()
	{
		object obj = GetDocument();
		if (obj != null && obj is Document)
		{
			Document document = obj as Document;
			if (document != null && document.IsChanging())
			{
				document.EndChanges();
			}
		}
	}

	/// <summary>
	/// Sets a real value with diagnostics turned off and restored afterwards; an unknown variable
	/// name is ignored. SetVariableText and SetVariableExpression follow the same steps for text
	/// and expressions.
	/// </summary>
	public void SetVariableValue(string variableName, double value)
	{
		object obj = GetDocument();
		if (obj == null || !(obj is Document))
		{
			return;
		}
		bool oldState = (obj as Document).Diagnostics.Enable(state: false);
		Document document = obj as Document;
		if (document != null)
		{
			Variable variable = document.FindVariable(variableName);
			if (variable != null)
			{
				variable.RealValue = value;
			}
		}
		(obj as Document).Diagnostics.Enable(oldState);
	}

	public void SetVariableText(string variableName, string value)
	{
		object obj = GetDocument();
		if (obj == null || !(obj is Document))
		{
			return;
		}
		bool oldState = (obj as Document).Diagnostics.Enable(state: false);
		Document document = obj as Document;
		if (document != null)
		{
			Variable variable = document.FindVariable(variableName);
			if (variable != null)
			{
				variable.TextValue = value;
			}
		}
		(obj as Document).Diagnostics.Enable(oldState);
	}

	public void SetVariableExpression(string variableName, string expression)
	{
		object obj = GetDocument();
		if (obj == null || !(obj is Document))
		{
			return;
		}
		bool oldState = (obj as Document).Diagnostics.Enable(state: false);
		Document document = obj as Document;
		if (document != null)
		{
			Variable variable = document.FindVariable(variableName);
			if (variable != null)
			{
				variable.Expression = expression;
			}
		}
		(obj as Document).Diagnostics.Enable(oldState);
	}

	/// <summary>
	/// Maps 1 to XY, 2 to XZ, 3 to YZ, and 4 and 5 to the two 3D view points; any other index,
	/// including 0, selects the XYZ view point.
	/// </summary>
	public void SetViewPoint(int viewIndex)
	{
		Control.ViewPoint viewPoint = Control.ViewPoint.vpXYZ;
		switch (viewIndex)
		{
		case 1:
			viewPoint = Control.ViewPoint.vpXY;
			break;
		case 2:
			viewPoint = Control.ViewPoint.vpXZ;
			break;
		case 3:
			viewPoint = Control.ViewPoint.vpYZ;
			break;
		case 4:
			viewPoint = Control.ViewPoint.vpThreeD;
			break;
		case 5:
			viewPoint = Control.ViewPoint.vpThreeD2;
			break;
		}
		if (viewControl != null && viewControl is Control)
		{
			object obj = viewControl;
			(obj as Control).SetViewPoint(viewPoint);
		}
	}

	/// <summary>
	/// RefreshView, UpdateView and RedrawView pass straight through to the view control's method of
	/// the matching name.
	/// </summary>
	public void RefreshView()
	{
		if (viewControl != null && viewControl is Control)
		{
			object obj = viewControl;
			(obj as Control).Refresh();
		}
	}

	public void UpdateView()
	{
		if (viewControl != null && viewControl is Control)
		{
			object obj = viewControl;
			(obj as Control).Update();
		}
	}

	public void RedrawView()
	{
		if (viewControl != null && viewControl is Control)
		{
			object obj = viewControl;
			(obj as Control).Redraw();
		}
	}

	/// <summary>
	/// Closes the document and deletes its temp copy before disposing the view, then clears the
	/// field so later calls treat the host as having no view. Does nothing in the designer.
	/// </summary>
	public void ReleaseView()
	{
		if (!IsDesignerProcess())
		{
			CloseDocument();
			if (viewControl != null && viewControl is Control)
			{
				object obj = viewControl;
				(obj as Control).Dispose();
				viewControl = null;
			}
		}
	}

	/// <summary>
	/// Reimplements IDisposable explicitly, so disposing through the interface also disposes the
	/// view control and clears the field before the base dispose runs.
	/// </summary>
	void IDisposable.Dispose()
	{
		if (!IsDesignerProcess() && viewControl != null && viewControl is Control)
		{
			object obj = viewControl;
			(obj as Control).Dispose();
			viewControl = null;
		}
		base.Dispose(disposing: true);
	}

	/// <summary>
	/// Probes the view's document by reading its FileName. An ObjectDisposedException, or any
	/// exception while reading the document or its name, reports disposed. With no view or no
	/// loaded document, the result is false.
	/// </summary>
	public bool IsViewDisposed()
	{
		object obj = viewControl;
		Control control = obj as Control;
		bool result = false;
		if (control != null)
		{
			try
			{
				Document document = control.Document;
				if (document != null)
				{
					try
					{
						_ = document.FileName;
					}
					catch (ObjectDisposedException)
					{
						result = true;
					}
				}
			}
			catch (Exception)
			{
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// Exceptions raised while disposing components or the base are swallowed.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		try
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// The stretched background image stays visible until HandleLoad clears it.
	/// </summary>
	private void InitializeComponent()
	{
		base.SuspendLayout();
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.BackgroundImage = Localization.ResourceImages.BitmapResource082();
		base.BackgroundImageLayout = ImageLayout.Stretch;
		base.Name = Localization2.ResourceStrings.DocumentViewHostName();
		base.ResumeLayout(false);
	}
}
