using NLog;

namespace Model
{
    /// <summary>
    /// Each repository reads one file whose path comes from A.AppPaths; repositories and stores of the
    /// same entity type are handed the same A.AppPaths value.
    /// </summary>
    internal class AngleConnectionRepository : JsonFileRepositoryBase<AngleConnection>
    {
        public AngleConnectionRepository( ILogger logger ) :
            base( logger, A.AppPaths.J ) {}
    }

    internal class ShearPlateRepository : JsonFileRepositoryBase<ShearPlate>
    {
        public ShearPlateRepository( ILogger logger ) :
            base( logger, A.AppPaths.K ) {}
    }

    internal class ConnectionPlateRepository : JsonFileRepositoryBase<ConnectionPlate>
    {
        public ConnectionPlateRepository( ILogger logger ) :
            base( logger, A.AppPaths.i ) {}
    }

    /// <summary>
    /// Reads the profile catalogue that connection entities point at through MetalRodProfileId.
    /// </summary>
    internal class MetalRodProfileRepository : JsonFileRepositoryBase<MetalRodProfile>
    {
        public MetalRodProfileRepository( ILogger logger ) :
            base( logger, A.AppPaths.j ) {}
    }
}
