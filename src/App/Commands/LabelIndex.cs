/*
 * Holds either a label or an index, given to TextBoxControl. Each constructor sets only one,
 * leaving the other at its default (null or 0), and both stay settable afterwards.
 */
namespace App.Commands
{
    public class LabelIndex
    {
        private string label;
        private int index;

        public string GetLabel()
        {
            return this.label;
        }

        public void SetLabel(string label)
        {
            this.label = label;
        }

        public int GetIndex()
        {
            return this.index;
        }

        public void SetIndex(int index)
        {
            this.index = index;
        }

        public LabelIndex(string label)
        {
            this.SetLabel(label);
        }

        public LabelIndex(int index)
        {
            this.SetIndex(index);
        }
    }
}
