namespace App.Modeling
{
    internal static class StairKindResolver
    {
        /// <summary>
        /// Возвращает схему сопряжения ступеней.
        /// Если требуется вращение, выбирается схема сопряжения <see cref="Stage.Complete"/>.
        /// Если требуется смещение, выбирается схема сопряжения <see cref="Stage.Active"/>.
        /// Иначе выбирается <see cref="Stage.Initial"/> (простая).
        /// </summary>
        public static Stage ResolveKind(l.ModelParameters parameters) =>
            ResolveKindFromFlags(parameters.G(), parameters.g());

        /// <summary>
        /// Any flag other than Yes gives Initial, whatever itemFlag is. With Yes, Rotation gives
        /// Complete and every other item flag gives Active.
        /// </summary>
        internal static Stage ResolveKindFromFlags(L.BoolFlag flag, k.ItemFlag itemFlag)
        {
            if (flag != L.BoolFlag.Yes)
                return Stage.Initial;
            return itemFlag == k.ItemFlag.Rotation ? Stage.Complete : Stage.Active;
        }
    }
}
