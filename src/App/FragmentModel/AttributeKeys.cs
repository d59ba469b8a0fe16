/*
 * Holds attribute names and a Guid, each read once from the string table when the type is first
 * used. The converter writes SourceObjectIdAttribute onto each new fragment and later searches for
 * it to remap references. If the Guid text fails to parse, type initialization throws, and none of
 * these fields can be used.
 */
using System;
using StringStore;

namespace App.FragmentModel
{
	internal static class AttributeKeys
	{
		public static readonly string SourceObjectIdAttribute = StringTable.StringAt1275();

		public static readonly Guid AttributeGuid = Guid.Parse(StringTable.StringAt1273());
		public static readonly string AttributeKeyD = StringTable.StringAt1277();
		public static readonly string AttributeKeyF = StringTable.StringAt1279();
		public static readonly string AttributeKeyH = StringTable.StringAt1281();
		public static readonly string AttributeKeyJ = StringTable.StringAt1283();
		public static readonly string AttributeKeyB = StringTable.StringAt1272();
		public static readonly string AttributeKeyC = StringTable.StringAt1276();
		public static readonly string AttributeKeyE = StringTable.StringAt1278();
		public static readonly string AttributeKeyG = StringTable.StringAt1280();
		public static readonly string AttributeKeyI = StringTable.StringAt1282();
		public static readonly string AttributeKeyK = StringTable.StringAt1284();
	}
}
