using System.Collections.Generic;
using TFlex.Model;

namespace App.FragmentModel
{
    internal interface ConverterOptions
    {
        /// <summary>
        /// The whole object set can be replaced, besides being cleared or trimmed.
        /// </summary>
        IEnumerable<ModelObject> Objects { get; set; }

        void Clear();

        bool Remove(ModelObject modelObject);
    }
}
