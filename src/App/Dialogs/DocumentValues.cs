/*
 * Reads profile size data from TFlex documents: size lists from a document's internal databases,
 * size values from external variables or fragment attributes, and a StoredItem descriptor built by
 * opening a library file. FindMatchingValues and FindMatchingTexts scan the databases of a
 * document the caller already has open. DocumentContainsText and BuildDocumentInfo open a
 * temporary copy of a file, read it, cancel changes and close it. LoadDocumentInfo and
 * LoadDocumentInfoFromPath only derive a group name and a file name and hand them to
 * BuildDocumentInfo. BuildDocumentInfo combines what it reads from the opened document with the
 * Static_Values table, looked up by the composed file path. All members are static, and the only
 * state they share is that read-only table.
 */
using a;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using App.Config;
using App.Fragments;
using App.Ranges;
using Dimensioning;
using Localization2;

namespace App.Dialogs
{
    /// <summary>
    /// Stateless helper class. Every method takes its document, fragment or strings as arguments,
    /// and any document a method opens itself is disposed by a using block before the method
    /// returns.
    /// </summary>
    public class DocumentValues
    {
        /// <summary>
        /// Получить список профилей
        /// </summary>
        /// <param name="I_Doc">Документ</param>
        /// <param name="I_SizeArea">Значения размера</param>
        public static List<double> FindMatchingValues(Document I_Doc, double I_SizeArea, ConnectorType I_Gost = ConnectorType.SQ)
        {
            // Stays null unless one of the database branches below runs. The caller receives null
            // both when no branch applies and when a branch finds nothing, because an empty list
            // is turned into null at the end.
            List<double> F_Return = null;

            #region Переменные

            // The name of the per-size database is derived from the requested size. The double is
            // formatted with the current culture, and both resource markers are replaced by
            // strReplacementPart. A database found under that name takes priority over every other
            // source below.
            string F_GetProfiles = I_SizeArea.ToString();
            if (F_GetProfiles.Contains(ResourceStrings.strSizeMarker()))
            {
                F_GetProfiles = F_GetProfiles.Replace(ResourceStrings.strSizeMarker(), ResourceStrings.strReplacementPart());
            }

            if (F_GetProfiles.Contains(ResourceStrings.strAlternativeSize()))
            {
                F_GetProfiles = F_GetProfiles.Replace(ResourceStrings.strAlternativeSize(), ResourceStrings.strReplacementPart());
            }

            // The prefix is added after the replacements, so any marker inside
            // strThicknessVariablesPart itself is left as it is.
            F_GetProfiles = ResourceStrings.strThicknessVariablesPart() + F_GetProfiles;


            InternalDatabase F_DataBase_bSizes = null;
            InternalDatabase F_DataBase = null;
            InternalDatabase F_DataBase_SizesType = null;
            InternalDatabase F_DataBase_bTypeSizes = null;
            InternalDatabase F_DataBase_ProfileSizes = null;
            // One pass over all databases collects up to five candidates by exact, case-sensitive
            // name. There is no break, so if two databases share a name the last one wins. Which
            // candidate is actually used is decided by the if/else chain that follows, not by this
            // loop.
            foreach (Database F_Db in I_Doc.GetDatabases())
            {
                if (F_Db.Name == ResourceStrings.strStartSize())
                {
                    F_DataBase = F_Db as InternalDatabase;
                }

                if (F_Db.Name == ResourceStrings.strGOST_bSizeName())
                {
                    F_DataBase_bSizes = F_Db as InternalDatabase;
                }

                if (F_Db.Name == ResourceStrings.strSizes())
                {
                    F_DataBase_SizesType = F_Db as InternalDatabase;
                }

                if (F_Db.Name == F_GetProfiles)
                {
                    F_DataBase_ProfileSizes = F_Db as InternalDatabase;
                }

                if (F_Db.Name == ResourceStrings.strGost_bTypeSizesName())
                {
                    F_DataBase_bTypeSizes = F_Db as InternalDatabase;
                }
            }
            #endregion

            // The sources are tried in this order: the per-size database, then strGOST_bSizeName,
            // then strGost_bTypeSizesName, then the strSizes and strStartSize pair. Once a branch
            // is entered, the later ones are skipped even if it yields nothing. For example, an
            // existing per-size database with zero records leaves the result null without
            // consulting the other tables.
            if (F_DataBase_ProfileSizes != null)
            {
                int F_Count = F_DataBase_ProfileSizes.GetRecordCount();
                if (F_Count > 0)
                {
                    F_Return = new List<double>();

                    // Column 0 is read from every record in record order, so the per-size database
                    // must hold its sizes in its first column. Duplicates are kept in this branch.
                    for (int i = 0; i <= F_Count - 1; i++)
                    {
                        F_Return.Add(F_DataBase_ProfileSizes.GetRealValue(0, i));
                    }
                }
            }
            else if (F_DataBase_bSizes != null)
            {
                F_Return = new List<double>();

                // Both indexes start at -1 and are set only if a column with the expected header
                // exists. The record loop below uses them as found.
                int F_IndexColumn_bSize = -1;
                int F_IndexColumn_Size = -1;

                // Columns are located by exact header name, so the table works whatever order its
                // columns are stored in.
                int F_ColumnCount = F_DataBase_bSizes.GetColumnCount();
                for (int i = 0; i <= F_ColumnCount - 1; i++)
                {
                    string F_NameColumn = F_DataBase_bSizes.GetColumnName(i);
                    if (F_NameColumn == ResourceStrings.strBSizeColumn())
                    {
                        F_IndexColumn_bSize = i;
                    }
                    else if (F_NameColumn == ResourceStrings.strGOST_bSizeName())
                    {
                        F_IndexColumn_Size = i;
                    }
                }


                int F_Count = F_DataBase_bSizes.GetRecordCount();
                for (int i = 0; i <= F_Count - 1; i++)
                {
                    // Records are matched by exact double equality against the requested size.
                    // Each matching record contributes its strGOST_bSizeName value, and repeats
                    // are not filtered here, unlike in the next branch.
                    if (F_DataBase_bSizes.GetRealValue(F_IndexColumn_bSize, i) == I_SizeArea)
                    {
                        F_Return.Add(F_DataBase_bSizes.GetRealValue(F_IndexColumn_Size, i));
                    }
                }
            }
            else if (F_DataBase_bTypeSizes != null)
            {
                F_Return = new List<double>();

                int F_IndexColumn_bSize = -1;
                int F_IndexColumn_bValue = -1;
                int F_IndexColumn_Value = -1;

                int F_ColumnCount = F_DataBase_bTypeSizes.GetColumnCount();
                for (int i = 0; i <= F_ColumnCount - 1; i++)
                {
                    string F_NameColumn = F_DataBase_bTypeSizes.GetColumnName(i);
                    if (F_NameColumn == ResourceStrings.strGost_bSizeColumn())
                    {
                        F_IndexColumn_bSize = i;
                    }
                    else if (F_NameColumn == ResourceStrings.strGOST_bSizeName())
                    {
                        F_IndexColumn_bValue = i;

                    }
                    else if (F_NameColumn == ResourceStrings.strBase_kSizeModeColumn())
                    {
                        F_IndexColumn_Value = i;

                    }
                }

                // Selects which column supplies the values. For any type other than
                // ConnectorType.SO, the strGOST_bSizeName column is used. For SO, the
                // strBase_kSizeModeColumn column is used when present, and the strGOST_bSizeName
                // column otherwise. Example: with SO and the size, value and mode columns at
                // indexes 0, 1 and 2, values come from column 2; if the mode column is missing,
                // they come from column 1.
                int F_Index_Value = I_Gost != ConnectorType.SO ? F_IndexColumn_bValue : (F_IndexColumn_Value == -1 ? F_IndexColumn_bValue : F_IndexColumn_Value);

                int F_Count = F_DataBase_bTypeSizes.GetRecordCount();
                for (int i = 0; i <= F_Count - 1; i++)
                {
                    double F_TestValue = F_DataBase_bTypeSizes.GetRealValue(F_IndexColumn_bSize, i);
                    // Records are matched on their strGost_bSizeColumn value, and the selected
                    // value column is read only for matching records.
                    if (F_DataBase_bTypeSizes.GetRealValue(F_IndexColumn_bSize, i) == I_SizeArea)
                    {
                        F_TestValue = F_DataBase_bTypeSizes.GetRealValue(F_Index_Value, i);
                        // Contains keeps the first occurrence and drops repeats. Five matching
                        // records carrying 10, 12, 10, 12 and 14 give 10, 12 and 14 before the
                        // final sort.
                        if (!F_Return.Contains(F_TestValue))
                        {
                            F_Return.Add(F_TestValue);
                        }
                    }
                }
            }
            else if (F_DataBase_SizesType != null && F_DataBase != null)
            {
                // In the range branch, the strSizes database maps a key in its
                // strThicknessVariablesPart column to a minimum and a maximum. The strStartSize
                // database supplies the candidate sizes in its column 0. Both databases must exist
                // for this branch to run.
                F_Return = new List<double>();

                int
                    F_TypeProfile = -1,
                    F_MinSize = -1,
                    F_MaxSize = -1;

                int F_ColumnCount = F_DataBase_SizesType.GetColumnCount();
                for (int i = 0; i <= F_ColumnCount - 1; i++)
                {
                    string F_NameColumn = F_DataBase_SizesType.GetColumnName(i);
                    if (F_NameColumn == ResourceStrings.strThicknessVariablesPart())
                    {
                        F_TypeProfile = i;
                    }
                    else if (F_NameColumn == ResourceStrings.strStartSizeName())
                    {
                        F_MinSize = i;
                    }
                    else if (F_NameColumn == ResourceStrings.strHighSizeName())
                    {
                        F_MaxSize = i;
                    }
                }

                // Both bounds stay at -1 when no record matches. The filter below then admits only
                // a candidate equal to exactly -1.
                double F_MinValue = -1;
                double F_MaxValue = -1;


                int F_Count = F_DataBase_SizesType.GetRecordCount();
                for (int i = 0; i <= F_Count - 1; i++)
                {
                    // The first record whose key equals the requested size supplies the bounds.
                    // The break means any later record with the same key is ignored.
                    if (F_DataBase_SizesType.GetRealValue(F_TypeProfile, i) == I_SizeArea)
                    {
                        F_MinValue = F_DataBase_SizesType.GetRealValue(F_MinSize, i);
                        F_MaxValue = F_DataBase_SizesType.GetRealValue(F_MaxSize, i);
                        break;
                    }
                }

                int F_CountSizes = F_DataBase.GetRecordCount();

                if (F_CountSizes > 0)
                {
                    for (int i = 0; i <= F_CountSizes - 1; i++)
                    {
                        double F_CurrentValue = F_DataBase.GetRealValue(0, i);
                        // The bounds are inclusive. With a range of 10 to 20 and candidates 8, 12,
                        // 20 and 25, the result is 12 and 20. Values are added in record order,
                        // duplicates included, and are sorted only at the end.
                        if (F_CurrentValue >= F_MinValue && F_CurrentValue <= F_MaxValue)
                        {
                            F_Return.Add(F_CurrentValue);
                        }
                    }
                }
            }

            // This step applies to every branch: a non-empty list is sorted ascending in place,
            // and an empty list becomes null. Callers therefore see either null or at least one
            // value.
            if (F_Return != null)
            {
                if (F_Return.Count > 0)
                {
                    F_Return.Sort();
                }
                else
                {
                    F_Return = null;
                }
            }
            return F_Return;
        }

