/*
 * Provides a one-cell panel that shows either a combo box of strings or a free text entry,
 * switched by SetUseTextEntry. Adding or replacing items rebuilds the whole list. The current item
 * texts are collected, the new ones appended, and the list optionally sorted by the comparer. The
 * select is then cleared and refilled, and each item gets a hint and optional icon from the
 * item-info provider. A committed text entry raises textEntered with its text and then clears
 * itself. A combo selection change raises selectionChanged.
 */
namespace Dimensioning
{
    using System;
    using TFlex.Dialogs;
    using System.Collections.Generic;
    using App.Controls;
    using ResourceStrings = Localization2.ResourceStrings;
    using Localization2;

    #region Класс панели выбора строки из списка
    public class StringChoicePanel : App.Dialogs.GridPanelBase
    {
        #region Поля
        /// <summary>
        /// False by default, so a new panel shows the combo box; SetUseTextEntry switches mode and
        /// re-places the cell's control.
        /// </summary>
        private bool useTextEntry;
        private SelectControl select;
        private CompoundStringControl textEntry;

        #region func
        /// <summary>
        /// Optional ordering for rebuilt item lists and optional source of hint text and icon per
        /// item text; when either is null, sorting or decoration is skipped.
        /// </summary>
        private Func<string, string, int> comparer;
        private Func<string, LabelledIcon> itemInfoProvider;
        #endregion
        #region event
        private EventHandler<string> textEntered;
        private EventHandler selectionChanged;
        #endregion
        #endregion
        #region Свойства

        private Func<string, string, int> GetComparer() { return comparer; }
        public void SetComparer(Func<string, string, int> v) { comparer = v; }
        private Func<string, LabelledIcon> GetItemInfoProvider() { return itemInfoProvider; }
        /// <summary>
        /// This overload is picked by its Func&lt;string, LabelledIcon&gt; argument type and stores
        /// the item-info provider consulted whenever items are rebuilt.
        /// </summary>
        public void SetComparer(Func<string, LabelledIcon> v) { itemInfoProvider = v; }

        public bool GetUseTextEntry() { return useTextEntry; }
        public void SetUseTextEntry(bool v)
        {
            useTextEntry = v;
            UpdateMode();
        }
        public string[] GetItems()
        {
            var Items = new List<string>();
            foreach (var Item in select.Items)
            {
                Items.Add(Item.Text);
            }
            return Items.ToArray();
        }
        /// <summary>
        /// Returns the selected combo item's text. It returns the ResourceStrings.CachedText004()
        /// value instead when the panel is in text-entry mode, nothing is selected (index -1) or
        /// the item is null. It never reads the text entry; GetText does that.
        /// </summary>
        public string GetSelectedText()
        {
            string strNmb = ResourceStrings.CachedText004();
            if (!useTextEntry)
            {
                int SlctIndx = select.SelectedIndex;
                if (SlctIndx >= 0)
                {
                    SelectControlItem SlctdItm = select.Items[SlctIndx];
                    if (SlctdItm != null)
                        strNmb = SlctdItm.Text;
                }
            }

            return strNmb;
        }
        public string GetText()
        {
            return textEntry.Text;
        }
        /// <summary>
        /// Hides the base naming helper with a setter for the text entry's content; code in this
        /// class reaches the naming helper through base.QualifyName.
        /// </summary>
        public new void QualifyName(string v)
        {
            textEntry.Text = v;
        }
        bool showIcons = true;
        public bool GetShowIcons()
        {
            return showIcons;
        }
        /// <summary>
        /// Rebuilding with an empty array keeps the items but recreates each one, so icons are set
        /// or left off according to the new flag. The list is also re-sorted when a comparer is
        /// set.
        /// </summary>
        public void SetShowIcons(bool v)
        {
            showIcons = v;
            string[] v0 = new List<string>().ToArray();
            ReplaceItems(v0);
        }
        #endregion

