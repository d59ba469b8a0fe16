/*
 * Holds the ids a route search has already used: origins placed on paths, terminals that must not
 * be used, and links from a source id to target ids. GetAllIds merges all three into the list that
 * searches treat as excluded.
 */
using System;
using System.Collections.Generic;

namespace Geometry
{
    public class ConnectionGraph
    {
        #region - Свойства -

        // Коллекция, содержащая идентификаторы стартовых объектов
        public List<Guid> Origins
        {
            get { return origins; }
        }

        // Коллекция, содержащая идентификаторы стоп-объектов
        public List<Guid> Terminals
        {
            get { return terminals; }
        }

        #endregion

        #region - Поля -

        // Коллекция, содержащая идентификаторы стартовых объектов
        private List<Guid> origins = new List<Guid>();

        // Коллекция, содержащая идентификаторы стоп-объектов
        private List<Guid> terminals = new List<Guid>();

        /// <summary>
        /// Maps a source id to its target ids; AddLink keeps each target list free of duplicates.
        /// </summary>
        private Dictionary<Guid, List<Guid>> links = new Dictionary<Guid, List<Guid>>();

        #endregion

        internal ConnectionGraph()
        { }

        public void AddLink(Guid source, Guid target)
        {
            if (!links.ContainsKey(source))
            {
                links.Add(
                    source,
                    new List<Guid>()
                );
            }
            if (!links[source].Contains(target))
            {
                links[source].Add(target);
            }
        }

        /// <summary>
        /// ToArray returns a copy, so callers cannot change the stored list. An unknown source
        /// gives an empty array.
        /// </summary>
        public IEnumerable<Guid> GetLinks(Guid source)
        {
            if (links.ContainsKey(source))
            {
                return links[source].ToArray();
            }
            return new Guid[] { };
        }

        /// <summary>
        /// Includes only link targets, not their source keys, and may contain the same id more than
        /// once.
        /// </summary>
        public IEnumerable<Guid> GetAllIds()
        {
            var ids = new List<Guid>();
            ids.AddRange(Origins);
            foreach (var link in links)
            {
                ids.AddRange(link.Value);
            }
            ids.AddRange(terminals);
            return ids;
        }
    }
}
