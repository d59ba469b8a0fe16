/*
 * Holds the shared state of a connection panel as pairs of getter and setter methods over private
 * fields, for derived view models to extend. Only the Title, Caption and State setters raise
 * events, and only when the value actually changes. The Caption setter calls the virtual Refresh
 * before raising CaptionChanged, so a derived Refresh that rebuilds Title from Caption raises
 * TitleChanged first. The label dictionaries stay null until a derived class fills them through
 * the protected setters. GetGuid reads through the first entry of the records list.
 */
using App.Strings;
using g;
using RodConnections;
using System;
using System.Collections.Generic;
using System.Linq;
using AlignMode = Kernel.AlignMode;

namespace ParameterDialogs
{
    /// <summary>
    /// Класс с параметрами соединения
    /// </summary>
    public abstract class RodViewModelBase
    {
        protected const double Tolerance = 1e-05;

        /// <summary>
        /// Getter and setter are overloads told apart only by the parameter; neither checks range
        /// nor raises an event, and width starts at 0.
        /// </summary>
        public double Width()
        {
            return this.width;
        }

        private double width;

        public void Width(double m)
        {
            this.width = m;
        }

        public double Angle()
        {
            return this.angle;
        }

        /// <summary>
        /// The angle starts at 90 until a value is set.
        /// </summary>
        private double angle = 90;


        public void Angle(double m)
        {
            this.angle = m;
        }

        /// <summary>
        /// Starts at 0 and, like width, is written without any check or notification.
        /// </summary>
        private double height;

        public double Height()
        {
            return this.height;
        }

        public void Height(double m)
        {
            this.height = m;
        }

        public event EventHandler<string> CaptionChanged;

        public event EventHandler<string> TitleChanged;

        /// <summary>
        /// Raised only from the State(UnitSystem) setter, and then only when the new unit system
        /// differs from the stored one.
        /// </summary>
        public event EventHandler<UnitSystem> StateChanged;

        // The subscriptions under the names other panels call them by (their captions' and titles'
        // texts, the unit system).
        public void AddCaptionChanged(EventHandler<string> handler) => CaptionChanged += handler;

        public void AddTitleChanged(EventHandler<string> handler) => TitleChanged += handler;

        /// <summary>
        /// This overload attaches to StateChanged, not CaptionChanged; the compiler picks an
        /// overload from the handler's type, so a string handler goes to CaptionChanged and a
        /// UnitSystem handler goes here.
        /// </summary>
        public void AddCaptionChanged(EventHandler<UnitSystem> handler) => StateChanged += handler;

        /// <summary>
        /// Свойство с полной записью размеров профиля
        /// </summary>
        public virtual string Title()
        {
            return this.title;
        }

        /// <summary>
        /// Title and label both start with the same string table text, so they are equal until one
        /// of them is set.
        /// </summary>
        private string title = StringTable.GetString86();

        /// <summary>
        /// Свойство с полной записью размеров профиля
        /// </summary>
        public virtual void Title(string m)
        {
            // String inequality compares by value, so setting text equal to the current title
            // raises nothing; a null value is compared without throwing.
            if (this.title != m)
            {
                this.title = m;
                this.TitleChanged?.Invoke(this, m);
            }
        }

        /// <summary>
        /// Короткая запись параметров соединения
        /// </summary>
        public virtual string Caption()
        {
            return this.caption;
        }

        private string caption = StringTable.GetString87();

        /// <summary>
        /// Короткая запись параметров соединения
        /// </summary>
        public virtual void Caption(string m)
        {
            if (this.caption != m)
            {
                this.caption = m;
                // Refresh runs before CaptionChanged so that a derived Refresh reading Caption
                // already sees the new text, and any title change it makes is announced before the
                // caption change.
                this.Refresh();
                this.CaptionChanged?.Invoke(this, m);
            }
        }

        /// <summary>
        /// True only for the metric system; the default state is Imperial, so this starts false.
        /// </summary>
        public bool IsDefaultState()
        {
            return this.State() == UnitSystem.Metric;
        }

        public UnitSystem State()
        {
            return this.state;
        }

        private UnitSystem state = UnitSystem.Imperial;

        public void State(UnitSystem m)
        {
            // Enum comparison: setting Imperial while already Imperial leaves the state unchanged
            // and raises no StateChanged.
            if (this.state != m)
            {
                this.state = m;
                this.StateChanged?.Invoke(this, m);
            }
        }

        public Dictionary<string, string> Aliases()
        {
            return this.aliases;
        }

        /// <summary>
        /// Null until a derived class calls the protected setter, so callers of the public getter
        /// must allow for null; once set, changes made through the returned dictionary are visible
        /// to every holder of it.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> aliases;

        /// <summary>
        /// The dictionary is kept by reference, not copied.
        /// </summary>
        protected void Aliases(System.Collections.Generic.Dictionary<string, string> m)
        {
            this.aliases = m;
        }

        public Dictionary<string, string> Keywords()
        {
            return this.keywords;
        }

