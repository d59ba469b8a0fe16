/*
 * Holds one chosen beam profile as three values (beam id text, material key and rotation) and
 * writes them into one slot of several settings objects. UpdateFromBeam fills the values from a
 * ParameterValue, and the ApplyTo methods then copy them out, so calling them first writes the
 * default "none" constants. Each ApplyTo method writes the same three values but picks a different
 * target and slot: Tint, three slot sets of SeriesOptions, or six numbered slot sets of
 * ProbeSettings. Every ApplyTo method returns without writing when the target is null or BeamGuid
 * is null or empty.
 */
using App.Fragments;
using Gui;
using WELBETOR.RalreRio.Beams;
using J;
using System.Reflection;

namespace WELBETOR.RalreRio.Plugins.Railings.Plugins.Rails.DimensionsTab
{
    /// <summary>
    /// Обертка-контейнер выбранного профиля для любого типа заполнения (чтобы не задавать количество полей для string и double каждый раз). Предоставляет различные конвертеры для запихивания значений в модельные значения (для разных вариантов профилей)
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class BeamProfilePayload
    {
        /// <summary>
        /// The defaults mean a new instance carries the "none" profile constants instead of nulls.
        /// </summary>
        public string BeamGuid { get; set; } = BendConstants.NoneBeam;

        public string Material { get; set; } = BendConstants.NoneBeamProfileMaterial;

        public double Rotation { get; set; } = BendConstants.DefaultBeamRotation;

        /// <summary>
        /// Takes id and material from the beam, or resets both to the "none" constants when beam is
        /// null. Rotation is stored in both cases, so UpdateFromBeam(null, 90) clears the profile
        /// but keeps rotation 90.
        /// </summary>
        public void UpdateFromBeam(ParameterValue beam, double rotation)
        {
            if (beam != null)
            {
                this.BeamGuid = beam.Id.ToString();
                // A null material from BeamMaterial() falls back to the "none" material constant.
                this.Material = beam.BeamMaterial() ?? BendConstants.NoneBeamProfileMaterial;
            }
            else
            {
                this.BeamGuid = BendConstants.NoneBeam;
                this.Material = BendConstants.NoneBeamProfileMaterial;
            }

            this.Rotation = rotation;
        }

        /// <summary>
        /// Copies id, material and rotation into the handrail values through the object-id text,
        /// object key and numeric value setters.
        /// </summary>
        public void ApplyToHandrailBeam(Tint handrailValues)
        {
            if (handrailValues == null || string.IsNullOrEmpty(this.BeamGuid))
            {
                return;
            }

            handrailValues.SetObjectIdText(this.BeamGuid);
            handrailValues.SetObjectKey(this.Material);
            handrailValues.SetNumericValue(this.Rotation);
        }

        /// <summary>
        /// Pfosten uses the name slot of SeriesOptions, and its rotation goes to the X offset.
        /// </summary>
        public void ApplyToBeamPfosten(SeriesOptions beamsValues)
        {
            if (beamsValues == null || string.IsNullOrEmpty(this.BeamGuid))
            {
                return;
            }

            beamsValues.SetNameText(this.BeamGuid);
            beamsValues.SetNameKey(this.Material);
            beamsValues.SetXOffset(this.Rotation);
        }

        /// <summary>
        /// Abstandhalter uses the page slot, and its rotation goes to the Y offset.
        /// </summary>
        public void ApplyToBeamAbstandhalter(SeriesOptions beamsValues)
        {
            if (beamsValues == null || string.IsNullOrEmpty(this.BeamGuid))
            {
                return;
            }

            beamsValues.SetPageText(this.BeamGuid);
            beamsValues.SetPageKey(this.Material);
            beamsValues.SetYOffset(this.Rotation);
        }

        /// <summary>
        /// Handlaufhalter uses the title slot, and its rotation goes to the width setter.
        /// </summary>
        public void ApplyToBeamHandlaufhalter(SeriesOptions beamsValues)
        {
            if (beamsValues == null || string.IsNullOrEmpty(this.BeamGuid))
            {
                return;
            }

            beamsValues.SetTitleText(this.BeamGuid);
            beamsValues.SetTitleKey(this.Material);
            beamsValues.SetWidth(this.Rotation);
        }

        /// <summary>
        /// ProbeSettings slots map by member: Rahmen uses primary/Reading1, Fuellstaebe
        /// secondary/Reading2, Halter tertiary/Reading3, Obergurt quaternary/Reading4, Untergurt
        /// quinary/Reading5 and Zwischengurt senary/Reading6.
        /// </summary>
        public void ApplyToBeamKasetteRahmen(ProbeSettings fillingBeams)
        {
            if (fillingBeams == null || string.IsNullOrEmpty(this.BeamGuid))
            {
                return;
            }

            fillingBeams.SetPrimaryValue(this.BeamGuid);
            fillingBeams.SetPrimaryLabel(this.Material);
            fillingBeams.SetReading1(this.Rotation);
        }

        /// <summary>
        /// Halter takes the tertiary slot, not the secondary one, even though it is declared right
        /// after Rahmen.
        /// </summary>
        public void ApplyToBeamKasetteHalter(ProbeSettings fillingBeams)
        {
            if (fillingBeams == null || string.IsNullOrEmpty(this.BeamGuid))
            {
                return;
            }

            fillingBeams.SetTertiaryValue(this.BeamGuid);
            fillingBeams.SetTertiaryLabel(this.Material);
            fillingBeams.SetReading3(this.Rotation);
        }

        /// <summary>
        /// Fuellstaebe takes the secondary slot and Reading2.
        /// </summary>
        public void ApplyToBeamFuellstaebe(ProbeSettings fillingBeams)
        {
            if (fillingBeams == null || string.IsNullOrEmpty(this.BeamGuid))
            {
                return;
            }

            fillingBeams.SetSecondaryValue(this.BeamGuid);
            fillingBeams.SetSecondaryLabel(this.Material);
            fillingBeams.SetReading2(this.Rotation);
        }

        /// <summary>
        /// Obergurt takes the quaternary slot and Reading4.
        /// </summary>
        public void ApplyToBeamObergurt(ProbeSettings fillingBeams)
        {
            if (fillingBeams == null || string.IsNullOrEmpty(this.BeamGuid))
            {
                return;
            }

            fillingBeams.SetQuaternaryValue(this.BeamGuid);
            fillingBeams.SetQuaternaryLabel(this.Material);
            fillingBeams.SetReading4(this.Rotation);
        }

        /// <summary>
        /// Untergurt takes the quinary slot and Reading5.
        /// </summary>
        public void ApplyToBeamUntergurt(ProbeSettings fillingBeams)
        {
            if (fillingBeams == null || string.IsNullOrEmpty(this.BeamGuid))
            {
                return;
            }

            fillingBeams.SetQuinaryValue(this.BeamGuid);
            fillingBeams.SetQuinaryLabel(this.Material);
            fillingBeams.SetReading5(this.Rotation);
        }

        /// <summary>
        /// Zwischengurt takes the senary slot and Reading6, the last of the six ProbeSettings
        /// slots.
        /// </summary>
        public void ApplyToBeamZwischengurt(ProbeSettings fillingBeams)
        {
            if (fillingBeams == null || string.IsNullOrEmpty(this.BeamGuid))
            {
                return;
            }

            fillingBeams.SetSenaryValue(this.BeamGuid);
            fillingBeams.SetSenaryLabel(this.Material);
            fillingBeams.SetReading6(this.Rotation);
        }
    }
}
