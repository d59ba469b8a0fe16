/*
 * Hosts a WPF results table inside a one-cell dialog grid. The constructor builds the table model
 * from five text values and wraps its control for the grid, and SetValues later pushes three
 * updated values into that same table instance.
 */
namespace App.Modeling
{
    internal sealed class ResultedSizesView
    {
        #region Fields

        /// <summary>
        /// Настройщик.
        /// </summary>
        private readonly App.Options.ResultedSizesTable _table;

        /// <summary>
        /// Контрол 1.
        /// </summary>
        private readonly TFlex.Dialogs.GridControl _grid;

        #endregion

        #region Properties

        /// <summary>
        /// Контрол 1.
        /// </summary>
        public TFlex.Dialogs.GridControl GetGrid() =>
            _grid;

        #endregion

        #region Constructors

        public ResultedSizesView(string resultedWidth, string resultedRotationAngle, string resultedRotationAngleWidth,
            string resultedRotationCentY, string resultedRotationCentZ)
        {
            // The table model is kept in a field because SetValues must update this same instance
            // after construction.
            _table = new App.Options.ResultedSizesTable(resultedWidth, resultedRotationAngle, resultedRotationAngleWidth, resultedRotationCentY,
                resultedRotationCentZ);

            var control = new WELBETOR.RalreRio.Plugins.SpiralStairs.Controls.Wpf.ResultedSizes.ResultedSizesTableControl(_table);
            _grid = new TFlex.Dialogs.GridControl();
            GetGrid().SetDimensions(1, 1);
            // A fresh GUID string names the native wrapper, so each view instance gets a distinct
            // control name.
            GetGrid().SetControl(0, 0, new TFlex.Dialogs.NativeControl(System.Guid.NewGuid().ToString(),
                new TFlex.Dialogs.WPFWindow(control)));
        }

        #endregion

        #region Methods

        /// <summary>
        /// Устанавливает значения.
        /// </summary>
        public void SetValues(string width, string rotationAngle, string rotationCentY)
        {
            // Only three of the five constructor values are refreshed here; the other two keep
            // their initial text.
            _table.SetValues(width, rotationAngle, rotationCentY);
        }

        #endregion
    }
}
