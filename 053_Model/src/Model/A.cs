using NLog;

namespace Model
{
    /// <summary>
    /// Each repository reads one file whose path comes from A.A; repositories and stores of the
    /// same entity type are handed the same A.A value.
    /// </summary>
    internal class AngleConnectionRepository : JsonFileRepositoryBase<AngleConnection>
    {
        public AngleConnectionRepository( ILogger logger ) :
            base( logger, A.A.J ) {}
    }

    internal class ShearPlateRepository : JsonFileRepositoryBase<ShearPlate>
    {
        public ShearPlateRepository( ILogger logger ) :
            base( logger, A.A.K ) {}
    }

    internal class ConnectionPlateRepository : JsonFileRepositoryBase<ConnectionPlate>
    {
        public ConnectionPlateRepository( ILogger logger ) :
            base( logger, A.A.i ) {}
    }

    /// <summary>
    /// Reads the profile catalogue that connection entities point at through MetalRodProfileId.
    /// </summary>
    internal class MetalRodProfileRepository : JsonFileRepositoryBase<MetalRodProfile>
    {
        public MetalRodProfileRepository( ILogger logger ) :
            base( logger, A.A.j ) {}
    }
}
