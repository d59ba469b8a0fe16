/*
 * Bundles a list of model objects, a PointsLCS and a flag, all fixed in the constructor and
 * returned unchanged by three getters; the list reference is stored as given.
 */
using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace Stairs.Favorites
{
    public sealed class LcsPointsSource
    {
        private readonly IReadOnlyList<ModelObject> _modelObjects;

        private readonly PointsLCS _lcs;

        private readonly bool _isKdmObjectsExist;

        public LcsPointsSource(IReadOnlyList<ModelObject> modelObjects, PointsLCS lcs, bool isKdmObjectsExist)
        {
            _modelObjects = modelObjects;
            _lcs = lcs;
            _isKdmObjectsExist = isKdmObjectsExist;
        }

        public IReadOnlyList<ModelObject> GetModelObjects()
        {
            return _modelObjects;
        }

        public PointsLCS GetPointsLcs()
        {
            return _lcs;
        }

        /// <summary>
        /// Activity comes only from the constructor's isKdmObjectsExist flag; the model objects and
        /// PointsLCS are not inspected.
        /// </summary>
        public bool IsActive()
        {
            return _isKdmObjectsExist;
        }
    }
}
