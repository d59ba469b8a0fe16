/*
 * Supplies report macros: cell text for profile, rotation and cut columns, numbers rounded and
 * suffixed with a unit, and the regrouping and sorting of rows under group headers. ApplyGrouping
 * builds its state across successive calls. At the group matching the first header group, it
 * resets the grouping state, shows the settings dialog and stores the result in the static
 * lastSettings. At every group, it wraps the included children with those settings and appends
 * them to a shared list. At the group named like the last header group, it sorts that whole list
 * and hands it back. FormatLength, FormatWeight and FormatArea return their input unchanged until
 * some call has stored settings.
 */
using App.Units.Localization;
using E;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TFlex;
using TFlex.CadReportGenerator;
using TFlex.Model.Data.ProductStructure;
using TFlex.Model.Model2D;

namespace App.Units
{
    /// <summary>
    /// Класс сервиса оценки и отчета
    /// </summary>
    internal class ReportEvaluator
    {
        /// <summary>
        /// Переменная состояния группировки строк
        /// </summary>
        private readonly GroupingState groupingState = new GroupingState();

        /// <summary>
        /// Метод возвращает трубный профиль для дисплея
        /// </summary>
        /// <param name="context"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public string GetProfileIcon(MacroCallContext context, ItemInfo item)
        {
            // The result stays empty for any item whose kind is not ValueOption0. The context
            // argument is not read.
            string profileStr = String.Empty;
            ItemInfoAdapter tubeProfile = new ItemInfoAdapter(item);
            if(tubeProfile.GetItemKind() == ValueKind.ValueOption0)
            {
                // Reads the column named by a string table entry through the adapter's indexer.
                profileStr = tubeProfile[StringTable.GetText4()];
            }
            return profileStr;
        }

        /// <summary>
        /// Метод возвращает значение поворота в начале строки
        /// </summary>
        /// <param name="context"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public string GetStartRotationIcon(MacroCallContext context, ItemInfo item)
        {
            // Each call builds a fresh formatter. ToggleOption0 selects the start side here and
            // ToggleOption1 the end side in GetEndRotationIcon. The page variants below use the
            // same pairing with GetCompassDirection.
            ItemFormatter tubeProfile = new ItemFormatter(item);
            return tubeProfile.GetEastWestSuffix(ToggleKind.ToggleOption0);
        }

        /// <summary>
        /// Метод возвращает значение поворота в конце строки
        /// </summary>
        /// <param name="context"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public string GetEndRotationIcon(MacroCallContext context, ItemInfo item)
        {
            ItemFormatter tubeProfile = new ItemFormatter(item);
            return tubeProfile.GetEastWestSuffix(ToggleKind.ToggleOption1);
        }

        /// <summary>
        /// Метод возвращает значение поворота в начале профиля
        /// </summary>
        /// <param name="context"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public string GetStartRotationIconPage(MacroCallContext context, ItemInfo item)
        {
            ItemFormatter tubeProfile = new ItemFormatter(item);
            return tubeProfile.GetCompassDirection(ToggleKind.ToggleOption0);
        }

        /// <summary>
        /// Метод возвращает значение поворота в конце профиля
        /// </summary>
        /// <param name="context"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public string GetEndRotationIconPage(MacroCallContext context, ItemInfo item)
        {
            ItemFormatter tubeProfile = new ItemFormatter(item);
            return tubeProfile.GetCompassDirection(ToggleKind.ToggleOption1);
        }

        /// <summary>
        /// Метод возвращает значение реза в начале профиля
        /// </summary>
        /// <param name="context"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public string GetStartCutIcon(MacroCallContext context, ItemInfo item)
        {
            // Start and end cuts use two separate formatter methods rather than a toggle argument.
            // Context is ignored here, as in the other icon methods.
            ItemFormatter tubeProfile = new ItemFormatter(item);
            return tubeProfile.GetLatitudeSuffix();
        }

