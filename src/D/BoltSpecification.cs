using Model;

namespace D
{
    /// <summary>
    /// A bolted connection of the catalogue (053's ConnectionBase): its code and hole pattern.
    /// </summary>
    public abstract class BoltSpecification : ConnectionEntity
    {
        protected BoltSpecification(ConnectionBase connection)
            : base(connection)
        {
        }

        private ConnectionBase Connection => (ConnectionBase)Entity;

        public string Code => Connection.Code;

        public HoleLayout HolePattern => Connection.HolePattern == null ? null : new HoleLayout(Connection.HolePattern);
    }
}
