/*
 * Builds a controls window whose group stacks a three-button alignment selector, a separator and a
 * ProfileListControl. The window is handed out through an implicit conversion to
 * ControlsWindowForm. Three list events are re-raised with this window as sender: the
 * ObjectEventArgs overload of ContentChanged through the public ItemSelected field,
 * ItemActionRequested as the action-requested event, and the plain ContentChanged as the
 * content-changed event. Picking an alignment button first writes the chosen SelectionMode to each
 * entry of the list's profile source and refreshes the rows, then raises the alignment event.
 * Control names come from Qualify with the constructor's prefix.
 */
using System;
using System.Drawing;
using TFlex;
using TFlex.Dialogs;

namespace BeamOnPathFavorites
{
    using WELBETOR.RalreRio.Plugins.Beams;
    using Resources2 = PathResources;
    using ApplicationSession = an.ApplicationSession;

    public class SelectionWindow
    {
        #region Поля

        /// <summary>
        /// Контейнер
        /// </summary>
        private ControlsWindowForm mWindow;

        /// <summary>
        /// Визуальной элемент
        /// </summary>
        private GroupControl mGroup;

        /// <summary>
        /// Элемент управления условиями отображения список
        /// </summary>
        private SelectControl mAlignmentSelect;

        /// <summary>
        /// Контейнер для списка пар параметр + модификация расчета
        /// </summary>
        private ProfileListControl mProfileList;

        /// <summary>
        /// Выбор элемента списка
        /// </summary>
        public EventHandler<ObjectEventArgs> ItemSelected;

        /// <summary>
        /// Префикс и суффикс
        /// </summary>
        private string mPrefix;

        /// <summary>
        /// Запрос действия над элементом списка
        /// </summary>
        private EventHandler<ObjectEventArgs> mItemActionRequested;

        /// <summary>
        /// Изменение содержимого списка
        /// </summary>
        private EventHandler mContentChanged;

        /// <summary>
        /// Событие для отслеживания условия отображения
        /// </summary>
        private EventHandler<SelectionMode> mAlignmentChanged;

        #endregion

        #region Свойства
        private string GetPrefix()
        {
            return this.mPrefix;
        }
        private void SetPrefix(string aPrefix)
        {
            this.mPrefix = aPrefix;
        }
        #endregion


        #region События

        /// <summary>
        /// Запрос действия над элементом списка
        /// </summary>
        public void AddItemChanged(EventHandler<ObjectEventArgs> aHandler)
        {
            // The overloads are told apart by delegate type. EventHandler<ObjectEventArgs> joins
            // the action-requested event, plain EventHandler joins content changes, and
            // EventHandler<SelectionMode> joins the alignment event. ItemSelected is a public
            // field and is subscribed directly instead.
            this.mItemActionRequested += aHandler;
        }
        /// <summary>
        /// Запрос действия над элементом списка
        /// </summary>
        public void RemoveItemChanged(EventHandler<ObjectEventArgs> aHandler)
        {
            this.mItemActionRequested -= aHandler;
        }

        /// <summary>
        /// Изменение содержимого списка
        /// </summary>
        public void AddItemChanged(EventHandler aHandler)
        {
            this.mContentChanged += aHandler;
        }
        /// <summary>
        /// Изменение содержимого списка
        /// </summary>
        public void RemoveItemChanged(EventHandler aHandler)
        {
            this.mContentChanged -= aHandler;
        }

        /// <summary>
        /// Событие для отслеживания условия отображения
        /// </summary>
        public void AddItemChanged(EventHandler<SelectionMode> aHandler)
        {
            this.mAlignmentChanged += aHandler;
        }
        /// <summary>
        /// Событие для отслеживания условия отображения
        /// </summary>
        public void RemoveItemChanged(EventHandler<SelectionMode> aHandler)
        {
            this.mAlignmentChanged -= aHandler;
        }

        #endregion


