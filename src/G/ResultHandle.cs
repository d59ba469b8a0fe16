using System;
using TFlex.Model.Model3D;

namespace G
{
    /// <summary>
    /// The profile fragment a placing operation created: rebuilt on request,
    /// read for its object id, let go when the tool is done.
    /// </summary>
    public class ResultHandle : IDisposable
    {
        private Fragment3D fragment;

        public ResultHandle(Fragment3D fragment)
        {
            this.fragment = fragment;
        }

        /// <summary>The created fragment.</summary>
        public Fragment3D l() => fragment;

        /// <summary>The created fragment (the path tool's name).</summary>
        public Fragment3D h() => fragment;

        /// <summary>Rebuilds the fragment with what was set on it.</summary>
        public void Regenerate(bool full) => fragment?.Regenerate(full);

        /// <summary>Rebuilds the fragment before the document's change is applied.</summary>
        public void a() => Regenerate(false);

        public void Dispose() => fragment = null;
    }
}
