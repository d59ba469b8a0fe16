/*
 * Computes how many evenly pitched items fit into a length and where they are offset, plus
 * half-angle tangent lengths and small copy, lookup and window helpers. Every layout method
 * settles a thickness the same way: from model.cMC and its cMg when both exist, otherwise from
 * infill.e(). The count methods subtract a top height, chosen by the spigot flag, from model.A()
 * and divide by the pitch model.h() plus that thickness. The offset methods instead stretch the
 * thickness and top height by the cosine of a tilt angle. CalculateRowCount is the entry point for
 * counts.
 */
using App.Fragments.Railings;
namespace App.Fragments
{
    using System;
    using TFlex.Command;
    using ConnectorLookup = E.ConnectorLookup;

    public static partial class BendLineBuilder
    {
        /// <summary>
        /// Returns model.clw unchanged unless the check mode is Portal. In Portal mode, Pinnate and
        /// PinnateDouble use the ceiling-based count and Flat uses the floor-based count, while any
        /// other stage kind keeps model.clw.
        /// </summary>
        public static int CalculateRowCount(BendParameters model, ThresholdSetting editedPart, BendFlangeInfo infill, bool isSpigotTypeLower)
        {
            int maxClw = model.clw;
            if (model.J() == Gui.BendConstants.CheckMode.Portal)
            {
                switch (infill.b())
                {
                    case Gui.BendConstants.StageKind.Pinnate:
                    case Gui.BendConstants.StageKind.PinnateDouble:
                        maxClw = CalculateCeilingCount(model, editedPart, infill, isSpigotTypeLower);
                        break;
                    case Gui.BendConstants.StageKind.Flat:
                        maxClw = CalculateFloorCount(model, editedPart, infill, isSpigotTypeLower);
                        break;
                    default:
                        break;
                }
            }

            return maxClw;
        }

        /// <summary>
        /// Максимальное количество столбцов - плоская
        /// </summary>
        /// <param name="isSpigotTypeLower">Признак того, что тип верхнего шипа шпигель</param>
        private static int CalculateFloorCount(BendParameters model, ThresholdSetting editedPart, BendFlangeInfo infill, bool isSpigotTypeLower)
        {
            double _columnThickness = 0;
            if (model.cMC != null && model.cMC.cMg != null)
            {
                _columnThickness = Gui.AngleHelper.a(model.cMC.cMg, model.cMC.M());
            }
            else if (infill != null)
            {
                _columnThickness = infill.e();
            }

            // When the flag is false the top height comes from editedPart.GetUpper(); when it is
            // true it is derived from model.cMc, which is a different member from the cMC used for
            // thickness.
            double _topInfillTopPartSpigoteHeight = !(isSpigotTypeLower) ? editedPart.GetUpper() : Gui.AngleHelper.a(model.cMc.cMT, model.cMc.B());
            // Counts whole items only. For example, A()=1000, top 100, h()=80 and thickness 10
            // give floor(900 / 90) = 10; a top taller than A() gives a negative count.
            return (int)Math.Floor((model.A() - _topInfillTopPartSpigoteHeight) / (model.h() + _columnThickness));
        }

        /// <summary>
        /// Максимальное количество столбцов - шахматка столбцы
        /// </summary>
        /// <param name="isSpigotTypeLower">Признак того, что тип верхнего шипа шпигель</param>
        private static int CalculateCeilingCount(BendParameters model, ThresholdSetting editedPart, BendFlangeInfo infill, bool isSpigotTypeLower)
        {
            double _columnThickness = 0;
            if (model.cMC != null && model.cMC.cMg != null)
            {
                _columnThickness = Gui.AngleHelper.a(model.cMC.cMg, model.cMC.M());
            }
            else if (infill != null)
            {
                _columnThickness = infill.e();
            }

            double _topInfillTopPartSpigoteHeight = !(isSpigotTypeLower) ? editedPart.GetUpper() : Gui.AngleHelper.a(model.cMc.cMT, model.cMc.B());
            // Also removes model.b(), model.c() and one thickness before dividing, then rounds up
            // and adds one (2 + n - 1). For example, A()=1000, top 100, b()=50, c()=50 and
            // thickness 10 give ceil(790 / 90) = 9, so the result is 10.
            return 2 + ((int)Math.Ceiling((model.A() - _topInfillTopPartSpigoteHeight - model.b() - model.c() - 1 * _columnThickness) / (model.h() + _columnThickness)) - 1);
        }


