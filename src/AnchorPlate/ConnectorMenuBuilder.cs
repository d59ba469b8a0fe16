/*
 * Builds the T-FLEX automenu for the connector command from twelve stored values: eleven boolean
 * flags and one Level. A caller sets these through the setters and ApplyKind, then calls
 * BuildAutomenu with the current CommandMode. Each button's style is worked out by a private
 * helper that reads the stored values at that moment. A menu already built keeps its styles, so a
 * flag changed afterwards shows only after BuildAutomenu is called again.
 */
namespace AnchorPlate
{
    using H;

    /// <summary>
    /// Holds flags and a level that decide whether each automenu button is on, off or idle; every
    /// flag starts false and the level starts at First.
    /// </summary>
    public class ConnectorMenuBuilder
    {
        /// <summary>
        /// Read only by GetBoltStyle, where true forces the bolt button on whatever the level.
        /// </summary>
        private bool isSelectionLocked;
        /// <summary>
        /// Read only by GetSelectionStyle, where true forces the selection button on before the
        /// level is checked.
        /// </summary>
        private bool isViewLocked;
        private bool isFragmentMissing;
        /// <summary>
        /// Only counts together with isReadOnly: the removable-hole button turns off when both are
        /// true.
        /// </summary>
        private bool isOperationEmpty;
        /// <summary>
        /// Gates the washer button. While false the button is on, and the level is consulted only
        /// once this is true.
        /// </summary>
        private bool isConnectorSelected;
        /// <summary>
        /// Shared gate for the normal and expansion hole buttons; each uses the level only when
        /// this is true.
        /// </summary>
        private bool isConnectorEnabled;
        /// <summary>
        /// Matters only in CommandMode.Center, where true turns the Apply button off.
        /// </summary>
        private bool isSettingsEnabled;
        /// <summary>
        /// One flag drives five buttons: the three anchors, the tongue and the gasket all turn off
        /// when it is true.
        /// </summary>
        private bool isPairLinked;
        private bool isEditable;
        private bool isReadOnly;
        /// <summary>
        /// Checked by the selection, bolt, washer, normal-hole and expansion-hole styles. Below
        /// always gives off there, each button has one level that gives idle, and any other level
        /// gives off.
        /// </summary>
        private Level kind;
        /// <summary>
        /// When true, BuildAutomenu returns only Apply and Close, and none of the option style
        /// helpers run.
        /// </summary>
        private bool isCompact;

        public bool IsSelectionLocked()
        {
            return isSelectionLocked;
        }

        public void SetIsSelectionLocked(bool value)
        {
            isSelectionLocked = value;
        }

        public bool IsViewLocked2()
        {
            return isViewLocked;
        }

        public void SetIsViewLocked(bool value)
        {
            isViewLocked = value;
        }

        public bool IsFragmentMissing()
        {
            return isFragmentMissing;
        }

        public void SetIsFragmentMissing(bool value)
        {
            isFragmentMissing = value;
        }

        public bool IsOperationEmpty2()
        {
            return isOperationEmpty;
        }

        public void SetIsOperationEmpty(bool value)
        {
            isOperationEmpty = value;
        }

        public bool IsConnectorSelected()
        {
            return isConnectorSelected;
        }

        public void SetIsConnectorSelected(bool value)
        {
            isConnectorSelected = value;
        }

        public bool IsConnectorEnabled2()
        {
            return isConnectorEnabled;
        }

        public void SetIsConnectorEnabled(bool value)
        {
            isConnectorEnabled = value;
        }

        public bool IsSettingsEnabled2()
        {
            return isSettingsEnabled;
        }

        public void SetIsSettingsEnabled(bool value)
        {
            isSettingsEnabled = value;
        }

        public bool IsPairLinked2()
        {
            return isPairLinked;
        }

        public void SetIsPairLinked(bool value)
        {
            isPairLinked = value;
        }

        public bool IsEditable2()
        {
            return isEditable;
        }

        public void SetIsEditable(bool value)
        {
            isEditable = value;
        }

        public bool IsReadOnly2()
        {
            return isReadOnly;
        }

        public void SetIsReadOnly(bool value)
        {
            isReadOnly = value;
        }

        public Level Kind2()
        {
            return kind;
        }

