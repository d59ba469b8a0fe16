using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Markup;
using App.Options;
using App.Options.Strings;

namespace WELBETOR.RalreRio.Plugins.SpiralStairs.Controls.Wpf.ResultedSizes
{
	internal class ResultedSizesTableControl : UserControl, IComponentConnector
	{
		private readonly ResultedSizesTable viewModel;
		private bool _contentLoaded;

		public ResultedSizesTableControl(ResultedSizesTable viewModel)
		{
			this.viewModel = viewModel;
			DataContext = GetResultTable();
			InitializeComponent();
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "10.0.3.0")]
		public void InitializeComponent()
		{
			if (_contentLoaded)
			{
				return;
			}
			_contentLoaded = true;
			var uri = new System.Uri(StringTable.GetString28(), System.UriKind.Relative);
			System.Windows.Application.LoadComponent(this, uri);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "10.0.3.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object target)
		{
		    _contentLoaded = true;
		}

		public ResultedSizesTable GetResultTable() => viewModel;
	}
}
