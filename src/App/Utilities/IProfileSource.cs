/*
 * Declares a source that produces step segments from a length, a count and an offset.
 */
using System.Collections.Generic;

namespace App.Utilities
{
    public interface IProfileSource
    {
        IEnumerable<StepSegment> GenerateSegments(double length, int count, double offset);
    }
}