        /// <summary>
        /// The level is private to set; callers change it only through ApplyKind.
        /// </summary>
        private void SetKind(Level value)
        {
            kind = value;
        }

        public bool IsCompact2()
        {
            return isCompact;
        }

        public void SetIsCompact(bool value)
        {
            isCompact = value;
        }

        /// <summary>
        /// With these defaults a full menu in Center mode shows Apply on, selection idle, bolt off,
        /// and every other option button on.
        /// </summary>
        public ConnectorMenuBuilder()
        {
            SetIsSelectionLocked(false);
            SetIsViewLocked(false);
            SetIsFragmentMissing(false);
            SetIsOperationEmpty(false);
            SetIsConnectorSelected(false);
            SetIsConnectorEnabled(false);
            SetIsSettingsEnabled(false);
            SetIsPairLinked(false);
            SetIsEditable(false);
            SetIsReadOnly(false);
            SetKind(Level.First);
            SetIsCompact(false);
        }

        /// <summary>
        /// Any Level is accepted without a check. For example, ApplyKind(Level.Third) makes the
        /// bolt button idle while the selection lock is off, and turns the selection button off
        /// while the view lock is off.
        /// </summary>
        public void ApplyKind(Level value)
        {
            SetKind(value);
        }

        /// <summary>
        /// Compact mode shows only Apply and Close; otherwise Apply comes first and Close last,
        /// with the option buttons between them.
        /// </summary>
        public TFlex.Command.Automenu BuildAutomenu(CommandMode mode)
        {
            // Apply's style depends on the mode passed in. Close is built with no style argument,
            // so its state never depends on these flags.
            TFlex.Command.DefaultButton defaultApply = new TFlex.Command.DefaultButton(
                TFlex.Command.DefaultButton.Kind.Apply, GetApplyStyle(mode));

            TFlex.Command.DefaultButton defaultClose = new TFlex.Command.DefaultButton(
                TFlex.Command.DefaultButton.Kind.Close);

            // Each button has a fixed icon id and hotkey; adding a button means choosing a key not
            // used by the others.
            if (!(IsCompact2()))
            {
                // Hotkey P. The button's look comes from the view lock and the level, not from the
                // selection flag.
                TFlex.Command.CustomButton buttonCtrl = new TFlex.Command.CustomButton(
                                    AutomenuIconRegistry.AutomenuIconId01,
                                    TFlex.Command.KeyCode.P,
                                    global::E.Strings2.SelectionOnlyCaption(), GetSelectionStyle());

                TFlex.Command.CustomButton Boltlarge = new TFlex.Command.CustomButton(
                                    AutomenuIconRegistry.AutomenuIconId02,
                                    TFlex.Command.KeyCode.B,
                                    global::E.Strings2.BoltLargeCaption(), GetBoltStyle());

                TFlex.Command.CustomButton Washerlarge = new TFlex.Command.CustomButton(
                                    AutomenuIconRegistry.AutomenuIconId03,
                                    TFlex.Command.KeyCode.F,
                                    global::E.Strings2.WasherLargeCaption(), GetWasherStyle());

                // The normal and expansion hole buttons share one gate but have different idle
                // levels, so at most one of them is idle at a time.
                TFlex.Command.CustomButton HoleNorGab = new TFlex.Command.CustomButton(
                                    AutomenuIconRegistry.AutomenuIconId04,
                                    TFlex.Command.KeyCode.D,
                                    global::E.Strings2.HoleNormalCaption(), GetNormalHoleStyle());

                TFlex.Command.CustomButton HoleExp = new TFlex.Command.CustomButton(
                                    AutomenuIconRegistry.AutomenuIconId05,
                                    TFlex.Command.KeyCode.J,
                                    global::E.Strings2.HoleExpansionCaption(), GetExpansionHoleStyle());

                TFlex.Command.CustomButton HoleGask = new TFlex.Command.CustomButton(
                                    AutomenuIconRegistry.AutomenuIconId06,
                                    TFlex.Command.KeyCode.X,
                                    global::E.Strings2.HoleGasketCaption(), GetGasketStyle());


                TFlex.Command.CustomButton HoleRembl = new TFlex.Command.CustomButton(
                                    AutomenuIconRegistry.AutomenuIconId07,
                                    TFlex.Command.KeyCode.L,
                                    global::E.Strings2.HoleRemovableCaption(), GetRemovableHoleStyle());

                TFlex.Command.CustomButton HoleAnchor = new TFlex.Command.CustomButton(
                                    AutomenuIconRegistry.AutomenuIconId08,
                                    TFlex.Command.KeyCode.K,
                                    global::E.Strings2.HoleAnchorCaption(), GetAnchorHoleStyle());

                TFlex.Command.CustomButton TongueWls = new TFlex.Command.CustomButton(
                                    AutomenuIconRegistry.AutomenuIconId09,
                                    TFlex.Command.KeyCode.T,
                                    global::E.Strings2.TongueCaption(), GetTongueStyle());

                TFlex.Command.CustomButton Anchor_1 = new TFlex.Command.CustomButton(
                                    AutomenuIconRegistry.AutomenuIconId10,
                                    TFlex.Command.KeyCode.A,
                                    global::E.Strings2.Anchor1Caption(), GetAnchorStyle());

                // All three anchor buttons share one style, so they switch on and off together.
                TFlex.Command.CustomButton Anchor_2 = new TFlex.Command.CustomButton(
                                    AutomenuIconRegistry.AutomenuIconId11,
                                    TFlex.Command.KeyCode.O,
                                    global::E.Strings2.Anchor2Caption(), GetAnchorStyle());

                TFlex.Command.CustomButton Anchor_3 = new TFlex.Command.CustomButton(
                                    AutomenuIconRegistry.AutomenuIconId12,
                                    TFlex.Command.KeyCode.Z,
                                    global::E.Strings2.Anchor3Caption(), GetAnchorStyle());


                return new TFlex.Command.Automenu(
                    defaultApply,
                    buttonCtrl,
                    Boltlarge,
                    Washerlarge,
                    HoleNorGab,
                    HoleExp,
                    HoleGask,
                    HoleRembl,
                    HoleAnchor,
                    TongueWls,
                    Anchor_1,
                    Anchor_2,
                    Anchor_3,
                    defaultClose);
            }
            else
            {
                // Only the mode and isSettingsEnabled still affect this menu, through Apply's
                // style.
                return new TFlex.Command.Automenu(
                    defaultApply,
                    defaultClose);
            }  
        }

