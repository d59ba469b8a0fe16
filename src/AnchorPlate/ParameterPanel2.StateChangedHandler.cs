/*
 * Callback signature for panel state changes, receiving a ChangeArgs with an id and state code.
 */
using I;

namespace AnchorPlate
{
    public partial class ParameterPanel2
    {
        public delegate void StateChangedHandler(ChangeArgs args);
    }
}
