/*
 * Wraps a 3D fragment that ConnectorResolver has classified as a connector, together with the
 * ConnectorKind found for it. The constructor takes the fragment as the entry's operation and maps
 * the kind to a ConnectorRoleType through AngleHelper. It then builds the role FragmentData from
 * the fragment and that role type. The role data and attachment can be replaced later through
 * SetRole and SetAttachment. The static GUIDs are the identifiers ConnectorResolver compares
 * attribute and variable text against, two for each kind.
 */
using ConnectorKind = App.Placement.Connectors.ConnectorKind;
using ConnectorRoleType = App.Placement.Connectors.ConnectorRoleType;
using System;
using App.Geometry.Contracts;
using App.Placement;
using App.Model.Processing;
using Fragments;
using Localization2;
using TFlex;
using TFlex.Model.Model3D;

namespace App.Fragments
{
  public class ConnectorEntry : IOperationSource, IHasNotchSurface, IEnableable
  {
    /// <summary>
    /// Read from the resource table once, when the type is first initialized.
    /// </summary>
    public static string LookupNameSource = ResourceStrings.LookupString4406();

    /// <summary>
    /// Each GUID is parsed once during type initialization, and a string not in a Guid format makes
    /// the constructor throw and the type fail to initialize. ConnectorResolver compares text with
    /// ToString() of these values, which is the lowercase hyphenated 32-digit form, using ordinal
    /// string equality. Stored text in braces or in uppercase therefore never matches.
    /// </summary>
    public static System.Guid FlangeGuid = new System.Guid(ResourceStrings.LookupString4407());
    public static System.Guid SlotGuid = new System.Guid(ResourceStrings.LookupString4408());

    public static System.Guid BoltGuid = new System.Guid(ResourceStrings.LookupString4409());
    public static System.Guid SocketGuid = new System.Guid(ResourceStrings.LookupString4410());

    public static System.Guid PinGuid = new System.Guid(ResourceStrings.LookupString4411());
    public static System.Guid HingeGuid = new System.Guid(ResourceStrings.LookupString4412());

    public static System.Guid SpacerGuid = new System.Guid(ResourceStrings.LookupString4413());
    public static System.Guid BearingGuid = new System.Guid(ResourceStrings.LookupString4414());

    public static System.Guid GasketGuid = new System.Guid(ResourceStrings.LookupString4415());
    public static System.Guid CouplingGuid = new System.Guid(ResourceStrings.LookupString4416());

    public static System.Guid ClampGuid = new System.Guid(ResourceStrings.LookupString4417());
    public static System.Guid RivetGuid = new System.Guid(ResourceStrings.LookupString4418());

    public static System.Guid WeldGuid = new System.Guid(ResourceStrings.LookupString4419());
    public static System.Guid ShaftGuid = new System.Guid(ResourceStrings.LookupString4420());
    public static System.Guid KeyGuid = new System.Guid(ResourceStrings.LookupString4421());

    public static System.Guid RotorGuid = new System.Guid(ResourceStrings.LookupString4423());
    public static System.Guid PistonGuid = new System.Guid(ResourceStrings.LookupString4422());

    public static System.Guid CamGuid = new System.Guid(ResourceStrings.LookupString4425());
    public static System.Guid GearGuid = new System.Guid(ResourceStrings.LookupString4424());

    public static System.Guid BeltGuid = new System.Guid(ResourceStrings.LookupString4427());
    public static System.Guid LinkGuid = new System.Guid(ResourceStrings.LookupString4426());

    public static System.Guid PulleyGuid = new System.Guid(ResourceStrings.LookupString4429());
    public static System.Guid ChainGuid = new System.Guid(ResourceStrings.LookupString4428());

    public static System.Guid DamperGuid = new System.Guid(ResourceStrings.LookupString4431());
    public static System.Guid SpringGuid = new System.Guid(ResourceStrings.LookupString4430());

    public static System.Guid NutGuid = new System.Guid(ResourceStrings.LookupString4432());

    private System.Guid connectorGuid;
    public System.Guid GetConnectorGuid()
    {
      return connectorGuid;
    }

    private FragmentData fragmentData;
    public FragmentData GetRole()
    {
      return fragmentData;
    }
    public void SetRole(FragmentData value)
    {
      fragmentData = value;
    }

    private ConnectorKind kind;

    private ConnectorRoleType roleType;
    private TFlex.Model.Model3D.Operation operation;
    public TFlex.Model.Model3D.Operation GetOperation()
    {
      return operation;
    }
    /// <summary>
    /// Private, so the operation can only be set by the constructor.
    /// </summary>
    private void SetOperation(TFlex.Model.Model3D.Operation value)
    {
      operation = value;
    }

    private IDirectionHolder attachment;
    public IDirectionHolder GetSurface()
    {
      return attachment;
    }
    /// <summary>
    /// Until this is called, GetSurface returns null.
    /// </summary>
    public void SetAttachment(IDirectionHolder value)
    {
      attachment = value;
    }

    private bool enabled;
    public bool IsEnabled()
    {
      return enabled;
    }
    /// <summary>
    /// The flag starts false, so a new entry stays disabled until SetEnabled(true) is called.
    /// </summary>
    public void SetEnabled(bool value)
    {
      enabled = value;
    }


    /// <summary>
    /// ConnectorResolver.FindConnector passes null here when the tagged operation isn't a
    /// Fragment3D, so GetOperation can return null.
    /// </summary>
    public ConnectorEntry(TFlex.Model.Model3D.Fragment3D fragment, ConnectorKind connectorKind)
    {
      SetOperation(fragment);

      kind = connectorKind;

      // This must run before BuildFragmentData, which takes the mapped role type as input.
      roleType = AngleHelper.MapElementKind(connectorKind);
      fragmentData = AngleHelper.BuildFragmentData(fragment, roleType);
    }

    public void Reset()
    {
    }
  }
}
