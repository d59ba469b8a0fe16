using System;

using App.Utilities;
using L;
using Stairs.Favorites;
using TFlex.Model;
using j;

namespace App.Modeling
{
    /// <summary>
    /// The names 013's tabs and command read 057's spiral-stair settings by. The three handrail elements (StairConfig,
    /// as its fragment reader pairs each element with its parameter): c()/C()/D() the first element, its name and
    /// angle (HeightElement, HeightName, Depth), e()/E()/F() the second (Depth..., Offset), g()/G()/H() the third
    /// (Offset..., Thickness); A(..)/a(..)/B(..) set the first, second and third element, id and name, a/B/b(angle) their
    /// angles, SetFirst/SetSecond/SetThird the same for the command; A() the handrail height (Height), h()/A(kind) its
    /// kind (Kind). The platform (HandrailSettings): A()/a() its length and width, B() its grating, b() its fastening,
    /// F() its posts recounted. The steps (XmlSettings): B() their grating, a() their fastening. A catalogue
    /// element's GetValue() is its id.
    /// </summary>
    internal static class StairModelExtensions
    {
        public static Parameter A(this StairConfig config) => config.GetHeight();

        public static ChoiceValue h(this StairConfig config) => (ChoiceValue)config.GetKind();

        public static void A(this StairConfig config, ChoiceValue value) => config.SetKind((Rotation)value);

        public static ElementHandle c(this StairConfig config) => config.GetHeightElement();

        public static string C(this StairConfig config) => config.GetHeightName();

        public static Parameter D(this StairConfig config) => config.GetDepth();

        public static ElementHandle e(this StairConfig config) => config.GetDepthElement();

        public static string E(this StairConfig config) => config.GetDepthName();

        public static Parameter F(this StairConfig config) => config.GetOffset();

        public static ElementHandle g(this StairConfig config) => config.GetOffsetElement();

        public static string G(this StairConfig config) => config.GetOffsetName();

        public static Parameter H(this StairConfig config) => config.GetThickness();

        public static void A(this StairConfig config, ElementHandle value) => config.SetHeightElement(value);

        public static void A(this StairConfig config, Guid value) => config.SetHeightId(value);

        public static void A(this StairConfig config, string value) => config.SetHeightName(value);

        public static void a(this StairConfig config, ElementHandle value) => config.SetDepthElement(value);

        public static void a(this StairConfig config, Guid value) => config.SetDepthId(value);

        public static void a(this StairConfig config, string value) => config.SetDepthName(value);

        public static void B(this StairConfig config, ElementHandle value) => config.SetOffsetElement(value);

        public static void B(this StairConfig config, Guid value) => config.SetOffsetId(value);

        public static void B(this StairConfig config, string value) => config.SetOffsetName(value);

        public static void a(this StairConfig config, Parameter angle) => config.SetDepth(angle);

        public static void B(this StairConfig config, Parameter angle) => config.SetOffset(angle);

        public static void b(this StairConfig config, Parameter angle) => config.SetThickness(angle);

        public static void SetFirst(this StairConfig config, ElementHandle value) => config.A(value);

        public static void SetFirst(this StairConfig config, Guid value) => config.A(value);

        public static void SetFirst(this StairConfig config, string value) => config.A(value);

        public static void SetSecond(this StairConfig config, ElementHandle value) => config.a(value);

        public static void SetSecond(this StairConfig config, Guid value) => config.a(value);

        public static void SetSecond(this StairConfig config, string value) => config.a(value);

        public static void SetThird(this StairConfig config, ElementHandle value) => config.B(value);

        public static void SetThird(this StairConfig config, Guid value) => config.B(value);

        public static void SetThird(this StairConfig config, string value) => config.B(value);

        public static Parameter A(this HandrailSettings platform) => platform.TotalLength;

        public static Parameter a(this HandrailSettings platform) => platform.SecondaryLength;

        public static l.GridPanelVariables B(this HandrailSettings platform) => new l.GridPanelVariables(platform.FrameSettings);

        public static App.Options.ParameterModel b(this HandrailSettings platform) => new App.Options.ParameterModel(platform.ProfileSettings);

        public static void F(this HandrailSettings platform) => platform.RecalculatePoleCount();

        public static l.GridPanelVariables B(this XmlSettings steps) => new l.GridPanelVariables(steps.Header);

        public static App.Options.ParameterModel a(this XmlSettings steps) => new App.Options.ParameterModel(steps.Body);

        public static Guid GetValue(this ElementHandle element) => element.A();
    }
}
