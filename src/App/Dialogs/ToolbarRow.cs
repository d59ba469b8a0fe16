/*
 * Builds a five-column grid in which each row holds a text label followed by four 24-pixel icon
 * buttons, and starts it with two rows. Column 0 takes the free width, while the button columns
 * size to their content. No click handlers are attached here. Callers place the grid through the
 * implicit conversion to BaseControl.
 */
using System;
using System.Drawing;
using TFlex.Dialogs;
using Localization;
using Localization2;
using Icon = TFlex.Dialogs.Icon;

namespace App.Dialogs
{
    public class ToolbarRow
    {
        private GridControl _form;
        private string _windowTitle;

        private Random _random;

        public ToolbarRow(string windowTitle)
        {
            _random = new Random();
            _windowTitle = windowTitle;

            // The grid starts with zero rows; AddRow grows RowCount one row at a time.
            _form = new GridControl(GetUniqueKey(ResourceStrings.acu()), 0, 5);
            _form.WidthRatios[0] = 1;
            _form.WidthRatios[1] = GridControl.AutoRatioValue;
            _form.WidthRatios[2] = GridControl.AutoRatioValue;
            _form.WidthRatios[3] = GridControl.AutoRatioValue;
            _form.WidthRatios[4] = GridControl.AutoRatioValue;

            AddRow();
            AddRow();
        }

        public void AddRow()
        {
            // One random number per row is shared by all five control keys, so a row's keys differ
            // from another row's keys only by this number.
            var random = _random.Next(99999);

            var staticInfo = new StaticTextControl(GetUniqueKey("Static_Text_Key_" + random), ResourceStrings2.LocalizedString0342());

            int width = 24;
            var addAssemblySelector = new ButtonControl(GetUniqueKey("Add_Assembly_Selector" + random));
            addAssemblySelector.Icon = new Icon(new System.Drawing.Icon(IconResources.Bx(), new Size(width, width)));
            var addbuttonSelector = new ButtonControl(GetUniqueKey("Add_inTable_Button_Selector" + random));
            addbuttonSelector.Icon = new Icon(new System.Drawing.Icon(IconResources.BY(), new Size(width, width)));
            var inAssemblySelector = new ButtonControl(GetUniqueKey("InAssembly_Selector" + random));
            inAssemblySelector.Icon = new Icon(new System.Drawing.Icon(IconResources.BX(), new Size(width, width)));
            var removePosControl = new ButtonControl(GetUniqueKey("Remove_Position_Button" + random));
            removePosControl.Icon = new Icon(new System.Drawing.Icon(IconResources.M(), new Size(width, width)));
            // The post-increment yields the old count as the new row's index. On the first call,
            // count is 0 and RowCount becomes 1.
            var count = _form.RowCount++;
            _form.SetControl(count, 0, staticInfo);
            // The columns run text, remove, add assembly, add in table and in assembly, matching
            // the WidthRatios set in the constructor.
            _form.SetControl(count, 1, removePosControl);
            _form.SetControl(count, 2, addAssemblySelector);
            _form.SetControl(count, 3, addbuttonSelector);
            _form.SetControl(count, 4, inAssemblySelector);
        }

        private string GetUniqueKey(string key)
        {
            return _windowTitle + "_" + key;
        }

        public static implicit operator BaseControl(ToolbarRow smw)
        {
            return smw._form;
        }
    }
}
