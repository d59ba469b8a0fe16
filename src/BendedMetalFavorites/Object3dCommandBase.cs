using System;
using App.Commands;
using App.Selection;
using j;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace BendedMetalFavorites
{
    /// <summary>
    /// 042's SelectionCommand under the one-letter names 036's placement command calls (as 004's
    /// ModelCommandBase does it): Title is the command's name, d() its document, A(step) the step
    /// whose selection filters are on, A(step, type/filter, caption, on) a filter of a step, a(object) an object of the
    /// command's own that is not to be picked, A(args) whether a pick passes the filters, A(document) ends the document's
    /// changes, F() forgets the command's own objects, G() its marks, TakePickedOperation(operation) takes a picked operation: a bent beam
    /// hands its beam (profile, material, fix point) to OnObjectChanged, another beam its fragment's profile. A key the user presses comes to OnCommandKey, a
    /// pick to OnCursorClick. BZe is the container.
    /// </summary>
    public abstract class Object3dCommandBase : SelectionCommand
    {
        protected Object3dCommandBase(MainPlugin plugin, Guid documentId, Bootstrap.IResolver resolver) : base(plugin, documentId, resolver)
        {
        }

        public abstract string Title { get; }

        public override string GetName() => Title;

        protected Bootstrap.IResolver BZe => services;

        protected Document d() => GetDocument();

        protected void A(int step) => SetCurrentCommand(step);

        protected void A(int step, ObjectType type, string caption, bool enabled) => AddObjectTypeFilter(step, type, caption, enabled);

        protected void A(int step, string filterName, string caption, bool enabled) => AddNamedFilter(step, filterName, caption, enabled);

        protected void a(ModelObject modelObject) => AddOwnObject(modelObject);

        protected bool A(SelectEventArgs args) => IsObjectSelectable(args);

        protected void A(Document document) => EndDocumentChanges(document);

        protected void F() => ClearOwnObjects();

        protected void G() => ClearMarks();

        protected void TakePickedOperation(Operation operation)
        {
            if ((operation as ExternalOperation)?.ConstObject is App.Extrusion.ArcBendOperation bend)
            {
                LcsBuilder builder = bend.GetLcsBuilder();
                var model = new BendModel();
                model.A(builder?.V());
                model.SetMaterial(builder?.K());
                OnObjectChanged(operation, model);
                return;
            }
            ProcessOperation(operation);
        }

        protected virtual void OnCommandKey(KeyPressArgs args)
        {
        }

        protected virtual void OnCursorClick(PickEventArgs args)
        {
        }

        protected virtual void OnObjectChanged(ModelObject modelObject, BendModel model)
        {
        }

        /// <summary>
        /// A picked beam (042 hands its fragment): its beam's profile is the catalogue's profile of the fragment's file.
        /// </summary>
        protected override void OnOperationResult(ModelObject modelObject, D.OperationResult result)
        {
            string file = result?.Fragment?.FilePath;
            if (string.IsNullOrEmpty(file))
                return;
            var model = new BendModel();
            model.A(services.Resolve<Profiles.IRecordRepository>().FindFirst(profile => profile.FilePath == file));
            OnObjectChanged(modelObject, model);
        }

        protected override void OnKeyEvent(KeyPressArgs args) => OnCommandKey(args);

        protected override void OnObjectPicked(PickEventArgs args) => OnCursorClick(args);
    }
}