        /// <summary>
        /// Возвращает типы профилей
        /// </summary>
        /// <param name="I_Doc">Документ 3d модели</param>
        /// <param name="I_Area">Значения размера</param>
        public static List<string> FindMatchingTexts(Document I_Doc, double I_Area)
        {
            // Unlike FindMatchingValues, this method returns an empty list rather than null when
            // nothing matches or the database is absent.
            List<string> F_ReturnList = new List<string>();

            InternalDatabase F_DataBase = null;
            // Only strGost_bTypeSizesName is looked up. If several databases have that name, the
            // last one is used, because the loop does not stop early.
            foreach (Database F_Db in I_Doc.GetDatabases())
            {
                if (F_Db.Name == ResourceStrings.strGost_bTypeSizesName())
                {
                    F_DataBase = F_Db as InternalDatabase;
                }
            }

            if (F_DataBase != null)
            {
                int F_Index = -1;
                int F_ReturnIndex = -1;

                int F_ColumnCount = F_DataBase.GetColumnCount();
                // Column positions are found by exact header name, so the key column and the text
                // column can sit anywhere in the table.
                for (int i = 0; i <= F_ColumnCount - 1; i++)
                {
                    string F_NameColumn = F_DataBase.GetColumnName(i);
                    if (F_NameColumn == ResourceStrings.strGost_bSizeColumn())
                    {
                        F_Index = i;
                    }
                    else if (F_NameColumn == ResourceStrings.strTypeSizeColumn())
                    {
                        F_ReturnIndex = i;
                    }
                }

                // Records are read only when the strTypeSizeColumn text column was found. Rows are
                // then compared through the strGost_bSizeColumn index as located above.
                if (F_ReturnIndex != -1)
                {
                    int F_Count = F_DataBase.GetRecordCount();
                    for (int i = 0; i <= F_Count - 1; i++)
                    {
                        // Rows are compared with I_Area by exact double comparison, and matching
                        // texts are collected in record order. Contains keeps only the first copy
                        // of each text, so matching rows A, B and A give A and B.
                        if (F_DataBase.GetRealValue(F_Index, i) == I_Area)
                        {
                            string F_Text = F_DataBase.GetTextValue(F_ReturnIndex, i);

                            if (!F_ReturnList.Contains(F_Text))
                            {
                                F_ReturnList.Add(F_Text);
                            }
                        }
                    }
                }
            }

            return F_ReturnList;
        }

