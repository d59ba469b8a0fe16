namespace E
{
    /// <summary>
    /// Hidden message texts: each accessor returns its own name.
    /// </summary>
    public static class MessageCatalog
    {
        /// <summary>
        /// Unlike the other classes here, this one is public, so it can be reached from outside the
        /// assembly. Each value is the member's own name.
        /// </summary>
        public static string ag() => nameof(ag);
        /// <summary>
        /// The single letters come in case pairs such as A and a. Their strings differ only in
        /// case, so lookups keyed on them must be case-sensitive or the two collide.
        /// </summary>
        public static string A() => nameof(A);
        public static string a() => nameof(a);
        public static string B() => nameof(B);
        public static string b() => nameof(b);
        public static string C() => nameof(C);
        public static string c() => nameof(c);
        public static string D() => nameof(D);
        public static string d() => nameof(d);
        public static string E() => nameof(E);
        public static string e() => nameof(e);
        public static string F() => nameof(F);
        public static string f() => nameof(f);
        public static string H() => nameof(H);
        public static string h() => nameof(h);
        public static string I() => nameof(I);
        public static string i() => nameof(i);
        public static string J() => nameof(J);
        public static string j() => nameof(j);
        public static string K() => nameof(K);
        public static string k() => nameof(k);
        public static string L() => nameof(L);
        public static string l() => nameof(l);
        public static string M() => nameof(M);
        public static string m() => nameof(m);
        public static string N() => nameof(N);
        public static string n() => nameof(n);
        public static string O() => nameof(O);
        public static string o() => nameof(o);
        public static string P() => nameof(P);
        public static string p() => nameof(p);
        public static string Q() => nameof(Q);
        public static string q() => nameof(q);
        public static string R() => nameof(R);
        public static string r() => nameof(r);
        public static string S() => nameof(S);
        public static string s() => nameof(s);
        public static string T() => nameof(T);
        /// <summary>
        /// t also exists in ErrorMessages, and returns the same string there.
        /// </summary>
        public static string t() => nameof(t);
        public static string U() => nameof(U);
        public static string u() => nameof(u);
        public static string V() => nameof(V);
        public static string v() => nameof(v);
        public static string W() => nameof(W);
        public static string w() => nameof(w);
        public static string X() => nameof(X);
        public static string x() => nameof(x);
        public static string Y() => nameof(Y);
        public static string y() => nameof(y);
        /// <summary>
        /// z also exists in Strings2 with the same string.
        /// </summary>
        public static string z() => nameof(z);
        public static string aA() => nameof(aA);
        public static string Z() => nameof(Z);
        public static string aa() => nameof(aa);
        public static string aB() => nameof(aB);
        public static string ab() => nameof(ab);
        public static string aC() => nameof(aC);
        public static string ac() => nameof(ac);
        public static string aD() => nameof(aD);
        public static string ad() => nameof(ad);
        public static string aE() => nameof(aE);
        public static string ae() => nameof(ae);
        public static string aF() => nameof(aF);
        public static string af() => nameof(af);
        public static string aG() => nameof(aG);
        public static string aH() => nameof(aH);
        public static string ah() => nameof(ah);
        /// <summary>
        /// aI and aL also exist in ErrorMessages, and return the same strings there.
        /// </summary>
        public static string aI() => nameof(aI);
        public static string ai() => nameof(ai);
        public static string aJ() => nameof(aJ);
        public static string aj() => nameof(aj);
        public static string aK() => nameof(aK);
        public static string ak() => nameof(ak);
        public static string aL() => nameof(aL);
        public static string al() => nameof(al);
        public static string aM() => nameof(aM);
        /// <summary>
        /// am also exists in Strings2 with the same string.
        /// </summary>
        public static string am() => nameof(am);
        public static string aN() => nameof(aN);
        public static string an() => nameof(an);
        public static string aO() => nameof(aO);
        public static string ao() => nameof(ao);
        public static string aP() => nameof(aP);
    }
}
