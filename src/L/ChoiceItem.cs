namespace L
{
    /// <summary>
    /// One step element the preset panels offer (its callers show its name and
    /// put a "none" entry beside them): a stair catalogue element, by its designation.
    /// </summary>
    public class ChoiceItem
    {
        public string Name { get; set; }

        public j.ElementHandle Element { get; set; }
    }
}
