namespace at
{
    /// <summary>
    /// Accessors of hidden strings of the import (resource names and keys, argument names); each returns its own name.
    /// </summary>
    internal static class ResourceKeys
    {
        public static string a() => nameof(a);

        public static string A() => nameof(A);

        public static string b() => nameof(b);

        public static string B() => nameof(B);

        public static string c() => nameof(c);

        public static string C() => nameof(C);

        public static string d() => nameof(d);

        public static string D() => nameof(D);

        public static string E() => nameof(E);

        public static string aT() => nameof(aT);
    }
}
