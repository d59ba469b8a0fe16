using System;

namespace e
{
    public class PanelEvents
    {
        public delegate void ObjectsPickedHandler(object sender, EventArgs e);

        public delegate void ObjectsClearedHandler(object sender, EventArgs e);
    }
}
