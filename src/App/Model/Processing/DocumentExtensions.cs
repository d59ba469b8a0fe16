/*
 * Reports whether a document is null or disposed, detected by reading FileName and catching the
 * ObjectDisposedException that a disposed document throws.
 */
using System;

namespace App.Model.Processing
{
    public static class DocumentExtensions
    {
        public static bool IsClosed(this TFlex.Model.Document doc)
        {
            if (doc != null)
            {
                try
                {
                    var path = doc.FileName;

                    return false;
                }
                catch (ObjectDisposedException)
                {
                    return true;
                }
            }

            return true;
        }
    }
}