        private System.Collections.Generic.Dictionary<string, string> keywords;

        protected void Keywords(System.Collections.Generic.Dictionary<string, string> m)
        {
            this.keywords = m;
        }

        public Dictionary<string, string> Synonyms()
        {
            return this.synonyms;
        }

        private System.Collections.Generic.Dictionary<string, string> synonyms;

        protected void Synonyms(System.Collections.Generic.Dictionary<string, string> m)
        {
            this.synonyms = m;
        }

        /// <summary>
        /// Метод для вызова события обновления записи соединителя
        /// </summary>
        public virtual void Refresh()
        {
        }

        public Stage Layout()
        {
            return this.layout;
        }

        private Stage layout;

        public void Layout(Stage m)
        {
            this.layout = m;
        }

        /// <summary>
        /// Plain public field with no change event.
        /// </summary>
        public bool IsDirty;


        public CommandAction Info()
        {
            return this.info;
        }

        private CommandAction info;

        public void Info(CommandAction m)
        {
            this.info = m;
        }




        /// <summary>
        /// IsEnabled, IsExpanded and IsSelectable start true and IsFrozen starts false; all four
        /// are virtual and raise no event when set.
        /// </summary>
        public virtual bool IsEnabled()
        {
            return this.isEnabled;
        }

        private bool isEnabled = true;

        public virtual void IsEnabled(bool m)
        {
            this.isEnabled = m;
        }

        public virtual bool IsExpanded()
        {
            return this.isExpanded;
        }

        private bool isExpanded = true;

        public virtual void IsExpanded(bool m)
        {
            this.isExpanded = m;
        }

        public virtual bool IsSelectable()
        {
            return this.isSelectable;
        }

        private bool isSelectable = true;

        public virtual void IsSelectable(bool m)
        {
            this.isSelectable = m;
        }

        public virtual bool IsFrozen()
        {
            return this.isFrozen;
        }

        private bool isFrozen = false;

        public virtual void IsFrozen(bool m)
        {
            this.isFrozen = m;
        }

        public virtual AlignMode Category()
        {
            return this.category;
        }

        protected AlignMode DefaultCategory;

        /// <summary>
        /// Category() returns only this field, which starts at the enum's default value;
        /// DefaultCategory is a separate field and is not read by the getter or the setter.
        /// </summary>
        private AlignMode category;

        public virtual void Category(AlignMode m)
        {
            this.category = m;
        }


        public List<RodConnectionGroupedRecord> Records()
        {
            return this.records;
        }

        /// <summary>
        /// Starts as an empty list rather than null, and only this class can replace it; callers
        /// can still add to or remove from the list they get back.
        /// </summary>
        private System.Collections.Generic.List<RodConnectionGroupedRecord> records = new System.Collections.Generic.List<RodConnectionGroupedRecord>();

        private void Records(List<RodConnectionGroupedRecord> m)
        {
            this.records = m;
        }

        /// <summary>
        /// Same rules as records: never null from the start, replaceable only inside this class,
        /// and open to changes through the returned reference.
        /// </summary>
        private System.Collections.Generic.List<RodConnectionGroupedRecord> selectedRecords = new System.Collections.Generic.List<RodConnectionGroupedRecord>();

        /// <summary>
        /// Свойство со списком выбранных конструкций
        /// </summary>
        public List<RodConnectionGroupedRecord> SelectedRecords()
        {
            return this.selectedRecords;
        }

        /// <summary>
        /// Свойство со списком выбранных конструкций
        /// </summary>
        private void SelectedRecords(List<RodConnectionGroupedRecord> m)
        {
            this.selectedRecords = m;
        }

        /// <summary>
        /// Свойство видимости выбранных конструкций
        /// </summary>
        public bool IsVisible()
        {
            return this.isVisible;
        }

        private bool isVisible = true;

        /// <summary>
        /// Свойство видимости выбранных конструкций
        /// </summary>
        public void IsVisible(bool m)
        {
            this.isVisible = m;
        }

        public bool IsLocked()
        {
            return this.isLocked;
        }

        private bool isLocked = false;

        public void IsLocked(bool m)
        {
            this.isLocked = m;
        }

        public string Label()
        {
            return this.label;
        }

        /// <summary>
        /// Starts with the same default text as the title; its setter stores any value, null
        /// included, without comparison or event.
        /// </summary>
        private string label = StringTable.GetString86();

        public void Label(string m)
        {
            this.label = m;
        }

        /// <summary>
        /// Returns Guid.Empty when there are no records or any link in the chain is missing.
        /// </summary>
        public virtual Guid GetGuid()
        {
            // Only the first record is consulted: if its chain breaks, later records are not
            // tried, and an empty list makes FirstOrDefault return null, which ends the chain at
            // once.
            var profile = this.Records()
                ?.FirstOrDefault()
                ?.Profil
                ?.r()
                ?.V();
            return profile?.Guid ?? Guid.Empty;
        }
    }
}
