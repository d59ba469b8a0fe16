/*
 * Holds the editable settings of a rod connection: sheet shape, edge treatment, repeat mode, a
 * flag, a switch and several numbers, each kept in a private field. Every setter returns early on
 * no change and otherwise raises PropertyChanged through Label(string), which first calls Refresh
 * to rebuild the title. Setting the shape or repeat mode also changes dependent settings and
 * recomputes a stored value from the width and angle. ComputeLayout turns the current shape, flag
 * and edge treatment into a BayIndex, and GetLayoutCode maps that bay to a TierIndex. AddRecord
 * appends a grouped record, recomputes the stored value and raises a separate recordAdded event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using App.Strings;
using g;
using j;
using ParameterDialogs;
using RodConnections;
using AlignMode = Kernel.AlignMode;

namespace RodConnectionCommands {
    public class RodViewModel : RodViewModelBase, INotifyPropertyChanged {
        /// <summary>
        /// Reads through the first record's RodProfile and falls back to 180 when there is no
        /// record, no profile of that type, or any null along the chain.
        /// </summary>
        public double Width() => this.Records()?.r()?.e() ?? 180;

        public double Angle() => this.Records()?.r()?.f() ?? 12;

        /// <summary>
        /// Written by Width(double) and read by Height(); it holds the derived value computed from
        /// Width() and Angle().
        /// </summary>
        private double heightValue;

        public double Height() => this.heightValue;

        /// <summary>
        /// Changes below Tolerance are ignored, which also stops repeated recomputation from
        /// raising notifications when the result is the same.
        /// </summary>
        public void Width(double value) {
            if (Math.Abs(this.heightValue - value) > Tolerance) {
                this.heightValue = value;
                this.Label(StringTable.GetString64());
            }
        }

        private double defaultStateValue = 40;

        public double IsDefaultState() => this.defaultStateValue;

        public void Angle(double value) {
            if (Math.Abs(this.defaultStateValue - value) > Tolerance) {
                this.defaultStateValue = value;
                this.Label(StringTable.GetString111());
            }
        }

        private double stateValue = 15;

        public double State() => this.stateValue;

        public void Height(double value) {
            if (Math.Abs(this.stateValue - value) > Tolerance) {
                this.stateValue = value;
                this.Label(StringTable.GetString372());
            }
        }

        private double aliasesValue = 15;

        public double Aliases() => this.aliasesValue;

        public void SetDepth(double value) {
            if (Math.Abs(this.aliasesValue - value) > Tolerance) {
                this.aliasesValue = value;
                this.Label(StringTable.GetString373());
            }
        }

        private double keywordsValue = 8;

        public double Keywords() => this.keywordsValue;

        public void SetSpacing(double value) {
            if (Math.Abs(this.keywordsValue - value) > Tolerance) {
                this.keywordsValue = value;
                this.Label(StringTable.GetString66());
            }
        }

        private double synonymsValue = 12;

        public double Synonyms() => this.synonymsValue;

        public void SetThickness(double value) {
            if (Math.Abs(this.synonymsValue - value) > Tolerance) {
                this.synonymsValue = value;
                this.Label(StringTable.GetString203());
            }
        }

        private double layoutValue;

        public double Layout() => this.layoutValue;

        public void SetRadius(double value) {
            if (Math.Abs(this.layoutValue - value) > Tolerance) {
                this.layoutValue = value;
                this.Label(StringTable.GetString370());
            }
        }

        private double infoValue;

        public double Info() => this.infoValue;

        public void SetLength(double value) {
            if (Math.Abs(this.infoValue - value) > Tolerance) {
                this.infoValue = value;
                this.Label(StringTable.GetString371());
            }
        }

        /// <summary>
        /// Returns null when the base list is null or empty, or when the first record's Profil is
        /// not a RodProfile; Width() and Angle() then use their defaults.
        /// </summary>
        public RodProfile Records() => base.Records()?.FirstOrDefault()?.Profil as RodProfile;

        private SheetShape sheetShape;
        private EdgeTreatment edgeTreatment;

        public SheetShape SelectedRecords() => this.sheetShape;

        /// <summary>
        /// Changing the shape can cascade into IsVisible(bool) and SetKind. Each of those raises
        /// its own notifications before this method raises the three shared ones.
        /// </summary>
        public void SetState(SheetShape value) {
            if (this.sheetShape == value) {
                return;
            }

            this.sheetShape = value;
            // With no profile, 180 - 2 * 12 = 156 is stored. The flag is cleared and the repeat
            // mode is forced to None, so SetKind does no halving here.
            if (this.sheetShape == SheetShape.FullSheet) {
                this.Width(this.Width() - 2 * this.Angle());
                this.IsVisible(false);
                this.SetKind(RepeatMode.None);
            } else if (this.sheetShape == SheetShape.PartialSheet) {
                this.SetKind(RepeatMode.Double);
            } else if (this.sheetShape == SheetShape.Triangle) {
                this.IsVisible(false);
                this.SetKind(RepeatMode.Double);
            }

            // Any shape outside the three handled ones still updates the field and raises these
            // notifications.
            this.Label(StringTable.GetString96());

            this.Label(StringTable.GetString645());
            this.Label(StringTable.GetString646());
        }

        public EdgeTreatment IsVisible() => this.edgeTreatment;


        /// <summary>
        /// Changes only the edge treatment and its notifications. It affects the result of
        /// ComputeLayout but no stored number.
        /// </summary>
        public void SetMode(EdgeTreatment value) {
            if (this.edgeTreatment == value) {
                return;
            }

            this.edgeTreatment = value;

            this.Label(StringTable.GetString647());

            this.Label(StringTable.GetString645());
            this.Label(StringTable.GetString646());
        }

        private RepeatMode repeatMode = RepeatMode.Single;

        public RepeatMode IsLocked() => this.repeatMode;

        /// <summary>
        /// Only the change to Double recomputes the stored value. Moving to None or Single leaves
        /// the earlier value in place.
        /// </summary>
        public void SetKind(RepeatMode value) {
            if (this.repeatMode == value) {
                return;
            }

            this.repeatMode = value;
            if (this.repeatMode == RepeatMode.Double) {
                this.Width(this.Width() / 2 - this.Angle());
            }


            this.Label(StringTable.GetString374());
        }

        private bool labelValue;

        public bool Label() => this.labelValue;

        /// <summary>
        /// Clears or sets the flag read by Label(). Only the PartialSheet branch of ComputeLayout
        /// checks it.
        /// </summary>
        public void IsVisible(bool value) {
            if (this.labelValue == value) {
                return;
            }

            this.labelValue = value;


            this.Label(StringTable.GetString375());

            this.Label(StringTable.GetString645());
            this.Label(StringTable.GetString646());
        }

        private Switch plan = Switch.Enabled;

        public Switch GetGuid() => this.plan;

        /// <summary>
        /// Stores the switch read by GetGuid and raises one notification. No other setting depends
        /// on it.
        /// </summary>
        public void SetPlan(Switch value) {
            if (this.plan == value) {
                return;
            }

            this.plan = value;

            this.Label(StringTable.GetString648());
        }

        /// <summary>
        /// The shape is checked first, then the flag (only for PartialSheet), then the edge
        /// treatment. Any treatment other than Plain or Drilled falls to the last bay in each
        /// group. For example, PartialSheet with the flag set and Drilled gives Bay7.
        /// </summary>
        public BayIndex ComputeLayout() {
            if (this.SelectedRecords() == SheetShape.FullSheet) {
                if (this.IsVisible() == EdgeTreatment.Plain) {
                    return BayIndex.Bay2;
                }

                if (this.IsVisible() == EdgeTreatment.Drilled) {
                    return BayIndex.Bay3;
                }

                return BayIndex.Bay17;
            }

            // When the flag is false, PartialSheet uses the same Plain, Drilled and other split,
            // but with Bay4, Bay5 and Bay18.
            if (this.SelectedRecords() == SheetShape.PartialSheet) {
                if (this.Label()) {
                    if (this.IsVisible() == EdgeTreatment.Plain) {
                        return BayIndex.Bay6;
                    }

                    if (this.IsVisible() == EdgeTreatment.Drilled) {
                        return BayIndex.Bay7;
                    }

                    return BayIndex.Bay19;
                }

                if (this.IsVisible() == EdgeTreatment.Plain) {
                    return BayIndex.Bay4;
                }

                if (this.IsVisible() == EdgeTreatment.Drilled) {
                    return BayIndex.Bay5;
                }

                return BayIndex.Bay18;
            }

            // Reached for Triangle and for any other shape.
            if (this.IsVisible() == EdgeTreatment.Plain) {
                return BayIndex.Bay0;
            }

            if (this.IsVisible() == EdgeTreatment.Drilled) {
                return BayIndex.Bay1;
            }

            return BayIndex.Bay16;
        }

        /// <summary>
        /// Recomputes the bay on every call, so the result always matches the current settings.
        /// </summary>
        public TierIndex GetLayoutCode() {
            var bay = this.ComputeLayout();

            if (bay == BayIndex.Bay0)
                return TierIndex.Tier8;

            if (bay == BayIndex.Bay1)
                return TierIndex.Tier9;

            if (bay == BayIndex.Bay2)
                return TierIndex.Tier10;

            if (bay == BayIndex.Bay3)
                return TierIndex.Tier11;

            if (bay == BayIndex.Bay4)
                return TierIndex.Tier12;

            if (bay == BayIndex.Bay5)
                return TierIndex.Tier13;

            if (bay == BayIndex.Bay6)
                return TierIndex.Tier14;

            if (bay == BayIndex.Bay7)
                return TierIndex.Tier15;

            if (bay == BayIndex.Bay16)
                return TierIndex.Tier20;

            if (bay == BayIndex.Bay17)
                return TierIndex.Tier21;

            if (bay == BayIndex.Bay18)
                return TierIndex.Tier22;

            // Of the bays ComputeLayout can return, only Bay19 reaches this line.
            return TierIndex.Tier23;
        }

        public override AlignMode Category() => AlignMode.RodConnections;

        /// <summary>
        /// Backs the AddCaptionChanged and RemoveCaptionChanged methods. Despite those names, it is
        /// raised only by AddRecord.
        /// </summary>
        private EventHandler<RodConnectionGroupedRecord> recordAdded;

        public void AddCaptionChanged(EventHandler<RodConnectionGroupedRecord> value) {
            this.recordAdded += value;
        }

        public void RemoveCaptionChanged(EventHandler<RodConnectionGroupedRecord> value) {
            this.recordAdded -= value;
        }

        /// <summary>
        /// The handler is subscribed before the dictionaries are set, so any CaptionChanged raised
        /// by those base setters already triggers Refresh.
        /// </summary>
        public RodViewModel() {
            base.Layout(Stage.Running);
            base.Info(CommandAction.Edit);
            base.IsVisible(false);
            base.IsLocked(false);
            this.CaptionChanged += this.OnCaptionChanged;
            this.Aliases(new Dictionary<string, string>());
            this.Keywords(new Dictionary<string, string>());
            this.Synonyms(new Dictionary<string, string>());

            // No records exist yet, so Width() and Angle() give their defaults and 156 is stored.
            this.Width(this.Width() - 2 * this.Angle());
        }

        /// <summary>
        /// Rebuilds the title from a string table prefix and the current caption. Every
        /// notification sent through Label(string) calls this first.
        /// </summary>
        public override void Refresh() {
            new CultureInfo(StringTable.GetString306());
            this.Title(StringTable.GetString649() + this.Caption());
        }

        /// <summary>
        /// A null record is ignored with no event. If the base list is null, the record is dropped,
        /// but the value is still recomputed and both events still fire.
        /// </summary>
        public void AddRecord(RodConnectionGroupedRecord record) {
            if (record == null) {
                return;
            }

            base.Records()?.Add(record);

            // Only the first record supplies the profile, so adding a second record recomputes the
            // same value as before.
            this.Width(this.Width() - 2 * this.Angle());

            this.Label(StringTable.GetString650());

            this.Label(StringTable.GetString651());

            // Raised last, so handlers see the updated list and the recomputed value.
            this.recordAdded?.Invoke(this, record);
        }

        private void OnCaptionChanged(object sender, string propertyName) {
            this.Refresh();
        }

        #region INotifyPropertyChanged

        /// <summary>
        /// Explicit accessors route subscriptions into the private delegate invoked by
        /// Label(string).
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged {
            add => this.propertyChanged += value;

            remove => this.propertyChanged -= value;
        }

        private PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// Refresh runs before listeners are told, so a handler that reads the title gets the
        /// updated one. A setter that raises three notifications refreshes three times.
        /// </summary>
        protected virtual void Label([CallerMemberName] string propertyName = null) {
            this.Refresh();
            this.propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
