/*
 * Holds five boolean switches; MenuBuilder reads Enabled, Checked, Locked and Active to disable
 * buttons, while Visible is only stored here.
 */
namespace ParameterDialogs
{
	internal class MenuFlags
	{
		private bool isChecked;

		private bool isVisible;

		private bool isEnabled;

		private bool isLocked;

		private bool isActive;

		public bool Visible
		{
			get
			{
				return this.isVisible;
			}
			set
			{
				this.isVisible = value;
			}
		}

		public bool Enabled
		{
			get
			{
				return this.isEnabled;
			}
			set
			{
				this.isEnabled = value;
			}
		}

		public bool Checked
		{
			get
			{
				return this.isChecked;
			}
			set
			{
				this.isChecked = value;
			}
		}

		public bool Locked
		{
			get
			{
				return this.isLocked;
			}
			set
			{
				this.isLocked = value;
			}
		}

		public bool Active
		{
			get
			{
				return this.isActive;
			}
			set
			{
				this.isActive = value;
			}
		}

		/// <summary>
		/// Only Enabled starts true, so a default instance disables the parameter editor, long-hole
		/// and thread styles until Checked is set.
		/// </summary>
		public MenuFlags()
		{
			this.isVisible = false;
			this.isEnabled = true;
			this.isChecked = false;
			this.Locked = false;
			this.Active = false;
		}
	}
}
