using System;

namespace App.Extrusion
{
    /// <summary>
    /// The profile a bend places along its path (049's BendOperation copies it,
    /// writes its data into its properties, places its fragments through its builder and measures its section): the
    /// catalogue profile, where it came from and the name of the data. Its sizes are the profile's; a profile a bend
    /// stored carries the bend's own sizes.
    /// </summary>
    public class BendData : ICloneable
    {
        private readonly Status.SteelSection profile;
        private readonly string source;
        private readonly string name;
        private readonly j.LcsBuilder builder = new j.LcsBuilder();

        public BendData(Status.SteelSection profile, string source, string path, string name)
        {
            this.profile = profile;
            this.source = source;
            this.name = name;
            builder.SetProfile(profile, null);
        }

        public object Clone() => new BendData(profile.Clone(), source, null, name);

        public Status.SteelSection GetProfile() => profile;

        public string GetSource() => source;

        public string GetName() => name;

        /// <summary>The code the next placed fragment is marked with.</summary>
        public void SetOperationName(string operationName) => builder.SetCode(operationName);

        public j.LcsBuilder GetBuilder() => builder;

        public SectionOutline GetDescription() => profile == null ? null : new SectionOutline(profile);

        private DimensionInfo Stored => profile.Dimensions as DimensionInfo;

        public double GetLength() => Stored?.BoundingLength ?? 0.0;

        public double GetWidth() => profile.Dimensions.Width;

        public double GetHeight() => profile.Dimensions.Height;

        public double GetPerimeter() => Stored?.Perimeter ?? 0.0;

        public double GetMaxWall() => Stored?.MaxWall ?? 0.0;

        public double GetUnitMass() => Stored?.UnitMass ?? 0.0;

        public double GetHanging() => Stored?.Hanging ?? 0.0;

        public double GetSquare() => Stored?.Square ?? 0.0;

        public double GetWallThickness() => Stored?.WallThickness ?? 0.0;
    }
}
