/*
 * Bundles a ChangeFlags value, a FragmentSettings payload created fresh at construction, and a
 * dirty marker; setting Flags or Payload leaves IsDirty unchanged, so callers must update it
 * themselves.
 */
using System;
using Dimensioning;

namespace App.Ranges
{
	public class ProjectContext
	{
		public ChangeFlags Flags
		{
			get { return this.flags; }
			set { this.flags = value; }
		}

		public FragmentSettings Payload
		{
			get { return this.payload; }
			set { this.payload = value; }
		}

		public bool IsDirty
		{
			get { return this.isDirty; }
			set { this.isDirty = value; }
		}

		public ProjectContext()
		{
			this.Payload = new FragmentSettings();
			this.Flags = ChangeFlags.Undefined;
			this.IsDirty = false;
		}

		private ChangeFlags flags;

		private FragmentSettings payload;

		private bool isDirty;
	}
}
