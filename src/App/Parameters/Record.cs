namespace App.Parameters
{
    /// <summary>
    /// Base of a stored set of settings: it carries the mark that the set differs from what it was built from.
    /// </summary>
    public abstract class Record
    {
        private bool dirty;

        public void SetDirty(bool value)
        {
            this.dirty = value;
        }
    }
}