        #region Методы

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="aPrefixSuffXName">Префикс-суффикс</param>
        public SelectionWindow(string aPrefixSuffXName)
        {
            // Stored first, because every Qualify call below reads the prefix.
            this.SetPrefix(aPrefixSuffXName);
            // создаем окно управления параметрами пути на пути
            this.mWindow = new ControlsWindowForm(this.Qualify(ApplicationSession.aC()));
            this.mGroup = new GroupControl(this.Qualify(ApplicationSession.ac()));
            // The selector is added to the group before the separator and the list, so it is the
            // group's first child.
            this.AddAlignmentSelect(this.mGroup);
            this.mGroup.Children.Add(new SeparatorControl(this.Qualify(ApplicationSession.aD())));

            // строим контейнер для параметров пути на пути
            this.mProfileList = new ProfileListControl(this.Qualify(ApplicationSession.ad()));
            // ItemSelected is fed by the list's AddContentChanged overload that takes
            // EventHandler<ObjectEventArgs>. This is separate from the plain EventHandler overload
            // subscribed two lines below, which feeds mContentChanged.
            this.mProfileList.AddContentChanged(new EventHandler<ObjectEventArgs>(this.OnListItemSelected));
            this.mProfileList.AddItemActionRequested(new EventHandler<ObjectEventArgs>(this.OnListItemActionRequested));
            this.mProfileList.AddContentChanged(new EventHandler(this.OnListContentChanged));
            this.mWindow.Caption = Resources2.mn();

            this.mGroup.Children.Add(this.mProfileList);
            // The group is the window's only control added here; the list inside it is what
            // SetFilter and Refresh act on.
            this.mWindow.Controls.Add(this.mGroup);
        }
        /// <summary>
        /// Событие изменения содержимого списка
        /// </summary>
        private void OnListContentChanged(object aSender, EventArgs aEventArgs)
        {
            if (this.mContentChanged != null)
            {
                // Forwards the list's EventArgs unchanged, with this window replacing the list as
                // sender.
                this.mContentChanged(this, aEventArgs);
            }
        }
        /// <summary>
        /// Запрос действия над элементом списка
        /// </summary>
        private void OnListItemActionRequested(object aSender, ObjectEventArgs aSELECTED)
        {
            if (this.mItemActionRequested != null)
            {
                // The ObjectEventArgs from the list are passed through untouched.
                this.mItemActionRequested(this, aSELECTED);
            }
        }
        /// <summary>
        /// Выбор элемента списка
        /// </summary>
        private void OnListItemSelected(object aSender, ObjectEventArgs aSELECTED)
        {
            if (this.ItemSelected != null)
            {
                this.ItemSelected(this, aSELECTED);
            }
        }

