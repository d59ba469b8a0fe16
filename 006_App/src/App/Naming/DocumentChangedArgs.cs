using System;

namespace App.Naming
{
    public class DocumentChangedArgs : EventArgs
    {
    }
}
