namespace Geometry
{
    using System.Collections.Generic;
    using Shapes;
    using Geometry2;

    /// <summary>
    /// Создание и управление плоскостью моделирования.
    /// </summary>
    public static class ContextFactory
    {
        /// <summary>
        /// Создать новый контекст на плоскости.
        /// </summary>
        public static ChainSolverBase CreateLog()
        {
            // Both overloads return a RouteSolver typed as the base solver.
            return new RouteSolver();
        }

        /// <summary>
        /// Создать новый контекст на плоскости с определенным набором объектов.
        /// </summary>
        public static ChainSolverBase CreateLog(IEnumerable<IModelItem> list)
        {
            return new RouteSolver(list);
        }
    }
}
