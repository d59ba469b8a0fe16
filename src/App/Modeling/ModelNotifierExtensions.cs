using System;
using l;
using TFlex.Model;

namespace App.Modeling
{
    /// <summary>
    /// The names 013's command subscribes to its editor's events by (IModelNotifier): AddOpened the settings edited,
    /// AddClosed the catalogue item asked for, AddChanged/AddRefreshed/AddStarted the three handrail elements asked for,
    /// AddStopped/AddUpdated the base and the axis asked for, AddBaseCleared/AddAxisCleared the base and the axis taken
    /// off (ObjectChanging, ObjectChanged); GetActiveModel/GetRootObject the base and axis the editor holds.
    /// </summary>
    internal static class ModelNotifierExtensions
    {
        public static void AddOpened(this IModelNotifier notifier, EventHandler handler) => notifier.Opened += handler;

        public static void AddClosed(this IModelNotifier notifier, EventHandler handler) => notifier.Closed += handler;

        public static void AddChanged(this IModelNotifier notifier, EventHandler handler) => notifier.Changed += handler;

        public static void AddRefreshed(this IModelNotifier notifier, EventHandler handler) => notifier.Refreshed += handler;

        public static void AddStarted(this IModelNotifier notifier, EventHandler handler) => notifier.Started += handler;

        public static void AddStopped(this IModelNotifier notifier, EventHandler handler) => notifier.Stopped += handler;

        public static void AddUpdated(this IModelNotifier notifier, EventHandler handler) => notifier.Updated += handler;

        public static void AddBaseCleared(this IModelNotifier notifier, EventHandler<ChangeEventArgs> handler) => notifier.ObjectChanging += handler;

        public static void AddAxisCleared(this IModelNotifier notifier, EventHandler<ChangeEventArgs> handler) => notifier.ObjectChanged += handler;

        public static ModelObject GetActiveModel(this IModelNotifier notifier) => notifier.ActiveModel;

        public static ModelObject GetRootObject(this IModelNotifier notifier) => notifier.RootObject;
    }
}