        /// <summary>
        /// Метод возвращает значение реза в конце профиля
        /// </summary>
        /// <param name="context"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public string GetEndCutIcon(MacroCallContext context, ItemInfo item)
        {
            ItemFormatter tubeProfile = new ItemFormatter(item);
            return tubeProfile.GetLongitudeSuffix();
        }

        /// <summary>
        /// Метод добавляет единицу измерения к числу длины и округляет до заданного числа знаков
        /// </summary>
        /// <param name="context"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public string FormatLength(MacroCallContext context, string val)
        {
            // lastSettings is static, so it is shared by every instance. Before any settings
            // exist, the value passes through with no rounding and no unit.
            if(lastSettings == null)
                return val;

            // This table default remains when the length unit is none of the five handled cases.
            string unitIcon = StringTable.GetText0();

            switch(lastSettings.GetLengthUnit())
            {
                case LengthUnitKind.LengthOption0: unitIcon = StringTable.GetText5(); break;
                case LengthUnitKind.LengthOption1: unitIcon = StringTable.GetText6(); break;
                case LengthUnitKind.LengthOption2: unitIcon = StringTable.GetText7(); break;
                case LengthUnitKind.LengthOption3: unitIcon = StringTable.GetText8(); break;
                case LengthUnitKind.LengthOption4: unitIcon = StringTable.GetText9(); break;
            }

            // Digits come from the current row, not from lastSettings. ApplyGrouping copied the
            // settings' length digits onto each adapter. A row of any other type gets 0 digits.
            int afterComma = 0;
            if(context.CurrentItemInfo is GroupedElemAdapter)
                afterComma = (context.CurrentItemInfo as GroupedElemAdapter).GetLengthDigits();
            else if(context.CurrentItemInfo is ElementItemAdapter)
                afterComma = (context.CurrentItemInfo as ElementItemAdapter).GetLengthDigits();

            double numValue = 0.0;
            // One table string is replaced by another, then the text is parsed with the invariant
            // culture. If parsing fails, val is kept as given and still gets the unit appended.
            if(Double.TryParse(val.Replace(StringTable.GetText2(), StringTable.GetText3()), NumberStyles.Any, CultureInfo.InvariantCulture, out numValue))
                val = numValue.ToString(StringTable.GetText10() + afterComma.ToString());

            // A table separator joins the number and the unit.
            return val + StringTable.GetText11() + unitIcon;
        }

        /// <summary>
        /// Метод добавляет единицу измерения к числу массы и округляет до заданного числа знаков
        /// </summary>
        /// <param name="context"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public string FormatWeight(MacroCallContext context, string val)
        {
            // Same pass-through rule as FormatLength when no settings exist yet.
            if(lastSettings == null)
                return val;

            // This default remains when the weight unit is none of the three handled cases.
            string unitIcon = StringTable.GetText0();

            switch(lastSettings.GetWeightUnit())
            {
                case WeightUnitKind.WeightOption0: unitIcon = StringTable.GetText12(); break;
                case WeightUnitKind.WeightOption1: unitIcon = StringTable.GetText13(); break;
                case WeightUnitKind.WeightOption2: unitIcon = StringTable.GetText14(); break;
            }

            // A row's weight digits hold the settings' AfterComma value, because ApplyGrouping
            // passes GetAfterComma into SetWeightDigits.
            int afterComma = 0;
            if(context.CurrentItemInfo is GroupedElemAdapter)
                afterComma = (context.CurrentItemInfo as GroupedElemAdapter).GetWeightDigits();
            else if(context.CurrentItemInfo is ElementItemAdapter)
                afterComma = (context.CurrentItemInfo as ElementItemAdapter).GetWeightDigits();

            double numValue = 0.0;
            // Parsing, rounding and suffixing follow FormatLength step for step.
            if(Double.TryParse(val.Replace(StringTable.GetText2(), StringTable.GetText3()), NumberStyles.Any, CultureInfo.InvariantCulture, out numValue))
                val = numValue.ToString(StringTable.GetText10() + afterComma.ToString());

            return val + StringTable.GetText11() + unitIcon;
        }

