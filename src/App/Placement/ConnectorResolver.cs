/*
 * Classifies a model operation as a connector kind and returns ConnectorKind.aHp when nothing
 * matches. ResolveConnectorKind tries its stages in order: a text attribute on the operation
 * compared with one list of ConnectorEntry GUIDs, then a fragment variable compared with a second
 * list, then eight required-attribute sets. After those it climbs the parent chain through
 * TopOperation, and finally it checks fragments gathered by OperationCollector. The first stage
 * that yields a kind other than aHp decides the result. FindConnector and FindConnectorHandle call
 * it with recursive set to true and wrap the resulting operation. The class keeps no state, so
 * every call re-reads the model.
 */
using ConnectorKind = App.Placement.Connectors.ConnectorKind;
using System.Collections.Generic;
using a;
using A;
using App.Dialogs;
using App.Fragments;
using App.Placement;
using Dimensioning;
using Fragments;
using Localization2;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using ParameterValue = A.ParameterValue;

namespace App.Placement
{
  public static class ConnectorResolver
  {

    public const string ConnectorGuidTag = "connector_guid";
    public const string GuidMarker = "$GUID";

    /// <summary>
    /// Returns a handle only for kind aHQ and null for every other kind, including aHp. Because the
    /// cast goes through 'is', a kind found on an operation that isn't a Fragment3D gives a handle
    /// built from null.
    /// </summary>
    public static ConnectorHandle FindConnectorHandle(TFlex.Model.Model3D.Operation operation)
    {
      ConnectorHandle result = null;

      TFlex.Model.Model3D.Operation fragmentOperation = null;
      // recursive is true, so extension fragments are searched as well.
      if (ResolveConnectorKind(operation, out fragmentOperation, true) == ConnectorKind.aHQ)
      {
        result = new FragmentConnectorHandle((TFlex.Model.Model3D.Fragment3D)(fragmentOperation is TFlex.Model.Model3D.Fragment3D ? fragmentOperation : null));
      }

      return result;
    }

    /// <summary>
    /// Unlike FindConnectorHandle, this accepts every recognized kind, and only aHp yields null.
    /// For example, an operation whose text attribute equals ConnectorEntry.BoltGuid gives a
    /// ConnectorEntry of kind aHq.
    /// </summary>
    public static IOperationSource FindConnector(TFlex.Model.Model3D.Operation operation, BasePoint3D homePoint = null)
    {
      IOperationSource result = null;

      TFlex.Model.Model3D.Operation fragmentOperation = null;
      // The kind is kept so it can be passed to ConnectorEntry, which maps it to a role type.
      ConnectorKind kind = ResolveConnectorKind(operation, out fragmentOperation, true);
      if (kind != ConnectorKind.aHp)
      {
        result = new ConnectorEntry((TFlex.Model.Model3D.Fragment3D)(fragmentOperation is TFlex.Model.Model3D.Fragment3D ? fragmentOperation : null), kind);
      }

      return result;
    }

