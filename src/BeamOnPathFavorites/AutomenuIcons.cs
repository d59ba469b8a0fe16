/*
 * Registers seven automenu icons with CustomCommand and keeps the integer ids it returns. Each id
 * comes from CustomCommand.RegisterAutomenuIcon, given a Guid parsed from one of
 * ApplicationSession's strings and an image. All seven calls run as static field initializers, in
 * declaration order, when the class is first initialized.
 */
using c;
using E;
using WELBETOR.RalreRio.Plugins.Core;
using N;
using Resources;
using System.Drawing;
using TFlex.Command;

namespace BeamOnPathFavorites
{
	using WELBETOR.RalreRio.Plugins.Beams.OnPath;
	using IconConverter = c.IconLoader;

	internal class AutomenuIcons
	{
		public static readonly int IconIdFirst = CustomCommand.RegisterAutomenuIcon(new System.Guid(ApplicationSession.GetString71()), IconConverter.A(TrimIcons.B()));

		public static readonly int IconIdSecond = CustomCommand.RegisterAutomenuIcon(new System.Guid(ApplicationSession.GetString72()), IconConverter.A(TrimIcons.ai()));

		public static readonly int IconIdThird = CustomCommand.RegisterAutomenuIcon(new System.Guid(ApplicationSession.GetString73()), IconConverter.A(TrimIcons.bi()));

		public static readonly int IconIdFourth = CustomCommand.RegisterAutomenuIcon(new System.Guid(ApplicationSession.GetString74()), IconConverter.A(TrimIcons.Bb()));

		public static readonly int IconIdFifth = CustomCommand.RegisterAutomenuIcon(new System.Guid(ApplicationSession.GetString75()), IconConverter.A(TrimIcons.aW()));

		public static readonly int IconIdSixth = CustomCommand.RegisterAutomenuIcon(new System.Guid(ApplicationSession.GetString76()), IconConverter.A(TrimIcons.ba()));

		/// <summary>
		/// Unlike the six ids above, this one passes the result of IconResources.aq() straight
		/// through, without going through IconConverter.A.
		/// </summary>
		public static readonly int IconIdSeventh = CustomCommand.RegisterAutomenuIcon(new System.Guid(ApplicationSession.GetString77()), IconResources.aq());

		private static Icon ToIcon(Bitmap bitmap)
		{
			// GetHicon makes a new icon handle from the bitmap, and Icon.FromHandle wraps that
			// handle.
			return Icon.FromHandle(bitmap.GetHicon());
		}
	}
}
