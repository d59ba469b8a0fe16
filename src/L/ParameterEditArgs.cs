using System;

namespace L
{
    /// <summary>
    /// A stringer profile chosen in a step page's profile cell (its callers make
    /// the stringer from it): GetProfile() the catalogue profile, GetMaterial() its material.
    /// </summary>
    public class ParameterEditArgs : EventArgs
    {
        private readonly a.SectionRecord profile;

        private readonly string material;

        public ParameterEditArgs(a.SectionRecord profile, string material)
        {
            this.profile = profile;
            this.material = material;
        }

        public a.SectionRecord GetProfile() => profile;

        public string GetMaterial() => material;
    }
}
