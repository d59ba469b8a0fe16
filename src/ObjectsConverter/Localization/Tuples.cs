/*
 * Immutable generic tuples with two, four and five components that compare by value. Equals checks
 * components pairwise through EqualityComparer<T>.Default, GetHashCode folds the component hashes
 * in a fixed order, and ToString fills a format string from the string table. Because equal
 * instances always produce equal hashes, these tuples work as dictionary or grouping keys.
 */
namespace ObjectsConverter.Localization
{
    #region Anonymous types

    // ReSharper disable All

    internal sealed class Quadruple<T0, T1, T2, T3>
    {
        /// <summary>
        /// Hides the backing field from debugger variable windows, so only the accessor values are
        /// shown.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly T0 first;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly T1 second;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly T2 third;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly T3 fourth;

        /// <summary>
        /// Accessors are methods rather than properties, so callers write First() and not First.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public T0 First() => first;

        [System.Runtime.CompilerServices.SpecialName]
        public T1 Second() => second;

        [System.Runtime.CompilerServices.SpecialName]
        public T2 Third() => third;

        [System.Runtime.CompilerServices.SpecialName]
        public T3 Fourth() => fourth;

        /// <summary>
        /// Stores the arguments without checks, so null components are allowed. The fields are
        /// readonly, so the tuple never changes after construction, though the objects it refers to
        /// may still change.
        /// </summary>
        [System.Diagnostics.DebuggerHidden]
        public Quadruple(T0 first, T1 second, T2 third, T3 fourth)
        {
            this.first = first;
            this.second = second;
            this.third = third;
            this.fourth = fourth;
        }

        [System.Diagnostics.DebuggerHidden]
        public override bool Equals(object value)
        {
            // The as cast yields null for any other type, including a Quadruple with different
            // type arguments, so such a value is never equal.
            Quadruple<T0, T1, T2, T3> other = value as Quadruple<T0, T1, T2, T3>;

            // Returns true at once for the same reference. Otherwise all four components must
            // match, and the default comparer treats two null components as equal.
            return object.ReferenceEquals(this, other) || other != null && System.Collections.Generic.EqualityComparer<T0>.Default.Equals(first, other.first) && System.Collections.Generic.EqualityComparer<T1>.Default.Equals(second, other.second) && System.Collections.Generic.EqualityComparer<T2>.Default.Equals(third, other.third) && System.Collections.Generic.EqualityComparer<T3>.Default.Equals(fourth, other.fourth);
        }

        [System.Diagnostics.DebuggerHidden]
        public override int GetHashCode()
        {
            // Starts from a class-specific seed, then for each component multiplies by -1521134295
            // and adds that component's hash. A null component contributes 0. Earlier components
            // are multiplied more times, so swapping two differing components usually changes the
            // hash. The unchecked block covers only the seed product, and the later
            // multiplications wrap under the default unchecked context.
            return (((unchecked(1693456130 * -1521134295) + System.Collections.Generic.EqualityComparer<T0>.Default.GetHashCode(first)) * -1521134295 + System.Collections.Generic.EqualityComparer<T1>.Default.GetHashCode(second)) * -1521134295 + System.Collections.Generic.EqualityComparer<T2>.Default.GetHashCode(third)) * -1521134295 + System.Collections.Generic.EqualityComparer<T3>.Default.GetHashCode(fourth);
        }

        /// <summary>
        /// A null provider means the current culture is used. Each component is turned into a
        /// string before formatting, and a null component is passed as null, which string.Format
        /// renders as empty text.
        /// </summary>
        [System.Diagnostics.DebuggerHidden]
        public override string ToString() => string.Format((System.IFormatProvider)null, StringStore.StringTable.StringAt0(), new object[] {
      first == null ? null : first.ToString(),
      second == null ? null : second.ToString(),
      third == null ? null : third.ToString(),
      fourth == null ? null : fourth.ToString()
    });
    }
    /// <summary>
    /// Two-component version of the same pattern, with the same equality, hashing and formatting
    /// rules.
    /// </summary>
    internal sealed class Pair<T0, T1>
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly T0 first;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly T1 second;

        [System.Runtime.CompilerServices.SpecialName]
        public T0 First() => first;

        [System.Runtime.CompilerServices.SpecialName]
        public T1 Second() => second;

        [System.Diagnostics.DebuggerHidden]
        public Pair(T0 first, T1 second)
        {
            this.first = first;
            this.second = second;
        }

