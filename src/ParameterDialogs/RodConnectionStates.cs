/*
 * Further plain dialog enumerations: a category whose members carry one-letter
 * DescriptionAttribute texts, two-state switch, status and run mode values, and a five-step stage.
 */
namespace ParameterDialogs {
    
    public enum Category {
        
        /// <summary>
        /// The single-letter text is separate from the member name, so renaming a member leaves its
        /// description unchanged.
        /// </summary>
        [global::System.ComponentModel.DescriptionAttribute("A")]
        GroupA,
        
        [global::System.ComponentModel.DescriptionAttribute("B")]
        GroupB,
        
        [global::System.ComponentModel.DescriptionAttribute("C")]
        GroupC,
    }

    public enum Switch {
        
        Disabled,
        
        Enabled,
    }

    public enum Status {
        
        Open,
        
        Closed,
    }

    public enum RunMode {
        
        Start,
        
        Stop,
    }

    public enum Stage {
        
        /// <summary>
        /// Members take the implicit values 0 to 4 in declaration order, so reordering them changes
        /// their numbers.
        /// </summary>
        Initial,
        
        Running,
        
        Paused,
        
        Finished,
        
        Aborted,
    }
}
