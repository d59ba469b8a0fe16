namespace App.Fragments
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Ids stay null until Reset or a setter supplies a list. GetIds returns the stored list itself
    /// and the constructor keeps the list it is given, so the caller and this range share one list.
    /// </summary>
    public class BendRange
    {
        [XmlIgnore]
        private bool enabled = true;
        private List<int> ids = null;

        public bool GetEnabled()
        {
            return this.enabled;
        }

        public void SetEnabled(bool value)
        {
            this.enabled = value;
        }

        public List<int> GetIds()
        {
            return this.ids;
        }

        public void SetIds(List<int> value)
        {
            this.ids = value;
        }

        public BendRange()
        {
        }

        /// <summary>Whether the range is the whole path (its flag, set by default and by Reset), not the fragments listed.</summary>
        public bool IsComplete() => enabled;

        /// <summary>Whether the range names no fragment (no list, or an empty one).</summary>
        public bool IsEmpty() => ids == null || ids.Count == 0;

        /// <summary>The fragment numbers in the range (the railing code's name of GetIds).</summary>
        public List<int> GetIndices() => GetIds();

        public BendRange(bool doDefault, List<int> array)
        {
            this.enabled = doDefault;
            this.ids = array;
        }

        /// <summary>
        /// Clears the list in place, so every holder of that list sees it emptied; a new list is
        /// made only when ids is null.
        /// </summary>
        public void Reset()
        {
            this.enabled = true;
            if (this.ids != null)
            {
                this.ids.Clear();
            }
            else
            {
                this.ids = new List<int>();
            }
        }
    }
}
