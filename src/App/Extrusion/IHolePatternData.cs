using System.Collections.Generic;
using TFlex.Model;

namespace App.Extrusion
{
    /// <summary>
    /// A hole pattern's settings (049's HolePatternOperation, which copies them
    /// into its properties): the kind of pattern, its counts, spacings and circle, and how it is laid on its face.
    /// </summary>
    public interface IHolePatternData
    {
        HolePatternLayout GetLayout();

        PatternType GetPatternType();

        ArrangementMode GetArrangement();

        Parameter GetHorizontalCount();

        Parameter GetVerticalCount();

        Parameter GetCircleCount();

        int GetHorizontalMode();

        int GetVerticalMode();

        IList<Parameter> GetHorizontalDistances();

        IList<Parameter> GetVerticalDistances();

        Parameter GetPitchDiameter();

        Parameter GetStartAngle();

        Parameter GetOpeningAngle();

        Parameter GetAxisSpacing();
    }
}
