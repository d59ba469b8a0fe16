/*
 * Collects the properties of one 3D fragment into a value object. FromFragment reads every
 * fragment variable, records each under a prefixed name in a variable list, and maps variables
 * whose names match fixed resource strings onto typed fields. It then lets the fragment's
 * FragmentBase override category and name and set kind and description, and finally measures the
 * fragment's bounds in an LCS to fill area. Fields with no matching variable stay at 0 or null.
 * Clone gives the independent copy that ProjectionItem.Clone relies on.
 */
using System;
using a;
using System.Collections.Generic;
using System.Linq;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using App.Config;
using App.Dialogs;
using App.Fragments;
using Dimensioning;
using Localization2;
using OperationBounds = Dimensioning.OperationBounds;

namespace App.Controls
{
  /// <summary>
  /// Содержит свойства фрагмента.
  /// </summary>
  public class FragmentInfo
  {
    /// <summary>
    /// Each triple holds the prefixed variable name, its value and the value's type: string for
    /// text and double for real, with both left null when the variable is neither.
    /// </summary>
    private List<Triple<string, object, Type>> variables;
    private string name;
    private double offset;
    private double pitch;
    private double area;
    private double roll;
    private double tilt;
    private double rotation;
    private double clearance;
    private string label;
    private string code;
    private string category;
    private double mass;
    private double density;
    private double thickness;
    private double depth;
    private int quantity;
    private double width;
    private double height;
    private double length;
    private double diameter;
    private int revision;
    private double minX;
    private double maxX;
    private double minY;
    private double maxY;
    private double minZ;
    private double maxZ;
    private string notes;
    private ElementKind operationKind;
    private string description;
    private double elevation;
    private int priority;
    /// <summary>
    /// Compared exactly with 1.0, 2.0 and 3.0 in IsApplicable; it is read from a fragment variable
    /// and stays 0 when that variable is absent.
    /// </summary>
    private double applicability;

    public double Elevation()
    {
      return this.elevation;
    }

    public int Priority()
    {
      return this.priority;
    }

    public string Description()
    {
      return this.description;
    }

    public ElementKind OperationKind()
    {
      return this.operationKind;
    }

    public double MinX()
    {
      return this.minX;
    }

    public double MaxX()
    {
      return this.maxX;
    }

    public double MinY()
    {
      return this.minY;
    }

    public double MaxY()
    {
      return this.maxY;
    }

    public double MinZ()
    {
      return this.minZ;
    }

    public double MaxZ()
    {
      return this.maxZ;
    }

    public string Notes()
    {
      return this.notes;
    }

    public double Mass()
    {
      return this.mass;
    }

    public double Density()
    {
      return this.density;
    }

    public double Thickness()
    {
      return this.thickness;
    }

    public double Depth()
    {
      return this.depth;
    }

    public int Quantity()
    {
      return this.quantity;
    }

    public double Width()
    {
      return this.width;
    }

    public double Height()
    {
      return this.height;
    }

    public double Length()
    {
      return this.length;
    }

    public double Diameter()
    {
      return this.diameter;
    }

    public int Revision()
    {
      return this.revision;
    }

    public string Code()
    {
      return this.code;
    }

    public List<Triple<string, object, Type>> Variables()
    {
      return this.variables;
    }

    public string Name()
    {
      return this.name;
    }

    public double Offset()
    {
      return this.offset;
    }

    public double Pitch()
    {
      return this.pitch;
    }

    public double Area()
    {
      return this.area;
    }

    public double Roll()
    {
      return this.roll;
    }

    public double Rotation()
    {
      return this.rotation;
    }

    public double Tilt()
    {
      return this.tilt;
    }

    public double Clearance()
    {
      return this.clearance;
    }

    public string Label()
    {
      return this.label;
    }

    public string Category()
    {
      return this.category;
    }

    /// <summary>
    /// A value of 1.0 applies in both modes, 2.0 only when primary is true, and 3.0 only when it is
    /// false; any other value, including the default 0, applies in neither. For example,
    /// applicability 2.0 gives true for IsApplicable(true) and false for IsApplicable(false).
    /// </summary>
    public bool IsApplicable(bool primary) => !primary ? (double) this.applicability == 1.0 || (double) this.applicability == 3.0 : (double) this.applicability == 1.0 || (double) this.applicability == 2.0;

    /// <summary>
    /// Only FromFragment and Clone create instances; the constructor starts the variable list
    /// empty.
    /// </summary>
    private FragmentInfo()
    {
      this.variables = new List<Triple<string, object, Type>>();
    }