        public static double GetBaseValue(BendParameters model, BendFlangeInfo infill)
        {
            // Returns 0 when either argument is null; otherwise it returns only the thickness that
            // the layout methods share.
            if (model == null || infill == null)
            {
                return 0;
            }

            double _columnThickness = 0;
            if (model.cMC != null && model.cMC.cMg != null)
            {
                _columnThickness = Gui.AngleHelper.a(model.cMC.cMg, model.cMC.M());
            }
            else if (infill != null)
            {
                _columnThickness = infill.e();
            }
            return _columnThickness;
        }

        /// <summary>
        /// Расчет zSectLo для столбца
        /// </summary>
        public static double GetStartOffset(BendParameters model, ThresholdSetting railingPart, BendFlangeInfo infill, double angle, bool isSpigote)
        {
            if (model == null || infill == null)
            {
                return 0;
            }

            double angle_ = angle;
            // An angle within 1e-05 of 90 is treated as 0, so no cosine correction is applied to
            // it.
            if (Math.Abs(angle_ - 90) < 1e-05)
            {
                angle_ = 0;
            }
            double _columnThickness = 0;
            if (model.cMC != null && model.cMC.cMg != null)
            {
                _columnThickness = Gui.AngleHelper.a(model.cMC.cMg, model.cMC.M());
            }
            else if (infill != null)
            {
                _columnThickness = infill.e();
            }

            if (Math.Abs(angle_) > 1e-05)
            {
                // The thickness is stretched by 1 / cos of the converted angle; a cosine of 0.5
                // turns 10 into 20.
                _columnThickness /= Math.Cos(global::B.AngleConverter.A(angle_));
            }

            // The result is model.c() less half the possibly stretched thickness, for example 50 -
            // 20 / 2 = 40.
            return model.c() - _columnThickness / 2;
        }

        public static double ComputeOffsetFromPoint(BendParameters model, LinearDimension sketch2_5TopPart, BendFlangeInfo infill, double angle, bool isSpigote)
        {
            // Wraps the dimension's B() value in a fresh ThresholdSetting, so that ComputeOffset
            // reads it back through GetUpper() when isSpigote is false.
            ThresholdSetting railingPart = new ThresholdSetting();
            railingPart.SetUpper(sketch2_5TopPart.B());
            return ComputeOffset(model, railingPart, infill, angle, isSpigote);
        }

        /// <summary>
        /// расчет zSectLo для пинайки столбцы
        /// </summary>
        public static double ComputeOffset(BendParameters model, ThresholdSetting railingPart, BendFlangeInfo infill, double angle, bool isSpigote)
        {
            if (model == null || infill == null)
            {
                return 0;
            }

            double angle_ = angle;
            if (Math.Abs(angle_ - 90) < 1e-05)
            {
                angle_ = 0;
            }

            double _columnThickness = 0;
            if (model.cMC != null && model.cMC.cMg != null)
            {
                _columnThickness = Gui.AngleHelper.a(model.cMC.cMg, model.cMC.M());
            }
            else if (infill != null)
            {
                _columnThickness = infill.e();
            }

            if (Math.Abs(angle_) > 1e-05)
            {
                _columnThickness /= Math.Cos(global::B.AngleConverter.A(angle_));
            }

            double TopPartHeight;

            if (isSpigote)
            {
                // With isSpigote set, the top height comes from model.cMc, with 0 passed when cMc
                // is null; otherwise it is taken from railingPart.
                TopPartHeight = Gui.AngleHelper.a(model.cMc?.cMT, model.cMc?.B() ?? 0d);
            }
            else
            {
                TopPartHeight = railingPart.GetUpper();
            }

            double _railHeight = TopPartHeight;

            if (Math.Abs(angle_) > 1e-05)
            {
                // The top height gets the same cosine stretch as the thickness.
                _railHeight /= Math.Cos(global::B.AngleConverter.A(angle_));
            }

            // This is the distance left after the top, model.c(), clw - 1 pitches and half a
            // thickness. For example, A()=1000, top 100, c()=50, clw 10, h()=80 and thickness 10
            // give 1000 - 100 - 50 - 720 - 5 = 125.
            return model.A() - _railHeight - model.c() - (model.clw - 1) * model.h() - _columnThickness / 2;
        }

