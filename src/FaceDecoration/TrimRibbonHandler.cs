/*
 * Adds three trim commands to the beams ribbon group and menu, enables them only while the
 * document shows a 3D view, and starts the matching command state on click. ExecuteCommand builds
 * a DecorationCommand, PointPairCommand or PointPairDirectionCommand. It seeds that command from
 * the current selection and the planeStates list, clears the selection, and runs it in the active
 * view through CustomCommandRunner.
 */
using ExtensionOrderAttribute = App.Selection.OrderAttribute;
using ServiceLocator = App.Commands.MainPlugin;
using IResourceManagerService = Bootstrap.IResolver;
using IStorageProfilesService = Bootstrap.IResolver;
using ButtonIcon = App.Selection.ToolbarEntry;
using ButtonDescriptor = App.Commands.IdentifiedLabel;
using CustomCommandRunner = App.BeamSpacing.AutomenuCommand;
using ParameterItem = f.Rod;
using IconProvider = c.IconLoader;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using NLog;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace FaceDecoration
{
  [ExtensionOrder(1)]
  internal class TrimRibbonHandler : RibbonExtensionBase
  {
    public TrimRibbonHandler(
      ILogger logger,
      ServiceLocator serviceLocator,
      IResourceManagerService resourceManagerService,
      IStorageProfilesService storageProfilesService)
      : base(logger, serviceLocator, resourceManagerService, storageProfilesService)
    {
    }

    protected override void AddRibbonButtons(RibbonGroup ribbonGroup)
    {
      // Buttons go only into the group whose caption matches the beams group, and other groups are
      // left as they are. All three buttons use large icons.
      if (ribbonGroup.Caption == RibbonCaptions.BeamsGroup())
      {
        ribbonGroup.AddButton(CommandIds.TrimCommandStateId, (Plugin) this.OwnerPlugin, RibbonButtonStyle.LargeIcon);
        ribbonGroup.AddButton(CommandIds.TrimAnglePartCommandStateId, (Plugin) this.OwnerPlugin, RibbonButtonStyle.LargeIcon);
        ribbonGroup.AddButton(CommandIds.TrimProfileWorkpieceCommandStateId, (Plugin) this.OwnerPlugin, RibbonButtonStyle.LargeIcon);
      }
    }

    protected override void OnEnabledStateChanged(bool isEnabled)
    {
    }

    public override void OnStartup()
    {
    }

    public override void UpdateCommandState(CommandUI start)
    {
      // Command ids other than the three trim ids return without any change to their state. A trim
      // button is enabled only when a document exists and its active view is a View3D, and it is
      // disabled otherwise.
      if (start.ID != CommandIds.TrimCommandStateId && start.ID != CommandIds.TrimAnglePartCommandStateId && start.ID != CommandIds.TrimProfileWorkpieceCommandStateId)
        return;
      if (start.ID == CommandIds.TrimCommandStateId || start.ID == CommandIds.TrimAnglePartCommandStateId || start.ID == CommandIds.TrimProfileWorkpieceCommandStateId)
      {
        Document document = start.Document;
        if (document != (Document) null && document.ActiveView is View3D)
        {
          start.Enable(true);
          return;
        }
      }
      start.Enable(false);
    }

    public override void OnSessionInitialized(SessionInitializedEventArgs e)
    {
    }

    public override void OnShutdown()
    {
    }

    public override void OnDocumentOpened(DocumentEventArgs e)
    {
    }

    public override void OnDocumentClosed(DocumentEventArgs e)
    {
    }

    public override void OnDocumentActivated(DocumentEventArgs e)
    {
    }

    public override void OnDocumentDeactivated(DocumentEventArgs e)
    {
    }

    public override void OnDocumentSaved(DocumentEventArgs e)
    {
    }

    public override IEnumerable<ButtonIcon> GetButtonIcons()
    {
      // Each entry pairs a command id with its tooltip text from TrimResources and icons from
      // IconProvider, with the large icons at 32 by 32 pixels.
      yield return new ButtonIcon(CommandIds.TrimCommandStateId, TrimResources.GetWarningText(), IconProvider.GetIcon(IconIds.Decoration()), new Icon(IconProvider.GetIcon(IconIds.Decoration()), 32, 32));
      yield return new ButtonIcon(CommandIds.TrimAnglePartCommandStateId, TrimResources.GetHintText(), new Icon(IconProvider.GetIcon(IconIds.PointPair()), 16, 16), new Icon(IconProvider.GetIcon(IconIds.PointPair()), 32, 32));
      yield return new ButtonIcon(CommandIds.TrimProfileWorkpieceCommandStateId, TrimResources.GetErrorText(), new Icon(IconProvider.GetIcon(IconIds.PointPairDirection()), 16, 16), new Icon(IconProvider.GetIcon(IconIds.PointPairDirection()), 32, 32));
    }

    protected override void ExecuteCommand(Document document, int buttonId)
    {
      if (buttonId == CommandIds.TrimCommandStateId)
      {
        // The selection is read here, before the DeselectAll below. Clearing it first would leave
        // the command with only the planeStates items.
        DecorationCommand decorationCommand = new DecorationCommand(this.OwnerPlugin, document.GetDocumentData(), this.StorageProfilesService);
        ModelObject[] allObjects = document.Selection.GetAllObjects();
        if (((IEnumerable<ModelObject>) allObjects).Count<ModelObject>() > 0)
        {
          foreach (ModelObject modelObject in allObjects)
          {
            if (modelObject is Operation operation)
            {
              // Each operation gets its profile coordinate system relative to the document's first
              // LCS. ElementAt(0) throws if the document has no LCS.
              var coordinateSystemForProfile = DocumentExtensions.GetCoordinateSystemForProfile(operation, Enumerable.ElementAt<LCS>((IEnumerable<LCS>) Document3D.GetLCSs(document), 0));
              ParameterItem planeFlat = PlaneGetter.GetPlaneFlat(operation, this.RotationAngleGetter, coordinateSystemForProfile.GetMatrix());
              // An operation for which PlaneGetter returns null adds no item.
              if (planeFlat != null)
                decorationCommand.AddItem(planeFlat);
            }
          }
        }
        // The planeStates items are appended after the items taken from the selection, so the
        // selection-derived items come first.
        this.planeStates.ForEach(new Action<ParameterItem>(decorationCommand.AddItem));
        // The selection is cleared so that the running command starts with nothing selected.
        document.Selection.DeselectAll();
        new CustomCommandRunner(this.OwnerPlugin, document, (CommandState) decorationCommand).Run(document.ActiveView);
      }
      else if (buttonId == CommandIds.TrimAnglePartCommandStateId)
      {
        PointPairCommand pointPairCommand = new PointPairCommand(this.OwnerPlugin, document.GetDocumentData(), this.StorageProfilesService);
        document.Selection.DeselectAll();
        CustomCommandRunner customCommand = new CustomCommandRunner(this.OwnerPlugin, document, (CommandState) pointPairCommand);
        // The first two planeStates entries seed the points. With one entry only the first point
        // is set, and with none the command starts unseeded.
        if (this.planeStates.Count > 0)
          pointPairCommand.SetFirstPoint(this.planeStates[0]);
        if (this.planeStates.Count > 1)
          pointPairCommand.SetSecondPoint(this.planeStates[1]);
        customCommand.Run(document.ActiveView);
      }
      else
      {
        // An unknown button id falls through here and returns without running anything.
        if (buttonId != CommandIds.TrimProfileWorkpieceCommandStateId)
          return;
        PointPairDirectionCommand directionCommand = new PointPairDirectionCommand(this.OwnerPlugin, document.GetDocumentData(), this.StorageProfilesService);
        document.Selection.DeselectAll();
        CustomCommandRunner customCommand = new CustomCommandRunner(this.OwnerPlugin, document, (CommandState) directionCommand);
        // This command is seeded from planeStates the same way as the point-pair command.
        if (this.planeStates.Count > 0)
          directionCommand.SetFirstPoint(this.planeStates[0]);
        if (this.planeStates.Count > 1)
          directionCommand.SetSecondPoint(this.planeStates[1]);
        customCommand.Run(document.ActiveView);
      }
    }

    public override IEnumerable<ButtonDescriptor> GetButtonDescriptors(string menuParentId)
    {
      // Descriptors are produced only for the beams parent id, in the order profile workpiece,
      // trim, angle part. Any other parent gets an empty sequence.
      if (menuParentId == RibbonCaptions.BeamsGroup())
      {
        yield return new ButtonDescriptor(CommandIds.TrimProfileWorkpieceCommandStateId, TrimResources.GetErrorText());
        yield return new ButtonDescriptor(CommandIds.TrimCommandStateId, TrimResources.GetWarningText());
        yield return new ButtonDescriptor(CommandIds.TrimAnglePartCommandStateId, TrimResources.GetHintText());
      }
    }

    public override void OnPopupMenuShowing(
      TrackingContextPopupMenuEventArgs e)
    {
      base.OnPopupMenuShowing(e);
    }
  }
}
