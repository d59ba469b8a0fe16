/*
 * Lists pattern kinds; every member except Undefined carries a Description attribute whose text is
 * the member's own name, readable through DescriptionAttribute.
 */
using System.ComponentModel;

namespace Dialogs
{
    public enum PatternKind
    {
        Undefined = -1,
        [Description("Linear")]
        Linear = 1,
        [Description("LinearAround")]
        LinearAround = 2,
        [Description("Circular")]
        Circular = 3,
        [Description("DisplacedTwoHoles")]
        DisplacedTwoHoles = 4,        
        [Description("DisplacedThreeHoles")]
        DisplacedThreeHoles = 5,        
        [Description("None")]
        None = 6,
    }
}