        public static double ComputeTangentLength(ModelSettings model, SettingsProfile railingPart, SeriesOptions infill, double angle, J.BendDescriptor infillProfile, Gui.BendMetrics infillProfileSide)
        {
            // Angles that are multiples of 180 return 0 before any tangent is taken; Math.Abs lets
            // negative multiples such as -360 match too.
            if (Math.Abs(angle % 180) < 1e-05)
            {
                return 0;
            }


            double _angle = Gui.AngleHelper.a(angle);
            double _infillOffset = ComputeSideLength(model, railingPart, infill, infillProfile, infillProfileSide);

            // The side offset is divided by the tangent of half the converted angle, so a half
            // angle whose tangent is 1 returns the side offset unchanged.
            return _infillOffset / Math.Tan(_angle / 2.0);
        }

        public static double ComputeLengthByAngle(ModelSettings _secondPrivate, SettingsProfile _infillCenterPart, double _sectAligningYRotateAngle, J.ParameterValue _secondProfileValue, J.LoadedBendOperation _secondProfile, double _profileInfillSelectedSide, int _profileInfillSpecialEdge)
        {
            if (Math.Abs(_sectAligningYRotateAngle % 180) < 1e-05) {
				return 0;
			}

			double _angle = Gui.AngleHelper.a(_sectAligningYRotateAngle);
			double _y = 0;
			double _width = 0;
			if (_secondProfile!=null) {
				// The width stays 0 when no profile is given.
				_width = _secondProfile.e();
			}

			// A non-zero GetAngle() picks the right margin, otherwise the profile width is used;
			// each is divided by the tangent of half the angle.
			double _infillOffset =  _secondPrivate.GetAngle() != 0 ? (_infillCenterPart.GetRightMargin() + _y * 0.5) / Math.Tan(_angle * 0.5) : (_width + _y * 0.5) / Math.Tan(_angle * 0.5);

			// A non-zero GetOffsetX() gives the negated top margin over the same tangent;
			// otherwise the right margin is used.
			double _infillHorOffset =  _secondPrivate.GetOffsetX() != 0 ? -(_infillCenterPart.GetTopMargin() / Math.Tan(_angle * 0.5)) : (_infillCenterPart.GetRightMargin() + _y * 0.5) / Math.Tan(_angle * 0.5);
			// A non-zero GetOffsetY() selects the first candidate, and zero selects the second.
			double _profileInfillOffset =  (_secondPrivate.GetOffsetY() != 0) ? _infillOffset : _infillHorOffset;

			// Only a zero GetScale() returns one of these candidates, negated; any other scale
			// returns the left margin over the tangent instead.
			if (_secondPrivate.GetScale() == 0) {
				return -_profileInfillOffset;
			}

			return (_infillCenterPart.GetLeftMargin() + _y * 0.5) / Math.Tan(_angle * 0.5);
        }

        public static PropertiesWindowForm CreatePropertiesWindow(TFlex.Control control)
        {
            // Returns null for a null control instead of constructing a form.
            PropertiesWindowForm propertiesWindowForm = null;
            if (control != null)
            {
                propertiesWindowForm = new PropertiesWindowForm(control);
            }

            return propertiesWindowForm;
        }

        internal static void CopyParameters(BendFlangeInfo destProfile, BendFlangeInfo srcProfile)
        {
            destProfile.a(srcProfile.D());
            destProfile.b(srcProfile.f());
            destProfile.B(srcProfile.e());
            destProfile.A(srcProfile.A());
            destProfile.A(srcProfile.b());
            destProfile.A(srcProfile.c());
        }

        internal static void CopyState(BendParameters dest, BendParameters src)
        {
            dest.A(src.J());
            dest.A(src.m());
            dest.a(src.b());
            dest.B(src.c());
            dest.D(src.h());
            // clw is copied directly as a field, while the other values go through accessor pairs.
            dest.clw =  src.clw;
        }

        /// <summary>
        /// выбор компонента по параметрам
        /// </summary>
        public static J.ParameterValue LoadModel(string name, string cat)
        {
            // A null or empty name, or the value Gui.BendConstants.aDr, yields null without any
            // lookup. Otherwise the search uses display settings obtained through
            // SharedContext.Create().
            if (!string.IsNullOrEmpty(name) && name != Gui.BendConstants.aDr)
            {
                return Localization.ConnectorLookup.FindProfile(name, SharedContext.Create().A<D.DisplaySettings>(), cat, null);
            }

            return null;
        }
    }
}