        /// <summary>
        /// Метод добавляет единицу измерения к числу площади и округляет до заданного числа знаков
        /// </summary>
        /// <param name="context"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public string FormatArea(MacroCallContext context, string val)
        {
            // Same pass-through rule as FormatLength when no settings exist yet.
            if(lastSettings == null)
                return val;

            // This default remains when the area unit is none of the three handled cases.
            string unitIcon = StringTable.GetText0();

            switch(lastSettings.GetAreaUnit())
            {
                case SurfaceUnitKind.SurfaceOption0: unitIcon = StringTable.GetText15(); break;
                case SurfaceUnitKind.SurfaceOption1: unitIcon = StringTable.GetText16(); break;
                case SurfaceUnitKind.SurfaceOption2: unitIcon = StringTable.GetText17(); break;
            }

            // A row's area digits hold the settings' WeightDigits value, because ApplyGrouping
            // passes GetWeightDigits into SetAreaDigits.
            int afterComma = 0;
            if(context.CurrentItemInfo is GroupedElemAdapter)
                afterComma = (context.CurrentItemInfo as GroupedElemAdapter).GetAreaDigits();
            else if(context.CurrentItemInfo is ElementItemAdapter)
                afterComma = (context.CurrentItemInfo as ElementItemAdapter).GetAreaDigits();

            double numValue = 0.0;
            if(Double.TryParse(val.Replace(StringTable.GetText2(), StringTable.GetText3()), NumberStyles.Any, CultureInfo.InvariantCulture, out numValue))
                val = numValue.ToString(StringTable.GetText10() + afterComma.ToString());

            return val + StringTable.GetText11() + unitIcon;
        }

        /// <summary>
        /// Метод проверяет, совпадает ли группа с первой группой текущей структуры
        /// </summary>
        /// <param name="context"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        private static bool IsHeaderGroup(MacroCallContext context, GroupItemInfo info)
        {
            // True only when a current item exists, its structure has at least one group, and that
            // first group's row-element name equals info's by ordinal string equality.
            var groupByOriginalGroups = false;

            if(context.CurrentItemInfo != null)
            {
                List<GroupItemInfo> headerGroups = context.CurrentItemInfo.PSInfo.GetGroups();

                if(headerGroups.Count > 0 && info.RowElementGroup.Name == headerGroups[0].RowElementGroup.Name)
                {
                    groupByOriginalGroups = true;
                }
            }

            return groupByOriginalGroups;
        }

        /// <summary>
        /// Метод для получения названия шаблона из библиотеки
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private static string GetTemplateName(MacroCallContext context)
        {
            // Takes the first report generator of the scheme whose template path equals the
            // context's path exactly. If none matches, the table default is returned.
            // ApplyGrouping uses the result only in the dialog title.
            ItemInfo item = context.CurrentItemInfo;
            string reportPath = context.GenerationContext.TemplatePath;
            string reportName = StringTable.GetText0();
            foreach(ReportGeneratorWrapper reportGenerator in item.PSInfo.Scheme.ReportGenerators)
            {
                if(reportGenerator.TemplatePath == reportPath)
                {
                    reportName = reportGenerator.Name;
                    break;
                }
            }
            return reportName;
        }

        /// <summary>
        /// Переменная последней используемая конфигурации
        /// </summary>
        private static EvaluationSettings lastSettings = null;

