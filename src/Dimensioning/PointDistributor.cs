/*
 * Computes positions for items spaced along a section of a curve and returns the coordinate system
 * that the curve samples at each one. BuildPoints picks a scheme from the rule's Kind. Third
 * spreads a fixed count, Second repeats a pitch built from a step and aligns the run centred, left
 * or right, and First fits as many items as a minimum gap allows. Rule lengths are multiplied by
 * the scale factor on the way in and divided by it when results are written back, so each build
 * leaves the resulting step, offsets or count in the rule. Spacing is the item width. Secondary
 * placement treats items as having zero width, and positions where SampleAt returns null are
 * skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using App.Config;
using App.Controls;
using Localization;
using TFlex.Model.Model3D.Geometry;

namespace Dimensioning
{
    public class PointDistributor
    {
        private IMeasure _curve;
        private BaseInterval _interval;
        /// <summary>
        /// The reference is readonly, but BuildPoints writes results into the rule's Count,
        /// Placement and Range.
        /// </summary>
        private readonly ElementData _rule;
        private bool _toLeft;
        private double _spacing;
        private EntryListPanel.PanelMode _placement;

        public ElementData GetRule()
        {
            return _rule;
        }

        public double GetSpacing()
        {
            return _spacing;
        }

        public void SetSpacing(double value)
        {
            _spacing = value;
        }

        public IMeasure GetCurve()
        {
            return _curve;
        }

        public BaseInterval GetInterval()
        {
            return _interval;
        }

        public EntryListPanel.PanelMode GetPlacement()
        {
            return _placement;
        }

        public void SetPlacement(EntryListPanel.PanelMode value)
        {
            _placement = value;
        }

        private double _tolerance = 0.000001;
        /// <summary>
        /// Both initial values are replaced in the constructor before any use.
        /// </summary>
        private double _scale = 0.001;

        /// <summary>
        /// scaleFactor converts rule units to curve units. Results are divided by it, so it must be
        /// nonzero.
        /// </summary>
        public PointDistributor(IMeasure axis, BaseInterval section, ElementData arraySetting, bool toLeft, double scaleFactor)
        {
            _scale = scaleFactor;
            _curve = axis;
            _interval = section;
            _rule = arraySetting;
            // The item width is 400 rule units, so a scale of 0.001 gives 0.4.
            SetSpacing(400d * _scale);
            _toLeft = toLeft;
        }

        public CoordinateSystem[] BuildPoints()
        {
            // Works on a copy, so narrowing it for margins leaves _interval intact. The original
            // ends are still needed when IsSelected adds end items.
            BaseInterval section = new Interval(_interval.Start, _interval.End);

            double sectionOrgX0 = section.End - section.Start;
            ElementData.ElementKind arrayType = GetRule().Kind;

            List<CoordinateSystem> result = new List<CoordinateSystem>();

            switch (arrayType)
            {
                case ElementData.ElementKind.Third:
                    int checkCount = GetRule().Count.Number;
                    // With IsSelected, items also go on both interval ends. The working section
                    // shrinks by half a width at each end and the count is reduced by three.
                    if (GetRule().IsSelected)
                    {
                        section = new Interval(section.Start + GetSpacing() / 2, section.End - GetSpacing() / 2);
                        sectionOrgX0 = section.End - section.Start;
                        checkCount -= 3;
                    }

                    // The test uses the rule's own count, not checkCount, so with IsSelected
                    // checkCount can be zero or below from here on.
                    if (GetRule().Count.Number > 0)
                    {
                        double fastenerSize = GetSpacing();

                        // The default pitch is the length over count+1 gaps. A length of 10 with
                        // count 4 gives 2. Secondary and Primary replace it.
                        double checkStep = sectionOrgX0 / (checkCount + 1);
                        double step = checkStep;
                        double start = checkStep;
                        List<double> fastenerLocations;


                        // Secondary uses the whole interval with zero item width. The gap count
                        // depends on _toLeft and IsSelected. With length 12, count 3 and neither
                        // flag set, the pitch is 12/4 = 3.
                        if (GetPlacement() == EntryListPanel.PanelMode.Secondary)
                        {
                            sectionOrgX0 = _interval.End - _interval.Start;
                            section = new Interval(_interval.Start, _interval.End);
                            fastenerSize = 0;
                            start = _toLeft ? sectionOrgX0 / checkCount : (GetRule().IsSelected ? sectionOrgX0 / (checkCount + 2) : sectionOrgX0 / (checkCount + 1));
                            step = start;
                        }
                        else if (GetPlacement() == EntryListPanel.PanelMode.Primary)
                        {
                            // Primary subtracts the space the items occupy and splits the rest
                            // into equal gaps. With length 10, count 3 and width 1: calcSize 3,
                            // free space 7, gap 1.75, pitch 2.75.
                            if (_toLeft)
                                --checkCount;

                            double calcSize = checkCount * fastenerSize;
                            if (GetRule().IsSelected)
                                calcSize = (checkCount + 1) * fastenerSize;
                            if (_toLeft)
                                calcSize = (checkCount * fastenerSize) - (fastenerSize / 2);
                            double stepsSize = sectionOrgX0 - calcSize;
                            double newCheckStep = stepsSize / (checkCount + 1);
                            if (GetRule().IsSelected)
                                newCheckStep = stepsSize / (checkCount + 2);

                            step = newCheckStep;
                            start = fastenerSize + newCheckStep;
                        }

                        // The first centre is one gap plus half a width in, and with _toLeft it
                        // sits at the section start. Continuing the example gives 2.25, 5 and
                        // 7.75, then 10.5 fails the loop test.
                        double offsetHalf = step + fastenerSize / 2;
                        if (_toLeft)
                            offsetHalf = 0;

                        fastenerLocations = new List<double>();

                        // A pitch of zero or less would never advance the loop, so no locations
                        // are produced then.
                        if (start > 0)
                        {
                            start = System.Math.Round(start, 5);
                            offsetHalf = System.Math.Round(offsetHalf, 5);

                            while (section.Start + offsetHalf < section.End)
                            {
                                fastenerLocations.Add(System.Math.Round(section.Start + offsetHalf, 5));
                                offsetHalf += start;
                            }
                        }

                        // With zero width, a centre within 0.001 of the section end lies on the
                        // end itself and is dropped.
                        if (GetPlacement() == EntryListPanel.PanelMode.Secondary)
                            if (fastenerLocations.Count > 0 && System.Math.Abs(fastenerLocations[fastenerLocations.Count - 1] - section.End) < 0.001)
                                fastenerLocations.RemoveAt(fastenerLocations.Count - 1);

                        // With IsSelected, the original interval ends become the first and last
                        // items, outside the shrunk section.
                        if (GetRule().IsSelected)
                        {
                            fastenerLocations.Insert(0, _interval.Start);
                            fastenerLocations.Add(_interval.End);
                        }

                        fastenerLocations.ForEach(x =>
                        {
                            var fastener = _curve.SampleAt(x);
                            if (fastener != null)
                                result.Add(fastener);
                        });

                        // Count.Step receives the step in rule units after every build.
                        if (step > 0)
                            GetRule().Count.Step = step / _scale;
                        else
                            GetRule().Count.Step = 0d;
                    }
                    else GetRule().Count.Step = 0d;
                    break;
                case ElementData.ElementKind.Second:
                    // For Second the pitch is the item width plus Placement.Step. Secondary treats items
                    // as having zero width.
                    double clearance = GetSpacing();
                    // Secondary treats items as having zero width here too.
                    if (GetPlacement() == EntryListPanel.PanelMode.Secondary)
                        clearance = 0;

                    List<double> checkLocations = new List<double>();

                    // The pitch is the width plus the scaled step. Width 0.4 and step 100 at scale
                    // 0.001 give 0.5.
                    double step2 = GetRule().Placement.Step * _scale;
                    double lineBreakStep = clearance + step2;

                    int intervalsCount = (int)(sectionOrgX0 / lineBreakStep);

                    // A zero pitch replaces the fitted count with 1.
                    if (lineBreakStep == 0)
                        intervalsCount = 1;

                    // The run spans count pitches, and half the leftover plus half a pitch gives
                    // the first centre. With length 2, pitch 0.5 and width 0.4: count 4, leftover
                    // 0, centres 0.25, 0.75, 1.25 and 1.75.
                    if (GetRule().Placement.Side == ElementData.PlacementSide.Third) // Centered 
                    {
                        double arrayOrgSize = intervalsCount * lineBreakStep;
                        if (GetPlacement() == EntryListPanel.PanelMode.Secondary && intervalsCount > 1)
                            arrayOrgSize += clearance;

                        double spaceToDistribute = sectionOrgX0 - arrayOrgSize;
                        double distributedItemAxisOffset = spaceToDistribute / 2d + lineBreakStep / 2d;

                        // While the first item would overhang the start, one item is dropped and
                        // the offset recomputed. A zero pitch skips this loop.
                        while (distributedItemAxisOffset < GetSpacing() / 2 && lineBreakStep != 0)
                        {
                            intervalsCount--;
                            arrayOrgSize = intervalsCount * lineBreakStep;
                            if (GetPlacement() == EntryListPanel.PanelMode.Secondary && intervalsCount > 1)
                                arrayOrgSize += clearance;

                            spaceToDistribute = sectionOrgX0 - arrayOrgSize;
                            distributedItemAxisOffset = spaceToDistribute / 2d + lineBreakStep / 2d;
                        }

                        // With no items left, the single centre goes to the middle.
                        if (intervalsCount == 0 && arrayOrgSize == 0)
                            distributedItemAxisOffset = sectionOrgX0 / 2;

                        // px0x is the free space at both ends combined. Half of it is written to
                        // Placement.StartOffset and half to Placement.EndOffset.
                        double px0x = distributedItemAxisOffset * 2 - clearance;

                        // Centres stop half a width before the end. A zero pitch adds one centre
                        // and stops.
                        while (section.Start + distributedItemAxisOffset < section.End - clearance / 2)
                        {
                            checkLocations.Add(System.Math.Round(section.Start + distributedItemAxisOffset, 5));
                            distributedItemAxisOffset += lineBreakStep;

                            if (lineBreakStep == 0)
                                break;
                        }

                        // In the example the free space is 0.1, so each end offset is 0.05 units
                        // of curve length, divided by the scale.
                        GetRule().Placement.StartOffset = px0x / 2 / _scale;
                        GetRule().Placement.EndOffset = px0x / 2 / _scale;
                        GetRule().Placement.Count = checkLocations.Count;
                    }
                    else if (GetRule().Placement.Side == ElementData.PlacementSide.Second) // Left
                    {
                        // For Left, the first centre is half the clearance plus the left margin
                        // from Placement.StartOffset.
                        double fastenerLeftOffset = clearance / 2 + GetRule().Placement.StartOffset * _scale;

                        // When both margin and pitch are zero, the single item goes to the middle
                        // of the section.
                        if (fastenerLeftOffset == 0 && lineBreakStep == 0)
                            fastenerLeftOffset = sectionOrgX0 / 2;
                        else if (fastenerLeftOffset == 0)
                            fastenerLeftOffset = (clearance / 2);
                        // _tolerance lets a centre exactly half a width from the end pass despite
                        // rounding.
                        while (section.Start + fastenerLeftOffset < section.End - clearance / 2 + _tolerance)
                        {
                            checkLocations.Add(System.Math.Round(section.Start + fastenerLeftOffset, 5));
                            fastenerLeftOffset += lineBreakStep;

                            if (lineBreakStep == 0)
                                break;
                        }

                        // If section len is too small remove last location
                        if (checkLocations.Count > 0)
                        {
                            // The last centre is dropped if it lies past the end or closer to it
                            // than half a width, with _tolerance slack in both tests.
                            var remainingOffset = System.Math.Round(section.End - checkLocations[checkLocations.Count - 1], 5);
                            if (remainingOffset < -_tolerance)
                                checkLocations.RemoveAt(checkLocations.Count - 1);
                            else if (remainingOffset - clearance / 2 < -_tolerance)
                                checkLocations.RemoveAt(checkLocations.Count - 1);
                        }

                        // Placement.EndOffset receives the space left after the last item, in rule
                        // units.
                        if (checkLocations.Count > 0)
                            GetRule().Placement.EndOffset = (section.End - checkLocations[checkLocations.Count - 1] - clearance / 2) / _scale;

                        // Count receives the number of centres kept, before any are lost to null
                        // samples.
                        GetRule().Placement.Count = checkLocations.Count;
                    }
                    else if (GetRule().Placement.Side == ElementData.PlacementSide.Fourth)  // Right
                    {
                        // Right mirrors Left from the section end. It uses margin Placement.EndOffset and
                        // writes the leftover space to Placement.StartOffset.
                        double fastenerRightOffset = clearance / 2 + GetRule().Placement.EndOffset * _scale;

                        if (fastenerRightOffset == 0 && lineBreakStep == 0)
                            fastenerRightOffset = sectionOrgX0 / 2;
                        else if (fastenerRightOffset == 0)
                            fastenerRightOffset = (clearance / 2);
                        // Centres are placed from the end backwards, so checkLocations is
                        // descending and its last entry is the leftmost.
                        while (section.End - fastenerRightOffset > section.Start - clearance / 2)
                        {
                            checkLocations.Add(System.Math.Round(section.End - fastenerRightOffset, 5));
                            fastenerRightOffset += lineBreakStep;

                            if (lineBreakStep == 0)
                                break;
                        }

                        // If section len is too small remove last location
                        if (checkLocations.Count > 0)
                        {
                            // The leftmost centre is dropped if it lies before the start or within
                            // half a width of it. There is no tolerance slack here.
                            var remainingOffset = checkLocations[checkLocations.Count - 1] - section.Start;
                            if (remainingOffset < 0)
                                checkLocations.RemoveAt(checkLocations.Count - 1);
                            else if (remainingOffset < clearance / 2)
                                checkLocations.RemoveAt(checkLocations.Count - 1);
                        }

                        // StartOffset gets the gap between the section start and the leftmost
                        // item's edge, in rule units.
                        if (checkLocations.Count > 0)
                            GetRule().Placement.StartOffset = (checkLocations[checkLocations.Count - 1] - section.Start - clearance / 2) / _scale;

                        GetRule().Placement.Count = checkLocations.Count;
                    }

                    // Points are sampled in list order, so the Right layout returns them starting
                    // from the end.
                    checkLocations.ForEach(x =>
                    {
                        var fastener = _curve.SampleAt(x);
                        if (fastener != null)
                            result.Add(fastener);
                    });
                    break;
                // For First, the count is derived from the minimum distance in Range.MaxStep plus the
                // clearance.
                case ElementData.ElementKind.First:
                    // Primary with IsSelected and _toLeft each shrink the section by half a width
                    // at both ends. When both hold, both shrinks apply.
                    if (GetRule().IsSelected && GetPlacement() == EntryListPanel.PanelMode.Primary)
                    {
                        section = new Interval(section.Start + GetSpacing() / 2, section.End - GetSpacing() / 2);
                        sectionOrgX0 = section.End - section.Start;
                    }
                    if (_toLeft)
                    {
                        section = new Interval(section.Start + GetSpacing() / 2, section.End - GetSpacing() / 2);
                        sectionOrgX0 = section.End - section.Start;
                    }

                    double clearance2 = GetSpacing();
                    // Range.MaxStep is used as the minimum gap between items, scaled to curve
                    // units.
                    double minOffset = GetRule().Range.MaxStep * _scale;

                    if (GetPlacement() == EntryListPanel.PanelMode.Secondary)
                        clearance2 = 0;

                    // The pitch is the width plus the minimum gap. The count is how many pitches
                    // fit after one gap: length 10, width 1 and gap 2 give pitch 3 and count
                    // (10-2)/3 = 2.
                    double between = clearance2 + minOffset;

                    between = System.Math.Round(between, 5);

                    int count = (int)((sectionOrgX0 - minOffset) / between);

                    double newBetween = 0;
                    if (count != 0)
                    {
                        // newBetween is the pitch minus the remainder. A remainder of 10-2-6 = 2
                        // gives 1.
                        newBetween = between - System.Math.Abs(sectionOrgX0 - minOffset - count * between);
                    }

                    newBetween = System.Math.Round(newBetween, 5);
                    // When newBetween equals the pitch, the remainder is zero. One more item fits
                    // exactly and nothing needs spreading.
                    if (System.Math.Abs(newBetween - between) < _tolerance)
                    {
                        count++;
                        newBetween = 0;
                    }

                    // Shrinks the pitch and the first gap by newBetween over count+2. In the
                    // example 1/4 gives pitch 2.75 and gap 1.75.
                    if (minOffset > 0)
                    {
                        between -= newBetween / (count + 2);
                        minOffset -= newBetween / (count + 2);
                    }

                    List<double> casesFastenerLocations = new List<double>();
                    // The first centre is one gap plus half a width in. The example yields 2.25, 5
                    // and 7.75.
                    double normalizedX0 = minOffset + clearance2 / 2;
                    // With no minimum gap, items are packed one width apart. With zero width as
                    // well, the pitch becomes half the length.
                    if (minOffset == 0)
                    {
                        normalizedX0 = clearance2 / 2;
                        between = clearance2;
                        if (between == 0)
                            between = sectionOrgX0 / 2;
                    }

                    // With _toLeft the first centre is at the already narrowed section start.
                    if (_toLeft)
                        normalizedX0 = 0;

                    normalizedX0 = System.Math.Round(normalizedX0, 5);
                    between = System.Math.Round(between, 5);
                    while (section.Start + normalizedX0 < section.End)
                    {
                        double location = section.Start + normalizedX0;
                        if (_toLeft)
                        {
                            casesFastenerLocations.Add(location);
                            normalizedX0 += between;
                        }
                        else
                        {
                            // Centres less than half a width from either end are skipped, but the
                            // position still advances.
                            if (location < section.Start + GetSpacing() / 2 || location > section.End - GetSpacing() / 2)
                            {
                                normalizedX0 = System.Math.Round(normalizedX0 + between, 5);
                                continue;
                            }

                            casesFastenerLocations.Add(System.Math.Round(location, 5));
                            normalizedX0 = System.Math.Round(normalizedX0 + between, 5);
                        }
                    }

                    // With IsSelected, the original interval ends are added outside the narrowed
                    // section.
                    if (GetRule().IsSelected)
                    {
                        casesFastenerLocations.Insert(0, _interval.Start);
                        casesFastenerLocations.Add(_interval.End);
                    }

                    // A single location is replaced by a sample at the section midpoint. An empty
                    // list samples nothing.
                    if (casesFastenerLocations.Count > 1)
                        casesFastenerLocations.ForEach(x =>
                       {
                            var fastener = GetCurve().SampleAt(x);
                           if (fastener != null)
                               result.Add(fastener);
                       });
                    else if (casesFastenerLocations.Count == 1)
                    {
                        var fastener = GetCurve().SampleAt(section.Start + sectionOrgX0 / 2);
                        if (fastener != null)
                            result.Add(fastener);
                    }

                    // Range.Count receives the number of sampled points, which can be lower than the
                    // number of locations.
                    GetRule().Range.Step = minOffset / _scale;
                    GetRule().Range.Count = result.Count;
                    break;
            }

            // Empty when Kind or Placement.Side matches no branch, or when every sample returned
            // null.
            return result.ToArray();
        }
    }
}
