namespace a
{
    /// <summary>
    /// A part the railing builders put at a connector of a built fragment: the part's file (GetFile()), the name of the
    /// connector (the fragment's coordinate system) it goes to (GetConnector()) and the part's own coordinate system it is fixed by
    /// (GetPartLcs()).
    /// </summary>
    public class ConnectorDescriptor
    {
        private readonly string file;
        private readonly string connector;
        private readonly string partLcs;

        public ConnectorDescriptor(string file, string connector, string partLcs)
        {
            this.file = file;
            this.connector = connector;
            this.partLcs = partLcs;
        }

        public string GetFile() => file;

        public string GetConnector() => connector;

        public string GetPartLcs() => partLcs;
    }
}
