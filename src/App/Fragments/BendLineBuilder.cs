/*
 * Creates 3D fragments in a document and places each one at a local coordinate system (LCS). It
 * also builds those LCSs from points and creates connector decorations. ResolveLabel turns a check
 * mode and a curve kind into a configuration label. BuildFragmentsFromLcs and
 * BuildFragmentsFromChain create one fragment per LCS, fix it to that LCS with a configuration
 * path, apply node transfers or connection parameters, set visibility and regenerate. The
 * document's diagnostics are switched off around each fragment constructor and then restored.
 * BuildFragmentsFromChain also rewrites joint labels or thicknesses in the builder's parameters
 * through UpdateJointName.
 */
namespace App.Fragments
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using TFlex;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Geometry;
    using TFlex.Model.Model3D.Visual;
    using VectorMath = App.Config.VectorMath;
    using ConnectorLookup = E.ConnectorLookup;
    using ManipulatorHelper = App.Fragments.PointReference;

    /// <summary>
    /// Вспомогательный класс для работы со стойками ограждения
    /// </summary>
    public static partial class BendLineBuilder
    {
        /// <summary>
        /// Возвращает конфигурацию стойки ограждения в соответствии с типом и стандартом отображения
        /// </summary>
        /// <param name="a_kType">Тип стойки</param>
        /// <param name="a_kView">Стандарт отображения</param>
        /// <returns>Путь к файлу конфигурации</returns>
        public static string ResolveLabel(Gui.BendConstants.CheckMode a_kType, Gui.CurveKind a_kView)
        {
            // The outer switch chooses the table by view kind and the inner switch chooses the
            // entry by mode. Mode6, Mode7 and Mode8 give the same CommonConfig constants in both
            // views, so only Mode1–Mode4 and Profile differ between Main and Alternate. For
            // example, Alternate with Profile returns AltConfig5, and Main with Profile returns
            // MainConfig5.
            switch (a_kView)
            {
                case Gui.CurveKind.Main:
                    switch (a_kType)
                    {
                        case Gui.BendConstants.CheckMode.Mode1:
                            return Gui.BendConstants.MainConfig1;
                        case Gui.BendConstants.CheckMode.Mode2:
                            return Gui.BendConstants.MainConfig2;
                        case Gui.BendConstants.CheckMode.Mode3:
                            return Gui.BendConstants.MainConfig3;
                        case Gui.BendConstants.CheckMode.Mode4:
                            return Gui.BendConstants.MainConfig4;
                        case Gui.BendConstants.CheckMode.Profile:
                            return Gui.BendConstants.MainConfig5;
                        case Gui.BendConstants.CheckMode.Mode6:
                            return Gui.BendConstants.CommonConfig6;
                        case Gui.BendConstants.CheckMode.Mode7:
                            return Gui.BendConstants.CommonConfig7;
                        case Gui.BendConstants.CheckMode.Mode8:
                            return Gui.BendConstants.CommonConfig8;
                    }
                    // Reached when the mode is none of the eight listed ones. Control then falls
                    // through to the fallback return below.
                    break;
                case Gui.CurveKind.Alternate:
                    switch (a_kType)
                    {
                        case Gui.BendConstants.CheckMode.Mode1:
                            return Gui.BendConstants.AltConfig1;
                        case Gui.BendConstants.CheckMode.Mode2:
                            return Gui.BendConstants.AltConfig2;
                        case Gui.BendConstants.CheckMode.Mode3:
                            return Gui.BendConstants.AltConfig3;
                        case Gui.BendConstants.CheckMode.Mode4:
                            return Gui.BendConstants.AltConfig4;
                        case Gui.BendConstants.CheckMode.Profile:
                            return Gui.BendConstants.AltConfig5;
                        case Gui.BendConstants.CheckMode.Mode6:
                            return Gui.BendConstants.CommonConfig6;
                        case Gui.BendConstants.CheckMode.Mode7:
                            return Gui.BendConstants.CommonConfig7;
                        case Gui.BendConstants.CheckMode.Mode8:
                            return Gui.BendConstants.CommonConfig8;
                    }
                    break;
            }
            // Fallback for any unmatched pair of view kind and mode, including view kinds other
            // than Main and Alternate. The result is the string table's GetString0 value rather
            // than a configuration constant.
            return App.Text.Railings.StringTable.GetString0();
        }


        /// <summary>
        ///     Возвращает путь к конфигурации по умолчанию
        /// </summary>
        /// <returns></returns>
        private static string ReadDefaultLabel()
        {
            // Reads the value from the settings provider's singleton instance, using the section
            // and key constants from BendConstants.
            var t_oConfig = Localization.SettingsProvider.GetInstance().GetSection().GetValue(Gui.BendConstants.SettingsSection, Gui.BendConstants.DefaultConfigKey);
            // A missing, empty or whitespace-only setting falls back to CommonConfig6. Any other
            // text is returned unchanged, without checking that the path exists.
            if (t_oConfig == null ||
                string.IsNullOrWhiteSpace(t_oConfig)) return Gui.BendConstants.CommonConfig6;

            return t_oConfig;
        }

        /// <summary>
        /// Подключает файлы конфигурации к документу, создавая на основании этого фрагменты
        /// </summary>
        /// <param name="m_oConfigParams">Параметры построения</param>
        /// <param name="a_doc">Текущий документ</param>
        /// <param name="a_sConfigPath">Путь к конфигурации</param>
        /// <param name="a_lcsList">Системы координат, в которые устанавливаются новые фрагменты</param>
        /// <param name="a_instances">Информация об объектах, созданных с новым фрагментом</param>
        /// <param name="a_connectors">Коннекторы деталей</param>
        /// <param name="a_p3dFragmentNames">Имена создаваемых фрагментов</param>
        /// <param name="a_bVisible">Видимость фрагмента</param>
        /// <param name="a_bConnection">Признак, показывающий, что для создания фрагмента должен быть использован коннектор заранее созданного фрагмента</param>
        /// <param name="a_kViewType">Тип отображения</param>
        public static List<Fragment3D> BuildFragmentsFromLcs(App.Naming.BuildContext m_oConfigParams, Document a_doc, string a_sConfigPath, List<LCS> a_lcsList, List<global::A.NodeTransfer> a_instances, List<global::I.FragmentConnection> a_connectors, List<string> a_p3dFragmentNames, bool a_bVisible, bool a_bConnection, Gui.BendKind a_kViewType)
        {
            // Returns a new empty list rather than null, so callers can always iterate the result.
            if (a_lcsList == null || a_lcsList.Count == 0)
            {
                return new List<Fragment3D>();
            }
            var t_fragments = new List<Fragment3D>();
            var t_dictionary = new Dictionary<string, Fragment3D>();
            // Only the creation of the first fragment is guarded. An exception from its
            // constructor, its regeneration, Initialize or the attribute marking makes the method
            // return an empty list.
            try
            {
                // Enable(false) returns the previous diagnostics setting, and that value is passed
                // back to Enable after the constructor, so the document keeps its earlier setting.
                bool t_bDiagnostics = a_doc.Diagnostics.Enable(false);
                // The name list is indexed in parallel with a_lcsList. It must hold at least as
                // many entries as there are LCSs, because entry i names the fragment placed at LCS
                // i.
                t_fragments.Add(new Fragment3D(a_p3dFragmentNames[0], a_doc));
                t_dictionary.Add(a_p3dFragmentNames[0], t_fragments[0]);
                // The first fragment is fully regenerated right after it is created, before it is
                // fixed to its LCS. Later fragments are regenerated only after fixing.
                t_fragments[0].Regenerate(App.Naming.DocumentHelper.RegenerateFull);
                a_doc.Diagnostics.Enable(t_bDiagnostics);
                global::a.FragmentOps.Initialize(t_fragments.Last());
                // In the schematic view every created fragment gets the system-fragment text
                // attribute through MarkFragmentAttribute.
                if (a_kViewType == Gui.BendKind.Schematic)
                {
                    MarkFragmentAttribute(t_fragments.Last());
                }
            }
            catch (Exception)
            {
                return new List<Fragment3D>();
            }
            if (t_fragments[0] == null)
            {
                return new List<Fragment3D>();
            }
            // In connection mode the fragment is fixed through FixByFragmentLCSToConnector and
            // gets no node transfers or connectors. In the other mode the transfers and connectors
            // are applied, and only to this first fragment.
            if (a_bConnection)
            {
                t_fragments[0].FixByFragmentLCSToConnector(a_sConfigPath, a_lcsList[0]);
            }
            else
            {
                t_fragments[0].FixByFragmentLCS(a_sConfigPath, a_lcsList[0]);
                if (a_instances != null)
                {
                    // Copies state, options and value from each transferred node into the
                    // fragment's node of the same name. Nodes with no match are skipped.
                    ApplyNodeTransfers(t_fragments[0], a_instances);
                }
                if (a_connectors != null)
                {
                    global::I.FragmentConnection.Apply(t_fragments[0], a_connectors);
                }
            }
            t_fragments[0].VisibleInScene = a_bVisible;
            // A second full regeneration after fixing and visibility, so the placed fragment
            // reflects its LCS and the applied connections.
            t_fragments[0].Regenerate(App.Naming.DocumentHelper.RegenerateFull);
            // With ProcessEvents set, the application message loop is pumped after each fragment.
            // If SkipRefresh is also set, the method returns at once. For example, with three LCSs
            // and both flags on, the result holds only the first fragment.
            if (m_oConfigParams.ProcessEvents)
            {
                Application.DoEvents();
                if (m_oConfigParams.SkipRefresh)
                {
                    return t_fragments;
                }
            }
            // Handles LCS indices 1 to Count-1. One fragment is added per iteration, so
            // t_fragments[i] stays aligned with a_lcsList[i] and a_p3dFragmentNames[i].
            if (a_lcsList.Count > 1)
            {
                for (int i = 1; i < a_lcsList.Count; i++)
                {
                    // Unlike the first fragment, creation here is outside the try block, so an
                    // exception from the constructor or from Initialize reaches the caller.
                    var t_bDiagnostics = a_doc.Diagnostics.Enable(false);
                    t_fragments.Add(new Fragment3D(a_p3dFragmentNames[i], a_doc));
                    a_doc.Diagnostics.Enable(t_bDiagnostics);
                    global::a.FragmentOps.Initialize(t_fragments[i]);
                    if (a_kViewType == Gui.BendKind.Schematic)
                    {
                        MarkFragmentAttribute(t_fragments[i]);
                    }
                    if (t_fragments[i] != null)
                    {
                        if (a_bConnection)
                        {
                            // In connection mode each later fragment is fixed to its connector and
                            // regenerated with false first. The full regeneration follows further
                            // down.
                            t_fragments[i].FixByFragmentLCSToConnector(a_sConfigPath, a_lcsList[i]);
                            t_fragments[i].Regenerate(false);
                        }
                        else
                        {
                            t_fragments[i].FixByFragmentLCS(a_sConfigPath, a_lcsList[i]);
                            // In the other mode the fragment is given the first fragment through
                            // GetVariablesFromFragment. The first fragment is the only one that
                            // received node transfers and connectors.
                            t_fragments[i].GetVariablesFromFragment(t_fragments[0]);
                        }
                        t_fragments[i].VisibleInScene = a_bVisible;
                        t_fragments[i].Regenerate(App.Naming.DocumentHelper.RegenerateFull);
                        // The same ProcessEvents/SkipRefresh check as for the first fragment,
                        // repeated after each later fragment. The returned list can therefore stop
                        // at any index.
                        if (m_oConfigParams.ProcessEvents)
                        {
                            Application.DoEvents();
                            if (m_oConfigParams.SkipRefresh)
                            {
                                return t_fragments;
                            }
                        }
                    }
                }
            }
            return t_fragments;
        }


        /// <summary>
        /// Задаёт переменным фрагмента значения по умолчанию
        /// </summary>
        /// <param name="fragment">Фрагмент</param>
        private static void ApplyDefaultVariables(Fragment3D fragment)
        {
            // Each tuple holds a variable name from the string table, a default real value and a
            // default text value. Every entry except the last uses GetString0 as its text default,
            // and the last uses GetString122.
            List<Tuple<string, double, string>> t_defaultValues = new List<Tuple<string, double, string>>();
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString141(), 0d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString142(), 1d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString144(), 0d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString145(), 0d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString150(), 0d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString169(), 10d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString175(), 1000d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString149(), 25d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString172(), 80d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString173(), 0d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString170(), 100d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString174(), 0d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString176(), 20d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString177(), 20d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString171(), 50d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString147(), 0d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString148(), 0d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString162(), 1d, App.Text.Railings.StringTable.GetString0()));
            // GetString145 appears in the list twice. List.Find returns the first tuple with a
            // matching name, so the earlier entry is the one applied.
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString145(), 0d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString168(), 1d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString178(), 20d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString696(), 22d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString697(), 0d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString698(), 180d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString187(), 70d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString189(), 50d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString190(), 50d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString188(), 4d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString153(), 0d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString154(), 1d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString699(), 12d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString700(), 12d, App.Text.Railings.StringTable.GetString0()));
            t_defaultValues.Add(Tuple.Create(App.Text.Railings.StringTable.GetString131(), 0d, App.Text.Railings.StringTable.GetString122()));
            // Variables whose names are not in the table keep their values. A matched variable
            // gets Item2 if it is real and Item3 otherwise.
            foreach (FragmentVariableValue t_var in fragment.GetVariables())
            {
                var t_str = t_var.Info.Name;
                // Matching uses the string == operator, so names must be equal ordinally, case
                // included. The search is linear over the table for each variable.
                var t_val = t_defaultValues.Find(t_tuple => t_tuple.Item1 == t_str);
                if (t_val != null)
                {
                    if (t_var.IsReal)
                    {
                        t_var.RealValue = t_val.Item2;
                    }
                    else
                    {
                        t_var.TextValue = t_val.Item3;
                    }
                }
            }
        }


        /// <summary>
        /// Указывает, что фрагмент является системным
        /// </summary>
        /// <param name="a_fFragment">Фрагмент</param>
        private static void MarkFragmentAttribute(Fragment3D a_fFragment)
        {
            // GetAttributes may return null. In that case the null-conditional call skips setting
            // the attribute and no exception is raised.
            var t_attributes = a_fFragment.GetAttributes();
            // Stores SystemFragmentMarker under the attribute name given by GetString701. The
            // fragment can later be recognised as a system fragment by this attribute.
            t_attributes?.SetTextAttribute(App.Text.Railings.StringTable.GetString701(), Gui.BendConstants.SystemFragmentMarker);
        }
        /// <summary>
        /// Переносит свойства узлов в одноимённые узлы фрагмента
        /// </summary>
        /// <param name="fragment">Фрагмент</param>
        /// <param name="a_instances">Переносимые узлы</param>
        private static void ApplyNodeTransfers(Fragment3D fragment, List<global::A.NodeTransfer> a_instances)
        {
            foreach (var v_old in a_instances)
            {
                // Looks up a node with the same name inside the fragment. The three boolean flags
                // are passed to FindNode as they stand.
                var instance = global::A.NodeLookup.FindNode(fragment, v_old.GetName(), true, false, true);
                if (instance != null)
                {
                    CopyNodeProperties(v_old, instance);
                }
            }
        }

        /// <summary>
        /// Копирует свойства одного узла в другой
        /// </summary>
        /// <param name="a_old">Исходный узел</param>
        /// <param name="a_instance">Узел, получающий свойства</param>
        private static void CopyNodeProperties(global::A.NodeTransfer a_old, global::A.NodeTransfer a_instance)
        {
            // Three Set overloads copy state, options and value from the source node to the target
            // node, in that order.
            a_instance.Set(a_old.GetState());
            a_instance.Set(a_old.GetOptions());
            a_instance.Set(a_old.GetValue());

        }



        /// <summary>
        /// Проверяет сочетание типа модели, режима стойки и типа отображения
        /// </summary>
        /// <param name="a_node">Граф модели</param>
        /// <param name="a_post">Граф стойки</param>
        /// <param name="a_kViewType">Тип отображения</param>
        internal static bool IsSpecialConnectorMode(BendParameters a_node, BendFlangeInfo a_post, Gui.BendKind a_kViewType)
        {
            // Same condition as IsConnectorType (Mode4 model with a Top post), with the schematic
            // view also excluded.
            return ((a_node.GetCheckMode() == Gui.BendConstants.CheckMode.Mode4) &&
                    (a_post.GetMode() == Gui.BendConstants.ModeKind.Top) &&
                    !(a_kViewType == Gui.BendKind.Schematic));
        }
        /// <summary>
        /// Проверяет сочетание типа модели и режима стойки
        /// </summary>
        /// <param name="a_node">Граф модели</param>
        /// <param name="a_post">Граф стойки</param>
        internal static bool IsConnectorType(BendParameters a_node, BendFlangeInfo a_post)
        {
            // True only when the model's check mode is Mode4 and the post's mode is Top. The view
            // type is not checked here.
            return ((a_node.GetCheckMode() == Gui.BendConstants.CheckMode.Mode4) &&
                    (a_post.GetMode() == Gui.BendConstants.ModeKind.Top));
        }

        /// <summary>
        /// Определяет, нужно ли использовать для вычисления направления пересчета возможность перестраивания ЛСК
        /// </summary>
        /// <param name="a_lcs">Локальная система координат</param>
        /// <param name="a_node">Граф модели</param>
        /// <returns>True, если нужно использовать один из алгоритмов, иначе - false</returns>
        private static bool IsAlignedToZ(LCS a_lcs, ConnectorFragmentBuilder a_node)
        {
            // True when the LCS X axis is parallel to global Z and the check mode is Profile or
            // Mode4. BuildFragmentsFromChain creates no fragment for such an LCS and stores a null
            // placeholder instead.
            return (AreParallel(a_lcs.Geometry.DirectionX, new Direction(0, 0, 1)) &&
                ((a_node.GetParameters().GetBendParameters().GetCheckMode() == Gui.BendConstants.CheckMode.Profile) ||
                 (a_node.GetParameters().GetBendParameters().GetCheckMode() == Gui.BendConstants.CheckMode.Mode4)));
        }

        /// <summary>
        /// Подключает файлы конфигурации к документу, создавая на основании этого фрагменты
        /// </summary>
        /// <param name="a_post">Граф модели</param>
        /// <param name="a_doc">Текущий документ</param>
        /// <param name="a_sConfigPath">Путь к конфигурации</param>
        /// <param name="a_lcsList">Системы координат, в которые устанавливаются новые фрагменты</param>
        /// <param name="a_iStandHeight">Смещение номера фрагмента</param>
        /// <param name="a_bVisible">Видимость фрагмента</param>
        /// <param name="a_iPhaseNumber">Номер рассматриваемого фрагмента</param>
        /// <param name="a_iPhasesCount">Количество оформляемых фрагментов</param>
        public static List<Fragment3D> BuildFragmentsFromChain(ConnectorFragmentBuilder a_post, Document a_doc, string a_sConfigPath, ParameterDialogs.Quad a_lcsList, int a_iStandHeight, bool a_bVisible, int a_iPhaseNumber, int a_iPhasesCount)
        {
            if (a_lcsList == null || a_lcsList.GetCount() == 0)
            {
                return new List<Fragment3D>();
            }
            var t_fragments = new List<Fragment3D>();
            var t_dictionary = new Dictionary<string, Fragment3D>();
            // The fragment for each index is created from the label that ResolveLabel returns for
            // that index's curve kind. a_sConfigPath is used only when the fragment is fixed to
            // its LCS.
            var t_kCode = a_lcsList.GetCurveKinds()[0];
            string t_sFragmentPathOrFolder = ResolveLabel(a_post.GetParameters().GetBendParameters().GetCheckMode(), t_kCode);
            try
            {
                // A null placeholder keeps t_fragments indexed in parallel with the LCS list, so
                // t_fragments[i] always belongs to LCS i.
                if (IsAlignedToZ(a_lcsList.GetLcsList()[0], a_post))
                {
                    t_fragments.Add(null);
                }
                else
                {
                    bool t_bDiagnostics = a_doc.Diagnostics.Enable(false);
                    t_fragments.Add(new Fragment3D(t_sFragmentPathOrFolder, a_doc));
                    a_doc.Diagnostics.Enable(t_bDiagnostics);
                    global::a.FragmentOps.Initialize(t_fragments.Last());
                    // The dictionary is keyed by the resolved label, which is why only the first
                    // fragment is added here.
                    t_dictionary.Add(t_sFragmentPathOrFolder, t_fragments.Last());
                }
            }
            catch (Exception)
            {
                return new List<Fragment3D>();
            }
            // The first fragment is configured only when it was created. A null placeholder gets
            // no fixing, joint naming or parameters.
            if (t_fragments[0] != null)
            {
                t_fragments[0].FixByFragmentLCS(a_sConfigPath, a_lcsList.GetLcsList()[0]);
                // Joint numbering starts at a_iStandHeight. LCS i uses joint i + a_iStandHeight,
                // both for its label and for the parameter list.
                UpdateJointName(a_lcsList.GetFirstNodes()[0], a_lcsList.GetSecondNodes()[0], a_iStandHeight, a_post);
                // The parameter list gets the joint number, the LCS index, the total LCS count and
                // the phase number and count, so each fragment's connections depend on its
                // position in the chain.
                global::I.FragmentConnection.Apply(a_doc, t_fragments[0], ConnectorFragmentBuilder.BuildParameterList(a_iStandHeight, a_post, 0, a_lcsList.GetCount(), a_iPhaseNumber, a_iPhasesCount));
                t_fragments[0].VisibleInScene = a_bVisible;
                t_fragments[0].Regenerate(App.Naming.DocumentHelper.RegenerateFull);
            }
            if (a_lcsList.GetCount() > 1)
            {
                for (int i = 1; i < a_lcsList.GetCount(); i++)
                {
                    // For an aligned LCS no fragment is created. Its edge parameters are applied
                    // to the previous entry instead. For example, with three LCSs and index 1
                    // aligned, the list becomes [F0, null, F2] and F0 receives the edge parameters
                    // for joint 1 + a_iStandHeight.
                    if (IsAlignedToZ(a_lcsList.GetLcsList()[i], a_post))
                    {
                        t_fragments.Add(null);
                        global::I.FragmentConnection.Apply(a_doc, t_fragments[i - 1], ConnectorFragmentBuilder.BuildEdgeParameters(i + a_iStandHeight, a_post, i, a_lcsList.GetCount()));
                    }
                    else
                    {
                        // Each later index resolves its own label from its curve kind, so
                        // fragments in one chain can come from different configurations.
                        var t_kCodei = a_lcsList.GetCurveKinds()[i];
                        string t_sFragmentPathOrFolderi = ResolveLabel(a_post.GetParameters().GetBendParameters().GetCheckMode(), t_kCodei);
                        var t_bDiagnostics = a_doc.Diagnostics.Enable(false);
                        t_fragments.Add(new Fragment3D(t_sFragmentPathOrFolderi, a_doc));
                        a_doc.Diagnostics.Enable(t_bDiagnostics);
                        global::a.FragmentOps.Initialize(t_fragments.Last());
                        // A null entry skips the rest of the iteration, including the
                        // ProcessEvents check.
                        if (t_fragments[i] == null)
                        {
                            continue;
                        }
                        // The fragment just created is initialized here.
                        global::a.FragmentOps.Initialize(t_fragments[i]);
                        t_fragments[i].FixByFragmentLCS(a_sConfigPath, a_lcsList.GetLcsList()[i]);
                        UpdateJointName(a_lcsList.GetFirstNodes()[i], a_lcsList.GetSecondNodes()[i], i + a_iStandHeight, a_post);
                        global::I.FragmentConnection.Apply(a_doc, t_fragments[i], ConnectorFragmentBuilder.BuildParameterList(i + a_iStandHeight, a_post, i, a_lcsList.GetCount(), a_iPhaseNumber, a_iPhasesCount));
                        t_fragments[i].VisibleInScene = a_bVisible;
                        t_fragments[i].Regenerate(App.Naming.DocumentHelper.RegenerateFull);
                    }
                    // Here the flags are read from a_post. They are checked only inside the loop,
                    // so the first fragment is never followed by an early return.
                    if (a_post.ProcessEvents)
                    {
                        Application.DoEvents();
                        if (a_post.SkipRefresh)
                        {
                            return t_fragments;
                        }
                    }
                }
            }
            return t_fragments;
        }

        /// <summary>
        /// Формирует обозначение соединения по именам двух узлов
        /// </summary>
        /// <param name="a_weldAxisGroundPart">Первый узел соединения</param>
        /// <param name="a_weldAxisUndergroundPart">Второй узел соединения</param>
        /// <param name="a_iStandHeight">Номер соединения</param>
        /// <param name="a_post">Граф модели</param>
        private static void UpdateJointName(Node3D a_weldAxisGroundPart, Node3D a_weldAxisUndergroundPart, int a_iStandHeight, ConnectorFragmentBuilder a_post)
        {
            // Nothing is changed if either node is null or the joint index is not below the number
            // of joints.
            if ((a_weldAxisGroundPart == null) || (a_weldAxisUndergroundPart == null))
            {
                return;
            }
            if (a_iStandHeight >= a_post.GetParameters().Joints.Count)
            {
                return;
            }
            // A joint whose Options is None, or whose Scale is not exactly 1, gets a label built
            // from the two node names. Otherwise only its thickness is reset. For example, Options
            // other than None with Scale 1 leaves the label untouched.
            if ((a_post.GetParameters().Joints[a_iStandHeight].Options == Gui.BendConstants.DimensionOptions.None) ||
                (a_post.GetParameters().Joints[a_iStandHeight].Scale != 1))
            {
                // Each node name has every GetString497 occurrence replaced by GetString498. The
                // two names are joined with GetString224 and wrapped in GetString496 and
                // GetString499.
                a_post.GetParameters().Joints[a_iStandHeight].Label =
                    App.Text.Railings.StringTable.GetString496() + a_weldAxisGroundPart.Name.Replace(App.Text.Railings.StringTable.GetString497(), App.Text.Railings.StringTable.GetString498()) + App.Text.Railings.StringTable.GetString224() + a_weldAxisUndergroundPart.Name.Replace(App.Text.Railings.StringTable.GetString497(), App.Text.Railings.StringTable.GetString498()) + App.Text.Railings.StringTable.GetString499();
                // When Size is above 1e-05, the short label is replaced by a longer one. That
                // label repeats the same name pair four times between the GetString702 to
                // GetString706 pieces.
                if (a_post.GetParameters().Joints[a_iStandHeight].Size > 1e-05)
                {
                    a_post.GetParameters().Joints[a_iStandHeight].Label =
                        App.Text.Railings.StringTable.GetString702() + a_weldAxisGroundPart.Name.Replace(App.Text.Railings.StringTable.GetString497(), App.Text.Railings.StringTable.GetString498()) + App.Text.Railings.StringTable.GetString224() + a_weldAxisUndergroundPart.Name.Replace(App.Text.Railings.StringTable.GetString497(), App.Text.Railings.StringTable.GetString498()) + App.Text.Railings.StringTable.GetString703() + a_weldAxisGroundPart.Name.Replace(App.Text.Railings.StringTable.GetString497(), App.Text.Railings.StringTable.GetString498()) + App.Text.Railings.StringTable.GetString224() + a_weldAxisUndergroundPart.Name.Replace(App.Text.Railings.StringTable.GetString497(), App.Text.Railings.StringTable.GetString498()) + App.Text.Railings.StringTable.GetString704() + a_weldAxisGroundPart.Name.Replace(App.Text.Railings.StringTable.GetString497(), App.Text.Railings.StringTable.GetString498()) + App.Text.Railings.StringTable.GetString224() + a_weldAxisUndergroundPart.Name.Replace(App.Text.Railings.StringTable.GetString497(), App.Text.Railings.StringTable.GetString498()) + App.Text.Railings.StringTable.GetString705() + a_weldAxisGroundPart.Name.Replace(App.Text.Railings.StringTable.GetString497(), App.Text.Railings.StringTable.GetString498()) + App.Text.Railings.StringTable.GetString224() + a_weldAxisUndergroundPart.Name.Replace(App.Text.Railings.StringTable.GetString497(), App.Text.Railings.StringTable.GetString498()) + App.Text.Railings.StringTable.GetString706();
                }
            }
            else
            {
                // Joints that need no label get the parameters' default thickness.
                a_post.GetParameters().Joints[a_iStandHeight].Thickness =
                    a_post.GetParameters().GetDefaultThickness();
            }
        }

        /// <summary>
        /// Сравнивает два направления с учетом заданной точности
        /// </summary>
        /// <param name="m_firstDirection">Первое направление</param>
        /// <param name="a_otherDirection">Второе направление</param>
        public static bool AreDirectionsEqual(BaseDirection m_firstDirection, BaseDirection a_otherDirection)
        {
            // Both directions are normalised before the comparison, so vectors of different
            // lengths that point the same way compare equal within 1e-5.
            return AreDirectionsClose(global::App.Config.VectorMath.Normalize(m_firstDirection), global::App.Config.VectorMath.Normalize(a_otherDirection), 1e-5);
        }

        public static bool AreParallel(BaseDirection m_firstDirection, BaseDirection a_otherDirection)
        {
            // Delegates the parallel test to ConnectorLookup.IsParallel.
            return Localization.ConnectorLookup.IsParallel(m_firstDirection, a_otherDirection);
        }

        public static bool AreDirectionsClose(BaseDirection m_firstDirection, BaseDirection a_otherDirection, double a_eps)
        {
            // Delegates to ConnectorLookup.IsEqual with the caller's tolerance. AreDirectionsEqual
            // passes normalised vectors here.
            return Localization.ConnectorLookup.IsEqual(m_firstDirection, a_otherDirection, a_eps);
        }

        /// <summary>
        /// Вычисляет угол между 2-мя нормализованными векторами
        /// </summary>
        /// <param name="a_firstDirection">Первое направление</param>
        /// <param name="a_otherDirection">Второе направление</param> 
        public static double GetAngleDegrees(BaseDirection a_firstDirection, BaseDirection a_otherDirection)
        {
            var t_pointFirst = new Direction(a_firstDirection);
            var t_pointOther = new Direction(a_otherDirection);
            // The angle between the vectors is subtracted from 90 and the sign is flipped for
            // obtuse pairs, so the result lies between 0 and 90. For example, vectors 60 degrees
            // apart give 30, and vectors 120 degrees apart give -30, flipped to 30.
            double t_dAngle = 90 - Localization.ConnectorLookup.AngleBetween(t_pointFirst, t_pointOther);
            if (Localization.ConnectorLookup.ScalarProduct(t_pointFirst, t_pointOther) < 0)
            {
                t_dAngle *= -1;
            }
            return t_dAngle;
        }

        /// <summary>
        /// Вычисляет угол между 2-мя векторами
        /// </summary>
        /// <param name="a_firstDirection">Первое направление</param>
        /// <param name="a_otherDirection">Второе направление</param>
        /// <param name="a_zDirection">Глобальное направление оси Z</param>
        public static double GetSignedAngle(BaseDirection a_firstDirection, BaseDirection a_otherDirection, BaseDirection a_zDirection)
        {
            // The early return applies only when both directions are null.
            if ((a_firstDirection == null) && (a_otherDirection == null))
            {
                return 0;
            }
            // Both vectors are projected onto the XY plane by dropping Z. Only their horizontal
            // parts affect the angle.
            var t_pointFirstXY = new Direction(a_firstDirection.X, a_firstDirection.Y, 0);//первый вектор в плоскости XY
            var t_pointOtherXY = new Direction(a_otherDirection.X, a_otherDirection.Y, 0);
            double t_dAngle = Localization.ConnectorLookup.AngleBetween(t_pointFirstXY, t_pointOtherXY);
            // t_dVectorMult is the scalar product of a_zDirection with the projected second
            // vector. With a purely vertical a_zDirection it is zero, because the projected vector
            // has no Z part.
            double t_dVectorMult = Localization.ConnectorLookup.ScalarProduct(new Direction(a_zDirection), t_pointOtherXY);
            double t_dXMult = Localization.ConnectorLookup.ScalarProduct(t_pointFirstXY, t_pointOtherXY);
            // The raw angle is then adjusted by sign. If the XY dot product is above -Tolerance,
            // the result is angle+180 when t_dVectorMult is below Tolerance and 180-angle
            // otherwise. If both products are below Tolerance, it becomes 360-angle. Otherwise the
            // raw angle is kept.
            if (t_dXMult > -global::e.ConnectorConstants.Tolerance)
            {
                if (t_dVectorMult < global::e.ConnectorConstants.Tolerance)
                {
                    t_dAngle += 180;
                }
                else
                {
                    t_dAngle = 180 - t_dAngle;
                }
            }
            else if ((t_dXMult < global::e.ConnectorConstants.Tolerance) && (t_dVectorMult < global::e.ConnectorConstants.Tolerance))
            {
                t_dAngle = 360 - t_dAngle;
            }
            return t_dAngle;
        }

        /// <summary>
        /// Расчитывает ЛСК в заданной точке
        /// </summary>
        /// <param name="a_p3Point">Точка, в которой будет рассчитана ЛСК</param>
        /// <param name="a_directionX">Направление оси X</param>
        /// <param name="a_doc">Текущий документ</param>
        /// <param name="a_dAngleZ">Угол поворота вокруг оси Z</param>
        /// <param name="a_dAngleY">Угол поворота вокруг оси Y</param>
        public static LCS CreateLcsAtPoint(ModelPoint3D a_p3Point, BaseDirection a_directionX, Document a_doc, double a_dAngleZ, double a_dAngleY)
        {
            // A null point gives a null LCS. CreateLcsList passes such nulls into its result.
            if (a_p3Point == null)
            {
                return null;
            }
            var t_lcs = new PointsLCS(a_doc);
            t_lcs.PointToOrigin = a_p3Point;
            var t_globalDirectionZ = new Direction(0, 0, 1);
            ModelDirection t_localDirection = null;
            // When the document has an LCS, its Z direction is used as the target of the new LCS's
            // Y axis.
            LCS v_Land = GetDocumentLcs(a_doc);
            if (v_Land != null)
            {
                t_localDirection = v_Land.Geometry.DirectionZ;
            }
            if (a_directionX != null)
            {
                // A ModelDirection is linked directly. Any other direction becomes an auxiliary
                // coordinate node at point plus direction, with both divided by the document unit
                // scale. For example, with a scale of 2, point X=10 and direction X=1 give node
                // X=5.5.
                if (a_directionX is ModelDirection)
                {
                    t_lcs.DirectionToAxisX = a_directionX as ModelDirection;
                }
                else
                {
                    var t_axisX = new CoordinateNode3D(a_doc);
                    t_axisX.X = a_p3Point.X / global::a.DocumentHelper.GetUnitScale(a_doc) + a_directionX.X / global::a.DocumentHelper.GetUnitScale(a_doc);
                    t_axisX.Y = a_p3Point.Y / global::a.DocumentHelper.GetUnitScale(a_doc) + a_directionX.Y / global::a.DocumentHelper.GetUnitScale(a_doc);
                    t_axisX.Z = a_p3Point.Z / global::a.DocumentHelper.GetUnitScale(a_doc) + a_directionX.Z / global::a.DocumentHelper.GetUnitScale(a_doc);
                    t_axisX.Regenerate(false);
                    t_lcs.PointToAxisX = t_axisX.Geometry.Point;
                    t_axisX.Auxiliary = true;
                }
            }
            else
            {
                // Without a direction, the X-axis target is 1000 document units along global +X
                // from the point. The 1000 is added after dividing by the unit scale.
                var t_axisX = new CoordinateNode3D(a_doc);
                t_axisX.X = a_p3Point.X / global::a.DocumentHelper.GetUnitScale(a_doc) + 1000;
                t_axisX.Y = a_p3Point.Y / global::a.DocumentHelper.GetUnitScale(a_doc);
                t_axisX.Z = a_p3Point.Z / global::a.DocumentHelper.GetUnitScale(a_doc);
                t_axisX.Regenerate(false);
                t_lcs.PointToAxisX = t_axisX.Geometry.Point;
                t_axisX.Auxiliary = true;
            }
            if (t_localDirection != null)
            {
                t_lcs.DirectionToAxisY = t_localDirection;
            }
            else
            {
                // Without a document LCS, the Y-axis target is a node 1000 units above the point
                // along global Z, so Y points global +Z before the transformations.
                var t_axisZ = new CoordinateNode3D(a_doc);
                t_axisZ.X = a_p3Point.X / global::a.DocumentHelper.GetUnitScale(a_doc);
                t_axisZ.Y = a_p3Point.Y / global::a.DocumentHelper.GetUnitScale(a_doc);
                t_axisZ.Z = a_p3Point.Z / global::a.DocumentHelper.GetUnitScale(a_doc) + 1000;
                t_axisZ.Regenerate(false);
                t_lcs.PointToAxisY = t_axisZ.Geometry.Point;
                t_axisZ.Auxiliary = true;
            }
            // The first group flips the LCS 180 degrees about X. It is kept or removed after
            // regeneration, depending on the resulting Z axis.
            var t_set = t_lcs.Transformations.AddBaseTransfGroup();
            t_lcs.Transformations.SourceCSType = TransformationLCSType.constructing;
            t_set.AddRotateTransf(TransformationCoordinate.X, new TFlex.Model.Parameter(180));
            // The second group holds a fixed 270-degree X rotation plus the optional Z and Y
            // rotations. Its index stays 1 while the first group exists.
            var t_rotateTransf = t_lcs.Transformations.AddBaseTransfGroup();
            t_lcs.Transformations.SourceCSType = TransformationLCSType.constructing;
            t_rotateTransf.AddRotateTransf(TransformationCoordinate.X, new TFlex.Model.Parameter(270));
            // Angles within 1e-5 of zero add no transformation.
            if (Math.Abs(a_dAngleZ) > 1e-5)
            {
                t_rotateTransf.AddRotateTransf(TransformationCoordinate.Z, new TFlex.Model.Parameter(a_dAngleZ));
            }
            int t_iDirection = 1;
            // When the Z angle is 180 within 1e-5, the Y rotation is applied with the opposite
            // sign. For example, Z=180 with Y=30 rotates by -30 about Y.
            if (Math.Abs(a_dAngleZ - 180) < 1e-5)
            {
                t_iDirection = -1;
            }
            if (Math.Abs(a_dAngleY) > 1e-5)
            {
                t_rotateTransf.AddRotateTransf(TransformationCoordinate.Y, new TFlex.Model.Parameter(t_iDirection * a_dAngleY));
            }
            t_lcs.Regenerate(false);
            // If the regenerated Z axis is not global +Z, group 0 (the 180-degree flip) is deleted
            // and the LCS regenerated. The flip therefore survives only when it leaves Z pointing
            // up.
            if (!AreDirectionsEqual(t_lcs.Geometry.DirectionZ, t_globalDirectionZ))
            {
                t_lcs.Transformations.DeleteBaseTransfGroup(0);
                t_lcs.Regenerate(false);
            }
            return t_lcs;
        }

        /// <summary>
        /// Возвращает набор ЛСК, которые должны быть установлены в точках заданных объектов
        /// </summary>
        /// <param name="a_openingsOnTheSiteOfThePost">Объекты, задающие точки</param>
        /// <param name="a_directionXinLCS">Направление оси X для построения ЛСК</param>
        /// <param name="a_doc">Текущий документ</param>
        /// <param name="a_dAngleZ">Дополнительный угол поворота ЛСК вокруг оси Z</param>
        /// <param name="a_dAngleY">Дополнительный угол поворота ЛСК вокруг оси Y</param>
        public static List<LCS> CreateLcsList(List<ManipulatorHelper> a_openingsOnTheSiteOfThePost, BaseDirection a_directionXinLCS, Document a_doc, double a_dAngleZ, double a_dAngleY)
        {
            // A null input returns null, not an empty list. Callers must handle both.
            if (a_openingsOnTheSiteOfThePost == null)
            {
                return null;
            }
            var t_kLCS = new List<LCS>();
            foreach (var t_openingOnTheSideOfThePost in a_openingsOnTheSiteOfThePost)
            {
                // Each input object is resolved to a model point. The same X direction and angles
                // are used for every LCS, and a null point yields a null entry.
                ModelPoint3D t_Точка3МСПускового = ManipulatorHelper.GetPoint(a_doc, t_openingOnTheSideOfThePost);
                t_kLCS.Add(CreateLcsAtPoint(t_Точка3МСПускового, a_directionXinLCS, a_doc, a_dAngleZ, a_dAngleY));
            }
            return t_kLCS;
        }

        /// <summary>
        /// Проверяет, есть ли номер фрагмента среди заданных номеров
        /// </summary>
        /// <param name="a_iFragmentNumber">Номер фрагмента в модели</param>
        /// <param name="a_model">Набор номеров</param>
        /// <returns>True, если есть, иначе - false</returns>
        internal static bool ContainsIndex(int a_iFragmentNumber, BendRange a_model)
        {
            // An empty set never contains the number. Otherwise the indices are scanned linearly
            // until the first equal one is found.
            if (a_model.IsEmpty())
            {
                return false;
            }
            foreach (var t_iFragmentForCheck in a_model.GetIndices())
            {
                if (t_iFragmentForCheck == a_iFragmentNumber)
                {
                    return true;
                }
            }
            return false;
        }

        #region методы для панелей ограждения

        /// <summary>
        /// Создает украшения соединителей для набора ЛСК
        /// </summary>
        /// <param name="a_lcsList">ЛСК соединителей</param>
        /// <param name="m_oFencePanelStructure">Параметры панели ограждения</param>
        /// <param name="m_doc">Текущий документ TFlex</param>
        /// <param name="m_colorForTubeConnector">Цвет соединителя</param>
        /// <param name="m_colorForTubeJumper">Цвет перемычки</param>
        public static List<Decoration> BuildDecorations(List<LCS> a_lcsList, J.ParameterValue m_oFencePanelStructure, Document m_doc, System.Drawing.Color m_colorForTubeConnector, System.Drawing.Color m_colorForTubeJumper)
        {
            var t_decorations = new List<Decoration>();
            // Null or empty inputs give an empty list. No decorations are created without panel
            // parameters.
            if (a_lcsList == null || a_lcsList.Count == 0 || m_oFencePanelStructure == null)
            {
                return t_decorations;
            }
            foreach (var v_lcs in a_lcsList)
            {
                // A non-connector LCS uses a scale of 1 and four zero offsets.
                double t_scaleCoeff = 1;
                List<double> t_lcsParams = Enumerable.Repeat(0d, 4).ToList();
                if (v_lcs.IsConnector())
                {
                    // The length is the sum of three connector parameters, each multiplied by the
                    // unit scale, while the four offsets are read unscaled. For example, values
                    // 10, 5 and a missing one (read as 0) with scale 1 give 15.
                    t_scaleCoeff = GetConnectorValue(global::e.ConnectorConstants.ScaleParameter1, v_lcs) * global::a.DocumentHelper.GetUnitScale(m_doc)
                        + GetConnectorValue(global::e.ConnectorConstants.ScaleParameter2, v_lcs) * global::a.DocumentHelper.GetUnitScale(m_doc)
                        + GetConnectorValue(global::e.ConnectorConstants.ScaleParameter3, v_lcs) * global::a.DocumentHelper.GetUnitScale(m_doc);
                    t_lcsParams[0] = GetConnectorValue(global::e.ConnectorConstants.OffsetParameter1, v_lcs);
                    t_lcsParams[1] = GetConnectorValue(global::e.ConnectorConstants.OffsetParameter2, v_lcs);
                    t_lcsParams[2] = GetConnectorValue(global::e.ConnectorConstants.OffsetParameter3, v_lcs);
                    t_lcsParams[3] = GetConnectorValue(global::e.ConnectorConstants.OffsetParameter4, v_lcs);
                }
                // Zero angles are passed, so BuildConnectorDecorations applies no extra rotation
                // here.
                t_decorations.AddRange(BuildConnectorDecorations(m_doc, v_lcs, m_oFencePanelStructure, t_scaleCoeff, t_lcsParams, 0, 0, 0, m_colorForTubeConnector, m_colorForTubeJumper));
            }
            return t_decorations;
        }

        private static double GetConnectorValue(string a_sParameterName, LCS a_geometryPartFragment)
        {
            // Find returns a negative index for an absent parameter, which is reported as 0
            // instead of failing.
            int t_indexInCollection = a_geometryPartFragment.ConnectorParameters.Find(a_sParameterName);
            if (t_indexInCollection < 0)
            {
                return 0;
            }

            return a_geometryPartFragment.ConnectorParameters.GetRealValue(t_indexInCollection);
        }

        /// <summary>
        /// Создает украшения одного соединителя
        /// </summary>
        /// <param name="a_m_doc">Текущий документ TFlex</param>
        /// <param name="a_geometryPartFragment">ЛСК соединителя</param>
        /// <param name="l_FencePanelStructure">Параметры панели ограждения</param>
        /// <param name="a_dScaleCoeff">Коэффициент масштабирования</param>
        /// <param name="a_dLCSParams">Смещения соединителя</param>
        /// <param name="a_dAngleX">Угол поворота вокруг оси X</param>
        /// <param name="a_dAngleY">Угол поворота вокруг оси Y</param>
        /// <param name="a_dAngleZ">Угол поворота вокруг оси Z</param>
        /// <param name="a_colorForTubeConnector">Цвет соединителя</param>
        /// <param name="a_colorForTubeJumper">Цвет перемычки</param>
        public static List<Decoration> BuildConnectorDecorations(Document a_m_doc, LCS a_geometryPartFragment, J.ParameterValue l_FencePanelStructure, double a_dScaleCoeff, List<double> a_dLCSParams, double a_dAngleX, double a_dAngleY, double a_dAngleZ, System.Drawing.Color a_colorForTubeConnector, System.Drawing.Color a_colorForTubeJumper)
        {
            var t_decorations = new List<Decoration>();
            // Without an LCS or panel parameters no decorations are made.
            if (a_geometryPartFragment == null || l_FencePanelStructure == null)
            {
                return t_decorations;
            }
            var t_lcs = new global::e.LcsFrame(a_geometryPartFragment);
            // Rotations are applied about X, then Y, then Z, each only when its angle exceeds
            // 1e-5. Update is called once after them.
            if (Math.Abs(a_dAngleX) > 1e-5)
            {
                t_lcs.RotateX(a_dAngleX);
            }
            if (Math.Abs(a_dAngleY) > 1e-5)
            {
                t_lcs.RotateY(a_dAngleY);
            }
            if (Math.Abs(a_dAngleZ) > 1e-5)
            {
                t_lcs.RotateZ(a_dAngleZ);
            }
            t_lcs.Update();

            // The direction comes from the rotated frame, while start and end points below use the
            // original LCS origin.
            var t_directionXinLCS = t_lcs.GetDirection();
            global::i.DecorationBuilder t_ConnectorManager = new global::i.DecorationBuilder(l_FencePanelStructure, t_lcs);
            if (t_ConnectorManager != null)
            {
                // Start, end and bottom offsets are negated and the top offset is passed as is.
                // a_dLCSParams must hold at least four values.
                t_ConnectorManager.SetStartOffset(-a_dLCSParams[0]);
                t_ConnectorManager.SetEndOffset(-a_dLCSParams[1]);
                t_ConnectorManager.SetTopOffset(a_dLCSParams[2]);
                t_ConnectorManager.SetBottomOffset(-a_dLCSParams[3]);
                t_ConnectorManager.SetStartPoint(new Point3D(a_geometryPartFragment.Geometry.Origin.X, a_geometryPartFragment.Geometry.Origin.Y, a_geometryPartFragment.Geometry.Origin.Z));
                // The end point is the origin moved by the scale coefficient against the frame
                // direction. For example, origin (0,0,0), direction (1,0,0) and scale 15 give
                // (-15,0,0).
                t_ConnectorManager.SetEndPoint(new Point3D((a_geometryPartFragment.Geometry.Origin + t_directionXinLCS * -a_dScaleCoeff).X,
                                                 (a_geometryPartFragment.Geometry.Origin + t_directionXinLCS * -a_dScaleCoeff).Y,
                                                 (a_geometryPartFragment.Geometry.Origin + t_directionXinLCS * -a_dScaleCoeff).Z));
                t_ConnectorManager.Build();
                // SetRemoveExisting(false) is passed together with the connector and jumper
                // colours. The decorations come from CreateDecorations after Build has run.
                var t_style = new global::I.DecorationStyle();
                t_style.SetRemoveExisting(false);
                t_style.SetPrimaryColor(a_colorForTubeConnector);
                t_style.SetSecondaryColor(a_colorForTubeJumper);
                t_decorations.AddRange(t_ConnectorManager.CreateDecorations(t_style));
            }
            return t_decorations;
        }
        #endregion

        /// <summary>
        /// Возвращает значение операции или 0, если операция не задана
        /// </summary>
        /// <param name="a_operation">Операция</param>
        internal static double GetValueOrZero(J.BendOperation a_operation)
        {
            // A missing operation counts as 0. Otherwise the value of its parameter is returned.
            if (a_operation == null)
            {
                return 0;
            }
            return a_operation.GetParameter().Value;
        }
    }
}
