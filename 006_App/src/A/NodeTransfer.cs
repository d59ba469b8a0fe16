using System;

namespace A
{
    public class NodeTransfer
    {
    }
}
