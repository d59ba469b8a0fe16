/*
 * Two-state switch with On and Off pinned to the integer values 1 and 0.
 */
using TFlex.Model;
using TFlex.Model.Model3D;

namespace Fragments
{
    public enum SwitchState
    {
        On=1,

        Off=0
    }
}
