/*
 * Exposes the model of its embedded distribution panel to callers through the read-only Viewer
 * property.
 */
using App.Controls;
using Localization;

namespace App.Fragments
{
    public partial class HeaderPanel : BaseContainer
    {
        public HeaderPanel()
        {
            this.InitializeComponent();
        }

        public ElementData Viewer
        {
            get { return this.dirIndicator.Model; }
        }
    }
}