    /// <summary>
    /// When lcs is given, it is used as is and the search through the fragment's references below
    /// is skipped.
    /// </summary>
    public static FragmentInfo FromFragment(Fragment3D fragment, global::Profiles.IRecordRepository context, bool useTopOperation = true, LCS lcs = null)
    {
      FragmentInfo info = new FragmentInfo();
      foreach (FragmentVariableValue fragmentVariableValue in fragment.GetVariables())
      {
        // Variables are keyed by a fixed prefix plus the variable name; a key already in the list
        // is skipped, so the first value for a key is kept.
        string key = Localization2.ResourceStrings.aMj() + fragmentVariableValue.Name;
        if (!string.IsNullOrEmpty(key) && info.variables.Find((Predicate<Triple<string, object, Type>>) (o => o.First == key)) == null)
        {
          Triple<string, object, Type> triple = new Triple<string, object, Type>();
          triple.First = key;
          if (fragmentVariableValue.IsText)
          {
            triple.Second = (object) fragmentVariableValue.TextValue;
            triple.Third = typeof (string);
          }
          else if (fragmentVariableValue.IsReal)
          {
            // RealValue.Value is read directly here, while the typed fields below go through
            // ParameterUtil.
            triple.Second = (object) fragmentVariableValue.RealValue.Value;
            triple.Third = typeof (double);
          }
          if (info.variables == null)
            info.variables = new List<Triple<string, object, Type>>();
          info.variables.Add(triple);
        }
        // Every variable is also tested against the known names, whether or not it was added to
        // the list. The first matching branch wins, and a later variable with the same name
        // overwrites an earlier one.
        string str = fragmentVariableValue.Name;
        if (str == Localization2.ResourceStrings.Zz())
        {
          // This name sets both name and label; a later variable matching the label name can
          // replace label alone, and FragmentBase below can replace name.
          info.name = fragmentVariableValue.TextValue;
          info.label = fragmentVariableValue.TextValue;
        }
        else if (str == Localization2.ResourceStrings.zM())
          info.offset = ParameterUtil.ToDouble(fragmentVariableValue.RealValue);
        else if (str == Localization2.ResourceStrings.zm())
          info.pitch = ParameterUtil.ToDouble(fragmentVariableValue.RealValue);
        else if (str == Localization2.ResourceStrings.aMK())
          info.roll = ParameterUtil.ToDouble(fragmentVariableValue.RealValue);
        else if (str == Localization2.ResourceStrings.aMk())
          info.tilt = ParameterUtil.ToDouble(fragmentVariableValue.RealValue);
        else if (str == Localization2.ResourceStrings.zK())
          info.rotation = ParameterUtil.ToDouble(fragmentVariableValue.RealValue);
        else if (str == Localization2.ResourceStrings.zk())
          info.clearance = ParameterUtil.ToDouble(fragmentVariableValue.RealValue);
        else if (str == Localization2.ResourceStrings.aAs())
          info.label = fragmentVariableValue.TextValue;
        else if (str == Localization2.ResourceStrings.xr())
          info.mass = ParameterUtil.ToDouble(fragmentVariableValue.RealValue);
        else if (str == Localization2.ResourceStrings.xT())
          info.density = ParameterUtil.ToDouble(fragmentVariableValue.RealValue);
        else if (str == Localization2.ResourceStrings.xt())
          info.thickness = ParameterUtil.ToDouble(fragmentVariableValue.RealValue);
        else if (str == Localization2.ResourceStrings.xO())
          info.quantity = ParameterUtil.ToInteger(fragmentVariableValue.RealValue);
        else if (str == Localization2.ResourceStrings.xP())
          info.width = ParameterUtil.ToDouble(fragmentVariableValue.RealValue);
        else if (str == Localization2.ResourceStrings.xq())
          info.height = ParameterUtil.ToDouble(fragmentVariableValue.RealValue);
        else if (str == Localization2.ResourceStrings.xR())
          info.length = ParameterUtil.ToDouble(fragmentVariableValue.RealValue);
        else if (str == Localization2.ResourceStrings.zA())
          info.code = fragmentVariableValue.TextValue;
        else if (str == Localization2.ResourceStrings.za())
          info.category = fragmentVariableValue.TextValue;
        else if (str == Localization2.ResourceStrings.xs())
          info.depth = ParameterUtil.ToDouble(fragmentVariableValue.RealValue);
        else if (str == Localization2.ResourceStrings.xQ())
          info.diameter = ParameterUtil.ToDouble(fragmentVariableValue.RealValue);
        else if (str == Localization2.ResourceStrings.PY())
          info.minX = ParameterUtil.ToDouble(fragmentVariableValue.RealValue);
        else if (str == Localization2.ResourceStrings.ZY())
          info.maxX = ParameterUtil.ToDouble(fragmentVariableValue.RealValue);
        else if (str == Localization2.ResourceStrings.Zy())
          info.minY = ParameterUtil.ToDouble(fragmentVariableValue.RealValue);
        else if (str == Localization2.ResourceStrings.pu())
          info.maxY = ParameterUtil.ToDouble(fragmentVariableValue.RealValue);
        else if (str == Localization2.ResourceStrings.Zx())
          info.minZ = ParameterUtil.ToDouble(fragmentVariableValue.RealValue);
        else if (str == Localization2.ResourceStrings.zR())
          info.maxZ = ParameterUtil.ToDouble(fragmentVariableValue.RealValue);
        else if (str == Localization2.ResourceStrings.zv())
          info.notes = fragmentVariableValue.TextValue;
        else if (str == Localization2.ResourceStrings.aML())
          info.elevation = ParameterUtil.ToDouble(fragmentVariableValue.RealValue);
        else if (str == Localization2.ResourceStrings.zW())
          info.priority = ParameterUtil.ToInteger(fragmentVariableValue.RealValue);
        else if (str == Localization2.ResourceStrings.zP())
          info.applicability = ParameterUtil.ToDouble(fragmentVariableValue.RealValue);
      }
      // When a FragmentBase can be built, its values take precedence over the variables for
      // category and name.
      FragmentBase fragmentBase = FragmentBase.CreateFromFragment(fragment, context, Localization2.ResourceStrings.CachedText004());
      if (fragmentBase != null)
      {
        // An unlocked base gives the fixed resource text that is also passed to
        // CreateFromFragment; a locked one gives its title.
        info.category = !fragmentBase.IsLocked() ? Localization2.ResourceStrings.CachedText004() : fragmentBase.GetTitle();
        // For owner kind 99 the name comes from GetType; otherwise it comes from GetLabel.
        info.name = fragmentBase.GetOwner() == (ElementKind) 99 ? fragmentBase.GetType() : fragmentBase.GetLabel();
        info.operationKind = fragmentBase.GetOwner();
        info.description = fragmentBase.GetVersion();
      }
      // The top operation is measured only when useTopOperation is true and the fragment has one;
      // otherwise the fragment itself is measured.
      IModelBuilder builder = !useTopOperation ? (IModelBuilder) new OperationCollector((Operation) fragment) : (fragment.TopOperation == null ? (IModelBuilder) new OperationCollector((Operation) fragment) : (IModelBuilder) new OperationCollector(fragment.TopOperation));
      if (lcs != null)
        builder.Assign(lcs);
      else
      {
        LCS referenceLcs = (LCS) null;
        // The first reference whose name contains the fixed LCS text is used. If that reference is
        // not a ReferenceLCS, the cast yields null and TargetLCS is tried next.
        foreach (ModelObject modelObject in fragment.Reference)
        {
          if (modelObject.Name.Contains(Localization2.ResourceStrings.yW()))
          {
            referenceLcs = modelObject as ReferenceLCS;
            break;
          }
        }
        if (referenceLcs == null)
          referenceLcs = fragment.TargetLCS;
        // When no LCS is found, the builder measures without one assigned.
        if (referenceLcs != null)
          builder.Assign(referenceLcs);
      }
      OperationBounds bounds = builder.SourceItem();
      // The local width is the only measurement kept, stored as area; it stays 0 when the builder
      // yields no bounds.
      if (bounds != null)
        info.area = bounds.GetLocalWidth();
      return info;
    }