        /// <summary>
        /// Проверяет существует ли такой профиль
        /// </summary>
        /// <param name="I_PathPart">Путь до модели</param>
        /// <param name="I_ProfileType">Тип профиля</param>
        /// <param name="I_Size">Размер</param>
        /// <returns>true - существует, false - не существует</returns>
        public static bool DocumentContainsText(StoredItem I_PathPart, string I_ProfileType, double I_Size)
        {
            bool F_Return = false;
            // The document is opened from TempFileCopy.TempPath rather than from the label path
            // itself. The nested using blocks dispose the document before the temporary copy.
            using (TempFileCopy F_TempFile = new TempFileCopy(I_PathPart.GetLabel()))
            {
                using (Document F_Doc = TFlex.Application.OpenDocument(F_TempFile.TempPath, false, true))
                {
                    // List<string>.Contains compares ordinally and case-sensitively. I_ProfileType
                    // must therefore equal one of the strTypeSizeColumn texts exactly, among rows
                    // whose size equals I_Size.
                    if (FindMatchingTexts(F_Doc, I_Size).Contains(I_ProfileType))
                    {
                        F_Return = true;
                    }

                    // CancelChanges runs before Close, so the document is closed with whatever
                    // reading touched discarded rather than pending.
                    F_Doc.CancelChanges();

                    F_Doc.Close();
                }
            }

            return F_Return;
        }

        /// <summary>
        /// Получает размер из переменной
        /// </summary>
        public static double ReadVariableValue(Document I_Doc)
        {
            double F_Return = -1;

            // strStartSize is used only if it exists and is marked External. Otherwise the lookup
            // is repeated for strGOST_bSizeName, whose External flag is not checked. A
            // non-external strStartSize variable is therefore ignored, and -1 is returned when no
            // strGOST_bSizeName variable exists either.
            Variable F_Variable1 = I_Doc.FindVariable(ResourceStrings.strStartSize());
            if (F_Variable1 == null || !F_Variable1.External)
            {
                F_Variable1 = I_Doc.FindVariable(ResourceStrings.strGOST_bSizeName());
            }

            if (F_Variable1 != null)
            {
                F_Return = F_Variable1.RealValue;
            }

            return F_Return;
        }

        /// <summary>
        /// Получает размер из переменной
        /// </summary>
        public static Parameter FindFragmentParameter(Fragment3D I_Fragment3D)
        {
            // This is the attribute counterpart of ReadVariableValue for a 3D fragment. The
            // strStartSize attribute is preferred over strGOST_bSizeName, and a Parameter built
            // from -1 is returned when neither passes AttributeChecker.Exists.
            Parameter F_Return = new Parameter(-1);
            if (AttributeChecker.Exists(I_Fragment3D, ResourceStrings.strStartSize(), true))
            {
                F_Return = AttributeChecker.GetParameter(I_Fragment3D, ResourceStrings.strStartSize());
            }
            else if (AttributeChecker.Exists(I_Fragment3D, ResourceStrings.strGOST_bSizeName(), true))
            {
                F_Return = AttributeChecker.GetParameter(I_Fragment3D, ResourceStrings.strGOST_bSizeName());
            }

            return F_Return;
        }

        /// <summary>
        /// Получает размер из переменной
        /// </summary>
        public static double ReadFallbackVariableValue(Document I_Doc)
        {
            // When neither variable is found, the result is 0 here, not -1 as in
            // ReadVariableValue.
            double F_Return = 0;

            // This makes the same two-step choice as ReadVariableValue, using
            // strThicknessVariablesPart and strSteelSectionSize. The first is used only when
            // External; the second is used whether External or not.
            Variable F_Variable1 = I_Doc.FindVariable(ResourceStrings.strThicknessVariablesPart());
            if (F_Variable1 == null || !F_Variable1.External)
            {
                F_Variable1 = I_Doc.FindVariable(ResourceStrings.strSteelSectionSize());
            }

            if (F_Variable1 != null)
            {
                F_Return = F_Variable1.RealValue;
            }

            return F_Return;
        }

        /// <summary>
        /// Получает размер из переменной
        /// </summary>
        public static Parameter FindFallbackParameter(Fragment3D I_Fragment3D)
        {
            // Mirrors FindFragmentParameter with the strThicknessVariablesPart and
            // strSteelSectionSize attributes. Unlike ReadFallbackVariableValue, the default here
            // is a Parameter of -1.
            Parameter F_Return = new Parameter(-1);
            if (AttributeChecker.Exists(I_Fragment3D, ResourceStrings.strThicknessVariablesPart(), true))
            {
                F_Return = AttributeChecker.GetParameter(I_Fragment3D, ResourceStrings.strThicknessVariablesPart());
            }
            else if (AttributeChecker.Exists(I_Fragment3D, ResourceStrings.strSteelSectionSize(), true))
            {
                F_Return = AttributeChecker.GetParameter(I_Fragment3D, ResourceStrings.strSteelSectionSize());
            }

            return F_Return;
        }

