/*
 * A plain settable record of step connection, hole, bolt and washer insert choices, bolt thread
 * and strength class, and collar and plate sizes; every property starts at a default, so a partly
 * filled instance still holds complete values.
 */
using System.Reflection;

using WELBETOR.RalreRio.Notifications.Services;
using WELBETOR.RalreRio.Stairs.Steps.Domain.Utilities;

namespace WELBETOR.RalreRio.Stairs.Favorites;

[Obfuscation(Exclude = true)]
public class BindingVarsFavoriteItemPayload
{
    public StepConnectionType StepConnection { get; set; } = StepConnectionType.Default;
    public InsertOption InsertHoles { get; set; } = InsertOption.Default;
    public InsertOption InsertBolts { get; set; } = InsertOption.Default;
    public InsertOption InsertWashers { get; set; } = InsertOption.Default;
    public double StepHoleDiameter { get; set; } = 12.5;

    /// <summary>
    /// Thread and strength class copy their starting text from BoltDefaults rather than a literal,
    /// so new instances follow those shared values.
    /// </summary>
    public string Thread { get; set; } = BoltDefaults.Thread;

    public string TensileStrengthClass { get; set; } = BoltDefaults.TensileStrengthClass;

    public double CollarDistance { get; set; } = 10;

    public double CollarLength { get; set; } = 120;

    public double PlateDistance { get; set; } = 45;

    public double PlateAngle { get; set; } = 60;

    public double PlateHeight { get; set; } = 120;

    public double PlateHoleDistance { get; set; } = 15;

    public double CollarThickness { get; set; } = 10;

    public double PlateThickness { get; set; } = 10;
}
