using System;
using System.Collections.Generic;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Settings
{
    /// <summary>
    /// Turns the picked gratings in their plane (on 042's SelectionCommand): each
    /// about the normal of its placement (its coordinate system's Z axis, through its origin), a quarter turn to start
    /// with; R turns them a quarter more, Enter fixes each at a coordinate system turned so (one change of the
    /// document), Esc leaves them as they were. A grating placed without a coordinate system is left.
    /// </summary>
    internal class FragmentRotationCommand : App.Commands.SelectionCommand
    {
        private List<Fragment3D> fragments = new List<Fragment3D>();
        private int quarterTurns = 1;

        public FragmentRotationCommand(App.Commands.MainPlugin context, Guid documentId, Bootstrap.IResolver settings)
            : base(context, documentId, settings)
        {
        }

        public override string GetName() => MenuCaptions.aMr;

        public void SetFragments(List<Fragment3D> list) => fragments = list;

        public override void OnInitialize(InitializeEventArgs e)
        {
            base.OnInitialize(e);
            Command.Automenu = new Automenu(new Button[]
            {
                new DefaultButton(DefaultButton.Kind.Accept, Button.Style.Normal),
                new DefaultButton(DefaultButton.Kind.Cancel, Button.Style.Normal),
            });
        }

        protected override void OnKeyEvent(App.Commands.KeyPressArgs args)
        {
            if (args.GetKeyArgs().State != KeyEventArgs.KeyState.KeyUp)
                return;
            switch (args.GetKeyCode())
            {
                case KeyCode.R:
                    quarterTurns = (quarterTurns + 1) % 4;
                    break;
                case KeyCode.ENTER:
                    Rotate();
                    Command.GoToNextState(null);
                    break;
                case KeyCode.ESCAPE:
                    Command.GoToNextState(null);
                    break;
            }
        }

        private void Rotate()
        {
            Document document = GetDocument();
            document.BeginChanges(GetName());
            double angle = quarterTurns * Math.PI / 2;
            foreach (Fragment3D fragment in fragments)
            {
                LCS placement = fragment.TargetLCS;
                if (placement == null)
                    continue;
                var axisZ = new Direction(placement.Geometry.DirectionZ).NormalizedVector();
                var axisX = new Direction(placement.Geometry.DirectionX).NormalizedVector();
                axisX = (axisX * Math.Cos(angle) + axisZ.CrossProduct(axisX) * Math.Sin(angle)).NormalizedVector();
                var turned = new LCS(document);
                turned.Geometry.Origin = placement.Geometry.Origin;
                turned.Geometry.DirectionZ = new ModelDirection(axisZ);
                turned.Geometry.DirectionX = new ModelDirection(axisX);
                turned.Geometry.DirectionY = new ModelDirection(axisZ.CrossProduct(axisX));
                fragment.FixByFragmentLCS(null, turned);
            }
            document.EndChanges();
        }
    }
}
