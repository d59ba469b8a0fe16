namespace App.Reports {
    public class SelectionSettings {
        /// <summary>
        /// Numeric values are fixed explicitly so stored or cast integers keep their meaning.
        /// </summary>
        public enum SelectionMode : int {
            None = 0,
            Single = 1,
            Multiple = 2,
        }
    }
}
