/*
 * Builds and adjusts the 3D fragments of a rod connection, choosing behaviour by the rod's
 * AlignMode category. BuildFragments loads the fragment file at a path once or twice and fixes
 * each copy to ActiveLcs. It writes attributes, regenerates the copy and records it in the shared
 * Fragments list and objectGroup. For categories that IsFragmentKind accepts, BuildByFeature
 * inserts sub-part fragments, and their BOM mode is set afterwards. ApplyConnection takes a notch
 * description from the rod view model and ApplyNotch writes it onto one side of a fragment, while
 * ComputeOffsets adds start and end offsets from the rod's dimensions to length parameters.
 * ApplyNotch, ApplyConnection and BuildFragments each have an AssociationLink overload and a
 * ConnectionEnd overload, which differ in how the fragment is reached or which attribute writer is
 * called.
 */
using System;
using System.Collections.Generic;
using WELBETOR.RalreRio.Plugins.RodsConnections;
using TFlex.Model;
using TFlex.Model.Model3D;
using a;
using A;
using e;
using g;
using h;
using j;
using J;
using App.Strings;
using ParameterDialogs;
using RodConnectionCommands;
using AlignMode = Kernel.AlignMode;
using AttributeNames = e.AttributeNames;

namespace RodConnections
{
    public partial class RodConnectionBuilder
    {
        /// <summary>
        /// Изменяет длину детали в зависимости от параметров ausklingen
        /// </summary>
        private void ApplyNotch(Ausklinkung notch, AssociationLink link, bool isFirst, bool adjustLength)
        {
            // The fragment is reached through the link's c().a().a() chain, and every parameter
            // write below targets this one fragment.
            global::TFlex.Model.Model3D.Fragment3D fragment3D = link.c().a().a();
            double num;
            // isFirst selects the set of parameter names that receives the values. The first side
            // uses names 129 and 140 to 145 and the length parameter sj; the other side uses 128
            // and 146 to 151 and sK.
            if (isFirst)
            {
                // The type is written before the zero check. A notch of type 0 therefore still
                // records its type on the fragment, while its other notch parameters keep whatever
                // values they already had.
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString129(), notch.AKTyp, StringTable.GetString86());
                if (notch.AKTyp == 0)
                {
                    return;
                }
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString140(), notch.AKa, StringTable.GetString86());
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString141(), notch.AKe1, StringTable.GetString86());
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString142(), notch.AKe2, StringTable.GetString86());
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString143(), notch.AKr, StringTable.GetString86());
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString144(), notch.AKd, StringTable.GetString86());
                // The sixth parameter of this side is set to 0 on every call instead of being
                // taken from the notch.
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString145(), 0, StringTable.GetString86());
                // Without adjustLength the notch geometry is written but the part length is left
                // as it is.
                if (!adjustLength)
                {
                    return;
                }
                // Reads the current sj value and subtracts AKdl, then writes the result back
                // below. For example, sj = 1200 and AKdl = 30 give 1170. A repeated call with
                // adjustLength subtracts AKdl again from the already shortened value.
                num = global::a.ParameterWriter.A(fragment3D, global::e.ParameterNames.sj, false, Array.Empty<string>()) - notch.AKdl;
                global::a.ParameterWriter.A(fragment3D, global::e.ParameterNames.sj, num, StringTable.GetString86());
                return;
            }
            // Second side: the same sequence as above, but with names 128 and 146 to 151, ending
            // on the sK length parameter.
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString128(), notch.AKTyp, StringTable.GetString86());
            if (notch.AKTyp == 0)
            {
                return;
            }
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString146(), notch.AKa, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString147(), notch.AKe1, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString148(), notch.AKe2, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString149(), notch.AKr, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString150(), notch.AKd, StringTable.GetString86());
            // As on the first side, the sixth parameter is reset to 0 whatever the notch holds.
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString151(), 0, StringTable.GetString86());
            if (!adjustLength)
            {
                return;
            }
            // Same shortening applied to sK; for example, sK = 800 with AKdl = 25 becomes 775.
            double num2 = global::a.ParameterWriter.A(fragment3D, global::e.ParameterNames.sK, false, Array.Empty<string>()) - notch.AKdl;
            global::a.ParameterWriter.A(fragment3D, global::e.ParameterNames.sK, num2, StringTable.GetString86());
        }

        /// <summary>
        /// Изменяет длину детали в зависимости от параметров ausklingen
        /// </summary>
        private void ApplyNotch(Ausklinkung notch, ConnectionEnd end, bool isFirst, bool adjustLength)
        {
            // The end must yield a Fragment3D. Anything else, including null, makes the whole
            // method a no-op, so not even the notch type is written.
            global::TFlex.Model.Model3D.Fragment3D fragment3D = end.l() as global::TFlex.Model.Model3D.Fragment3D;
            if (fragment3D == null)
            {
                return;
            }
            double num;
            if (isFirst)
            {
                // From here the body mirrors the AssociationLink overload step for step. A change
                // to parameter names or their order in one overload should be matched in the
                // other, so both paths write the same fragment state.
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString129(), notch.AKTyp, StringTable.GetString86());
                if (notch.AKTyp == 0)
                {
                    return;
                }
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString140(), notch.AKa, StringTable.GetString86());
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString141(), notch.AKe1, StringTable.GetString86());
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString142(), notch.AKe2, StringTable.GetString86());
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString143(), notch.AKr, StringTable.GetString86());
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString144(), notch.AKd, StringTable.GetString86());
                global::a.ParameterWriter.A(fragment3D, StringTable.GetString145(), 0, StringTable.GetString86());
                if (!adjustLength)
                {
                    return;
                }
                // Same shortening of sj by AKdl as in the link overload, only reached when
                // adjustLength is true.
                num = global::a.ParameterWriter.A(fragment3D, global::e.ParameterNames.sj, false, Array.Empty<string>()) - notch.AKdl;
                global::a.ParameterWriter.A(fragment3D, global::e.ParameterNames.sj, num, StringTable.GetString86());
                return;
            }
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString128(), notch.AKTyp, StringTable.GetString86());
            if (notch.AKTyp == 0)
            {
                return;
            }
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString146(), notch.AKa, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString147(), notch.AKe1, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString148(), notch.AKe2, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString149(), notch.AKr, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString150(), notch.AKd, StringTable.GetString86());
            global::a.ParameterWriter.A(fragment3D, StringTable.GetString151(), 0, StringTable.GetString86());
            if (!adjustLength)
            {
                return;
            }
            // Same shortening of sK by AKdl for the second side.
            double num2 = global::a.ParameterWriter.A(fragment3D, global::e.ParameterNames.sK, false, Array.Empty<string>()) - notch.AKdl;
            global::a.ParameterWriter.A(fragment3D, global::e.ParameterNames.sK, num2, StringTable.GetString86());
        }

        /// <summary>
        /// Изменяет длину детали в зависимости от параметров ausklingen
        /// </summary>
        private void ApplyConnection(AssociationLink link, RodViewModelBase rod, bool isFirst)
        {
            // A null link or rod leaves the fragment untouched.
            if (link == null || rod == null)
            {
                return;
            }
            // The rod's category decides which view-model type is expected and where the notch
            // data comes from. A rod whose runtime type does not match its category is skipped
            // without logging.
            switch (rod.Category())
            {
                case AlignMode.D:
                case AlignMode.W:
                    {
                        ReportModel reportModel = rod as ReportModel;
                        if (reportModel == null)
                        {
                            return;
                        }
                        // Only a report model whose Angle() is true gets a notch. Its data comes
                        // from Width().A(), and the length is not shortened on this path.
                        if (reportModel.Angle())
                        {
                            ApplyNotch(reportModel.Width().A(), link, isFirst, adjustLength: false);
                        }
                        break;
                    }
                case AlignMode.A:
                case AlignMode.aa:
                    {
                        SectionModel sectionModel = rod as SectionModel;
                        // As in the end-based overload, a notch is written only for a section
                        // model whose flag is set.
                        if (sectionModel == null || !sectionModel.Height)
                        {
                            break;
                        }
                        // For sections the notch data comes from Angle().A(), again without
                        // shortening the length.
                        ApplyNotch(sectionModel.Angle().A(), link, isFirst, adjustLength: false);
                        break;
                    }
                case AlignMode.L:
                    {
                        NotifyingFlag notifyingFlag = rod as NotifyingFlag;
                        if (notifyingFlag == null)
                        {
                            break;
                        }
                        // L is the only category here whose notch also shortens the length
                        // parameter by AKdl. In ComputeOffsets the L case leaves both offsets at
                        // zero.
                        ApplyNotch(notifyingFlag.Width.A(), link, isFirst, adjustLength: true);
                        break;
                    }
                default:
                    // Categories not named anywhere in this switch are logged with message 127 and
                    // otherwise ignored.
                    global::g.Logger.A(StringTable.GetString127());
                    break;
                // These categories are known but carry no notch, so they end without action or
                // logging. Label order does not matter in C#, so default placed above them does
                // not catch them.
                case AlignMode.U:
                case AlignMode.d:
                case AlignMode.p:
                case AlignMode.an:
                case AlignMode.ai:
                case AlignMode.ab:
                case AlignMode.Q:
                case AlignMode.y:
                case AlignMode.at:
                case AlignMode.R:
                    break;
            }
        }

        /// <summary>
        /// Изменяет длину детали в зависимости от параметров ausklingen
        /// </summary>
        private void ApplyConnection(ConnectionEnd end, RodViewModelBase rod, bool isFirst)
        {
            // Same null guard and dispatch as the AssociationLink overload, ending in the
            // ConnectionEnd form of ApplyNotch, which itself does nothing when the end yields no
            // Fragment3D.
            if (end == null || rod == null)
            {
                return;
            }
            switch (rod.Category())
            {
                case AlignMode.D:
                case AlignMode.W:
                    {
                        ReportModel reportModel = rod as ReportModel;
                        if (reportModel == null)
                        {
                            return;
                        }
                        if (reportModel.Angle())
                        {
                            ApplyNotch(reportModel.Width().A(), end, isFirst, adjustLength: false);
                        }
                        break;
                    }
                case AlignMode.A:
                case AlignMode.aa:
                    {
                        SectionModel sectionModel = rod as SectionModel;
                        if (sectionModel == null)
                        {
                            break;
                        }
                        // The Height flag gates the section notch exactly as in the link overload.
                        if (!sectionModel.Height)
                        {
                            break;
                        }
                        ApplyNotch(sectionModel.Angle().A(), end, isFirst, adjustLength: false);
                        break;
                    }
                case AlignMode.L:
                    {
                        NotifyingFlag notifyingFlag = rod as NotifyingFlag;
                        if (notifyingFlag == null)
                        {
                            break;
                        }
                        // As in the link overload, only L passes adjustLength: true.
                        ApplyNotch(notifyingFlag.Width.A(), end, isFirst, adjustLength: true);
                        break;
                    }
                default:
                    // Unknown categories are logged with message 127; the known ones without a
                    // notch listed below end silently.
                    global::g.Logger.A(StringTable.GetString127());
                    break;
                case AlignMode.U:
                case AlignMode.d:
                case AlignMode.p:
                case AlignMode.an:
                case AlignMode.ai:
                case AlignMode.ab:
                case AlignMode.Q:
                case AlignMode.y:
                case AlignMode.at:
                case AlignMode.R:
                    break;
            }
        }

        // OBSOLETE
        [Obsolete("Use method with IMetallRod instead of Stab")]
        private List<Fragment3D> BuildFragments(AssociationLink startLink, AssociationLink endLink, string fragmentPath, RodViewModelBase rod, double length, bool forward)
        {
            // Fragments is shared instance state. It is created on first use and cleared on every
            // call, so afterwards it holds only the main fragments created by this call. The
            // returned list holds only the sub-part fragments from BuildByFeature, never the main
            // fragments.
            if (Fragments == null)
            {
                Fragments = new List<Fragment3D>();
            }
            Fragments.Clear();
            int num = 1;
            List<Fragment3D> list = new List<Fragment3D>();
            // An empty or null path returns an empty list, but Fragments has already been cleared
            // by then.
            if (string.IsNullOrEmpty(fragmentPath))
            {
                return list;
            }
            // Two copies are built only for category ab with a RodViewModel whose GetGuid() is 0;
            // every other case builds one. IsFragmentKind rejects ab, so both copies are included
            // in the BOM and get no sub-parts.
            if (AlignMode.ab == rod.Category() && rod is RodViewModel rodViewModel && rodViewModel.GetGuid() == 0)
            {
                num = 2;
            }
            // The loop index, 0 or 1, is passed to the attribute writer and to BuildByFeature, so
            // each copy receives its own index.
            for (int i2 = 0; i2 < num; i2++)
            {
                Fragment3D fragment3D = null;
                try
                {
                    // Loading the fragment file can throw. The error is logged with the path and
                    // message and the method returns at once. Copies already added to Fragments
                    // and objectGroup stay there, and the sub-parts collected so far are returned
                    // without passing through the final regeneration loop.
                    fragment3D = new Fragment3D(fragmentPath, document);
                }
                catch (Exception ex)
                {
                    global::g.Logger.A(StringTable.GetString152() + fragmentPath + StringTable.GetString153() + ex.Message);
                    return list;
                }
                if (fragment3D == null)
                {
                    continue;
                }
                // Each copy is fixed to ActiveLcs through the fragment coordinate system named by
                // string 154 before its attributes are written.
                fragment3D.FixByFragmentLCS(StringTable.GetString154(), ActiveLcs);
                WriteRodAttributes(fragment3D, startLink, rod, i2);
                // The fragment is regenerated on both sides of ParameterWriter.Regenerate. All of
                // this happens before it joins objectGroup or gets sub-parts.
                fragment3D.Regenerate(false);
                global::a.ParameterWriter.Regenerate(fragment3D, false, true);
                fragment3D.Regenerate(false);
                if (objectGroup != null)
                {
                    objectGroup.Add(fragment3D);
                }
                Fragments.Add(fragment3D);
                // For fragment kinds, sub-parts are inserted and the main fragment is excluded
                // from the BOM. Other kinds keep the main fragment included and get no sub-parts.
                if (IsFragmentKind(rod.Category()))
                {
                    List<Fragment3D> list2 = BuildByFeature(fragment3D, objectGroup, rod, i2);
                    if (list2 != null)
                    {
                        list.AddRange(list2);
                    }
                    fragment3D.IncludeInNewBom = IncludeInBom.Exclude;
                }
                else
                {
                    fragment3D.IncludeInNewBom = IncludeInBom.Include;
                }
                // Regenerate(true) runs on each copy only after its BOM mode and sub-parts are
                // set.
                fragment3D.Regenerate(true);
            }
            // Sub-parts are finished only after every copy exists. Each non-null one is
            // regenerated, marked AllowsToManageManually in the BOM, passed through
            // ParameterWriter.Regenerate and regenerated again with true.
            foreach (Fragment3D item in list)
            {
                if (item != null)
                {
                    item.Regenerate(false);
                    item.IncludeInNewBom = IncludeInBom.AllowsToManageManually;
                    global::a.ParameterWriter.Regenerate(item, false, true);
                    item.Regenerate(true);
                }
            }
            return list;
        }

        /// <summary>
        /// ConnectionEnd counterpart of the obsolete overload above. The only difference is that
        /// attributes are written with WriteKindAttributes from startEnd, which also receives the
        /// rod category.
        /// </summary>
        private List<Fragment3D> BuildFragments(ConnectionEnd startEnd, ConnectionEnd endEnd, string fragmentPath, RodViewModelBase rod, double length, bool forward)
        {
            if (Fragments == null)
            {
                Fragments = new List<Fragment3D>();
            }
            Fragments.Clear();
            int num = 1;
            List<Fragment3D> list = new List<Fragment3D>();
            if (string.IsNullOrEmpty(fragmentPath))
            {
                return list;
            }
            // Same count rule as the link overload: two copies only for ab with a RodViewModel
            // whose GetGuid() is 0.
            if (AlignMode.ab == rod.Category() && rod is RodViewModel rodViewModel && rodViewModel.GetGuid() == 0)
            {
                num = 2;
            }
            for (int i2 = 0; i2 < num; i2++)
            {
                Fragment3D fragment3D = null;
                try
                {
                    // A load failure is logged and returns at once, leaving earlier copies in
                    // Fragments and objectGroup as in the link overload.
                    fragment3D = new Fragment3D(fragmentPath, document);
                }
                catch (Exception ex)
                {
                    global::g.Logger.A(StringTable.GetString152() + fragmentPath + StringTable.GetString153() + ex.Message);
                    return list;
                }
                if (fragment3D == null)
                {
                    continue;
                }
                fragment3D.FixByFragmentLCS(StringTable.GetString154(), ActiveLcs);
                // Attributes come from startEnd, the category and the loop index, so the second
                // copy of an ab rod is written with index 1.
                WriteKindAttributes(fragment3D, startEnd, rod.Category(), rod, i2);
                fragment3D.Regenerate(false);
                global::a.ParameterWriter.Regenerate(fragment3D, false, true);
                fragment3D.Regenerate(false);
                if (objectGroup != null)
                {
                    objectGroup.Add(fragment3D);
                }
                Fragments.Add(fragment3D);
                // Same BOM rule: fragment kinds exclude the main fragment and gain sub-parts,
                // other kinds include it.
                if (IsFragmentKind(rod.Category()))
                {
                    List<Fragment3D> list2 = BuildByFeature(fragment3D, objectGroup, rod, i2);
                    if (list2 != null)
                    {
                        list.AddRange(list2);
                    }
                    fragment3D.IncludeInNewBom = IncludeInBom.Exclude;
                }
                else
                {
                    fragment3D.IncludeInNewBom = IncludeInBom.Include;
                }
                fragment3D.Regenerate(true);
            }
            // Sub-parts get the same final treatment as in the link overload: regenerate,
            // AllowsToManageManually, ParameterWriter.Regenerate, Regenerate(true).
            foreach (Fragment3D item in list)
            {
                if (item != null)
                {
                    item.Regenerate(false);
                    item.IncludeInNewBom = IncludeInBom.AllowsToManageManually;
                    global::a.ParameterWriter.Regenerate(item, false, true);
                    item.Regenerate(true);
                }
            }
            return list;
        }

        /// <summary>
        /// Routes to a builder by category. Its cases are exactly those for which IsFragmentKind
        /// returns true, so from BuildFragments a null result arises only when a builder rejects
        /// the rod's runtime type. L, ab and unknown categories return null.
        /// </summary>
        private List<Fragment3D> BuildByFeature(Fragment3D fragment, Model3DObjectGroup group, RodViewModelBase rod, int index)
        {
            switch (rod.Category())
            {
                case AlignMode.U:
                case AlignMode.d:
                case AlignMode.p:
                    return BuildFlatFragments(fragment, group, rod, index);
                case AlignMode.D:
                case AlignMode.W:
                    return BuildStripFragments(fragment, group, rod, index);
                case AlignMode.A:
                case AlignMode.aa:
                    return BuildSheetFragments(fragment, group, rod, index);
                case AlignMode.an:
                case AlignMode.ai:
                    return BuildEdgeFragments(fragment, group, rod, index);
                case AlignMode.Q:
                    return BuildHoleFragments(fragment, group, rod, index);
                case AlignMode.y:
                    return BuildPipeFragments(fragment, group, rod, index);
                case AlignMode.at:
                    return BuildRodFragments(fragment, group, rod, index);
                case AlignMode.R:
                    // R is the only route that does not pass the copy index on.
                    return BuildDefaultFragments(fragment, group, rod);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Inserts one part from ApplicationHost.amn under binding name 155, without checking the
        /// rod's type and without tagging the results. The list passed as the fourth argument
        /// starts empty and is returned, so the result is whatever InsertParts adds to it.
        /// </summary>
        private List<Fragment3D> BuildDefaultFragments(Fragment3D fragment, Model3DObjectGroup group, RodViewModelBase rod)
        {
            string st = ApplicationHost.amn;
            List<ParameterBinding> list = new List<ParameterBinding>();
            List<Fragment3D> list2 = new List<Fragment3D>();
            list.Add(new ParameterBinding(StringTable.GetString155(), st, StringTable.GetString154()));
            // Every builder in this file passes the same flag values to InsertParts. Only the
            // binding list, the source path and any later tagging differ between them.
            global::a.ParameterWriter.InsertParts(fragment, list, useStoredAttributes: true, list2, group, StringTable.GetString86(), isSvarniy: false, meldNachAlsVST: true, use_old_attributes_from_catalog: false, createFullPathInfo: true, null, removeAttribWithWiederholung: true);
            return list2;
        }

        private List<Fragment3D> BuildFlatFragments(Fragment3D fragment, Model3DObjectGroup group, RodViewModelBase rod, int index)
        {
            // Requires a SectionCalculator; otherwise the method returns null, which
            // BuildFragments treats as no sub-parts.
            if (!(rod is SectionCalculator))
            {
                return null;
            }
            string st = ApplicationHost.amc;
            List<ParameterBinding> list = new List<ParameterBinding>();
            List<Fragment3D> list2 = new List<Fragment3D>();
            list.Add(new ParameterBinding(StringTable.GetString155(), st, StringTable.GetString154()));
            global::a.ParameterWriter.InsertParts(fragment, list, useStoredAttributes: true, list2, group, StringTable.GetString86(), isSvarniy: false, meldNachAlsVST: true, use_old_attributes_from_catalog: false, createFullPathInfo: true, null, removeAttribWithWiederholung: true);
            foreach (Fragment3D item in list2)
            {
                // Each inserted part gets text attribute BHC set to BHd.ToString(), and the
                // null-conditional skips parts without attributes. The sheet, strip and edge
                // builders set the same attribute to BHE, BHc and BHD.
                item.GetAttributes()?.SetTextAttribute(AttributeNames.BHC, AttributeNames.BHd.ToString());
            }
            return list2;
        }

        private List<Fragment3D> BuildSheetFragments(Fragment3D fragment, Model3DObjectGroup group, RodViewModelBase rod, int index)
        {
            // Like the flat builder, but it requires a SectionModel and inserts from
            // ApplicationHost.amD.
            if (!(rod is SectionModel))
            {
                return null;
            }
            string st = ApplicationHost.amD;
            List<ParameterBinding> list = new List<ParameterBinding>();
            List<Fragment3D> list2 = new List<Fragment3D>();
            list.Add(new ParameterBinding(StringTable.GetString155(), st, StringTable.GetString154()));
            global::a.ParameterWriter.InsertParts(fragment, list, useStoredAttributes: true, list2, group, StringTable.GetString86(), isSvarniy: false, meldNachAlsVST: true, use_old_attributes_from_catalog: false, createFullPathInfo: true, null, removeAttribWithWiederholung: true);
            foreach (Fragment3D item in list2)
            {
                item.GetAttributes()?.SetTextAttribute(AttributeNames.BHC, AttributeNames.BHE.ToString());
            }
            return list2;
        }

        private List<Fragment3D> BuildPipeFragments(Fragment3D fragment, Model3DObjectGroup group, RodViewModelBase rod, int index)
        {
            // Requires a SectionViewModel, inserts from ApplicationHost.amE and leaves the parts
            // untagged.
            if (!(rod is SectionViewModel))
            {
                return null;
            }
            string st = ApplicationHost.amE;
            List<ParameterBinding> list = new List<ParameterBinding>();
            List<Fragment3D> list2 = new List<Fragment3D>();
            list.Add(new ParameterBinding(StringTable.GetString155(), st, StringTable.GetString154()));
            global::a.ParameterWriter.InsertParts(fragment, list, useStoredAttributes: true, list2, group, StringTable.GetString86(), isSvarniy: false, meldNachAlsVST: true, use_old_attributes_from_catalog: false, createFullPathInfo: true, null, removeAttribWithWiederholung: true);
            return list2;
        }

        private List<Fragment3D> BuildRodFragments(Fragment3D fragment, Model3DObjectGroup group, RodViewModelBase rod, int index)
        {
            // Requires a ConnectionViewModel. This is the only builder that uses binding name 156;
            // it inserts from ApplicationHost.amd and leaves the parts untagged.
            if (!(rod is ConnectionViewModel))
            {
                return null;
            }
            string st = ApplicationHost.amd;
            List<ParameterBinding> list = new List<ParameterBinding>();
            List<Fragment3D> list2 = new List<Fragment3D>();
            list.Add(new ParameterBinding(StringTable.GetString156(), st, StringTable.GetString154()));
            global::a.ParameterWriter.InsertParts(fragment, list, useStoredAttributes: true, list2, group, StringTable.GetString86(), isSvarniy: false, meldNachAlsVST: true, use_old_attributes_from_catalog: false, createFullPathInfo: true, null, removeAttribWithWiederholung: true);
            return list2;
        }

        private List<Fragment3D> BuildStripFragments(Fragment3D fragment, Model3DObjectGroup group, RodViewModelBase rod, int index)
        {
            // Requires a ReportModel. Every binding inserts ApplicationHost.amb; only the binding
            // names vary, chosen by GetKindValue() and GetModeFlag().
            ReportModel reportModel = rod as ReportModel;
            if (reportModel == null)
            {
                return null;
            }
            List<ParameterBinding> list = new List<ParameterBinding>();
            List<Fragment3D> list2 = new List<Fragment3D>();
            // Kind 0 uses names 157 and 158, kind 1 uses 160 and 161, and kind 2 uses both groups.
            // Mode 0 adds the first name of each active group and mode 1 adds both. For example,
            // kind 2 with mode 1 adds 157, 158, 160 and 161, four bindings, while kind 1 with mode
            // 0 adds only 160.
            if (reportModel.GetKindValue() == 0 || reportModel.GetKindValue() == 2)
            {
                if (reportModel.GetModeFlag() == 0)
                {
                    list.Add(new ParameterBinding(StringTable.GetString157(), ApplicationHost.amb, StringTable.GetString154()));
                }
                else if (reportModel.GetModeFlag() == 1)
                {
                    list.Add(new ParameterBinding(StringTable.GetString157(), ApplicationHost.amb, StringTable.GetString154()));
                    list.Add(new ParameterBinding(StringTable.GetString158(), ApplicationHost.amb, StringTable.GetString154()));
                }
                else
                {
                    // A mode other than 0 or 1 logs message 159 and adds nothing for this group.
                    // Under kind 2 the second group logs it again, so the message appears twice.
                    global::g.Logger.A(StringTable.GetString159());
                }
            }
            if (reportModel.GetKindValue() == 1 || reportModel.GetKindValue() == 2)
            {
                if (reportModel.GetModeFlag() == 0)
                {
                    list.Add(new ParameterBinding(StringTable.GetString160(), ApplicationHost.amb, StringTable.GetString154()));
                }
                else if (reportModel.GetModeFlag() == 1)
                {
                    list.Add(new ParameterBinding(StringTable.GetString160(), ApplicationHost.amb, StringTable.GetString154()));
                    list.Add(new ParameterBinding(StringTable.GetString161(), ApplicationHost.amb, StringTable.GetString154()));
                }
                else
                {
                    global::g.Logger.A(StringTable.GetString159());
                }
            }
            // An unknown kind logs message 159 once and leaves the binding list empty. InsertParts
            // is still called with no bindings, and whatever it adds is tagged and returned.
            if (reportModel.GetKindValue() != 0 && reportModel.GetKindValue() != 1 && reportModel.GetKindValue() != 2)
            {
                global::g.Logger.A(StringTable.GetString159());
            }
            global::a.ParameterWriter.InsertParts(fragment, list, useStoredAttributes: true, list2, group, StringTable.GetString86(), isSvarniy: false, meldNachAlsVST: true, use_old_attributes_from_catalog: false, createFullPathInfo: true, null, removeAttribWithWiederholung: true);
            foreach (Fragment3D item in list2)
            {
                // Strip parts are tagged with BHc in the BHC attribute; parts without attributes
                // are skipped.
                item.GetAttributes()?.SetTextAttribute(AttributeNames.BHC, AttributeNames.BHc.ToString());
            }
            return list2;
        }

        private List<Fragment3D> BuildEdgeFragments(Fragment3D fragment, Model3DObjectGroup group, RodViewModelBase rod, int index)
        {
            // Same scheme as the strip builder, using ProfileParameters, Synonyms() as the kind,
            // Keywords() as the mode and ApplicationHost.amC as the source.
            ProfileParameters profileParameters = rod as ProfileParameters;
            if (profileParameters == null)
            {
                return null;
            }
            List<ParameterBinding> list = new List<ParameterBinding>();
            List<Fragment3D> list2 = new List<Fragment3D>();
            // Example: Synonyms() 0 with Keywords() 1 adds names 157 and 158. Synonyms() 2 with
            // Keywords() 0 adds 157 and 160.
            if (profileParameters.Synonyms() == 0 || profileParameters.Synonyms() == 2)
            {
                if (profileParameters.Keywords() == 0)
                {
                    list.Add(new ParameterBinding(StringTable.GetString157(), ApplicationHost.amC, StringTable.GetString154()));
                }
                else if (profileParameters.Keywords() == 1)
                {
                    list.Add(new ParameterBinding(StringTable.GetString157(), ApplicationHost.amC, StringTable.GetString154()));
                    list.Add(new ParameterBinding(StringTable.GetString158(), ApplicationHost.amC, StringTable.GetString154()));
                }
                else
                {
                    global::g.Logger.A(StringTable.GetString159());
                }
            }
            if (profileParameters.Synonyms() == 1 || profileParameters.Synonyms() == 2)
            {
                if (profileParameters.Keywords() == 0)
                {
                    list.Add(new ParameterBinding(StringTable.GetString160(), ApplicationHost.amC, StringTable.GetString154()));
                }
                else if (profileParameters.Keywords() == 1)
                {
                    list.Add(new ParameterBinding(StringTable.GetString160(), ApplicationHost.amC, StringTable.GetString154()));
                    list.Add(new ParameterBinding(StringTable.GetString161(), ApplicationHost.amC, StringTable.GetString154()));
                }
                else
                {
                    global::g.Logger.A(StringTable.GetString159());
                }
            }
            // A Synonyms() value outside 0 to 2 logs once and leaves the list empty, as in the
            // strip builder.
            if (profileParameters.Synonyms() != 0 && profileParameters.Synonyms() != 1 && profileParameters.Synonyms() != 2)
            {
                global::g.Logger.A(StringTable.GetString159());
            }
            global::a.ParameterWriter.InsertParts(fragment, list, useStoredAttributes: true, list2, group, StringTable.GetString86(), isSvarniy: false, meldNachAlsVST: true, use_old_attributes_from_catalog: false, createFullPathInfo: true, null, removeAttribWithWiederholung: true);
            foreach (Fragment3D item in list2)
            {
                // Edge parts are tagged with BHD in the BHC attribute.
                item.GetAttributes()?.SetTextAttribute(AttributeNames.BHC, AttributeNames.BHD.ToString());
            }
            return list2;
        }

        private List<Fragment3D> BuildHoleFragments(Fragment3D fragment, Model3DObjectGroup group, RodViewModelBase rod, int index)
        {
            // Requires a RodConnectionViewModel. Its bindings come from independent flags, so
            // several can apply at once.
            RodConnectionViewModel connectionViewModel = rod as RodConnectionViewModel;
            if (connectionViewModel == null)
            {
                return null;
            }
            List<ParameterBinding> list = new List<ParameterBinding>();
            List<Fragment3D> list2 = new List<Fragment3D>();
            // JointType 0 adds name 162 from ApplicationHost.amI. Each of the three rod-active
            // flags adds one binding from ApplicationHost.ami when it equals 1, under names 163,
            // 164 and 165.
            if (connectionViewModel.JointType == 0)
            {
                list.Add(new ParameterBinding(StringTable.GetString162(), ApplicationHost.amI, StringTable.GetString154()));
            }
            if (connectionViewModel.FirstRodActive == 1)
            {
                list.Add(new ParameterBinding(StringTable.GetString163(), ApplicationHost.ami, StringTable.GetString154()));
            }
            if (connectionViewModel.SecondRodActive == 1)
            {
                list.Add(new ParameterBinding(StringTable.GetString164(), ApplicationHost.ami, StringTable.GetString154()));
            }
            if (connectionViewModel.ThirdRodActive == 1)
            {
                list.Add(new ParameterBinding(StringTable.GetString165(), ApplicationHost.ami, StringTable.GetString154()));
            }
            // HasPlainConnection 1 adds name 166 from amJ, 0 adds two bindings under 166 from amj
            // and amK, and any other value adds none. Example: JointType 0, FirstRodActive 1,
            // SecondRodActive 0, ThirdRodActive 1 and HasPlainConnection 0 give five bindings.
            if (connectionViewModel.HasPlainConnection == 1)
            {
                list.Add(new ParameterBinding(StringTable.GetString166(), ApplicationHost.amJ, StringTable.GetString154()));
            }
            else if (connectionViewModel.HasPlainConnection == 0)
            {
                list.Add(new ParameterBinding(StringTable.GetString166(), ApplicationHost.amj, StringTable.GetString154()));
                list.Add(new ParameterBinding(StringTable.GetString166(), ApplicationHost.amK, StringTable.GetString154()));
            }
            global::a.ParameterWriter.InsertParts(fragment, list, useStoredAttributes: true, list2, group, StringTable.GetString86(), isSvarniy: false, meldNachAlsVST: true, use_old_attributes_from_catalog: false, createFullPathInfo: true, null, removeAttribWithWiederholung: true);
            // Hole parts are returned untagged.
            return list2;
        }

        /// <summary>
        /// Проверяет допускает ли данный вариант установку установку скрепки или допускает только самостоятельное добавлние
        /// </summary>
        /// <param name="typ">тип продолжения</param>
        private bool IsFragmentKind(AlignMode typ)
        {
            // The true set matches BuildByFeature's cases one for one. A category listed here
            // without a BuildByFeature case would have its main fragment excluded from the BOM
            // with no sub-parts added. L and ab fall to false.
            switch (typ)
            {
                case AlignMode.D:
                case AlignMode.W:
                case AlignMode.U:
                case AlignMode.d:
                case AlignMode.p:
                case AlignMode.A:
                case AlignMode.aa:
                case AlignMode.an:
                case AlignMode.ai:
                case AlignMode.Q:
                case AlignMode.y:
                case AlignMode.at:
                case AlignMode.R:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Derives a start and an end offset from the rod's category-specific dimensions. It then
        /// adds them to length parameters of the fragments behind startLink and endLink. Both
        /// offsets start at 0, so a category that sets neither changes nothing.
        /// </summary>
        [Obsolete("Use method with IMetallRod instead of Stab")]
        private void ComputeOffsets(AssociationLink startLink, AssociationLink endLink, RodViewModelBase rod, double length, bool forward)
        {
            double startOffset = 0.0;
            double endOffset = 0.0;
            switch (rod.Category())
            {
                case AlignMode.U:
                case AlignMode.d:
                case AlignMode.p:
                    {
                        SectionCalculator calculator = rod as SectionCalculator;
                        if (calculator == null)
                        {
                            break;
                        }
                        // The divisor is the cosine of g.Logger.A applied to the rod's Angle().
                        // When |Angle()| is within 1e-5 of 90 or 270 it stays 1.0, and the depth
                        // is used unscaled.
                        double cosine = 1.0;
                        if (Math.Abs(Math.Abs(((RodViewModelBase)calculator).Angle()) - 90.0) > 1E-05 && Math.Abs(Math.Abs(((RodViewModelBase)calculator).Angle()) - 270.0) > 1E-05)
                        {
                            cosine = Math.Cos(global::g.Logger.A(((RodViewModelBase)calculator).Angle()));
                        }
                        SettingsSnapshot snapshot = calculator.Width;
                        // When Height is false only a start offset is set: minus the depth divided
                        // by the cosine, doubled for category p. For example, Depth 10, cosine 1
                        // and category p give -20.
                        if (!calculator.Height)
                        {
                            int factor = 1;
                            if (rod.Category() == AlignMode.p)
                            {
                                factor = 2;
                            }
                            startOffset = -factor * (snapshot.Depth / cosine);
                            break;
                        }
                        // sign follows forward, so a backward build takes the length as negative.
                        int sign = 1;
                        if (!forward)
                        {
                            sign = -1;
                        }
                        // With the Angle flag set, the length is split between both ends: length
                        // 1000, forward, Depth 10 and cosine 1 give 490 at each end. Without it
                        // the start takes everything, 1000 - 2·10 = 980, and the end offset stays
                        // 0.
                        if (calculator.Angle)
                        {
                            startOffset = sign * length / 2.0 - snapshot.Depth / cosine;
                            endOffset = startOffset;
                        }
                        else
                        {
                            startOffset = sign * length - 2.0 * (snapshot.Depth / cosine);
                        }
                        break;
                    }
                case AlignMode.D:
                case AlignMode.W:
                    {
                        ReportModel reportModel = rod as ReportModel;
                        if (reportModel == null)
                        {
                            break;
                        }
                        // Strip rods shift only the start, by minus AKdl of the notch from
                        // Width().A().
                        startOffset = -reportModel.Width().A().AKdl;
                        break;
                    }
                case AlignMode.A:
                case AlignMode.aa:
                    {
                        SectionModel sectionModel = rod as SectionModel;
                        if (sectionModel == null)
                        {
                            break;
                        }
                        double cosine = 1.0;
                        if (Math.Abs(Math.Abs(((RodViewModelBase)sectionModel).Angle()) - 90.0) > 1E-05 && Math.Abs(Math.Abs(((RodViewModelBase)sectionModel).Angle()) - 270.0) > 1E-05)
                        {
                            cosine = Math.Cos(global::g.Logger.A(((RodViewModelBase)sectionModel).Angle()));
                        }
                        // Sections shift the start by minus CdY over the same guarded cosine; for
                        // example, CdY 12 at cosine 0.5 gives -24.
                        startOffset = -sectionModel.memberData.CdY / cosine;
                        break;
                    }
                case AlignMode.an:
                case AlignMode.ai:
                    {
                        ProfileParameters profileParameters = rod as ProfileParameters;
                        if (profileParameters != null)
                        {
                            // The start offset is minus Parameters.B(), with no angle correction;
                            // a non-ProfileParameters rod keeps 0.
                            startOffset = -profileParameters.Parameters.B();
                        }
                        break;
                    }
                // L and ab keep both offsets at 0, so nothing is written for them below.
                case AlignMode.L:
                case AlignMode.ab:
                    break;
                case AlignMode.Q:
                    {
                        RodConnectionViewModel connectionViewModel = rod as RodConnectionViewModel;
                        if (connectionViewModel == null)
                        {
                            break;
                        }
                        double cosine = 1.0;
                        if (Math.Abs(Math.Abs(((RodViewModelBase)connectionViewModel).Angle()) - 90.0) > 1E-05 && Math.Abs(Math.Abs(((RodViewModelBase)connectionViewModel).Angle()) - 270.0) > 1E-05)
                        {
                            cosine = Math.Cos(global::g.Logger.A(((RodViewModelBase)connectionViewModel).Angle()));
                        }
                        // Minus the cap height over the guarded cosine; for example, 30 at cosine
                        // 1 gives -30.
                        startOffset = -connectionViewModel.GetCapHeightValue / cosine;
                        break;
                    }
                case AlignMode.y:
                    {
                        SectionViewModel sectionViewModel = rod as SectionViewModel;
                        if (sectionViewModel == null)
                        {
                            break;
                        }
                        int sign = 1;
                        if (!forward)
                        {
                            sign = -1;
                        }
                        // When Height().i() is true, the signed length less Height().I() is halved
                        // and used for both ends: length 1000 backward with I() = 40 gives (-1000
                        // - 40) / 2 = -520 at each end. Otherwise the start alone takes -1040.
                        if (sectionViewModel.Height().i())
                        {
                            startOffset = (sign * length - sectionViewModel.Height().I()) / 2.0;
                            endOffset = startOffset;
                        }
                        else
                        {
                            startOffset = sign * length - sectionViewModel.Height().I();
                        }
                        break;
                    }
                case AlignMode.at:
                    {
                        ConnectionViewModel connectionModel = rod as ConnectionViewModel;
                        if (connectionModel == null)
                        {
                            break;
                        }
                        int sign = 1;
                        if (!forward)
                        {
                            sign = -1;
                        }
                        DisplayModel displayModel = connectionModel.SelectedRecords();
                        // Same split rule using the selected DisplayModel's Bias. When IsEnabled,
                        // half of sign·length minus Bias goes to both ends; otherwise the whole of
                        // it goes to the start.
                        if (displayModel.IsEnabled)
                        {
                            startOffset = (sign * length - displayModel.Bias) / 2.0;
                            endOffset = startOffset;
                        }
                        else
                        {
                            startOffset = sign * length - displayModel.Bias;
                        }
                        break;
                    }
                case AlignMode.R:
                    {
                        RodConnectionModel rodConnectionModel = rod as RodConnectionModel;
                        if (rodConnectionModel == null)
                        {
                            break;
                        }
                        // R is the only category with separately computed start and end values.
                        // Synonyms is divided by the cosine of g.Logger.A of 90 minus Height() for
                        // the start, and of 90 minus IsDefaultState for the end. For example,
                        // Synonyms 5 with a cosine of 0.5 gives -10.
                        startOffset = -rodConnectionModel.Synonyms / Math.Cos(global::g.Logger.A(90.0 - rodConnectionModel.Height()));
                        endOffset = -rodConnectionModel.Synonyms / Math.Cos(global::g.Logger.A(90.0 - rodConnectionModel.IsDefaultState));
                        break;
                    }
                default:
                    // Unknown categories are logged with message 127 and keep zero offsets.
                    global::g.Logger.A(StringTable.GetString127());
                    break;
            }
            // Offsets are applied only to fragments reached from non-null links, and each offset
            // is skipped when its magnitude is at most 1e-5.
            Fragment3D startFragment = null;
            if (startLink != null)
            {
                startFragment = startLink.c().a().a();
            }
            // AdjustStartOffset chooses the parameter: sj when set, sK otherwise. The offset is
            // added to the current value, so a second call shifts it again; for example, sK 1200
            // plus -20 becomes 1180.
            if (startFragment != null && AdjustStartOffset && Math.Abs(startOffset) > 1E-05)
            {
                ParameterHandle handle = ParameterFactory.CreateHandle(startFragment, global::e.ParameterNames.sj, true, false, true);
                handle.SetValue(handle.GetValue().Value + startOffset);
            }
            else if (startFragment != null && Math.Abs(startOffset) > 1E-05)
            {
                ParameterHandle handle = ParameterFactory.CreateHandle(startFragment, global::e.ParameterNames.sK, true, false, true);
                handle.SetValue(handle.GetValue().Value + startOffset);
            }
            Fragment3D endFragment = null;
            if (endLink != null)
            {
                endFragment = endLink.c().a().a();
            }
            // The end offset follows the same rule with AdjustEndOffset and the fragment behind
            // endLink, independently of the start.
            if (endFragment != null && AdjustEndOffset && Math.Abs(endOffset) > 1E-05)
            {
                ParameterHandle handle = ParameterFactory.CreateHandle(endFragment, global::e.ParameterNames.sj, true, false, true);
                handle.SetValue(handle.GetValue().Value + endOffset);
            }
            else if (endFragment != null && Math.Abs(endOffset) > 1E-05)
            {
                ParameterHandle handle = ParameterFactory.CreateHandle(endFragment, global::e.ParameterNames.sK, true, false, true);
                handle.SetValue(handle.GetValue().Value + endOffset);
            }
        }
    }
}