        /// <summary>
        /// Получает информацию о профиле по текущему документу
        /// </summary>
        /// <param name="I_Doc">Текущий документ активный на 3D сцене</param>
        /// <returns>Информация о документе</returns>
        public static StoredItem LoadDocumentInfo(Document I_Doc)
        {
            // The parent folder name of the document's file becomes the group, and the file name,
            // extension included, becomes the profile name. Example: a file at
            // Library\Group\Part.ext gives the group Group and the name Part.ext.
            FileInfo F_FileInfo = new FileInfo(I_Doc.FileName);
            string F_TypeProfill = F_FileInfo.Directory.Name;
            string F_NameFile = F_FileInfo.Name;

            return BuildDocumentInfo(F_TypeProfill, F_NameFile);
        }

        /// <summary>
        /// Получает информацию о профиле в строке
        /// </summary>
        /// <param name="I_SearchText">Строка поиска</param>
        /// <returns>Информация о документе</returns>
        public static StoredItem LoadDocumentInfoFromPath(string I_SearchText)
        {
            string F_ProfileName = ResourceStrings.CachedText004();
            // Everything after the first strSpaceSeparator becomes the profile name. When the
            // separator is absent, IndexOf returns -1, so Remove(0, 0) keeps the whole string.
            F_ProfileName = I_SearchText.Remove(0, I_SearchText.IndexOf(ResourceStrings.strSpaceSeparator()) + 1);
            // The type text is the input with its first character dropped. The next line cuts it
            // at the first occurrence of the separator followed by the profile name. Example,
            // writing S for the separator: '#ASBSC' gives the profile 'BSC' and the type 'A',
            // because the split happens at the first separator.
            string F_TypeProfile = I_SearchText.Remove(0, 1);

            // If the separator followed by the profile name is not found in the type text, IndexOf
            // returns -1 and String.Remove throws ArgumentOutOfRangeException. This happens, for
            // instance, when the input contains no separator at all.
            return BuildDocumentInfo(F_TypeProfile.Remove(F_TypeProfile.IndexOf(ResourceStrings.strSpaceSeparator() + F_ProfileName)), F_ProfileName);
        }

        /// <summary>
        /// Получает информацию о профиле
        /// </summary>
        /// <param name="I_TypeProfile">Тип профиля</param>
        /// <param name="I_ProfileName">Имя файла</param>
        /// <returns>Информция о профиле</returns>
        public static StoredItem BuildDocumentInfo(string I_TypeProfile, string I_ProfileName)
        {
            // The group name is normalised by LibraryTreeBuilder before the path is composed. The
            // composed path is both the file that is opened and the key looked up in
            // Static_Values. Table keys must therefore equal strGeometryPath plus the group,
            // strSpaceSeparator and the file name after the strPointSeparator replacement.
            I_TypeProfile = LibraryTreeBuilder.NormalizeGroupName(I_TypeProfile);
            string F_PathPartFile = ResourceStrings.strGeometryPath() + I_TypeProfile + ResourceStrings.strSpaceSeparator() + I_ProfileName.Replace(ResourceStrings.strPointSeparator(), ResourceStrings.CachedText002());

            // The file is opened from a temporary copy, while the label keeps the composed path.
            // DocumentContainsText later copies and opens the same file from that label.
            using (TempFileCopy F_PreOpenDocument = new TempFileCopy(F_PathPartFile))
            {
                StoredItem F_ReturnPartPath = new StoredItem();

                using (Document F_Document = TFlex.Application.OpenDocument(F_PreOpenDocument.TempPath, false, true))
                {
                    F_ReturnPartPath.SetLabel(F_PathPartFile);
                    F_ReturnPartPath.SetCode(I_ProfileName);
                    // The title is the profile name cut before the first CachedText002, searched
                    // ordinally in a lowercased copy. A position of 0 or not found leaves the
                    // whole name, so a name that starts with that text is not cut down to an empty
                    // title.
                    int F_IndexPoint = I_ProfileName.ToLower().IndexOf(ResourceStrings.CachedText002(), StringComparison.Ordinal);
                    F_ReturnPartPath.SetTitle(F_IndexPoint > 0 ? I_ProfileName.Remove(F_IndexPoint) : I_ProfileName);



                    // The values come from the value list of the document's external thickness
                    // variable. See ReadValueList for which variable is used and what an
                    // unparseable entry becomes.
                    F_ReturnPartPath.SetValues(ReadValueList(F_Document));

                    // These defaults apply when the path has no Static_Values entry: group ST,
                    // type SQ and the strDefaultSizes text.
                    ConnectorGroup F_TypeSteel = ConnectorGroup.ST;
                    ConnectorType F_Gost = ConnectorType.SQ;
                    string F_DefaultVariableSizes = ResourceStrings.strDefaultSizes();


                    string
                        F_Sizes = ResourceStrings.strSizeName(),
                        F_Scale = ResourceStrings.strSizesScale();


                    // Scale mode is chosen only when the document lacks the strSizeName variable
                    // but has strSizesScale. If both variables exist, the size-name variable wins
                    // and scale mode is off.
                    bool F_IsScale = !UnitScale.HasVariable(F_Document, F_Sizes) && UnitScale.HasVariable(F_Document, F_Scale);

                    (string[], bool, ConnectorGroup, ConnectorType) F_Property;
                    // TryGetValue keeps the defaults above when the exact path is not in the
                    // table. No other matching, such as by group alone, is attempted.
                    if (Static_Values.TryGetValue(F_PathPartFile, out F_Property))
                    {
                        F_TypeSteel = F_Property.Item3;
                        F_Gost = F_Property.Item4;
                        // For a table entry, the default size text is chosen as follows. A true
                        // flag gives the first candidate name, or empty for an empty array. A
                        // false flag reads the document: the strSizeName text outside scale mode,
                        // or the strSizesScale value with invariant formatting (0.5 rather than
                        // 0,5) in scale mode. The text is empty if the needed variable is missing.
                        F_DefaultVariableSizes = F_Property.Item2 ? (F_Property.Item1.Any() ? F_Property.Item1.First() : string.Empty) :
                            (!F_IsScale && UnitScale.HasVariable(F_Document, F_Sizes) ? UnitScale.GetTextValue(F_Document, F_Sizes) :
                                (F_IsScale && UnitScale.HasVariable(F_Document, F_Scale) ? UnitScale.GetVariableValue(F_Document, F_Scale).ToString(NumberFormatInfo.InvariantInfo) : string.Empty));
                    }

                    F_ReturnPartPath.SetKind(F_TypeSteel);
                    F_ReturnPartPath.SetCategory(F_Gost);


                    // The tag records which thickness variable is external:
                    // strThicknessVariablesPart if it exists and is External, else
                    // strSteelSectionSize under the same test, else CachedText004. Unlike
                    // ReadFallbackVariableValue, the second variable must also be External here.
                    Variable F_Variable1 = F_Document.FindVariable(ResourceStrings.strThicknessVariablesPart());
                    if (F_Variable1 == null || !F_Variable1.External)
                    {
                        F_Variable1 = F_Document.FindVariable(ResourceStrings.strSteelSectionSize());
                        if (F_Variable1 == null || !F_Variable1.External)
                        {
                            F_ReturnPartPath.SetTag(ResourceStrings.CachedText004());
                        }
                        else
                        {
                            F_ReturnPartPath.SetTag(ResourceStrings.strSteelSectionSize());
                        }
                    }
                    else
                    {
                        F_ReturnPartPath.SetTag(ResourceStrings.strThicknessVariablesPart());
                    }

                    // The owner follows the same rule for strStartSize and strGOST_bSizeName,
                    // again requiring External for both. This is stricter than ReadVariableValue,
                    // which accepts a non-external strGOST_bSizeName.
                    Variable F_Variable = F_Document.FindVariable(ResourceStrings.strStartSize());
                    if (F_Variable == null || !F_Variable.External)
                    {
                        F_Variable = F_Document.FindVariable(ResourceStrings.strGOST_bSizeName());
                        if (F_Variable == null || !F_Variable.External)
                        {
                            F_ReturnPartPath.SetOwner(ResourceStrings.CachedText004());
                        }
                        else
                        {
                            F_ReturnPartPath.SetOwner(ResourceStrings.strGOST_bSizeName());
                        }
                    }
                    else
                    {
                        F_ReturnPartPath.SetOwner(ResourceStrings.strStartSize());
                    }

                    // SetPath receives the default size text chosen above. SetSource receives the
                    // name of the variable that holds sizes in this document, selected by
                    // F_IsScale.
                    F_ReturnPartPath.SetPath(F_DefaultVariableSizes);

                    F_ReturnPartPath.SetSource(F_IsScale ? F_Scale : F_Sizes);

                    // All values are copied into the StoredItem before the document is discarded
                    // and closed. Leaving the using blocks on return then disposes the document
                    // and afterwards the temporary copy.
                    F_Document.CancelChanges();
                    F_Document.Close();

                    return F_ReturnPartPath;
                }
            }
        }

