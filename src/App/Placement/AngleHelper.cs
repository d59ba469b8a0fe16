/*
 * Geometry and attribute helpers for fragments in a TFlex 3D model. They measure angles between
 * planes, map connector kinds to role values and role values to display strings, and copy a
 * fragment's named variables and texts into a FragmentData record. ElementAngle and
 * ComputeElementAngles work on App.Config.FragmentBinding objects. JointAngle and
 * ComputeJointAngles do the same work on IFeatureElement objects cast to
 * App.Ranges.IOperationBody. Both angle paths first build a contact or mate between two planes,
 * then pass plane normals through AngleBetween and DotProduct and convert the result through
 * AngleMath. Lookup errors are only logged through LogMessage, and missing inputs give zero angles
 * or fixed 0 and 45 defaults.
 */
using ConnectorKind = App.Placement.Connectors.ConnectorKind;
using ConnectorRoleType = App.Placement.Connectors.ConnectorRoleType;
namespace App.Placement {
using System;

public static class AngleHelper
{
  /// <summary>
  /// Only delegates to AngleMath.ToRadians; nothing here folds the value into a range.
  /// </summary>
  public static double NormalizeAngle(double aRad) { return App.Config.AngleMath.ToRadians(aRad); }
  /// <summary>
  /// Only delegates to AngleMath.ToDegrees; ElementAngle and JointAngle pass their radian results
  /// through it before returning.
  /// </summary>
  public static double NormalizeAngleAlternate(double aDeg) { return App.Config.AngleMath.ToDegrees(aDeg); }

  /// <summary>
  /// Returns the unsigned angle between two directions, in radians from 0 to π, as the acos of
  /// their dot product divided by the product of their lengths.
  /// </summary>
  private static double AngleBetween(TFlex.Model.Model3D.Geometry.BaseDirection dir1, TFlex.Model.Model3D.Geometry.BaseDirection dir2)
  {
    // A null direction gives 0, the same value as two parallel directions, so callers cannot tell
    // the two cases apart from the result.
    if (dir1 == null || dir2 == null)
    {
      return 0;
    }

    double d = AngleHelper.DotProduct(dir1, dir2);
    double num = dir1.Magnitude;
    double num2 = dir2.Magnitude;
    double num4 = d / (num * num2);
    // Rounding can push the cosine just past ±1, for example 1.0000000002 for parallel vectors,
    // where Math.Acos returns NaN; clamping it to 1 gives 0 instead. Example: (1,0,0) and (0,1,0)
    // give cosine 0 and angle π/2.
    if (num4 > 1.0)
    {
      num4 = 1.0;
    }
    else if (num4 < -1.0)
    {
      num4 = -1.0;
    }
    return Math.Acos(num4);
  }

  /// <summary>
  /// Maps a connector kind to a role. Most kinds map one to one, Kind08 through Kind12 all map to
  /// Role12, and None stays None. Any kind not listed throws NotImplementedException, so a new
  /// ConnectorKind member needs a case here.
  /// </summary>
  public static ConnectorRoleType MapElementKind(ConnectorKind aMaterial)
  {
    ConnectorRoleType result = ConnectorRoleType.None;
    switch (aMaterial)
    {
      case ConnectorKind.Kind01:
        result = ConnectorRoleType.Role04;
        break;
      case ConnectorKind.Kind02:
        result = ConnectorRoleType.Role01;
        break;
      case ConnectorKind.Kind03:
        result = ConnectorRoleType.Role05;
        break;
      case ConnectorKind.Kind04:
        result = ConnectorRoleType.Role06;
        break;
      case ConnectorKind.Kind05:
        result = ConnectorRoleType.Role15;
        break;
      case ConnectorKind.Kind06:
        result = ConnectorRoleType.Role14;
        break;
      case ConnectorKind.Kind07:
        result = ConnectorRoleType.Role11;
        break;
      case ConnectorKind.Kind08:
      case ConnectorKind.Kind11:
      case ConnectorKind.Kind12:
      case ConnectorKind.Kind10:
      case ConnectorKind.Kind09:
        result = ConnectorRoleType.Role12;
        break;
      case ConnectorKind.Kind13:
        result = ConnectorRoleType.Role17;
        break;
      case ConnectorKind.None:
        break;
      default:
        throw new NotImplementedException();
    }
    return result;
  }

