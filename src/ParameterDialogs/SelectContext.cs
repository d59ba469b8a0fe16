/*
 * Bundles a system selection event with the object picked, its object type and its topology, fixed
 * at construction; CommandHost.OnSelect builds one for each visible pick and passes it to
 * selection subscribers.
 */
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;

namespace ParameterDialogs
{
    public class SelectContext
    {
        private readonly ModelTopol topology;

        private readonly ObjectType objectType;

        private readonly ModelObject selectedObject;

        private readonly SelectEventArgs selectArgs;

        /// <summary>Представляет привязанный объект внутри 3D модели.</summary>
        public ModelTopol GetTopology()
        {
            return topology;
        }

        /// <summary>Тип объекта в 3D-модели.</summary>
        public ObjectType GetObjectType()
        {
            return objectType;
        }

        /// <summary>Объект на чертеже.</summary>
        public ModelObject GetSelectedObject()
        {
            return selectedObject;
        }

        /// <summary>Аргументы выбора объекта.</summary>
        public SelectEventArgs GetSelectArgs()
        {
            return selectArgs;
        }

        /// <summary>
        /// Stores the four values without checks; GetSelectArgs returns the original event, so a
        /// subscriber can still set its Result.
        /// </summary>
        public SelectContext(SelectEventArgs selectArgs, ObjectType objectType, ModelObject selectedObject, ModelTopol topology)
        {
            this.selectArgs = selectArgs;
            this.objectType = objectType;
            this.selectedObject = selectedObject;
            this.topology = topology;
        }
    }
}
