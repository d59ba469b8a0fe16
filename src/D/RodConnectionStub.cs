using System;

namespace D
{
    /// <summary>
    /// A connection entry standing for a rod profile that has no connection in the catalogue.
    /// </summary>
    public class RodConnectionStub : ConnectionEntity
    {
        private readonly Guid profileId;

        public RodConnectionStub(Guid metalRodProfileId)
            : base(null)
        {
            profileId = metalRodProfileId;
        }

        public override Guid Id => Guid.Empty;

        public override Guid MetalRodProfileId => profileId;
    }
}
