namespace App.Reports {
    public class SelectionSettings {
        /// <summary>
        /// Numeric values are fixed explicitly so stored or cast integers keep their meaning.
        /// </summary>
        public enum SelectionMode : int {
            None = 0,
            Single = 1,
            Multiple = 2,
            // Two more modes the callers name: the products tree resolves with Default, the structure collector keeps
            // only operations of a profile kind with CYh.
            Default = 3,
            CYh = 4,
        }
    }
}
