/*
 * Code-behind for the update-check window: it keeps a typed copy of the DataContext, runs that
 * context's update check once the window loads, and opens its download or release-notes URIs.
 */
using System.Diagnostics;
using System.Windows;
using UpdateCenter.Ui;

namespace WELBETOR.RalreRio.UpdateCenter.Ui.AutomaticUpdatesChecking;

public partial class AutomaticUpdatesCheckingWindow
{
	/// <summary>
	/// Null until a DataContext of this type is set; both URL handlers dereference it without a
	/// check.
	/// </summary>
	private AutomaticUpdatesCheckingWindow2? _context;

	public AutomaticUpdatesCheckingWindow()
	{
		InitializeComponent();

		downloadButton.Content = global::UpdateCenter.Ui.Resources2.GetWindowTitleText();
		DataContextChanged += OnDataContextChanged;
		Loaded += OnLoaded;
	}

	private void GoToDownloadUrl(object sender, RoutedEventArgs e)
	{
		Process.Start(_context!.DownloadUri.ToString());
	}

	private void GoToReleaseNotesUrl(object sender, RoutedEventArgs e)
	{
		Process.Start(_context!.ReleaseNotesUri.ToString());
	}

	private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
	{
		// The `as` cast stores null for any other DataContext type.
		_context = DataContext as AutomaticUpdatesCheckingWindow2;
	}

	private async void OnLoaded(object sender, RoutedEventArgs e)
	{
		// The check runs only if the context was assigned before Loaded fires.
		if (_context != null)
			await _context.CheckForUpdatesAsync();
	}
}
