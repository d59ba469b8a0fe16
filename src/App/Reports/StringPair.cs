/*
 * An immutable pair of strings with value equality, usable as a hash key. Null arguments are
 * stored as empty strings, so (null, "a") equals ("", "a").
 */
using System;

namespace App.Reports
{
    public readonly struct StringPair : IEquatable<StringPair>
    {
        private readonly string first;

        private readonly string second;

        public StringPair(string first, string second)
        {
            this.first = first ?? string.Empty;
            this.second = second ?? string.Empty;
        }

        public string First()
        {
            return first;
        }

        public string Second()
        {
            return second;
        }

        public bool Equals(StringPair other)
        {
            // Both parts are compared ordinally and case-sensitively.
            return First() == other.First() && Second() == other.Second();
        }
        public override bool Equals(object obj)
        {
            if (obj is StringPair other)
            {
                return Equals(other);
            }
            return false;
        }
        public override int GetHashCode()
        {
            // Multiplication binds before XOR, so the first hash is scaled by 397 and then
            // combined. As a result, swapped pairs such as ("a","b") and ("b","a") usually hash
            // apart.
            return First().GetHashCode() * 397 ^ Second().GetHashCode();
        }
    }
}
