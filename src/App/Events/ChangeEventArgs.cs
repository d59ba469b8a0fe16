/*
 * Carries one ChangeData value to change handlers, fixed at construction and read back through
 * GetPayload.
 */
using System;

namespace App.Events
{
    public class ChangeEventArgs : EventArgs
    {
        private readonly ChangeData payload;

        public ChangeEventArgs(ChangeData data)
        {
            payload = data;
        }

        public ChangeData GetPayload()
        {
            return payload;
        }
    }
}
