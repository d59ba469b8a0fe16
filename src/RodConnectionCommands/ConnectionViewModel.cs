/*
 * Keeps one display model for a rod connection and builds the window title from it. Part takes a
 * connection value, copies its sizes into a clone of the model according to element kind, and
 * installs the clone through Profile. Profile moves the property and kind subscriptions to the new
 * model and refreshes at once. Every property change on the installed model runs Refresh and then
 * raises CaptionChanged. Kind changes are raised again as KindChanged, with this view model as the
 * sender. The part field must be set before the model is swapped, because Refresh reads the
 * standard prefix from it.
 */
using a;
using App.Strings;
using D;
using g;
using ParameterDialogs;
using RodConnections;
using System;
using System.Linq;
using AlignMode = Kernel.AlignMode;

namespace RodConnectionCommands
{
    public class ConnectionViewModel : RodViewModelBase
    {

        public new event EventHandler CaptionChanged;

        public event EventHandler<ElementKind> KindChanged;

        /// <summary>
        /// The label dictionaries map each label to itself, so keys and displayed values are always
        /// equal.
        /// </summary>
        // The caption's and the kind's changes under the table window's name.
        public void AddCaptionChanged(EventHandler handler) => CaptionChanged += handler;

        public void AddCaptionChanged(EventHandler<ElementKind> handler) => KindChanged += handler;

        public ConnectionViewModel()
        {
            // The model is created before the subscriptions below, so the null check that follows
            // always passes and the handlers are attached.
            this.profile = new DisplayModel();

            base.Keywords(BoltConverter.EnumerateExtendedLabels().ToDictionary((string m) => m, (string m) => m));
            // Uses the base class's IsDefaultState, not the version in this class that hides it,
            // to pick the option labels.
            base.Aliases(BoltConverter.GetOptionLabels(base.IsDefaultState()).ToDictionary((string m) => m, (string m) => m));
            // The third list comes from the paired labels here, while SectionViewModel uses the
            // base labels.
            base.Synonyms(BoltConverter.GetPairedLabels().ToDictionary((string m) => m, (string m) => m));

            if (this.profile != null)
            {
                this.profile.PropertyChanged += this.OnProfileChanged;
                this.profile.KindChanged += this.OnProfileKindChanged;
            }
        }

        private DisplayModel profile;

        public override AlignMode Category()
        {
            return AlignMode.Connection;
        }

        public new ParameterDialogs.Category Width()
        {
            // Falls back to GroupA only when no model is installed.
            return this.SelectedRecords()?.Mode ?? ParameterDialogs.Category.GroupA;
        }

        public void Status(ParameterDialogs.Category m)
        {
            if (this.Width() == m)
            {
                return;
            }

            // The mode is written into the current model in place. Any refresh then depends on
            // that model raising PropertyChanged, which reaches OnProfileChanged.
            this.SelectedRecords().Mode = m;
        }

        public new double Angle()
        {
            return this.SelectedRecords()?.Margin ?? 0;
        }



        public new double Height()
        {
            var records = base.Records();

            // Reads base.Records(), not the Side-returning Records declared below. It gives 0 when
            // the list is null or empty or when any link in the chain returns null.
            return records?.FirstOrDefault()?.Profil?.r()?.F() ?? 0;
        }

        /// <summary>
        /// These members hide the base members of the same names and return base flags. Aliases and
        /// Keywords both give IsSelectable, and Synonyms gives IsFrozen.
        /// </summary>
        public new bool IsDefaultState()
        {
            return this.IsEnabled();
        }

        public new bool State()
        {
            return this.IsExpanded();
        }

        public new bool Aliases()
        {
            return this.IsSelectable();
        }

        public new bool Keywords()
        {
            return this.IsSelectable();
        }

        public new bool Synonyms()
        {
            return this.IsFrozen();
        }

        public new ElementKind Layout()
        {
            return this.SelectedRecords()?.Kind ?? ElementKind.Bolt;
        }

        public void Kind(ElementKind m)
        {
            // Written in place; if the model raises its own KindChanged, OnProfileKindChanged
            // passes it on as this view model's KindChanged.
            this.SelectedRecords().Kind = m;
        }

        /// <summary>
        /// Bolt, Stud and Screw share one size mapping in Part and one title form in Refresh.
        /// Anchor, tested by IsAlternateKind, has the other mapping and form.
        /// </summary>
        internal static bool IsStandardKind(ElementKind m)
        {
            return
                m == ElementKind.Bolt ||
                m == ElementKind.Stud ||
                m == ElementKind.Screw;
        }

        internal static bool IsAlternateKind(ElementKind m)
        {
            return
                m == ElementKind.Anchor;
        }

        internal new static bool Label(string m)
        {
            // The lookup ignores case, and null or empty text returns false without a lookup.
            return !string.IsNullOrEmpty(m) && standardCodes.Contains(m);
        }

        internal static bool IsAlternateCode(string m)
        {
            return !string.IsNullOrEmpty(m) && alternateCodes.Contains(m);
        }

        /// <summary>
        /// Nine codes are read from the string table once, when the class is first used. The set
        /// ignores case, so codes that differ only in letter case match.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<string> standardCodes = new System.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            StringTable.GetString600(),
            StringTable.GetString601(),
            StringTable.GetString602(),
            StringTable.GetString603(),
            StringTable.GetString604(),
            StringTable.GetString605(),
            StringTable.GetString606(),
            StringTable.GetString607(),
            StringTable.GetString608()
        };