    /// <summary>
    /// Returns the kind found for operation and, through outOperation, the operation that carried
    /// the data. recursive gates only the final extension scan. Both nested calls pass false, so
    /// each top-level call examines at most one level of collected fragments, while the parent
    /// climb runs at every level.
    /// </summary>
    public static ConnectorKind ResolveConnectorKind(TFlex.Model.Model3D.Operation operation, out TFlex.Model.Model3D.Operation outOperation, bool recursive)
    {
      // еслиоперация пустая, ничего не возвращаем
      if (operation == null)
      {
        // Only a null input yields aHp together with a null out operation.
        outOperation = null;
        return ConnectorKind.aHp;
      }

      // This starts as the input and is overwritten only by a match or by the parent step. A
      // failed lookup therefore returns aHp with a non-null operation: either the input itself or
      // the highest operation the parent climb reached.
      TFlex.Model.Model3D.Operation outOperation2 = operation;

      // aHp means no kind has been found yet. Every later stage runs only while the value is still
      // aHp, so the earliest matching stage wins.
      var type2 = ConnectorKind.aHp;

      // сперва по старому - через параметры
      // смотрим, есть ли атрибут с типом профиля (версия 0.13.17.0)
      TFlex.Model.Attributes attributes = operation.GetAttributes();
      // When GetAttributes returns null, this stage is skipped. The stage applies to any
      // operation, not only a Fragment3D. A match on a non-fragment operation sets the kind but
      // leaves the out operation null.
      if (attributes != null)
      {
        // A missing attribute, or text equal to none of the thirteen GUIDs, leaves type2 at aHp,
        // since == against a null string is false.
        string profileType = attributes.GetTextAttribute(ResourceStrings.aHz());
        // Each of the thirteen GUIDs maps to one kind. The variable stage below maps a different
        // GUID to each of the same kinds. For example, FlangeGuid here and ShaftGuid there both
        // give aHQ, and WeldGuid and NutGuid both give aHW.
        if (profileType == ConnectorEntry.FlangeGuid.ToString())
        {
          type2 = ConnectorKind.aHQ;
          outOperation2 = operation is Fragment3D ? operation : null;
        }
        else if (profileType == ConnectorEntry.SlotGuid.ToString())
        {
          type2 = ConnectorKind.aHr;
          outOperation2 = operation is Fragment3D ? operation : null;
        }
        else if (profileType == ConnectorEntry.BoltGuid.ToString())
        {
          type2 = ConnectorKind.aHq;
          outOperation2 = operation is Fragment3D ? operation : null;
        }
        else if (profileType == ConnectorEntry.SocketGuid.ToString())
        {
          type2 = ConnectorKind.aHR;
          outOperation2 = operation is Fragment3D ? operation : null;
        }
        else if (profileType == ConnectorEntry.PinGuid.ToString())
        {
          type2 = ConnectorKind.aHS;
          outOperation2 = operation is Fragment3D ? operation : null;
        }
        else if (profileType == ConnectorEntry.HingeGuid.ToString())
        {
          type2 = ConnectorKind.aHs;
          outOperation2 = operation is Fragment3D ? operation : null;
        }
        else if (profileType == ConnectorEntry.SpacerGuid.ToString())
        {
          type2 = ConnectorKind.aHT;
          outOperation2 = operation is Fragment3D ? operation : null;
        }
        else if (profileType == ConnectorEntry.BearingGuid.ToString())
        {
          type2 = ConnectorKind.aHt;
          outOperation2 = operation is Fragment3D ? operation : null;
        }
        else if (profileType == ConnectorEntry.CouplingGuid.ToString())
        {
          type2 = ConnectorKind.aHu;
          outOperation2 = operation is Fragment3D ? operation : null;
        }
        else if (profileType == ConnectorEntry.GasketGuid.ToString())
        {
          type2 = ConnectorKind.aHU;
          outOperation2 = operation is Fragment3D ? operation : null;
        }
        else if (profileType == ConnectorEntry.ClampGuid.ToString())
        {
          type2 = ConnectorKind.aHV;
          outOperation2 = operation is Fragment3D ? operation : null;
        }
        else if (profileType == ConnectorEntry.RivetGuid.ToString())
        {
          type2 = ConnectorKind.aHv;
          outOperation2 = operation is Fragment3D ? operation : null;
        }
        else if (profileType == ConnectorEntry.WeldGuid.ToString())
        {
          type2 = ConnectorKind.aHW;
          outOperation2 = operation is Fragment3D ? operation : null;
        }

      }

      // новый вариант, через relations
      // видно в свойствах
      if ((type2 == ConnectorKind.aHp) && (operation is Fragment3D))
      {
        // Reached only for a Fragment3D whose text attribute gave no kind. A null value, or one
        // that isn't text, skips this stage.
        ParameterValue info = AttributeFinder.GetFragmentVariableValue((Fragment3D)(operation is Fragment3D ? operation : null), ResourceStrings.zs(), false, false, true);
        if ((info != null) && info.IsText())
        {
          // This yields the same thirteen kinds as the attribute stage, in the same order, keyed
          // by the other GUID of each pair. For example, PistonGuid gives aHq and RotorGuid gives
          // aHR.
          if (info.GetText() == ConnectorEntry.ShaftGuid.ToString())
          {
            type2 = ConnectorKind.aHQ;
            outOperation2 = operation is Fragment3D ? operation : null;
          }
          else if (info.GetText() == ConnectorEntry.KeyGuid.ToString())
          {
            type2 = ConnectorKind.aHr;
            outOperation2 = operation is Fragment3D ? operation : null;
          }
          else if (info.GetText() == ConnectorEntry.PistonGuid.ToString())
          {
            type2 = ConnectorKind.aHq;
            outOperation2 = operation is Fragment3D ? operation : null;
          }
          else if (info.GetText() == ConnectorEntry.RotorGuid.ToString())
          {
            type2 = ConnectorKind.aHR;
            outOperation2 = operation is Fragment3D ? operation : null;
          }
          else if (info.GetText() == ConnectorEntry.GearGuid.ToString())
          {
            type2 = ConnectorKind.aHS;
            outOperation2 = operation is Fragment3D ? operation : null;
          }
          else if (info.GetText() == ConnectorEntry.CamGuid.ToString())
          {
            type2 = ConnectorKind.aHs;
            outOperation2 = operation is Fragment3D ? operation : null;
          }
          else if (info.GetText() == ConnectorEntry.LinkGuid.ToString())
          {
            type2 = ConnectorKind.aHT;
            outOperation2 = operation is Fragment3D ? operation : null;
          }
          else if (info.GetText() == ConnectorEntry.BeltGuid.ToString())
          {
            type2 = ConnectorKind.aHt;
            outOperation2 = operation is Fragment3D ? operation : null;
          }
          else if (info.GetText() == ConnectorEntry.PulleyGuid.ToString())
          {
            type2 = ConnectorKind.aHu;
            outOperation2 = operation is Fragment3D ? operation : null;
          }
          else if (info.GetText() == ConnectorEntry.ChainGuid.ToString())
          {
            type2 = ConnectorKind.aHU;
            outOperation2 = operation is Fragment3D ? operation : null;
          }
          else if (info.GetText() == ConnectorEntry.SpringGuid.ToString())
          {
            type2 = ConnectorKind.aHV;
            outOperation2 = operation is Fragment3D ? operation : null;
          }
          else if (info.GetText() == ConnectorEntry.DamperGuid.ToString())
          {
            type2 = ConnectorKind.aHv;
            outOperation2 = operation is Fragment3D ? operation : null;
          }
          else if (info.GetText() == ConnectorEntry.NutGuid.ToString())
          {
            type2 = ConnectorKind.aHW;
            outOperation2 = operation is Fragment3D ? operation : null;
          }
        }
      }

      // Fallback for fragments that carry no identifying GUID: the kind is inferred from which
      // named attributes exist. The sets are tried in this order and the first full match wins, so
      // a fragment holding the names of two sets gets the earlier set's kind. Only eight kinds can
      // come from here; aHt, aHu, aHU, aHV and aHv are reachable only through a GUID.
      if ((type2 == ConnectorKind.aHp) && (operation is Fragment3D))
      {
        // The conditional cast cannot yield null here, because the enclosing test has already
        // established that operation is a Fragment3D.
        if (MatchesFirstSet((Fragment3D)(operation is Fragment3D ? operation : null)))
        {
          type2 = ConnectorKind.aHQ;
          outOperation2 = operation is Fragment3D ? operation : null;
        }
        else if (MatchesSecondSet((Fragment3D)(operation is Fragment3D ? operation : null)))
        {
          type2 = ConnectorKind.aHr;
          outOperation2 = operation is Fragment3D ? operation : null;
        }
        else if (MatchesThirdSet((Fragment3D)(operation is Fragment3D ? operation : null)))
        {
          type2 = ConnectorKind.aHq;
          outOperation2 = operation is Fragment3D ? operation : null;
        }
        else if (MatchesFourthSet((Fragment3D)(operation is Fragment3D ? operation : null)))
        {
          type2 = ConnectorKind.aHR;
          outOperation2 = operation is Fragment3D ? operation : null;
        }
        else if (MatchesFifthSet((Fragment3D)(operation is Fragment3D ? operation : null)))
        {
          type2 = ConnectorKind.aHS;
          outOperation2 = operation is Fragment3D ? operation : null;
        }
        else if (MatchesSixthSet((Fragment3D)(operation is Fragment3D ? operation : null)))
        {
          type2 = ConnectorKind.aHs;
          outOperation2 = operation is Fragment3D ? operation : null;
        }
        else if (MatchesSeventhSet((Fragment3D)(operation is Fragment3D ? operation : null)))
        {
          type2 = ConnectorKind.aHT;
          outOperation2 = operation is Fragment3D ? operation : null;
        }
        else if (MatchesEighthSet((Fragment3D)(operation is Fragment3D ? operation : null)))
        {
          type2 = ConnectorKind.aHW;
          outOperation2 = operation is Fragment3D ? operation : null;
        }
      }

      // если в дочерней геометрии нет данных, то ищем в родительских
      if ((type2 == ConnectorKind.aHp) && (operation.TopOperation != null) && (operation.ObjectId != operation.TopOperation.ObjectId))
      {
        // The ObjectId test stops an operation that is its own top operation from recursing
        // without end. The nested call runs its own parent step, so the search climbs TopOperation
        // links until one yields a kind or the chain ends. Its out value replaces outOperation2
        // even when it finds nothing. Example: a child with no data under a Fragment3D top tagged
        // with SocketGuid returns aHR, with the top as the out operation.
        type2 = ResolveConnectorKind(operation.TopOperation, out outOperation2, false);
      }

      // проверяем расширении геометрии на наличие в ней информации о профиле 
      // необходимо т.к. по внутреняя геометрия строится 
      // на основании phantom-внешней геометрии
      // при этом полностью присутствует весь контекст
      if (type2 == ConnectorKind.aHp & recursive)
      {
        List<Fragment3D> nextOperations = new List<Fragment3D>();

        // The collector is driven through IModelBuilder: Reset is called first, then Apply is
        // given the list to fill.
        OperationCollector knownExtensions = new OperationCollector(operation);
        ((IModelBuilder)knownExtensions).Reset();
        ((IModelBuilder)knownExtensions).Apply(nextOperations);

        if (nextOperations.Count > 0)
        {
          foreach (Fragment3D nextOperation in nextOperations)
          {
            // An entry with the same ObjectId as the input is skipped, since every stage above has
            // already checked the input.
            if (operation.ObjectId != nextOperation.ObjectId)
            {

              TFlex.Model.Model3D.Operation outOperationNext = null;

              // recursive is false here, so a collected fragment's own extensions are not scanned
              // and the search stays one level deep; its parent step still runs.
              ConnectorKind typeNext = ResolveConnectorKind(nextOperation, out outOperationNext, false);

              if (typeNext != ConnectorKind.aHp)
              {
                // The first collected fragment in list order that yields a kind decides both the
                // kind and the out operation, and later entries are not examined.
                type2 = typeNext;
                outOperation2 = outOperationNext;

                break;
              }
            }
          }
        }
      }

      // The out parameter is assigned only here and in the null case, so every return path sets
      // it.
      outOperation = outOperation2;
      return type2;
    }

