/*
 * Mutable slot that OpenDocumentCommand fills; GetDocument returns null until AssignDocument is
 * called.
 */
using TFlex.Model;

namespace App.Controls
{
	internal class DocumentHolder
	{
		private void SetDocument(Document value)
		{
			this.document = value;
		}

		public void AssignDocument(Document b)
		{
			this.SetDocument(b);
		}

		public Document GetDocument()
		{
			return this.document;
		}

		private Document document;
	}
}
