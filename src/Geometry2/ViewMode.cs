namespace Geometry2 {
    /// <summary>Тип проверки на совпадение.</summary>
    public enum ViewMode {
        /// <summary>
        /// Wireframe is 0, so it is the default for an uninitialised ViewMode.
        /// </summary>
        Wireframe,
        /// <summary>Ещё проверяет что cсс определён.</summary>
        Shaded,
        /// <summary>Проверка на совпадение даже направлений.</summary>
        Rendered
    }
}