  /// <summary>
  /// Copies a fragment's attributes into a new FragmentData, or returns null for a null fragment.
  /// Texts come from GetTextValue, and numbers from GetVariableValue or GetInteger, each looked up
  /// by a resource-string key or an App.Config.FragmentHelper key. Grade is taken from the caller,
  /// not the fragment. Every field but Measure06 is assigned, replacing FragmentData's initial
  /// values; Measure06 stays 0.
  /// </summary>
  public static FragmentData BuildFragmentData(TFlex.Model.Model3D.Fragment3D aFragment, ConnectorRoleType aBaseMaterial)
  {
    if (aFragment == null)
    {
      return null;
    }

    FragmentData pp = new FragmentData();
    pp.Grade = aBaseMaterial;
    pp.Text02 = global::a.AttributeChecker.GetTextValue(aFragment, Localization2.ResourceStrings.zv());
    pp.Measure01 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.ahk(), false, Array.Empty<string>());
    pp.Measure02 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.ahn(), false, Array.Empty<string>());
    pp.Measure26 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.ahO(), false, Array.Empty<string>());
    pp.Measure03 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.aho(), false, Array.Empty<string>());
    pp.Count16 = global::a.AttributeChecker.GetInteger(aFragment, Localization2.ResourceStrings.ahP(), false);
    pp.Count02 = global::a.AttributeChecker.GetInteger(aFragment, Localization2.ResourceStrings.ahp(), false);
    pp.Count01 = global::a.AttributeChecker.GetInteger(aFragment, Localization2.ResourceStrings.ahQ(), false);
    pp.Count11 = global::a.AttributeChecker.GetInteger(aFragment, Localization2.ResourceStrings.ahq(), false);
    pp.Measure11 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.ahI(), false, Array.Empty<string>());
    pp.Text01 = global::a.AttributeChecker.GetTextValue(aFragment, Localization2.ResourceStrings.ahR());
    pp.Measure05 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.afI(), false, Array.Empty<string>());
    pp.Measure04 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.ahr(), false, Array.Empty<string>());
    pp.Measure12 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.ahA(), false, Array.Empty<string>());
    pp.Measure13 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.ahK(), false, Array.Empty<string>());
    pp.Measure45 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.ahS(), false, Array.Empty<string>());
    pp.Measure14 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.aha(), false, Array.Empty<string>());
    pp.Measure15 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.ahB(), false, Array.Empty<string>());
    pp.Measure17 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.ahb(), false, Array.Empty<string>());
    pp.Measure28 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.Xv(), false, Array.Empty<string>());
    pp.Measure29 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.ahC(), false, Array.Empty<string>());
    pp.Measure16 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.ahc(), false, Array.Empty<string>());
    pp.Measure07 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.Hi(), false, Array.Empty<string>());
    pp.Measure08 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.Id(), false, Array.Empty<string>());
    pp.Measure09 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.Zx(), false, Array.Empty<string>());
    pp.Measure10 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.PY(), false, Array.Empty<string>());
    pp.Text03 = global::a.AttributeChecker.GetTextValue(aFragment, Localization2.ResourceStrings.ahs());
    pp.Count04 = global::a.AttributeChecker.GetInteger(aFragment, Localization2.ResourceStrings.ahT(), false);
    pp.Count05 = global::a.AttributeChecker.GetInteger(aFragment, Localization2.ResourceStrings.aht(), false);
    pp.Count03 = global::a.AttributeChecker.GetInteger(aFragment, Localization2.ResourceStrings.ahU(), false);
    pp.Count06 = global::a.AttributeChecker.GetInteger(aFragment, Localization2.ResourceStrings.ahu(), false);
    pp.Count07 = global::a.AttributeChecker.GetInteger(aFragment, Localization2.ResourceStrings.ahV(), false);
    pp.Count08 = global::a.AttributeChecker.GetInteger(aFragment, Localization2.ResourceStrings.ahv(), false);
    pp.Count09 = global::a.AttributeChecker.GetInteger(aFragment, Localization2.ResourceStrings.ahW(), false);
    // Measure18 and Measure19 are double fields filled from GetInteger, so they always hold whole
    // numbers.
    pp.Measure18 = global::a.AttributeChecker.GetInteger(aFragment, Localization2.ResourceStrings.ahw(), false);
    pp.Measure19 = global::a.AttributeChecker.GetInteger(aFragment, Localization2.ResourceStrings.ahX(), false);
    pp.Count10 = global::a.AttributeChecker.GetInteger(aFragment, Localization2.ResourceStrings.ahx(), false);
    pp.Measure20 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.ahY(), false, Array.Empty<string>());
    pp.Measure23 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.ahy(), false, Array.Empty<string>());
    pp.Measure24 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.ahZ(), false, Array.Empty<string>());
    pp.Measure21 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.ahz(), false, Array.Empty<string>());
    pp.Measure22 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.aIA(), false, Array.Empty<string>());
    pp.Measure25 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.aIa(), false, Array.Empty<string>());
    pp.Measure27 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.ahd(), false, Array.Empty<string>());
    pp.Measure30 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.ahE(), false, Array.Empty<string>());
    pp.Measure31 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.ahe(), false, Array.Empty<string>());
    pp.Measure32 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.ahF(), false, Array.Empty<string>());
    pp.Measure33 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.aIB(), false, Array.Empty<string>());
    pp.Measure34 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.aIb(), false, Array.Empty<string>());
    pp.Measure35 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.ahG(), false, Array.Empty<string>());
    pp.Measure36 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.ahg(), false, Array.Empty<string>());
    pp.Measure37 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.ahH(), false, Array.Empty<string>());
    pp.Count12 = global::a.AttributeChecker.GetInteger(aFragment, Localization2.ResourceStrings.ahD(), false);
    pp.Count13 = global::a.AttributeChecker.GetInteger(aFragment, Localization2.ResourceStrings.aIC(), false);
    pp.Count14 = global::a.AttributeChecker.GetInteger(aFragment, Localization2.ResourceStrings.aIc(), false);
    pp.Count15 = global::a.AttributeChecker.GetInteger(aFragment, Localization2.ResourceStrings.aID(), false);
    pp.Text04 = global::a.AttributeChecker.GetTextValue(aFragment, Localization2.ResourceStrings.aId());
    pp.Text05 = global::a.AttributeChecker.GetTextValue(aFragment, Localization2.ResourceStrings.aIE());
    pp.Text06 = global::a.AttributeChecker.GetTextValue(aFragment, Localization2.ResourceStrings.yF());
    pp.Text07 = global::a.AttributeChecker.GetTextValue(aFragment, Localization2.ResourceStrings.ahi());
    pp.Measure38 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.Mt(), false, Array.Empty<string>());
    pp.Measure39 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.pu(), false, Array.Empty<string>());
    pp.Measure40 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.zB(), false, Array.Empty<string>());
    pp.Measure41 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.ZY(), false, Array.Empty<string>());
    pp.Measure42 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.Zy(), false, Array.Empty<string>());
    pp.Measure43 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.ahJ(), false, Array.Empty<string>());
    // Uses the same key, ahk, as Measure01, so both fields are read from one attribute. Measure46,
    // Measure56 and Measure57 likewise repeat the keys of Measure09, Measure38 and Measure08.
    pp.Measure44 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.ahk(), false, Array.Empty<string>());
    pp.Text08 = global::a.AttributeChecker.GetTextValue(aFragment, Localization2.ResourceStrings.aIe());
    pp.Measure46 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.Zx(), false, Array.Empty<string>());
    pp.Measure47 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.aIF(), false, Array.Empty<string>());
    pp.Measure48 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.aIf(), false, Array.Empty<string>());
    pp.Measure49 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.aIG(), false, Array.Empty<string>());
    pp.Measure50 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.aIg(), false, Array.Empty<string>());
    pp.Measure51 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.aIH(), false, Array.Empty<string>());
    pp.Measure52 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.aIh(), false, Array.Empty<string>());
    pp.Measure53 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.aII(), false, Array.Empty<string>());
    pp.Measure54 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.aIi(), false, Array.Empty<string>());
    pp.Measure55 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.aIJ(), false, Array.Empty<string>());
    pp.Measure56 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.Mt(), false, Array.Empty<string>());
    pp.Measure57 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.Id(), false, Array.Empty<string>());
    pp.Measure58 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.aIj(), false, Array.Empty<string>());
    pp.Measure59 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.aIK(), false, Array.Empty<string>());
    pp.Measure60 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.aIk(), false, Array.Empty<string>());
    // These five keys come from App.Config.FragmentHelper constants rather than from the
    // resource-string accessors used above.
    pp.Measure61 = global::a.AttributeChecker.GetVariableValue(aFragment, App.Config.FragmentHelper.LookupKey001, false, Array.Empty<string>());
    pp.Measure62 = global::a.AttributeChecker.GetVariableValue(aFragment, App.Config.FragmentHelper.LookupKey002, false, Array.Empty<string>());
    pp.Measure63 = global::a.AttributeChecker.GetVariableValue(aFragment, App.Config.FragmentHelper.LookupKey003, false, Array.Empty<string>());
    pp.Measure64 = global::a.AttributeChecker.GetVariableValue(aFragment, App.Config.FragmentHelper.LookupKey004, false, Array.Empty<string>());
    pp.Measure65 = global::a.AttributeChecker.GetVariableValue(aFragment, App.Config.FragmentHelper.PositiveVariableName, false, Array.Empty<string>());
    pp.Measure67 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.aan(), false, Array.Empty<string>());
    pp.Measure66 = global::a.AttributeChecker.GetVariableValue(aFragment, Localization2.ResourceStrings.zR(), false, Array.Empty<string>());
    return pp;
  }

  /// <summary>
    /// Считает угол между векторами
    /// </summary>
    public static double ElementAngle(App.Config.FragmentBinding aHookPlane1, App.Config.FragmentBinding aHookPlane2, ref ushort aFlag)
    {
      // aFlag is cleared first, so every return path, including the null and no-contact ones,
      // reports 0 unless the contact test below sets it. The result is π/2 minus the angle between
      // the contact's start and end face normals, passed through NormalizeAngleAlternate.
      // Perpendicular normals give 0 before conversion, and parallel ones give π/2.
      aFlag = 0;
      if (aHookPlane1 == null || aHookPlane2 == null)
      {
        return 0;
      }

      // если aHookPlane2 (к которой ведем угол) из БЛ, то перед работой делаем ее из SOPr
      // (иначе пляшет угол)
      if (aHookPlane2.GetBasePoint() == null)
      {
        // The two lookups are tried independently and their exceptions are only logged. A missing
        // coordinate system therefore leaves aHookPlane2 unchanged instead of stopping the
        // calculation.
        TFlex.Model.Model3D.LCS lcs1 = null, lcs2 = null;
        try
        {
          lcs1 = App.Config.VectorMath.FindLcs(aHookPlane2, App.Config.TextResources.LabelFour);
        }
        catch (System.Exception ex)
        {
          LogMessage(ex.Message);
        }
        try
        {
          lcs2 = App.Config.VectorMath.FindLcs(aHookPlane2, App.Config.TextResources.LabelFive);
        }
        catch (System.Exception ex)
        {
          LogMessage(ex.Message);
        }

        // The binding is replaced only when both coordinate systems were found.
        if (lcs1 != null && lcs2 != null)
        {
          TFlex.Model.Model3D.Geometry.ModelPoint3D p1 = lcs1.Geometry.Origin;
          TFlex.Model.Model3D.Geometry.ModelPoint3D p2 = lcs2.Geometry.Origin;

          // Rebuilds the binding on the same fragment at whichever origin is lower in Z; on equal
          // Z the LabelFive origin is used. Reassigning the parameter affects only this call, not
          // the caller's binding.
          if (p1.Z < p2.Z)
          {
            aHookPlane2 = App.Config.FragmentBinding.Create(aHookPlane2.GetAnchor().Context.Fragment, new TFlex.Model.Model3D.Geometry.Point3D(p1)); // новый объект со смещением
          }
          else
          {
            aHookPlane2 = App.Config.FragmentBinding.Create(aHookPlane2.GetAnchor().Context.Fragment, new TFlex.Model.Model3D.Geometry.Point3D(p2));
          }
        }
      }

            // With no contact between the two anchors, the method returns 0 and aFlag stays 0.
            App.Dialogs.SketchFace aIntersection = App.Config.ProfileFrame.BuildContact(aHookPlane1.GetAnchor(), aHookPlane2.GetAnchor());
      if (aIntersection != null)
      {
        TFlex.Model.Model3D.Geometry.ModelDirection dirZ;
        dirZ = aHookPlane1.GetAnchor().Context.MainLcs.Geometry.DirectionZ;

        // Compares the end face normal with the Z axis of the first binding's main LCS. A dot
        // product of exactly 0 leaves aFlag at 0.
        double d2r = AngleHelper.DotProduct(aIntersection.EndEdge.Plane().Normal, new TFlex.Model.Model3D.Geometry.Direction(dirZ));
        if (d2r > 0)
        {
          // нормаль грани направлена вдоль оси Z первой плоскости
          aFlag = 1;
        }

        // Example: normals π/3 apart give −π/3 + π/2 = π/6 before conversion.
        return AngleHelper.NormalizeAngleAlternate(0 - AngleHelper.AngleBetween(aIntersection.StartEdge.Plane().Normal,
                          aIntersection.EndEdge.Plane().Normal)
                       + (Math.PI / 2));
      }
      return 0;
    }

    /// <summary>
    /// считает угол между гранями
    /// </summary>
    /// <param name="aPlane1">первая плоскость</param>
    /// <param name="aPlane2">вторая плоскость</param>
    /// <param name="aFlag">если установлен - этот угол внешний</param>
    /// <returns>угол</returns>
    public static double JointAngle(global::Fragments.IFeatureElement aPlane1, global::Fragments.IFeatureElement aPlane2, ref ushort aFlag)
    {
      // Follows the pattern of ElementAngle, but the inputs must also implement
      // App.Ranges.IOperationBody or the casts below throw InvalidCastException. aFlag is cleared
      // first and set only after a complete mate is found.
      aFlag = 0;

      if (aPlane1 == null || aPlane2 == null)
      {
        return 0;
      }

      // если вторая плоскость с БЛ, то перед расчётом обновляем её
      if (((App.Ranges.IOperationBody)aPlane2).Origin() == null)
      {
        // When aPlane2 has no origin, the lower-Z end point is written into aPlane2 itself, so the
        // caller sees the new origin after the call. On equal Z the end point is chosen, and if
        // either point is null the origin stays unset.
        TFlex.Model.Model3D.Geometry.BasePoint3D ptMin = aPlane2.StartPoint(), ptMax = aPlane2.EndPoint();
        if (ptMin != null && ptMax != null)
        {
          if (ptMin.Z < ptMax.Z)
          {
            ((App.Ranges.IOperationBody)aPlane2).Origin(ptMin);
          }
          else
          {
            ((App.Ranges.IOperationBody)aPlane2).Origin(ptMax);
          }
        }
      }

      // определяем линию пересечения относительно которой будет производиться расчет угла
      App.Ranges.IPlaneSource intersection = App.Geometry.Contracts.MateBuilder.BuildMate((App.Ranges.IOperationBody)aPlane1, (App.Ranges.IOperationBody)aPlane2);
      // All three parts of the mate must exist; otherwise the result is 0 and aFlag is 0.
      if (intersection != null &&
          intersection.SecondPlane != null &&
          intersection.ThirdPlane != null)
      {
        // спроецируем нормаль2 на нормаль1
        TFlex.Model.Model3D.Geometry.BaseDirection baseDir = aPlane1.Builder().GetTopEdge().DirectionZ;
        // The sign test is the opposite of ElementAngle's: the flag is set when the third plane's
        // normal points against the first plane's top-edge Z direction, i.e. when their dot
        // product is negative.
        if (0 - AngleHelper.DotProduct(intersection.ThirdPlane.Normal, baseDir) > 0)
        {
          aFlag = 1;
        }
        // Same conversion as in ElementAngle: π/2 minus the angle between the second and third
        // plane normals, so normals π/2 apart give 0.
        return AngleHelper.NormalizeAngleAlternate(0 - AngleHelper.AngleBetween(intersection.SecondPlane.Normal, intersection.ThirdPlane.Normal)
                       + (Math.PI / 2));
      }
      return 0;
    }

    /// <summary>
    /// Запись ошибки в лог
    /// </summary>
    public static void LogMessage(string aMessage)
    {
      // Wraps the message between two resource strings and writes it to the TFlex log with
      // severity value 6. ElementAngle and GetMaterialName report through it.
      TFlex.Log.Write((TFlex.Log.Severity)6, Localization2.ResourceStrings.aGD() + aMessage + Localization2.ResourceStrings.aDZ());
    }

    /// <summary>
    /// Рассчет скалярного произведения
    /// </summary>
    /// <param name="aDir1">вектор1</param>
    /// <param name="aDir2">вектор2</param>
    /// <returns>скалярное произведение</returns>
    public static double DotProduct(TFlex.Model.Model3D.Geometry.BaseDirection aDir1, TFlex.Model.Model3D.Geometry.BaseDirection aDir2)
    {
      // Relies on BaseDirection's * operator returning the scalar product. There is no null check
      // here, so AngleBetween checks its arguments before calling.
      return aDir1 * aDir2;
    }

    public static string GetMaterialName(ConnectorRoleType matarialAttr)
    {
      // Starts from the CachedText004 resource string. That string is returned unchanged, after a
      // log entry, for any role without a case, including None.
      string materialStrokaF2 = Localization2.ResourceStrings.CachedText004();

      // Several roles share one string: Role01 to Role03, Role04 with Role07, Role05 with Role08,
      // and Role06 with Role09.
      switch (matarialAttr)
      {
        case ConnectorRoleType.Role02:
        case ConnectorRoleType.Role01:
        case ConnectorRoleType.Role03:
          materialStrokaF2 = global::Dialogs.CompositeStrings.ame;
          break;
        case ConnectorRoleType.Role07:
        case ConnectorRoleType.Role04:
          materialStrokaF2 = global::Dialogs.CompositeStrings.amF;
          break;
        case ConnectorRoleType.Role05:
        case ConnectorRoleType.Role08:
          materialStrokaF2 = global::Dialogs.CompositeStrings.amf;
          break;
        case ConnectorRoleType.Role09:
        case ConnectorRoleType.Role06:
          materialStrokaF2 = global::Dialogs.CompositeStrings.amG;
          break;
        case ConnectorRoleType.Role10:
          materialStrokaF2 = global::Dialogs.CompositeStrings.amg;
          break;
        case ConnectorRoleType.Role11:
          materialStrokaF2 = global::Dialogs.CompositeStrings.amk;
          break;
        case ConnectorRoleType.Role12:
          materialStrokaF2 = global::Dialogs.CompositeStrings.amH;
          break;
        case ConnectorRoleType.Role13:
          materialStrokaF2 = global::Dialogs.CompositeStrings.amh;
          break;
        case ConnectorRoleType.Role14:
          materialStrokaF2 = global::Dialogs.CompositeStrings.amm;
          break;
        case ConnectorRoleType.Role15:
          materialStrokaF2 = global::Dialogs.CompositeStrings.amM;
          break;
        case ConnectorRoleType.Role16:
          materialStrokaF2 = global::Dialogs.CompositeStrings.amN;
          break;
        case ConnectorRoleType.Role17:
          materialStrokaF2 = global::Dialogs.CompositeStrings.amO;
          break;
        default:
          LogMessage(Localization2.ResourceStrings.aIL());
          break;
      }

      return materialStrokaF2;
    }

    [Obsolete("Use method with IMetallRod instead of Stab")]
    public static void ComputeElementAngles(App.Config.FragmentBinding aPlaceOfHookParallel1, App.Config.FragmentBinding aPlaceOfHookParallel2,
                      ref double aValAngleStart1, ref double aValAngleStart2,
                      ref double aValAngleFinish1, ref double aValAngleFinish2)
    {
      // These defaults for missing input are also used when no contact is found: start angles 0
      // and finish angles 45.
      if (aPlaceOfHookParallel1 == null || aPlaceOfHookParallel2 == null)
      {
        aValAngleStart1 = 0;
        aValAngleStart2 = 0;
        aValAngleFinish1 = 45;
        aValAngleFinish2 = 45;
        return;
      }

      // Both sides are fitted against the plane of the contact's AnchorEdge.
      App.Dialogs.SketchFace Vector = App.Config.ProfileFrame.BuildContact(aPlaceOfHookParallel1.GetAnchor(), aPlaceOfHookParallel2.GetAnchor());

      if (Vector != null)
      {
            // When the binding has no base point, the anchor's origin point is used as the start
            // point; the second binding below gets the same fallback.
            TFlex.Model.Model3D.Geometry.BasePoint3D Start1 = aPlaceOfHookParallel1.GetBasePoint();
            if (Start1 == null)
            {
                Start1 = aPlaceOfHookParallel1.GetAnchor().GetOriginPoint();
            }

            App.Dialogs.BodyBase cosA1 = aPlaceOfHookParallel1.GetAnchor().FitToPlane(Vector.AnchorEdge.Plane(), Start1);
        if (cosA1 != null)
        {
          // Start takes the fitted body's Height, and finish is 90 minus the absolute Thickness,
          // so a Thickness of −30 gives 60.
          aValAngleStart1 = cosA1.Height;
          aValAngleFinish1 = 90 - Math.Abs(cosA1.Thickness);
        }
        else
        {
          // If fitting fails, only this side falls back to 0 and 45; the second side is still
          // computed on its own.
          aValAngleStart1 = 0;
          aValAngleFinish1 = 45;
        }

            // Start1 and cosA1 are reused for the second binding.
            Start1 = aPlaceOfHookParallel2.GetBasePoint();
            if (Start1 == null)
            {
                Start1 = aPlaceOfHookParallel2.GetAnchor().GetOriginPoint();
            }

            cosA1 = aPlaceOfHookParallel2.GetAnchor().FitToPlane(Vector.AnchorEdge.Plane(), Start1);
        if (cosA1 != null)
        {
          aValAngleStart2 = cosA1.Height;
          aValAngleFinish2 = 90 - Math.Abs(cosA1.Thickness);
        }
        else
        {
          aValAngleStart2 = 0;
          aValAngleFinish2 = 45;
        }
      }
      else
      {
        aValAngleStart1 = 0;
        aValAngleStart2 = 0;
        aValAngleFinish1 = 45;
        aValAngleFinish2 = 45;
      }
    }

    public static void ComputeJointAngles(global::Fragments.IFeatureElement aPlaceOfHookParallel1, global::Fragments.IFeatureElement aPlaceOfHookParallel2,
                         ref double aValAngleStart1, ref double aValAngleStart2,
                         ref double aValAngleFinish1, ref double aValAngleFinish2)
    {
      // Defaults are set before any check, so a side that fails to fit keeps start 0 and finish
      // 45, and both sides do when the mate is null. Values the caller passed in are always
      // overwritten.
      aValAngleStart1 = 0;
      aValAngleStart2 = 0;
      aValAngleFinish1 = 45;
      aValAngleFinish2 = 45;

      if (aPlaceOfHookParallel1 == null || aPlaceOfHookParallel2 == null)
      {
        return;
      }

            // The inputs must implement App.Ranges.IOperationBody, or these casts throw
            // InvalidCastException.
            App.Ranges.IPlaneSource line = App.Geometry.Contracts.MateBuilder.BuildMate((App.Ranges.IOperationBody)aPlaceOfHookParallel1, (App.Ranges.IOperationBody)aPlaceOfHookParallel2);
            if (line != null)
            {
                // When the body has no origin, TargetPoint is used as the start point; the second
                // body gets the same fallback.
                TFlex.Model.Model3D.Geometry.BasePoint3D line1Start = ((App.Ranges.IOperationBody)aPlaceOfHookParallel1).Origin();
                if (line1Start == null)
                {
                    line1Start = aPlaceOfHookParallel1.TargetPoint();
                }

                TFlex.Model.Model3D.Geometry.BasePoint3D line2Start = ((App.Ranges.IOperationBody)aPlaceOfHookParallel2).Origin();
        if (line2Start == null)
        {
          line2Start = aPlaceOfHookParallel2.TargetPoint();
        }

        // Each side is fitted against the mate's FirstPlane with JointStyle.Sealed and 0. Start
        // takes GetDepth of the source kind, and a null result or source kind keeps the defaults.
        App.Ranges.PlanarDimension cosA1 = ((App.Ranges.IOperationBody)aPlaceOfHookParallel1).FindClosestToPlane(line.FirstPlane, App.Geometry.Contracts.JointStyle.Sealed, 0, line1Start);
        if (cosA1 != null && cosA1.GetSourceKind() != null)
        {
          aValAngleStart1 = cosA1.GetSourceKind().GetDepth();
          // Same rule as in ComputeElementAngles: 90 minus the absolute value of GetWidth(), for example
          // GetWidth() = 25 gives 65.
          aValAngleFinish1 = 90 - Math.Abs(cosA1.GetSourceKind().GetWidth());
        }

        // The second side is computed independently, so its result does not depend on whether the
        // first side fitted.
        App.Ranges.PlanarDimension cosA2 = ((App.Ranges.IOperationBody)aPlaceOfHookParallel2).FindClosestToPlane(line.FirstPlane, App.Geometry.Contracts.JointStyle.Sealed, 0, line2Start);
        if (cosA2 != null && cosA2.GetSourceKind() != null)
        {
          aValAngleStart2 = cosA2.GetSourceKind().GetDepth();
          aValAngleFinish2 = 90 - Math.Abs(cosA2.GetSourceKind().GetWidth());
        }
      }
    }
  }
}
