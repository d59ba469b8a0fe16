using System;
using Model;

namespace D
{
    /// <summary>
    /// An entry of the connection catalogue (053's model entity) as the rod connections read it: its
    /// id and the rod profile it is for. Its kinds: BoltSource (053's MetalRodProfile),
    /// BoltConnection (ConnectionPlate), BoltConnectionData (AngleConnection), ConnectionRecord
    /// (ShearPlate); a RodConnectionStub stands for a profile with no connection.
    /// </summary>
    public abstract class ConnectionEntity
    {
        protected ConnectionEntity(ModelEntity entity)
        {
            Entity = entity;
        }

        /// <summary>The catalogue's entity (null for a stub).</summary>
        public ModelEntity Entity { get; }

        public virtual Guid Id => Entity.Id;

        public virtual Guid MetalRodProfileId => Entity.MetalRodProfileId;
    }
}
