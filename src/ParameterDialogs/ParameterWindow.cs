/*
 * Shows a parameter panel inside a ControlsWindowForm and passes the panel's Changed events on to
 * its own Changed event. The panel reads its document from the context's current segment, cLO, at
 * construction. Setting Context later rebinds the panel to the new segment's cLO.
 */
using System;
using App.Text.Railings;
using TFlex.Dialogs;

namespace ParameterDialogs;

public class ParameterWindow
{
	private ControlsWindowForm window;

	private GridControl contentGrid;

	private Railings.ParameterPanel panel;

	private PathFragmentBuilder context;

	public ControlsWindowForm Window
	{
		get
		{
			return window;
		}
		set
		{
			window = value;
		}
	}

	public PathFragmentBuilder Context
	{
		get
		{
			return context;
		}
		set
		{
			context = value;
			// Only the panel's Document reference changes here, so its controls keep their old
			// values until Refresh runs RefreshAll.
			panel.Document = context.CurrentSegment.cLO;
		}
	}

	public GridControl ContentGrid
	{
		get
		{
			return contentGrid;
		}
		set
		{
			contentGrid = value;
		}
	}

	public event EventHandler? Changed;

	public ParameterWindow(PathFragmentBuilder context)
	{
		this.context = context;
		// The context is assigned before this call because Initialize reads
		// context.CurrentSegment.cLO to build the panel.
		Initialize();
	}

	private void Initialize()
	{
		window = new ControlsWindowForm();
		window.Caption = Localization.Resources2.dN();
		contentGrid = new GridControl(StringTable.GetString324(), 1, 1);
		panel = new Railings.ParameterPanel(context.CurrentSegment.cLO);
		panel.Changed += OnPanelChanged;
		contentGrid.SetControl(0, 0, panel.RootGrid);
		window.Controls.Add(contentGrid);
	}

	private void OnPanelChanged(object sender, EventArgs e)
	{
		// The panel's sender, which is the changed control, is passed on instead of this window.
		Changed?.Invoke(sender, e);
	}

	public void Refresh()
	{
		panel.RefreshAll();
	}

	public void DisposePanel()
	{
		panel.ReleaseResources();
	}
}
