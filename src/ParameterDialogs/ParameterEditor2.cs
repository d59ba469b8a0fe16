/*
 * Edits a minimum and a maximum value held in a RangeSetting, with a preview host titled from
 * TitleSettings. Each edit to either element writes straight into State and marks that bound as
 * given. Commit reverses the flow: it enables or disables the whole layout from Mode and Kind,
 * reloads both elements from State and redraws the preview, with the updating flag keeping those
 * programmatic changes from writing back or raising Changed. The binder and titleSettings must
 * exist before BuildLayout, and SubscribeEvents needs the elements BuildLayout creates.
 */
using A;
using a;
using App.Fragments;
using App.Text.Railings;
using E;
using G;
using H;
using m;
using System;
using System.Collections.Generic;
using TFlex.Dialogs;
using BindingTarget = a.BindableElement;
using TFlex.Model;

namespace ParameterDialogs
{
    using Resources2 = global::Localization.Resources2;
    public class ParameterEditor2
    {
		/// <summary>
		/// Backing values for the two rows, passed to the binder in CreateParametersGrid.
		/// </summary>
		private readonly Parameter minimumParameter = new Parameter(0.0);
		private readonly Parameter maximumParameter = new Parameter(0.0);
		private GridControl layout;
		/// <summary>
		/// True while Commit runs; the value handlers and RaiseChanged return early then.
		/// </summary>
		private bool updating;
		private BendConstants.CheckMode mode = BendConstants.CheckMode.Start;
		private RangeSetting state;
		private TitleSettings titleSettings;
		private BindableElement minimumElement;
		private BindableElement maximumElement;
		private PreviewHost preview;
		private BendConstants.LayoutKind kind;
		private ValueBinder binder;
		private ControlGroup controlGroup;

		public BendConstants.CheckMode Mode
		{
			get
			{
				return this.mode;
			}
			set
			{
				this.mode = value;
			}
		}
		public BendConstants.LayoutKind Kind
		{
			get
			{
				return this.kind;
			}
			set
			{
				this.kind = value;
			}
		}
		public GridControl Layout
		{
			get
			{
				return this.layout;
			}
			set
			{
				this.layout = value;
			}
		}
		public RangeSetting State
		{
			get
			{
				return this.state;
			}
			set
			{
				this.state = value;
			}
		}
		/// <summary>
		/// Raised with the control that changed as sender, and only for changes made outside
		/// Commit.
		/// </summary>
		public event EventHandler Changed;

		public ParameterEditor2(RangeSetting state)
		{
			this.titleSettings = new TitleSettings();
			this.state = state;
			this.binder = new ValueBinder(new EventHandler(this.OnElementEntered), new EventHandler(this.OnElementLeft), new EventHandler(this.OnElementCommitted));
			this.BuildLayout();
			this.SubscribeEvents();
		}

		private void RaiseChanged(BaseControl control)
		{
			if (this.updating)
			{
				return;
			}
			EventHandler changed = this.Changed;
			if (changed == null)
			{
				return;
			}
			changed(control, new EventArgs());
		}

		private void SubscribeEvents()
		{
			this.minimumElement.A(new EventHandler<ValueChangedEventArgs>(this.OnMinimumChanged));
			this.maximumElement.A(new EventHandler<ValueChangedEventArgs>(this.OnMaximumChanged));
		}

		private void OnElementEntered(object sender, EventArgs e)
		{
			// Unlike the choice editor, every entered element refreshes the preview here, using
			// the filter from its NamedValue or an empty string.
			this.titleSettings.ResetFilter();
			BindableElement element = sender as BindableElement;
			if (element != null)
			{
				string filter = (element.H() as NamedValue)?.A() ?? string.Empty;
				this.titleSettings.filter = filter;
				this.RefreshPreview();
			}
		}

		private void OnElementLeft(object sender, EventArgs e)
		{
			this.titleSettings.ResetFilter();
			this.RefreshPreview();
			BindableElement element = sender as BindableElement;
			if (element != null)
			{
				element.G();
			}
		}

		private void OnElementCommitted(object sender, EventArgs e)
		{
			if (this.updating)
			{
				return;
			}
			BindableElement element = sender as BindableElement;
			if (element != null)
			{
				// Commit runs before Changed is raised, so listeners see the layout state and
				// element values already reloaded from State.
				this.Commit();
				this.RaiseChanged(element.g());
			}
		}

		private void OnMaximumChanged(object sender, ValueChangedEventArgs e)
		{
			if (this.updating)
			{
				return;
			}
			// The flag is set before the value, and neither is written while updating, so Commit's
			// rebinding cannot overwrite State.
			this.state.MaximumSet = true;
			this.state.SetMaximum(this.binder.a(this.maximumElement));
		}

		private void OnMinimumChanged(object sender, ValueChangedEventArgs e)
		{
			if (this.updating)
			{
				return;
			}
			this.state.MinimumSet = true;
			this.state.SetMinimum(this.binder.a(this.minimumElement));
		}

		private void BuildLayout()
		{
			GridControl gridControl = new GridControl(StringTable.GetString366(), 2, 1);
			gridControl.SetControl(0, 0, this.CreatePreviewGrid());
			gridControl.SetControl(1, 0, this.CreateParametersGrid());
			FrameControl frameControl = new FrameControl(StringTable.GetString346());
			frameControl.AutoAddLabelColon = true;
			((BaseControl)frameControl).Children.Add(gridControl);
			frameControl.HeaderText = Resources2.dW();
			this.layout = new GridControl(StringTable.GetString407(), 1, 1);
			this.layout.SetControl(0, 0, frameControl);
		}

