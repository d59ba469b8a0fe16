using System;
using App.Commands;
using App.Selection;
using D;
using G;
using j;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace BendedMetalFavorites
{
    /// <summary>
    /// The one-letter names by which 036's placement command calls the bent beam's editor, the container and the host's
    /// key and pick arguments (the editor, 030's resolver and 042's
    /// arguments hold these members under readable names): on the editor, A(radius) shows the radius, G(on) opens the
    /// radius input, A/B/C/D(picked) put a picked object into the start, end, third point and reference rows,
    /// A(parameter) the radius, a(parameter) the opening angle, A(edge)/E(object) a radius taken from an edge or object,
    /// A(model) the beam, a() clears the rows' selection, and A/B/C/D(handler) subscribe the command to the editor's
    /// events; on the container A&lt;T&gt;() resolves, A&lt;T&gt;(name, arguments) resolves by name, Get&lt;T&gt;() too; a key's
    /// a() is its code, a pick's A() the host's event with the picked object.
    /// </summary>
    internal static class PlacementCalls
    {
        public static void A(this BendedMetalFavoriteEditor editor, double radius) => editor.SetValueInput(radius);

        public static void G(this BendedMetalFavoriteEditor editor, bool enabled) => editor.SetFirstInputEnabled(enabled);

        public static void A(this BendedMetalFavoriteEditor editor, ModelObject picked) => editor.SetFirstRowObject(picked);

        public static void B(this BendedMetalFavoriteEditor editor, ModelObject picked) => editor.SetSecondRowObject(picked);

        public static void C(this BendedMetalFavoriteEditor editor, ModelObject picked) => editor.SetThirdRowObject(picked);

        public static void D(this BendedMetalFavoriteEditor editor, ModelObject picked) => editor.SetFourthRowObject(picked);

        public static void A(this BendedMetalFavoriteEditor editor, TopolReference edge) => editor.ClearFirstParameter(edge);

        public static void E(this BendedMetalFavoriteEditor editor, ModelObject radiusSource) => editor.ClearFirstParameter(radiusSource);

        public static void A(this BendedMetalFavoriteEditor editor, Parameter radius) => editor.SetRadiusLimit(radius);

        public static void a(this BendedMetalFavoriteEditor editor, Parameter openAngle) => editor.SetOpenAngle(openAngle);

        public static void A(this BendedMetalFavoriteEditor editor, BendModel model) => editor.SetModel(model);

        public static void a(this BendedMetalFavoriteEditor editor) => editor.ClearSelection();

        public static void A(this BendedMetalFavoriteEditor editor, EventHandler<InsertMethod> handler) => editor.InsertMethodChanged += handler;

        public static void A(this BendedMetalFavoriteEditor editor, EventHandler<FixPointKind> handler) => editor.FixPointChanged += handler;

        public static void A(this BendedMetalFavoriteEditor editor, EventHandler<PointPickedArgs> handler) => editor.PointPicked += handler;

        public static void A(this BendedMetalFavoriteEditor editor, EventHandler<ParameterPointEventArgs> handler) => editor.InsertTypeChanged += handler;

        /// <summary>A row's state changed or a row was clicked (its step chosen): the command shows the step.</summary>
        public static void C(this BendedMetalFavoriteEditor editor, EventHandler handler)
        {
            editor.StateChanged += handler;
            editor.RowSelectionRequested += handler;
        }

        public static void A(this BendedMetalFavoriteEditor editor, EventHandler<bool> handler) => editor.CheckToggleChanged += handler;

        public static void A(this BendedMetalFavoriteEditor editor, EventHandler<Parameter> handler) => editor.FirstParameterChanged += handler;

        public static void B(this BendedMetalFavoriteEditor editor, EventHandler<Parameter> handler) => editor.SecondParameterChanged += handler;

        public static void C(this BendedMetalFavoriteEditor editor, EventHandler<Parameter> handler) => editor.ValueParameterChanged += handler;

        public static void D(this BendedMetalFavoriteEditor editor, EventHandler handler) => editor.EditProfileRequested += handler;

        public static T A<T>(this Bootstrap.IResolver resolver) where T : class => resolver.Resolve<T>();

        public static T Get<T>(this Bootstrap.IResolver resolver) where T : class => resolver.Resolve<T>();

        public static T A<T>(this Bootstrap.IResolver resolver, string name, params Bootstrap.IArgument[] arguments) where T : class => resolver.ResolveNamed<T>(name, arguments);

        /// <summary>The editor's names for the parameter panel's subscriptions: the fibre chosen, the radius changed.</summary>
        public static void AddModeChangedHandler(this App.Ribbon.ParameterPanel panel, EventHandler<InsertTypeKind> handler) => panel.AddCheckedChangedHandler(handler);

        public static void AddFirstParameterChangedHandler(this App.Ribbon.ParameterPanel panel, EventHandler<Parameter> handler) => panel.AddCheckedChangedHandler(handler);

        public static TFlex.Command.KeyCode a(this KeyPressArgs args) => args.GetKeyCode();

        public static TFlex.Command.KeyEventArgs A(this PickEventArgs args) => args.GetKeyArgs();
    }
}
