/*
 * Groups seven FileLink references in one object, each a read-write property over its own field,
 * all starting null until a caller assigns them.
 */
using TFlex.Model;

namespace App.Ranges
{
	/// <summary>
	/// No slot depends on another, so Link3 may be set while Link1 stays null.
	/// </summary>
	public class FileLinkSet
	{
		public FileLink Link1
		{
			get { return this.link1; }
			set { this.link1 = value; }
		}

		public FileLink Link2
		{
			get { return this.link2; }
			set { this.link2 = value; }
		}

		public FileLink Link3
		{
			get { return this.link3; }
			set { this.link3 = value; }
		}

		public FileLink Link4
		{
			get { return this.link4; }
			set { this.link4 = value; }
		}

		public FileLink Link5
		{
			get { return this.link5; }
			set { this.link5 = value; }
		}

		public FileLink Link6
		{
			get { return this.link6; }
			set { this.link6 = value; }
		}

		public FileLink Link7
		{
			get { return this.link7; }
			set { this.link7 = value; }
		}

		/// <summary>
		/// Every slot starts null and the setters also accept null, so readers must check each link
		/// before using it.
		/// </summary>
		public FileLinkSet()
		{
			this.Link1 = null;
			this.Link2 = null;
			this.Link3 = null;
			this.Link4 = null;
			this.Link5 = null;
			this.Link6 = null;
			this.Link7 = null;
		}

		private FileLink link1;

		private FileLink link2;

		private FileLink link3;

		private FileLink link4;

		private FileLink link5;

		private FileLink link6;

		private FileLink link7;
	}
}
