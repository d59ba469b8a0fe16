/*
 * Implements a fragment-settings deserializer that ignores its node and version and always returns
 * null.
 */
using System;
using System.Xml;
using App.Model.Processing;
using Dimensioning;

namespace App.Ranges
{
	internal class NullResolver : IDeserializer<FragmentSettings>
	{
		public FragmentSettings Deserialize(XmlNode node, Version version)
		{
			return null;
		}
	}
}
