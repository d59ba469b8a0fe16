using System;
using System.Windows.Controls;
using Gui;
using WELBETOR.RalreRio.Plugins.Railings.Plugins.Rails.PostsTab.ModeControl;
using ParameterDialogs;
using ResourceStrings = ParameterDialogs.Railings.ResourceStrings;

namespace WELBETOR.RalreRio.Plugins.Railings.Plugins.Rails.PostsTab
{
	public partial class SelectPostsModeControl : UserControl
	{
		public EventHandler<BendKind> ModeChanged;

		public SelectPostsModeControl(BendKind currentMode)
		{
			InitializeComponent();
			FirstModeRadio.Content = ResourceStrings.TextTwelve;
			SecondModeRadio.Content = ResourceStrings.TextSeptenary;
			ViewModel.SelectedMode = currentMode;
			ViewModel.SelectedModeChanged += ViewModel_ModeChanged;
		}

		public void ChangeMode(BendKind mode)
		{
			ViewModel.ChangeModeCommand.Execute(mode);
		}

		public BendKind SelectedMode
		{
			get
			{
				return ViewModel.SelectedMode;
			}
		}

		private void ViewModel_ModeChanged(object sender, BendKind e)
		{
			ModeChanged?.Invoke(sender, e);
		}
	}
}
