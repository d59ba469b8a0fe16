namespace ac
{
    /// <summary>
    /// Hidden strings of the part; each accessor returns its own name.
    /// </summary>
    internal static class Formatter
    {
        /// <summary>
        /// Each value is the method's own name through nameof, so renaming a method changes the
        /// text it returns. Many pairs differ only in case (E and e, Y and y, aB and ab), and so do
        /// their strings. A case-insensitive comparison can't tell those pairs apart.
        /// </summary>
        public static string C() => nameof(C);
        public static string E() => nameof(E);
        public static string F() => nameof(F);
        public static string G() => nameof(G);
        public static string I() => nameof(I);
        public static string J() => nameof(J);
        public static string K() => nameof(K);
        public static string L() => nameof(L);
        public static string M() => nameof(M);
        public static string N() => nameof(N);
        public static string O() => nameof(O);
        public static string P() => nameof(P);
        public static string Q() => nameof(Q);
        public static string R() => nameof(R);
        public static string V() => nameof(V);
        public static string Y() => nameof(Y);
        public static string Z() => nameof(Z);
        public static string aB() => nameof(aB);
        public static string aC() => nameof(aC);
        public static string aa() => nameof(aa);
        public static string ab() => nameof(ab);
        public static string d() => nameof(d);
        public static string e() => nameof(e);
        public static string f() => nameof(f);
        public static string g() => nameof(g);
        public static string h() => nameof(h);
        public static string i() => nameof(i);
        public static string j() => nameof(j);
        public static string k() => nameof(k);
        public static string l() => nameof(l);
        public static string m() => nameof(m);
        public static string n() => nameof(n);
        public static string o() => nameof(o);
        public static string p() => nameof(p);
        public static string q() => nameof(q);
        public static string v() => nameof(v);
        public static string y() => nameof(y);
        public static string z() => nameof(z);
    }
}
