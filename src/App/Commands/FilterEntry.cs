/*
 * Wraps a FilterDescriptor with its own enabled flag and an editable display name, so an entry can
 * be switched or renamed without changing the descriptor.
 */
using App.Resources;
using System;

namespace App.Commands
{
    public class FilterEntry
    {
        private FilterDescriptor fInfo;
        private Boolean mActive = true;
        private String mWord = StringTable.GetString31();
        /// <summary>
        /// Entries start enabled, and the name starts from a string table entry rather than from
        /// the descriptor's Name.
        /// </summary>
        internal FilterEntry(FilterDescriptor InInfo)
        {
            fInfo = InInfo;
            mActive = true;
            mWord = StringTable.GetString31();
        }

        public FilterDescriptor Descriptor
        {
            get { return fInfo; }
        }

        public Boolean IsEnabled
        {
            get { return mActive; }
            set { mActive = value; }
        }

        public String Name
        {
            get { return mWord; }
            set { mWord = value; }
        }
    }
}
