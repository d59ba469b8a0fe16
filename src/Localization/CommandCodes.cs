/*
 * Supplies integer codes through static methods, each returning the number written in its name,
 * except Code1054b, which also returns 1054. All values lie between 1000 and 1060, except
 * Code4000.
 */
namespace Localization
{
	/// <summary>
	/// These are methods rather than const fields, so the values are produced at run time. They
	/// cannot serve as case labels, attribute arguments or default parameter values, and callers
	/// compare the returned int instead.
	/// </summary>
	public static class CommandCodes
	{
		public static int Code1018()
		{
			return 1018;
		}

		public static int Code1059()
		{
			return 1059;
		}

		public static int Code1019()
		{
			return 1019;
		}

		public static int Code1057()
		{
			return 1057;
		}

		public static int Code1020()
		{
			return 1020;
		}

		public static int Code1021()
		{
			return 1021;
		}

		public static int Code1005()
		{
			return 1005;
		}

		public static int Code1048()
		{
			return 1048;
		}

		public static int Code1047()
		{
			return 1047;
		}

		public static int Code1014()
		{
			return 1014;
		}

		public static int Code1043()
		{
			return 1043;
		}

		public static int Code1044()
		{
			return 1044;
		}

		public static int Code1001()
		{
			return 1001;
		}

		public static int Code1054()
		{
			return 1054;
		}

		public static int Code1060()
		{
			return 1060;
		}

		/// <summary>
		/// The only code outside the 1000 to 1060 band that the other methods use.
		/// </summary>
		public static int Code4000()
		{
			return 4000;
		}

		public static int Code1051()
		{
			return 1051;
		}

		public static int Code1052()
		{
			return 1052;
		}

		public static int Code1007()
		{
			return 1007;
		}

		public static int Code1000()
		{
			return 1000;
		}

		public static int Code1012()
		{
			return 1012;
		}

		public static int Code1058()
		{
			return 1058;
		}

		public static int Code1042()
		{
			return 1042;
		}

		public static int Code1022()
		{
			return 1022;
		}

		public static int Code1015()
		{
			return 1015;
		}

		public static int Code1046()
		{
			return 1046;
		}

		public static int Code1026()
		{
			return 1026;
		}

		public static int Code1027()
		{
			return 1027;
		}

		public static int Code1056()
		{
			return 1056;
		}

		public static int Code1028()
		{
			return 1028;
		}

		public static int Code1030()
		{
			return 1030;
		}

		public static int Code1036()
		{
			return 1036;
		}

		public static int Code1032()
		{
			return 1032;
		}

		public static int Code1033()
		{
			return 1033;
		}

		public static int Code1040()
		{
			return 1040;
		}

		public static int Code1034()
		{
			return 1034;
		}

		public static int Code1035()
		{
			return 1035;
		}

		public static int Code1031()
		{
			return 1031;
		}

		public static int Code1029()
		{
			return 1029;
		}

		public static int Code1053()
		{
			return 1053;
		}

		public static int Code1016()
		{
			return 1016;
		}

		/// <summary>
		/// Returns 1054 just as Code1054 does, so a caller that checks the value cannot tell which
		/// of the two methods produced it.
		/// </summary>
		public static int Code1054b()
		{
			return 1054;
		}

		public static int Code1055()
		{
			return 1055;
		}

		public static int Code1050()
		{
			return 1050;
		}
	}
}
