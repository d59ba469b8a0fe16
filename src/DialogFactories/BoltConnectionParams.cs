namespace DialogFactories
{
    /// <summary>What the bolted connection's parameter dialog gives back: the bolt as edited.</summary>
    public class BoltConnectionParams
    {
        public BoltVariables.FragmentParams Fragment { get; set; }
    }
}
