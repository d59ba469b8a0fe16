/*
 * Defines two view models built on RodViewModelBase. NotifyingFlag wraps a ConnectionModel and
 * re-raises that model's ModelChanged event as its own caption-changed event, so subscribers hear
 * about edits inside the current model and also about the model being swapped. SectionModel fills
 * its label dictionaries from BoltConverter and ConnectionCalculator when it is built, and holds a
 * SettingsData record. Its Compute methods write derived values back into that record and read
 * each other's results: the centred branch of ComputeSpacingA reads the Scale that
 * ComputeDimensions writes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading;
using App.Strings;
using E;
using ParameterDialogs;
using RodConnections;
using ResourceStrings = E.ResourceStrings;

namespace RodConnectionCommands
{
	public class NotifyingFlag : RodViewModelBase
	{
		/// <summary>
		/// Raises captionChanged with this object as sender, whatever the incoming sender was. The
		/// delegate is copied to a local first, so a removal on another thread between the null
		/// check and the call cannot leave it null.
		/// </summary>
		private void OnOptionsChanged(object sender, EventArgs e)
		{
			EventHandler eventHandler = this.captionChanged;
			if (eventHandler != null)
			{
				eventHandler(this, EventArgs.Empty);
			}
		}

		public ConnectionModel Width
		{
			get
			{
				return this.options;
			}
		}

		/// <summary>
		/// Detaches from the old model before attaching to the new one, so changes in the replaced
		/// model stop reaching this object. Passing the current instance does nothing. Passing null
		/// leaves nothing attached but still raises the event once.
		/// </summary>
		public void SetOptions(ConnectionModel value)
		{
			if (this.options != value)
			{
				if (this.options != null)
				{
					this.options.ModelChanged -= this.OnOptionsChanged;
				}
				this.options = value;
				if (this.options != null)
				{
					this.options.ModelChanged += this.OnOptionsChanged;
				}
				this.OnOptionsChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Lock-free add: combines the handler onto a snapshot of the delegate and retries if
		/// another thread replaced the field between the read and the CompareExchange.
		/// </summary>
		public void AddCaptionChanged(EventHandler handler)
		{
			EventHandler eventHandler = this.captionChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.captionChanged, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Uses the same retry loop as AddCaptionChanged, with Delegate.Remove. Removing a handler
		/// that is not present leaves the list unchanged.
		/// </summary>
		public void RemoveCaptionChanged(EventHandler handler)
		{
			EventHandler eventHandler = this.captionChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.captionChanged, value, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public NotifyingFlag()
		{
			this.IsVisible(true);
			this.IsLocked(false);
			// The field initializer has already created options before this body runs, so this
			// subscription attaches to a real model.
			this.options.ModelChanged += this.OnOptionsChanged;
		}

		public override Kernel.AlignMode Category()
		{
				return Kernel.AlignMode.Stretch;
			}

		public override void Refresh()
		{
			this.Title(StringTable.GetString86());
		}

		private EventHandler captionChanged;

		private ConnectionModel options = new ConnectionModel();
	}

	public class SectionModel : RodViewModelBase
	{
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public SectionModel()
		{
			base.Keywords(BoltConverter.EnumerateExtendedLabels().ToDictionary(s => s, s => s));
			base.Aliases(BoltConverter.GetOptionLabels(base.IsDefaultState()).ToDictionary(s => s, s => s));
			base.Synonyms(BoltConverter.EnumerateListLabels().ToDictionary(s => s, s => s));
			// Each selectable size becomes both key and value, formatted with a culture built from
			// a StringTable string. ToDictionary throws if two sizes format to the same text.
			this.Aliases(ConnectionCalculator.GetSelectableSizes(null).ToDictionary(d => d.ToString(new CultureInfo(StringTable.GetString306())), d => d.ToString(new CultureInfo(StringTable.GetString306()))));
		}

		public Dictionary<string, string> Width()
		{
			return this.sizes;
		}

		public void Aliases(Dictionary<string, string> value)
		{
			this.sizes = value;
		}

		public override Kernel.AlignMode Category()
		{
				return (this.Aliases() != default(Switch)) ? Kernel.AlignMode.Top : Kernel.AlignMode.Bottom;
			}

		public ConnectionModel Angle()
		{
			return this.settings;
		}

		public void SetSettings(ConnectionModel value)
		{
			this.settings = value;
		}

		public bool Height
		{
			get
			{
				return this.hasSettings;
			}
		}

		/// <summary>
		/// The setter writes hasSettings, which Height reads, while the getter reads IsEnabled
		/// instead.
		/// </summary>
		public bool IsVisible
		{
			get
			{
				return this.IsEnabled();
			}
			set
			{
				this.hasSettings = value;
			}
		}

		public int IsDefaultState
		{
			get
			{
				// Returns 0 while Height is false. Otherwise it returns the numeric Mode of the
				// ConnectionModel that Angle() returns.
				return (!this.Height) ? 0 : ((int)this.Angle().Mode);
			}
		}

		public Visibility State
		{
			get
			{
				return this.alignment;
			}
		}

		public void SetAlignment(Visibility value)
		{
			this.alignment = value;
		}

		public Switch Aliases()
		{
			return this.orientation;
		}

		public void SetOrientation(Switch value)
		{
			this.orientation = value;
		}

		public double Keywords
		{
			get
			{
				return this.offset;
			}
		}

		public void Width(double value)
		{
			this.offset = value;
		}

		public double Synonyms
		{
			get
			{
				return this.spacing;
			}
		}

		public void Angle(double value)
		{
			this.spacing = value;
		}

		public int Layout
		{
			get
			{
				return (this.State != default(Visibility)) ? 1 : 0;
			}
		}

		public double Info
		{
			get
			{
				return base.Width();
			}
		}

		public bool Records
		{
			get
			{
				return this.IsSelectable();
			}
		}

		public bool SelectedRecords
		{
			get
			{
				return this.IsSelectable();
			}
		}

		public bool IsLocked
		{
			get
			{
				return this.IsExpanded();
			}
		}

		public int Label
		{
			get
			{
				return (this.Aliases() == Switch.Disabled) ? 1 : 0;
			}
		}

		public SettingsData GetGuid()
		{
			return this.memberData;
		}

		public bool IsActive
		{
			get
			{
				return this.IsFrozen();
			}
		}

		public override void Refresh()
		{
			this.Title(ResourceStrings.GetTitlePrefix() + StringTable.GetString593() + this.memberData.Elevation.ToString() + StringTable.GetString594() + this.memberData.Scale.ToString() + StringTable.GetString594() + this.memberData.Weight.ToString() + StringTable.GetString138() + this.Caption());
		}

		public void ComputeDimensions()
		{
			SettingsData settingsData = this.memberData;
			// For example, Yaw 10, Rank 6 and Bias 50 give Scale = 20 + (3 - 1) * 50 = 120.
			settingsData.Scale = 2d * settingsData.Yaw + (settingsData.Rank / 2 - 1) * settingsData.Bias;
			settingsData.Weight = settingsData.Roll + 2d * settingsData.Tilt;
		}

		public void ComputeSpacingA()
		{
			SettingsData settingsData = this.memberData;
			if (this.State == default(Visibility))
			{
				// With the default alignment, the margin is 10 when the base width exceeds 600 and
				// 5 otherwise, plus Yaw. For example, width 800 and Yaw 20 give Gain 30.
				settingsData.Gain = (base.Width() > 600d ? 10d : 5d) + settingsData.Yaw;
				return;
			}
			// Collapsed leaves Gain as it was.
			if (this.State == Visibility.Collapsed)
			{
				return;
			}
			// Every remaining alignment centres the span: width 800, Scale 120 and Yaw 20 give 400
			// - 60 + 20 = 360.
			settingsData.Gain = base.Width() / 2d - settingsData.Scale / 2d + settingsData.Yaw;
		}

		public void ComputeSpacingB()
		{
			SettingsData settingsData = this.memberData;
			if (this.State != default(Visibility))
			{
				return;
			}
			// Inverts the default branch of ComputeSpacingA with the same 10/5 margin, so Gain 30
			// at width 800 gives back Yaw 20.
			settingsData.Yaw = settingsData.Gain - (base.Width() > 600d ? 10d : 5d);
		}

		public bool NeedsAdjustment()
		{
			// True when the base angle is more than Tolerance away from 90 degrees. A difference
			// exactly equal to Tolerance counts as no adjustment.
			return !(Math.Abs(90d - base.Angle()) <= Tolerance);
		}

		private Dictionary<string, string> sizes;

		private ConnectionModel settings = new ConnectionModel();

		private bool hasSettings = false;

		private Visibility alignment = Visibility.Visible;

		private double offset = 0.0;

		private double spacing = 0.0;

		private Switch orientation = Switch.Enabled;

		public SettingsData memberData = new SettingsData();
	}
}
