/*
 * Holds a copy of one bore hole's settings for a bolt favourite: two enums for hole type and
 * machining, fourteen doubles for diameters, depths and lengths, and two flags. Update reads every
 * value out of a BoltVariables.BoreHoleVars, and ToBoreHoleVars writes the same values into
 * another one, so the pair carries a bore hole there and back.
 * ConnectingElementsVariablesFavoriteItemPayload.Update creates one instance per bore hole, and
 * the instances share no state.
 */
using System.Reflection;

namespace WELBETOR.RalreRio.Plugins.BoltConnections.Controls.Favorite
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class BoreHoleVariablesFavoriteItemPayload
    {
        /// <summary>
        /// There is no initializer, so a new payload starts with the enum's zero value, every
        /// double at 0 and both flags false. These values stay until Update runs with a non-null
        /// source.
        /// </summary>
        public BoltEnums.BoreHoleType Type { get; set; }
        
        public BoltEnums.MachiningType Machining { get; set; }
        
        public double BoreHoleDiameter { get; set; }

        public double ChamferDiameter { get; set; }
        
        public double ChamferT { get; set; }
        
        public double ChamferW { get; set; }
        
        public double CounterboreT { get; set; }
        
        public double CounterboreW { get; set; }
        
        public double DrillingDepth { get; set; }
        
        public double ThreadDepth { get; set; }
        
        public double ScrewInDepth { get; set; }
        
        public double InsertionDepth { get; set; }
        
        public double ExcessLength { get; set; }
        
        public double EmbedmentDepth { get; set; }
        
        public double UsableLength { get; set; }
        
        public double MountingHeight { get; set; }
        
        /// <summary>
        /// Threaded and IsLongHole are copied independently of the depth values in both directions,
        /// with no check that they agree with them.
        /// </summary>
        public bool Threaded { get; set; }
        
        public bool IsLongHole { get; set; }

        /// <summary>
        /// A null source is ignored, and the current values are kept.
        /// </summary>
        public void Update(BoltVariables.BoreHoleVars bhVars)
        {
            if (bhVars == null)
            {
                return;
            }

            // Copies every field from bhVars, and ToBoreHoleVars writes the same set back. A new
            // property has to be added to both methods.
            this.Type = bhVars.b();
            this.Machining = bhVars.C();
            this.BoreHoleDiameter = bhVars.c();
            this.ChamferDiameter = bhVars.GetChamferDiameter();
            this.ChamferT = bhVars.GetChamferT();
            this.ChamferW = bhVars.GetChamferW();
            this.CounterboreT = bhVars.GetCounterboreT();
            this.CounterboreW = bhVars.GetCounterboreW();
            this.DrillingDepth = bhVars.GetDrillingDepth();
            this.ThreadDepth = bhVars.GetThreadDepth();
            this.ScrewInDepth = bhVars.GetScrewInDepth();
            this.InsertionDepth = bhVars.GetInsertionDepth();
            this.ExcessLength = bhVars.GetExcessLength();
            this.EmbedmentDepth = bhVars.GetEmbedmentDepth();
            this.UsableLength = bhVars.GetUsableLength();
            this.MountingHeight = bhVars.GetMountingHeight();
            this.Threaded = bhVars.IsThreaded();
            this.IsLongHole = bhVars.IsLongHole();
        }

        /// <summary>
        /// Writes every stored value into vars. A null target is ignored.
        /// </summary>
        public  void ToBoreHoleVars(BoltVariables.BoreHoleVars vars)
        {
            if (vars == null)
            {
                return;
            }

            // vars.A is called with a BoreHoleType, a MachiningType and a double, and C# picks
            // each overload by the property's declared type. If one of these property types
            // changes, its value goes to a different A overload or the call no longer compiles.
            vars.A(this.Type);
            vars.A(this.Machining);
            vars.A(this.BoreHoleDiameter);
            vars.SetChamferDiameter(this.ChamferDiameter);
            vars.SetChamferT(this.ChamferT);
            vars.SetChamferW(this.ChamferW);
            vars.SetCounterboreT(this.CounterboreT);
            vars.SetCounterboreW(this.CounterboreW);
            vars.SetDrillingDepth(this.DrillingDepth);
            vars.SetThreadDepth(this.ThreadDepth);
            vars.SetScrewInDepth(this.ScrewInDepth);
            vars.SetInsertionDepth(this.InsertionDepth);
            vars.SetExcessLength(this.ExcessLength);
            vars.SetEmbedmentDepth(this.EmbedmentDepth);
            vars.SetUsableLength(this.UsableLength);
            vars.SetMountingHeight(this.MountingHeight);
            vars.SetThreaded(this.Threaded);
            vars.SetLongHole(this.IsLongHole);
        }
    }
}
