/*
 * Holds an immutable pair of an integer index and a label, both set at construction.
 */
using System;

namespace App.Commands
{
    public class IdentifiedLabel
    {
        private readonly Int32 iVal;
        private readonly String sVal;

        public IdentifiedLabel(Int32 InVal, String InSVal)
        {
            iVal = InVal;
            sVal = InSVal;
        }

        public Int32 Index
        {
            get { return iVal; }
        }

        public String Label
        {
            get { return sVal; }
        }
    }
}
