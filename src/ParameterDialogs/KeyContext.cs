/*
 * Carries one keyboard or cursor event together with the object under it, its topology inside the
 * 3D model and its object type, as read-only values fixed by the constructor.
 */
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;

namespace ParameterDialogs
{
    public class KeyContext
    {
        private readonly ObjectType objectType;

        private readonly KeyEventArgs keyArgs;

        private readonly ModelTopol topology;

        private readonly ModelObject selectedObject;

        /// <summary>Тип объекта в 3D-модели.</summary>
        public ObjectType GetObjectType()
        {
            return objectType;
        }

        /// <summary>Аргументы клавиатуры.</summary>
        public KeyEventArgs GetKeyArgs()
        {
            return keyArgs;
        }

        /// <summary>Представляет привязанный объект внутри 3D модели.</summary>
        public ModelTopol GetTopology()
        {
            return topology;
        }

        /// <summary>Объект на чертеже.</summary>
        public ModelObject GetSelectedObject()
        {
            return selectedObject;
        }

        /// <summary>
        /// Takes all four values as given, with no null checks, so any getter can return null;
        /// MarkingCommand builds these through RodConnectionBuilder.CreateKeyContext.
        /// </summary>
        public KeyContext(KeyEventArgs keyArgs, ModelTopol topology, ModelObject selectedObject, ObjectType objectType)
        {
            this.keyArgs = keyArgs;
            this.topology = topology;
            this.selectedObject = selectedObject;
            this.objectType = objectType;
        }
    }
}
