/*
 * Mutable three-field generic container whose text form joins the values' ToString results with a
 * resource string between each pair.
 */
using Localization2;

namespace App.Config
{
    public class Triple<T1, T2, T3>
    {
        public T1 First;
        public T2 Second;
        public T3 Third;

        public Triple()
        {
        }

        public Triple(T1 first, T2 second, T3 third)
        {
            First = first;
            Second = second;
            Third = third;
        }

        public override string ToString()
        {
            // Calls ToString on each field directly, so all three must be non-null.
            return First.ToString() + ResourceStrings.yj() + Second.ToString() + ResourceStrings.yj() + Third.ToString();
        }
    }
}