        #region События
        /// <summary>
        /// This EventHandler&lt;string&gt; overload subscribes to textEntered, raised with the
        /// entered string when the text entry commits. It uses the same compare-exchange retry loop
        /// as ParameterDialog3.
        /// </summary>
        public void AddSelectionChanged(EventHandler<string> value)
        {
            EventHandler<string> handler = textEntered;
            EventHandler<string> handler2;
            do
            {
                handler2 = handler;
                EventHandler<string> handler_5 = (EventHandler<string>)System.Delegate.Combine(handler2, value);
                handler = System.Threading.Interlocked.CompareExchange<EventHandler<string>>(ref textEntered, handler_5, handler2);
            } while (handler != handler2);
        }

        public void RemoveSelectionChanged(EventHandler<string> value)
        {
            EventHandler<string> handler = textEntered;
            EventHandler<string> handler2;
            do
            {
                handler2 = handler;
                EventHandler<string> handler_5 = (EventHandler<string>)System.Delegate.Remove(handler2, value);
                handler = System.Threading.Interlocked.CompareExchange<EventHandler<string>>(ref textEntered, handler_5, handler2);
            } while (handler != handler2);
        }
        /// <summary>
        /// The plain EventHandler overload subscribes to selectionChanged, raised when the combo's
        /// selected item changes.
        /// </summary>
        public void AddSelectionChanged(EventHandler value)
        {
            EventHandler handler = selectionChanged;
            EventHandler handler2;
            do
            {
                handler2 = handler;
                EventHandler handler_5 = (EventHandler)System.Delegate.Combine(handler2, value);
                handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref selectionChanged, handler_5, handler2);
            } while (handler != handler2);
        }

