using System;
using System.Collections.Generic;
using System.Linq;
using BoltVariables;
using Sessions;
using TFlex.Model;

namespace ParameterModel
{
    /// <summary>The bolted-connection command's calls.</summary>
    public static partial class ParameterBinder
    {
        /// <summary>The array takes its rows back from its parameters: a row a plate, each plate's bore hole made or not as its row says.</summary>
        public static void Restore(LinearBoltArray array)
        {
            if (array?.Parameters == null || array.Parameters.Count == 0)
                return;
            array.RowCount = array.Parameters.Count;
            BoreHoleVars[] holes = array.Fragment.BoreHoles;
            foreach (ParameterRow row in array.Parameters.Where(row => row.RowNumber < holes.Length))
                holes[row.RowNumber].IsEnabled = row.NeedsClearance || !array.HasThreadedPart;
        }

        /// <summary>The bolt's bore holes go into the plates' hole rows: each row's hole takes its bore hole's diameter.</summary>
        public static void Apply(LinearBoltArray array)
        {
            if (array == null)
                return;
            BoreHoleVars[] holes = array.Fragment.BoreHoles;
            for (int row = 0; row < holes.Length && row + 1 < array.HoleRows.Count; row++)
            {
                if (holes[row].Diameter > 0)
                    array.HoleRows[row + 1].GetDiameter().Value = holes[row].Diameter;
            }
        }

        /// <summary>A row a picked part, in the order they were picked.</summary>
        public static List<ParameterRow> BuildParameters(Document document, List<ObjectLink> nodes, FaceSlot firstFace, FaceSlot secondFace, List<FragmentRecord> parts)
        {
            var rows = new List<ParameterRow>();
            if (parts == null)
                return rows;
            for (int i = 0; i < parts.Count; i++)
            {
                if (document.GetObjectById((ObjectId)parts[i].PartId) != null)
                    rows.Add(new ParameterRow(rows.Count, parts[i].PartId, parts[i].Mode, parts[i].NeedsClearance));
            }
            return rows;
        }

        /// <summary>The bolt with a bore hole a row: a row's plate takes one unless the bolt is threaded into it.</summary>
        public static FragmentParams Merge(FragmentParams fragment, List<ParameterRow> rows)
        {
            FragmentParams merged = (fragment ?? new FragmentParams()).Copy();
            if (rows == null)
                return merged;
            foreach (ParameterRow row in rows.Where(row => row.RowNumber < merged.BoreHoles.Length))
                merged.BoreHoles[row.RowNumber].IsEnabled = row.NeedsClearance;
            return merged;
        }

        /// <summary>The array's bolt as a mark: its thread the first bore hole's diameter, threaded when a part takes the thread.</summary>
        public static Attachments.ReferenceHandle GetMark(LinearBoltArray array)
        {
            var mark = new Attachments.ReferenceHandle();
            BoreHoleVars[] holes = array.Fragment.BoreHoles;
            mark.j().f().e().Value = holes.Length > 0 ? holes[0].Diameter : 0d;
            mark.j().f().A(array.HasThreadedPart ? States.ActiveState.Threaded : States.ActiveState.Clearance);
            return mark;
        }
    }
}
