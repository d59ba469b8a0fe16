/*
 * Declares a registry of selection filters, given an object type and title. It subscribes to a
 * selection command and handles its filter-button clicks and select events; SelectionFilter here
 * means the App.Selection type.
 */
using App.Selection;
using TFlex.Command;
using TFlex.Model;
using SelectionFilter = App.Selection.SelectionFilter;

namespace App.Commands {
    public interface IObjectRegistry {
        SelectionFilter[] GetItems();
        void Register(SelectionFilter p0);
        void SetObjectType(ObjectType p0);
        void SetTitle(string p0);
        void Subscribe(SelectionCommand p0);
        void HandleFilterClick(SelectionFilterButtonClickEventArgs p0, SelectionCommand p1);
        bool HandleSelect(SelectEventArgs p0);
    }
}
