using System;
using Status;

namespace K
{
    /// <summary>A profile and material were chosen in the section panel.</summary>
    public class ElementEventArgs : EventArgs
    {
        private readonly SteelSection profile;
        private readonly string material;

        /// <summary>
        /// Both arguments are stored as given, null included, and never change afterwards.
        /// </summary>
        public ElementEventArgs(SteelSection profile, string material)
        {
            this.profile = profile;
            this.material = material;
        }

        public SteelSection GetProfile() => profile;

        /// <summary>
        /// Reads the same field as GetProfile(), so the two always agree.
        /// </summary>
        public SteelSection A() => profile;

        public string GetMaterial() => material;

        public string a() => material;
    }
}
