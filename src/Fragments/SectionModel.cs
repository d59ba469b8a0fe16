/*
 * Wraps a section record (its description and nine dimension values) as a fragment parameter
 * object. The constructor and SetUnits run ApplyDimensions, which copies the record's dimensions
 * into nine double properties and then, depending on the shape type, overwrites some of them with
 * shape-specific picks, fixed values or derived figures. Name, label and description fall back to
 * static defaults when blank. The final description is handed to a FragmentBuilder owned by this
 * object, which the explicit conversion later uses to produce property pairs. The Set methods
 * ignore blank or null input, and Clone rebuilds the record from its parts so the copy recomputes
 * its own dimensions.
 */
using System;
using System.Collections.Generic;
using a;
using Fragments.Localization;
using SectionDimensions = Status.SectionDimensions;

namespace Fragments
{
    public class SectionModel : IFragmentParameters, ICloneable
    {
        /// <summary>
        /// Created once in the constructor and never replaced; it supplies kind names and the
        /// property pairs returned by the explicit conversion.
        /// </summary>
        private readonly FragmentBuilder _builder;
        private SectionRecord _units;
        private string _name;
        private string _label;
        private IModelItem _item;
        /// <summary>
        /// These nine values are written only by ApplyDimensions, whose shape switch decides which
        /// record value ends up in each one.
        /// </summary>
        private double _length;
        private double _lengthTolerance;
        private double _height;
        private double _heightTolerance;
        private double _depth;
        private double _depthTolerance;
        private double _radius;
        private double _radiusTolerance;
        private double _angle;

        /// <summary>
        /// Fallback texts that the constructor uses when the matching argument is null, empty or
        /// whitespace; each is resolved once, when the type is initialised.
        /// </summary>
        private static readonly string DefaultDescription = StringTable.GetString04();

        private static readonly string DefaultName = StringTable.GetString05();

        private static readonly string DefaultLabel = StandardNames.B() + StringTable.GetString06();

        private string _description;

        public SectionModel(SectionRecord record, string name = null, string label = null, string description = "")
        {
            // Runs first, so the dimension properties are filled before anything else. A null
            // record, or one with a null Dimensions or Description, throws here because
            // ApplyDimensions dereferences them.
            Units = ApplyDimensions(record);
            Name = string.IsNullOrWhiteSpace(name) ? DefaultName : name;
            Label = string.IsNullOrWhiteSpace(label) ? DefaultLabel : label;
            _description = string.IsNullOrWhiteSpace(description) ? DefaultDescription : description;
            // Built last, so it receives the description after the default has been applied; every
            // SectionModel, each clone included, gets its own builder.
            _builder = new FragmentBuilder(this, _description);
        }

        public SectionRecord Units
        {
            get { return _units; }
            private set { _units = value; }
        }

        public string Name
        {
            get { return _name; }
            private set { _name = value; }
        }

        public string Label
        {
            get { return _label; }
            private set { _label = value; }
        }

        public string Description
        {
            get { return _description; }
        }

        public IFragmentBuilder Builder
        {
            get { return _builder; }
        }

        public IModelItem Item
        {
            get { return _item; }
            private set { _item = value; }
        }

        /// <summary>
        /// Replaces the description with whatever name the builder returns for the kind; unlike the
        /// other setters, this one has no blank check.
        /// </summary>
        public void SetKind(ItemKind kind)
        {
            _description = _builder.GetKindName(kind);
        }

        /// <summary>
        /// Writes to the description field; blank or whitespace text is ignored and the current
        /// description is kept.
        /// </summary>
        public void SetName(string text)
        {
            if (!string.IsNullOrWhiteSpace(text))
            {
                _description = text;
            }
        }

        public double Length
        {
            get { return _length; }
            private set { _length = value; }
        }

        public double LengthTolerance
        {
            get { return _lengthTolerance; }
            private set { _lengthTolerance = value; }
        }

        public double Height
        {
            get { return _height; }
            private set { _height = value; }
        }

        public double HeightTolerance
        {
            get { return _heightTolerance; }
            private set { _heightTolerance = value; }
        }

        public double Depth
        {
            get { return _depth; }
            private set { _depth = value; }
        }

        public double DepthTolerance
        {
            get { return _depthTolerance; }
            private set { _depthTolerance = value; }
        }