        /// <summary>
        /// Apply is off in the TopRight and BottomLeft modes, and off in Center while settings are
        /// enabled; every other mode leaves it on.
        /// </summary>
        private TFlex.Command.Button.Style GetApplyStyle(CommandMode mode)
        {
            // The default branch covers every mode not named here, so a new mode shows Apply on
            // unless it is added to a case.
            switch (mode)
            {
                case CommandMode.Center:
                    // For example, Center with isSettingsEnabled true gives Off, and Center with
                    // it false falls through to On.
                    if (IsSettingsEnabled2())
                    {
                        return TFlex.Command.Button.Style.Off;
                    }
                    return TFlex.Command.Button.Style.On;
                case CommandMode.TopRight:
                case CommandMode.BottomLeft:
                    return TFlex.Command.Button.Style.Off;
                default:
                    return TFlex.Command.Button.Style.On;
            }
        }

        private TFlex.Command.Button.Style GetAnchorStyle()
        {
            // One boolean check. A linked pair turns off all three anchor buttons at once, since
            // they share this style.
            if (IsPairLinked2())
            {
                return TFlex.Command.Button.Style.Off;
            }
            return TFlex.Command.Button.Style.On;
        }

        /// <summary>
        /// Same rule as the anchor style, but kept as its own method, so the tongue rule can change
        /// without touching the anchors.
        /// </summary>
        private TFlex.Command.Button.Style GetTongueStyle()
        {
            if (IsPairLinked2())
            {
                return TFlex.Command.Button.Style.Off;
            }
            return TFlex.Command.Button.Style.On;
        }

        private TFlex.Command.Button.Style GetGasketStyle()
        {
            // The gasket uses the same pair-link rule, so the gasket, tongue and anchors switch
            // together while these methods stay identical.
            if (IsPairLinked2())
            {
                return TFlex.Command.Button.Style.Off;
            }
            return TFlex.Command.Button.Style.On;
        }


