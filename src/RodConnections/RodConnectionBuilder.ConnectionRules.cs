/*
 * Collects rod connection ends from a view model's records and passes each chosen pair to
 * BuildConnection with per-pair flags and an offset. ApplyConnections builds parallel lists of
 * ends, model objects and faces for all records and for the selected records, and opens a document
 * change. OrderConnectionPairs then rearranges the first set in place so that aligned ends become
 * neighbours. Each pair is numbered from 1, and CheckConnectionRule, CanConnect and
 * GetConnectionOffset turn the connection kind, the record and that number into BuildConnection
 * arguments. Separate helpers map type strings to weights and write dimension parameters onto a
 * fragment.
 */
namespace RodConnections
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using App.Strings;
    using ParameterDialogs;
    using RodConnectionCommands;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Geometry;
    using AlignMode = Kernel.AlignMode;
    using Logger = Kernel.Logger;
    using J;
    using a;

    public partial class RodConnectionBuilder
    {
        /// <summary>
        /// Maps a type string to a weight. The plain codes "1" to "5" give 1.0 and "6" and "8" give
        /// 1.6. After that, string-table entries are checked in order and the first equal one wins,
        /// and a string matched by nothing gives 0.
        /// </summary>
        private double GetCodeWeight(string type)
        {
            switch (type)
            {
                case "1": return 1.0;
                case "2": return 1.0;
                case "3": return 1.0;
                case "4": return 1.0;
                case "5": return 1.0;
                case "6": return 1.6;
                case "8": return 1.6;
            }

            // Reached only when the switch found no digit code, and each == here is an ordinal
            // string comparison.
            if (type == StringTable.GetString331()) return 1.0;
            if (type == StringTable.GetString332()) return 1.0;
            if (type == StringTable.GetString333()) return 1.0;
            if (type == StringTable.GetString334()) return 2.0;
            if (type == StringTable.GetString323()) return 2.5;
            if (type == StringTable.GetString325()) return 3.0;
            if (type == StringTable.GetString327()) return 3.0;
            if (type == StringTable.GetString324()) return 3.0;
            if (type == StringTable.GetString329()) return 4.0;
            if (type == StringTable.GetString330()) return 4.0;
            if (type == StringTable.GetString328()) return 4.0;
            if (type == StringTable.GetString326()) return 5.0;
            if (type == StringTable.GetString335()) return 8.0;
            if (type == StringTable.GetString338()) return 8.0;
            if (type == StringTable.GetString336()) return 10.0;
            if (type == StringTable.GetString337()) return 10.0;

            return 0;
        }

        /// <summary>
        /// Gives a second weight for a subset of the same string-table keys, each at least its
        /// GetCodeWeight value. For example, GetString323 gives 2.5 there and 3.0 here, and keys
        /// not listed give 0.
        /// </summary>
        private double GetSecondaryCodeWeight(string type)
        {
            if (type == StringTable.GetString323()) return 3.0;
            if (type == StringTable.GetString324()) return 4.0;
            if (type == StringTable.GetString325()) return 4.0;
            if (type == StringTable.GetString326()) return 6.0;
            if (type == StringTable.GetString327()) return 4.0;
            if (type == StringTable.GetString328()) return 5.0;
            if (type == StringTable.GetString329()) return 4.0;
            if (type == StringTable.GetString330()) return 5.0;

            return 0;
        }

        private void ApplyDimensionText(Fragment3D fragment, bool use_strict_values, int number, double Ldd, string nomprefix)
        {
            // The prefix is stored twice, first verbatim as text and then as a number parsed from
            // it.
            ParameterWriter.SET_STRICTVALUE(fragment, StringTable.GetString339(), nomprefix);

            double d0 = 0;
            // Parsing uses a fixed culture from the string table, so the decimal separator does
            // not follow machine settings. If parsing fails, TryParse leaves d0 at 0, so a
            // non-numeric prefix is written as 0.
            double.TryParse(nomprefix, System.Globalization.NumberStyles.Float, new System.Globalization.CultureInfo(StringTable.GetString306()), out d0);
            ParameterWriter.SET_STRICTVALUE(fragment, StringTable.GetString340(), d0, StringTable.GetString86());

            this.ApplyDimension(fragment, use_strict_values, number, Ldd);
        }

        private void ApplyDimension(Fragment3D fragment, bool use_strict_values, int number, double Ldd)
        {
            // Only Ldd is written here, with the same GetString86 argument that ApplyDimensionText
            // passes.
            ParameterWriter.SET_STRICTVALUE(fragment, StringTable.GetString67(), Ldd, StringTable.GetString86());
        }

        /// <summary>
        /// Добавить соединение
        /// </summary>
        public void ApplyConnections(RodViewModelBase record, string nomprefix)
        {
            // The connection kind decides both the reordering in OrderConnectionPairs and the
            // per-number rules below.
            AlignMode r_type_connection = record.Category();

            // Index k in each FLAT_SMOOTH list refers to the same record out of all records, and
            // the HARD_RDEFORM lists do the same for selected records. Any reorder or padding must
            // keep each set's lists equally long and aligned.
            var FLAT_SMOOTH = record.Records().Select(r => r.STORED_POSITION).ToList();
            var HARD_RDEFORM = record.SelectedRecords().Select(r => r.STORED_POSITION).ToList();

            var FLAT_SMOOTH_obj = record.Records().Select(r => r.STORED_POSITION_model_object).ToList();
            var HARD_RDEFORM_obj = record.SelectedRecords().Select(r => r.STORED_POSITION_model_object).ToList();

            var FLAT_SMOOTH_faces = record.Records().Select(r => r.STORED_FACE_model_object).ToList();
            var HARD_RDEFORM_faces = record.SelectedRecords().Select(r => r.STORED_FACE_model_object).ToList();

            String geometric_nomprefix = nomprefix;

            bool ISFLAT = record.IsVisible();
            bool max_1_lower = record.IsLocked();

            // The change is opened before the checks below, so any early return happens after
            // BeginChanges.
            this.document.BeginChanges(this.changeName);
            this.ChangeLabel = geometric_nomprefix;

            if (FLAT_SMOOTH == null || FLAT_SMOOTH_faces == null || FLAT_SMOOTH_obj == null)
            { Logger.Information(StringTable.GetString341()); return; }

            if (HARD_RDEFORM == null || HARD_RDEFORM_faces == null || HARD_RDEFORM_obj == null)
            { Logger.Information(StringTable.GetString341()); return; }

            // Reorders the first three lists in place and may insert null placeholders after
            // unpaired ends. For the second set only the face list is touched, and all its entries
            // become null.
            this.OrderConnectionPairs(FLAT_SMOOTH, FLAT_SMOOTH_obj, FLAT_SMOOTH_faces, HARD_RDEFORM, HARD_RDEFORM_faces, r_type_connection);

            // резервация
            if (FLAT_SMOOTH.Count == 0)
            {
                // A single null entry per list makes the loops below run at least once, so
                // BuildConnection is still called with null for the missing end.
                FLAT_SMOOTH.Add(null);
                FLAT_SMOOTH_obj.Add(null);
                FLAT_SMOOTH_faces.Add(null);
            }
            if (HARD_RDEFORM.Count == 0)
            {
                HARD_RDEFORM.Add(null);
                HARD_RDEFORM_obj.Add(null);
                HARD_RDEFORM_faces.Add(null);
            }
            // Stops if padding or reordering left a set's parallel lists with different lengths,
            // which would misalign the indexing in the loop.
            if (FLAT_SMOOTH.Count != FLAT_SMOOTH_obj.Count || FLAT_SMOOTH.Count != FLAT_SMOOTH_faces.Count)
            { Logger.Information(StringTable.GetString341()); return; }

            if (HARD_RDEFORM.Count != HARD_RDEFORM_obj.Count || HARD_RDEFORM.Count != HARD_RDEFORM_faces.Count)
            { Logger.Information(StringTable.GetString341()); return; }

            // If IsVisible is false only the first end of the first set is used, and if IsLocked
            // is false only the first selected end. For example, 4 and 3 entries give 12 pairs
            // with both flags true and 1 pair with both false.
            int fsc = FLAT_SMOOTH.Count;
            if (!ISFLAT) { fsc = 1; }
            int hrc = HARD_RDEFORM.Count;
            if (!max_1_lower) { hrc = 1; }
            // Counts pairs across both loops starting at 1, so the rule methods see 1, 2, 3 and
            // can treat odd and even pairs differently.
            int number = 0;
            ModelObject _3dModel_object = null;
            // в цикле проходит по всем комбинациям соединений гладких и арматурных стержней
            for (int i = 0; i < fsc; ++i)
            {
                for (int j = 0; j < hrc; ++j)
                {
                    ModelObject __3dModel_object = HARD_RDEFORM_obj[j];
                    number++;

                    // Both flags come from the same rule check, so they are equal for any pair.
                    var allow_substitution = this.CanConnect(r_type_connection, record, number);
                    var use_strict_values = this.CheckConnectionRule(r_type_connection, record, number);
                    var Ldd = this.GetConnectionOffset(r_type_connection, record, number);

                    // With IsLocked false, hrc is 1, so from the second outer pass on the second
                    // model object is the one returned by the previous BuildConnection rather than
                    // HARD_RDEFORM_obj[0]. Each connection thus builds on the last.
                    if (max_1_lower == false && _3dModel_object != null) { __3dModel_object = _3dModel_object; }

                    // The result is kept across iterations for the chaining step above.
                    _3dModel_object = this.BuildConnection(
                        r_type_connection,
                        FLAT_SMOOTH[i], HARD_RDEFORM[j],
                        FLAT_SMOOTH_obj[i], __3dModel_object,
                        FLAT_SMOOTH_faces[i], HARD_RDEFORM_faces[j],
                        record, geometric_nomprefix, use_strict_values, allow_substitution, false, true, Ldd);
                }
            }
        }

        /// <summary>
        /// Возвращает allow_substitution
        /// </summary>
        private bool CanConnect(AlignMode e_type_connection, RodViewModelBase c_fr2db, int number)
        {
            // Gives the same result as CheckConnectionRule for the same arguments.
            return this.CheckConnectionRule(e_type_connection, c_fr2db, number);
        }

        /// <summary>
        /// For PF, RR and Support kinds, returns false on even-numbered pairs when the record's
        /// mode value equals 1. RodConnectionRR_180 is false for every pair, and all other cases
        /// return true. For example, PF with mode flag 1 gives true, false, true, false for numbers
        /// 1 to 4.
        /// </summary>
        private bool CheckConnectionRule(AlignMode e_type_connection, RodViewModelBase c_fr2db, int number)
        {
            switch (e_type_connection)
            {
                case AlignMode.RodConnectionPF:
                    // A record of another type makes the cast null, and the rule then allows the
                    // pair.
                    ReportModel c_fr2db_downcast_PF = c_fr2db as ReportModel;
                    if (c_fr2db_downcast_PF != null && c_fr2db_downcast_PF.GetModeFlag() == 1 && number % 2 == 0)
                        return false;
                    break;

                case AlignMode.RodConnectionRR:
                    if ((c_fr2db as SectionModel).Label == 1 && number % 2 == 0)
                        return false;
                    break;

                case AlignMode.SupportConnection:
                    ProfileParameters c_fr2db_downcast_S = c_fr2db as ProfileParameters;
                    if (c_fr2db_downcast_S != null && c_fr2db_downcast_S.Keywords() == 1 && number % 2 == 0)
                        return false;
                    break;

                case AlignMode.RodConnectionRR_180:
                    return false;

                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// Возвращает Ldd
        /// </summary>
        private double GetConnectionOffset(AlignMode e_type_connection, RodViewModelBase c_fr2db, int number)
        {
            // The offset is half the difference between a size value and the record's height. For
            // PF with State() 20 and Height() 12 it is 10 - 6 = 4. Other kinds, and records whose
            // cast yields null, give 0.
            switch (e_type_connection)
            {
                case AlignMode.RodConnectionPF:
                    ReportModel c_fr2db_downcast_PF = c_fr2db as ReportModel;
                    if (c_fr2db_downcast_PF != null)
                        return c_fr2db_downcast_PF.State() / 2d - ((RodViewModelBase)c_fr2db_downcast_PF).Height() / 2d;
                    break;

                case AlignMode.RodConnectionRR:
                    SectionModel c_fr2db_downcast_RR = c_fr2db as SectionModel;
                    if (c_fr2db_downcast_RR != null)
                        return c_fr2db_downcast_RR.Keywords / 2d - ((RodViewModelBase)c_fr2db_downcast_RR).Height() / 2d;
                    break;

                default:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Reorders the first set of lists so that ends ArePointsAligned reports as aligned sit at
        /// neighbouring indices, and follows each unaligned end with a null entry. The lists are
        /// changed in place because ApplyConnections keeps using its own references to them.
        /// </summary>
        private void OrderConnectionPairs(List<ConnectionEnd> list_2of2_smt, List<ModelObject> list_2of2_smt_object, List<ModelFace> list_2of2_smt_face,
                                          List<ConnectionEnd> list_2of2_smt2, List<ModelFace> list_2of2_smt2_face, AlignMode c_fr2db_type)
        {
            // Null or empty lists, or a kind other than PF, RR and Support, leave every list
            // unchanged, including the second face list.
            if (list_2of2_smt == null || list_2of2_smt2 == null ||
                list_2of2_smt.Count == 0 || list_2of2_smt2.Count == 0 ||
                (c_fr2db_type != AlignMode.RodConnectionPF &&
                  c_fr2db_type != AlignMode.RodConnectionRR &&
                  c_fr2db_type != AlignMode.SupportConnection))
                return;

            // indices_rods[k] holds the index of the end aligned with end k, or -1 if none was
            // found. For each i, the first later matching j is taken.
            List<int> indices_rods = new List<int>(Enumerable.Repeat(-1, list_2of2_smt.Count));
            for (int i = 0; i < list_2of2_smt.Count; ++i)
                for (int j = i + 1; j < list_2of2_smt.Count; ++j)
                    if (this.ArePointsAligned(list_2of2_smt[i], list_2of2_smt[j]))
                    {
                        indices_rods[i] = j;
                        indices_rods[j] = i;
                        break;
                    }

            // перестановочный алгоритм с учетом дубликатов
            for (int i = 0; i < list_2of2_smt.Count - 1; ++i)
                if (indices_rods[i] != -1 && indices_rods[i + 1] != -1)
                    if (indices_rods[i] != i + 1 || indices_rods[i + 1] != i)
                        if (i <= 0 || indices_rods[i] != i - 1 || indices_rods[i - 1] != i)
                        {
                            //Swap
                            ConnectionEnd tmp = list_2of2_smt[indices_rods[i]];
                            // Brings i's partner into slot i+1 by swapping it with whatever is
                            // there, in all three lists at once so they stay aligned. The checks
                            // above skip i when it already neighbours its partner at i+1 or i-1.
                            list_2of2_smt[indices_rods[i]] = list_2of2_smt[i + 1];
                            list_2of2_smt[i + 1] = tmp;
                            ModelObject tmpObject = list_2of2_smt_object[indices_rods[i]];
                            list_2of2_smt_object[indices_rods[i]] = list_2of2_smt_object[i + 1];
                            list_2of2_smt_object[i + 1] = tmpObject;
                            ModelFace tmpFace = list_2of2_smt_face[indices_rods[i]];
                            list_2of2_smt_face[indices_rods[i]] = list_2of2_smt_face[i + 1];
                            list_2of2_smt_face[i + 1] = tmpFace;

                            // Updates the partner table to match. The end moved out of i+1 now
                            // sits at the old partner slot, so its own partner must point there,
                            // and then i and i+1 point at each other. For example, A,B,C,D with
                            // A↔C and B↔D gives [2,3,0,1], and at i=0 the swap yields A,C,B,D and
                            // the table [1,0,3,2].
                            indices_rods[indices_rods[i + 1]] = indices_rods[i];
                            indices_rods[indices_rods[i]] = indices_rods[i + 1];
                            indices_rods[i + 1] = i;
                            indices_rods[i] = i + 1;
                        }

            // Builds new lists so a null can follow each unpaired end without shifting indices
            // during the scan. For example, A,C,B,D,E with only E unpaired becomes A,C,B,D,E,null.
            List<ConnectionEnd> new_list = new List<ConnectionEnd>();
            List<ModelObject> new_list_object = new List<ModelObject>();
            List<ModelFace> new_list_face = new List<ModelFace>();
            for (int i = 0; i < list_2of2_smt.Count; ++i)
            {
                ConnectionEnd rod = list_2of2_smt[i];
                if (indices_rods[i] != -1)
                {
                    new_list.Add(rod);
                    new_list_object.Add(list_2of2_smt_object[i]);
                    new_list_face.Add(list_2of2_smt_face[i]);
                }
                else
                {
                    new_list.Add(rod);
                    new_list_object.Add(list_2of2_smt_object[i]);
                    new_list_face.Add(list_2of2_smt_face[i]);

                    new_list.Add(null);
                    new_list_object.Add(null);
                    new_list_face.Add(null);
                }
            }
            //2 список в любом случае
            for (int i = 0; i < list_2of2_smt2.Count; ++i)
                list_2of2_smt2_face[i] = null;

            // Copies back into the caller's list objects instead of assigning new ones, since only
            // those objects are visible to ApplyConnections.
            list_2of2_smt.Clear(); list_2of2_smt.AddRange(new_list);
            list_2of2_smt_object.Clear(); list_2of2_smt_object.AddRange(new_list_object);
            list_2of2_smt_face.Clear(); list_2of2_smt_face.AddRange(new_list_face);
        }
    }
}
