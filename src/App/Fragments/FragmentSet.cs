using System;
using System.Collections.Generic;
using TFlex.Model.Model3D;

namespace App.Fragments
{
    /// <summary>
    /// What the path builder makes along one bundle of segments: the fragments built (GetFragments(), the list the builder adds
    /// each built fragment to and joins to the next set) and the sweep operation they came from (006's, Railings.FragmentOperation) when one was used
    /// (SetOperation sets it, GetOperation gives it).
    /// </summary>
    public class FragmentSet
    {
        private readonly List<Fragment3D> fragments = new List<Fragment3D>();
        private Railings.FragmentOperation operation;

        public List<Fragment3D> GetFragments() => fragments;

        public Railings.FragmentOperation GetOperation() => operation;

        public void SetOperation(Railings.FragmentOperation value) => operation = value;
    }
}
