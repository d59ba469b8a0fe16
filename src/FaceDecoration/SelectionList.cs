/*
 * Adds a switch mode to the parameter model; its GetItems hides the base item list and returns
 * that mode.
 */
using TFlex.Model;

namespace FaceDecoration
{
    class SelectionList : ParameterModel
    {
        private SwitchState mode;

        public new SwitchState GetItems()
        {
            return this.mode;
        }
        public void SelectedMode(SwitchState value)
        {
            this.mode = value;
        }
    }
}
