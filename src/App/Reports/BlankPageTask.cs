/*
 * Defines an Element with no required keys that is deferred and executable, and that sets its
 * format to PartKind.Sheet when constructed.
 */
using App.ReportEngine;

using App.Reports.Strings;



namespace App.Reports

{

	public class BlankPageTask : Element

	{

		public override bool IsDeferred()

		{

			return true;

		}



		public override string[] RequiredKeys()

		{

			return new string[0];

		}



		public override bool IsExecutable()

		{

			return true;

		}



		public BlankPageTask(string i) : base(StringTable.GetText207(), i)

		{

			this.SetFormat(PartKind.Sheet);

		}

	}

}
