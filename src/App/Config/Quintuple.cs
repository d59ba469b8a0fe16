/*
 * Five public mutable fields; new instances start with default values.
 */
namespace App.Config
{
    public class Quintuple<T1, T2, T3, T4, T5>
    {
        public T1 First;
        public T2 Second;
        public T3 Third;
        public T4 Fourth;
        public T5 Fifth;
    }
}
