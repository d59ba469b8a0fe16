using System;
using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace App.FragmentModel
{
    /// <summary>
    /// Интерфейс, используемый для доступа к контейнеру.
    /// </summary>
    partial interface ConverterOptions : IDisposable
    {
        /// <summary>
        /// Возвращает все объекты контейнера.
        /// </summary>
        /// <returns>Список объектов, которые необходимо конвертировать.</returns>
        IEnumerable<ModelObject> Items();

        /// <summary>
        /// Добавляет объекты в конвертируемые объекты.
        /// </summary>
        /// <param name="objects">Добавляемые объекты.</param>
        void AddRange(IEnumerable<ModelObject> objects);

        /// <summary>
        /// Clear empties the container without disposing it.
        /// </summary>
        void Clear();

        /// <summary>
        /// Implementations may compare by object id rather than by reference.
        /// </summary>
        bool Contains(ModelObject target);
    }
}
