/*
 * Mutable record of one fragment's attributes, filled field by field by
 * AngleHelper.BuildFragmentData from the named variables and texts of a TFlex fragment. It has
 * only public fields: doubles for measures, ints for counts, strings for texts, and a connector
 * role in Grade. Only Grade, Count16 and Text02 to Text08 have initial values; the rest start at
 * 0, or null for Text01.
 */
using ConnectorRoleType = App.Placement.Connectors.ConnectorRoleType;
namespace App.Placement
{
  public class FragmentData
  {
    public double Measure01;
    public double Measure02;
    public double Measure03;
    public double Measure04;
    public string Text01;
    public int Count01;
    public int Count02;
    public double Measure05;
    /// <summary>
    /// BuildFragmentData never reads a value into Measure06, so a record it builds keeps 0 here.
    /// </summary>
    public double Measure06;
    public double Measure07;
    public double Measure08;
    public double Measure09;
    public double Measure10;
    public double Measure11;
    public double Measure12;
    public double Measure13;
    public double Measure14;
    public double Measure15;
    public double Measure16;
    public double Measure17;
    /// <summary>
    /// Measure18 and Measure19 are doubles, but BuildFragmentData fills them from integer
    /// attributes.
    /// </summary>
    public double Measure18;
    public double Measure19;
    public int Count03;
    public int Count04;
    public int Count05;
    public int Count06;
    public int Count07;
    public int Count08;
    public int Count09;
    public int Count10;
    public double Measure20;
    public double Measure21;
    public double Measure22;
    public double Measure23;
    public double Measure24;
    public double Measure25;
    public double Measure26;
    public double Measure27;
    public double Measure28;
    public double Measure29;
    public int Count11;
    public double Measure30;
    public double Measure31;
    public double Measure32;
    public double Measure33;
    public double Measure34;
    public double Measure35;
    public double Measure36;
    public double Measure37;
    public int Count12;
    public int Count13;
    public int Count14;
    public int Count15;
    public double Measure38;
    public double Measure39;
    public double Measure40;
    public double Measure41;
    public double Measure42;
    public double Measure43;
    public double Measure44;
    public double Measure45;
    public double Measure46;
    public double Measure47;
    public double Measure48;
    public double Measure49;
    public double Measure50;
    public double Measure51;
    public double Measure52;
    public double Measure53;
    public double Measure54;
    public double Measure55;
    public double Measure56;
    public double Measure57;
    public double Measure58;
    public double Measure59;
    public double Measure60;
    public double Measure61;
    public double Measure62;
    public double Measure63;
    public double Measure64;
    public double Measure65;
    public double Measure66;
    public double Measure67;
    /// <summary>
    /// Role04 is what MapElementKind returns for Kind01. BuildFragmentData replaces it with the
    /// role its caller passes.
    /// </summary>
    public ConnectorRoleType Grade = ConnectorRoleType.Role04;
    public string Text02 = Localization2.ResourceStrings.yz();
    public string Text03 = Localization2.ResourceStrings.CachedText004();
    /// <summary>
    /// Starts at 1 rather than 0 for records made with new and never filled; BuildFragmentData
    /// overwrites it from the fragment.
    /// </summary>
    public int Count16 = 1;
    public string Text04 = Localization2.ResourceStrings.CachedText004();
    public string Text05 = Localization2.ResourceStrings.CachedText004();
    public string Text06 = Localization2.ResourceStrings.CachedText004();
    public string Text07 = Localization2.ResourceStrings.CachedText004();
    public string Text08 = Localization2.ResourceStrings.CachedText004();
  }
}
