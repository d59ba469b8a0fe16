using System;

namespace Gui
{
    public class BendMetrics
    {
    }
}
