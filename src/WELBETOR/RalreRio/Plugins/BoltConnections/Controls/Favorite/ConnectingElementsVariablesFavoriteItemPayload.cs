/*
 * Holds a copy of one connecting element's settings for a bolt favourite: config name, thread,
 * type, variant, screw and clamp lengths, the config link and used flag of each nut, washer and
 * screw slot, and one nested bore-hole payload per bore hole. Update reads all of it out of a
 * BoltVariables.ConnectingElementsVars, storing each link as text and each bore hole as a
 * BoreHoleVariablesFavoriteItemPayload. ToConnectingElementsVars writes it back, passing non-blank
 * link texts through ConfigLinkResolver.A and handing bore holes to the nested payloads. The
 * constructor runs Update on a fresh ConnectingElementsVars, so even an unfilled payload carries
 * that type's starting values.
 */
using System;
using System.Linq;
using System.Reflection;

namespace WELBETOR.RalreRio.Plugins.BoltConnections.Controls.Favorite
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class ConnectingElementsVariablesFavoriteItemPayload
    {
        /// <summary>
        /// The array starts empty, and is then filled with the values read from a new
        /// ConnectingElementsVars, so a new payload begins with that type's values.
        /// </summary>
        public ConnectingElementsVariablesFavoriteItemPayload() 
        {
            this.BoreHoleVariables = Array.Empty<BoreHoleVariablesFavoriteItemPayload>();
            // The temporary ConnectingElementsVars is only a source here. The payload keeps copied
            // values and new bore-hole payloads, not the vars object itself.
            this.Update(new BoltVariables.ConnectingElementsVars());
        }

        /// <summary>
        /// ConfigName and Variante are copied as they are in both directions, so a null stays null.
        /// The config links are different and are never null after Update.
        /// </summary>
        public string ConfigName { get; set; }
        
        public double Gewinde { get; set; }
        
        public BoltEnums.ConnectingElementType Type { get; set; }
        
        /// <summary>
        /// A link missing in the source comes back as missing. Update stores it as an empty string,
        /// and the write-back turns that into null, so a value edited to spaces also clears the
        /// link.
        /// </summary>
        public string MutterTop1ConfigLink { get; set; }
        
        public string MutterTop2ConfigLink { get; set; }
        
        public string ScheibeTop1ConfigLink { get; set; }
        
        public string ScheibeTop2ConfigLink { get; set; }
        
        public string SchraubeConfigLink { get; set; }
        
        public string Variante { get; set; }
        
        public double LaengeSchraube { get; set; }
        
        public double SchraubenKlemmLaenge { get; set; }
        
        public string ScheibeO1ConfigLink { get; set; }
        
        public string ScheibeO2ConfigLink { get; set; }
        
        /// <summary>
        /// Entry i belongs to the i-th bore hole of the source vars, and the write-back pairs
        /// entries by that index alone, with no other key.
        /// </summary>
        public BoreHoleVariablesFavoriteItemPayload[] BoreHoleVariables { get; set; }
        
        public string ScheibeU1ConfigLink { get; set; }
        
        public string ScheibeU2ConfigLink { get; set; }
        
        public string Mutter1ConfigLink { get; set; }
        
        public string Mutter2ConfigLink { get; set; }
        
        public bool Garnitur{ get; set; }
        
        /// <summary>
        /// BoreHoleCount is kept separately from BoreHoleVariables.Length, and the two are never
        /// compared here. A payload can hold a count of 3 with two bore-hole entries.
        /// </summary>
        public int BoreHoleCount{ get; set; }
        
        /// <summary>
        /// Each Used flag is stored apart from its ConfigLink, so a slot can be marked used with an
        /// empty link, or unused with a link. Both are written back unchanged.
        /// </summary>
        public bool MutterTop1Used{ get; set; }
        
        public bool MutterTop2Used{ get; set; }
        
        public bool ScheibeTop1Used{ get; set; }
        
        public bool ScheibeTop2Used{ get; set; }
        
        public bool SchraubeUsed{ get; set; }
        
        public bool ScheibeO1Used{ get; set; }
        
        public bool ScheibeO2Used{ get; set; }
        
        public bool ScheibeU1Used{ get; set; }
        
        public bool ScheibeU2Used{ get; set; }
        
        public bool Mutter1Used{ get; set; }
        
        public bool Mutter2Used{ get; set; }

        public void Update(BoltVariables.ConnectingElementsVars ceVars)
        {
            if (ceVars == null)
            {
                return;
            }

            this.ConfigName = ceVars.GetConfigName();
            this.Gewinde = ceVars.GetThread();
            this.Type = ceVars.GetElementType();
            this.Variante = ceVars.GetVariant();
            this.LaengeSchraube = ceVars.GetScrewLength();
            this.SchraubenKlemmLaenge = ceVars.GetClampLength();
            this.Garnitur = ceVars.I();
            this.BoreHoleCount = ceVars.GetBoreHoleCount();
            this.Mutter1Used = ceVars.n();
            this.Mutter2Used = ceVars.O();
            this.ScheibeTop1Used = ceVars.IsWasherTop1Used();
            this.ScheibeTop2Used = ceVars.IsWasherTop2Used();
            this.ScheibeU1Used = ceVars.m();
            this.ScheibeU2Used = ceVars.N();
            this.SchraubeUsed = ceVars.L();
            this.ScheibeO1Used = ceVars.l();
            this.ScheibeO2Used = ceVars.M();
            this.MutterTop1Used = ceVars.IsNutTop1Used();
            this.MutterTop2Used = ceVars.IsNutTop2Used();
            // Each config link is stored as its t() text. A missing link becomes an empty string,
            // never null.
            this.MutterTop1ConfigLink = ceVars.GetNutTop1Link()?.t() ?? string.Empty;
            this.MutterTop2ConfigLink = ceVars.GetNutTop2Link()?.t() ?? string.Empty;
            this.ScheibeTop1ConfigLink = ceVars.GetWasherTop1Link()?.t() ?? string.Empty;
            this.ScheibeTop2ConfigLink = ceVars.GetWasherTop2Link()?.t() ?? string.Empty;
            this.SchraubeConfigLink = ceVars.GetScrewLink()?.t() ?? string.Empty;
            this.ScheibeO1ConfigLink = ceVars.GetWasherO1Link()?.t() ?? string.Empty;
            this.ScheibeO2ConfigLink = ceVars.GetWasherO2Link()?.t() ?? string.Empty;
            this.ScheibeU1ConfigLink = ceVars.GetWasherU1Link()?.t() ?? string.Empty;
            this.ScheibeU2ConfigLink = ceVars.GetWasherU2Link()?.t() ?? string.Empty;
            this.Mutter1ConfigLink = ceVars.GetNut1Link()?.t() ?? string.Empty;
            this.Mutter2ConfigLink = ceVars.GetNut2Link()?.t() ?? string.Empty;
            // Copies one payload per entry of ceVars.GetBoreHoles(), in the same order, so positions match
            // when they are written back.
            this.BoreHoleVariables = ceVars.GetBoreHoles().Select(v =>
            {
                // A new payload is created for each entry instead of reusing the previous array's
                // objects. A null entry gives a payload left at its zero defaults, because its
                // Update returns early.
                var d = new BoreHoleVariablesFavoriteItemPayload();
                d.Update(v);
                return d;
            }).ToArray();
        }

        /// <summary>
        /// Writes the stored settings into vars. A null target is ignored.
        /// </summary>
        public void ToConnectingElementsVars(BoltVariables.ConnectingElementsVars vars)
        {
            if (vars == null)
            {
                return;
            }
            
            vars.SetConfigName(this.ConfigName);
            vars.SetThread(this.Gewinde);
            vars.SetElementType(this.Type);
            // Empty or whitespace links are written as null. Any other link is passed through
            // ConfigLinkResolver.A before it is stored.
            vars.SetNutTop1Link(string.IsNullOrWhiteSpace(this.MutterTop1ConfigLink) ? null : BoltOptions.ConfigLinkResolver.A(this.MutterTop1ConfigLink));
            vars.SetNutTop2Link(string.IsNullOrWhiteSpace(this.MutterTop2ConfigLink) ? null : BoltOptions.ConfigLinkResolver.A(this.MutterTop2ConfigLink));
            vars.SetWasherTop1Link(string.IsNullOrWhiteSpace(this.ScheibeTop1ConfigLink) ? null : BoltOptions.ConfigLinkResolver.A(this.ScheibeTop1ConfigLink));
            vars.SetWasherTop2Link(string.IsNullOrWhiteSpace(this.ScheibeTop2ConfigLink) ? null : BoltOptions.ConfigLinkResolver.A(this.ScheibeTop2ConfigLink));
            vars.SetScrewLink(string.IsNullOrWhiteSpace(this.SchraubeConfigLink) ? null : BoltOptions.ConfigLinkResolver.A(this.SchraubeConfigLink));
            vars.SetVariant(this.Variante);
            vars.SetScrewLength(this.LaengeSchraube);
            vars.SetClampLength(this.SchraubenKlemmLaenge);
            vars.SetWasherO1Link(string.IsNullOrWhiteSpace(this.ScheibeO1ConfigLink) ? null : BoltOptions.ConfigLinkResolver.A(this.ScheibeO1ConfigLink));
            vars.SetWasherO2Link(string.IsNullOrWhiteSpace(this.ScheibeO2ConfigLink) ? null : BoltOptions.ConfigLinkResolver.A(this.ScheibeO2ConfigLink));

            // Bore-hole settings are written back only when the counts match, pairing entries by
            // position. If the counts differ, vars keeps its own bore holes, and the other
            // settings are still written.
            if (vars.GetBoreHoles().Length == this.BoreHoleVariables.Length)
            {
                // GetBoreHoles() is called for the length check, on every loop test and again for
                // each index. Pairing by position relies on it returning the same bore holes in
                // the same order each time.
                for (int i = 0; i < vars.GetBoreHoles().Length; i++)
                {
                    // Each stored entry writes into the bore-hole object that vars returns at that
                    // index. This method creates and removes no bore-hole objects.
                    this.BoreHoleVariables[i].ToBoreHoleVars(vars.GetBoreHoles()[i]);
                }
            }

            vars.SetWasherU1Link(string.IsNullOrWhiteSpace(this.ScheibeU1ConfigLink) ? null : BoltOptions.ConfigLinkResolver.A(this.ScheibeU1ConfigLink));
            vars.SetWasherU2Link(string.IsNullOrWhiteSpace(this.ScheibeU2ConfigLink) ? null : BoltOptions.ConfigLinkResolver.A(this.ScheibeU2ConfigLink));
            vars.SetNut1Link(string.IsNullOrWhiteSpace(this.Mutter1ConfigLink) ? null : BoltOptions.ConfigLinkResolver.A(this.Mutter1ConfigLink));
            vars.SetNut2Link(string.IsNullOrWhiteSpace(this.Mutter2ConfigLink) ? null : BoltOptions.ConfigLinkResolver.A(this.Mutter2ConfigLink));
            // Garnitur goes to vars.A, and the overload is chosen by its bool type.
            vars.A(this.Garnitur);
            // The count is set after the bore-hole block, so the length check above compares
            // against vars's bore holes as they were before it. Example: a payload with 3 entries
            // and BoreHoleCount 3 meets vars with 2 bore holes. The lengths differ, no bore hole
            // is written, and SetBoreHoleCount(3) is still called.
            vars.SetBoreHoleCount(this.BoreHoleCount);
            vars.SetNutTop1Used(this.MutterTop1Used);
            vars.SetNutTop2Used(this.MutterTop2Used);
            vars.SetWasherTop1Used(this.ScheibeTop1Used);
            vars.SetWasherTop2Used(this.ScheibeTop2Used);
            vars.SetScrewUsed(this.SchraubeUsed);
            vars.SetWasherO1Used(this.ScheibeO1Used);
            vars.SetWasherO2Used(this.ScheibeO2Used);
            vars.SetWasherU1Used(this.ScheibeU1Used);
            vars.SetWasherU2Used(this.ScheibeU2Used);
            vars.SetNut1Used(this.Mutter1Used);
            vars.SetNut2Used(this.Mutter2Used);
        }
    }
}
