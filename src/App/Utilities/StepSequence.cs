/*
 * Yields steps up to 3. ComputeStep starts at 2 when start is 1 or strict is true, otherwise at 1.
 */
using System.Collections.Generic;

namespace App.Utilities {
    public static class StepSequence {
        const int FirstStep = 1;

        const int MinStep = 1;

        const int MaxStep = 3;

        /// <summary>
        /// Перечисляет шаги от начального до последнего.
        /// </summary>
        public static IEnumerable<int> GenerateSequence( int start, bool strict ) {
            for( int step = ComputeStep( start, strict ); step <= MaxStep; step++ ) {
                yield return step;
            }
        }

        /// <summary>
        /// Возвращает начальный шаг последовательности.
        /// </summary>
        internal static int ComputeStep( int start, bool strict ) {
            // For example, start 1 gives 2, 3 whatever strict is, while start 5 gives 1, 2, 3
            // unless strict is true.
            if( start == FirstStep ) {
                return 2;
            }

            if( !strict ) {
                return 1;
            }

            return 2;
        }
    }
}
