/*
 * Registers eleven automenu icons with the TFlex command API and keeps the integer id returned for
 * each in a static read-only field. Each registration pairs a GUID parsed from a string-table
 * entry with an icon image. All but one image go through IconLoader.A; the longhole one comes
 * straight from IconLabels.Bc. Registration runs from the static field initializers, in
 * declaration order, once when the class is initialized, not when an instance is constructed.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows;
using System.Windows.Media.Animation;
using TFlex.Command;

namespace ParameterDialogs
{
	public sealed class AutomenuIconRegistry
	{
		public AutomenuIconRegistry()
		{
		}

		/// <summary>
		/// A malformed or null GUID string throws during type initialization. That surfaces as a
		/// TypeInitializationException and leaves every id field of this class unreadable.
		/// </summary>
		public static readonly int ScrewIconId = CustomCommand.RegisterAutomenuIcon(Guid.Parse(Localization.StringTable.GetString99()), global::c.IconLoader.A(IconCatalogs.IconCatalog.aS()));
		public static readonly int NutIconId = CustomCommand.RegisterAutomenuIcon(Guid.Parse(Localization.StringTable.GetString100()), global::c.IconLoader.A(IconCatalogs.IconCatalog.Bc()));
		public static readonly int WasherIconId = CustomCommand.RegisterAutomenuIcon(Guid.Parse(Localization.StringTable.GetString101()), global::c.IconLoader.A(IconCatalogs.IconCatalog.c()));
		public static readonly int DrillIconId = CustomCommand.RegisterAutomenuIcon(Guid.Parse(Localization.StringTable.GetString102()), global::c.IconLoader.A(IconCatalogs.IconCatalog.D()));
		public static readonly int BoreHoleIconId = CustomCommand.RegisterAutomenuIcon(Guid.Parse(Localization.StringTable.GetString103()), global::c.IconLoader.A(IconCatalogs.IconCatalog.BI()));
		public static readonly int LongholeIconId = CustomCommand.RegisterAutomenuIcon(Guid.Parse(Localization.StringTable.GetString104()), Labels.IconLabels.Bc());
		public static readonly int ArrayIconId = CustomCommand.RegisterAutomenuIcon(Guid.Parse(Localization.StringTable.GetString105()), global::c.IconLoader.A(IconCatalogs.IconCatalog.C()));
		public static readonly int ThreadIconId = CustomCommand.RegisterAutomenuIcon(Guid.Parse(Localization.StringTable.GetString106()), global::c.IconLoader.A(IconCatalogs.IconCatalog.Bn()));
		/// <summary>
		/// new Guid(string) accepts the same formats as Guid.Parse, so these two entries register
		/// like the others.
		/// </summary>
		public static readonly int InsertIconId = CustomCommand.RegisterAutomenuIcon(new Guid(Localization.StringTable.GetString107()), global::c.IconLoader.A(IconCatalogs.IconCatalog.Be()));
		public static readonly int CounterboreIconId = CustomCommand.RegisterAutomenuIcon(new Guid(Localization.StringTable.GetString108()), global::c.IconLoader.A(IconCatalogs.IconCatalog.BE()));
		public static readonly int ChamferIconId = CustomCommand.RegisterAutomenuIcon(Guid.Parse(Localization.StringTable.GetString109()), global::c.IconLoader.A(IconCatalogs.IconCatalog.bA()));
		
	}
}
