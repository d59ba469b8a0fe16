/*
 * Event payload carrying one settings entry, fixed at construction and returned unchanged by
 * Message.
 */
using System;
using ListEntry = global::Stairs.Favorites.StairPlatformSettings;

namespace App.Bindings
{
    public class SelectAllEventArgs : EventArgs
    {
        private readonly ListEntry entry;

        public ListEntry Message()
        {
            return entry;
        }

        /// <summary>
        /// No null check, so a null entry comes back from Message as null.
        /// </summary>
        public SelectAllEventArgs(ListEntry entry)
        {
            this.entry = entry;
        }
    }
}
