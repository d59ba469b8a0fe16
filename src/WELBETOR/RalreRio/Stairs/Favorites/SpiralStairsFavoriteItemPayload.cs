/*
 * Holds a stair's settings as one XML string plus a version number. StoreVariables fills
 * VariablesXml from a FragmentSettings and stamps the current version. RestoreVariables loads that
 * XML back into a FragmentSettings and then recalculates its dimensions.
 */
using System.Reflection;
using System.Xml;
using Stairs.Favorites;
using Stairs.Resources;

namespace WELBETOR.RalreRio.Stairs.Favorites
{
	/// <summary>Модель избранного для лестницы.</summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	public class SpiralStairsFavoriteItemPayload
	{
		#region Константы

		/// <summary>Текущая версия.</summary>
		public const int CurrentVersion = 1;

		#endregion

		#region Свойства

		/// <summary>Variables.xml.</summary>
		public string VariablesXml { get; set; }

		/// <summary>Установить состояние строгих атрибутов в виде xml.</summary>
		/// <param name="fragment">Лестница.</param>
		[Obfuscation(Exclude = false)]
		public void StoreVariables(FragmentSettings fragment)
		{
			if (fragment == null)
				return;

			var xml = new XmlDocument();
			xml.AppendChild(xml.CreateElement(StringTable.LazyString83()));
			fragment.SaveToXml(xml.DocumentElement, StringTable.LazyString53());

			// Only the child element named by LazyString84 is kept; if it is absent, VariablesXml
			// becomes null and a later restore does nothing.
			VariablesXml = xml.DocumentElement[StringTable.LazyString84()]?.OuterXml;

			// Версия для миграций
			Version = CurrentVersion;
		}

		/// <summary>Установить состояние строгих атрибутов из xml.</summary>
		/// <param name="fragment">Лестница.</param>
		[Obfuscation(Exclude = false)]
		public void RestoreVariables(FragmentSettings fragment)
		{
			if (fragment == null || string.IsNullOrEmpty(VariablesXml))
				return;

			var xml = new XmlDocument();
			// Malformed text makes LoadXml throw an XmlException, which is not caught here.
			xml.LoadXml(VariablesXml);

			if (xml.DocumentElement == null)
				return;

			fragment.LoadFromXml(xml.DocumentElement);
			fragment.RecalculateDimensions();
		}

		/// <summary>Версия.</summary>
		public int Version { get; set; } = CurrentVersion;

		#endregion
	}
}
