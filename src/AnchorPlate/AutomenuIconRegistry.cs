/*
 * Registers twelve automenu icons through CustomCommand.RegisterAutomenuIcon and keeps the int
 * each call returns. Each registration pairs a Guid parsed from a StringPool text with the result
 * of IconLoader.A for a FormCaptions value. All of it runs in the type initializer, once, the
 * first time any field of AutomenuIconRegistry is read, and in the textual order of the fields.
 */
using System;
using c;
using m;
using Strings;
using TFlex;
using TFlex.Command;

namespace AnchorPlate
{
	/// <summary>
	/// Holds only static fields, so creating an instance adds nothing; read a field to get the id
	/// returned for its registration.
	/// </summary>
	public sealed class AutomenuIconRegistry
	{
		/// <summary>
		/// If any StringPool text is not a valid Guid, Guid.Parse throws FormatException inside the
		/// type initializer. That surfaces as TypeInitializationException and leaves every field of
		/// this class unusable, not just the bad one.
		/// </summary>
		public static readonly int AutomenuIconId01 = CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringPool.LazyText33()), IconLoader.A(FormCaptions.aS()));
		public static readonly int AutomenuIconId02 = CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringPool.LazyText34()), IconLoader.A(FormCaptions.f()));
		public static readonly int AutomenuIconId03 = CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringPool.LazyText35()), IconLoader.A(FormCaptions.c()));
		public static readonly int AutomenuIconId04 = CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringPool.LazyText36()), IconLoader.A(FormCaptions.D()));
		public static readonly int AutomenuIconId05 = CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringPool.LazyText37()), IconLoader.A(FormCaptions.C()));
		public static readonly int AutomenuIconId06 = CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringPool.LazyText38()), IconLoader.A(FormCaptions.Bc()));
		public static readonly int AutomenuIconId07 = CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringPool.LazyText39()), IconLoader.A(FormCaptions.BI()));
		public static readonly int AutomenuIconId08 = CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringPool.LazyText40()), IconLoader.A(FormCaptions.Bn()));
		public static readonly int AutomenuIconId09 = CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringPool.LazyText41()), IconLoader.A(FormCaptions.bA()));
		public static readonly int AutomenuIconId10 = CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringPool.LazyText42()), IconLoader.A(FormCaptions.bi()));
		public static readonly int AutomenuIconId11 = CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringPool.LazyText43()), IconLoader.A(FormCaptions.bj()));
		public static readonly int AutomenuIconId12 = CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringPool.LazyText44()), IconLoader.A(FormCaptions.bk()));
	}
}