        /// <summary>
        /// Метод формирует структуру строк для новой спецификации
        /// </summary>
        /// <param name="context"></param>
        /// <param name="info"></param>
        /// <param name="is90degree"></param>
        /// <param name="groupByOriginalGroups"></param>
        /// <returns></returns>
        public bool ApplyGrouping(MacroCallContext context, GroupItemInfo info, bool is90degree = false, bool groupByOriginalGroups = false)
        {
            // These fallbacks apply only while lastSettings is null. They are overwritten below as
            // soon as settings exist.
            int userWeightPrecision = 1;
            int userLengthPrecision = 1;
            int userAfterComma = 1;
            int al = 1;
            string sortColumn = ItemLabels.hp();

            // Each of the four labels maps to itself, so the dictionary acts as the set of
            // sortable column names. The comparer indexes it with the parameter name found in the
            // scheme, which must equal one of these keys with exact casing.
            Dictionary<string, string> schemeCheckedProps = new Dictionary<string, string>()
            {
                { ItemLabels.hN(), ItemLabels.hN() },
                { ItemLabels.hp(), ItemLabels.hp() },
                { ItemLabels.hP(), ItemLabels.hP() },
                { ItemLabels.hQ(), ItemLabels.hQ() }
            };

            // The group whose name matches the first header group starts a new pass.
            bool groupByCode = IsHeaderGroup(context, info);

            // Fallback units for when no settings exist. The length fallback LengthOption0 differs
            // from the EvaluationSettings default LengthOption1.
            WeightUnitKind cs = WeightUnitKind.WeightOption0;
            LengthUnitKind unit = LengthUnitKind.LengthOption0;
            SurfaceUnitKind method = SurfaceUnitKind.SurfaceOption1;
            // Ascending by default. Only SortDirectionOption1 turns this off.
            bool sortByRow = true;

            if(groupByCode)
            {
                // Starting a pass discards the rows, groups and row-to-group links collected by
                // the previous pass.
                groupingState.GetItems().Clear();
                groupingState.SetGroupName(null);
                groupingState.GetGroups().Clear();
                groupingState.GetItemGroups().Clear();

                if(context.CurrentItemInfo != null)
                {
                    List<GroupItemInfo> headerGroup = context.CurrentItemInfo.PSInfo.GetGroups();
                    if(headerGroup != null && headerGroup.Count > 0)
                    {
                        // The last header group's name marks the call where collected rows are
                        // sorted and returned. With a single header group, the same call both
                        // resets and sorts.
                        groupingState.SetGroupName(headerGroup.Last().RowElementGroup.Name);
                    }
                }
            }

            if(groupByCode)
            {
                // The panel is seeded with the last settings, or with new defaults when none
                // exist. The dialog is shown before any rows of this pass are built.
                UnitSettingsPanel profileConfigurationWindowForm = new UnitSettingsPanel(lastSettings == null ? new EvaluationSettings() : lastSettings);

                WELBETOR.RalreRio.Product.Evaluation.Ui.ConfigurationWindow configManager = new WELBETOR.RalreRio.Product.Evaluation.Ui.ConfigurationWindow(profileConfigurationWindowForm);
                configManager.Title = global::c.MessageFormatter.Format(ItemLabels.cY(), new[] { GetTemplateName(context) });

                configManager.ShowDialog();

                // If the panel returns null, lastSettings keeps its previous value.
                if(profileConfigurationWindowForm.GetSettings() != null)
                {
                    lastSettings = profileConfigurationWindowForm.GetSettings();
                }
            }

            // The local names do not match their sources. userWeightPrecision takes the length
            // digits, userLengthPrecision takes AfterComma, userAfterComma takes the weight
            // digits, and al takes the area digits. The setter calls below decide where each value
            // finally lands.
            if(lastSettings != null)
            {
                cs = lastSettings.GetWeightUnit();
                unit = lastSettings.GetLengthUnit();
                method = lastSettings.GetAreaUnit();
                sortColumn = lastSettings.GetSortColumn();
                userWeightPrecision = lastSettings.GetLengthDigits();
                userLengthPrecision = lastSettings.GetAfterComma();
                userAfterComma = lastSettings.GetWeightDigits();
                al = lastSettings.GetAreaDigits();
                if(lastSettings.GetSortOrder() == SortDirectionKind.SortDirectionOption1)
                    sortByRow = false;
            }

            List<ItemInfo> rows = new List<ItemInfo>();

            // Each child is wrapped by its runtime type, checking grouped rows first. Only
            // wrappers whose kind is ValueOption0 are kept, so every other row drops out of the
            // output. Null children match no branch and are skipped.
            for(int j = 0; j < info.Children.Count; j++)
            {
                ItemInfo childItem = info.Children[j];

                if(!(childItem is GroupedElemItemInfo))
                {
                    if(childItem is ElementItemAdapter)
                    {
                        // ModeOption2 is chosen for the 90-degree variant and ModeOption1
                        // otherwise, the same choice in all three branches.
                        ModeKind rowMode = (is90degree == true) ? ModeKind.ModeOption2 : ModeKind.ModeOption1;
                        // Only children that already are ElementItemAdapter take this branch. They
                        // are copied into a new adapter, not reused.
                        ElementItemAdapter rowTubeProfile = new ElementItemAdapter(childItem as ElementItemAdapter);
                        if(rowTubeProfile.GetInclusion() == ValueKind.ValueOption0)
                        {
                            // All three wrapper kinds receive the same eight values. For example,
                            // the settings' length digits reach SetLengthDigits, and its area
                            // digits reach SetPrecision.
                            rowTubeProfile.SetLengthUnit(unit);
                            rowTubeProfile.SetWeightUnit(cs);
                            rowTubeProfile.SetAreaUnit(method);
                            rowTubeProfile.SetAreaDigits(userAfterComma);
                            rowTubeProfile.SetLengthDigits(userWeightPrecision);
                            rowTubeProfile.SetWeightDigits(userLengthPrecision);
                            rowTubeProfile.SetPrecision(al);
                            rowTubeProfile.SetGroupingMode(rowMode);
                            rows.Add(rowTubeProfile);
                        }
                    }
                    else if(childItem != null)
                    {
                        ModeKind rowMode = (is90degree == true) ? ModeKind.ModeOption2 : ModeKind.ModeOption1;
                        // Any other item type goes through ItemInfoAdapter. Its setters carry the
                        // formatter-side names: SetScale for the length unit, SetUnit for weight,
                        // and so on, in the same order as the other branches.
                        ItemInfoAdapter profile = new ItemInfoAdapter(childItem);
                        if(profile.GetItemKind() == ValueKind.ValueOption0)
                        {
                            profile.SetScale(unit);
                            profile.SetUnit(cs);
                            profile.SetAngleFormat(method);
                            profile.SetAngleDigits(userAfterComma);
                            profile.SetScaleDigits(userWeightPrecision);
                            profile.SetUnitDigits(userLengthPrecision);
                            profile.SetDigits(al);
                            profile.SetOrientation(rowMode);
                            rows.Add(profile);
                        }
                    }
                }
                else
                {
                    ModeKind rowMode = (is90degree == true) ? ModeKind.ModeOption2 : ModeKind.ModeOption1;
                    // Grouped rows are wrapped so that their cells are read back through
                    // FormatItem with these settings.
                    GroupedElemAdapter childProfileObject = new GroupedElemAdapter(childItem as GroupedElemItemInfo);
                    if(childProfileObject.GetInclusion() == ValueKind.ValueOption0)
                    {
                        childProfileObject.SetLengthUnit(unit);
                        childProfileObject.SetWeightUnit(cs);
                        childProfileObject.SetAreaUnit(method);
                        childProfileObject.SetAreaDigits(userAfterComma);
                        childProfileObject.SetLengthDigits(userWeightPrecision);
                        childProfileObject.SetWeightDigits(userLengthPrecision);
                        childProfileObject.SetPrecision(al);
                        childProfileObject.SetGroupingMode(rowMode);
                        rows.Add(childProfileObject);
                    }
                }
            }

            // Rows accumulate across the calls of one pass. The final sort therefore sees every
            // included row from every group since the header group.
            groupingState.GetItems().AddRange(rows);

            // Only with this flag does each row remember its source group, keyed by the wrapper
            // object. This lets the rows return to their own groups after sorting.
            if(groupByOriginalGroups)
            {
                groupingState.GetGroups().Add(info);

                foreach(var ip in rows)
                {
                    groupingState.GetItemGroups()[ip] = info;
                }
            }

            // True only for the group named like the last header group. Every other group is
            // emptied at the end of this call, while its rows wait in the shared list.
            bool isSorted = !String.IsNullOrEmpty(groupingState.GetGroupName()) && info.RowElementGroup != null && info.RowElementGroup.Name == groupingState.GetGroupName();

            // Sorting is skipped for an empty sort column and for one whose lowercase form equals
            // a table entry.
            if(isSorted && !String.IsNullOrEmpty(sortColumn) && sortColumn.ToLower() != StringTable.GetText1())
            {
                string schemeParam = StringTable.GetText0();
                BomValueType paramType = BomValueType.Auto;
                // Finds the scheme parameter by case-insensitive name and keeps the scheme's own
                // spelling and value type. If several match, the first wins.
                for(int g = 0; g < info.PSInfo.Scheme.Parameters.Count; g++)
                {
                    SchemeParameter param = info.PSInfo.Scheme.Parameters[g];
                    if(param.Name.ToLower() == sortColumn.ToLower())
                    {
                        schemeParam = param.Name;
                        paramType = param.ValueType;
                        break;
                    }
                }

                // If the scheme has no such parameter, the hQ label is still accepted by name.
                if(String.IsNullOrEmpty(schemeParam) && sortColumn.ToLower() == ItemLabels.hQ().ToLower())
                    schemeParam = ItemLabels.hQ();

                if(!String.IsNullOrEmpty(schemeParam))
                {
                    // Compares the numeric part of each cell. Example: an Auto column whose
                    // extracted values are "10" and "9" detects Int, and since 9 < 10, ascending
                    // order puts 9 first. A plain string compare would put "10" first.
                    groupingState.GetItems().Sort(delegate (ItemInfo e, ItemInfo f)
                    {
                        string compareSchemeValE = e[schemeCheckedProps[schemeParam]];
                        string compareSchemeValF = f[schemeCheckedProps[schemeParam]];

                        string val1 = ExtractNumber(compareSchemeValE);
                        string val2 = ExtractNumber(compareSchemeValF);

                        // For an Auto column, the type is found from each pair compared.
                        BomValueType pairType = paramType;
                        if(pairType == BomValueType.Auto)
                        {
                            pairType = DetectValueType(val1, val2);
                        }

                        int result = 0;
                        
                        // Float and String columns both try a numeric compare first. They fall
                        // back to the culture-sensitive string compare when either value fails to
                        // parse.
                        if(pairType == BomValueType.Float || pairType == BomValueType.String)
                        {
                            double numVal1 = 0.0;
                            double numVal2 = 0.0;
                            if(Double.TryParse(val1, NumberStyles.Any, CultureInfo.InvariantCulture, out numVal1)
                                && Double.TryParse(val2, NumberStyles.Any, CultureInfo.InvariantCulture, out numVal2))
                            {
                                result = numVal1.CompareTo(numVal2);
                                // Descending order comes from negating the result, which every
                                // branch does the same way.
                                if(!sortByRow)
                                    result *= -1;
                            }
                            else
                            {
                                result = val1.CompareTo(val2);
                                if(!sortByRow)
                                    result *= -1;
                            }
                        }
                        else if(pairType == BomValueType.Int)
                        {
                            // Int columns parse with Int32 and NumberStyles.Any. A value with a
                            // nonzero fraction, or outside the Int32 range, falls back to the
                            // string compare.
                            int numVal1 = 0;
                            int numVal2 = 0;
                            if(Int32.TryParse(val1, NumberStyles.Any, CultureInfo.InvariantCulture, out numVal1)
                                && Int32.TryParse(val2, NumberStyles.Any, CultureInfo.InvariantCulture, out numVal2))
                            {
                                result = numVal1.CompareTo(numVal2);
                                if(!sortByRow)
                                    result *= -1;
                            }
                            else
                            {
                                result = val1.CompareTo(val2);
                                if(!sortByRow)
                                    result *= -1;
                            }
                        }
                        else
                        {
                            result = val1.CompareTo(val2);
                            if(!sortByRow)
                                result *= -1;
                        }
                        return result;
                    });
                }
            }

            // At the last group, rows either return to the groups they came from in sorted order,
            // or all go under this group.
            if(isSorted)
            {
                if(groupByOriginalGroups)
                {
                    // Every registered group is emptied first, then refilled by walking the sorted
                    // list. Each group thus keeps its own rows, ordered by the pass-wide sort.
                    foreach(var group in groupingState.GetGroups())
                    {
                        group.Children.Clear();
                    }
                    foreach(ItemInfo row in groupingState.GetItems())
                    {
                        GroupItemInfo profileGroup;
                        // Rows with no recorded group are left out, such as rows added by calls
                        // made without the flag.
                        if(groupingState.GetItemGroups().TryGetValue(row, out profileGroup))
                        {
                            if(profileGroup != null)
                                profileGroup.Children.Add(row);
                        }
                    }
                }
                else
                {
                    info.Children.Clear();
                    // After this assignment, info.Children and the state's list are one object.
                    // The Clear at the next pass start therefore empties this group's children as
                    // well.
                    info.Children = groupingState.GetItems();
                }
            }
            else
            {
                // Groups before the last are emptied here. With the flag, registered groups get
                // their rows back in the sort step; otherwise the rows end up under the last
                // group.
                info.Children.Clear();
            }

            // Always returns true; no path reports failure.
            return true;
        }

