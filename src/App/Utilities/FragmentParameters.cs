/*
 * Converts stair option enums to and from integer indexes and StringTable texts. It also writes a
 * profile's catalog data onto a 3D fragment as suffixed attributes and parameters, and builds
 * binding expression strings from two model names. Two more tasks are measuring a ray distance
 * from a fragment to a list of steps and recognising fragments built by FragmentBuilder. The class
 * has no fields, so each method works only from its arguments and static tables. Every converter
 * falls back to a fixed value on input it does not match. Several index mappings send more than
 * one value to the same index, so not every value survives a round trip.
 */
using App.Core;
using D;
using Dimension = global::Stairs.Catalog.Dimension;
using F;
using H;
using Stairs.Resources;
using Stairs.Favorites;
using a;
using e;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Utilities
{    /// <summary>Вспомогательный класс для работы с привязками.</summary>
    /// <summary>
    /// Purely static helpers with no shared state, so the methods can be called in any order.
    /// </summary>
    public static class FragmentParameters
    {

        /// <summary>
        /// Only Polarity.High gives 1; Low, Middle and any other value give 0, so a stored Low is
        /// read back by FlagToEnum as Middle.
        /// </summary>
        internal static int EnumToFlag(Polarity value)
        {
            var num = 0;
            if (value == Polarity.High)
            {
                num = 1;
            }

            return num;
        }

        /// <summary>
        /// 0 gives Middle and 1 gives High; any other integer, such as -1 or 2, also gives High
        /// because the result starts at High.
        /// </summary>
        internal static Polarity FlagToEnum(int value)
        {
            var result = Polarity.High;
            switch (value)
            {
                case 0:
                    result = Polarity.Middle;
                    break;
                case 1:
                    result = Polarity.High;
                    break;
            }

            return result;
        }

        /// <summary>
        /// FlagOf, FlagFrom and FlagSource only forward to EnumToFlag and always give the same
        /// result as it does.
        /// </summary>
        internal static int FlagOf(Polarity value)
        {
            return EnumToFlag(value);
        }

        internal static int FlagFrom(Polarity value)
        {
            return EnumToFlag(value);
        }

        /// <summary>
        /// EnumOfFlag, EnumForFlag and EnumFromFlagValue only forward to FlagToEnum and share its
        /// fallback to High.
        /// </summary>
        internal static Polarity EnumOfFlag(int value)
        {
            return FlagToEnum(value);
        }

        internal static Polarity EnumForFlag(int value)
        {
            return FlagToEnum(value);
        }

        internal static int FlagSource(Polarity value)
        {
            return EnumToFlag(value);
        }

        internal static Polarity EnumFromFlagValue(int value)
        {
            return FlagToEnum(value);
        }

        /// <summary>
        /// Only Alignment.High maps to LazyString12; Low, Middle and anything else map to
        /// LazyString11, which TextToMode reads back as Middle.
        /// </summary>
        internal static string ModeToText(Alignment value)
        {
            var result = StringTable.LazyString11();
            if (value == Alignment.High)
            {
                result = StringTable.LazyString12();
            }

            return result;
        }

        /// <summary>
        /// The comparison is exact and case-sensitive; any text other than LazyString12, null
        /// included, yields Alignment.Middle.
        /// </summary>
        internal static Alignment TextToMode(string text)
        {
            var result = Alignment.Middle;
            if (text == StringTable.LazyString12())
            {
                result = Alignment.High;
            }

            return result;
        }

        /// <summary>
        /// None gives 0, One gives 1 and Two gives 2; any value not matched by a case or the
        /// Axis.Three check keeps the starting value 2.
        /// </summary>
        internal static int StepConnectionToIndex(Axis value)
        {
            var result = 2;
            switch (value)
            {
                case Axis.None:
                    result = 0;
                    break;
                case Axis.One:
                    result = 1;
                    break;
                case Axis.Two:
                    result = 2;
                    break;
                default:
                    // Axis.Three also gives 1, so One and Three share the same index.
                    if (value == Axis.Three)
                    {
                        result = 1;
                    }

                    break;
            }

            return result;
        }

        /// <summary>
        /// Index 1 returns Axis.Three rather than Axis.One, and any index other than 0, 1 or 2
        /// returns Axis.Two. So Axis.One passed through StepConnectionToIndex comes back here as
        /// Axis.Three.
        /// </summary>
        internal static Axis IndexToStepConnection(int index)
        {
            var result = Axis.Two;
            if (index == 0)
            {
                result = Axis.None;
            }
            else if (index == 1)
            {
                result = Axis.Three;
            }
            else if (index == 2)
            {
                result = Axis.Two;
            }

            return result;
        }

        /// <summary>
        /// Default gives 1 and Custom gives 2; any other value also gives 1, so index 0 is never
        /// produced.
        /// </summary>
        internal static int SideModeToIndex(Mode value)
        {
            var result = 1;
            switch (value)
            {
                case Mode.Default:
                    result = 1;
                    break;
                case Mode.Custom:
                    result = 2;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Only 2 gives Mode.Custom; 0, 1 and every other index give Mode.Default.
        /// </summary>
        internal static Mode IndexToSideMode(int index)
        {
            var result = Mode.Default;
            if (index == 1)
            {
                result = Mode.Default;
            }
            else
            {
                if (index == 2)
                {
                    result = Mode.Custom;
                }
            }

            return result;
        }

        /// <summary>
        /// Zero, Plus, Double and Triple map to 0, 1, 2 and 3; any other value, such as
        /// Offset.Minus, also gives 0.
        /// </summary>
        internal static int PlateKindToIndex(Offset value)
        {
            var result = 0;
            switch (value)
            {
                case Offset.Plus:
                    result = 1;
                    break;
                case Offset.Double:
                    result = 2;
                    break;
                case Offset.Triple:
                    result = 3;
                    break;
                case Offset.Zero:
                    result = 0;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Inverse of PlateKindToIndex for 0 to 3; any other index falls back to Offset.Zero, so
        /// both 4 and -1 give Zero.
        /// </summary>
        internal static Offset IndexToPlateKind(int index)
        {
            var result = Offset.Zero;
            switch (index)
            {
                case 0:
                    result = Offset.Zero;
                    break;
                case 1:
                    result = Offset.Plus;
                    break;
                case 2:
                    result = Offset.Double;
                    break;
                case 3:
                    result = Offset.Triple;
                    break;
            }

            return result;
        }

        /// <summary>
        /// The text is compared exactly against four StringTable entries in turn; unmatched text or
        /// null gives Axis.Unknown.
        /// </summary>
        internal static Axis TextToStepConnection(string text)
        {
            var result = Axis.Unknown;
            if (text == StringTable.LazyString13())
            {
                result = Axis.None;
            }
            else if (text == StringTable.LazyString14())
            {
                result = Axis.One;
            }
            else if (text == StringTable.LazyString15())
            {
                result = Axis.Two;
            }
            else if (text == StringTable.LazyString16())
            {
                result = Axis.Three;
            }
            return result;
        }

        /// <summary>
        /// Unmatched text or null gives Mode.Invalid rather than Default or Custom.
        /// </summary>
        internal static Mode TextToSideMode(string text)
        {
            var result = Mode.Invalid;
            if (text == StringTable.LazyString17())
            {
                result = Mode.Default;
            }
            else if (text == StringTable.LazyString18())
            {
                result = Mode.Custom;
            }

            return result;
        }

        /// <summary>
        /// Unmatched text or null gives Offset.Minus, a value none of the four entries produces.
        /// </summary>
        internal static Offset TextToPlateKind(string text)
        { 
            var result = Offset.Minus;
            if (text == StringTable.LazyString19())
            {
                result = Offset.Zero;
            }
            else if (text == StringTable.LazyString20())
            {
                result = Offset.Plus;
            }
            else if (text == StringTable.LazyString21())
            {
                result = Offset.Double;
            }
            else if (text == StringTable.LazyString22())
            {
                result = Offset.Triple;
            }
            return result;
        }

        /// <summary>
        /// LazyString23 gives High and LazyString24 gives Middle; anything else, null included,
        /// gives Low.
        /// </summary>
        internal static Polarity TextToFlagMode(string text)
        {
            var result = Polarity.Low;
            if (text == StringTable.LazyString23())
            {
                result = Polarity.High;
            }
            else if (text == StringTable.LazyString24())
            {
                result = Polarity.Middle;
            }

            return result;
        }

        /// <summary>
        /// The third test returns Scheme.Alpha, the same value as the starting default, so
        /// LazyString27 and unmatched text give the same result.
        /// </summary>
        internal static Scheme TextToBoltKind(string text)
        {
            var result = Scheme.Alpha;
            if (text == StringTable.LazyString25())
            {
                result = Scheme.Gamma;
            }
            else if (text == StringTable.LazyString26())
            {
                result = Scheme.Beta;
            }
            else if (text == StringTable.LazyString27())
            {
                result = Scheme.Alpha;
            }

            return result;
        }

        /// <summary>
        /// Only one text is recognised; every other text, null included, gives Lock.Unset.
        /// </summary>
        internal static Lock TextToOrientation(string text)
        {
            var result = Lock.Unset;
            if (text == StringTable.LazyString28())
            {
                result = Lock.Fixed;
            }
            return result;
        }

        /// <summary>
        /// Unmatched text gives Trend.Minus, which StairSideToIndex maps to 0 and IndexToStairSide
        /// then reads back as Trend.One.
        /// </summary>
        internal static Trend TextToStairSide(string text)
        {
            var result = Trend.Minus;
            if (text == StringTable.LazyString29())
            {
                result = Trend.Zero;
            }
            else if (text == StringTable.LazyString30())
            {
                result = Trend.One;
            }

            return result;
        }

        /// <summary>
        /// Two entries map to Middle and High; unmatched text or null gives Alignment.Low.
        /// </summary>
        internal static Alignment TextToSpecMode(string text)
        {
            var result = Alignment.Low;
            if (text == StringTable.LazyString31())
            {
                result = Alignment.Middle;
            }
            else if (text == StringTable.LazyString32())
            {
                result = Alignment.High;
            }
            return result;
        }

        /// <summary>
        /// Two entries map to Orientation.Middle and High; anything else gives Orientation.Low.
        /// </summary>
        internal static Orientation TextToMaterial(string text)
        {
            var result = Orientation.Low;
            if (text == StringTable.LazyString33())
            {
                result = Orientation.Middle;
            }
            else if (text == StringTable.LazyString34())
            {
                result = Orientation.High;
            }
            return result;
        }

        /// <summary>
        /// Four entries map in order to Stage.One through Stage.Four; unmatched text or null gives
        /// Stage.Zero.
        /// </summary>
        internal static Stage TextToPosition(string text)
        {
            var result = Stage.Zero;
            if (text == StringTable.LazyString35())
            {
                result = Stage.One;
            }
            else if (text == StringTable.LazyString36())
            {
                result = Stage.Two;
            }
            else if (text == StringTable.LazyString37())
            {
                result = Stage.Three;
            }
            else if (text == StringTable.LazyString38())
            {
                result = Stage.Four;
            }
            return result;
        }

        /// <summary>
        /// LazyString39 and unmatched text both give Variant.Second; only LazyString40 gives
        /// Variant.First.
        /// </summary>
        internal static Variant TextToDirection(string text)
        {
            Variant result;
            if (text == StringTable.LazyString39())
            {
                result = Variant.Second;
            }
            else if (text == StringTable.LazyString40())
            {
                result = Variant.First;
            }
            else
            {
                result = Variant.Second;
            }

            return result;
        }

        /// <summary>
        /// Six entries map to Step values; LazyString42 gives Step3 while LazyString43 gives Step2.
        /// Unmatched text gives Step0.
        /// </summary>
        internal static Step TextToPlacement(string text)
        {
            var result = Step.Step0;
            if (text == StringTable.LazyString41())
            {
                result = Step.Step1;
            }
            else if (text == StringTable.LazyString42())
            {
                result = Step.Step3;
            }
            else if (text == StringTable.LazyString43())
            {
                result = Step.Step2;
            }
            else if (text == StringTable.LazyString44())
            {
                result = Step.Step4;
            }
            else if (text == StringTable.LazyString45())
            {
                result = Step.Step5;
            }
            else if (text == StringTable.LazyString46())
            {
                result = Step.Step6;
            }

            return result;
        }

        /// <summary>
        /// Trend.Zero gives 1, Trend.One and Trend.Minus both give 0, and any other value keeps the
        /// starting 1.
        /// </summary>
        internal static int StairSideToIndex(Trend value)
        {
            var num = 1;
            switch (value)
            {
                case Trend.Zero:
                    num = 1;
                    break;
                case Trend.One:
                    num = 0;
                    break;
                case Trend.Minus:
                    num = 0;
                    break;
            }

            return num;
        }

        /// <summary>
        /// Index 0 gives Trend.One and every other index gives Trend.Zero, so Trend.Minus never
        /// comes back from an index.
        /// </summary>
        internal static Trend IndexToStairSide(int index)
        {
            var result = Trend.Zero;
            if (index == 0)
            {
                result = Trend.One;
            }
            else if (index == 1)
            {
                result = Trend.Zero;
            }

            return result;
        }

        /// <summary>
        /// Does nothing for a null profile. Each key is an AttributeKeys or StringTable name with
        /// suffix appended. Writing with different suffixes therefore uses separate keys on one
        /// fragment, while repeating a suffix uses the same keys again.
        /// </summary>
        public static void StoreConnectorParameters(Fragment3D fragment, Dimension profile, string suffix, bool useAlternativeKeys = false)
        {
            if (profile != null)
            {
                // Six text attributes come first: the entry Guid as a string, three Description
                // strings, the value of profile.a(), and the result of ObjectTypeNames.A for
                // Description.Type.
                FragmentWriter.A(fragment, AttributeKeys.sS + suffix, (AttributeValue)profile.A().Guid.ToString());
                FragmentWriter.A(fragment, AttributeKeys.sT + suffix, (AttributeValue)profile.A().Description.Abbreviation);
                FragmentWriter.A(fragment, AttributeKeys.st + suffix, (AttributeValue)profile.A().Description.Name);
                FragmentWriter.A(fragment, AttributeKeys.sU + suffix, (AttributeValue)profile.A().Description.Standard);
                FragmentWriter.A(fragment, AttributeKeys.sx + suffix, (AttributeValue)profile.a());
                FragmentWriter.A(fragment, AttributeKeys.ss + suffix, (AttributeValue)ObjectTypeNames.A(profile.A().Description.Type));
                // useAlternativeKeys changes only the keys of the two parameters built from
                // profile.D() and profile.d(). The other six numeric parameters always use
                // AttributeKeys names.
                if (useAlternativeKeys)
                {
                    FragmentWriter.A(fragment, StringTable.LazyString54() + suffix, new Parameter(profile.D()));
                }
                else
                {
                    FragmentWriter.A(fragment, AttributeKeys.sJ + suffix, new Parameter(profile.D()));
                }
                if (useAlternativeKeys)
                {
                    FragmentWriter.A(fragment, StringTable.LazyString55() + suffix, new Parameter(profile.d()));
                }
                else
                {
                    FragmentWriter.A(fragment, AttributeKeys.si + suffix, new Parameter(profile.d()));
                }
                // The remaining six numeric values are always written under AttributeKeys names
                // plus suffix, whatever useAlternativeKeys is.
                FragmentWriter.A(fragment, AttributeKeys.sn + suffix, new Parameter(profile.e()));
                FragmentWriter.A(fragment, AttributeKeys.sN + suffix, new Parameter(profile.E()));
                FragmentWriter.A(fragment, AttributeKeys.so + suffix, new Parameter(profile.F()));
                FragmentWriter.A(fragment, AttributeKeys.sP + suffix, new Parameter(profile.f()));
                FragmentWriter.A(fragment, AttributeKeys.sp + suffix, new Parameter(profile.g()));
                FragmentWriter.A(fragment, AttributeKeys.sq + suffix, new Parameter(profile.G()));
            }
        }

        /// <summary>
        /// Copies the ten arguments into metrics one to one, in parameter order. Nothing is
        /// validated or converted, and metrics must not be null.
        /// </summary>
        public static void ApplyConnectorValues(Metrics metrics, int count, int total, int offset, int length, int width, int height, int depth, int weight, bool enabled, bool visible)
        {
            metrics.Count = count;
            metrics.Total = total;
            metrics.Offset = offset;
            metrics.Length = length;
            metrics.Width = width;
            metrics.Height = height;
            metrics.Depth = depth;
            metrics.Weight = weight;
            metrics.Enabled = enabled;
            metrics.Visible = visible;
        }

        /// <summary>Найти расстояние от ступени до верха или низа.</summary>
        /// <param name="steps">Ступени.</param>
        /// <param name="fragment">Фрагмент.</param>
        /// <param name="upDown"><c>true</c> - вверх; <c>false</c> - вниз.</param>
        /// <param name="plateDistance">Расстояние между пластинами.</param>
        /// <returns>Расстояние до ступени.</returns>
        internal static double MeasureRayDistance(List<Fragment3D> steps, Fragment3D fragment, bool upDown, double plateDistance)
        {
            // Zero is returned whenever nothing can be measured: no steps, no fragment, nothing
            // found for LazyString56, or no step hit by the ray.
            var result = 0.0;
            if (steps == null || steps.Count == 0)
            {
                return result;
            }

            BasePoint3D bp3D = null;
            BaseDirection bd = null;
            if (fragment != null)
            {
                var cs = FragmentAttributes.A(fragment, StringTable.LazyString56());
                if (cs != null)
                {
                    // The ray starts at the Geometry origin and runs along its Y direction; upDown
                    // true reverses it by multiplying by -1.
                    bp3D = new Point3D(cs.Geometry.Origin);
                    bd = new Direction(cs.Geometry.DirectionY);
                    if (upDown)
                    {
                        bd = bd * -1.0;
                    }
                }
            }
            if (bp3D == null || bd == null)
            {
                return result;
            }
            // Steps are tried in list order and the loop stops at the first one the ray hits, so
            // the result comes from that step even if a later one is nearer. Null entries are
            // skipped.
            foreach (var item in steps)
            {
                if (item == null)
                {
                    continue;
                }
                var pss = new List<double>();
                if (TFlex.Model.Model3D.Operation.RayTest(item, bp3D, bd, pss) && pss.Count > 0)
                {
                    // The farthest hit on that step is divided by the value DocumentUnits.A
                    // returns for the document, then half the plate distance is subtracted.
                    // Example: hits at 300 and 450, divisor 1, plateDistance 45 give 450 - 22.5 =
                    // 427.5. A hit nearer than half the plate distance gives a negative result.
                    result = pss.Max() / DocumentUnits.A(fragment.Document) - plateDistance * 0.5;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Removes every attribute whose name contains text as an ordinal, case-sensitive
        /// substring. An empty text matches every attribute, and a null text makes string.Contains
        /// throw ArgumentNullException.
        /// </summary>
        public static void RemoveAttributesContaining(Fragment3D fragment, string text)
        {
            // Matches are collected first and deleted afterwards, so the attribute collection is
            // not changed while it is being enumerated.
            var list = new List<ModelAttribute>();
            foreach (ModelAttribute modelAttribute in fragment.GetAttributes())
            {
                if (modelAttribute.Name.Contains(text))
                {
                    list.Add(modelAttribute);
                }
            }
            foreach (var modelAttribute2 in list)
            {
                fragment.GetAttributes().DeleteAttribute(modelAttribute2.Name);
            }
        }

        /// <summary>Установить привязку с условием.</summary>
        /// <param name="mp1">Первая точка.</param>
        /// <param name="mp2">Вторая точка.</param>
        /// <returns>Выражение привязки.</returns>
        public static string BuildPointPairName(ModelPoint3D mp1, ModelPoint3D mp2)
        {
            // Either point being null gives LazyString53 instead of an expression.
            var result = StringTable.LazyString53();
            if (mp1 != null && mp2 != null)
            {
                // Joins LazyString57, the first owner name, LazyString60, the second owner name
                // and LazyString61. Before insertion, each name has every occurrence of
                // LazyString58 replaced by LazyString59.
                result = StringTable.LazyString57() + mp1.Owner.Name.Replace(StringTable.LazyString58(), StringTable.LazyString59()) + StringTable.LazyString60() + mp2.Owner.Name.Replace(StringTable.LazyString58(), StringTable.LazyString59()) + StringTable.LazyString61();
            }

            return result;
        }

        /// <summary>Установить привязку с условием.</summary>
        /// <param name="mo1">Первый объект.</param>
        /// <param name="mo2">Второй объект.</param>
        /// <returns>Выражение привязки.</returns>
        public static string BuildObjectPairName(ModelObject mo1, ModelObject mo2)
        {
            // Same layout and null rule as BuildPointPairName, but uses the objects' own names
            // rather than their owners' names.
            var result = StringTable.LazyString53();
            if (mo1 != null && mo2 != null)
            {
                result = StringTable.LazyString57() + mo1.Name.Replace(StringTable.LazyString58(), StringTable.LazyString59()) + StringTable.LazyString60() + mo2.Name.Replace(StringTable.LazyString58(), StringTable.LazyString59()) + StringTable.LazyString61();
            }

            return result;
        }

        /// <summary>Установить привязку с условием.</summary>
        /// <param name="mp1">Первая точка.</param>
        /// <param name="mp2">Вторая точка.</param>
        /// <returns>Выражение привязки.</returns>
        public static string BuildPointPairLabel(ModelPoint3D mp1, ModelPoint3D mp2)
        {
            // Same as BuildPointPairName except the outer pieces are LazyString62 and
            // LazyString63.
            var result = StringTable.LazyString53();
            if (mp1 != null && mp2 != null)
            {
                result = StringTable.LazyString62() + mp1.Owner.Name.Replace(StringTable.LazyString58(), StringTable.LazyString59()) + StringTable.LazyString60() + mp2.Owner.Name.Replace(StringTable.LazyString58(), StringTable.LazyString59()) + StringTable.LazyString63();
            }

            return result;
        }

        /// <summary>Установить привязку с условием.</summary>
        /// <param name="mo1">Первый объект.</param>
        /// <param name="mo2">Второй объект.</param>
        /// <returns>Выражение привязки.</returns>
        public static string BuildObjectPairLabel(ModelObject mo1, ModelObject mo2)
        {
            // Object counterpart of BuildPointPairLabel, using each object's own Name.
            var result = StringTable.LazyString53();
            if (mo1 != null && mo2 != null)
            {
                result = StringTable.LazyString62() + mo1.Name.Replace(StringTable.LazyString58(), StringTable.LazyString59()) + StringTable.LazyString60() + mo2.Name.Replace(StringTable.LazyString58(), StringTable.LazyString59()) + StringTable.LazyString63();
            }

            return result;
        }

        /// <summary>Установить привязку с условием.</summary>
        /// <param name="mp1">Первая точка.</param>
        /// <param name="mp2">Вторая точка.</param>
        /// <returns>Выражение привязки.</returns>
        public static string BuildPointQuadName(ModelPoint3D mp1, ModelPoint3D mp2)
        {
            // The name pair appears twice: LazyString64, pair, LazyString65, pair, LazyString66,
            // where each pair is first name, LazyString60, second name, with the same replacement
            // applied.
            var result = StringTable.LazyString53();
            if (mp1 != null && mp2 != null)
            {
                result = StringTable.LazyString64() + mp1.Owner.Name.Replace(StringTable.LazyString58(), StringTable.LazyString59()) + StringTable.LazyString60() + mp2.Owner.Name.Replace(StringTable.LazyString58(), StringTable.LazyString59()) + StringTable.LazyString65() +
                    mp1.Owner.Name.Replace(StringTable.LazyString58(), StringTable.LazyString59()) + StringTable.LazyString60() + mp2.Owner.Name.Replace(StringTable.LazyString58(), StringTable.LazyString59()) + StringTable.LazyString66();
            }

            return result;
        }

        /// <summary>Установить привязку с условием.</summary>
        /// <param name="mo1">Первый объект.</param>
        /// <param name="mo2">Второй объект.</param>
        /// <returns>Выражение привязки.</returns>
        public static string BuildObjectQuadName(ModelObject mo1, ModelObject mo2)
        {
            // Object counterpart of BuildPointQuadName with the same null rule and replacement.
            var result = StringTable.LazyString53();
            if (mo1 != null && mo2 != null)
            {
                result = StringTable.LazyString64() + mo1.Name.Replace(StringTable.LazyString58(), StringTable.LazyString59()) + StringTable.LazyString60() + mo2.Name.Replace(StringTable.LazyString58(), StringTable.LazyString59()) + StringTable.LazyString65() +
                    mo1.Name.Replace(StringTable.LazyString58(), StringTable.LazyString59()) + StringTable.LazyString60() + mo2.Name.Replace(StringTable.LazyString58(), StringTable.LazyString59()) + StringTable.LazyString66();
            }

            return result;
        }

        public static void RedrawIfEnabled(Document document)
        {
            // The flag is read on every call, so a change to it takes effect at the next call;
            // while it is false nothing is redrawn.
            if (ResourceKeys.IsPrimaryEnabled)
            {
                document.Redraw(true);
            }
        }

        public static Fragment3D FindOperationFragment(ModelObject modelObject)
        {
            var result = null as Fragment3D;
            // Only an object that is both an Operation and a Fragment3D can be returned; anything
            // else gives null.
            if (modelObject != null && modelObject is Operation)
            {
                var fragment3D = modelObject as Fragment3D;
                if (fragment3D != null)
                {
                    // When the identity attribute exists, it alone decides the result. Its value
                    // must parse as a Guid equal to FragmentBuilder.IdentityGuid. A mismatch or an
                    // unparsable value gives null without trying the name list.
                    var modelAttribute = fragment3D.GetAttributes().FirstOrDefault((attribute) => attribute.Name == FragmentBuilder.IdentityAttribute);
                    if (modelAttribute != null)
                    {
                        Guid guid;
                        var r = Guid.TryParse(modelAttribute.Value.ToString(), out guid);
                        if (r && guid == FragmentBuilder.IdentityGuid)
                        {
                            result = fragment3D;
                        }
                    }
                    else
                    {
                        // Without the identity attribute, the eleven names and true are passed to
                        // FragmentAttributes.A, and the fragment is accepted when that call
                        // returns true.
                        var names = new string[]
                        {
                            StringTable.LazyString67(), StringTable.LazyString68(), StringTable.LazyString69(), StringTable.LazyString70(), StringTable.LazyString71(), StringTable.LazyString72(), StringTable.LazyString73(), StringTable.LazyString74(), StringTable.LazyString75(), StringTable.LazyString76(), StringTable.LazyString77()
                        };
                        if (FragmentAttributes.A(fragment3D, names, true))
                        {
                            result = fragment3D;
                        }
                    }
                }
            }

            return result;
        }
    }
}
