/*
 * Event data that carries a name and an integer count, both settable after construction; by
 * default they are null and zero.
 */
using System;

namespace App.Controls
{
    public class NamedCountEventArgs : EventArgs
    {
        public string GetName()
        {
            return this.name;
        }

        public void SetName(string value)
        {
            this.name = value;
        }

        public int GetCount()
        {
            return this.count;
        }

        public void SetCount(int value)
        {
            this.count = value;
        }

        private string name;

        private int count;
    }
}