		public bool Visible
		{
			get
			{
				return this.layout.IsVisible;
			}
			set
			{
				this.layout.IsVisible = value;
			}
		}

		private GridControl CreateParametersGrid()
		{
			GridControl gridControl = new GridControl(StringTable.GetString327(), 1, 1);
			this.controlGroup = new ControlGroup(new ControlFactory(), ValueBinder.A(), 2, ValueBinder.b());
			// The minimum row's filter comes from the label Resources2.B() and the maximum row's
			// from Resources2.aW(), each with one substring replaced, both passed into NamedValue.
			this.controlGroup.A(new BindingRow[]
			{
				this.binder.A(Resources2.B(), Resources2.b(), this.minimumParameter, new NamedValue(Resources2.B().Replace(StringTable.GetString373(), StringTable.GetString0())), out this.minimumElement),
				this.binder.A(Resources2.aW(), Resources2.eQ(), this.maximumParameter, new NamedValue(Resources2.aW().Replace(StringTable.GetString373(), StringTable.GetString0())), out this.maximumElement)
			});
			gridControl.SetControl(0, 0, this.controlGroup.A());
			return gridControl;
		}

		private GridControl CreatePreviewGrid()
		{
			this.preview = new PreviewHost(BendLineBuilder.ResolveDocumentPath(this.titleSettings.keyName), this.titleSettings.GetTitle(), Array.Empty<DataRow>());
			this.preview.A(new System.Windows.RoutedEventHandler(this.OnPreviewLoaded));
			GridControl gridControl = new GridControl(StringTable.GetString328(), 1, 1);
			gridControl.SetControl(0, 0, this.preview.A());
			return gridControl;
		}

		/// <summary>
		/// UpdateEnabled runs first so enablement reflects the current Mode and Kind. Each element
		/// is reloaded only when its a() check passes: from State when that bound is marked as
		/// given, otherwise reset. The previous updating value is restored afterwards.
		/// </summary>
		internal void Commit()
		{
			bool wasUpdating = this.updating;
			this.updating = true;
			this.UpdateEnabled();
			if (((BindingTarget)this.minimumElement).a())
			{
				if (this.state.MinimumSet)
				{
					BindingHelper.A(this.minimumElement, (Parameter)this.state.GetMinimum());
				}
				else
				{
					BindingHelper.a(this.minimumElement);
				}
			}
			if (((BindingTarget)this.maximumElement).a())
			{
				if (this.state.MaximumSet)
				{
					BindingHelper.A(this.maximumElement, (Parameter)this.state.GetMaximum());
				}
				else
				{
					BindingHelper.a(this.maximumElement);
				}
			}
			this.RefreshPreview();
			this.updating = wasUpdating;
		}

		/// <summary>
		/// Off, Fixed and Locked disable the layout; Start, End and Both enable it only for
		/// Horizontal or Combined kinds. For example, Mode Both with Kind Horizontal enables it,
		/// while Mode Fixed disables it whatever the kind. A mode outside these six leaves
		/// IsEnabled as it was.
		/// </summary>
		private void UpdateEnabled()
		{
			BendConstants.CheckMode left = this.mode;
			if (left == BendConstants.CheckMode.Off)
			{
				this.SetEnabled(false);
				return;
			}
			if (left == BendConstants.CheckMode.Start)
			{
				this.SetEnabled(this.kind == BendConstants.LayoutKind.Horizontal || this.kind == BendConstants.LayoutKind.Combined);
				return;
			}
			if (left == BendConstants.CheckMode.End)
			{
				this.SetEnabled(this.kind == BendConstants.LayoutKind.Horizontal || this.kind == BendConstants.LayoutKind.Combined);
				return;
			}
			if (left == BendConstants.CheckMode.Both)
			{
				this.SetEnabled(this.kind == BendConstants.LayoutKind.Horizontal || this.kind == BendConstants.LayoutKind.Combined);
				return;
			}
			if (left == BendConstants.CheckMode.Fixed)
			{
				this.SetEnabled(false);
				return;
			}
			if (left != BendConstants.CheckMode.Locked)
			{
				return;
			}
			this.SetEnabled(false);
		}

		private void SetEnabled(bool enabled)
		{
			if (enabled)
			{
				this.layout.IsEnabled = true;
				return;
			}
			this.layout.IsEnabled = false;
		}

		/// <summary>
		/// Sends two rows, the filter text and selectedIndex as a double, under the title from
		/// titleSettings.
		/// </summary>
		private void RefreshPreview()
		{
			List<DataRow> list = new List<DataRow>
			{
				new DataRow(StringTable.GetString332(), this.titleSettings.filter),
				new DataRow(StringTable.GetString333(), (double)this.titleSettings.selectedIndex)
			};
			this.preview.A(new DataSource(this.titleSettings.GetTitle(), list.ToArray()));
		}

		/// <summary>
		/// Does nothing when no preview host was created.
		/// </summary>
		public void DisposePreview()
		{
			if (this.preview == null)
			{
				return;
			}
			this.preview.Dispose();
		}

		/// <summary>
		/// Fills the host's rows once it has loaded, since it was created with none.
		/// </summary>
		private void OnPreviewLoaded(object sender, System.Windows.RoutedEventArgs e)
		{
			this.RefreshPreview();
		}
    }
}
