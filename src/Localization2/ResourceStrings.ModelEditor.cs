namespace Localization2
{
	// Hidden-string accessors ModelEditor calls: each returns its own name, so keys stay distinct.
	internal partial class ResourceStrings
	{
		/// <summary>
		/// nameof is fixed at compile time, so the returned text never depends on culture, and
		/// renaming a method changes the key it yields.
		/// </summary>
		public static string aaA() => nameof(aaA);

		public static string aaB() => nameof(aaB);

		public static string aaC() => nameof(aaC);

		public static string aaD() => nameof(aaD);

		public static string aaE() => nameof(aaE);

		public static string aaF() => nameof(aaF);

		public static string aaG() => nameof(aaG);

		public static string aaH() => nameof(aaH);

		public static string aaI() => nameof(aaI);

		public static string aaJ() => nameof(aaJ);

		public static string aaK() => nameof(aaK);

		public static string aaL() => nameof(aaL);

		public static string aaM() => nameof(aaM);

		public static string aaN() => nameof(aaN);

		public static string aaO() => nameof(aaO);

		public static string aaP() => nameof(aaP);

		public static string aaQ() => nameof(aaQ);

		/// <summary>
		/// aaa and aaA differ only in letter case, as do their results; a lookup that ignores case
		/// would merge them into one key.
		/// </summary>
		public static string aaa() => nameof(aaa);

		public static string aab() => nameof(aab);

		public static string aac() => nameof(aac);

		public static string aad() => nameof(aad);

		public static string aae() => nameof(aae);

		public static string aaf() => nameof(aaf);

		public static string aag() => nameof(aag);

		public static string aah() => nameof(aah);

		public static string aai() => nameof(aai);

		public static string aaj() => nameof(aaj);

		public static string aak() => nameof(aak);

		public static string aal() => nameof(aal);

		public static string aam() => nameof(aam);

		public static string aao() => nameof(aao);

		public static string aap() => nameof(aap);

		public static string amV() => nameof(amV);
	}
}
