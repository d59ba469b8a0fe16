/*
 * Builds thread fragments for a rod connection: it works out the size values, chooses the fragment
 * sources and places one fragment on each matching coordinate system (LCS) in the given thread
 * fragments. AddPlainPanelFragments, AddFlatPanelFragments and AddEdgePanelFragments each turn
 * their model into a diameter key, a rounded extent and an unrounded base length, then pass flags
 * and values to CreateFragmentsFromLcs. That method gets repeat counts from the connection type
 * and LCSs from each thread. It can first mount an intermediate fragment on an LCS, then mounts
 * the main fragment on the intermediate's own LCS, and adds the results to objectGroup. The
 * Measure* pairs share the lookup tables GetSpacingA, GetOffsetA and GetOffsetB, whose results all
 * depend on a two-character diameter key.
 */
using System;
using System.Collections.Generic;
using a;
using App.Strings;
using e;
using g;
using h;
using ParameterDialogs;
using RodConnectionCommands;
using TFlex.Model;
using TFlex.Model.Model3D;
using AlignMode = Kernel.AlignMode;
using FragmentOps = e.FragmentOps;
namespace RodConnections
{public partial class RodConnectionBuilder
{
    #region Метод для генерации тяжей на таурсе
    /// <summary>
    /// Works only for the non-end side. Since isEnd is false whenever the call goes on, curFirst is
    /// false, so only the second branch of CreateFragmentsFromLcs can run, and it is gated by
    /// cp.HasFirst().
    /// </summary>
    private void AddPlainPanelFragments(SectionViewModel cp, List<Fragment3D> thList, bool isEnd, int thNumber)
    {
        // The end side of this model gets no fragments from here.
        if (isEnd) return;
        //Frag1
        ViewSettings az = cp.Height();
        // Formats Width under the culture named by a string-table entry, then trims and replaces
        // one table string with another. The result is the key that GetSpacingA and the GetSpacing
        // tables compare against, so it must come out exactly two characters long or those lookups
        // give 0.
        string mainThreadDiameter = az.Width.ToString(new System.Globalization.CultureInfo(StringTable.GetString306()))
            .Trim().Replace(StringTable.GetString307(),StringTable.GetString308());
        // The extent is rounded before it reaches ApplyFragmentSettings, where it becomes the
        // machireSize property value. The base length on the next line is passed unrounded.
        double frag1machireSizeZ = ((RoundToTolerance(MeasurePlainPanelExtent(cp, isEnd, thList.Count, mainThreadDiameter, az.Title))));
        // Base length: the same sum as the extent, without 2*GetSpacingA and without GetOffsetA.
        // It is passed on as hookOutOfBlock.
        double frag1hookOutOfBlockmainX = ((MeasurePlainPanelBase(cp, isEnd, thList.Count, mainThreadDiameter, az.Title)));

        // Arguments in order: curFirst=isEnd, then curSecond=HasFirst, curCMach=HasSecond,
        // curCLtMach=HasSecond, ltFirst=HasFirst, ltSecond=HasSecond, ltLtMach=HasSecond. IsCurved
        // feeds both isLtCurved and machFirst. HasSecond adds GetOffsetB twice in the Measure
        // pair, once for each intermediate step it enables here.
        CreateFragmentsFromLcs(thList, isEnd       
            , cp.HasFirst(), cp.HasSecond(), cp.HasSecond()       
            , cp.HasFirst(), cp.HasSecond(), cp.HasSecond()                    
            , az.Width, frag1machireSizeZ, az.Title, frag1hookOutOfBlockmainX                  
            , az.Kind, az.Style, az.Fill
            , cp.IsCurved(), cp.IsCurved()                           
            , cp.Category(), 0);
    }   
    #endregion
    /// <summary>
    /// Same flow as AddPlainPanelFragments for a ConnectionViewModel. Because curFirst is isEnd,
    /// which is false here, only the second branch runs, gated by cb.State().
    /// </summary>
    private void AddFlatPanelFragments(ConnectionViewModel cb, List<Fragment3D> thList, bool isEnd, int thNumber)
    {
        // Nothing is created for a null model or for the end side.
        if (cb == null || isEnd) { return; }
        //Frag1
        DisplayModel az = cb.SelectedRecords();
        string mainThreadDiameter = az.Width.ToString(new System.Globalization.CultureInfo(StringTable.GetString306()))
            .Trim().Replace(StringTable.GetString307(), StringTable.GetString308());
        // Aliases() and Keywords() each add GetOffsetB to this length. The same two flags turn on
        // the two intermediate fragment steps below, ltSecond and ltLtMach.
        double frag1machireSizeZ = ((RoundToTolerance(MeasureFlatPanelExtent(cb, isEnd, thList.Count, mainThreadDiameter, az.Status))));
        double frag1hookOutOfBlockmainX = ((MeasureFlatPanelBase(cb, isEnd, thList.Count, mainThreadDiameter, az.Status)));
        // State() drives both curSecond and ltFirst, Aliases() the two first-side intermediate
        // flags and Keywords() the two second-side ones. Synonyms() feeds both isLtCurved and
        // machFirst.
        CreateFragmentsFromLcs(thList, isEnd
            , cb.State(), cb.Aliases(), cb.Keywords()
            , cb.State(), cb.Aliases(), cb.Keywords()
            , az.Width, frag1machireSizeZ, az.Status, frag1hookOutOfBlockmainX
            , az.ResolveKindCode, az.ResolveLevel, az.DefaultLevel
            , cb.Synonyms(), cb.Synonyms()
            , cb.Category(), 0);
    }
    /// <summary>
    /// End-side counterpart: runs only when isEnd is true, so curFirst is true and the first branch
    /// of CreateFragmentsFromLcs runs when SideFlangeActive is set. All three lt flags are false.
    /// </summary>
    private void AddEdgePanelFragments(RodConnectionModel crc, List<Fragment3D> thList, bool isEnd, int thNumber)
    {
        // Skips null models and the non-end side.
        if (crc == null || !isEnd) { return; }
        //Frag1
        string frag1MainThreadDiameter = crc.ClearanceX.ToString(new System.Globalization.CultureInfo(StringTable.GetString306()))
            .Trim().Replace(StringTable.GetString307(), StringTable.GetString308());
        // Uses ClearanceX through the same key formatting as the other callers, and Label2 as the
        // stand. BottomFlangeEnabled and BottomFlangeActive each add one GetOffsetB, matching the
        // intermediate steps they enable below.
        double frag1machireSizeZ = ((RoundToTolerance(MeasureEdgePanelExtent(crc, frag1MainThreadDiameter, crc.Label2))));
        // Unrounded base length, passed on as hookOutOfBlock.
        double frag1hookOutOfBlockmainX = ((MeasureEdgePanelBase(crc, frag1MainThreadDiameter, crc.Label2)));
        // Argument order: curSecond=SideFlangeActive, curCMach=BottomFlangeEnabled,
        // curCLtMach=BottomFlangeActive. The three lt flags are fixed false, so the second branch
        // can never run for this model.
        CreateFragmentsFromLcs(thList, isEnd, crc.SideFlangeActive, crc.BottomFlangeEnabled, crc.BottomFlangeActive
            , false, false, false
            , crc.ClearanceX, frag1machireSizeZ, crc.Label2, frag1hookOutOfBlockmainX
            , crc.PrimaryStyle, crc.SecondaryStyle, crc.TertiaryStyle
            , crc.IsFrozen(), crc.IsFrozen()
            , crc.Category(), 0);
    }
    /// <summary>
    /// Sets how many thread fragments each branch of CreateFragmentsFromLcs visits. rowCount feeds
    /// the first branch's loop and colCount the second's. rowCount is 1 in every case, so the first
    /// branch only reads thList[0].
    /// </summary>
    private void ComputeRepeatCounts(ref int rowCount, ref int colCount, int connLink, AlignMode cpt)
    {
        switch (cpt)
        {
            case AlignMode.ПрямоеСоединение:
            case AlignMode.КосаяТавр:
            case AlignMode.КосаяРамка:
            case AlignMode.КосаяРамкаБезПомещ:
            case AlignMode.ВертТаврИзДвухТягов:
            case AlignMode.ВертТаврИзДвухТяговБезПомещ:
            case AlignMode.ВертТаврИзДвухТяговКосой:
                // These types give every thread its own pass: with 4 threads colCount is 4.
                rowCount = 1; colCount = connLink; break;
            case AlignMode.УголСРазворотом:
            case AlignMode.ПрямоеСоединениеТрехУровн:
            case AlignMode.УголСРазворотомТрехУровн:
            case AlignMode.УгловоеСоединениеЧетыреТяжа:
            case AlignMode.PerpendicularHumidifiers:
                // Only the first thread is used, whatever connLink is.
                rowCount = 1; colCount = 1; break;
            case AlignMode.ВертТаврВплотнуюНаТяжах:
            case AlignMode.ВертТаврИзОдногоТяжаВплотную:
            case AlignMode.ВертТаврИзДвухТяговРотакт:
                // Threads are taken in pairs. connLink 5 gives floor(2.5)=2 and 4 gives 2, while 1
                // stays 1 and 0 stays 0. With colCount 0 the second loop does not run.
                rowCount = 1; colCount = connLink;
                if (connLink > 1)
                {
                    colCount = (int)Math.Floor(connLink / 2.0);
                }
                break;
            default:
                // An unlisted type is logged and handled like the single-thread case.
                rowCount = 1; colCount = 1; Logger.Write(StringTable.GetString93());
                break;
        }
    }
    /// <summary>
    /// Maps the first designation code to the source name of the main fragment. Any value not
    /// listed falls back to the same label as ISO2.
    /// </summary>
    private string GetFirstSizeLabel(ApplicationHost.DesignationCodeA mainThstandard)
    {
        switch (mainThstandard)
        {
            case ApplicationHost.DesignationCodeA.Standard:
                return ApplicationHost.FirstSizeLabel1;
            case ApplicationHost.DesignationCodeA.Unc:
                return ApplicationHost.FirstSizeLabel2;
            case ApplicationHost.DesignationCodeA.ISO:
                return ApplicationHost.FirstSizeLabel3;
            case ApplicationHost.DesignationCodeA.ISO2:
                return ApplicationHost.FirstSizeLabel4;
            case ApplicationHost.DesignationCodeA.Extended:
                return ApplicationHost.FirstSizeLabel5;
            case ApplicationHost.DesignationCodeA.Black:
                return ApplicationHost.FirstSizeLabel6;
            default:
                return ApplicationHost.FirstSizeLabel4;
        }
    }
    /// <summary>
    /// Maps the second code to the intermediate fragment source. Unlisted values share the ISOnot
    /// label.
    /// </summary>
    private string GetSecondSizeLabel(ApplicationHost.DesignationCodeB add)
    {
        switch (add)
        {
            case ApplicationHost.DesignationCodeB.none:
                return ApplicationHost.SecondSizeLabel1;
            case ApplicationHost.DesignationCodeB.Unc:
                return ApplicationHost.SecondSizeLabel2;
            case ApplicationHost.DesignationCodeB.ISO:
                return ApplicationHost.SecondSizeLabel3;
            case ApplicationHost.DesignationCodeB.ISOnot:
                return ApplicationHost.SecondSizeLabel4;
            default:
                return ApplicationHost.SecondSizeLabel4;
        }
    }

    /// <summary>
    /// Maps the third code to the source of the fragment on the second side. If the result is null
    /// or whitespace, those fragments are skipped.
    /// </summary>
    private string GetThirdSizeLabel(ApplicationHost.DesignationCode std)
    {
        switch (std)
        {
            case ApplicationHost.DesignationCode.none:
                return ApplicationHost.ThirdSizeLabel1;
            case ApplicationHost.DesignationCode.ISO:
                return ApplicationHost.ThirdSizeLabel2;
            case ApplicationHost.DesignationCode.Unc:
                return ApplicationHost.ThirdSizeLabel3;
            case ApplicationHost.DesignationCode.ISOnot:
                return ApplicationHost.ThirdSizeLabel4;
            default:
                return ApplicationHost.ThirdSizeLabel4;
        }
    }
    /// <summary>
    /// Places fragments on LCSs that are picked out of each thread fragment by a property name. At
    /// most one branch runs, because the first needs curFirst and the second its negation. In each
    /// branch, side 1 and side 2 first get optional intermediate fragments, then main fragments on
    /// those. The names chosen for side 1 and side 2 swap places when the curved/mach flag is set.
    /// An isHumidifiers value other than 0 or 1 matches none of the four selections, so the lists
    /// stay empty and nothing is made.
    /// </summary>
    private void CreateFragmentsFromLcs(List<Fragment3D> thList, bool curFirst, bool curSecond, bool curCMach, bool curCLtMach, bool ltFirst, bool ltSecond, bool ltLtMach, double mainThreadDiameter, double machireSize, string mainThStand, double hookOutOfBlock, ApplicationHost.DesignationCodeA mainThreadDiam, ApplicationHost.DesignationCodeB addjointType, ApplicationHost.DesignationCode adjstd, bool isLtCurved, bool machFirst, AlignMode connType, int isHumidifiers = 0)
    {
        int rowCount = 0, colCount = 0;
        // Both counts start at 0 and are always overwritten here. thList.Count is the connLink
        // used for the pair rule.
        ComputeRepeatCounts(ref rowCount, ref colCount, thList.Count, connType);
        // The three labels are resolved once and reused as fragment sources in every pass of both
        // branches.
        string mainThStandAdd = GetFirstSizeLabel(mainThreadDiam);
        string addjointTypes = GetSecondSizeLabel(addjointType);
        string mainThStandsAdd = GetThirdSizeLabel(adjstd);
        // Current-side branch. It needs curFirst and curSecond both true, and it visits rowCount
        // threads, which is always 1 thread.
        if (curFirst && curSecond)
        {
            // Any exception in this block, including a thList[0] lookup on an empty list, ends the
            // branch with no log. Fragments made before that stay in the document and in
            // objectGroup.
            try
            {
                for (int row = 0; row < rowCount; row++)
                {
                    List<LCS> frag1CurLCSList = new List<LCS>();

                    // Picks the side-1 LCS set: table entries 309/310 when straight and 311/312
                    // when curved, with the humidifier flag choosing the second of each pair.
                    if (!isLtCurved && isHumidifiers == 0)
                    {
                        frag1CurLCSList = FragmentOps.GetLCSsIfPROPERTY(thList[row], StringTable.GetString309());
                    }
                    if (!isLtCurved && isHumidifiers == 1)
                    {
                        frag1CurLCSList = FragmentOps.GetLCSsIfPROPERTY(thList[row], StringTable.GetString310());
                    }
                    if (isLtCurved && isHumidifiers == 0)
                    {
                        frag1CurLCSList = FragmentOps.GetLCSsIfPROPERTY(thList[row], StringTable.GetString311());
                    }
                    if (isLtCurved && isHumidifiers == 1)
                    {
                        frag1CurLCSList = FragmentOps.GetLCSsIfPROPERTY(thList[row], StringTable.GetString312());
                    }

                    // Collects the LCSs that the main fragments will be fixed to. With curCMach
                    // these are the intermediate fragments' own LCSs; without it, the section LCSs
                    // are used directly.
                    List<LCS> frag1CurLCSAList = new List<LCS>();

                    //использует lcs сеченией и перемещает его
                    if (curCMach)
                    {
                        for (int i = 0; i < frag1CurLCSList.Count; i++)
                        {
                            LCS frag1CurLCS = frag1CurLCSList[i];
                            Fragment3D frag1Cur = null;

                            // A failed construction is logged with the source name and leaves
                            // frag1Cur null. That LCS is then skipped, and the next loop has one
                            // entry fewer.
                            try { frag1Cur = new Fragment3D(addjointTypes, document, false, false);

} catch (Exception ex) { Logger.Write(StringTable.GetString152() + addjointTypes + StringTable.GetString153() + ex.Message); }

                            if (frag1Cur != null)
                            {
                                // Sizes the intermediate fragment from the diameter. No extent or
                                // hook values are written to it.
                                ApplyDimension(frag1Cur, curFirst, thList.Count, mainThreadDiameter);

                                // Fixes by the fragment's LCS named by entry 313 to the target
                                // LCS, regenerates, removes the fragment from the new BOM, and
                                // regenerates again so the BOM flag takes effect.
                                frag1Cur.FixByFragmentLCS(StringTable.GetString313(), frag1CurLCS);
                                frag1Cur.Regenerate(false);
                                frag1Cur.IncludeInNewBom = IncludeInBom.No;
                                frag1Cur.Regenerate(true);

                                objectGroup?.Add(frag1Cur);
                                // The target LCS is hidden once something is mounted on it.
                                frag1CurLCS.VisibleInScene = false;
                                // The intermediate's LCS named by entry 319 becomes the mount for
                                // the main fragment in the next loop.
                                frag1CurLCSAList.Add(GetFragmentLcs(frag1Cur));
                            }
                        }
                    }
                    else
                        frag1CurLCSAList = frag1CurLCSList;

                    // Main fragments: one per collected LCS, each sized by ApplyFragmentSettings
                    // with the diameter, the rounded extent, the stand and the hook length.
                    for (int i = 0; i < frag1CurLCSAList.Count; i++)
                    {
                        // A null entry, such as a missing named LCS on an intermediate, falls back
                        // to the section LCS at the same index.
                        LCS frag1CurLCS = frag1CurLCSAList[i] ?? frag1CurLCSList[i];

                        Fragment3D frag1Cur = null;

                        try { frag1Cur = new Fragment3D(mainThStandAdd, document, false, false);

} catch (Exception ex) { Logger.Write(StringTable.GetString152() + mainThStandAdd + StringTable.GetString153() + ex.Message); }

                        if (frag1Cur != null)
                        {
                            // curFirst is passed where the callee takes its flag, and it is always
                            // true in this branch.
                            ApplyFragmentSettings(frag1Cur, curFirst, thList.Count, mainThreadDiameter,
                                machireSize, mainThStand, hookOutOfBlock);

                            frag1Cur.FixByFragmentLCS(StringTable.GetString313(), frag1CurLCS);
                            frag1Cur.Regenerate(false);
                            frag1Cur.IncludeInNewBom = IncludeInBom.No;
                            frag1Cur.Regenerate(true);

                            objectGroup?.Add(frag1Cur);
                            frag1CurLCS.VisibleInScene = false;
                        }
                    }

                    // Side 2 uses the opposite pair of names from side 1 (311/312 when straight,
                    // 309/310 when curved), so the curved flag swaps the two sides.
                    List<LCS> frag2CurLCSList = new List<LCS>();
                    if (!isLtCurved && isHumidifiers == 0)
                    {
                        frag2CurLCSList = FragmentOps.GetLCSsIfPROPERTY(thList[row], StringTable.GetString311());
                    }
                    if (!isLtCurved && isHumidifiers == 1)
                    {
                        frag2CurLCSList = FragmentOps.GetLCSsIfPROPERTY(thList[row], StringTable.GetString312());
                    }
                    if (isLtCurved && isHumidifiers == 0)
                    {
                        frag2CurLCSList = FragmentOps.GetLCSsIfPROPERTY(thList[row], StringTable.GetString309());
                    }
                    if (isLtCurved && isHumidifiers == 1)
                    {
                        frag2CurLCSList = FragmentOps.GetLCSsIfPROPERTY(thList[row], StringTable.GetString310());
                    }

                    // Same intermediate step as side 1, here controlled by curCLtMach.
                    List<LCS> frag2CurLCSAList = new List<LCS>();
                    //использует lcs сеченией и перемещает его
                    if (curCLtMach)
                    {
                        for (int i = 0; i < frag2CurLCSList.Count; i++)
                        {
                            LCS frag2CurLCS = frag2CurLCSList[i];

                            Fragment3D frag2Cur = null;

                            try
                            { frag2Cur = new Fragment3D(addjointTypes, document, false, false);
                            }
                            catch (Exception ex) { Logger.Write(StringTable.GetString152() + addjointTypes + StringTable.GetString153() + ex.Message); }

                            if (frag2Cur != null)
                            {
                                ApplyDimension(frag2Cur, curFirst, thList.Count, mainThreadDiameter);

                                frag2Cur.FixByFragmentLCS(StringTable.GetString313(), frag2CurLCS);
                                frag2Cur.Regenerate(false);
                                frag2Cur.IncludeInNewBom = IncludeInBom.No;
                                frag2Cur.Regenerate(true);

                                objectGroup?.Add(frag2Cur);
                                frag2CurLCS.VisibleInScene = false;
                                frag2CurLCSAList.Add(GetFragmentLcs(frag2Cur));
                            }
                        }
                    }
                    else
                        frag2CurLCSAList = frag2CurLCSList;

                    // Side-2 fragments come from the third label and are given only the diameter
                    // and stand text, not the extent or the hook.
                    for (int i = 0; i < frag2CurLCSAList.Count; i++)
                    {
                        LCS frag2CurLCS = frag2CurLCSAList[i] ?? frag2CurLCSList[i];

                        Fragment3D frag2Cur = null;
                        // An empty third label means no side-2 fragment. The LCSs found stay
                        // visible, because hiding happens only after a successful creation.
                        if (!string.IsNullOrWhiteSpace(mainThStandsAdd))
                        {
                            try
                            { frag2Cur = new Fragment3D(mainThStandsAdd, document, false, false);

}
                            catch (Exception ex) { Logger.Write(StringTable.GetString152() + mainThStandsAdd + StringTable.GetString153() + ex.Message); }
                        }

                        if (frag2Cur != null)
                        {
                            // Writes only the dimension and stand text. The extent properties are
                            // set only on side-1 main fragments.
                            ApplyDimensionText(frag2Cur, curFirst, thList.Count, mainThreadDiameter, mainThStand);

                            // Side-2 fragments attach by the LCS named by entry 314, not the entry
                            // 313 used elsewhere.
                            frag2Cur.FixByFragmentLCS(StringTable.GetString314(), frag2CurLCS);
                            frag2Cur.Regenerate(false);
                            frag2Cur.IncludeInNewBom = IncludeInBom.No;
                            frag2Cur.Regenerate(true);

                            objectGroup?.Add(frag2Cur);
                            frag2CurLCS.VisibleInScene = false;
                        }
                    }
                }
            }
            catch { }
        }
        // Far-side branch: needs curFirst false and ltFirst true. It visits colCount threads, so
        // with the pair rule only the first half of thList gets fragments.
        if (!curFirst && ltFirst)
        {
            // As in the first branch, any exception quietly ends the whole loop.
            try
            {
                // row never passes connLink-1, because colCount is at most thList.Count.
                for (int row = 0; row < colCount; row++)
                {
                    List<LCS> frag1CurLCSList = new List<LCS>();
                    // Side-1 names here are entries 315/316, switched to 317/318 by machFirst. The
                    // humidifier flag chooses the second of each pair.
                    if (!machFirst && isHumidifiers == 0)
                    {
                        frag1CurLCSList = FragmentOps.GetLCSsIfPROPERTY(thList[row], StringTable.GetString315());
                    }
                    if (!machFirst && isHumidifiers == 1)
                    {
                        frag1CurLCSList = FragmentOps.GetLCSsIfPROPERTY(thList[row], StringTable.GetString316());
                    }

                    if (machFirst && isHumidifiers == 0)
                    {
                        frag1CurLCSList = FragmentOps.GetLCSsIfPROPERTY(thList[row], StringTable.GetString317());
                    }
                    if (machFirst && isHumidifiers == 1)
                    {
                        frag1CurLCSList = FragmentOps.GetLCSsIfPROPERTY(thList[row], StringTable.GetString318());
                    }

                    // ltSecond plays the role of curCMach: it turns on intermediate fragments
                    // under side 1.
                    List<LCS> frag1CurLCSAList = new List<LCS>();

                    //использует lcs сеченией и перемещает его
                    if (ltSecond)
                    {
                        for (int i = 0; i < frag1CurLCSList.Count; i++)
                        {
                            LCS frag1CurLCS = frag1CurLCSList[i];
                            Fragment3D frag1Cur = null;

                            try { frag1Cur = new Fragment3D(addjointTypes, document, false, false); }catch (Exception ex) { Logger.Write(StringTable.GetString152() + addjointTypes + StringTable.GetString153() + ex.Message); }

                            
            
            if (frag1Cur != null)
                            {
                                // curFirst is always false in this branch.
                                ApplyDimension(frag1Cur, curFirst, thList.Count, mainThreadDiameter);

                                frag1Cur.FixByFragmentLCS(StringTable.GetString313(), frag1CurLCS);
                                frag1Cur.Regenerate(false);
                                frag1Cur.IncludeInNewBom = IncludeInBom.No;
                                frag1Cur.Regenerate(true);

                                objectGroup?.Add(frag1Cur);
                                frag1CurLCS.VisibleInScene = false;
                                frag1CurLCSAList.Add(GetFragmentLcs(frag1Cur));
                            }
                        }
                    }
                    else
                        frag1CurLCSAList = frag1CurLCSList;

                    // Main fragments for side 1, mounted on the intermediates' LCSs or directly on
                    // the section LCSs.
                    for (int i = 0; i < frag1CurLCSAList.Count; i++)
                    {
                        // Null mounts fall back to the section LCS with the same index.
                        LCS frag1CurLCS = frag1CurLCSAList[i] ?? frag1CurLCSList[i];
                        Fragment3D frag1Cur = null;


                        try { frag1Cur = new Fragment3D(mainThStandAdd, document, false, false); } catch (Exception ex) { Logger.Write(StringTable.GetString152() + mainThStandAdd + StringTable.GetString153() + ex.Message); }

                        if (frag1Cur != null)
                        {
                            ApplyFragmentSettings(frag1Cur, curFirst, thList.Count, mainThreadDiameter, machireSize, mainThStand, hookOutOfBlock);

                            frag1Cur.FixByFragmentLCS(StringTable.GetString313(), frag1CurLCS);
                            frag1Cur.Regenerate(false);
                            frag1Cur.IncludeInNewBom = IncludeInBom.No;
                            frag1Cur.Regenerate(true);

                            objectGroup?.Add(frag1Cur);
                            frag1CurLCS.VisibleInScene = false;
                        }
                    }

                   
                    // Side 2 takes the opposite names, 317/318 when machFirst is false and 315/316
                    // when it is true.
                    List<LCS> frag2CurLCSList = new List<LCS>();
                    if (!machFirst && isHumidifiers == 0)
                    {
                        frag2CurLCSList = FragmentOps.GetLCSsIfPROPERTY(thList[row], StringTable.GetString317());
                    }
                    if (!machFirst && isHumidifiers == 1)
                    {
                        frag2CurLCSList = FragmentOps.GetLCSsIfPROPERTY(thList[row], StringTable.GetString318());
                    }
                    if (machFirst && isHumidifiers == 0)
                    {
                        frag2CurLCSList = FragmentOps.GetLCSsIfPROPERTY(thList[row], StringTable.GetString315());
                    }
                    if (machFirst && isHumidifiers == 1)
                    {
                        frag2CurLCSList = FragmentOps.GetLCSsIfPROPERTY(thList[row], StringTable.GetString316());
                    }
                    List<LCS> frag2CurLCSAList = new List<LCS>();

                    // ltLtMach turns on the intermediate step for side 2.
                    if (ltLtMach)
                    {
                        for (int i = 0; i < frag2CurLCSList.Count; i++)
                        {
                            LCS frag2CurLCS = frag2CurLCSList[i];

                            Fragment3D frag2Cur = null;

                            try
                            { frag2Cur = new Fragment3D(addjointTypes, document, false, false);

} catch (Exception ex) { Logger.Write(StringTable.GetString152() + addjointTypes + StringTable.GetString153() + ex.Message); }
                          
                            if (frag2Cur != null)
                            {
                                ApplyDimension(frag2Cur, curFirst, thList.Count, mainThreadDiameter);

                                frag2Cur.FixByFragmentLCS(StringTable.GetString313(), frag2CurLCS);
                                frag2Cur.Regenerate(false);
                                frag2Cur.IncludeInNewBom = IncludeInBom.No;
                                frag2Cur.Regenerate(true);

                                objectGroup?.Add(frag2Cur);
                                frag2CurLCS.VisibleInScene = false;
                                frag2CurLCSAList.Add(GetFragmentLcs(frag2Cur));
                            }
                        }
                    }
                    else
                        frag2CurLCSAList = frag2CurLCSList;

                    // Same as the first branch: third label, text only, attached by entry 314.
                    for (int i = 0; i < frag2CurLCSAList.Count; i++)
                    {
                        LCS frag2CurLCS = frag2CurLCSAList[i] ?? frag2CurLCSList[i];
                        Fragment3D frag2Cur = null;
                        // With no third label, side 2 is skipped.
                        if (!string.IsNullOrWhiteSpace(mainThStandsAdd))
                        {
                            try { frag2Cur = new Fragment3D(mainThStandsAdd, document, false, false); } catch (Exception ex) { Logger.Write(StringTable.GetString152() + mainThStandsAdd + StringTable.GetString153() + ex.Message); }
                        }

                        if (frag2Cur != null)
                        {
                            ApplyDimensionText(frag2Cur, curFirst, thList.Count, mainThreadDiameter, mainThStand);

                            frag2Cur.FixByFragmentLCS(StringTable.GetString314(), frag2CurLCS);
                            frag2Cur.Regenerate(false);
                            frag2Cur.IncludeInNewBom = IncludeInBom.No;
                            frag2Cur.Regenerate(true);

                            objectGroup?.Add(frag2Cur);
                            frag2CurLCS.VisibleInScene = false;
                        }
                    }
                }
            }
            catch { }
        }
    }
    /// <summary>
    /// Looks up the fragment's LCS named by entry 319 and uses it as the mount point for the next
    /// fragment. Callers fall back to the section LCS when this is null.
    /// </summary>
    private LCS GetFragmentLcs(Fragment3D frag)
    {
        return ParameterWriter.GetLCSByName(frag, StringTable.GetString319());
    }
    /// <summary>
    /// Full length for a ReportModel. It adds 2*GetSpacingA, the end offset (end side) or the
    /// height (other side), one or two thicknesses, one GetOffsetB per active flag for that side,
    /// and GetOffsetA. Example, not-end side: GetSpacingA 2.00 gives 4; Height 40 and mode flag 1
    /// with thickness 6 give 50; adding the thickness gives 56; CanEditTertiary adds one step; then
    /// GetOffsetA is added.
    /// </summary>
    private double MeasureWidePanelExtent(ReportModel cp, bool isEnd, string diam, string stand)
    {
        double machiresisze = 2 * GetSpacingA(diam);

        SummaryBuilder curproflist = cp.GetGuid();

        double outholestep = GetOffsetB(diam, stand);

        // The end side starts from EndOffset on the object from GetGuid(); the other side starts
        // from the height read through the RodViewModelBase cast.
        double globalsizeExit = isEnd
            ? machiresisze + cp.GetGuid().EndOffset()
            : machiresisze + ((RodViewModelBase)cp).Height();

        // Mode flag 1 puts a second thickness on the non-end side.
        if (!isEnd && cp.GetModeFlag() == 1) { globalsizeExit += curproflist.Thickness(); }

        double outhole111 = globalsizeExit + curproflist.Thickness();

        // Kind value 2 does the same on the end side.
        if (isEnd && cp.GetKindValue() == 2) { outhole111 += curproflist.Thickness(); }
        // Each side has its own two flags, and each flag adds one GetOffsetB.
        if (isEnd && cp.CanActivateTertiary()) { outhole111 += outholestep; }
        if (isEnd && cp.IsTertiaryReady()) { outhole111 += outholestep; }
        if (!isEnd && cp.CanEditTertiary()) { outhole111 += outholestep; }
        if (!isEnd && cp.IsTertiaryEditable()) { outhole111 += outholestep; }

        return outhole111 + GetOffsetA(diam, stand);
    }
    /// <summary>
    /// Same sum as MeasureWidePanelExtent but without 2*GetSpacingA and without GetOffsetA. The two
    /// always differ by exactly those terms.
    /// </summary>
    private double MeasureWidePanelBase(ReportModel cp, bool isEnd, string diam, string stand)
    {
        double machiresisze = 0;

        SummaryBuilder curproflist = cp.GetGuid();

        double outholestep = GetOffsetB(diam, stand);

        double globalsizeExit = isEnd
            ? machiresisze + cp.GetGuid().EndOffset()
            : machiresisze + ((RodViewModelBase)cp).Height();

        if (!isEnd && cp.GetModeFlag() == 1) { globalsizeExit += curproflist.Thickness(); }

        double outhole111 = globalsizeExit + curproflist.Thickness();

        if (isEnd && cp.GetKindValue() == 2) { outhole111 += curproflist.Thickness(); }
        if (isEnd && cp.CanActivateTertiary()) { outhole111 += outholestep; }
        if (isEnd && cp.IsTertiaryReady()) { outhole111 += outholestep; }
        if (!isEnd && cp.CanEditTertiary()) { outhole111 += outholestep; }
        if (!isEnd && cp.IsTertiaryEditable()) { outhole111 += outholestep; }

        return outhole111;
    }
    /// <summary>
    /// Cap length: 2*GetSpacingA plus Depth, then a second Depth when Height or State is set, or
    /// else the view-model height. It then adds one GetOffsetB per set Aliases/Keywords flag, and
    /// GetOffsetA. isEnd does not enter the sum.
    /// </summary>
    private double MeasureCapExtent(SectionCalculator cp, bool isEnd, string diam, string stand)
    {
        double machiresisze = 2*GetSpacingA(diam);

        SettingsSnapshot curproflist = cp.Width;

        double globalsizeExit = (machiresisze + curproflist.Depth);
        // Height and State are boolean properties here. Either one makes the second term the
        // profile depth instead of the height from the cast.
        double outhole111 = cp.Height || cp.State ? globalsizeExit + curproflist.Depth : globalsizeExit + (((RodViewModelBase)cp).Height());

        double outholestep = GetOffsetB(diam, stand);

        if (cp.Aliases) { outhole111 += outholestep; }
        if (cp.Keywords) { outhole111 += outholestep; }

        return outhole111 +GetOffsetA(diam, stand);
    }
    /// <summary>
    /// MeasureCapExtent without the spacing and GetOffsetA terms.
    /// </summary>
    private double MeasureCapBase(SectionCalculator cp, bool isEnd, string diam, string stand)
    {
        double machiresisze = 0;

        SettingsSnapshot curproflist =cp.Width;

        double globalsizeExit = (machiresisze + curproflist.Depth);
        double outhole111 = cp.Height || cp.State ? globalsizeExit + curproflist.Depth : globalsizeExit + (((RodViewModelBase)cp).Height());

        double outholestep = GetOffsetB(diam, stand);

        if (cp.Aliases) { outhole111 += outholestep; }
        if (cp.Keywords) { outhole111 += outholestep; }

        return outhole111 ;
    }
    /// <summary>
    /// Tall-panel length: the non-end side starts from Height and the end side from Width.
    /// Tolerance is added once, plus a second time under mode 1 (non-end) or Synonyms 2 (end).
    /// Flags for each side add GetOffsetB, and GetOffsetA closes the sum.
    /// </summary>
    private double MeasureTallPanelExtent(ProfileParameters cp, bool isEnd, string diam, string stand)
    {
        double machiresisze = 2 * GetSpacingA(diam);

        RodProfileModel curproflist = cp.Parameters;

        // Note the order: !isEnd picks Height, and the end side picks Width.
        double globalsizeExit = !isEnd
            ? machiresisze + cp.Height
            : machiresisze + cp.Width;

        // Example: Height 30, spacing term 4, Keywords 1 and Tolerance 2 give 36 here and 38 after
        // the next line.
        if (!isEnd && cp.Keywords() == 1) { globalsizeExit += curproflist.Tolerance; }

        double outhole111 = globalsizeExit + curproflist.Tolerance;

        double outholestep = GetOffsetB(diam, stand);

        // GetGuid() returns a flag on this type and adds one step like the other flags.
        if (isEnd && cp.Synonyms() == 2) { outhole111 += curproflist.Tolerance; }
        if (isEnd && cp.GetGuid()) { outhole111 += outholestep; }
        if (isEnd && cp.IsTertiaryAvailable) { outhole111 += outholestep; }
        if (!isEnd && cp.IsTertiaryApplicable) { outhole111 += outholestep; }
        if (!isEnd && cp.IsTertiaryPrompt) { outhole111 += outholestep; }

        return outhole111 + GetOffsetA(diam, stand);
    }

    /// <summary>
    /// MeasureTallPanelExtent without 2*GetSpacingA and GetOffsetA.
    /// </summary>
    private double MeasureTallPanelBase(ProfileParameters cp, bool isEnd, string diam, string stand)
    {
        double machiresisze = 0;

        RodProfileModel curproflist = cp.Parameters;

        double globalsizeExit = !isEnd
            ? machiresisze + cp.Height
            : machiresisze + cp.Width;

        if (!isEnd && cp.Keywords() == 1) { globalsizeExit += curproflist.Tolerance; }

        double outhole111 = globalsizeExit + curproflist.Tolerance;

        double outholestep = GetOffsetB(diam, stand);

        if (isEnd && cp.Synonyms() == 2) { outhole111 += curproflist.Tolerance; }
        if (isEnd && cp.GetGuid()) { outhole111 += outholestep; }
        if (isEnd && cp.IsTertiaryAvailable) { outhole111 += outholestep; }
        if (!isEnd && cp.IsTertiaryApplicable) { outhole111 += outholestep; }
        if (!isEnd && cp.IsTertiaryPrompt) { outhole111 += outholestep; }

        return outhole111;

    }
    /// <summary>
    /// Rib length: 2*GetSpacingA plus Elevation plus the view-model height, a second Elevation when
    /// Label is non-zero, one GetOffsetB each for Records and SelectedRecords, then GetOffsetA.
    /// </summary>
    private double MeasureRibExtent(SectionModel cp, bool isEnd, string diam, string stand)
    {
        double machiresisze = 2 * GetSpacingA(diam);

        SettingsData curproflist = cp.GetGuid();

        double globalsizeExit = machiresisze + curproflist.Elevation + (((RodViewModelBase)cp).Height());
        // Any non-zero Label, negative included, doubles the elevation term.
        if (cp.Label != 0) { globalsizeExit += curproflist.Elevation; }

        double outholestep = GetOffsetB(diam, stand);

        if (cp.Records) { globalsizeExit += outholestep; }
        if (cp.SelectedRecords) { globalsizeExit += outholestep; }

        return globalsizeExit + GetOffsetA(diam, stand);
    }
    /// <summary>
    /// MeasureRibExtent without the spacing and GetOffsetA terms.
    /// </summary>
    private double MeasureRibBase(SectionModel cp, bool isEnd, string diam, string stand)
    {
        double machiresisze = 0;

        SettingsData curproflist = cp.GetGuid();

        double globalsizeExit = machiresisze + curproflist.Elevation + (((RodViewModelBase)cp).Height());
        if (cp.Label != 0) { globalsizeExit += curproflist.Elevation; }

        double outholestep = GetOffsetB(diam, stand);

        if (cp.Records) { globalsizeExit += outholestep; }
        if (cp.SelectedRecords) { globalsizeExit += outholestep; }

        return globalsizeExit;

    }

    /// <summary>
    /// Returns 0 for a null model. Otherwise: 2*GetSpacingA plus cap height plus shank length, plus
    /// one GetOffsetB for each of the flange and clamp flags, plus GetOffsetA.
    /// </summary>
    private double MeasureBeamExtent(RodConnectionViewModel cm, bool isEnd, int thNumber, string diamBase, string diam)
    {
        if (cm == null) { return 0; }

        // Example: spacing 1.75 gives 3.5; cap 12 and shank 20 give 35.5 before the flag offsets.
        double machiresisze = 2 * GetSpacingA(diamBase) + cm.GetCapHeightValue + cm.SecondProfileShankLength;
        double outholestep = GetOffsetB(diamBase, diam);

        if (cm.IsFlangeJoint) { machiresisze += outholestep; }
        if (cm.IsClampJoint) { machiresisze += outholestep; }

        return machiresisze + GetOffsetA(diamBase, diam);
    }
    /// <summary>
    /// Same as MeasureBeamExtent without the spacing and GetOffsetA terms; 0 for null.
    /// </summary>
    private double MeasureBeamBase(RodConnectionViewModel cm, bool isEnd, int thNumber, string diamBase, string diam)
    {
        if (cm == null) { return 0; }

        double machiresisze = 0 + cm.GetCapHeightValue + cm.SecondProfileShankLength;
        double outholestep = GetOffsetB(diamBase, diam);

        if (cm.IsFlangeJoint) { machiresisze += outholestep; }
        if (cm.IsClampJoint) { machiresisze += outholestep; }

        return machiresisze;
    }

    /// <summary>
    /// Returns 0 for null. Otherwise: 2*GetSpacingA plus twice Angle() plus Height(), one
    /// GetOffsetB per set Aliases/Keywords flag, then GetOffsetA.
    /// </summary>
    private double MeasureFlatPanelExtent(ConnectionViewModel ci, bool isEnd, int thNumber, string diamBase, string diam)
    {
        if (ci == null) { return 0; }

        // Example: spacing 2.00, Angle() 5 and Height() 8 give 4+10+8=22. The base variant starts
        // from 18.
        double machiresisze = 2 * GetSpacingA(diamBase) + 2 * ci.Angle() + ci.Height();
        double outholestep = GetOffsetB(diamBase, diam);

        if (ci.Aliases()) { machiresisze += outholestep; }
        if (ci.Keywords()) { machiresisze += outholestep; }

        return machiresisze + GetOffsetA(diamBase, diam);
    }
    /// <summary>
    /// Base length for AddFlatPanelFragments, which passes it on unrounded as hookOutOfBlock.
    /// </summary>
    private double MeasureFlatPanelBase(ConnectionViewModel ci, bool isEnd, int thNumber, string diamBase, string diam)
    {
        if (ci == null) { return 0; }

        double machiresisze = 0 + 2 * ci.Angle() + ci.Height();
        double outholestep = GetOffsetB(diamBase, diam);

        if (ci.Aliases()) { machiresisze += outholestep; }
        if (ci.Keywords()) { machiresisze += outholestep; }

        return machiresisze;
    }

    /// <summary>
    /// Uses the ViewSettings from Height() for twice its Depth, added to 2*GetSpacingA. Then it
    /// adds GetOffsetB twice when HasSecond() is true, and GetOffsetA.
    /// </summary>
    private double MeasurePlainPanelExtent(SectionViewModel cq, bool isEnd, int thNumber, string diamBase, string diam)
    {
        ViewSettings cuproflist = cq.Height();
        double machiresisze = 2 * GetSpacingA(diamBase) + 2 * cuproflist.Depth;
        double outholestep = GetOffsetB(diamBase, diam);

        // Both lines test HasSecond(), so a true value adds two steps. That matches the two
        // intermediate steps HasSecond enables in AddPlainPanelFragments.
        if (cq.HasSecond()) { machiresisze += outholestep; }
        if (cq.HasSecond()) { machiresisze += outholestep; }

        return machiresisze + GetOffsetA(diamBase, diam);
    }
    /// <summary>
    /// Base length for AddPlainPanelFragments: twice Depth plus the same steps, with no spacing or
    /// GetOffsetA term.
    /// </summary>
    private double MeasurePlainPanelBase(SectionViewModel cq, bool isEnd, int thNumber, string diamBase, string diam)
    {
        ViewSettings cuproflist = cq.Height();
        double machiresisze = 0 + 2 * cuproflist.Depth;
        double outholestep = GetOffsetB(diamBase, diam);

        if (cq.HasSecond()) { machiresisze += outholestep; }
        if (cq.HasSecond()) { machiresisze += outholestep; }

        return machiresisze;

    }

    /// <summary>
    /// Edge length: 2*GetSpacingA plus twice Synonyms, one GetOffsetB each for BottomFlangeEnabled
    /// and BottomFlangeActive, then GetOffsetA. Example: spacing 3.00 and Synonyms 4 give 14 before
    /// the offsets.
    /// </summary>
    private double MeasureEdgePanelExtent(RodConnectionModel crr, string diamBase, string diam)
    {
        double machiresisze = 2 * GetSpacingA(diamBase) + 2 * crr.Synonyms;
        double outholestep = GetOffsetB(diamBase, diam);

        if (crr.BottomFlangeEnabled) { machiresisze += outholestep; }
        if (crr.BottomFlangeActive) { machiresisze += outholestep; }

        return machiresisze + GetOffsetA(diamBase, diam);
    }
    /// <summary>
    /// Base length for AddEdgePanelFragments without the spacing and GetOffsetA terms.
    /// </summary>
    private double MeasureEdgePanelBase(RodConnectionModel crr, string diamBase, string diam)
    {
        double machiresisze = 2 * crr.Synonyms;
        double outholestep = GetOffsetB(diamBase, diam);

        if (crr.BottomFlangeEnabled) { machiresisze += outholestep; }
        if (crr.BottomFlangeActive) { machiresisze += outholestep; }

        return machiresisze;

    }

    /// <summary>
    /// First writes the dimension text, then sets four LCS properties, all with the type given by
    /// entry 86. The rounded extent goes into both the entry 320 and entry 63 properties, 1 into
    /// entry 321, and the hook length into entry 322. machiresisze here is the diameter, and
    /// machiresisze2 the extent.
    /// </summary>
    private void ApplyFragmentSettings(Fragment3D thread, bool curFirst, int thNumber, double machiresisze, double machiresisze2, string mainThStand, double hookOutOfBlock)
    {
        ApplyDimensionText(thread, curFirst, thNumber, machiresisze, mainThStand);

        // Both properties get the same extent value, so they always stay equal.
        ParameterWriter.SetPropForLCS(thread, StringTable.GetString320(), machiresisze2, StringTable.GetString86());
        ParameterWriter.SetPropForLCS(thread, StringTable.GetString63(), machiresisze2, StringTable.GetString86());
        // A fixed 1, unrelated to the inputs.
        ParameterWriter.SetPropForLCS(thread, StringTable.GetString321(), 1, StringTable.GetString86());
        ParameterWriter.SetPropForLCS(thread, StringTable.GetString322(), hookOutOfBlock, StringTable.GetString86());
    }
    /// <summary>
    /// Returns the spacing value for a two-character key. The second character narrows the search
    /// to at most two table entries, then the whole string is compared. For example, a key equal to
    /// entry 325 gives 2.00 and one equal to entry 326 gives 4.00.
    /// </summary>
    private double GetSpacingA(string mainThreadDiameter)
    {
        // Null, or any length other than 2, goes straight to 0.
        if (mainThreadDiameter != null && mainThreadDiameter.Length == 2)
        {
            // A second character that matches no case, or a full-string mismatch inside a case,
            // falls through to 0.
            switch (mainThreadDiameter[1])
            {
                case '2':
                    if (mainThreadDiameter == StringTable.GetString323()) { return 1.75; }
                    else if (mainThreadDiameter == StringTable.GetString324()) { return 2.50; }
                    break;
                case '6':
                    if (mainThreadDiameter == StringTable.GetString325()) { return 2.00; }
                    else if (mainThreadDiameter == StringTable.GetString326()) { return 4.00; }
                    break;
                case '0':
                    if (mainThreadDiameter == StringTable.GetString327()) { return 2.50; }
                    else if (mainThreadDiameter == StringTable.GetString328()) { return 3.50; }
                    break;
                case '4':
                    if (mainThreadDiameter == StringTable.GetString329()) { return 3.00; }
                    break;
                case '7':
                    if (mainThreadDiameter == StringTable.GetString330()) { return 3.00; }
                    break;
            }
        }

        // Unknown keys add nothing, so the Extent functions then exceed their Base counterparts
        // only by GetOffsetA.
        return 0;
    }
    /// <summary>
    /// Chooses a table by stand. Entries 78 and 79 use GetSpacingD, 80 uses GetSpacingB, 81 uses
    /// GetSpacingC, and any other stand, null included, uses GetSpacingD.
    /// </summary>
    private double GetOffsetA(string heightDiameter, string stand)
    {
        if (stand == StringTable.GetString78() || stand == StringTable.GetString79()) { return GetSpacingD(heightDiameter); }
        if (stand == StringTable.GetString80()) { return GetSpacingB(heightDiameter); }
        if (stand == StringTable.GetString81()) { return GetSpacingC(heightDiameter); }
        return GetSpacingD(heightDiameter);
    }
    /// <summary>
    /// Same keys and key rules as GetSpacingA. Its values are the same as GetSpacingD's for every
    /// key, and unknown keys give 0.
    /// </summary>
    private double GetSpacingB(string heightDiameter)
    {
        if (heightDiameter != null && heightDiameter.Length == 2)
        {
            switch (heightDiameter[1])
            {
                case '2':
                    if (heightDiameter == StringTable.GetString323()) { return 10.8; }
                    else if (heightDiameter == StringTable.GetString324()) { return 19.4; }
                    break;
                case '6':
                    if (heightDiameter == StringTable.GetString325()) { return 14.8; }
                    else if (heightDiameter == StringTable.GetString326()) { return 31.0; }
                    break;
                case '0':
                    if (heightDiameter == StringTable.GetString327()) { return 18.0; }
                    else if (heightDiameter == StringTable.GetString328()) { return 25.6; }
                    break;
                case '4':
                    if (heightDiameter == StringTable.GetString329()) { return 21.5; }
                    break;
                case '7':
                    if (heightDiameter == StringTable.GetString330()) { return 23.8; }
                    break;
            }
        }

        return 0;
    }
    /// <summary>
    /// Same key rules, with whole-number values that are lower for every key than those of
    /// GetSpacingB, for example 10 against 10.8 for entry 323.
    /// </summary>
    private double GetSpacingC(string heightDiameter)
    {
        if (heightDiameter != null && heightDiameter.Length == 2)
        {
            switch (heightDiameter[1])
            {
                case '2':
                    if (heightDiameter == StringTable.GetString323()) { return 10; }
                    else if (heightDiameter == StringTable.GetString324()) { return 18; }
                    break;
                case '6':
                    if (heightDiameter == StringTable.GetString325()) { return 13; }
                    else if (heightDiameter == StringTable.GetString326()) { return 29; }
                    break;
                case '0':
                    if (heightDiameter == StringTable.GetString327()) { return 16; }
                    else if (heightDiameter == StringTable.GetString328()) { return 24; }
                    break;
                case '4':
                    if (heightDiameter == StringTable.GetString329()) { return 20; }
                    break;
                case '7':
                    if (heightDiameter == StringTable.GetString330()) { return 22; }
                    break;
            }
        }

        return 0;
    }
    /// <summary>
    /// Default table for GetOffsetA, also used for entries 78 and 79. Unknown keys give 0.
    /// </summary>
    private double GetSpacingD(string heightDiameter)
    {
        if (heightDiameter != null && heightDiameter.Length == 2)
        {
            switch (heightDiameter[1])
            {
                case '2':
                    if (heightDiameter == StringTable.GetString323()) { return 10.8; }
                    else if (heightDiameter == StringTable.GetString324()) { return 19.4; }
                    break;
                case '6':
                    if (heightDiameter == StringTable.GetString325()) { return 14.8; }
                    else if (heightDiameter == StringTable.GetString326()) { return 31.0; }
                    break;
                case '0':
                    if (heightDiameter == StringTable.GetString327()) { return 18.0; }
                    else if (heightDiameter == StringTable.GetString328()) { return 25.6; }
                    break;
                case '4':
                    if (heightDiameter == StringTable.GetString329()) { return 21.5; }
                    break;
                case '7':
                    if (heightDiameter == StringTable.GetString330()) { return 23.8; }
                    break;
            }
        }

        return 0;
    }
    /// <summary>
    /// Step added per active flag in the Measure functions. Stands 78 and 79 use GetCodeWeight;
    /// stand 80, stand 81 and any other value all use GetSecondaryCodeWeight.
    /// </summary>
    private double GetOffsetB(string mainThreadDiameter, string stand)
    {
        if (stand == StringTable.GetString78() || stand == StringTable.GetString79()) { return GetCodeWeight(mainThreadDiameter); }
        if (stand == StringTable.GetString80()) { return GetSecondaryCodeWeight(mainThreadDiameter); }
        if (stand == StringTable.GetString81()) { return GetSecondaryCodeWeight(mainThreadDiameter); }
        return GetSecondaryCodeWeight(mainThreadDiameter);
    }
}
}
