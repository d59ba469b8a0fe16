using System;
using System.Collections.Generic;
using System.Linq;

namespace AnchorPlate
{
    /// <summary>
    /// The plug-in's registry of dialog windows: a window is registered by
    /// the function that makes it (AddBaseFactory; the plug-in registers 041's bolt configuration window), and made on
    /// demand by what it must be (Create).
    /// </summary>
    public static class Factory
    {
        private static readonly List<KeyValuePair<Type, Func<object>>> factories = new List<KeyValuePair<Type, Func<object>>>();

        public static void AddBaseFactory<T>(Func<T> factory) where T : class
        {
            lock (factories)
            {
                if (factories.All(pair => pair.Key != typeof(T)))
                    factories.Add(new KeyValuePair<Type, Func<object>>(typeof(T), () => factory()));
            }
        }

        /// <summary>A new window of the first kind registered that is a T; null when none is.</summary>
        public static T Create<T>() where T : class
        {
            Func<object> factory;
            lock (factories)
                factory = factories.Where(pair => typeof(T).IsAssignableFrom(pair.Key)).Select(pair => pair.Value).FirstOrDefault();
            return factory?.Invoke() as T;
        }
    }
}
