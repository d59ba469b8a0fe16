using System;

namespace App.Naming
{
    /// <summary>
    /// Has no members, so an instance carries only its type and identity.
    /// </summary>
    public class DocumentEvent
    {
    }
}
