/*
 * A single-object selector: its selected value is the model object of the first entry in the
 * select control's list, or null when the list is empty.
 */
using System.Linq;
using TFlex.Dialogs;
using TFlex.Model;
using Icon = System.Drawing.Icon;

namespace App.Commands
{
    public class ModelObjectSelector : ObjectSelectorBase<ModelObject>
    {
        public ModelObjectSelector(string label = "", Icon icon = default,
            bool allowDelete = true, double captionWidth = 0)
            : base(label, icon, allowDelete, ObjectSelectControlMode.Regular, captionWidth)
        {
        }

        public override ModelObject GetSelected() => selectControl.Objects
            .FirstOrDefault()
            ?.ModelObject;
    }
}
