namespace k
{
    /// <summary>The tag of a grating preset's field: GetName() the name the preview highlights and is given the value under, GetPropertyName() the name of the preset's property it edits.</summary>
    public class ItemData
    {
        private readonly string name;
        private readonly string propertyName;

        public ItemData(string name, string propertyName)
        {
            this.name = name;
            this.propertyName = propertyName;
        }

        public string GetName() => name;

        public string GetPropertyName() => propertyName;
    }
}
