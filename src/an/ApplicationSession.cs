// Hidden strings of the beams-on-path plug-in: each accessor returns its own name.
namespace an
{
    /// <summary>
    /// A mix of properties and methods; either way each value is the member's own name, so a rename
    /// changes the text.
    /// </summary>
    internal static class ApplicationSession
    {
        public static string A() => nameof(A);
        public static string CommandName => nameof(CommandName);
        public static string OperationObjectType => nameof(OperationObjectType);
        public static string ClosedWireMessage => nameof(ClosedWireMessage);
        public static string RemoveBeamFailedMessage => nameof(RemoveBeamFailedMessage);

        /// <summary>
        /// MD5 yields 16 bytes, exactly what the Guid byte-array constructor takes, so a given name
        /// gives the same GUID on every run and machine. The constructor reads its first three
        /// groups little-endian, so the 36-character text doesn't show the hash bytes in order.
        /// </summary>
        private static string NameGuid(string name)
        {
            // A new hash object on each call, released by the using block. The GUID is recomputed
            // on every call, not cached.
            using (var md5 = System.Security.Cryptography.MD5.Create())
                return new System.Guid(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(name))).ToString();
        }
        public static string B() => nameof(B);
        public static string C() => nameof(C);
        public static string D() => nameof(D);
        public static string E() => nameof(E);
        public static string ElementFilter() => nameof(ElementFilter);
        public static string F() => nameof(F);
        public static string G() => nameof(G);
        public static string H() => nameof(H);
        public static string I() => nameof(I);
        public static string J() => nameof(J);
        public static string K() => nameof(K);
        public static string L() => nameof(L);
        public static string LabelSuffix() => nameof(LabelSuffix);
        public static string M() => nameof(M);
        public static string N() => nameof(N);
        public static string O() => nameof(O);
        public static string P() => nameof(P);
        public static string Q() => nameof(Q);
        public static string SelectedPropertyName() => nameof(SelectedPropertyName);
        public static string SeparatelyModePropertyName() => nameof(SeparatelyModePropertyName);
        public static string U() => nameof(U);
        public static string V() => nameof(V);
        public static string W() => nameof(W);
        public static string X() => nameof(X);
        public static string Y() => nameof(Y);
        public static string Z() => nameof(Z);
        /// <summary>
        /// a and A differ only in case, as do aB and ab and the other such pairs here, and their
        /// returned strings differ the same way.
        /// </summary>
        public static string a() => nameof(a);
        public static string aA() => nameof(aA);
        public static string aB() => nameof(aB);
        public static string aC() => nameof(aC);
        public static string aD() => nameof(aD);
        public static string aE() => nameof(aE);
        public static string aF() => nameof(aF);
        public static string aH() => nameof(aH);
        public static string aa() => nameof(aa);
        public static string ab() => nameof(ab);
        public static string ac() => nameof(ac);
        public static string ad() => nameof(ad);
        public static string ae() => nameof(ae);
        public static string af() => nameof(af);
        /// <summary>The default profile's GUID: the payload parses it, so it is a GUID made from the accessor's name.</summary>
        public static string ag() => NameGuid(nameof(ag));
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
        public static string u() => nameof(u);
        public static string v() => nameof(v);
        public static string w() => nameof(w);
        public static string x() => nameof(x);
        public static string y() => nameof(y);
        public static string z() => nameof(z);
    }
}
