// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Dialogs
{
    /// <summary>The host's item collection of a dialog control: a plain list.</summary>
    public class Collection<T> : List<T>
    {
    }
}
