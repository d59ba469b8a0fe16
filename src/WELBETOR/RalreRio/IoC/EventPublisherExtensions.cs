using App.Events;

namespace WELBETOR.RalreRio.IoC
{
    /// <summary>
    /// 033's event publisher: 034's change notifier, which the start binds once for all; what is
    /// published reaches every handler added to it (043's plug-in takes a profile drawing opened for editing).
    /// </summary>
    public static class EventPublisherExtensions
    {
        public static void Publish(this IChangeNotifier publisher, object sender, ChangeData data) => publisher.RaiseChanged(sender, data);
    }
}