        public double Radius
        {
            get { return _radius; }
            private set { _radius = value; }
        }

        public double RadiusTolerance
        {
            get { return _radiusTolerance; }
            private set { _radiusTolerance = value; }
        }

        public double Angle
        {
            get { return _angle; }
            private set { _angle = value; }
        }

        /// <summary>
        /// A null record is ignored, leaving Units and all derived dimensions as they were;
        /// otherwise every dimension property is recomputed from the new record.
        /// </summary>
        public void SetUnits(SectionRecord record)
        {
            if (record != null)
            {
                Units = ApplyDimensions(record);
            }
        }

        /// <summary>
        /// Non-blank text replaces Name; blank text leaves it unchanged.
        /// </summary>
        public void SetLabel(string text)
        {
            if (!string.IsNullOrWhiteSpace(text))
            {
                Name = text;
            }
        }

        /// <summary>
        /// Non-blank text replaces Label; blank text leaves it unchanged.
        /// </summary>
        public void SetDescription(string text)
        {
            if (!string.IsNullOrWhiteSpace(text))
            {
                Label = text;
            }
        }

        /// <summary>
        /// Only a non-null item is stored, so this method cannot clear Item back to null.
        /// </summary>
        public void SetItem(IModelItem item)
        {
            if (item != null)
            {
                Item = item;
            }
        }

        public object Clone()
        {
            // Builds a new record from Id, Guid and FilePath plus new Description and Dimensions
            // objects made from the current values, so the clone's Units is a separate record.
            // Going through the constructor reruns ApplyDimensions. Passing the current
            // description keeps any kind or name set earlier instead of falling back to the
            // default.
            SectionModel clone = new SectionModel(
                new SectionRecord(Units.Id, Units.Guid, Units.FilePath)
                {
                    Description = new SectionDescription(Units.Description.Abbreviation, Units.Description.Name, Units.Description.Standard, Units.Description.Type),
                    Dimensions = new SectionDimensions(Units.Dimensions.Height, Units.Dimensions.Width, Units.Dimensions.BarWidth, Units.Dimensions.FlangeThickness, Units.Dimensions.FlangeTransitionRadius, Units.Dimensions.FlangeRadius, Units.Dimensions.FlangeGradient, Units.Dimensions.Radius, Units.Dimensions.Diameter)
                },
                Name,
                Label,
                _description);
            // Assigned directly, so the clone and the original refer to the same item; this has to
            // come after construction because the constructor never sets Item.
            clone.Item = Item;
            return clone;
        }

        /// <summary>
        /// Lets callers cast a model to the builder's property pairs; a null model throws because
        /// the builder field is read directly.
        /// </summary>
        public static explicit operator KeyValuePair<string, object>[] (SectionModel model)
        {
            return model._builder.BuildPropertyPairs();
        }