        /// <summary>
        /// Off only when the operation is empty and read-only together; either flag alone leaves
        /// the button on.
        /// </summary>
        private TFlex.Command.Button.Style GetRemovableHoleStyle()
        {
            // Truth table: empty and read-only gives Off; only one of them, or neither, gives On.
            if ((IsOperationEmpty2() && IsReadOnly2()))
            {
                return TFlex.Command.Button.Style.Off;
            }
            return TFlex.Command.Button.Style.On;
        }

        /// <summary>
        /// A locked view forces this on; otherwise Below and every level except First give off, and
        /// First gives idle.
        /// </summary>
        private TFlex.Command.Button.Style GetSelectionStyle()
        {
            // The lock is checked before the level, so a locked view with level Below still gives
            // On.
            if (IsViewLocked2())
            {
                return TFlex.Command.Button.Style.On;
            }

            if (Kind2() == Level.Below)
            {
                return TFlex.Command.Button.Style.Off;
            }
            else if (Kind2() == Level.First)
            {
                return TFlex.Command.Button.Style.Idle;
            }

            // Levels other than First and Below, such as Third, land here and give Off.
            return TFlex.Command.Button.Style.Off;
        }

        /// <summary>
        /// Same pattern as selection: a locked selection forces on, and Third is the only idle
        /// level.
        /// </summary>
        private TFlex.Command.Button.Style GetBoltStyle()
        {
            // Uses isSelectionLocked, not the view lock. The two buttons can be forced on
            // independently.
            if (IsSelectionLocked())
            {
                return TFlex.Command.Button.Style.On;
            }

            if (Kind2() == Level.Below)
            {
                return TFlex.Command.Button.Style.Off;
            }
            else if (Kind2() == Level.Third)
            {
                return TFlex.Command.Button.Style.Idle;
            }

            // Reached for First and every level other than Third and Below.
            return TFlex.Command.Button.Style.Off;
        }

        private TFlex.Command.Button.Style GetAnchorHoleStyle()
        {
            // Depends on isEditable alone. No level or other flag changes this button.
            if (IsEditable2())
            {
                return TFlex.Command.Button.Style.Off;
            }
            return TFlex.Command.Button.Style.On;
        }

        /// <summary>
        /// The flag is negated here: with no connector selected the washer button is on, and
        /// otherwise it is idle only at Fifth.
        /// </summary>
        private TFlex.Command.Button.Style GetWasherStyle()
        {
            if (!IsConnectorSelected())
            {
                return TFlex.Command.Button.Style.On;
            }
            // Reached only with a connector selected. For example, a selected connector at Fifth
            // gives Idle, and at First gives Off.
            if (Kind2() == Level.Below)
            {
                return TFlex.Command.Button.Style.Off;
            }
            else if (Kind2() == Level.Fifth)
            {
                return TFlex.Command.Button.Style.Idle;
            }

            return TFlex.Command.Button.Style.Off;
        }

        /// <summary>
        /// On while the connector is disabled; once enabled, it is idle only at Sixth.
        /// </summary>
        private TFlex.Command.Button.Style GetNormalHoleStyle()
        {
            if (!IsConnectorEnabled2())
            {
                return TFlex.Command.Button.Style.On;
            }
            // Reached only while the connector is enabled. Sixth gives Idle, Below and every other
            // level give Off.
            if (Kind2() == Level.Below)
            {
                return TFlex.Command.Button.Style.Off;
            }
            else if (Kind2() == Level.Sixth)
            {
                return TFlex.Command.Button.Style.Idle;
            }

            return TFlex.Command.Button.Style.Off;
        }

        /// <summary>
        /// Shares the connector-enabled gate with the normal hole button, but its idle level is
        /// Seventh.
        /// </summary>
        private TFlex.Command.Button.Style GetExpansionHoleStyle()
        {
            if (!IsConnectorEnabled2())
            {
                return TFlex.Command.Button.Style.On;
            }
            // Enabled connector at Seventh gives Idle. At Sixth this returns Off while the
            // normal-hole button is idle.
            if (Kind2() == Level.Below)
            {
                return TFlex.Command.Button.Style.Off;
            }
            else if (Kind2() == Level.Seventh)
            {
                return TFlex.Command.Button.Style.Idle;
            }

            return TFlex.Command.Button.Style.Off;
        }
    }
}
