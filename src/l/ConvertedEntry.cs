namespace l
{
    /// <summary>
    /// A placement's result as FragmentConverter keeps it until its end:
    /// the model it made (an ObjectWrapper of the fragment); closing lets the model go (the
    /// fragment stays in the document: there is nothing to save).
    /// </summary>
    internal class ConvertedEntry
    {
        private object model;

        public ConvertedEntry(object model)
        {
            this.model = model;
        }

        public object GetModel() => model;

        public void Close(bool save)
        {
            model = null;
        }
    }
}
