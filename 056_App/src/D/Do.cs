using System;
using TFlex.Model;

namespace D
{
	/// <summary>
	/// Base of the pick services: opens the drawing of the source's catalogue item hidden (LL; null
	/// when the item has no drawing that exists) and closes it when disposed. A(source) runs Execute.
	/// </summary>
	public abstract class Do : IPickService, IDisposable
	{
		protected Do(IProfileSource source)
		{
			string path = source?.GetItem()?.FilePath;
			LL = TFlex.Application.OpenDocument(path, new OpenDocumentOptions { ForceNewObject = true, Visible = false });
		}

		/// <summary>The profile's drawing the service works on.</summary>
		protected Document LL { get; private set; }

		public abstract ContourSegment Execute(IProfileSource source);

		public ContourSegment A(IProfileSource source)
		{
			return Execute(source);
		}

		public void Dispose()
		{
			LL?.Close();
			LL = null;
		}
	}
}
