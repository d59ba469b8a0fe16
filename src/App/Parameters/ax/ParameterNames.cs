namespace App.Parameters.ax
{
    /// <summary>
    /// The part's hidden names (fragment variables, item names, XML element names). Each accessor
    /// returns its own name, so keys stay distinct.
    /// </summary>
    internal static class ParameterNames
    {
        /// <summary>
        /// nameof is fixed at compile time, so renaming a method changes the string it returns and
        /// with it every stored key that uses it.
        /// </summary>
        public static string A() => nameof(A);
        public static string B() => nameof(B);
        public static string C() => nameof(C);
        public static string D() => nameof(D);
        public static string E() => nameof(E);
        public static string F() => nameof(F);
        public static string G() => nameof(G);
        public static string H() => nameof(H);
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
        public static string S() => nameof(S);
        public static string T() => nameof(T);
        public static string U() => nameof(U);
        public static string V() => nameof(V);
        public static string W() => nameof(W);
        public static string X() => nameof(X);
        public static string Y() => nameof(Y);
        public static string Z() => nameof(Z);
        /// <summary>
        /// Lowercase names differ from uppercase ones only by case. Any case-insensitive comparison
        /// would make A and a, or B and b, the same key.
        /// </summary>
        public static string a() => nameof(a);
        /// <summary>
        /// aA to aF and aa to ae are separate names, and none of them equals a.
        /// </summary>
        public static string aA() => nameof(aA);
        public static string aB() => nameof(aB);
        public static string aC() => nameof(aC);
        public static string aD() => nameof(aD);
        public static string aE() => nameof(aE);
        public static string aF() => nameof(aF);
        public static string aa() => nameof(aa);
        public static string ab() => nameof(ab);
        public static string ac() => nameof(ac);
        public static string ad() => nameof(ad);
        public static string ae() => nameof(ae);
        public static string b() => nameof(b);
        public static string c() => nameof(c);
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
        public static string r() => nameof(r);
        public static string s() => nameof(s);
        public static string t() => nameof(t);
        public static string u() => nameof(u);
        public static string v() => nameof(v);
        public static string w() => nameof(w);
        public static string x() => nameof(x);
        public static string y() => nameof(y);
        public static string z() => nameof(z);
        /// <summary>
        /// The compiler rejects two accessors with one name, so apart from case no two values here
        /// can be equal.
        /// </summary>
        public static string Active() => nameof(Active);
        public static string Angle() => nameof(Angle);
        public static string DefaultItem() => nameof(DefaultItem);
        public static string DefaultTag() => nameof(DefaultTag);
        public static string Depth() => nameof(Depth);
        public static string Diameter() => nameof(Diameter);
        public static string Height() => nameof(Height);
        public static string Hidden() => nameof(Hidden);
        public static string Item() => nameof(Item);
        public static string Items() => nameof(Items);
        /// <summary>
        /// LegacyVersion and Version are distinct keys, so neither can stand in for the other.
        /// </summary>
        public static string LegacyVersion() => nameof(LegacyVersion);
        public static string Length() => nameof(Length);
        public static string Level() => nameof(Level);
        public static string Locked() => nameof(Locked);
        public static string MaxLength() => nameof(MaxLength);
        public static string MinLength() => nameof(MinLength);
        public static string Mirrored() => nameof(Mirrored);
        public static string Note() => nameof(Note);
        public static string Offset() => nameof(Offset);
        public static string OuterDiameter() => nameof(OuterDiameter);
        public static string Profile() => nameof(Profile);
        public static string Reversed() => nameof(Reversed);
        public static string Ribs() => nameof(Ribs);
        public static string Root() => nameof(Root);
        public static string Segments() => nameof(Segments);
        public static string Tag() => nameof(Tag);
        public static string Teeth() => nameof(Teeth);
        public static string Thickness() => nameof(Thickness);
        public static string Undefined() => nameof(Undefined);
        public static string Version() => nameof(Version);
        public static string Visible() => nameof(Visible);
        public static string Width() => nameof(Width);
    }
}