        /// <summary>
        /// Ten codes for the alternate kind, matched the same way as the standard codes.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<string> alternateCodes = new System.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            StringTable.GetString609(),
            StringTable.GetString610(),
            StringTable.GetString611(),
            StringTable.GetString612(),
            StringTable.GetString613(),
            StringTable.GetString614(),
            StringTable.GetString615(),
            StringTable.GetString616(),
            StringTable.GetString617(),
            StringTable.GetString618()
        };

        private ConnectionValue part;

        public new ConnectionValue Info()
        {
            return this.part;
        }

        public void Part(ConnectionValue m)
        {
            // Setting the same value again does nothing, so the model is not rebuilt.
            if (this.part == m)
            {
                return;
            }

            this.part = m;

            // A null value clears the field but leaves the current model as it is and runs no
            // refresh.
            if (m != null)
            {
                // Works on a clone, so the installed model is untouched until Profile swaps the
                // clone in and refreshes once.
                var model = this.SelectedRecords().Clone();
                model.Label = m.A().Description.Abbreviation;

                if (IsStandardKind(m.A().Description.Type))
                {
                    // Standard kinds take Spacing, Radius and Margin from three different getters
                    // and pass four more values through setter methods.
                    model.Spacing = m.D();
                    model.Radius = m.d();
                    model.Margin = m.e();
                    model.I(m.E());
                    model.g(m.F());
                    model.H(m.f());
                    model.h(m.G());
                }
                else if (IsAlternateKind(m.A().Description.Type))
                {
                    // Compared with the standard branch, the getters for Spacing and Radius are
                    // swapped, and Radius and Margin get the same value. Any other kind copies
                    // only the label and the kind.
                    model.Spacing = m.d();
                    model.Radius = m.D();
                    model.Margin = m.D();
                }

                model.Kind = m.A().Description.Type;
                this.Profile(model);
            }
        }

        private Side scope;

        public new Side Records()
        {
            return this.scope;
        }

        public void Scope(Side m)
        {
            if (this.scope == m)
            {
                return;
            }

            this.scope = m;
            // Only Left enables the model, and any other side disables it. The flag is set in
            // place on the current model.
            this.SelectedRecords().IsEnabled = m == Side.Left;
        }

        public new DisplayModel SelectedRecords()
        {
            return this.profile;
        }

        /// <summary>
        /// Размеры профиля
        /// </summary>
        public void Profile(DisplayModel m)
        {
            if (this.profile == m)
            {
                return;
            }

            // The old handlers are removed first, so a replaced model can no longer refresh this
            // view or raise its events.
            if (this.profile != null)
            {
                this.profile.PropertyChanged -= this.OnProfileChanged;
                this.profile.KindChanged -= this.OnProfileKindChanged;
            }

            // A null argument installs an empty model, so SelectedRecords stays non-null once the
            // constructor has run.
            this.profile = m ?? new DisplayModel();

            this.profile.PropertyChanged += this.OnProfileChanged;
            this.profile.KindChanged += this.OnProfileKindChanged;

            // Forces a refresh and a CaptionChanged with this view model as the sender, because
            // the swap itself raises no property change.
            this.OnProfileChanged(this, EventArgs.Empty);
        }

        private void OnProfileChanged(object m, EventArgs n)
        {
            this.Refresh();
            // Passes on the original sender and arguments, so handlers may see either the model or
            // this view model as the sender.
            this.CaptionChanged?.Invoke(m, n);
        }

        private void OnProfileKindChanged(object m, ElementKind n)
        {
            this.KindChanged?.Invoke(this, n);
        }

        public override void Refresh()
        {
            if (this.SelectedRecords() == null)
            {
                this.Title(StringTable.GetString86());
                return;
            }

            // The culture named in the string table sets how numbers are written in every title
            // form.
            var culture = new System.Globalization.CultureInfo(StringTable.GetString306());

            var height = this.SelectedRecords().Height;
            var label = this.SelectedRecords().Label;
            var standard = this.part?.A()?.Description?.Standard;
            // Without a non-blank standard, the prefix is the same string used for the empty
            // title.
            var prefix = !string.IsNullOrWhiteSpace(standard) ? standard + StringTable.GetString349() : StringTable.GetString86();

            // Standard kinds show the leading text, prefix, label, separator, height and then the
            // caption.
            if (IsStandardKind(this.SelectedRecords().Kind))
            {
                this.Title(
                    StringTable.GetString597() +
                    prefix +
                    label +
                    StringTable.GetString598() +
                    height.ToString(culture) +
                    StringTable.GetString349() +
                    this.Caption());
                return;
            }

            // Anchor shows height, spacing and margin joined by one separator, and no label.
            if (IsAlternateKind(this.SelectedRecords().Kind))
            {
                var spacing = this.SelectedRecords().Spacing;
                var margin = this.SelectedRecords().Margin;

                this.Title(
                    StringTable.GetString599() +
                    prefix +
                    height.ToString(culture) +
                    StringTable.GetString489() +
                    spacing.ToString(culture) +
                    StringTable.GetString489() +
                    margin.ToString(culture) +
                    StringTable.GetString349() +
                    this.Caption());
                return;
            }

            // Any other kind uses the standard layout without its leading text.
            this.Title(
                prefix +
                label +
                StringTable.GetString598() +
                height.ToString(culture) +
                StringTable.GetString349() +
                this.Caption());
        }
    }
}
