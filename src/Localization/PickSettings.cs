/*
 * Holds the pick dialog's last choices in one process-wide instance. The dialog's closing handler
 * creates the instance if needed and copies its text fields, modes, label, index, option flag and
 * target into it. Other code reads these back through the paired getter and setter methods.
 * Callers must check HasInstance or handle null, because Instance returns null before
 * CreateInstance and after ReleaseInstance.
 */
using App.Fragments;
using Localization2;
using System;

namespace Localization
{
	public class PickSettings
	{
		public FragmentBase Target()
		{
			return this.target;
		}

		public void Target(FragmentBase value)
		{
			this.target = value;
		}

		public int Index()
		{
			return this.index;
		}

		public void Index(int value)
		{
			this.index = value;
		}

		public int Slot()
		{
			return this.slot;
		}

		public void Slot(int value)
		{
			this.slot = value;
		}

		public PointPickForm.OrientMode OrientMode()
		{
			return this.orientMode;
		}

		public void OrientMode(PointPickForm.OrientMode value)
		{
			this.orientMode = value;
		}

		public PointPickForm.ViewMode ViewMode()
		{
			return this.viewMode;
		}

		public void ViewMode(PointPickForm.ViewMode value)
		{
			this.viewMode = value;
		}

		public string Label()
		{
			return this.label;
		}

		public void Label(string value)
		{
			this.label = value;
		}

		public string Prefix()
		{
			return this.prefix;
		}

		public void Prefix(string value)
		{
			this.prefix = value;
		}

		public string Suffix()
		{
			return this.suffix;
		}

		public void Suffix(string value)
		{
			this.suffix = value;
		}

		public string Note()
		{
			return this.note;
		}

		public void Note(string value)
		{
			this.note = value;
		}

		public bool IsEnabled()
		{
			return this.isEnabled;
		}

		public void IsEnabled(bool value)
		{
			this.isEnabled = value;
		}

		/// <summary>
		/// Private, so CreateInstance is the only way to obtain an object.
		/// </summary>
		private PickSettings()
		{
		}

		public static bool HasInstance()
		{
			return PickSettings.instance != null;
		}

		public static PickSettings Instance()
		{
			return PickSettings.instance;
		}

		/// <summary>
		/// Replaces any existing instance and discards the values already stored in it.
		/// </summary>
		public static void CreateInstance()
		{
			PickSettings.instance = new PickSettings();
		}

		public static void ReleaseInstance()
		{
			if (PickSettings.instance == null)
			{
				return;
			}
			PickSettings.instance = null;
		}

		/// <summary>
		/// Starts at -1, while the other numbers start at 0. The dialog's closing handler does not
		/// write it.
		/// </summary>
		private int slot = -1;

		private string prefix = ResourceStrings.CachedText004();

		private string suffix = ResourceStrings.CachedText004();

		private string note = ResourceStrings.CachedText004();

		private PointPickForm.OrientMode orientMode;

		private PointPickForm.ViewMode viewMode;

		private string label;

		private bool isEnabled;

		private int index;

		private FragmentBase target;

		private static PickSettings instance;
	}
}