    /// <summary>
    /// Scalar fields are copied, and each variable triple is copied into a new triple that shares
    /// the same value object. A null variable list in the source gives an empty list in the copy.
    /// </summary>
    public FragmentInfo Clone()
    {
      FragmentInfo info = new FragmentInfo();
      info.label = this.label;
      info.clearance = this.clearance;
      info.tilt = this.tilt;
      info.pitch = this.pitch;
      info.area = this.area;
      info.category = this.category;
      info.name = this.name;
      info.rotation = this.rotation;
      info.roll = this.roll;
      info.offset = this.offset;
      info.category = this.category;
      info.code = this.code;
      info.mass = this.mass;
      info.quantity = this.quantity;
      info.density = this.density;
      info.thickness = this.thickness;
      info.width = this.width;
      info.revision = this.revision;
      info.height = this.height;
      info.length = this.length;
      info.depth = this.depth;
      info.diameter = this.diameter;
      info.variables = new List<Triple<string, object, Type>>();
      info.operationKind = this.operationKind;
      info.minX = this.minX;
      info.maxX = this.maxX;
      info.minY = this.minY;
      info.maxY = this.maxY;
      info.minZ = this.minZ;
      info.notes = this.notes;
      info.maxZ = this.maxZ;
      info.description = this.description;
      info.elevation = this.elevation;
      info.priority = this.priority;
      info.applicability = this.applicability;
      if (this.variables != null)
      {
        foreach (Triple<string, object, Type> t in this.variables)
          info.variables.Add(new Triple<string, object, Type>(t.First, t.Second, t.Third));
      }
      return info;
    }

    /// <summary>
    /// Replaces one fixed text with another, then parses with float number styles and a culture
    /// named by a resource string. When parsing fails, TryParse leaves result at 0, which is
    /// returned.
    /// </summary>
    private static double ParseNumber(string text)
    {
      double result = 0.0;
      double.TryParse(text.Replace(Localization2.ResourceStrings.adm(), Localization2.ResourceStrings.yK()), System.Globalization.NumberStyles.Float, (IFormatProvider) new System.Globalization.CultureInfo(Localization2.ResourceStrings.yD()), out result);
      return result;
    }
  }
}