        /// <summary>
        /// Добавление списка для отслеживания положения 
        /// </summary>
        private void AddAlignmentSelect(BaseControl aBaseControl)
        {
            // The three items are added in a fixed order, and OnAlignmentItemChanged maps by index
            // alone. Reordering these Add calls therefore changes which mode each button applies.
            this.mAlignmentSelect = new SelectControl(this.Qualify(ApplicationSession.aE()), SelectControlMode.ListBox);
            // Each item uses the same resource string for both text arguments and an icon built
            // through System.Drawing.Icon at 32 by 32.
            SelectControlItem lSelectOnNY = new SelectControlItem(this.Qualify(ApplicationSession.ae()), Resources2.mR(), Resources2.mR(), new TFlex.Dialogs.Icon(new System.Drawing.Icon(IconResources.aO(), 32, 32)));
            SelectControlItem lSelectOnNZ = new SelectControlItem(this.Qualify(ApplicationSession.aF()), Resources2.mQ(), Resources2.mQ(), new TFlex.Dialogs.Icon(new System.Drawing.Icon(IconResources.By(), 32, 32)));
            SelectControlItem lSelectOnXZ = new SelectControlItem(this.Qualify(ApplicationSession.af()), Resources2.mq(), Resources2.mq(), new TFlex.Dialogs.Icon(new System.Drawing.Icon(IconResources.Bx(), 32, 32)));

            this.mAlignmentSelect.Items.Add(lSelectOnNY);
            this.mAlignmentSelect.Items.Add(lSelectOnNZ);
            this.mAlignmentSelect.Items.Add(lSelectOnXZ);

            // Every presentation except the toolbar is disallowed and the mode switch link is
            // hidden, so the selector offers no way to change how it is shown.
            this.mAlignmentSelect.AllowComboBoxMode = false;
            this.mAlignmentSelect.AllowListBoxMode = false;
            this.mAlignmentSelect.AllowRadioButtonMode = false;
            this.mAlignmentSelect.AllowWrapToolBarMode = false;
            this.mAlignmentSelect.AllowToolBarMode = true;
            this.mAlignmentSelect.ShowModeSwitchLink = false;
            this.mAlignmentSelect.HorizontalAlignment = HorizontalAlignment.Right;
            this.mAlignmentSelect.SelectedItemChanged += new EventHandler<SelectControlItemChangedEventArgs>(this.OnAlignmentItemChanged);
            aBaseControl.Children.Add(this.mAlignmentSelect);
        }
        /// <summary>
        ///  выбор варианта отслеживания
        /// </summary>
        private void OnAlignmentItemChanged(object aSender, SelectControlItemChangedEventArgs aSelectControlItemChangeEventArgs)
        {
            // Index 0 gives bXALigning, 1 gives bZALigning and 2 gives bYALigning. Any other index
            // falls through with no update and no event.
            if (aSelectControlItemChangeEventArgs.SelectedIndex == 0)
            {
                // The mode is applied to the list before subscribers hear of it, so handlers of
                // the alignment event see rows that are already refreshed.
                this.ApplyAlignment(SelectionMode.bXALigning);
                this.RaiseAlignmentChanged(SelectionMode.bXALigning);
                return;
            }
            else if (aSelectControlItemChangeEventArgs.SelectedIndex == 1)
            {
                this.ApplyAlignment(SelectionMode.bZALigning);
                this.RaiseAlignmentChanged(SelectionMode.bZALigning);
                return;
            }
            else if (aSelectControlItemChangeEventArgs.SelectedIndex == 2)
            {
                this.ApplyAlignment(SelectionMode.bYALigning);
                this.RaiseAlignmentChanged(SelectionMode.bYALigning);
                return;
            }

        }
        /// <summary>
        /// Обеспечение проверок условий отображения
        /// </summary>
        private void ApplyAlignment(SelectionMode aALIGNING)
        {
            // Without a list there is nothing to update, and no refresh is attempted.
            if (this.mProfileList == null)
            {
                return;
            }
            // The loop runs only when a source exists and its A() collection is non-empty.
            // RefreshRows is still called whenever the list exists, even with no entries.
            if (this.mProfileList.GetProfileSource() != null && this.mProfileList.GetProfileSource().A() != null && this.mProfileList.GetProfileSource().A().Count > 0)
            {
                for (int i = 0; i < this.mProfileList.GetProfileSource().A().Count; i++)
                {
                    // Each entry makes one SetMode call, with its own A() value and the same
                    // aALIGNING; three entries mean three calls.
                    this.mProfileList.GetProfileSource().SetMode(this.mProfileList.GetProfileSource().A()[i].A(), aALIGNING);
                }
            }
            this.mProfileList.RefreshRows();
        }
        /// <summary>
        /// Событие для проверок условий отображения
        /// </summary>
        private void RaiseAlignmentChanged(SelectionMode aALIGNING)
        {
            if (mAlignmentChanged != null)
            {
                // The chosen SelectionMode itself is the event argument, with this window as
                // sender.
                mAlignmentChanged(this, aALIGNING);
            }
        }

        /// <summary>
        /// Обновление всех элементов OnPath
        /// </summary>
        public void SetFilter(ObjectFilter aPropertiesDtoPathOnPath)
        {
           // Hands the filter straight to the list; this window keeps no copy of it.
           this.mProfileList.UpdateProfileSource(aPropertiesDtoPathOnPath);
        }

        /// <summary>
        /// преобразование контейнера
        /// </summary>
        public static implicit operator ControlsWindowForm(SelectionWindow aRef)
        {
            // Returns the same form instance on every conversion; converting a null reference
            // throws NullReferenceException.
            return aRef.mWindow;
        }

        /// <summary>
        /// Полное имя элемента управления с префиксом
        /// </summary>
        public string Qualify(string aName)
        {
            // Uses the same scheme as the panel: prefix, then the ApplicationSession.ab() string,
            // then aName. Being public, it lets names built elsewhere with the same prefix match
            // those created here.
            return this.GetPrefix() + ApplicationSession.ab() + aName;
        }

        /// <summary>
        /// Очистить список
        /// </summary>
        public void Refresh()
        {
            // Only the list rows are cleared; the alignment selector and its chosen item are left
            // unchanged.
            this.mProfileList.ClearRows();
        }
        #endregion
    }
}
