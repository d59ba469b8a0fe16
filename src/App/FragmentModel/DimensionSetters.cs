/*
 * Maps string keys to setters that each read a number with AttributeReader.ReadNumber from their
 * second and third arguments and store it in one Dimensions field of the first. Every instance
 * wraps the one static table.
 */
namespace App.FragmentModel;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using a;
using TFlex.Model.Model3D;

internal class DimensionSetters: ReadOnlyDictionary<string, DimensionSetter> {
    
    public DimensionSetters() : base(Setters) {
    }

    /// <summary>
    /// Static initializers run before any constructor, so the base call gets this filled table;
    /// with indexer syntax a repeated key would replace the earlier entry instead of throwing.
    /// </summary>
    private static readonly Dictionary<string, DimensionSetter> Setters = new() {
        [StringStore.StringTable.KG()] = new DimensionSetter(static (e, f, g) => e.Dimensions.Width = AttributeReader.ReadNumber(f, g)),
        [StringStore.StringTable.Kf()] = new DimensionSetter(static (e, f, g) => e.Dimensions.Height = AttributeReader.ReadNumber(f, g)),
        [StringStore.StringTable.KI()] = new DimensionSetter(static (e, f, g) => e.Dimensions.BarWidth = AttributeReader.ReadNumber(f, g)),
        [StringStore.StringTable.Ki()] = new DimensionSetter(static (e, f, g) => e.Dimensions.FlangeThickness = AttributeReader.ReadNumber(f, g)),
        [StringStore.StringTable.Kg()] = new DimensionSetter(static (e, f, g) => e.Dimensions.Radius = AttributeReader.ReadNumber(f, g)),
        [StringStore.StringTable.Kh()] = new DimensionSetter(static (e, f, g) => e.Dimensions.FlangeRadius = AttributeReader.ReadNumber(f, g)),
        [StringStore.StringTable.KH()] = new DimensionSetter(static (e, f, g) => e.Dimensions.FlangeTransitionRadius = AttributeReader.ReadNumber(f, g)),
        [StringStore.StringTable.Kj()] = new DimensionSetter(static (e, f, g) => e.Dimensions.FlangeGradient = AttributeReader.ReadNumber(f, g)),
    };
}