        [System.Diagnostics.DebuggerHidden]
        public override bool Equals(object value)
        {
            // Pair<int, string> and Pair<string, int> are different types here, so comparing them
            // always gives false.
            Pair<T0, T1> other = value as Pair<T0, T1>;

            return object.ReferenceEquals(this, other) || other != null && System.Collections.Generic.EqualityComparer<T0>.Default.Equals(first, other.first) && System.Collections.Generic.EqualityComparer<T1>.Default.Equals(second, other.second);
        }

        [System.Diagnostics.DebuggerHidden]
        public override int GetHashCode()
        {
            // The hash is (seed * M + h(first)) * M + h(second), where M is -1521134295. For
            // example, with both components null it reduces to the seed times M twice, wrapped to
            // 32 bits.
            return (unchecked(-1698976660 * -1521134295) + System.Collections.Generic.EqualityComparer<T0>.Default.GetHashCode(first)) * -1521134295 + System.Collections.Generic.EqualityComparer<T1>.Default.GetHashCode(second);
        }

        [System.Diagnostics.DebuggerHidden]
        public override string ToString() => string.Format((System.IFormatProvider)null, StringStore.StringTable.StringAt1(), new object[] {
      first == null ? null : first.ToString(),
      second == null ? null : second.ToString()
    });
    }
    /// <summary>
    /// Five-component version, which follows the same rules as Quadruple with one extra field.
    /// </summary>
    internal sealed class Quintuple<T0, T1, T2, T3, T4>
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly T0 first;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly T1 second;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly T2 third;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly T3 fourth;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly T4 fifth;

        [System.Runtime.CompilerServices.SpecialName]
        public T0 First() => first;

        [System.Runtime.CompilerServices.SpecialName]
        public T1 Second() => second;

        [System.Runtime.CompilerServices.SpecialName]
        public T2 Third() => third;

        [System.Runtime.CompilerServices.SpecialName]
        public T3 Fourth() => fourth;

        [System.Runtime.CompilerServices.SpecialName]
        public T4 Fifth() => fifth;

        [System.Diagnostics.DebuggerHidden]
        public Quintuple(T0 first, T1 second, T2 third, T3 fourth, T4 fifth)
        {
            this.first = first;
            this.second = second;
            this.third = third;
            this.fourth = fourth;
            this.fifth = fifth;
        }

        [System.Diagnostics.DebuggerHidden]
        public override bool Equals(object value)
        {
            Quintuple<T0, T1, T2, T3, T4> other = value as Quintuple<T0, T1, T2, T3, T4>;

            // Short-circuits on the first component that differs, so later components are not
            // compared.
            return object.ReferenceEquals(this, other) || other != null && System.Collections.Generic.EqualityComparer<T0>.Default.Equals(first, other.first) && System.Collections.Generic.EqualityComparer<T1>.Default.Equals(second, other.second) && System.Collections.Generic.EqualityComparer<T2>.Default.Equals(third, other.third) && System.Collections.Generic.EqualityComparer<T3>.Default.Equals(fourth, other.fourth) && System.Collections.Generic.EqualityComparer<T4>.Default.Equals(fifth, other.fifth);
        }

        [System.Diagnostics.DebuggerHidden]
        public override int GetHashCode()
        {
            // Adds one more multiply-and-add step than Quadruple for the fifth component, so
            // component order still affects the result.
            return ((((unchecked(1815157536 * -1521134295) + System.Collections.Generic.EqualityComparer<T0>.Default.GetHashCode(first)) * -1521134295 + System.Collections.Generic.EqualityComparer<T1>.Default.GetHashCode(second)) * -1521134295 + System.Collections.Generic.EqualityComparer<T2>.Default.GetHashCode(third)) * -1521134295 + System.Collections.Generic.EqualityComparer<T3>.Default.GetHashCode(fourth)) * -1521134295 + System.Collections.Generic.EqualityComparer<T4>.Default.GetHashCode(fifth);
        }

        /// <summary>
        /// Formats five arguments, so the string-table format must accept that many placeholders,
        /// or string.Format throws.
        /// </summary>
        [System.Diagnostics.DebuggerHidden]
        public override string ToString() => string.Format((System.IFormatProvider)null, StringStore.StringTable.StringAt2(), new object[] {
      first == null ? null : first.ToString(),
      second == null ? null : second.ToString(),
      third == null ? null : third.ToString(),
      fourth == null ? null : fourth.ToString(),
      fifth == null ? null : fifth.ToString()
    });
    }

    // ReSharper restore All
    #endregion
}