        /// <summary>
        /// Builds the size list from the value list of the thickness variable. The variable choice
        /// matches ReadFallbackVariableValue, but a variable that is not External yields an empty
        /// list instead of being read.
        /// </summary>
        private static List<double> ReadValueList(Document I_Document)
        {
            List<double> F_Return = new List<double>();

            Variable F_Variable1 = I_Document.FindVariable(ResourceStrings.strThicknessVariablesPart());
            if (F_Variable1 == null || !F_Variable1.External)
            {
                F_Variable1 = I_Document.FindVariable(ResourceStrings.strSteelSectionSize());
            }

            if (F_Variable1 != null)
            {
                if (F_Variable1.External)
                {
                    int F_i = 0;

                    if (F_Variable1.External)
                    {
                        // A ValueListCount below 1 leaves the list empty, as does a missing or
                        // non-external variable, so BuildDocumentInfo may store an empty value
                        // list.
                        if (F_Variable1.ValueListCount >= 1)
                        {
                            for (; F_i < F_Variable1.ValueListCount; F_i++)
                            {
                                double T1 = -1;
                                // Each entry is parsed with the invariant culture and
                                // NumberStyles.Any. On failure, TryParse sets T1 to 0, overriding
                                // the -1, and that 0 is still added. The list length therefore
                                // equals ValueListCount: entries '10', 'x' and '16' give 10, 0 and
                                // 16.
                                double.TryParse(F_Variable1.GetValueListString(F_i), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out T1);

                                F_Return.Add(T1);
                            }
                        }
                    }
                }
            }

            return F_Return;
        }

