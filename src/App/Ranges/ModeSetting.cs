/*
 * Keeps a mode together with two stored values, where the mode says which value is in force.
 * Switching modes leaves the other value in place, except where SetMode clears it.
 */
namespace App.Ranges
{
	public class ModeSetting
	{
		private ModeSetting.ValueMode mode;

		private ulong primaryValue;

		private ulong secondaryValue;

		public ModeSetting.ValueMode Mode
		{
			get
			{
				return this.mode;
			}
			private set
			{
				this.mode = value;
			}
		}

		public ulong PrimaryValue
		{
			get
			{
				return this.primaryValue;
			}
			private set
			{
				this.primaryValue = value;
			}
		}

		public ulong SecondaryValue
		{
			get
			{
				return this.secondaryValue;
			}
			private set
			{
				this.secondaryValue = value;
			}
		}

		public ModeSetting()
		{
			this.Mode = ModeSetting.ValueMode.None;
			this.PrimaryValue = (ulong)0;
			this.SecondaryValue = (ulong)0;
		}

		public ModeSetting(ModeSetting.ValueMode valueMode, ulong value)
		{
			this.Mode = valueMode;
			if (valueMode == ModeSetting.ValueMode.Primary)
			{
				this.PrimaryValue = value;
				return;
			}
			// None and Custom store nothing, so both values stay 0.
			if (valueMode != ModeSetting.ValueMode.Secondary)
			{
				return;
			}
			this.SecondaryValue = value;
		}

		/// <summary>
		/// SecondaryValue is left untouched, so it is still there after a later SetMode(Secondary).
		/// </summary>
		public void UsePrimary(ulong value)
		{
			this.Mode = ModeSetting.ValueMode.Primary;
			this.PrimaryValue = value;
		}

		public void UseSecondary(ulong value)
		{
			this.Mode = ModeSetting.ValueMode.Secondary;
			this.SecondaryValue = value;
		}

		/// <summary>
		/// Only a switch to Secondary zeroes PrimaryValue, and SecondaryValue is never cleared
		/// here. For example, UsePrimary(5) followed by SetMode(Secondary) leaves PrimaryValue at 0
		/// and SecondaryValue as it was.
		/// </summary>
		public void SetMode(ModeSetting.ValueMode valueMode)
		{
			if (valueMode == ModeSetting.ValueMode.Secondary)
			{
				this.PrimaryValue = (ulong)0;
			}
			this.Mode = valueMode;
		}

		public enum ValueMode
		{
			None,
			Primary,
			Secondary,
			Custom
		}
	}
}
