namespace ProfilePlugin
{
    /// <summary>A profile request's answer (see ResultSource): a() whether it succeeded, A() the beam type answered.</summary>
    internal class BeamTypeResult
    {
        private readonly bool succeeded;
        private readonly global::a.BeamType type;

        public BeamTypeResult(bool succeeded, global::a.BeamType type)
        {
            this.succeeded = succeeded;
            this.type = type;
        }

        public bool? a() => succeeded;

        public global::a.BeamType A() => type;
    }
}
