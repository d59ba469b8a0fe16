/*
 * Mutable container for four values of independent types held in public fields; the empty
 * constructor leaves each at its type's default.
 */
namespace App.Config
{
    public class Quadruple<T1, T2, T3, T4>
    {
        public T1 First;
        public T2 Second;
        public T3 Third;
        public T4 Fourth;

        public Quadruple()
        {
        }

        public Quadruple(T1 first, T2 second, T3 third, T4 fourth)
        {
            First = first;
            Second = second;
            Third = third;
            Fourth = fourth;
        }
    }
}
