/*
 * A WinForms user control that edits one ElementData model through three collapsible BaseContainer
 * panels, each tied to one ElementKind: the variable-distance panel to First, placement to Second
 * and count to Third. Edits in the numeric boxes are written into the model's Range, Placement or
 * Count parts, followed by NotifyChanged. PropertyChanged events from those parts come back to
 * refresh the boxes and the read-only value labels. A panel whose Mode becomes LoadMode.Safe sets
 * model.Kind, and the model's KindChanged event sets the matching panel's Mode, so the panels and
 * the model's kind are kept in step in both directions.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using App.Config;
using Localization;
using Localization2;

namespace App.Controls
{
	public class BeamDistributionPanel : UserControl
	{
		/// <summary>
		/// Assigned only in the constructor. Every event subscription in the constructor is made on
		/// this instance, and the Model property exposes the same object.
		/// </summary>
		private ElementData model;

		private IContainer components;

		private BaseContainer variableDistancePanel;

		private SplitContainer variableDistanceSplit;

		private Label rangeStepLabel;

		private Label rangeCountLabel;

		private Label maxStepLabel;

		private BaseContainer placementPanel;

		private SplitContainer placementSplit;

		private NumericTextBox maxStepBox;

		private Label rangeStepValueLabel;

		private Label rangeCountValueLabel;

		private Label placementCountLabel;

		private Label endOffsetLabel;

		private Label startOffsetLabel;

		private Label sideLabel;

		private Label placementStepLabel;

		private Label placementCountValueLabel;

		private NumericTextBox endOffsetBox;

		private NumericTextBox startOffsetBox;

		private NumericTextBox placementStepBox;

		private BaseContainer countPanel;

		private SplitContainer countSplit;

		private Label countStepLabel;

		private Label countNumberLabel;

		private Label countStepValueLabel;

		private NumericTextBox countNumberBox;

		private ComboBox sideComboBox;

		/// <summary>
		/// Format string passed to ToString for the step, offset and count values; MaxStep and
		/// Count.Number are shown with a plain ToString instead.
		/// </summary>
		private string numberFormat;

		[Description("The type of beam distribution")]
		[DefaultValue(typeof(ElementData.ElementKind), "First")]
		public ElementData.ElementKind BeamDistribution
		{
			get
			{
				return this.model.Kind;
			}
			set
			{
				this.model.Kind = value;
				// Only the panel for the new kind has its Mode set here; any kind outside these
				// three cases changes the model but no panel.
				switch (value)
				{
				case ElementData.ElementKind.Third:
					this.countPanel.Mode = LoadMode.Safe;
					break;
				case ElementData.ElementKind.Second:
					this.placementPanel.Mode = LoadMode.Safe;
					break;
				case ElementData.ElementKind.First:
					this.variableDistancePanel.Mode = LoadMode.Safe;
					break;
				}
			}
		}

		/// <summary>
		/// Hidden so the designer does not serialize the model into form code.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ElementData Model
		{
			get
			{
				return this.model;
			}
		}

		public string GetNumberFormat()
		{
			return this.numberFormat;
		}

		public void SetNumberFormat(string format)
		{
			this.numberFormat = format;
		}

		public BeamDistributionPanel()
		{
			this.InitializeComponent();
			// Must run after InitializeComponent, because it overwrites the captions, images,
			// label texts and combo items that InitializeComponent set.
			this.ApplyLocalization();
			this.SetNumberFormat(Localization2.ResourceStrings.DefaultNumberFormat());
			this.countPanel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.placementPanel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.variableDistancePanel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			// The model is created after the controls, so the subscriptions below can bind its
			// events to controls that already exist.
			this.model = new ElementData();
			// These handlers are registered before the initial kind is applied below, so that
			// assignment is made with every listener in place.
			this.countPanel.AddModeChanged(new IPanelLayout.ScaleBarHandler(this.OnPanelModeChanged));
			this.placementPanel.AddModeChanged(new IPanelLayout.ScaleBarHandler(this.OnPanelModeChanged));
			this.variableDistancePanel.AddModeChanged(new IPanelLayout.ScaleBarHandler(this.OnPanelModeChanged));
			this.model.Count.PropertyChanged += new PropertyChangedEventHandler(this.OnCountPropertyChanged);
			this.model.Range.PropertyChanged += new PropertyChangedEventHandler(this.OnRangePropertyChanged);
			this.model.Placement.PropertyChanged += new PropertyChangedEventHandler(this.OnPlacementPropertyChanged);
			this.model.KindChanged += new EventHandler(this.OnModelKindChanged);
			this.BeamDistribution = ElementData.ElementKind.First;
			// The handler is attached before the index is set, so selecting index 1 runs it: Side
			// becomes Third, both offset boxes are disabled, and the model is notified.
			this.sideComboBox.SelectedIndexChanged += this.OnSideSelectedIndexChanged;
			this.sideComboBox.SelectedIndex = 1;
		}

		private void ApplyLocalization()
		{
			this.countPanel.ExpandedImage = ImageResources.GetBitmap();
			this.countPanel.CollapsedImage = ImageResources.GetAltBitmap();
			this.countPanel.Caption = ResourceStrings2.Message060();
			this.countStepLabel.Text = ResourceStrings2.Message171() + Localization2.ResourceStrings.LabelSuffix();
			this.countNumberLabel.Text = ResourceStrings2.ResourceText077() + Localization2.ResourceStrings.LabelSuffix();
			this.countStepValueLabel.Text = Localization2.ResourceStrings.DefaultValueText();
			this.placementPanel.ExpandedImage = ImageResources.GetBitmap();
			this.placementPanel.CollapsedImage = ImageResources.GetAltBitmap();
			this.placementPanel.Caption = ResourceStrings2.Message053();
			this.placementCountLabel.Text = ResourceStrings2.Message060() + Localization2.ResourceStrings.LabelSuffix();
			this.endOffsetLabel.Text = ResourceStrings2.Message051() + Localization2.ResourceStrings.LabelSuffix();
			this.startOffsetLabel.Text = ResourceStrings2.Message050() + Localization2.ResourceStrings.LabelSuffix();
			this.sideLabel.Text = ResourceStrings2.Message064();
			this.placementStepLabel.Text = ResourceStrings2.Message171() + Localization2.ResourceStrings.LabelSuffix();
			// InitializeComponent already added three items, so without this Clear the list would
			// hold six. The order of the three added items must match the index mapping in
			// OnSideSelectedIndexChanged.
			this.sideComboBox.Items.Clear();
			this.sideComboBox.Items.AddRange(new object[]
			{
				ResourceStrings2.Message055(),
				ResourceStrings2.Message057(),
				ResourceStrings2.Message059()
			});
			this.placementCountValueLabel.Text = Localization2.ResourceStrings.DefaultValueText();
			this.variableDistancePanel.ExpandedImage = ImageResources.GetBitmap();
			this.variableDistancePanel.CollapsedImage = ImageResources.GetAltBitmap();
			this.variableDistancePanel.Caption = ResourceStrings2.Message062();
			this.rangeStepLabel.Text = ResourceStrings2.Message171() + Localization2.ResourceStrings.LabelSuffix();
			this.rangeCountLabel.Text = ResourceStrings2.Message060() + Localization2.ResourceStrings.LabelSuffix();
			this.maxStepLabel.Text = ResourceStrings2.Message056() + Localization2.ResourceStrings.LabelSuffix();
			this.rangeStepValueLabel.Text = Localization2.ResourceStrings.DefaultValueText();
			this.rangeCountValueLabel.Text = Localization2.ResourceStrings.DefaultValueText();
		}

		/// <summary>
		/// Index 0 maps to Second and enables only the start offset; 1 maps to Third and disables
		/// both offsets; 2 maps to Fourth and enables only the end offset. Index -1 (no selection)
		/// changes nothing.
		/// </summary>
		private void OnSideSelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.sideComboBox.SelectedIndex == 0)
			{
				this.model.Placement.Side = ElementData.PlacementSide.Second;
				this.startOffsetBox.Enabled = true;
				this.endOffsetBox.Enabled = false;
				this.model.NotifyChanged();
				return;
			}
			if (this.sideComboBox.SelectedIndex == 1)
			{
				this.model.Placement.Side = ElementData.PlacementSide.Third;
				this.startOffsetBox.Enabled = false;
				this.endOffsetBox.Enabled = false;
				this.model.NotifyChanged();
				return;
			}
			if (this.sideComboBox.SelectedIndex == 2)
			{
				this.model.Placement.Side = ElementData.PlacementSide.Fourth;
				this.startOffsetBox.Enabled = false;
				this.endOffsetBox.Enabled = true;
				this.model.NotifyChanged();
			}
		}

		private void OnModelKindChanged(object sender, EventArgs e)
		{
			this.BeamDistribution = this.model.Kind;
		}

		/// <summary>
		/// Property names are compared with resource strings, so those strings must equal the names
		/// the model raises. Count is derived, so it goes to a label rather than an editable box.
		/// </summary>
		private void OnPlacementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == Localization2.ResourceStrings.StepPropertyName())
			{
				this.placementStepBox.Text = this.model.Placement.Step.ToString(this.GetNumberFormat());
				return;
			}
			if (e.PropertyName == Localization2.ResourceStrings.StartOffsetPropertyName())
			{
				this.startOffsetBox.Text = this.model.Placement.StartOffset.ToString(this.GetNumberFormat());
				return;
			}
			if (e.PropertyName == Localization2.ResourceStrings.EndOffsetPropertyName())
			{
				this.endOffsetBox.Text = this.model.Placement.EndOffset.ToString(this.GetNumberFormat());
				return;
			}
			if (e.PropertyName == Localization2.ResourceStrings.CountPropertyName())
			{
				this.placementCountValueLabel.Text = this.model.Placement.Count.ToString(this.GetNumberFormat());
			}
		}

		/// <summary>
		/// The Step and Count names are shared with the other handlers; the sender is not checked,
		/// so routing depends on which sub-object this handler is subscribed to.
		/// </summary>
		private void OnRangePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == Localization2.ResourceStrings.MaxStepPropertyName())
			{
				this.maxStepBox.Text = this.model.Range.MaxStep.ToString();
				return;
			}
			if (e.PropertyName == Localization2.ResourceStrings.StepPropertyName())
			{
				this.rangeStepValueLabel.Text = this.model.Range.Step.ToString(this.GetNumberFormat());
				return;
			}
			if (e.PropertyName == Localization2.ResourceStrings.CountPropertyName())
			{
				this.rangeCountValueLabel.Text = this.model.Range.Count.ToString(this.GetNumberFormat());
			}
		}

		private void OnCountPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == Localization2.ResourceStrings.NumberPropertyName())
			{
				this.countNumberBox.Text = this.model.Count.Number.ToString();
				return;
			}
			if (e.PropertyName == Localization2.ResourceStrings.StepPropertyName())
			{
				this.countStepValueLabel.Text = this.model.Count.Step.ToString(this.GetNumberFormat());
			}
		}

		/// <summary>
		/// Panels are checked in a fixed order (count, placement, variable distance), and the first
		/// one in Safe mode decides Kind; if count and placement are both Safe, Kind becomes Third.
		/// NotifyChanged is called only when that panel also has focus, otherwise only Kind is set.
		/// </summary>
		private void OnPanelModeChanged()
		{
			if (this.countPanel.Mode == LoadMode.Safe)
			{
				this.model.Kind = ElementData.ElementKind.Third;
				if (this.countPanel.Focused)
				{
					this.model.NotifyChanged();
					return;
				}
			}
			else if (this.placementPanel.Mode == LoadMode.Safe)
			{
				this.model.Kind = ElementData.ElementKind.Second;
				if (this.placementPanel.Focused)
				{
					this.model.NotifyChanged();
					return;
				}
			}
			else if (this.variableDistancePanel.Mode == LoadMode.Safe)
			{
				this.model.Kind = ElementData.ElementKind.First;
				if (this.variableDistancePanel.Focused)
				{
					this.model.NotifyChanged();
				}
			}
		}

		private void OnMaxStepValueChanged(object sender, EventArgs e)
		{
			// Each value handler copies the box into the model first and then calls NotifyChanged,
			// so listeners always see the new value.
			this.model.Range.MaxStep = this.maxStepBox.Value();
			this.model.NotifyChanged();
		}

		private void OnPlacementStepValueChanged(object sender, EventArgs e)
		{
			this.model.Placement.Step = this.placementStepBox.Value();
			this.model.NotifyChanged();
		}

		private void OnStartOffsetValueChanged(object sender, EventArgs e)
		{
			this.model.Placement.StartOffset = this.startOffsetBox.Value();
			this.model.NotifyChanged();
		}

		private void OnEndOffsetValueChanged(object sender, EventArgs e)
		{
			this.model.Placement.EndOffset = this.endOffsetBox.Value();
			this.model.NotifyChanged();
		}

		private void OnCountNumberValueChanged(object sender, EventArgs e)
		{
			// IntegerValue matches the box's Integer numeric type set in InitializeComponent.
			this.model.Count.Number = this.countNumberBox.IntegerValue();
			this.model.NotifyChanged();
		}

		/// <summary>
		/// Each panel fills the control's width minus its own left and right margins. The expanded
		/// heights scale with width: at width 560 the scale is 2.0, so the placement panel's 128
		/// becomes 256. At width 300 the scale is about 1.0714, and the variable-distance panel's
		/// 81 gives 86.78, which the cast truncates to 86.
		/// </summary>
		private void HandleSizeChanged(object sender, EventArgs e)
		{
			this.countPanel.Width = this.Width - this.countPanel.Margin.Left - this.countPanel.Margin.Right;
			this.placementPanel.Width = this.Width - this.placementPanel.Margin.Left - this.placementPanel.Margin.Right;
			this.variableDistancePanel.Width = this.Width - this.variableDistancePanel.Margin.Left - this.variableDistancePanel.Margin.Right;
			double num = this.GetScale();
			this.countPanel.ExpandedHeight = (int)(num * (double)this.countPanel.BaseHeight);
			this.placementPanel.ExpandedHeight = (int)(num * (double)this.placementPanel.BaseHeight);
			this.variableDistancePanel.ExpandedHeight = (int)(num * (double)this.variableDistancePanel.BaseHeight);
		}

		private double GetScale()
		{
			// 280 is the reference width at which every expanded height equals its BaseHeight; a
			// width of 0 gives a scale of 0 and zero expanded heights.
			return (double)this.Width / 280.0;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout with layout suspended until every property is set. NextPanel links the
		/// variable-distance panel to placement, placement to count, and count to null. BaseHeight
		/// is the unscaled height that HandleSizeChanged multiplies. Each box's value handler is
		/// attached here through AddValueChanged, and SizeChanged is wired to HandleSizeChanged.
		/// </summary>
		private void InitializeComponent()
		{
			this.countPanel = new BaseContainer();
			this.countSplit = new SplitContainer();
			this.countStepLabel = new Label();
			this.countNumberLabel = new Label();
			this.countStepValueLabel = new Label();
			this.countNumberBox = new NumericTextBox();
			this.placementPanel = new BaseContainer();
			this.placementSplit = new SplitContainer();
			this.placementCountLabel = new Label();
			this.endOffsetLabel = new Label();
			this.startOffsetLabel = new Label();
			this.sideLabel = new Label();
			this.placementStepLabel = new Label();
			this.sideComboBox = new ComboBox();
			this.placementCountValueLabel = new Label();
			this.endOffsetBox = new NumericTextBox();
			this.startOffsetBox = new NumericTextBox();
			this.placementStepBox = new NumericTextBox();
			this.variableDistancePanel = new BaseContainer();
			this.variableDistanceSplit = new SplitContainer();
			this.rangeStepLabel = new Label();
			this.rangeCountLabel = new Label();
			this.maxStepLabel = new Label();
			this.maxStepBox = new NumericTextBox();
			this.rangeStepValueLabel = new Label();
			this.rangeCountValueLabel = new Label();
			this.countPanel.SuspendLayout();
			((ISupportInitialize)this.countSplit).BeginInit();
			this.countSplit.Panel1.SuspendLayout();
			this.countSplit.Panel2.SuspendLayout();
			this.countSplit.SuspendLayout();
			this.placementPanel.SuspendLayout();
			((ISupportInitialize)this.placementSplit).BeginInit();
			this.placementSplit.Panel1.SuspendLayout();
			this.placementSplit.Panel2.SuspendLayout();
			this.placementSplit.SuspendLayout();
			this.variableDistancePanel.SuspendLayout();
			((ISupportInitialize)this.variableDistanceSplit).BeginInit();
			this.variableDistanceSplit.Panel1.SuspendLayout();
			this.variableDistanceSplit.Panel2.SuspendLayout();
			this.variableDistanceSplit.SuspendLayout();
			base.SuspendLayout();
			this.countPanel.BorderStyle = BorderStyle.FixedSingle;
			this.countPanel.ExpandedImage = ImageResources.GetBitmap();
			this.countPanel.Controls.Add(this.countSplit);
			this.countPanel.BaseHeight = 60;
			this.countPanel.IsFixed = false;
			this.countPanel.ExpandedHeight = 60;
			this.countPanel.CollapsedImage = ImageResources.GetAltBitmap();
			this.countPanel.BorderWidth = 1;
			this.countPanel.Location = new global::System.Drawing.Point(3, 124);
			this.countPanel.Name = Localization2.ResourceStrings.CountPanelName();
			this.countPanel.NextPanel = null;
			this.countPanel.Mode = LoadMode.Fast;
			this.countPanel.Caption = Localization2.ResourceStrings.CountCaption();
			this.countPanel.Size = new global::System.Drawing.Size(294, 20);
			this.countPanel.TabIndex = 0;
			this.countPanel.HeaderColor = global::System.Drawing.Color.LightGray;
			this.countPanel.ActiveHeaderColor = global::System.Drawing.Color.LightBlue;
			this.countSplit.Dock = DockStyle.Fill;
			this.countSplit.Location = new global::System.Drawing.Point(0, 0);
			this.countSplit.Name = Localization2.ResourceStrings.CountSplitName();
			this.countSplit.Panel1.Controls.Add(this.countStepLabel);
			this.countSplit.Panel1.Controls.Add(this.countNumberLabel);
			this.countSplit.Panel2.Controls.Add(this.countStepValueLabel);
			this.countSplit.Panel2.Controls.Add(this.countNumberBox);
			this.countSplit.Size = new global::System.Drawing.Size(292, 18);
			this.countSplit.SplitterDistance = 97;
			this.countSplit.TabIndex = 1;
			this.countStepLabel.AutoSize = true;
			this.countStepLabel.Location = new global::System.Drawing.Point(6, 53);
			this.countStepLabel.Margin = new global::System.Windows.Forms.Padding(6);
			this.countStepLabel.Name = Localization2.ResourceStrings.CountStepLabelName();
			this.countStepLabel.Size = new global::System.Drawing.Size(49, 13);
			this.countStepLabel.TabIndex = 0;
			this.countStepLabel.Text = Localization2.ResourceStrings.StepLabelText();
			this.countNumberLabel.AutoSize = true;
			this.countNumberLabel.Location = new global::System.Drawing.Point(6, 28);
			this.countNumberLabel.Margin = new global::System.Windows.Forms.Padding(6);
			this.countNumberLabel.Name = Localization2.ResourceStrings.CountNumberLabelName();
			this.countNumberLabel.Size = new global::System.Drawing.Size(42, 13);
			this.countNumberLabel.TabIndex = 0;
			this.countNumberLabel.Text = Localization2.ResourceStrings.NumberLabelText();
			this.countStepValueLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.countStepValueLabel.Location = new global::System.Drawing.Point(6, 53);
			this.countStepValueLabel.Margin = new global::System.Windows.Forms.Padding(3);
			this.countStepValueLabel.Name = Localization2.ResourceStrings.CountStepValueLabelName();
			this.countStepValueLabel.Size = new global::System.Drawing.Size(182, 13);
			this.countStepValueLabel.TabIndex = 0;
			this.countStepValueLabel.Text = Localization2.ResourceStrings.DefaultValueText();
			this.countNumberBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.countNumberBox.DecimalPlaces = 1;
			this.countNumberBox.Location = new global::System.Drawing.Point(6, 25);
			this.countNumberBox.Name = Localization2.ResourceStrings.CountNumberBoxName();
			this.countNumberBox.NumericType = NumericTextBox.NumericKind.Integer;
			this.countNumberBox.Value(0.0);
			this.countNumberBox.Size = new global::System.Drawing.Size(182, 20);
			this.countNumberBox.TabIndex = 1;
			this.countNumberBox.Text = Localization2.ResourceStrings.DefaultBoxText();
			this.countNumberBox.AddValueChanged(new EventHandler(this.OnCountNumberValueChanged));
			this.placementPanel.BorderStyle = BorderStyle.FixedSingle;
			this.placementPanel.ExpandedImage = ImageResources.GetBitmap();
			this.placementPanel.Controls.Add(this.placementSplit);
			this.placementPanel.BaseHeight = 128;
			this.placementPanel.IsFixed = false;
			this.placementPanel.ExpandedHeight = 128;
			this.placementPanel.CollapsedImage = ImageResources.GetAltBitmap();
			this.placementPanel.BorderWidth = 1;
			this.placementPanel.Location = new global::System.Drawing.Point(3, 104);
			this.placementPanel.Name = Localization2.ResourceStrings.PlacementPanelName();
			this.placementPanel.NextPanel = this.countPanel;
			this.placementPanel.Mode = LoadMode.Fast;
			this.placementPanel.Caption = Localization2.ResourceStrings.PlacementCaption();
			this.placementPanel.Size = new global::System.Drawing.Size(294, 20);
			this.placementPanel.TabIndex = 0;
			this.placementPanel.HeaderColor = global::System.Drawing.Color.LightGray;
			this.placementPanel.ActiveHeaderColor = global::System.Drawing.Color.LightBlue;
			this.placementSplit.Dock = DockStyle.Fill;
			this.placementSplit.Location = new global::System.Drawing.Point(0, 0);
			this.placementSplit.Name = Localization2.ResourceStrings.PlacementSplitName();
			this.placementSplit.Panel1.Controls.Add(this.placementCountLabel);
			this.placementSplit.Panel1.Controls.Add(this.endOffsetLabel);
			this.placementSplit.Panel1.Controls.Add(this.startOffsetLabel);
			this.placementSplit.Panel1.Controls.Add(this.sideLabel);
			this.placementSplit.Panel1.Controls.Add(this.placementStepLabel);
			this.placementSplit.Panel2.Controls.Add(this.sideComboBox);
			this.placementSplit.Panel2.Controls.Add(this.placementCountValueLabel);
			this.placementSplit.Panel2.Controls.Add(this.endOffsetBox);
			this.placementSplit.Panel2.Controls.Add(this.startOffsetBox);
			this.placementSplit.Panel2.Controls.Add(this.placementStepBox);
			this.placementSplit.Size = new global::System.Drawing.Size(292, 18);
			this.placementSplit.SplitterDistance = 97;
			this.placementSplit.TabIndex = 1;
			this.placementCountLabel.AutoSize = true;
			this.placementCountLabel.Location = new global::System.Drawing.Point(6, 128);
			this.placementCountLabel.Margin = new global::System.Windows.Forms.Padding(6);
			this.placementCountLabel.Name = Localization2.ResourceStrings.PlacementCountLabelName();
			this.placementCountLabel.Size = new global::System.Drawing.Size(63, 13);
			this.placementCountLabel.TabIndex = 0;
			this.placementCountLabel.Text = Localization2.ResourceStrings.CountLabelText();
			this.endOffsetLabel.AutoSize = true;
			this.endOffsetLabel.Location = new global::System.Drawing.Point(6, 103);
			this.endOffsetLabel.Margin = new global::System.Windows.Forms.Padding(6);
			this.endOffsetLabel.Name = Localization2.ResourceStrings.EndOffsetLabelName();
			this.endOffsetLabel.Size = new global::System.Drawing.Size(63, 13);
			this.endOffsetLabel.TabIndex = 0;
			this.endOffsetLabel.Text = Localization2.ResourceStrings.EndOffsetLabelText();
			this.startOffsetLabel.AutoSize = true;
			this.startOffsetLabel.Location = new global::System.Drawing.Point(6, 78);
			this.startOffsetLabel.Margin = new global::System.Windows.Forms.Padding(6);
			this.startOffsetLabel.Name = Localization2.ResourceStrings.StartOffsetLabelName();
			this.startOffsetLabel.Size = new global::System.Drawing.Size(52, 13);
			this.startOffsetLabel.TabIndex = 0;
			this.startOffsetLabel.Text = Localization2.ResourceStrings.StartOffsetLabelText();
			this.sideLabel.AutoSize = true;
			this.sideLabel.Location = new global::System.Drawing.Point(6, 53);
			this.sideLabel.Margin = new global::System.Windows.Forms.Padding(6);
			this.sideLabel.Name = Localization2.ResourceStrings.SideLabelName();
			this.sideLabel.Size = new global::System.Drawing.Size(54, 13);
			this.sideLabel.TabIndex = 0;
			this.sideLabel.Text = Localization2.ResourceStrings.SideLabelText();
			this.placementStepLabel.AutoSize = true;
			this.placementStepLabel.Location = new global::System.Drawing.Point(6, 28);
			this.placementStepLabel.Margin = new global::System.Windows.Forms.Padding(6);
			this.placementStepLabel.Name = Localization2.ResourceStrings.PlacementStepLabelName();
			this.placementStepLabel.Size = new global::System.Drawing.Size(49, 13);
			this.placementStepLabel.TabIndex = 0;
			this.placementStepLabel.Text = Localization2.ResourceStrings.StepLabelText();
			this.sideComboBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.sideComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.sideComboBox.FormattingEnabled = true;
			this.sideComboBox.Items.AddRange(new object[]
			{
				Localization2.ResourceStrings.SideStartText(),
				Localization2.ResourceStrings.SideCenterText(),
				Localization2.ResourceStrings.SideEndText()
			});
			this.sideComboBox.Location = new global::System.Drawing.Point(6, 48);
			this.sideComboBox.Name = Localization2.ResourceStrings.SideComboBoxName();
			this.sideComboBox.Size = new global::System.Drawing.Size(182, 21);
			this.sideComboBox.TabIndex = 3;
			this.placementCountValueLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.placementCountValueLabel.Location = new global::System.Drawing.Point(6, 128);
			this.placementCountValueLabel.Margin = new global::System.Windows.Forms.Padding(3);
			this.placementCountValueLabel.Name = Localization2.ResourceStrings.PlacementCountValueLabelName();
			this.placementCountValueLabel.Size = new global::System.Drawing.Size(182, 13);
			this.placementCountValueLabel.TabIndex = 0;
			this.placementCountValueLabel.Text = Localization2.ResourceStrings.DefaultValueText();
			this.endOffsetBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.endOffsetBox.Location = new global::System.Drawing.Point(6, 100);
			this.endOffsetBox.Name = Localization2.ResourceStrings.EndOffsetBoxName();
			this.endOffsetBox.Value(0.0);
			this.endOffsetBox.Size = new global::System.Drawing.Size(182, 20);
			this.endOffsetBox.TabIndex = 1;
			this.endOffsetBox.Text = Localization2.ResourceStrings.DefaultBoxText();
			this.endOffsetBox.AddValueChanged(new EventHandler(this.OnEndOffsetValueChanged));
			this.startOffsetBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.startOffsetBox.Location = new global::System.Drawing.Point(6, 75);
			this.startOffsetBox.Name = Localization2.ResourceStrings.StartOffsetBoxName();
			this.startOffsetBox.Value(0.0);
			this.startOffsetBox.Size = new global::System.Drawing.Size(182, 20);
			this.startOffsetBox.TabIndex = 1;
			this.startOffsetBox.Text = Localization2.ResourceStrings.DefaultBoxText();
			this.startOffsetBox.AddValueChanged(new EventHandler(this.OnStartOffsetValueChanged));
			this.placementStepBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.placementStepBox.Location = new global::System.Drawing.Point(6, 25);
			this.placementStepBox.Name = Localization2.ResourceStrings.PlacementStepBoxName();
			this.placementStepBox.Value(0.0);
			this.placementStepBox.Size = new global::System.Drawing.Size(182, 20);
			this.placementStepBox.TabIndex = 1;
			this.placementStepBox.Text = Localization2.ResourceStrings.DefaultBoxText();
			this.placementStepBox.AddValueChanged(new EventHandler(this.OnPlacementStepValueChanged));
			this.variableDistancePanel.BorderStyle = BorderStyle.FixedSingle;
			this.variableDistancePanel.ExpandedImage = ImageResources.GetBitmap();
			this.variableDistancePanel.Controls.Add(this.variableDistanceSplit);
			this.variableDistancePanel.BaseHeight = 81;
			this.variableDistancePanel.IsFixed = false;
			this.variableDistancePanel.ExpandedHeight = 81;
			this.variableDistancePanel.CollapsedImage = ImageResources.GetAltBitmap();
			this.variableDistancePanel.BorderWidth = 1;
			this.variableDistancePanel.Location = new global::System.Drawing.Point(3, 3);
			this.variableDistancePanel.Name = Localization2.ResourceStrings.RangePanelName();
			this.variableDistancePanel.NextPanel = this.placementPanel;
			this.variableDistancePanel.Caption = Localization2.ResourceStrings.RangeCaption();
			this.variableDistancePanel.Size = new global::System.Drawing.Size(294, 101);
			this.variableDistancePanel.TabIndex = 0;
			this.variableDistancePanel.HeaderColor = global::System.Drawing.Color.LightGray;
			this.variableDistancePanel.ActiveHeaderColor = global::System.Drawing.Color.LightBlue;
			this.variableDistanceSplit.Dock = DockStyle.Fill;
			this.variableDistanceSplit.Location = new global::System.Drawing.Point(0, 0);
			this.variableDistanceSplit.Name = Localization2.ResourceStrings.RangeSplitName();
			this.variableDistanceSplit.Panel1.Controls.Add(this.rangeStepLabel);
			this.variableDistanceSplit.Panel1.Controls.Add(this.rangeCountLabel);
			this.variableDistanceSplit.Panel1.Controls.Add(this.maxStepLabel);
			this.variableDistanceSplit.Panel2.Controls.Add(this.maxStepBox);
			this.variableDistanceSplit.Panel2.Controls.Add(this.rangeStepValueLabel);
			this.variableDistanceSplit.Panel2.Controls.Add(this.rangeCountValueLabel);
			this.variableDistanceSplit.Size = new global::System.Drawing.Size(292, 99);
			this.variableDistanceSplit.SplitterDistance = 97;
			this.variableDistanceSplit.TabIndex = 1;
			this.rangeStepLabel.AutoSize = true;
			this.rangeStepLabel.Location = new global::System.Drawing.Point(6, 71);
			this.rangeStepLabel.Margin = new global::System.Windows.Forms.Padding(6);
			this.rangeStepLabel.Name = Localization2.ResourceStrings.RangeStepLabelName();
			this.rangeStepLabel.Size = new global::System.Drawing.Size(49, 13);
			this.rangeStepLabel.TabIndex = 0;
			this.rangeStepLabel.Text = Localization2.ResourceStrings.StepLabelText();
			this.rangeCountLabel.AutoSize = true;
			this.rangeCountLabel.Location = new global::System.Drawing.Point(6, 52);
			this.rangeCountLabel.Margin = new global::System.Windows.Forms.Padding(6);
			this.rangeCountLabel.Name = Localization2.ResourceStrings.RangeCountLabelName();
			this.rangeCountLabel.Size = new global::System.Drawing.Size(63, 13);
			this.rangeCountLabel.TabIndex = 0;
			this.rangeCountLabel.Text = Localization2.ResourceStrings.CountLabelText();
			this.maxStepLabel.AutoSize = true;
			this.maxStepLabel.Location = new global::System.Drawing.Point(6, 29);
			this.maxStepLabel.Margin = new global::System.Windows.Forms.Padding(6);
			this.maxStepLabel.Name = Localization2.ResourceStrings.MaxStepLabelName();
			this.maxStepLabel.Size = new global::System.Drawing.Size(48, 13);
			this.maxStepLabel.TabIndex = 0;
			this.maxStepLabel.Text = Localization2.ResourceStrings.MaxStepLabelText();
			this.maxStepBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.maxStepBox.Location = new global::System.Drawing.Point(6, 26);
			this.maxStepBox.Name = Localization2.ResourceStrings.MaxStepBoxName();
			this.maxStepBox.Value(0.0);
			this.maxStepBox.Size = new global::System.Drawing.Size(182, 20);
			this.maxStepBox.TabIndex = 1;
			this.maxStepBox.Text = Localization2.ResourceStrings.DefaultBoxText();
			this.maxStepBox.AddValueChanged(new EventHandler(this.OnMaxStepValueChanged));
			this.rangeStepValueLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.rangeStepValueLabel.Location = new global::System.Drawing.Point(6, 71);
			this.rangeStepValueLabel.Margin = new global::System.Windows.Forms.Padding(3);
			this.rangeStepValueLabel.Name = Localization2.ResourceStrings.RangeStepValueLabelName();
			this.rangeStepValueLabel.Size = new global::System.Drawing.Size(182, 13);
			this.rangeStepValueLabel.TabIndex = 0;
			this.rangeStepValueLabel.Text = Localization2.ResourceStrings.DefaultValueText();
			this.rangeCountValueLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.rangeCountValueLabel.Location = new global::System.Drawing.Point(6, 52);
			this.rangeCountValueLabel.Margin = new global::System.Windows.Forms.Padding(3);
			this.rangeCountValueLabel.Name = Localization2.ResourceStrings.RangeCountValueLabelName();
			this.rangeCountValueLabel.Size = new global::System.Drawing.Size(182, 13);
			this.rangeCountValueLabel.TabIndex = 0;
			this.rangeCountValueLabel.Text = Localization2.ResourceStrings.DefaultValueText();
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.countPanel);
			base.Controls.Add(this.placementPanel);
			base.Controls.Add(this.variableDistancePanel);
			base.Name = Localization2.ResourceStrings.ControlName();
			base.Size = new global::System.Drawing.Size(300, 197);
			base.SizeChanged += this.HandleSizeChanged;
			this.countPanel.ResumeLayout(false);
			this.countSplit.Panel1.ResumeLayout(false);
			this.countSplit.Panel1.PerformLayout();
			this.countSplit.Panel2.ResumeLayout(false);
			this.countSplit.Panel2.PerformLayout();
			((ISupportInitialize)this.countSplit).EndInit();
			this.countSplit.ResumeLayout(false);
			this.placementPanel.ResumeLayout(false);
			this.placementSplit.Panel1.ResumeLayout(false);
			this.placementSplit.Panel1.PerformLayout();
			this.placementSplit.Panel2.ResumeLayout(false);
			this.placementSplit.Panel2.PerformLayout();
			((ISupportInitialize)this.placementSplit).EndInit();
			this.placementSplit.ResumeLayout(false);
			this.variableDistancePanel.ResumeLayout(false);
			this.variableDistanceSplit.Panel1.ResumeLayout(false);
			this.variableDistanceSplit.Panel1.PerformLayout();
			this.variableDistanceSplit.Panel2.ResumeLayout(false);
			this.variableDistanceSplit.Panel2.PerformLayout();
			((ISupportInitialize)this.variableDistanceSplit).EndInit();
			this.variableDistanceSplit.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
