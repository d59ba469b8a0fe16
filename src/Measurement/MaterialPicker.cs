/*
 * Builds a two-column row with a fixed caption label on the left and, on the right, a nested grid
 * holding the current material name and a button that changes it. The constructor builds the
 * controls, so RootControl is ready to place in a dialog as soon as the object exists. Pressing
 * the button opens SelectMaterialsDialog. A confirmed choice writes the material's name into the
 * label and raises MaterialSelected with the same name. Caption and SetCaption read and write the
 * material name label, not the left-hand caption.
 */
using App.BeamSpacing;
using WELBETOR.RalreRio.Materials.Ui;
using Resources;
using System;
using TFlex.Dialogs;

namespace Measurement
{
    public class MaterialPicker
    {
        /// <summary>
        /// Assigned only inside BuildContent. If an override skips this assignment, Caption and a
        /// confirmed dialog choice throw NullReferenceException.
        /// </summary>
        protected StaticTextControl materialLabel;
        private readonly Bootstrap.IResolver context;
        private readonly BaseControl rootControl;

        public string Caption
        {
            get { return materialLabel.Text; }
            set { materialLabel.Text = value; }
        }

        public MaterialPicker(Bootstrap.IResolver context)
        {
            this.context = context;
            rootControl = InitializeComponents();
        }

        public BaseControl RootControl
        {
            get { return rootControl; }
        }

        public event EventHandler<MaterialSelectedEventArgs> MaterialSelected;

        /// <summary>
        /// Places the fixed caption in cell (0,0) and whatever BuildContent returns in cell (0,1)
        /// of a one-row, two-column grid.
        /// </summary>
        private BaseControl InitializeComponents()
        {
            var gridControl = new GridControl();
            gridControl.SetDimensions(1, 2);

            var label = new StaticTextControl { Text = UiResources.ResourceText090() };
            gridControl.SetControl(0, 0, label);

            var grid = BuildContent();
            gridControl.SetControl(0, 1, grid);

            return gridControl;
        }
        /// <summary>
        /// Runs from the base constructor through InitializeComponents, so an override executes
        /// before the derived class's constructor body and cannot rely on its own fields yet.
        /// </summary>
        protected virtual GridControl BuildContent()
        {
            var gridControl = new GridControl();
            gridControl.SetDimensions(1, 2);

            var tbxMaterialName = materialLabel = new StaticTextControl { Text = global::Resources.BeamPanels.StringTable.ResourceString000() };
            tbxMaterialName.HorizontalAlignment = HorizontalAlignment.Stretch;
            gridControl.SetControl(0, 0, materialLabel);

            var btnChangeMaterial = new ButtonControl { Text = UiResources.ResourceText089() };
            btnChangeMaterial.Clicked += this.BtnEditMaterialName_Click;
            gridControl.SetControl(0, 1, btnChangeMaterial);

            return gridControl;
        }
        private void BtnEditMaterialName_Click(object sender, BaseEventArgs e)
        {
            var dialog = new SelectMaterialsDialog(context);

            var dlgResult = dialog.ShowDialog();
            // ShowDialog returns a nullable bool, so null and false both leave the label unchanged
            // and raise no event.
            if (dlgResult.HasValue && dlgResult.Value)
            {
                materialLabel.Text = dialog.GetSelectedMaterial().Name;

                MaterialSelected?.Invoke(this, new MaterialSelectedEventArgs(dialog.GetSelectedMaterial().Name));
            }
        }

        public void SetCaption(string s)
        {
            Caption = s;
        }
    }
}
