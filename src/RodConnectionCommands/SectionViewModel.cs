/*
 * Keeps one view settings object for a section view and builds the title from its depth and two
 * other sizes. Width and side changes never edit the installed settings in place. Each one clones
 * the settings, changes one field and installs the clone through Profile, which moves the
 * PropertyChanged subscription and refreshes at once. Each settings change refreshes and raises
 * CaptionChanged. TitleChanged follows only when the change is a property change whose name
 * matches one string-table entry.
 */
using App.Strings;
using g;
using ParameterDialogs;
using RodConnections;
using System;
using System.Linq;
using AlignMode = Kernel.AlignMode;
using ViewSettings = RodConnections.ViewSettings;

namespace RodConnectionCommands
{
    public class SectionViewModel : RodViewModelBase
    {
        public new event EventHandler CaptionChanged;

        public new event EventHandler TitleChanged;

        public SectionViewModel()
        {
            this.Keywords(BoltConverter.EnumerateExtendedLabels().ToDictionary((string m) => m, (string m) => m));
            this.Aliases(BoltConverter.GetOptionLabels(this.IsDefaultState()).ToDictionary((string m) => m, (string m) => m));
            this.Synonyms(BoltConverter.GetBaseLabels().ToDictionary((string m) => m, (string m) => m));

            // The field initializer has already created the settings before this body runs, so the
            // check passes and the handler is attached.
            if (this.settings != null)
            {
                this.settings.PropertyChanged += this.OnSettingsChanged;
            }
        }

        public override AlignMode Category()
        {
            return AlignMode.SectionView;
        }

        public new ParameterDialogs.Category Width()
        {
            return this.Height()?.Layout ?? ParameterDialogs.Category.GroupA;
        }

        public void Status(ParameterDialogs.Category m)
        {
            if (this.Width() == m)
            {
                return;
            }

            // The clone goes through Profile, so the refresh and CaptionChanged come from the swap
            // and not from a change on the old settings.
            var parameters = this.Height().Clone();
            parameters.Layout = m;
            this.Profile(parameters);
        }

        private Side scope;

        /// <summary>
        /// Направление соединения
        /// </summary>
        public new Side Angle()
        {
            return this.scope;
        }

        /// <summary>
        /// Направление соединения
        /// </summary>
        public void Scope(Side m)
        {
            if (this.scope == m)
            {
                return;
            }

            this.scope = m;

            var parameters = this.Height().Clone();
            // Only Left makes the section visible.
            parameters.IsVisible = m == Side.Left;
            this.Profile(parameters);
        }

        private ViewSettings settings = new ViewSettings();

        /// <summary>
        /// Свойство для класса со свойством размеры
        /// </summary>
        public new ViewSettings Height()
        {
            return this.settings;
        }

        /// <summary>
        /// Свойство для класса со свойством размеры
        /// </summary>
        public void Profile(ViewSettings m)
        {
            if (this.settings == m)
            {
                return;
            }

            if (this.settings != null)
            {
                // Unhooking first stops replaced settings from refreshing this view.
                this.settings.PropertyChanged -= this.OnSettingsChanged;
            }

            // A null argument installs empty settings, so Height stays non-null.
            this.settings = m ?? new ViewSettings();
            this.settings.PropertyChanged += this.OnSettingsChanged;

            // EventArgs.Empty is not a PropertyChangedEventArgs, so this forced refresh never
            // raises TitleChanged.
            this.OnSettingsChanged(this, EventArgs.Empty);
        }

        private void OnSettingsChanged(object m, EventArgs n)
        {
            this.Refresh();
            this.CaptionChanged?.Invoke(m, n);

            // Only a property change carrying that one name raises TitleChanged. Every other
            // change stops after CaptionChanged.
            if (n is System.ComponentModel.PropertyChangedEventArgs propertyChanged && propertyChanged.PropertyName == StringTable.GetString96())
            {
                this.TitleChanged?.Invoke(m, n);
            }
        }

        public override void Refresh()
        {
            if (this.Height() == null)
            {
                this.Title(StringTable.GetString86());
                return;
            }

            var culture = new System.Globalization.CultureInfo(StringTable.GetString306());

            var a2 = this.Height().Depth;
            var a1 = this.Height().Height;
            var length = this.Height().Length;

            // The smaller of Height and Length is listed first. Height 300 with Length 200 gives
            // 200 then 300, and so does Height 200 with Length 300.
            var a12 = Math.Min(a1, length);
            var a22 = Math.Max(a1, length);

            this.Title
                (StringTable.GetString619() +
                a2.ToString(culture) +
                StringTable.GetString594() +
                a12.ToString(culture) +
                StringTable.GetString594() +
                a22.ToString(culture) +
                StringTable.GetString138() +
                this.Caption());
        }

        // The builder's names for the first-side and second-side flags and the curved flag: the
        // same flags ConnectionViewModel hands it as State/Aliases/Keywords and Synonyms.
        public bool HasFirst() => this.IsExpanded();

        public bool HasSecond() => this.IsSelectable();

        public bool IsCurved() => this.IsFrozen();
    }
}