        public void RemoveSelectionChanged(EventHandler value)
        {
            EventHandler handler = selectionChanged;
            EventHandler handler2;
            do
            {
                handler2 = handler;
                EventHandler handler_5 = (EventHandler)System.Delegate.Remove(handler2, value);
                handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref selectionChanged, handler_5, handler2);
            } while (handler != handler2);
        }
        #endregion

        #region Конструкторы и деструкторы
        /// <summary>
        /// Builds a one-cell grid whose cell holds either the combo box or the text entry; the
        /// combo is limited to combo-box mode with its mode-switch link hidden. UpdateMode runs
        /// before the handlers are attached and places the combo, since useTextEntry starts false.
        /// </summary>
        public StringChoicePanel(string name) : base(name, 1, 1)
        {
            select = new SelectControl(base.QualifyName(ResourceStrings.SelectKey()), SelectControlMode.ComboBox);
            textEntry = new CompoundStringControl(base.QualifyName(ResourceStrings.TextEntryKey()));
            select.ShowModeSwitchLink = false;

            select.AllowComboBoxMode = true;
            select.AllowListBoxMode = false;
            select.AllowRadioButtonMode = false;
            select.AllowToolBarMode = false;




            UpdateMode();

            select.SelectedItemChanged += Select_SelectedItemChanged;
            textEntry.ChangesApplied += TextEntry_ChangesApplied;
        }
        #endregion

        #region Методы
        /// <summary>
        /// Raises textEntered with the committed text, then resets the entry to the CachedText004
        /// value. The reset has to follow the raise, or subscribers would receive the reset text.
        /// </summary>
        private void TextEntry_ChangesApplied(object sender, BaseEventArgs e)
        {
            if (textEntered != null)
            {
                textEntered(this, textEntry.Text);
            }
            textEntry.Text = ResourceStrings.CachedText004();
        }
        private void Select_SelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (selectionChanged != null)
                selectionChanged(this, EventArgs.Empty);
        }
        /// <summary>
        /// Only one of the two controls is visible and placed in cell (0,0). Switching to text
        /// entry copies the current selection into the entry and selects all of it, so typing
        /// replaces it.
        /// </summary>
        private void UpdateMode()
        {
            if (useTextEntry == true)
            {
                int SlctIndx = select.SelectedIndex;
                if (SlctIndx >= 0)
                {
                    SelectControlItem SlctdItm = select.Items[SlctIndx];
                    if (SlctdItm != null)
                        textEntry.Text = SlctdItm.Text;
                }
                textEntry.SelectAll();

                select.IsVisible = false;
                textEntry.IsVisible = true;

                GetGrid().SetControl(0, 0, textEntry);
            }
            else
            {
                select.IsVisible = true;
                textEntry.IsVisible = false;

                GetGrid().SetControl(0, 0, select);
            }
        }
        /// <summary>
        /// Merges v into the list. Existing texts are collected, v is appended, and the list is
        /// sorted when a comparer is set. The select is then cleared and every item recreated.
        /// Example: items b and v = {a, c} give b, a, c unsorted, or a, b, c with an ordinal
        /// comparer. Duplicates are kept.
        /// </summary>
        public void ReplaceItems(string[] v)
        {
            List<string> itmS = new List<string>();
            foreach (var itm in select.Items)
            {
                itmS.Add(itm.Text);
            }
            itmS.AddRange(v);
            if (GetComparer() != null)
                itmS.Sort(CompareForReplace);
            select.Items.Clear();
            itmS.ForEach(AddSelectItemForReplace);
        }
        /// <summary>
        /// Same rebuild as ReplaceItems for a single text, so adding to a list of n items recreates
        /// all n + 1.
        /// </summary>
        public void AddItem(string v)
        {
            List<string> itmS = new List<string>();
            foreach (var itm in select.Items)
            {
                itmS.Add(itm.Text);
            }
            itmS.Add(v);
            if (GetComparer() != null)
                itmS.Sort(CompareForAdd);
            select.Items.Clear();
            itmS.ForEach(AddSelectItemForAdd);
        }
        public void ClearItems()
        {
            select.Items.Clear();
        }
        /// <summary>
        /// Renames only the first item whose text matches exactly; with no match the list is left
        /// unchanged.
        /// </summary>
        public void RenameItem(string oldText, string newText)
        {
            for (int i = 0; i < select.Items.Count; i++)
            {
                if (select.Items[i].Text == oldText)
                {
                    select.Items[i].Text = newText;
                    break;
                }
            }
        }
        /// <summary>
        /// Selects the first exact match and returns true; with no match the selection stays as it
        /// was and false is returned.
        /// </summary>
        public bool SelectItem(string v, bool flag = false)
        {
            int SlctIndx = -1;
            for (int i = 0; i < select.Items.Count; i++)
            {
                if (select.Items[i].Text == v)
                {
                    SlctIndx = i;
                    break;
                }
            }
            if (SlctIndx >= 0)
            {
                select.SelectedIndex = SlctIndx;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Removes only the first exact match, so one of two duplicate texts remains.
        /// </summary>
        public void RemoveItem(string v)
        {
            for (int i = 0; i < select.Items.Count; i++)
            {
                if (select.Items[i].Text == v)
                {
                    select.Items.RemoveAt(i);
                    break;
                }
            }
        }
        /// <summary>
        /// Called only from the Sort in ReplaceItems, which runs just when a comparer is set, so
        /// GetComparer is non-null here.
        /// </summary>
        private int CompareForReplace(string first, string second)
        {
            return GetComparer().Invoke(first, second);
        }
        private void AddSelectItemForReplace(string v)
        {
            LabelledIcon hnt = null;
            if (GetItemInfoProvider() != null)
                hnt = GetItemInfoProvider().Invoke(v);
            // A fresh GUID per item gives every item a distinct control name, even for repeated
            // texts or repeated rebuilds.
            var itm = new SelectControlItem(base.QualifyName(Guid.NewGuid().ToString()), v);
            if (hnt != null)
            {
                // Hint text comes from the provider's caption whenever it returns a value; the
                // icon is set only while showIcons is on.
                itm.HintText = hnt.GetCaption();
                if (showIcons)
                    itm.Icon = hnt.GetIcon();
            }
            select.Items.Add(itm);
        }
        private int CompareForAdd(string first, string second)
        {
            return GetComparer().Invoke(first, second);
        }
        private void AddSelectItemForAdd(string v)
        {
            LabelledIcon hnt = null;
            if (GetItemInfoProvider() != null)
                hnt = GetItemInfoProvider().Invoke(v);
            var itm = new SelectControlItem(base.QualifyName(Guid.NewGuid().ToString()), v);
            if (hnt != null)
            {
                itm.HintText = hnt.GetCaption();
                if (showIcons)
                    itm.Icon = hnt.GetIcon();
            }
            select.Items.Add(itm);
        }
        #endregion
    }
    #endregion
}
