/*
 * Holds three strings that must not be null or empty and hands each back through its own getter:
 * GetName returns typeName, GetGroup creatorName and GetLabel versionName. No member changes them
 * after construction.
 */
namespace App.Utilities
{
    using System;
    using Stairs.Resources;

    public sealed class ItemIdentity
    {
        private readonly string typeName;
        private readonly string creatorName;
        private readonly string versionName;

        public ItemIdentity(string typeName, string creatorName, string versionNameValue)
        {
            // The arguments are checked in order, so when several are empty the exception reports
            // the first one. Nothing is stored until all three pass.
            if (string.IsNullOrEmpty(typeName))
            {
                throw new ArgumentException(StringTable.LazyString163(), StringTable.LazyString164());
            }
            if (string.IsNullOrEmpty(creatorName))
            {
                throw new ArgumentException(StringTable.LazyString165(), StringTable.LazyString166());
            }
            if (string.IsNullOrEmpty(versionNameValue))
            {
                throw new ArgumentException(StringTable.LazyString167(), StringTable.LazyString168());
            }
            this.typeName = typeName;
            this.creatorName = creatorName;
            this.versionName = versionNameValue;
        }

        public string GetName()
        {
            return this.typeName;
        }

        public string GetGroup()
        {
            return this.creatorName;
        }

        public string GetLabel()
        {
            return this.versionName;
        }
    }
}
