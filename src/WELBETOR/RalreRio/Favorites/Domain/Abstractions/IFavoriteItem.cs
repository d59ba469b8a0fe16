/*
 * Defines a named favorite with a Guid identity and flags for standard and last-values entries;
 * the properties are read-only here, so state changes only through the methods.
 */
using System;
using System.Reflection;
using Newtonsoft.Json;

namespace WELBETOR.RalreRio.Favorites.Domain.Abstractions
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public interface IFavoriteItem
    {
        Guid Id { get; }

        string Name { get; }

        /// <summary>
        /// Newtonsoft skips this property when serializing, so selection state stays out of JSON
        /// output.
        /// </summary>
        [JsonIgnore]
        bool IsSelected { get; }

        bool IsStandard { get; }

        bool IsLastValues { get; }

        void Select();

        void Unselect();

        void Rename(string newName);
    }
}
