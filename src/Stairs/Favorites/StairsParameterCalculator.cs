/*
 * Works out the width of a staircase flight from its step width, or the reverse, allowing for the
 * two frame gaps and the space taken by the enabled side beams. Apply first sums the primary
 * profile values of the enabled beams into one offset. It then picks one of three cases, computes
 * new parameters and writes back only the values it recomputed. When the state's favorite key
 * differs from CatalogLookup.CatalogKey, the step dimensions are first gathered into a NamedSeries
 * and reapplied as new Parameter objects.
 */
using App.Utilities;
using D;
using Dimension = global::Stairs.Catalog.Dimension;
using a;

namespace Stairs.Favorites
{
    /// <summary>
    /// Пересчёт ширины лестницы или ширины ступени с учётом балок.
    /// </summary>
    internal class StairsParameterCalculator : IApplier
    {
        /// <summary>
        /// Пересчёт ширины лестницы или параметров ступени.
        /// </summary>
        public void Apply(StaircaseFavoriteState state)
        {
            // Stays null when the favorite key equals CatalogLookup.CatalogKey, so the series
            // branch below is skipped for that key.
            NamedSeries series = null;
            if (state.FavoriteKey() != CatalogLookup.CatalogKey)
            {
                series = StairsParameterCalculator.CreateSeries(state);
            }
            double beamsOffset = StairsParameterCalculator.GetBeamsOffset(state);
            // Every variable starts from the state's current value, so a branch that does not
            // touch a value passes it through unchanged to SetStepDimensions.
            TFlex.Model.Parameter stairsWidth = state.StairsWidth();
            bool stairsWidthChanged = false;
            bool stepDimensionsChanged = false;
            TFlex.Model.Parameter stepWidth = state.StepWidth();
            TFlex.Model.Parameter stepDepth = state.StepDepth();
            TFlex.Model.Parameter bearingBarsHeight = state.BearingBarsHeight();
            TFlex.Model.Parameter screwSpacing = state.ScrewSpacing();
            TFlex.Model.Parameter distanceScrewWithSlot = state.DistanceScrewWithSlot();
            // Fixed width wins over the series: a fixed-width state never enters this branch, even
            // when a series was built.
            if (series != null && !state.IsFixedWidth())
            {
                // CreateSeries read these numbers from the same state, so the step parameters
                // become new Parameter objects holding the state's current values.
                stepWidth = new TFlex.Model.Parameter(series.Low);
                stepDepth = new TFlex.Model.Parameter(series.High);
                bearingBarsHeight = new TFlex.Model.Parameter(series.Start);
                screwSpacing = new TFlex.Model.Parameter(series.End);
                stairsWidth = StairsParameterCalculator.CalculateStairsWidth(state, beamsOffset, series);
                stairsWidthChanged = true;
                // In this branch the slot distance takes the state's current screw spacing, not
                // its own previous value.
                distanceScrewWithSlot = state.ScrewSpacing();
                stepDimensionsChanged = true;
            }
            else if (state.IsFixedWidth())
            {
                // The stairs width is kept and the step width is whatever remains after the frames
                // and beams.
                stepWidth = StairsParameterCalculator.CalculateStepWidth(state, beamsOffset);
                stepDimensionsChanged = true;
            }
            else
            {
                stairsWidth = StairsParameterCalculator.CalculateStairsWidth(state, beamsOffset);
                stairsWidthChanged = true;
            }
            // The flags make sure only the values recomputed by the chosen branch are written back
            // to the state.
            if (stairsWidthChanged)
            {
                state.ApplyStairsWidth(stairsWidth);
            }
            if (stepDimensionsChanged)
            {
                state.SetStepDimensions(stepWidth, stepDepth, bearingBarsHeight, screwSpacing, distanceScrewWithSlot);
            }
        }

        /// <summary>
        /// Stairs width = step width + left frame + right frame + beams offset; for example 800 +
        /// 10 + 10 + 100 = 920.
        /// </summary>
        private static TFlex.Model.Parameter CalculateStairsWidth(StaircaseFavoriteState state, double beamsOffset)
        {
            return global::App.Controls.ParameterExtensions.Add(global::App.Controls.ParameterExtensions.Add(global::App.Controls.ParameterExtensions.Add(state.StepWidth(), state.StairsContext().LeftFrame), state.StairsContext().RightFrame), new TFlex.Model.Parameter(beamsOffset));
        }

        private static TFlex.Model.Parameter CalculateStepWidth(StaircaseFavoriteState state, double beamsOffset)
        {
            // Step width = stairs width − (left frame + right frame + beams offset); for example
            // 1000 − (10 + 10 + 100) = 880.
            return global::App.Controls.ParameterExtensions.Subtract(state.StairsWidth(), global::App.Controls.ParameterExtensions.Add(global::App.Controls.ParameterExtensions.Add(state.StairsContext().LeftFrame, state.StairsContext().RightFrame), new TFlex.Model.Parameter(beamsOffset)));
        }

        private static TFlex.Model.Parameter CalculateStairsWidth(StaircaseFavoriteState state, double beamsOffset, NamedSeries series)
        {
            // Same sum as the first overload, but the step width is taken from series.Low.
            return global::App.Controls.ParameterExtensions.Add(global::App.Controls.ParameterExtensions.Add(global::App.Controls.ParameterExtensions.Add(state.StairsContext().LeftFrame, state.StairsContext().RightFrame), new TFlex.Model.Parameter(beamsOffset)), new TFlex.Model.Parameter(series.Low));
        }

        /// <summary>
        /// Sums the primary profile value of each enabled beam, right first and then left; with
        /// both beams disabled the offset is 0.
        /// </summary>
        private static double GetBeamsOffset(StaircaseFavoriteState state)
        {
            double offset = 0.0;
            if (state.StairsContext().IsRightEnabled)
            {
                offset = StairsParameterCalculator.AddBeamOffset(offset, state.StairsContext().RightBeamKind, state.StairsContext().RightBeamProfile);
            }
            if (state.StairsContext().IsLeftEnabled)
            {
                offset = StairsParameterCalculator.AddBeamOffset(offset, state.StairsContext().LeftBeamKind, state.StairsContext().LeftBeamProfile);
            }
            return offset;
        }

        private static double AddBeamOffset(double offset, Stage beamKind, Dimension beamProfile)
        {
            // The value depends on both the profile and the beam kind, so a profile change that
            // alters the kind also changes the offset.
            return offset + DimensionExtensions.GetPrimaryValue(beamProfile, beamKind);
        }

        private static NamedSeries CreateSeries(StaircaseFavoriteState state)
        {
            NamedSeries series = null;
            // A null state yields a null series.
            if (state != null)
            {
                NamedSeries namedSeries = new NamedSeries(state.FavoriteKey());
                namedSeries.Low = global::App.Controls.ParameterExtensions.GetDoubleValue(state.StepWidth());
                namedSeries.High = global::App.Controls.ParameterExtensions.GetDoubleValue(state.StepDepth());
                namedSeries.Start = global::App.Controls.ParameterExtensions.GetDoubleValue(state.BearingBarsHeight());
                namedSeries.End = global::App.Controls.ParameterExtensions.GetDoubleValue(state.ScrewSpacing());
                series = namedSeries;
            }
            return series;
        }
    }
}