        /// <summary>
        /// Метод определяет тип значений для сравнения при сортировке
        /// </summary>
        /// <param name="e"></param>
        /// <param name="f"></param>
        /// <returns></returns>
        private TFlex.Model.Data.ProductStructure.BomValueType DetectValueType(string e, string f)
        {
            // Returns Int when both values parse as Int32, else Float when both parse as double,
            // else String. For example, "3" and "2.5" give Float, while "3" and "abc" give String.
            int e1 = 0, f1 = 0;
            if(int.TryParse(e, NumberStyles.Any, CultureInfo.InvariantCulture, out e1) && int.TryParse(f, NumberStyles.Any, CultureInfo.InvariantCulture, out f1))
            {
                return TFlex.Model.Data.ProductStructure.BomValueType.Int;
            }
            else
            {
                double e2 = 0.0, f2 = 0.0;
                if(double.TryParse(e, NumberStyles.Any, CultureInfo.InvariantCulture, out e2) && double.TryParse(f, NumberStyles.Any, CultureInfo.InvariantCulture, out f2))
                {
                    return TFlex.Model.Data.ProductStructure.BomValueType.Float;
                }
            }
            return TFlex.Model.Data.ProductStructure.BomValueType.String;
        }

        /// <summary>
        /// Метод оставляет в строке только цифры, точку и минус
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public string ExtractNumber(string e)
        {
            // Starts from a table string and, after one table replacement, appends each digit, '.'
            // and '-' of the input in order. Null or empty input returns only the starting string.
            string val = StringTable.GetText0();
            if(!String.IsNullOrEmpty(e))
            {
                e = e.Replace(StringTable.GetText2(), StringTable.GetText3());
                // Dots and minus signs are kept wherever they stand. A kept sequence such as 1-2.3
                // no longer parses as a number, so the comparer treats it as text.
                List<char> values = new List<char>() { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', '.', '-' };
                foreach(char ch in e)
                {
                    if(values.Contains(ch))
                        val += ch.ToString();
                }
            }
            return val;
        }
    }
}
