/*
 * Holds one ModeKind value, Basic by default, and turns it into a display label or numeric text,
 * or sets it from text or from a PatternKind. GetLabel maps the named modes onto four standard
 * designations, with Full and FullAlt sharing one.
 */
using App.Dialogs;
using Dialogs;
using System;

namespace App.Ranges
{
    public class ModeOption
    {
        private ModeKind mode;
        public ModeKind GetMode()
        {
            return mode;
        }
        public void SetMode(ModeKind a)
        {
            mode = a;
        }
        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public ModeOption()
        {
            SetMode(ModeKind.Basic);
        }
        public string GetLabel()
        {
            switch (GetMode())
            {
                // Sits with Basic, so None and any value cast in from an out-of-range integer,
                // such as 9, get the Basic label.
                default:
                case ModeKind.Basic:
                    return StandardDesignations.SixthStandardText;
                case ModeKind.Extended:
                    return StandardDesignations.EighthStandardText;
                case ModeKind.ExtendedAlt:
                    return StandardDesignations.SeventhStandardText;
                case ModeKind.Full:
                case ModeKind.FullAlt:
                    return StandardDesignations.NinthStandardText;
            }
        }
        public static string LabelFor(ModeKind a)
        {
            // Uses a temporary instance so the static call reuses GetLabel's mapping.
            var b = new ModeOption();
            b.SetMode(a);
            return b.GetLabel();
        }

        public string ModeCode()
        {
            return Convert.ToInt32(GetMode()).ToString();
        }

        public void ParseMode(string a)
        {
            int b = 1;
            // Non-integer text leaves the mode unchanged; any integer is cast without a range
            // check, so "4" gives Full and "42" gives an unnamed value.
            if (int.TryParse(a, out b)) { SetMode((ModeKind)b); }
        }

        public void ApplyKind(PatternKind kind)
        {
            if (kind == PatternKind.Undefined)
            {
                SetMode(ModeKind.None);
                return;
            }
            SetMode((ModeKind)kind);
        }

        public enum ModeKind : int
        {
            None = 0,
            Basic = 1,
            Extended = 2,
            ExtendedAlt = 3,
            Full = 4,
            FullAlt = 5,
        }
    }
}
