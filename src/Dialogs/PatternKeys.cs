namespace Dialogs
{
    /// <summary>
    /// String keys for pattern and dimension parameters; prefixed keys have an index appended.
    /// </summary>
    public static class PatternKeys
    {

        /// <summary>Число внешних размеров</summary>
        public const string DimCount = "dim_count";
        /// <summary>Линейные размеры по длине</summary>
        public const string DimPrefix = "dim_";
        /// <summary>Линейные размеры по ширине</summary>
        public const string DimVPrefix = "dimv_";
        /// <summary>Линейные размеры по высоте</summary>
        public const string DimHPrefix = "dimh_";
        /// <summary>Массив вертикальных линейных размеров</summary>
        public const string DimArrVPrefix = "dim_arr_v_";
        /// <summary>Массив горизонтальных линейных размеров</summary>
        public const string DimArrHPrefix = "dim_arr_h_";
        /// <summary>Направление проецирования профиля</summary>
        public const string ProjDir = "proj_dir";
        /// <summary>Угол поворота профиля</summary>
        public const string ProjRot = "proj_rot";
        /// <summary>Точки внутренней кривой</summary>
        public const string InnerInner = "inner_inner";
        /// <summary>Точки внешней кривой</summary>
        public const string InnerOuter = "inner_outer";
        /// <summary>Точки внутренней кривой</summary>
        public const string OuterInner = "outer_inner";
        /// <summary>Точки внешней кривой</summary>
        public const string OuterOuter = "outer_outer";
        /// <summary>
        /// Keys for the side or position of an element relative to the profile.
        /// </summary>
        public const string Above = "above";
        public const string Under = "under";
        public const string Inside = "inside";
        public const string Left = "left";
        public const string Right = "right";
        /// <summary>
        /// Interior has the same text as Inside, so the two keys name the same parameter and cannot
        /// be told apart.
        /// </summary>
        public const string Interior = "inside";

    }

}
