using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using App.Ranges;
using Dialogs;

namespace Fragments
{
    /// <summary>
    /// Содержит данные о крайних плоскостях контура и дополнительную информацию.
    /// </summary>
    internal class PlaneSet : IPlaneSource
    {
        /// <summary>
        /// Первая крайняя плоскость контура.
        /// </summary>
        public BasePlane FirstPlane
        {
            get;
            set;
        }

        /// <summary>
        /// Вторая крайняя плоскость контура.
        /// </summary>
        public BasePlane SecondPlane
        {
            get;
            set;
        }

        /// <summary>
        /// Третья крайняя плоскость контура.
        /// </summary>
        public BasePlane ThirdPlane
        {
            get;
            set;
        }

        /// <summary>
        /// Четвертая крайняя плоскость контура.
        /// </summary>
        public BasePlane FourthPlane
        {
            get;
            set;
        }

        /// <summary>
        /// Пятая крайняя плоскость контура.
        /// </summary>
        public BasePlane FifthPlane
        {
            get;
            set;
        }

        /// <summary>
        /// Опорная плоскость контура.
        /// </summary>
        public BasePlane ReferencePlane
        {
            get;
            set;
        }

        /// <summary>
        /// Дополнительные данные контура.
        /// </summary>
        public object Payload
        {
            get;
            set;
        }

        /// <summary>
        /// Список точек вершин крайнего контура.
        /// </summary>
        public List<BasePoint3D> Points
        {
            get { return points; }
            private set { points = value; }
        }
        /// <summary>
        /// The field initializer and the constructor both create an empty list, so Points is never
        /// null unless a subclass replaces it through the private setter.
        /// </summary>
        List<BasePoint3D> points = new List<BasePoint3D>();

        /// <summary>
        /// Базовая точка контура.
        /// </summary>
        public BasePoint3D Origin
        {
            get;
            set;
        }

        /// <summary>
        /// Основное направление контура.
        /// </summary>
        public BaseDirection PrimaryDirection
        {
            get;
            set;
        }

        /// <summary>
        /// Дополнительное направление контура.
        /// </summary>
        public BaseDirection SecondaryDirection
        {
            get;
            set;
        }

        /// <summary>
        /// Список плоскостей контура.
        /// </summary>
        public List<Plane> Planes
        {
            get { return planes; }
        }

        /// <summary>
        /// Planes has no setter, so callers can fill or clear the list but never replace it; it
        /// starts empty.
        /// </summary>
        private readonly List<Plane> planes = new List<Plane>();

        /// <summary>
        /// Entries starts as an empty list and can only be replaced from inside this class.
        /// </summary>
        public List<DecorationBase> Entries
        {
            get => entries;
            private set => entries = value;
        }

        private List<DecorationBase> entries = new List<DecorationBase>();

        /// <summary>
        /// Конструктор.
        /// </summary>
        public PlaneSet()
        {
            Points = new List<BasePoint3D>();
            // This replaces the list made by the field initializer; only the constructor may
            // assign a readonly field.
            planes = new List<Plane>();
        }

        /// <summary>
        /// Возвращает заданные крайние плоскости контура.
        /// </summary>
        /// <returns>Массив плоскостей.</returns>
        public BasePlane[] GetNonNullPlanes()
        {
            // Planes are added in fixed order, first to fifth, skipping null ones; if all five are
            // null the result is an empty array, never null.
            List<BasePlane> bbImage = new List<BasePlane>();
            if (FirstPlane != null)
                bbImage.Add(FirstPlane);

            if (SecondPlane != null)
                bbImage.Add(SecondPlane);

            if (ThirdPlane != null)
                bbImage.Add(ThirdPlane);

            if (FourthPlane != null)
            {
                bbImage.Add(FourthPlane);
            }

            if (FifthPlane != null)
            {
                bbImage.Add(FifthPlane);
            }

            return bbImage.ToArray();
        }
    }
}
