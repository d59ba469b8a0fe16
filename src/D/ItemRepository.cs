using System;
using System.Collections.Generic;
using System.Linq;
using Model;

namespace D
{
    /// <summary>
    /// The connection catalogue as the rod-connection windows read it: 053's connection repository (its four entry
    /// kinds under the names the windows give them, by the members the windows read: BoltConnection = ShearPlate,
    /// BoltConnectionData = ConnectionPlate, BoltSource = MetalRodProfile, ConnectionRecord = AngleConnection), filtered by the window's test.
    /// </summary>
    public class ItemRepository
    {
        private readonly IConnectionRepository repository;

        public ItemRepository(IConnectionRepository repository)
        {
            this.repository = repository;
        }

        public IEnumerable<BoltConnection> A(Func<BoltConnection, bool> filter) =>
            repository.GetAngleConnections((Func<ShearPlate, bool>)null).Select(p => new BoltConnection(p)).Where(e => filter == null || filter(e)).ToList();

        public IEnumerable<BoltConnectionData> A(Func<BoltConnectionData, bool> filter) =>
            repository.GetAngleConnections((Func<ConnectionPlate, bool>)null).Select(p => new BoltConnectionData(p)).Where(e => filter == null || filter(e)).ToList();

        public IEnumerable<BoltSource> A(Func<BoltSource, bool> filter) =>
            repository.GetAngleConnections((Func<MetalRodProfile, bool>)null).Select(p => new BoltSource(p)).Where(e => filter == null || filter(e)).ToList();

        public IEnumerable<ConnectionRecord> A(Func<ConnectionRecord, bool> filter) =>
            repository.GetAngleConnections((Func<AngleConnection, bool>)null).Select(p => new ConnectionRecord(p)).Where(e => filter == null || filter(e)).ToList();
    }
}