    /// <summary>
    /// Returns true only when the fragment has all eleven names checked here, each looked up
    /// through AttributeChecker.Exists. The first missing name returns false, so the order of
    /// checks affects only how many lookups run. A null fragment gives false.
    /// </summary>
    private static bool MatchesFirstSet(Fragment3D fragment)
    {
      if (fragment == null)
      {
        return false;
      }

      bool aExist = AttributeChecker.Exists(fragment, ResourceStrings.ahA(), true);
      if (aExist == false)
      {
        return false;
      }

      bool bExist = AttributeChecker.Exists(fragment, ResourceStrings.aha(), true);
      if (bExist == false)
      {
        return false;
      }

      bool c0Exist = AttributeChecker.Exists(fragment, ResourceStrings.ahB(), true);
      if (c0Exist == false)
      {
        return false;
      }

      bool c1Exist = AttributeChecker.Exists(fragment, ResourceStrings.ahb(), true);
      if (c1Exist == false)
      {
        return false;
      }

      bool rExist = AttributeChecker.Exists(fragment, ResourceStrings.Xv(), true);
      if (rExist == false)
      {
        return false;
      }

      bool c2Exist = AttributeChecker.Exists(fragment, ResourceStrings.ahC(), true);
      if (c2Exist == false)
      {
        return false;
      }

      bool c3Exist = AttributeChecker.Exists(fragment, ResourceStrings.ahc(), true);
      if (c3Exist == false)
      {
        return false;
      }

      bool cutExist = AttributeChecker.Exists(fragment, ResourceStrings.Hi(), true);
      if (cutExist == false)
      {
        return false;
      }

      bool t0Exist = AttributeChecker.Exists(fragment, ResourceStrings.Id(), true);
      if (t0Exist == false)
      {
        return false;
      }

      bool t1Exist = AttributeChecker.Exists(fragment, ResourceStrings.Zx(), true);
      if (t1Exist == false)
      {
        return false;
      }

      bool zExist = AttributeChecker.Exists(fragment, ResourceStrings.PY(), true);
      if (zExist == false)
      {
        return false;
      }

      return true;

    }

