namespace FaceDecoration {
    /// <summary>
    /// This is a two-state option with Off = 0, so a default-initialized value reads as Off.
    /// </summary>
    internal enum ItemKind {
        Off,
        On,
        // the name 039's profile-workpiece command gives the state with no beam picked (the default, the first pick's)
        None = Off
    }
    /// <summary>
    /// The three levels are ordered First = 0, Second = 1 and Third = 2, and the default is First.
    /// </summary>
    internal enum LevelKind {
        First,
        Second,
        Third
    }
    /// <summary>
    /// The default value is Inactive (0).
    /// </summary>
    internal enum SwitchState {
        Inactive,
        Active
    }
    /// <summary>
    /// The default value is Unset (0).
    /// </summary>
    internal enum OptionState {
        Unset,
        Set
    }
}
