/*
 * Builds the automenu of fastener and hole commands, styling each button from a MenuFlags instance
 * and the Level held in a MenuContext. BuildMenu first computes the styles through one private
 * method per button, then creates the buttons with icons, shortcut keys and labels, and adds them
 * in a fixed order with separators. A style method returns Checked only when the context's Source
 * equals the level tied to that button, after any flag check that returns Disabled first. Styles
 * are read only while BuildMenu runs, so later changes to Context or Flags need another BuildMenu
 * call to take effect.
 */
using System;
using System.Collections.Generic;
using TFlex;
using TFlex.Command;

namespace ParameterDialogs
{
	internal class MenuBuilder
	{
		/// <summary>
		/// May be null; each style method that reads Source then returns Normal rather than
		/// Checked.
		/// </summary>
		private MenuContext context;

		private BoltLayouts.AlignmentSetting settings;

		private MenuFlags flags;

		private BoltEnums.AlignmentKind alignmentKind;

		public MenuContext Context
		{
			get
			{
				return this.context;
			}
			set
			{
				this.context = value;
			}
		}

		public BoltLayouts.AlignmentSetting Settings
		{
			get
			{
				return this.settings;
			}
			set
			{
				this.settings = value;
			}
		}

		internal MenuFlags Flags
		{
			get
			{
				return this.flags;
			}
			set
			{
				this.flags = value;
			}
		}

		/// <summary>
		/// Keeps the given settings object as passed rather than building a new one.
		/// </summary>
		internal MenuBuilder(MenuContext context, BoltLayouts.AlignmentSetting settings, MenuFlags flags)
		{
			this.context = context;
			this.settings = settings;
			this.flags = flags;
		}

		/// <summary>
		/// Maps the alignment kind to an AlignmentValue and passes it to the A method of a new
		/// AlignmentSetting.
		/// </summary>
		internal MenuBuilder(MenuContext context, BoltEnums.AlignmentKind alignmentKind, MenuFlags flags)
		{
			this.context = context;
			this.settings = new BoltLayouts.AlignmentSetting();
			switch (alignmentKind)
			{
				case BoltEnums.AlignmentKind.Left:
					{
						this.settings.A(BoltLayouts.AlignmentValue.Left);
						break;
					}
				case BoltEnums.AlignmentKind.Center:
					{
						this.settings.A(BoltLayouts.AlignmentValue.Center);
						break;
					}
				case BoltEnums.AlignmentKind.Right:
					{
						this.settings.A(BoltLayouts.AlignmentValue.Right);
						break;
					}
				case BoltEnums.AlignmentKind.Justify:
					{
						this.settings.A(BoltLayouts.AlignmentValue.Justify);
						break;
					}
				// Any kind other than Left, Center, Right or Justify, including an undefined enum
				// value, ends up as AlignmentValue.None.
				default:
					{
						this.settings.A(BoltLayouts.AlignmentValue.None);
						break;
					}
			}
			this.flags = flags;
		}

		/// <summary>
		/// Sets Checked on fresh flags; since MenuFlags starts with Enabled true and Locked and
		/// Active false, BuildMenu then gives parameter editor and thread Normal, array Disabled,
		/// and, for a level of Level.Step2, checks the screw button.
		/// </summary>
		public MenuBuilder(Level level, BoltEnums.AlignmentKind alignmentKind)
		{
			this.context = new MenuContext(level);
			this.alignmentKind = alignmentKind;
			this.flags = new MenuFlags();
			this.flags.Checked = true;
		}