        /// <summary>
        /// Holds per-file properties keyed by the composed path that BuildDocumentInfo builds. Each
        /// entry gives candidate default size names, a flag choosing the first candidate over a
        /// document variable, the ConnectorGroup stored as the item's kind, and the ConnectorType
        /// stored as its category. The collection initializer calls Add, so two keys resolving to
        /// the same string would throw during type initialization and make the whole class
        /// unusable. Lookups use the default ordinal, case-sensitive string comparer.
        /// </summary>
        private static readonly Dictionary<string, (string[], bool, ConnectorGroup, ConnectorType)> Static_Values = new Dictionary<string, (string[], bool, ConnectorGroup, ConnectorType)>()
        {
            {ResourceStrings.eA_ProfileType_EGOST56741972Channel(),          (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.SR, ConnectorType.Sk)},
            {ResourceStrings.eB_ProfileType_EGOST56741972Channel(),          (Array.Empty<string>(), false, ConnectorGroup.SR, ConnectorType.SL)},
            {ResourceStrings.eA_ProfileType_EGOST8263893Channel(),           (Array.Empty<string>(), false, ConnectorGroup.SR, ConnectorType.Sl)},
            {ResourceStrings.eA_BendedChannel(),                             (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.SR, ConnectorType.Sh)},
            {ResourceStrings.eA_ChannelPressedWithPreparations(),            (Array.Empty<string>(), true, ConnectorGroup.SR, ConnectorType.SM)},
            {ResourceStrings.m_Rectangular(),                                (Array.Empty<string>(), true, ConnectorGroup.SR, ConnectorType.Sh)},
            {ResourceStrings.m_RectangularDistribution(),                    (Array.Empty<string>(), true, ConnectorGroup.SR, ConnectorType.Sh)},
            {ResourceStrings.m_HStructural(),                                (Array.Empty<string>(), true, ConnectorGroup.SR, ConnectorType.SI)},
            {ResourceStrings.m_HStructDistr(),                               (Array.Empty<string>(), true, ConnectorGroup.SR, ConnectorType.Sj)},
            {ResourceStrings.m_CornerUnequalShelves(),                       (Array.Empty<string>(), false, ConnectorGroup.Sr, ConnectorType.Sm)},
            {ResourceStrings.Paronite(),                                     (Array.Empty<string>(), true, ConnectorGroup.Sq, ConnectorType.SG)},
            {ResourceStrings.m_AngleEqualShelves(),                          (Array.Empty<string>(), false, ConnectorGroup.Sq, ConnectorType.Sa)},
            {ResourceStrings.m_UnequalAngleShelves(),                        (Array.Empty<string>(), false, ConnectorGroup.Sq, ConnectorType.SA)},
            {ResourceStrings.m_Angle(),                                      (Array.Empty<string>(), false, ConnectorGroup.Sq, ConnectorType.Sf)},
            {ResourceStrings.m_UnequalAngleShelvesWithGauge(),               (Array.Empty<string>(), false, ConnectorGroup.Sq, ConnectorType.Sa)},
            {ResourceStrings.Pipe2(),                                        (new []{ ResourceStrings.strNameTypeProfile()}, true, ConnectorGroup.Sq, ConnectorType.Sf)},
            {ResourceStrings.Pipe2Rack(),                                    (new []{ ResourceStrings.strNameTypeProfile(), ResourceStrings.strThickness_bSizeName()}, true, ConnectorGroup.Sq, ConnectorType.Sf)},
            {ResourceStrings.Pipe3(),                                        (Array.Empty<string>(), false, ConnectorGroup.Sq, ConnectorType.Sd)},
            {ResourceStrings.PipeOval(),                                     (Array.Empty<string>(), false, ConnectorGroup.Sq, ConnectorType.Sf)},
            {ResourceStrings.m_CorrugatedAndSectionalCircularPipeFurnace1(), (Array.Empty<string>(), false, ConnectorGroup.Sq, ConnectorType.Sf)},
            {ResourceStrings.m_CorrugatedAndSectionalCircularPipeFurnace(),  (Array.Empty<string>(), false, ConnectorGroup.Sq, ConnectorType.Sf)},
            {ResourceStrings.SquareTube2(),                                  (Array.Empty<string>(), false, ConnectorGroup.Sq, ConnectorType.Sa)},
            {ResourceStrings.rn_Straight_deformed(),                         (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.SR, ConnectorType.SI)},
            {ResourceStrings.m_RebarPeriodicPrs(),                           (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.SR, ConnectorType.Sh)},
            {ResourceStrings.m_Bent5ADC800(),                                (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.SR, ConnectorType.Sh)},
            {ResourceStrings.m_BendedRebarADC800(),                          (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.SR, ConnectorType.SI)},
            {ResourceStrings.m_BendedRebarADC800Pre2020(),                   (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.SR, ConnectorType.SI)},
            {ResourceStrings.m_PeriodicProfileReinforcement(),               (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.SR, ConnectorType.Sh)},
            {ResourceStrings.m_PeriodicProfileReinforcementA(),              (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.SR, ConnectorType.Sh)},
            {ResourceStrings.m_PeriodicProfileReinforcementB(),              (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.SR, ConnectorType.Sh)},
            {ResourceStrings.kw_Angular5ADC800(),                            (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.SR, ConnectorType.Si)},
            {ResourceStrings.m_Angular5ADC800Rel(),                          (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.SR, ConnectorType.SJ)},
            {ResourceStrings.m_TubularReinforcementRolledSquare(),           (Array.Empty<string>(), false, ConnectorGroup.SR, ConnectorType.Sj)},
            {ResourceStrings.m_Continious500Square(),                        (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.SR, ConnectorType.Sj)},
            {ResourceStrings.m_Continious500SquarePre2020(),                 (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.SR, ConnectorType.Sj)},
            {ResourceStrings.m_Continious500A3Square(),                      (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.SR, ConnectorType.Sj)},
            {ResourceStrings.m_Continious500A3SquarePre2020(),               (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.SR, ConnectorType.Sj)},
            {ResourceStrings.m_ACPTolerateSquare(),                          (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.SR, ConnectorType.SK)},
            {ResourceStrings.m_ACPTolerateSquarePre2020(),                   (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.SR, ConnectorType.SK)},
            {ResourceStrings.m_ACPTolerateSquarePre2020G4Square(),           (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.SR, ConnectorType.Sj)},
            {ResourceStrings.m_ACPTolerateSquareOld(),                       (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.SR, ConnectorType.Sj)},
            {ResourceStrings.m_Fittings3200Square(),                         (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.SR, ConnectorType.SK)},
            {ResourceStrings.m_StenKat2(),                                   (Array.Empty<string>(), false, ConnectorGroup.Sr, ConnectorType.Sm)},
            {ResourceStrings.m_Ger(),                                        (Array.Empty<string>(), false, ConnectorGroup.Sr, ConnectorType.Sm)},
            {ResourceStrings.m_ProfileType_StenKat3A(),                      (Array.Empty<string>(), false, ConnectorGroup.Sr, ConnectorType.Sm)},
            {ResourceStrings.m_StenKat5(),                                   (Array.Empty<string>(), false, ConnectorGroup.Sr, ConnectorType.Sm)},
            {ResourceStrings.m_StenKat4(),                                   (Array.Empty<string>(), false, ConnectorGroup.Sr, ConnectorType.Sm)},
            {ResourceStrings.m_ProfileType_StenKat6(),                       (Array.Empty<string>(), false, ConnectorGroup.Sr, ConnectorType.Sm)},
            {ResourceStrings.Substitute(),                                   (Array.Empty<string>(), false, ConnectorGroup.Sr, ConnectorType.SN)},
            {ResourceStrings.m_FFlangeShort(),                               (Array.Empty<string>(), false, ConnectorGroup.Sr, ConnectorType.Sm)},
            {ResourceStrings.m_MonoPrimaryBeam(),                            (Array.Empty<string>(), false, ConnectorGroup.Sr, ConnectorType.Sm)},
            {ResourceStrings.m_I(),                                          (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.Sq, ConnectorType.SQ)},
            {ResourceStrings.m_IWithFlanges(),                               (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.Sq, ConnectorType.SQ)},
            {ResourceStrings.m_IParallelFlanges(),                           (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.Sq, ConnectorType.SQ)},
            {ResourceStrings.IntermediateFlange3(),                          (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.Sq, ConnectorType.SQ)},
            {ResourceStrings.ParallelFlangeBeam(),                           (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.Sq, ConnectorType.SQ)},
            {ResourceStrings.m_StandardI(),                                  (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.Sq, ConnectorType.SQ)},
            {ResourceStrings.m_StandardI2(),                                 (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.Sq, ConnectorType.SQ)},
            {ResourceStrings.ThinWallChannelSection(),                       (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.Sq, ConnectorType.rZ)},
            {ResourceStrings.m_Channel(),                                    (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.Sq, ConnectorType.rz)},
            {ResourceStrings.m_UChannel(),                                   (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.Sq, ConnectorType.SA)},
            {ResourceStrings.m_ChannelFurnace(),                             (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.Sq, ConnectorType.Sa)},
            {ResourceStrings.NarrowedChannel(),                              (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.Sq, ConnectorType.SB)},
            {ResourceStrings.m_UnequalShelfChannel(),                        (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.Sq, ConnectorType.SC)},
            {ResourceStrings.m__T(),                                         (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.Sq, ConnectorType.Sc)},
            {ResourceStrings.m_ZBeam(),                                      (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.Sq, ConnectorType.SD)},
            {ResourceStrings.m_Zet(),                                        (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.Sq, ConnectorType.Sd)},
            {ResourceStrings.rib(),                                          (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.Sq, ConnectorType.SE)},
            {ResourceStrings.imperf1(),                                      (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.Sq, ConnectorType.Se)},
            {ResourceStrings.bead(),                                         (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.Sq, ConnectorType.SF)},
            {ResourceStrings.m_Sigma(),                                      (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.Sq, ConnectorType.Sf)},
            {ResourceStrings.m_UnequalChanelSigmaFrame(),                    (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.Sq, ConnectorType.Sf)},
            {ResourceStrings.m_Haku(),                                       (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.Sq, ConnectorType.Sf)},
            {ResourceStrings.m_UnequalChannel(),                             (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.Sq, ConnectorType.Sf)},
            {ResourceStrings.m_NoRelProf(),                                  (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.Sq, ConnectorType.Sf)},
            {ResourceStrings.m_UnequalAnglesShelvesProf(),                   (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.Sq, ConnectorType.Sf)},
            {ResourceStrings.m_SaddleProfC(),                                (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.Sq, ConnectorType.Sf)},
            {ResourceStrings.m_FurnaceUChannel(),                            (Array.Empty<string>(), false, ConnectorGroup.SR, ConnectorType.SQ)},
            {ResourceStrings.m_FurnaceUChannelBase210(),                     (Array.Empty<string>(), false, ConnectorGroup.SR, ConnectorType.SQ)},
            {ResourceStrings.m_FurnaceUChannelRabbet(),                      (Array.Empty<string>(), false, ConnectorGroup.SR, ConnectorType.SQ)},
            {ResourceStrings.m_FurnaceUChannelRabbetBase210(),               (Array.Empty<string>(), false, ConnectorGroup.SR, ConnectorType.SQ)},
            {ResourceStrings.m_BendedFurnaceUChannel(),                      (Array.Empty<string>(), false, ConnectorGroup.SR, ConnectorType.SQ)},
            {ResourceStrings.m_BaccettaFromFurnaceUChannel(),                (Array.Empty<string>(), false, ConnectorGroup.SR, ConnectorType.SQ)},
            {ResourceStrings.m_MSecFurnChan(),                               (Array.Empty<string>(), false, ConnectorGroup.SR, ConnectorType.SQ)},
            {ResourceStrings.m_ULProfile(),                                  (Array.Empty<string>(), false, ConnectorGroup.SR, ConnectorType.SJ)},
            {ResourceStrings.m_WBeam(),                                      (Array.Empty<string>(), false, ConnectorGroup.SR, ConnectorType.SQ)},
            {ResourceStrings.m_BeamLJW(),                                    (Array.Empty<string>(), false, ConnectorGroup.SR, ConnectorType.SJ)},
            {ResourceStrings.m_TDirt(),                                      (Array.Empty<string>(), false, ConnectorGroup.SR, ConnectorType.SJ)},
            {ResourceStrings.m_TVIndxt(),                                    (Array.Empty<string>(), false, ConnectorGroup.SR, ConnectorType.Si)},
            {ResourceStrings.m_CBeam(),                                      (Array.Empty<string>(), false, ConnectorGroup.SR, ConnectorType.SI)},
            {ResourceStrings.m_C65286Indxt(),                                (Array.Empty<string>(), false, ConnectorGroup.SR, ConnectorType.Sh)},
            {ResourceStrings.m_C100286Indxt(),                               (Array.Empty<string>(), false, ConnectorGroup.SR, ConnectorType.SI)},
            {ResourceStrings.m_IWithParallelFlanges(),                       (Array.Empty<string>(), false, ConnectorGroup.Sr, ConnectorType.SQ)},
            {ResourceStrings.m_WBeamWithParallelFlanges(),                   (Array.Empty<string>(), false, ConnectorGroup.Sr, ConnectorType.SQ)},
            {ResourceStrings.m_DoubleWithParallelFlanges(),                  (Array.Empty<string>(), false, ConnectorGroup.Sr, ConnectorType.SQ)},
            {ResourceStrings.StandardW(),                                    (Array.Empty<string>(), false, ConnectorGroup.Sr, ConnectorType.SQ)},
            {ResourceStrings.HandW(),                                        (Array.Empty<string>(), false, ConnectorGroup.Sr, ConnectorType.SQ)},
            {ResourceStrings.WBeam(),                                        (Array.Empty<string>(), false, ConnectorGroup.Sr, ConnectorType.SQ)},
            {ResourceStrings.m_WBeamWithWideFlanges(),                       (Array.Empty<string>(), false, ConnectorGroup.Sr, ConnectorType.Sm)},
            {ResourceStrings.m_Omeg(),                                       (Array.Empty<string>(), false, ConnectorGroup.Sq, ConnectorType.SQ)},
            {ResourceStrings.FurnaceOmega(),                                 (Array.Empty<string>(), false, ConnectorGroup.Sq, ConnectorType.SQ)},
            {ResourceStrings.SectionProfVertDataPart(),                      (Array.Empty<string>(), false, ConnectorGroup.Sq, ConnectorType.SQ)},
            {ResourceStrings.m_OmegProfileType(),                            (Array.Empty<string>(), false, ConnectorGroup.Sq, ConnectorType.SQ)},
            {ResourceStrings.m_E(),                                          (Array.Empty<string>(), false, ConnectorGroup.Sq, ConnectorType.SQ)},
            {ResourceStrings.m_EKW(),                                        (Array.Empty<string>(), false, ConnectorGroup.Sq, ConnectorType.SQ)},
            {ResourceStrings.m_PSLProfCeiling(),                             (Array.Empty<string>(), false, ConnectorGroup.Sq, ConnectorType.Sf)},
            {ResourceStrings.m_EProfilFurnace(),                             (Array.Empty<string>(), false, ConnectorGroup.Sq, ConnectorType.SQ)},
            {ResourceStrings.m_OvalProfile(),                                (Array.Empty<string>(), false, ConnectorGroup.Sq, ConnectorType.SQ)},
            {ResourceStrings.m_SaddleProfS(),                                (Array.Empty<string>(), false, ConnectorGroup.Sq, ConnectorType.Sf)},
            {ResourceStrings.m_SaddleProfA(),                                (Array.Empty<string>(), false, ConnectorGroup.Sq, ConnectorType.SA)},
            {ResourceStrings.m_SaddleProfA1(),                               (Array.Empty<string>(), false, ConnectorGroup.Sq, ConnectorType.Sf)},
            {ResourceStrings.m_TurnElementS(),                               (Array.Empty<string>(), false, ConnectorGroup.Sq, ConnectorType.SE)},
            {ResourceStrings.m_GP(),                                         (Array.Empty<string>(), false, ConnectorGroup.Sq, ConnectorType.Sc)},
            {ResourceStrings.m_AngleTurn(),                                  (Array.Empty<string>(), false, ConnectorGroup.Sq, ConnectorType.Sd)},
            {ResourceStrings.m_NaturalConturOpenOutside(),                   (Array.Empty<string>(), false, ConnectorGroup.Sq, ConnectorType.SD)},
            {ResourceStrings.m_NaturalConturOpenMiddle(),                    (Array.Empty<string>(), false, ConnectorGroup.Sq, ConnectorType.SB)},
            {ResourceStrings.m_NaturalConturOpenInside(),                    (Array.Empty<string>(), false, ConnectorGroup.Sq, ConnectorType.SC)},
            {ResourceStrings.m_NaturalContour(),                             (Array.Empty<string>(), false, ConnectorGroup.Sq, ConnectorType.Sb)},
            {ResourceStrings.m_Plate(),                                      (Array.Empty<string>(), false, ConnectorGroup.SR, ConnectorType.Sj)},
            {ResourceStrings.m_A_Plate(),                                    (new []{ ResourceStrings.CachedText004(), ResourceStrings.strLargerProfileName(), ResourceStrings.strNameSize()}, true, ConnectorGroup.SR, ConnectorType.Sj)},
            {ResourceStrings.m_CircularSectionsSteel82091970(),              (Array.Empty<string>(), false, ConnectorGroup.ST, ConnectorType.SQ)},
            {ResourceStrings.PipeElectric(),                                 (Array.Empty<string>(), false, ConnectorGroup.ST, ConnectorType.SQ)},
            {ResourceStrings.PipeElectric631950(),                           (Array.Empty<string>(), false, ConnectorGroup.ST, ConnectorType.SQ)},
            {ResourceStrings.m_GOST8772049(),                                (Array.Empty<string>(), false, ConnectorGroup.ST, ConnectorType.SQ)},
            {ResourceStrings.Gas(),                                          (Array.Empty<string>(), false, ConnectorGroup.ST, ConnectorType.SQ)},
            {ResourceStrings.Water(),                                        (Array.Empty<string>(), false, ConnectorGroup.ST, ConnectorType.SQ)},
            {ResourceStrings.m_PipeFilledWithConcrete(),                     (Array.Empty<string>(), false, ConnectorGroup.ST, ConnectorType.SQ)},
            {ResourceStrings.m_PipeFilledWithConcreteWater2014(),            (Array.Empty<string>(), false, ConnectorGroup.ST, ConnectorType.SQ)},
            {ResourceStrings.m_CircularSecionSteelPipes8731177(),            (Array.Empty<string>(), false, ConnectorGroup.ST, ConnectorType.SQ)},
            {ResourceStrings.m_BCircularSecionSteelPipes8731177(),           (Array.Empty<string>(), false, ConnectorGroup.ST, ConnectorType.SQ)},
            {ResourceStrings.m_CircularSecionECircularCast8731177(),         (Array.Empty<string>(), false, ConnectorGroup.ST, ConnectorType.SQ)},
            {ResourceStrings.m_CircularSecionETOPGAS8731177(),               (Array.Empty<string>(), false, ConnectorGroup.ST, ConnectorType.SQ)},
            {ResourceStrings.m_CircularSecionELSTK8731177(),                 (Array.Empty<string>(), false, ConnectorGroup.ST, ConnectorType.SQ)},
            {ResourceStrings.CasingPipes631950LengthDetails(),               (Array.Empty<string>(), false, ConnectorGroup.ST, ConnectorType.SQ)},
            {ResourceStrings.m_BCircularSecionSteelPipes(),                  (Array.Empty<string>(), false, ConnectorGroup.ST, ConnectorType.SQ)},
            {ResourceStrings.m_ECircularSecionSteelPipes(),                  (Array.Empty<string>(), false, ConnectorGroup.ST, ConnectorType.SQ)},
            {ResourceStrings.m_ETOPGAS(),                                    (Array.Empty<string>(), false, ConnectorGroup.ST, ConnectorType.SQ)},
            {ResourceStrings.m_ELST(),                                       (Array.Empty<string>(), false, ConnectorGroup.ST, ConnectorType.SQ)},
            {ResourceStrings.m_CircularSectionsSteel8731177(),               (Array.Empty<string>(), false, ConnectorGroup.ST, ConnectorType.SQ)},
            {ResourceStrings.m_BelSteelPipeSizes(),                          (Array.Empty<string>(), false, ConnectorGroup.ST, ConnectorType.SQ)},
            {ResourceStrings.m_DoubleAsymmetricPipe(),                       (Array.Empty<string>(), false, ConnectorGroup.ST, ConnectorType.SQ)},
            {ResourceStrings.m_BelSteelPipeSizes5389198617(),                (Array.Empty<string>(), false, ConnectorGroup.ST, ConnectorType.SQ)},
            {ResourceStrings.m_E4053099(),                                   (Array.Empty<string>(), false, ConnectorGroup.Ss, ConnectorType.Sf)},
            {ResourceStrings.HollowRound20051(),                             (Array.Empty<string>(), false, ConnectorGroup.Ss, ConnectorType.Sf)},
            {ResourceStrings.HollowRound20052(),                             (Array.Empty<string>(), false, ConnectorGroup.Ss, ConnectorType.Sf)},
            {ResourceStrings.Cravat18601(),                                  (Array.Empty<string>(), false, ConnectorGroup.Sr, ConnectorType.Sm)},
            {ResourceStrings.m_Size18601(),                                  (Array.Empty<string>(), false, ConnectorGroup.Sr, ConnectorType.Sm)},
        };
    }
}
