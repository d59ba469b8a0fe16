using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace App.FragmentModel
{
    /// <summary>
    /// Хранит контейнет с элементами.
    /// </summary>
    class SelectionSet : ConverterOptions
    {
        /// <summary>
        /// The list keeps insertion order and allows duplicates.
        /// </summary>
        private readonly List<ModelObject> items = new List<ModelObject>();

        /// <summary>
        /// Dispose only empties the list, so the instance can still be filled again afterwards.
        /// </summary>
        public void Dispose()
        {
            items.Clear();
        }

        /// <summary>
        /// Возвращает все объекты конвертации.
        /// </summary>
        /// <returns>Список объектов, которые необходимо конвертировать.</returns>
        public IEnumerable<ModelObject> Items()
        {
            return items;
        }

        /// <summary>
        /// Добавляет объекты в конвертируемые объекты.
        /// </summary>
        /// <param name="objects">Добавляемые объекты.</param>
        public void AddRange(IEnumerable<ModelObject> objects)
        {
            items.AddRange(objects);
        }

        public void Clear()
        {
            items.Clear();
        }

        /// <summary>
        /// The objects held, in order; setting replaces them all.
        /// </summary>
        public IEnumerable<ModelObject> Objects
        {
            get { return items; }
            set { items.Clear(); items.AddRange(value ?? Enumerable.Empty<ModelObject>()); }
        }

        /// <summary>
        /// Removes the objects with the same ObjectId as the given one (as Contains matches them);
        /// false when none was held.
        /// </summary>
        public bool Remove(ModelObject modelObject)
        {
            return items.RemoveAll(item => item.ObjectId == modelObject.ObjectId) > 0;
        }

        public bool Contains(ModelObject target)
        {
            // Matching is by ObjectId, not by reference, so a different wrapper with the same id
            // counts as contained; a null target throws.
            return items.FirstOrDefault(item => item.ObjectId == target.ObjectId) != null;
        }
    }
}
