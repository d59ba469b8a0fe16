using System;
using System.ComponentModel;

namespace App.Utilities
{
    public enum Orientation
    {
        Low = -1,
        Middle = 0,
        High = 1
    }

    public enum Alignment
    {
        /// <summary>
        /// Members after Low count on from -1, so Middle is 0 and High is 1, the same values as
        /// Orientation.
        /// </summary>
        Low = -1,
        Middle,
        High
    }

    public enum Polarity
    {
        Low = -1,
        Middle,
        High,

        // 009's names (OptionState): a switch undecided, off or on.
        Undefined = Low,
        Off = Middle,
        On = High
    }

    public enum Sequence
    {
        First,
        Second,
        Third
    }

    public enum Visibility
    {
        Open,
        Closed
    }

    public enum Rotation
    {
        /// <summary>
        /// Starting at -1 makes Neutral 0 and Extended 2.
        /// </summary>
        Back = -1,
        Neutral,
        Forward,
        Extended
    }

    public enum Axis
    {
        Unknown = -1,
        None,
        One,
        Two,
        Three
    }

    public enum Mode
    {
        Invalid = -1,
        Default,
        Custom,

        // 009's name (FavoriteOption): no step type chosen.
        None = Invalid
    }

    public enum Toggle
    {
        Off,
        On
    }

    public enum ProfileShape
    {
        /// <summary>
        /// The Description texts are German display labels; changing them changes what is shown,
        /// not the stored value.
        /// </summary>
        [Description("Rechteck")]
        Rectangle,
        [Description("L-Form")]
        LForm,
        [Description("U-Form")]
        UForm,

        // The name the grating builder gives the rectangular platform: its switches take Straight beside LForm and UForm.
        Straight = Rectangle,

        // 009's names (ItemKind): its platform shapes (straight, corner, U-turn), the codes its parameter builder maps
        // them to (First = 1, Second = 2) and the radial platform its list shows apart.
        Corner = LForm,
        UTurn = UForm,
        First = LForm,
        Second = UForm,
        Radial = 3
    }

    public enum Stage
    {
        Zero,
        One,
        Two,
        Three,
        Four
    }

    /// <summary>
    /// Flags lets values combine with bitwise OR; Bit0 | Bit2 is 5. Each member must stay a
    /// distinct power of two.
    /// </summary>
    [Flags]
    public enum Options
    {
        /// <summary>
        /// None is 0, so (value &amp; None) is always 0; test for it with equality instead.
        /// </summary>
        None = 0,
        Bit0 = 1,
        Bit1 = 2,
        Bit2 = 4,
        Bit3 = 8,
        Bit4 = 16,
        Bit5 = 32,
        Bit6 = 64,
        Bit7 = 128,
        Bit8 = 256,
        Bit9 = 512,
        Bit10 = 1024,
        Bit11 = 2048,
        Bit12 = 4096,
        Bit13 = 8192,
        Bit14 = 16384,
        Bit15 = 32768,
        Bit16 = 65536,
        Bit17 = 131072,
        Bit18 = 262144
    }

    public enum Step
    {
        Step0,
        Step1,
        Step2,
        Step3,
        Step4,
        Step5,
        Step6,

        // 009's names (StairKind): the kinds its stair-type picker offers.
        Variant3 = Step3,
        Variant4 = Step4,
        Variant6 = Step6
    }

    public enum Phase
    {
        First,
        Second,
        Third
    }

    public enum Level
    {
        Level0,
        Level1,
        Level2,
        Level3,
        Level4,
        Level5,
        Level6,
        Level7,
        Level8,
        Level9,
        Level10,
        Level11,
        Level12,
        Level13
    }

    public enum Offset
    {
        Minus = -1,
        Zero,
        Plus,
        Double,
        Triple
    }

    public enum Variant
    {
        First,
        Second,

        // Another name of the first mode: the flight's state notifies the undercutting computed
        // in the First branch of the layout calculation under it.
        None = First
    }

    public enum Scheme
    {
        Alpha,
        Beta,
        Gamma
    }

    public enum Sign
    {
        Negative = -1,
        Zero,
        Positive
    }

    /// <summary>
    /// Only -1 and 5 are named; any other cast integer is still a valid Lock value.
    /// </summary>
    public enum Lock
    {
        Unset = -1,
        Fixed = 5
    }

    public enum Side
    {
        /// <summary>
        /// Left is 0 and Right is 1; a saved integer side keeps meaning only while this order
        /// stays.
        /// </summary>
        [Description("Links")]
        Left,
        [Description("Rechts")]
        Right,

        // No side: the grating builder takes a grating of no side as a straight one.
        None = -1
    }

    public enum Tier
    {
        Primary,
        Secondary,
        Tertiary,

        // 009's names (FavoriteSelectionKind): its V2-to-V3 migration makes the top platform Standard and the bottom one
        // Intermediate where 057's payload makes them Primary and Secondary; its panels read a flight or platform as
        // Top/First, Bottom/Last or Middle/Regular.
        Standard = Primary,
        Top = Primary,
        First = Primary,
        Intermediate = Secondary,
        Bottom = Secondary,
        Last = Secondary,
        Middle = Tertiary,
        Regular = Tertiary
    }

    public enum Quality
    {
        Alpha,
        Beta,
        Gamma,
        Delta
    }
}