    /// <summary>
    /// Returns true only when all eleven names below exist on the fragment. It is tried after
    /// MatchesFirstSet and a match gives aHr.
    /// </summary>
    private static bool MatchesSecondSet(Fragment3D fragment)
    {
      if (fragment == null)
      {
        return false;
      }

      bool aExist = AttributeChecker.Exists(fragment, ResourceStrings.ahA(), true);
      if (aExist == false)
      {
        return false;
      }

      bool bExist = AttributeChecker.Exists(fragment, ResourceStrings.aha(), true);
      if (bExist == false)
      {
        return false;
      }

      bool c0Exist = AttributeChecker.Exists(fragment, ResourceStrings.ahB(), true);
      if (c0Exist == false)
      {
        return false;
      }

      bool c1Exist = AttributeChecker.Exists(fragment, ResourceStrings.ahb(), true);
      if (c1Exist == false)
      {
        return false;
      }

      bool rExist = AttributeChecker.Exists(fragment, ResourceStrings.Xv(), true);
      if (rExist == false)
      {
        return false;
      }

      bool c2Exist = AttributeChecker.Exists(fragment, ResourceStrings.ahC(), true);
      if (c2Exist == false)
      {
        return false;
      }

      bool c3Exist = AttributeChecker.Exists(fragment, ResourceStrings.ahc(), true);
      if (c3Exist == false)
      {
        return false;
      }

      bool cutExist = AttributeChecker.Exists(fragment, ResourceStrings.Hi(), true);
      if (cutExist == false)
      {
        return false;
      }

      bool t0Exist = AttributeChecker.Exists(fragment, ResourceStrings.Id(), true);
      if (t0Exist == false)
      {
        return false;
      }

      bool t1Exist = AttributeChecker.Exists(fragment, ResourceStrings.Zx(), true);
      if (t1Exist == false)
      {
        return false;
      }

      bool zExist = AttributeChecker.Exists(fragment, ResourceStrings.PY(), true);
      if (zExist == false)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Requires nine names, none of which the first two sets check; ahd is also part of the fourth
    /// set. A match gives aHq.
    /// </summary>
    private static bool MatchesThirdSet(Fragment3D fragment)
    {
      if (fragment == null)
      {
        return false;
      }

      bool a0Exist = AttributeChecker.Exists(fragment, ResourceStrings.ahD(), true);
      if (a0Exist == false)
      {
        return false;
      }

      bool a1Exist = AttributeChecker.Exists(fragment, ResourceStrings.ahd(), true);
      if (a1Exist == false)
      {
        return false;
      }

      bool bExist = AttributeChecker.Exists(fragment, ResourceStrings.ahE(), true);
      if (bExist == false)
      {
        return false;
      }

      bool dExist = AttributeChecker.Exists(fragment, ResourceStrings.ahe(), true);
      if (dExist == false)
      {
        return false;
      }

      bool eExist = AttributeChecker.Exists(fragment, ResourceStrings.ahF(), true);
      if (eExist == false)
      {
        return false;
      }

      bool e0Exist = AttributeChecker.Exists(fragment, ResourceStrings.ahf(), true);
      if (e0Exist == false)
      {
        return false;
      }

      bool whExist = AttributeChecker.Exists(fragment, ResourceStrings.ahG(), true);
      if (whExist == false)
      {
        return false;
      }

      bool cutlExist = AttributeChecker.Exists(fragment, ResourceStrings.ahg(), true);
      if (cutlExist == false)
      {
        return false;
      }

      bool ihExist = AttributeChecker.Exists(fragment, ResourceStrings.ahH(), true);
      if (ihExist == false)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Requires eight names, and a match gives aHR. Five of these names also belong to the first
    /// set, and a fragment matching both sets gets aHQ because the first set is tried earlier.
    /// </summary>
    private static bool MatchesFourthSet(Fragment3D fragment)
    {
      if (fragment == null)
      {
        return false;
      }

      bool bhExist = AttributeChecker.Exists(fragment, ResourceStrings.ahh(), true);
      if (bhExist == false)
      {
        return false;
      }

      bool heExist = AttributeChecker.Exists(fragment, ResourceStrings.ahB(), true);
      if (heExist == false)
      {
        return false;
      }

      bool hsExist = AttributeChecker.Exists(fragment, ResourceStrings.aha(), true);
      if (hsExist == false)
      {
        return false;
      }

      bool wbExist = AttributeChecker.Exists(fragment, ResourceStrings.ahA(), true);
      if (wbExist == false)
      {
        return false;
      }

      bool wsExist = AttributeChecker.Exists(fragment, ResourceStrings.ahC(), true);
      if (wsExist == false)
      {
        return false;
      }

      bool hdExist = AttributeChecker.Exists(fragment, ResourceStrings.Xv(), true);
      if (hdExist == false)
      {
        return false;
      }

      bool hwExist = AttributeChecker.Exists(fragment, ResourceStrings.ahI(), true);
      if (hwExist == false)
      {
        return false;
      }

      bool reExist = AttributeChecker.Exists(fragment, ResourceStrings.ahd(), true);
      if (reExist == false)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Requires eleven names, and a match gives aHS. Every one of them except ahj is also required
    /// by the sixth and seventh sets. A fragment that matches no earlier set and holds the full
    /// sixth set plus ahj is classified here, while one lacking ahj falls through to the sixth set.
    /// </summary>
    private static bool MatchesFifthSet(Fragment3D fragment)
    {
      if (fragment == null)
      {
        return false;
      }

      bool bhExist = AttributeChecker.Exists(fragment, ResourceStrings.ahi(), true);
      if (bhExist == false)
      {
        return false;
      }

      bool heExist = AttributeChecker.Exists(fragment, ResourceStrings.ahJ(), true);
      if (heExist == false)
      {
        return false;
      }

      bool hsExist = AttributeChecker.Exists(fragment, ResourceStrings.yF(), true);
      if (hsExist == false)
      {
        return false;
      }

      bool wbExist = AttributeChecker.Exists(fragment, ResourceStrings.Id(), true);
      if (wbExist == false)
      {
        return false;
      }

      bool wsExist = AttributeChecker.Exists(fragment, ResourceStrings.Mt(), true);
      if (wsExist == false)
      {
        return false;
      }

      bool hdExist = AttributeChecker.Exists(fragment, ResourceStrings.ZY(), true);
      if (hdExist == false)
      {
        return false;
      }

      bool hwExist = AttributeChecker.Exists(fragment, ResourceStrings.Zy(), true);
      if (hwExist == false)
      {
        return false;
      }

      bool reExist = AttributeChecker.Exists(fragment, ResourceStrings.pu(), true);
      if (reExist == false)
      {
        return false;
      }

      bool rhExist = AttributeChecker.Exists(fragment, ResourceStrings.Zx(), true);
      if (rhExist == false)
      {
        return false;
      }

      bool v = AttributeChecker.Exists(fragment, ResourceStrings.zB(), true);
      if (v == false)
      {
        return false;
      }

      bool t = AttributeChecker.Exists(fragment, ResourceStrings.ahj(), true);
      if (t == false)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Requires eighteen names, the largest set, and a match gives aHs. A null fragment or any
    /// missing name returns false.
    /// </summary>
    private static bool MatchesSixthSet(Fragment3D fragment)
    {
      if (fragment == null)
      {
        return false;
      }

      bool bhExist = AttributeChecker.Exists(fragment, ResourceStrings.yF(), true);
      if (bhExist == false)
      {
        return false;
      }

      bool heExist = AttributeChecker.Exists(fragment, ResourceStrings.ahi(), true);
      if (heExist == false)
      {
        return false;
      }

      bool hsExist = AttributeChecker.Exists(fragment, ResourceStrings.Id(), true);
      if (hsExist == false)
      {
        return false;
      }

      bool wbExist = AttributeChecker.Exists(fragment, ResourceStrings.Mt(), true);
      if (wbExist == false)
      {
        return false;
      }

      bool wsExist = AttributeChecker.Exists(fragment, ResourceStrings.pu(), true);
      if (wsExist == false)
      {
        return false;
      }

      bool hdExist = AttributeChecker.Exists(fragment, ResourceStrings.Zx(), true);
      if (hdExist == false)
      {
        return false;
      }

      bool hwExist = AttributeChecker.Exists(fragment, ResourceStrings.zB(), true);
      if (hwExist == false)
      {
        return false;
      }

      bool reExist = AttributeChecker.Exists(fragment, ResourceStrings.ZY(), true);
      if (reExist == false)
      {
        return false;
      }

      bool rhExist = AttributeChecker.Exists(fragment, ResourceStrings.Zy(), true);
      if (rhExist == false)
      {
        return false;
      }

      bool v = AttributeChecker.Exists(fragment, ResourceStrings.Hi(), true);
      if (v == false)
      {
        return false;
      }

      bool r = AttributeChecker.Exists(fragment, ResourceStrings.ahA(), true);
      if (r == false)
      {
        return false;
      }

      bool r1 = AttributeChecker.Exists(fragment, ResourceStrings.ahK(), true);
      if (r1 == false)
      {
        return false;
      }

      bool r0 = AttributeChecker.Exists(fragment, ResourceStrings.aha(), true);
      if (r0 == false)
      {
        return false;
      }

      bool t = AttributeChecker.Exists(fragment, ResourceStrings.ahB(), true);
      if (t == false)
      {
        return false;
      }

      bool e = AttributeChecker.Exists(fragment, ResourceStrings.ahJ(), true);
      if (e == false)
      {
        return false;
      }

      bool e0 = AttributeChecker.Exists(fragment, ResourceStrings.jb(), true);
      if (e0 == false)
      {
        return false;
      }

      bool h = AttributeChecker.Exists(fragment, ResourceStrings.ahk(), true);
      if (h == false)
      {
        return false;
      }

      bool h0 = AttributeChecker.Exists(fragment, ResourceStrings.afI(), true);
      if (h0 == false)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Requires eighteen names, and a match gives aHT. It is consulted only after the sixth set has
    /// failed.
    /// </summary>
    private static bool MatchesSeventhSet(Fragment3D fragment)
    {
      if (fragment == null)
      {
        return false;
      }

      bool bhExist = AttributeChecker.Exists(fragment, ResourceStrings.yF(), true);
      if (bhExist == false)
      {
        return false;
      }

      bool heExist = AttributeChecker.Exists(fragment, ResourceStrings.ahi(), true);
      if (heExist == false)
      {
        return false;
      }

      bool hsExist = AttributeChecker.Exists(fragment, ResourceStrings.Id(), true);
      if (hsExist == false)
      {
        return false;
      }

      bool wbExist = AttributeChecker.Exists(fragment, ResourceStrings.Mt(), true);
      if (wbExist == false)
      {
        return false;
      }

      bool wsExist = AttributeChecker.Exists(fragment, ResourceStrings.pu(), true);
      if (wsExist == false)
      {
        return false;
      }

      bool hdExist = AttributeChecker.Exists(fragment, ResourceStrings.Zx(), true);
      if (hdExist == false)
      {
        return false;
      }

      bool hwExist = AttributeChecker.Exists(fragment, ResourceStrings.zB(), true);
      if (hwExist == false)
      {
        return false;
      }

      bool reExist = AttributeChecker.Exists(fragment, ResourceStrings.ZY(), true);
      if (reExist == false)
      {
        return false;
      }

      bool rhExist = AttributeChecker.Exists(fragment, ResourceStrings.Zy(), true);
      if (rhExist == false)
      {
        return false;
      }

      bool v = AttributeChecker.Exists(fragment, ResourceStrings.Hi(), true);
      if (v == false)
      {
        return false;
      }

      bool r = AttributeChecker.Exists(fragment, ResourceStrings.ahA(), true);
      if (r == false)
      {
        return false;
      }

      bool r1 = AttributeChecker.Exists(fragment, ResourceStrings.ahK(), true);
      if (r1 == false)
      {
        return false;
      }

      bool r0 = AttributeChecker.Exists(fragment, ResourceStrings.aha(), true);
      if (r0 == false)
      {
        return false;
      }

      bool t = AttributeChecker.Exists(fragment, ResourceStrings.ahB(), true);
      if (t == false)
      {
        return false;
      }

      bool e = AttributeChecker.Exists(fragment, ResourceStrings.ahJ(), true);
      if (e == false)
      {
        return false;
      }

      bool e0 = AttributeChecker.Exists(fragment, ResourceStrings.jb(), true);
      if (e0 == false)
      {
        return false;
      }

      bool h = AttributeChecker.Exists(fragment, ResourceStrings.ahk(), true);
      if (h == false)
      {
        return false;
      }

      bool h0 = AttributeChecker.Exists(fragment, ResourceStrings.afI(), true);
      if (h0 == false)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Requires eight names, three of which also occur in the fifth set. A match gives aHW, the
    /// same kind the GUID stages give for WeldGuid and NutGuid.
    /// </summary>
    private static bool MatchesEighthSet(Fragment3D fragment)
    {
      if (fragment == null)
      {
        return false;
      }

      bool ddExist = AttributeChecker.Exists(fragment, ResourceStrings.ahL(), true);
      if (ddExist == false)
      {
        return false;
      }

      bool tExist = AttributeChecker.Exists(fragment, ResourceStrings.ahl(), true);
      if (tExist == false)
      {
        return false;
      }

      bool r = AttributeChecker.Exists(fragment, ResourceStrings.ahM(), true);
      if (r == false)
      {
        return false;
      }

      bool rc = AttributeChecker.Exists(fragment, ResourceStrings.Mt(), true);
      if (rc == false)
      {
        return false;
      }

      bool dt = AttributeChecker.Exists(fragment, ResourceStrings.Id(), true);
      if (dt == false)
      {
        return false;
      }

      bool r0 = AttributeChecker.Exists(fragment, ResourceStrings.Zx(), true);
      if (r0 == false)
      {
        return false;
      }

      bool rs = AttributeChecker.Exists(fragment, ResourceStrings.ahm(), true);
      if (rs == false)
      {
        return false;
      }

      bool dc = AttributeChecker.Exists(fragment, ResourceStrings.ahN(), true);
      if (dc == false)
      {
        return false;
      }

      return true;
    }
  }
}
