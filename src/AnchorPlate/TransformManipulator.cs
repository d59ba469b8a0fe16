using System;
using System.Collections.Generic;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace AnchorPlate
{
    /// <summary>
    /// Turns and aligns the plates the command places, through the host's transformation panel (Object3dTransformationForm)
    /// of the first plate: a turn (Rotate) goes into the panel and from there onto every plate added (Add, Refresh);
    /// the direction, face or work plane picked to align with are kept for the plates' placement.
    /// The panel's edits are told to the handler given (SubscribeChanged).
    /// </summary>
    public class TransformManipulator : IDisposable
    {
        private readonly List<PlateFragment> plates = new List<PlateFragment>();
        private PlateFragment target;
        private Object3dTransformationForm form;
        private EventHandler changed;

        public TransformManipulator(PlateFragment target)
        {
            this.target = target;
            Add(target);
        }

        public BaseDirection Direction { get; private set; }

        public ModelFace Face { get; private set; }

        public Workplane Workplane { get; private set; }

        public void Initialize()
        {
            form = new Object3dTransformationForm(target?.GetTransformedObject() as Object3D);
            form.Changed += (sender, e) => changed?.Invoke(this, EventArgs.Empty);
        }

        public Object3dTransformationForm GetForm() => form;

        public void SubscribeChanged(EventHandler handler) => changed += handler;

        public void Add(PlateFragment plate)
        {
            if (plate != null && !plates.Contains(plate))
                plates.Add(plate);
        }

        public void SetTarget(PlateFragment plate)
        {
            target = plate;
            Add(plate);
            form?.Update(plate?.GetTransformedObject() as Object3D);
        }

        /// <summary>Turns the plates about an axis of their LCS by the angle.</summary>
        public void Rotate(TransformationCoordinate axis, Parameter angle)
        {
            if (form == null)
                Initialize();
            form.AddRotation(axis, angle);
        }

        public void SetDirection(BaseDirection direction) => Direction = direction;

        public void SetFace(ModelFace face) => Face = face;

        public void SetWorkplane(Workplane workplane) => Workplane = workplane;

        /// <summary>Gives every plate the panel's turns (a fresh group of them).</summary>
        public void Refresh()
        {
            if (form == null)
                return;
            foreach (PlateFragment plate in plates)
            {
                if (plate.GetTransformedObject() is Object3D obj)
                {
                    obj.Transformations.DeleteAllBaseTransfGroups();
                    obj.Transformations.AddBaseTransfGroup();
                    form.ApplyTransformation(obj);
                }
            }
        }

        public void Dispose()
        {
            plates.Clear();
            form = null;
        }
    }
}
