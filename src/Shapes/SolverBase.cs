using ac;
using Geometry;
using Geometry2;
using Vector = Geometry.Vector;
using Shapes;
using Core;
using System;
using System.Collections.Generic;
using System.Linq;
using CurveSet = Geometry.CurveSet;

namespace Shapes
{

    public class RouteSolver : SolverBase
    {
        private readonly string f_commandUID;

        public RouteSolver() : base()
        {
            this.f_commandUID = ac.Formatter.aa();
        }
        
        public RouteSolver(IEnumerable<IModelItem> sketches) : base(sketches)
        {
            this.f_commandUID = ac.Formatter.aa();
        }

        /// <summary>
        /// Строит фигуру на основe построенной карты.
        /// </summary>
        /// <param name="chain">Цепочка, определяющая алгоритм выполнения функции.</param>
        /// <returns>Ссылка на выходной объект.</returns>
        public override BuildResult Build(MessageContext chain = null)
        {
            // The registry starts with the full input set, and each route found is appended after
            // it as a separate node.
            var result = new CurveSet(GetItems());
            var serial = new ElementRegistry();

            serial.AddElements(result);

            /** ************************************************************************************************************** **/
            /** обработка                                                                                                      **/
            /** ************************************************************************************************************** **/
            try
            {
                if (chain != null)
                {
                    chain.Log(result, ac.Formatter.aB(), DiagnosticKind.Info, 29, this.f_commandUID, null, null);
                }

                var tryFollows = chain;

                var manXY = new RouteFinder(result, result.TotalBounds());

                // The snapshot is taken before overlaps are merged, so it reflects the original
                // shapes; each pass adds new links to it.
                var masterMap = manXY.Snapshot();

                manXY.MergeOverlaps(chain);

                var serialPart = manXY.BuildRoute(masterMap, true, tryFollows);

                // Loops until BuildRoute returns null. Each pass links the route to shapes not yet
                // among the map's origins, so later passes can see them.
                while (serialPart != null)
                {
                    serial.AddNode(serialPart);

                    if (tryFollows != null)
                    {
                        tryFollows.Log(serialPart, ac.Formatter.ab(), DiagnosticKind.Info, 45, this.f_commandUID, null, null);
                    }

                    foreach (IModelItem sk in serialPart.Entities())
                    {
                        if (masterMap.Origins.Contains(sk.Identifier()) == false)
                        {
                            masterMap.AddLink(serialPart.Id(), sk.Identifier());
                        }
                    }

                    // Each route logs into its own child context; without a log the context stays
                    // null.
                    tryFollows = tryFollows == null ? null : tryFollows.CreateChild();

                    serialPart = manXY.BuildRoute(masterMap, true, tryFollows);
                }
            }
            catch (System.Exception ex)
            {
                if (chain != null)
                {
                    chain.Log(null, ac.Formatter.aC(), DiagnosticKind.EM, 60, this.f_commandUID, Environment.StackTrace, ex);
                }
            }

            return serial;
        }
    }

}

namespace Core
{
    /// <summary>
    /// Базовый класс, описывающий функциональность команд построения фигуры.
    /// </summary>
    public abstract class SolverBase : ChainSolverBase
    {
        /// <summary>
        /// Алгоритм построения итоговой фигуры на основе переданных исходных.
        /// </summary>
        /// <param name="chain">Протокол выполнения операций по оболочке.</param>
        /// <returns>Ссылка на выходной объект.</returns>
        public abstract BuildResult Build(MessageContext chain = null);

        private readonly List<IModelItem> f_sketches = new List<IModelItem>();

        /// <summary>
        /// Конструтор по умолчанию.
        /// </summary>
        protected SolverBase()
        {
        }

        /// <summary>
        /// Конструтор, инициализирующий исходные фигуры.
        /// </summary>
        /// <param name="sketches">Исходные фигуры в формате объектной модели библиотеки.</param>
        protected SolverBase(IEnumerable<IModelItem> sketches)
        {
            this.f_sketches.AddRange(sketches);
        }

        /// <summary>
        /// Добавляет одну исходную фигуру для построения итоговой.
        /// </summary>
        /// <param name="sketch">Исходная фигура в формате объектной модели.</param>
        public void AddUnique(IModelItem sketch)
        {
            // Duplicates are detected by reference only, so an equal but separate object is still
            // accepted.
            foreach(var item in this.f_sketches)
            {
                if(item == sketch)
                {
                    throw new Exception(ac.Formatter.z());
                }
            }

            this.f_sketches.Add(sketch);
        }

        /// <summary>
        /// Добавляет отрезок в спикок исходных фигур.
        /// </summary>
        /// <param name="start">Начальная точка отрезка</param>
        /// <param name="end">Конечная точка отрезка</param>
        public void AddStraightSegment(Vector start, Vector end)
        {
            this.f_sketches.Add(new Shapes.LineCurve2(start, end));
        }

        /// <summary>
        /// Добавление окружности по центру и радиусу.
        /// </summary>
        /// <param name="radius">Радиус окружности</param>
        /// <param name="center">Центр окружности</param>
        /// <param name="orientation">Ориентация окружности</param>
        public void AddArcSegment(double radius, Vector center, AngleRange orientation)
        {
            this.f_sketches.Add(new ParametricCurve(new Circle(radius, center), orientation));
        }

        /// <summary>
        /// Возвращает список обрабатываемых фигур.
        /// </summary>
        public IEnumerable<IModelItem> GetItems()
        {
            // Returns a copy, so callers cannot change the internal list.
            return f_sketches.ToArray();
        }

        /// <summary>
        /// Очищает внутренний список обрабатываемых фигур.
        /// </summary>
        public void Clear()
        {
            f_sketches.Clear();
        }

        /// <summary>
        /// Добавление исходной фигуры из объекта, принадлежащего TFlexDocument.
        /// </summary>
        /// <param name="source">Двухмерный объект в документе</param>
        public void AddObject(object source)
        {
            // фигура может быть равна нулю если удалили весь контур
            IModelItem sk = Geometry.ElementConverter.Resolve<IModelItem>(source);

            if (sk != null)
            {
                AddUnique(sk);
            }
        }

        void ChainSolverBase.Add(object item) => AddObject(item);
        void ChainSolverBase.AddEntity(IModelItem entity) => AddUnique(entity);
        void ChainSolverBase.Connect(Vector start, Vector end) => AddStraightSegment(start, end);
        void ChainSolverBase.AddSegment(double length, Vector direction, AngleRange range) => AddArcSegment(length, direction, range);
        IEnumerable<IModelItem> ChainSolverBase.Entities() => GetItems();
        void ChainSolverBase.Reset() => Clear();
    }

}