		internal Automenu BuildMenu()
		{
			List<Button> buttons = new List<Button>();
			Button.Style style = this.ParameterEditorStyle();
			Button.Style button = this.LongholeStyle();
			Button.Style button1 = this.ScrewStyle();
			Button.Style button2 = this.InsertStyle();
			Button.Style button3 = this.CounterboreStyle();
			Button.Style style1 = this.NutStyle();
			Button.Style button4 = this.WasherStyle();
			Button.Style button5 = this.DrillStyle();
			Button.Style button6 = this.ArrayStyle();
			Button.Style button7 = this.ThreadStyle();
			DefaultButton defaultButton = new DefaultButton(DefaultButton.Kind.ParameterEditor, style);
			CustomButton customButton = new CustomButton(AutomenuIconRegistry.ScrewIconId, KeyCode.P, Labels.CommandActions.jl(), button1);
			CustomButton customButton1 = new CustomButton(AutomenuIconRegistry.NutIconId, KeyCode.X, Labels.CommandActions.JE(), style1);
			CustomButton customButton2 = new CustomButton(AutomenuIconRegistry.WasherIconId, KeyCode.F, Labels.CommandActions.JG(), button4);
			CustomButton customButton3 = new CustomButton(AutomenuIconRegistry.DrillIconId, KeyCode.D, Labels.CommandActions.JF(), button5);
			CustomButton customButton4 = new CustomButton(AutomenuIconRegistry.ArrayIconId, KeyCode.J, Labels.CommandActions.jd(), button6);
			// Bore hole and chamfer use a fixed Normal style, so no flag or level changes them.
			CustomButton customButton5 = new CustomButton(AutomenuIconRegistry.BoreHoleIconId, KeyCode.G, Labels.CommandActions.df(), Button.Style.Normal);
			new CustomButton(AutomenuIconRegistry.LongholeIconId, KeyCode.R, Labels.CommandActions.Iw(), button);
			CustomButton customButton6 = new CustomButton(AutomenuIconRegistry.InsertIconId, KeyCode.S, Labels.CommandActions.ji(), button2);
			CustomButton customButton7 = new CustomButton(AutomenuIconRegistry.CounterboreIconId, KeyCode.E, Labels.CommandActions.jj(), button3);
			CustomButton customButton8 = new CustomButton(AutomenuIconRegistry.ThreadIconId, KeyCode.L, Labels.CommandActions.Iy(), button7);
			CustomButton customButton9 = new CustomButton(AutomenuIconRegistry.ChamferIconId, KeyCode.T, Labels.CommandActions.jt(), Button.Style.Normal);
			DefaultButton defaultButton1 = new DefaultButton(DefaultButton.Kind.Close, Button.Style.Normal);
			SeparatorButton separatorButton = new SeparatorButton();
			SeparatorButton separatorButton1 = new SeparatorButton();
			// The Add order sets the menu order: parameter editor, screw, nut, insert,
			// counterbore, bore hole, thread, separator, washer, drill, array, separator, chamfer,
			// close.
			buttons.Add(defaultButton);
			buttons.Add(customButton);
			buttons.Add(customButton1);
			buttons.Add(customButton6);
			buttons.Add(customButton7);
			buttons.Add(customButton5);
			buttons.Add(customButton8);
			buttons.Add(separatorButton);
			buttons.Add(customButton2);
			buttons.Add(customButton3);
			buttons.Add(customButton4);
			buttons.Add(separatorButton1);
			buttons.Add(customButton9);
			buttons.Add(defaultButton1);
			return new Automenu(buttons.ToArray());
		}

		/// <summary>
		/// Reversed compared with the other buttons: array is Disabled unless Locked is true, and
		/// only then can a Source of Level.Step8 check it.
		/// </summary>
		private Button.Style ArrayStyle()
		{
			if (!this.flags.Locked)
			{
				return Button.Style.Disabled;
			}
			if (this.context == null || this.context.Source != Level.Step8)
			{
				return Button.Style.Normal;
			}
			return Button.Style.Checked;
		}

		private Button.Style DrillStyle()
		{
			if (this.context == null || this.context.Source != Level.Step7)
			{
				return Button.Style.Normal;
			}
			return Button.Style.Checked;
		}

		/// <summary>
		/// Active takes precedence, so washer is Disabled even when Source is Level.Step6.
		/// </summary>
		private Button.Style WasherStyle()
		{
			if (this.flags.Active)
			{
				return Button.Style.Disabled;
			}
			if (this.context == null || this.context.Source != Level.Step6)
			{
				return Button.Style.Normal;
			}
			return Button.Style.Checked;
		}

		private Button.Style NutStyle()
		{
			// Same rule as washer: Active disables the nut before the Level.Step3 check.
			if (this.flags.Active)
			{
				return Button.Style.Disabled;
			}
			if (this.context == null || this.context.Source != Level.Step3)
			{
				return Button.Style.Normal;
			}
			return Button.Style.Checked;
		}

		/// <summary>
		/// Screw and drill read no flags, so they can never be Disabled; only the level comparison
		/// matters.
		/// </summary>
		private Button.Style ScrewStyle()
		{
			if (this.context == null || this.context.Source != Level.Step2)
			{
				return Button.Style.Normal;
			}
			return Button.Style.Checked;
		}

		private Button.Style InsertStyle()
		{
			if (this.flags.Active)
			{
				return Button.Style.Disabled;
			}
			if (this.context == null || this.context.Source != Level.Step4)
			{
				return Button.Style.Normal;
			}
			return Button.Style.Checked;
		}

		private Button.Style CounterboreStyle()
		{
			if (this.flags.Active)
			{
				return Button.Style.Disabled;
			}
			if (this.context == null || this.context.Source != Level.Step5)
			{
				return Button.Style.Normal;
			}
			return Button.Style.Checked;
		}

		/// <summary>
		/// Needs both Enabled and Checked; a default MenuFlags, with Enabled true and Checked
		/// false, yields Disabled.
		/// </summary>
		private Button.Style LongholeStyle()
		{
			if (!this.flags.Enabled || !this.flags.Checked)
			{
				return Button.Style.Disabled;
			}
			return Button.Style.Normal;
		}

		private Button.Style ParameterEditorStyle()
		{
			if (!this.flags.Enabled || !this.flags.Checked)
			{
				return Button.Style.Disabled;
			}
			return Button.Style.Normal;
		}

		/// <summary>
		/// Reuses the parameter editor rule, so thread and parameter editor are always enabled or
		/// disabled together.
		/// </summary>
		private Button.Style ThreadStyle()
		{
			return this.ParameterEditorStyle();
		}
	}
}
