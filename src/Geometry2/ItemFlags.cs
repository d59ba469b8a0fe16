using System;

namespace Geometry2 {
    /// <summary>Параметры, используемые при подсчете длины кривой.</summary>
    [Flags]
    public enum ItemFlags {
        //Стартовые значения.
        None = 0,

        /// <summary>Расчитать длину кривой снизу.</summary>
        Visible = (1 << 0),

        /// <summary>Расчитать длину кривой сверху.</summary>
        Locked = (1 << 1),

        /// <summary>Расчитать длину кривой снизу и сверху.</summary>
        Selected = (Visible | Locked),

        /// <summary>Получить бесконечность для кривых без начала или конца.</summary>
        Hidden = (1 << 2),

        /// <summary>Расчитать длину снизу и сверху кривых без начала или конца.</summary>
        All = (Selected | Hidden)
    }
}
