using System;
using System.Globalization;
using WELBETOR.RalreRio.Plugins.BoltConnections.ConfigurationUi.BoreHoleTypeSelector;

namespace Configuration
{
    /// <summary>
    /// A hole of the bolt connection as the configuration window and its hole panel (BoreHoleConfigControl) edit it:
    /// its state (clearance or threaded, through or closed), its machining (BoreHoleType) and sizes (hole diameter,
    /// drilling and thread depth, chamfer and counterbore), the anchor's setting sizes (mounting height, bolt-in,
    /// insertion and embedment depth, excess length), and the bolt sizes its row describes (collar, nut and head
    /// diameter) with the range of hole diameters that bolt allows. Its callers use
    /// both its properties (the hole panel) and its Get/Set methods (the window and the rows). The panel's
    /// ConnectorState is whether the hole goes through (Through or Closed: the window's IsThrough/SetThrough); the
    /// window's GetState/SetState is what the hole is cut for (Clearance or Threaded) or what a row describes.
    /// </summary>
    public class BoreHoleParameters
    {
        public ConnectorState ConnectorState { get; set; } = ConnectorState.Through;

        private ConnectorState state = ConnectorState.Clearance;

        public BoreHoleType BoreHoleType { get; set; } = BoreHoleType.Plain;

        public bool BoreHoleConfigurationType { get; set; }

        public bool IsConfigurationLocked { get; set; }

        public double BoreHoleDiameter { get; set; }

        public double DrillingDepth { get; set; }

        public double ThreadDepth { get; set; }

        public double ChamferDiameter { get; set; }

        public double ChamferDepth { get; set; }

        public double ChamferWidth { get; set; }

        public double CounterBoreDepth { get; set; }

        public double CounterBoreWidth { get; set; }

        public double MountingHeight { get; set; }

        public double BoltInDepth { get; set; }

        public double InsertionDepth { get; set; }

        public double ExcessLength { get; set; }

        public double EmbedmentDepth { get; set; }

        public double CollarDiameter { get; set; }

        public double NutDiameter { get; set; }

        public double HeadDiameter { get; set; }

        public double BoreHoleMinDiameter { get; set; }

        public double BoreHoleMaxDiameter { get; set; }

        public ConnectorState GetState() => state;

        public void SetState(ConnectorState value) => state = value;

        public BoreHoleType GetHoleType() => BoreHoleType;

        public bool IsThrough() => ConnectorState == ConnectorState.Through;

        public void SetThrough(bool value) => ConnectorState = value ? ConnectorState.Through : ConnectorState.Closed;

        public double GetDiameter() => BoreHoleDiameter;

        public void SetDiameter(double value) => BoreHoleDiameter = value;

        public double GetDepth() => DrillingDepth;

        public void SetDepth(double value) => DrillingDepth = value;

        public bool HasCollar() => CollarDiameter > 0d;

        public double GetCollarDiameter() => CollarDiameter;

        public double GetNutDiameter() => NutDiameter;

        public double GetHeadDiameter() => HeadDiameter;

        public void SetBoreHoleMinDiameter(double value) => BoreHoleMinDiameter = value;

        public void SetBoreHoleMaxDiameter(double value) => BoreHoleMaxDiameter = value;

        /// <summary>
        /// The hole's size as its row shows it: diameter by depth, each rounded to two decimals.
        /// </summary>
        public string GetLengthText()
        {
            return Math.Round(BoreHoleDiameter, 2).ToString(CultureInfo.CurrentCulture) + " x " + Math.Round(DrillingDepth, 2).ToString(CultureInfo.CurrentCulture);
        }

        public string GetDescription() => GetLengthText();

        public BoreHoleParameters Clone() => (BoreHoleParameters)MemberwiseClone();
    }
}
