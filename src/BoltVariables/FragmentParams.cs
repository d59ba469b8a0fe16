using System.Collections.Generic;
using System.Linq;

namespace BoltVariables
{
    /// <summary>
    /// The bolt of a bolted connection as its parameter dialog edits it (the command's name of the array's connecting
    /// elements; 018's BoltFragment is its twin): the connecting elements with one bore hole a plate, and the angles of
    /// the bolt's major and minor axis. Matches tells whether another holds the same values.
    /// </summary>
    public class FragmentParams : ConnectingElementsVars
    {
        public FragmentParams() : base(LinearBoltArray.HoleEntries - 1)
        {
            this.SetScrewUsed(true);
            this.SetNut1Used(true);
            this.SetWasherO1Used(true);
            this.SetWasherU1Used(true);
        }

        /// <summary>A copy of the values, the bore holes copied too.</summary>
        public FragmentParams Copy()
        {
            var copy = (FragmentParams)this.MemberwiseClone();
            copy.SetBoreHoles(this.GetBoreHoles().Select(hole => hole.Copy()).ToArray());
            return copy;
        }

        public BoreHoleVars[] BoreHoles => this.GetBoreHoles();

        /// <summary>The values the parameter dialog lists: the plates' bore holes.</summary>
        public IReadOnlyList<BoreHoleVars> Parameters => this.GetBoreHoles();

        public double MajorAxisAngle { get; set; }

        public double MinorAxisAngle { get; set; }

        public bool Matches(FragmentParams other)
        {
            if (other == null || other.GetBoreHoles().Length != this.GetBoreHoles().Length || other.MajorAxisAngle != this.MajorAxisAngle || other.MinorAxisAngle != this.MinorAxisAngle)
                return false;
            if (other.L() != this.L() || other.n() != this.n() || other.O() != this.O() || other.l() != this.l() || other.M() != this.M() || other.m() != this.m() || other.N() != this.N() || other.GetThread() != this.GetThread())
                return false;
            return this.GetBoreHoles().Zip(other.GetBoreHoles(), (a, b) => a.BoreType == b.BoreType && a.Machining == b.Machining && a.IsEnabled == b.IsEnabled && a.Diameter == b.Diameter).All(same => same);
        }
    }
}
