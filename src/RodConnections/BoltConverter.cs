/*
 * Maps a bolt source record onto a SettingsSnapshot and supplies fixed sequences of label strings
 * drawn from StringTable. ConvertBolt copies dimension fields across one to one, parses the bolt
 * diameter after a string substitution, derives an end offset from it, and picks a segment count
 * by matching the title against four table strings. The label methods share no state; each yields
 * or returns its table strings in a fixed order.
 */
using App.Strings;
using System;
using System.Collections.Generic;

namespace RodConnections
{
  public class BoltConverter
  {
    public static SettingsSnapshot ConvertBolt(D.BoltSource e)
    {
      SettingsSnapshot qD = new SettingsSnapshot();
      // A null source gives back a fresh snapshot with no fields set and no message shown.
      if (e == null)
        return qD;
      qD.Depth = e.Tp;
      qD.Height = e.Bp;
      qD.Length = e.Hp;
      qD.Spacing = e.E1;
      qD.Clearance = e.E2;
      qD.Pitch = e.E3;
      qD.Gap = e.E4;
      qD.Radius = e.U1;
      qD.StartOffset = e.U2;
      qD.Margin = e.W1;
      qD.Bevel = e.W2;
      qD.Taper = e.W3;
      qD.Title = e.Type;
      // One table string is replaced with another before double.Parse, which uses the current
      // culture; a null or unparsable diameter throws here.
      qD.Width = double.Parse(e.BoltDiameter.Replace(StringTable.GetString88(), StringTable.GetString86()));
      // The end offset is derived from the parsed width, so a width of 12 gives 14.
      qD.EndOffset = qD.Width + 2.0;
      string title = qD.Title;
      // Exact string equality picks the segment count; an unmatched title leaves Segments unset by
      // this method and shows a message box, but the snapshot is still returned.
      if (title == StringTable.GetString89())
        qD.Segments = 4;
      else if (title == StringTable.GetString90())
        qD.Segments = 8;
      else if (title == StringTable.GetString91())
        qD.Segments = 6;
      else if (title == StringTable.GetString92())
        qD.Segments = 12;
      else
        System.Windows.Forms.MessageBox.Show(StringTable.GetString93());
      return qD;
    }

    /// <summary>
    /// This is an iterator, so the strings are fetched only when enumerated, and fetched again on
    /// every enumeration.
    /// </summary>
    public static IEnumerable<string> EnumerateExtendedLabels()
    {
      yield return StringTable.GetString323();
      yield return StringTable.GetString325();
      yield return StringTable.GetString327();
      yield return StringTable.GetString324();
      yield return StringTable.GetString329();
      yield return StringTable.GetString330();
      yield return StringTable.GetString328();
      yield return StringTable.GetString326();
    }

    public static IEnumerable<string> EnumerateShortLabels()
    {
      yield return StringTable.GetString94();
      yield return StringTable.GetString548();
      yield return StringTable.GetString95();
      yield return StringTable.GetString323();
    }

    public static IEnumerable<string> EnumerateListLabels()
    {
      yield return StringTable.GetString549();
      yield return StringTable.GetString94();
      yield return StringTable.GetString548();
      yield return StringTable.GetString95();
      yield return StringTable.GetString334();
    }

    public static IEnumerable<string> EnumerateShortListLabels()
    {
      yield return StringTable.GetString549();
      yield return StringTable.GetString94();
      yield return StringTable.GetString548();
      yield return StringTable.GetString95();
    }

    public static IEnumerable<string> EnumerateFastenerLabels()
    {
      yield return StringTable.GetString550();
      yield return StringTable.GetString549();
      yield return StringTable.GetString551();
      yield return StringTable.GetString94();
      yield return StringTable.GetString552();
    }

    public static IEnumerable<string> EnumerateMinimalLabels()
    {
      yield return StringTable.GetString550();
      yield return StringTable.GetString549();
    }

    /// <summary>
    /// When e is false, the two inserts at index 0 put GetString78 first and GetString79 second,
    /// giving four labels; when true, only the last two remain.
    /// </summary>
    public static IEnumerable<string> GetOptionLabels(bool e)
    {
      List<string> stringList = new List<string>()
      {
        StringTable.GetString80(),
        StringTable.GetString81()
      };
      if (!e)
      {
        stringList.Insert(0, StringTable.GetString79());
        stringList.Insert(0, StringTable.GetString78());
      }
      return stringList;
    }

    /// <summary>
    /// A new list is built on each call, so callers can change it without affecting later calls.
    /// </summary>
    public static IEnumerable<string> GetBaseLabels()
    {
      return new List<string>()
      {
        StringTable.GetString94()
      };
    }

    public static IEnumerable<string> GetPairedLabels()
    {
      return new List<string>()
      {
        StringTable.GetString94(),
        StringTable.GetString95()
      };
    }

    /// <summary>
    /// Yields the same sequence, in the same order, as EnumerateFastenerLabels.
    /// </summary>
    public static IEnumerable<string> EnumerateDefaultLabels()
    {
      yield return StringTable.GetString550();
      yield return StringTable.GetString549();
      yield return StringTable.GetString551();
      yield return StringTable.GetString94();
      yield return StringTable.GetString552();
    }
  }
}
