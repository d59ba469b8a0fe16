/*
 * Keeps a process-wide registry of ITypedValue converters. Resolve uses the first registered
 * converter whose value type accepts T and which is compatible with the instance's runtime type,
 * and returns default(T) when none matches.
 */
using System;
using System.Collections.Generic;

namespace Geometry
{
    public static class ElementConverter
    {
        private static List<ITypedValue> Evaluators = new List<ITypedValue>();

        public static void Register(ITypedValue eval)
        {
            Evaluators.Add(eval);
        }

        /// <summary>
        /// Распознавание примитива из объекта
        /// </summary>
        public static T Resolve<T>(object instance)
        {
            Type t = typeof(T);

            ITypedValue eval = Evaluators.Find(e => e.ValueType().IsAssignableFrom(t) && e.IsCompatible(instance.GetType()));

            return eval != null ? (T)eval.Cast(instance) : default(T);
        }
    }
}
