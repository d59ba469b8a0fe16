namespace App.Fragments
{
    /// <summary>Two paths found together in a fragment (its two edge paths): GetFirst() the first, GetSecond() the second.</summary>
    public class PathPair<T1, T2>
    {
        private readonly T1 first;
        private readonly T2 second;

        public PathPair(T1 first, T2 second)
        {
            this.first = first;
            this.second = second;
        }

        public T1 GetFirst() => first;

        public T2 GetSecond() => second;
    }
}
