/*
 * Plain enumerations for tool state, loading mode, sort order, visibility, priority, side and
 * on/off toggle, with no logic; only Priority sets explicit values.
 */
namespace ParameterDialogs {


    public enum ToolState {
        Idle,
        Ready,
        Busy,
    }

    public enum LoadMode {
        Manual,
        Automatic,
        Hybrid,
    }

    public enum SortOrder {
        None,
        Forward,
        Reverse,
    }

    public enum Visibility {
        Hidden,
        Visible,
        Collapsed,
    }


    /// <summary>
    /// Values start at 1, so default(Priority) is 0 and matches no named member.
    /// </summary>
    public enum Priority {
        Low = 1,
        Normal = 2,
        High = 3,
        Critical = 4,
    }

    public enum Side {
        Left,
        Right,
    }

    public enum Toggle {
        Off,
        On,
    }
}