        /// <summary>
        /// Returns the same record it was given, which callers then store as Units.
        /// </summary>
        private SectionRecord ApplyDimensions(SectionRecord record)
        {
            // Baseline mapping used for every shape: each of the nine record dimensions goes to
            // one property. The shape cases below overwrite only some of these, so any property a
            // case does not touch keeps its baseline value, and a shape with no case keeps all of
            // them.
            Length = record.Dimensions.Height;
            LengthTolerance = record.Dimensions.Width;
            Height = record.Dimensions.BarWidth;
            Radius = record.Dimensions.FlangeGradient;
            DepthTolerance = record.Dimensions.FlangeRadius;
            HeightTolerance = record.Dimensions.FlangeThickness;
            Depth = record.Dimensions.FlangeTransitionRadius;
            Angle = record.Dimensions.Diameter;
            RadiusTolerance = record.Dimensions.Radius;
            switch (record.Description.Type)
            {
                // Tapered I-beams and channels: Depth copies Height (taken from BarWidth), and
                // Radius is fixed at 14 unless the channel branch below changes it.
                case SectionShape.IBeamTapered:
                case SectionShape.ChannelTapered:
                    Length = record.Dimensions.Height;
                    LengthTolerance = record.Dimensions.Width;
                    Height = record.Dimensions.BarWidth;
                    HeightTolerance = record.Dimensions.FlangeThickness;
                    Depth = Height;
                    DepthTolerance = record.Dimensions.FlangeRadius;
                    Radius = 14d;
                    // The channel override depends on order: Depth takes HeightTolerance, which
                    // was set just above. Radius is 8 when Length is 300 or less and 5 above that,
                    // so 300 gives 8 and 320 gives 5. A 40 by 20 channel then gets Depth 5
                    // regardless.
                    if (record.Description.Type == SectionShape.ChannelTapered)
                    {
                        Depth = HeightTolerance;
                        Radius = (Length <= 300) ? 8d : 5d;
                        if (Length == 40d && LengthTolerance == 20d)
                        {
                            Depth = 5d;
                        }
                    }
                    break;
                // Both legs take the same values: LengthTolerance mirrors Length and
                // HeightTolerance mirrors Height, so the record's Width and FlangeThickness go
                // unused.
                case SectionShape.AngleRolled:
                    Length = record.Dimensions.Height;
                    LengthTolerance = Length;
                    Height = record.Dimensions.BarWidth;
                    HeightTolerance = Height;
                    break;
                case SectionShape.ChannelBent:
                    Length = record.Dimensions.Height;
                    LengthTolerance = record.Dimensions.Width;
                    Height = record.Dimensions.BarWidth;
                    HeightTolerance = record.Dimensions.FlangeThickness;
                    DepthTolerance = record.Dimensions.FlangeRadius;
                    // Must follow the HeightTolerance assignment above, since Depth copies it.
                    Depth = HeightTolerance;
                    break;
                case SectionShape.SquareProfile:
                    LengthTolerance = record.Dimensions.Width;
                    Length = LengthTolerance;
                    HeightTolerance = record.Dimensions.FlangeThickness;
                    break;
                case SectionShape.IBeamNormal:
                case SectionShape.IBeamWide:
                case SectionShape.IBeamColumn:
                case SectionShape.IBeamAdditional:
                case SectionShape.ChannelParallel:
                    Length = record.Dimensions.Height;
                    LengthTolerance = record.Dimensions.Width;
                    Height = record.Dimensions.BarWidth;
                    HeightTolerance = record.Dimensions.FlangeThickness;
                    Depth = record.Dimensions.FlangeTransitionRadius;
                    // Radius is forced to 0 for these shapes, overriding the baseline
                    // FlangeGradient value.
                    Radius = 0d;
                    break;
                case SectionShape.EqualAngle:
                    Length = record.Dimensions.Height;
                    LengthTolerance = Length;
                    Height = record.Dimensions.BarWidth;
                    HeightTolerance = Height;
                    break;
                case SectionShape.SquareBar:
                    LengthTolerance = record.Dimensions.Width;
                    Length = LengthTolerance;
                    break;
                case SectionShape.HexagonBar:
                    LengthTolerance = record.Dimensions.Width;
                    // Length is the width scaled by 2/√3, the ratio of a regular hexagon's
                    // corner-to-corner size to its flat-to-flat size; a width of 30 gives about
                    // 34.64.
                    Length = 2 * LengthTolerance / Math.Sqrt(3);
                    break;
                case SectionShape.Strip:
                    Length = record.Dimensions.Height;
                    LengthTolerance = record.Dimensions.Width;
                    break;
                // All three derived values come from FlangeTransitionRadius: with 6, Depth and
                // RadiusTolerance become 6 and DepthTolerance becomes 3.
                case SectionShape.SquareTube:
                    LengthTolerance = record.Dimensions.Width;
                    Length = LengthTolerance;
                    HeightTolerance = record.Dimensions.FlangeThickness;
                    Depth = record.Dimensions.FlangeTransitionRadius;
                    RadiusTolerance = Depth;
                    DepthTolerance = Depth / 2;
                    break;
                case SectionShape.ZProfile:
                case SectionShape.ZProfileBent:
                    Length = record.Dimensions.Height;
                    LengthTolerance = record.Dimensions.Width;
                    Height = record.Dimensions.BarWidth;
                    HeightTolerance = record.Dimensions.FlangeThickness;
                    break;
                // Same derivation as the square tube but with separate height and width; a
                // FlangeTransitionRadius of 8 gives Depth 8, DepthTolerance 4 and RadiusTolerance
                // 8.
                case SectionShape.RectangularTube:
                    Length = record.Dimensions.Height;
                    LengthTolerance = record.Dimensions.Width;
                    HeightTolerance = record.Dimensions.FlangeThickness;
                    Depth = record.Dimensions.FlangeTransitionRadius;
                    DepthTolerance = Depth / 2;
                    RadiusTolerance = Depth;
                    break;
                case SectionShape.RectangularTubeSeamless:
                    Length = record.Dimensions.Height;
                    LengthTolerance = record.Dimensions.Width;
                    HeightTolerance = record.Dimensions.FlangeThickness;
                    break;
                case SectionShape.SquareTubeWelded:
                case SectionShape.SquareTubeSeamless:
                    LengthTolerance = record.Dimensions.Width;
                    Length = LengthTolerance;
                    HeightTolerance = record.Dimensions.FlangeThickness;
                    break;
                // Round shapes use Diameter for Angle, Length and LengthTolerance alike; a
                // diameter of 50 sets all three to 50.
                case SectionShape.RoundBar:
                    Angle = record.Dimensions.Diameter;
                    LengthTolerance = Angle;
                    Length = Angle;
                    break;
                case SectionShape.RoundTube:
                case SectionShape.RoundTubeWelded:
                    Angle = record.Dimensions.Diameter;
                    LengthTolerance = Angle;
                    Length = Angle;
                    HeightTolerance = record.Dimensions.FlangeThickness;
                    break;
                case SectionShape.RectangularTubeWelded:
                case SectionShape.RectangularProfile:
                    Length = record.Dimensions.Height;
                    LengthTolerance = record.Dimensions.Width;
                    HeightTolerance = record.Dimensions.FlangeThickness;
                    break;
                case SectionShape.OvalTube:
                case SectionShape.FlatOvalTube:
                    Length = record.Dimensions.Height;
                    LengthTolerance = record.Dimensions.Width;
                    HeightTolerance = record.Dimensions.FlangeThickness;
                    break;
                // Everything beyond Length is derived from FlangeThickness: with 4, Height and
                // RadiusTolerance become 4, Depth becomes 2, and Radius is fixed at 2.
                case SectionShape.BentEqualAngle:
                    Length = record.Dimensions.Height;
                    LengthTolerance = Length;
                    HeightTolerance = record.Dimensions.FlangeThickness;
                    Radius = 2d;
                    RadiusTolerance = HeightTolerance;
                    Height = HeightTolerance;
                    Depth = HeightTolerance / 2;
                    break;
                case SectionShape.Tee:
                    Length = record.Dimensions.Height;
                    LengthTolerance = record.Dimensions.Width;
                    Height = record.Dimensions.BarWidth;
                    HeightTolerance = record.Dimensions.FlangeThickness;
                    break;
                // RadiusTolerance and HeightTolerance both mirror BarWidth and Radius is fixed at
                // 2, so the record's FlangeThickness and Radius are not used.
                case SectionShape.BentAngle:
                    Length = record.Dimensions.Height;
                    LengthTolerance = Length;
                    Height = record.Dimensions.BarWidth;
                    Depth = record.Dimensions.FlangeTransitionRadius;
                    DepthTolerance = record.Dimensions.FlangeRadius;
                    RadiusTolerance = Height;
                    HeightTolerance = Height;
                    Radius = 2d;
                    break;
                case SectionShape.Rail:
                    Length = record.Dimensions.Height;
                    LengthTolerance = record.Dimensions.Width;
                    Height = record.Dimensions.BarWidth;
                    HeightTolerance = record.Dimensions.FlangeThickness;
                    break;
                // Reapplies the full baseline mapping, then fills a zero Length or width from the
                // other. With Height 0 and Width 12, both become 12; if both are 0, both stay 0.
                // The second check sees the already-updated Length, which only matters when
                // LengthTolerance is 0.
                case SectionShape.Custom:
                    Length = record.Dimensions.Height;
                    LengthTolerance = record.Dimensions.Width;
                    Height = record.Dimensions.BarWidth;
                    HeightTolerance = record.Dimensions.FlangeThickness;
                    Depth = record.Dimensions.FlangeTransitionRadius;
                    DepthTolerance = record.Dimensions.FlangeRadius;
                    RadiusTolerance = record.Dimensions.Radius;
                    Radius = record.Dimensions.FlangeGradient;
                    Angle = record.Dimensions.Diameter;
                    if (Length == 0)
                    {
                        Length = LengthTolerance;
                    }
                    if (LengthTolerance == 0)
                    {
                        LengthTolerance = Length;
                    }
                    break;
            }
            return record;
        }
    }
}
