using System;
using AnchorPlate;
using App.Commands;

namespace App.Fragments
{
    /// <summary>
    /// The anchor-plate command the railing commands run as their child to configure a post's plate: 004's
    /// AnchorPlateCommand (built with the railing command's host, its container's resolver, no primary mode, and
    /// CommandMode.Edit or Create), under the names 006 calls: I()/IsCancelled() whether it was cancelled,
    /// h()/GetSection() the plate configured (as a railing configuration, J.BendOperation), A/SetDimension(plate) the
    /// plate it starts from, R()/ReleaseResources() its handlers released.
    /// </summary>
    public class ChildCommand : AnchorPlateCommand
    {
        public ChildCommand(Guid documentId, MainPlugin host, c.ApplicationContext context, SideKind side, ActionKind action)
            : base(documentId, host, context.Resolver, PrimaryMode.Off, action == ActionKind.Edit ? CommandMode.Edit : CommandMode.Create)
        {
        }

        public bool I() => IsCancelled();

        public J.BendOperation h() => J.BendOperation.From(GetPlacement());

        public J.BendOperation GetSection() => h();

        public void A(J.BendOperation plate) => SetPlacement(plate);

        public void SetDimension(J.BendOperation plate) => SetPlacement(plate);

        public void R() => ResetHandlers();

        public void ReleaseResources() => ResetHandlers();
    }
}
