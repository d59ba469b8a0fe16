namespace Geometry
{
    using System.Collections.Generic;
    using Geometry2;

    /// <summary>
    /// Запрос объектов на плоскости.
    /// </summary>
    public class FeatureQuery
    {
        /// <summary>
        /// Найти группы объектов в цепочке.
        /// </summary>
        /// <param name="value">Цепочка объектов.</param>
        /// <param name="search">Параметры поиска.</param>
        /// <returns>Всегда <see langword="null" />.</returns>
        public IEnumerable<IdentifiedGroup> Query(LinkChain value, FeatureSearchParameters search)
        {
            // Callers get null, never an empty sequence, and must check for it before enumerating.
            return null;
        }
    }
}
