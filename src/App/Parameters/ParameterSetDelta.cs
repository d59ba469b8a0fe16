/*
 * Holds a partial update for a ParameterSet and applies it through MergeFrom. MergeFrom copies a
 * field into the target only when the delta's value is not that field's unset marker: -1.0 for
 * numbers, the Message64 text for Tag and ProfileKind.None for Profile. The parameterless
 * constructor starts with every field unset, and the copying constructor takes every value from an
 * existing set. The item list is either replaced or extended depending on AppendItems, and the six
 * boolean flags have no marker at all.
 */
namespace App.Parameters
{
    using App.Dialogs;
    using F;
    using TFlex.Model;

    public class ParameterSetDelta : ParameterSet
    {
        /// <summary>
        /// False makes MergeFrom replace the target's items; true adds only the items the target
        /// lacks. Both constructors leave it false.
        /// </summary>
        private bool appendItems;

        public bool AppendItems
        {
            get => this.appendItems;
            set => this.appendItems = value;
        }

        public ParameterSetDelta()
        {
            this.InitializeUnset();
        }

        /// <summary>
        /// Copies each field of source, items included, and marks nothing unset, so a merge from
        /// the result overwrites every target field whose value here is not a marker. source must
        /// not be null.
        /// </summary>
        public ParameterSetDelta(ParameterSet source)
        {
            base.Active = source.Active;
            base.Width = source.Width;
            base.Length = source.Length;
            base.Height = source.Height;
            base.Depth = source.Depth;
            base.Offset = source.Offset;
            base.Thickness = source.Thickness;
            base.MaxLength = source.MaxLength;
            base.MinLength = source.MinLength;
            base.Diameter = source.Diameter;
            base.OuterDiameter = source.OuterDiameter;
            base.Angle = source.Angle;
            base.Visible = source.Visible;
            base.Locked = source.Locked;
            base.Hidden = source.Hidden;
            base.Level = source.Level;
            base.Segments = source.Segments;
            base.Ribs = source.Ribs;
            base.Teeth = source.Teeth;
            base.Reversed = source.Reversed;
            base.Note = source.Note;
            base.Tag = source.Tag;
            this.SetItems(source.Items());
            base.Mirrored = source.Mirrored;
            base.Profile = source.Profile;
        }

        /// <summary>
        /// Gives each field its marker value; the flags become false, which MergeFrom still copies
        /// because it never skips a flag.
        /// </summary>
        private void InitializeUnset()
        {
            base.Active = (BoolParameter)false;
            base.Width = (Parameter)(-1.0);
            base.Length = (Parameter)(-1.0);
            base.Height = (Parameter)(-1.0);
            base.Depth = (Parameter)(-1.0);
            base.Offset = (Parameter)(-1.0);
            base.Thickness = (Parameter)(-1.0);
            base.MaxLength = (Parameter)(-1.0);
            base.MinLength = (Parameter)(-1.0);
            base.Diameter = (Parameter)(-1.0);
            base.OuterDiameter = (Parameter)(-1.0);
            base.Angle = (Parameter)(-1.0);
            base.Visible = (BoolParameter)false;
            base.Locked = (BoolParameter)false;
            base.Hidden = (BoolParameter)false;
            base.Level = (Parameter)(-1.0);
            base.Segments = (Parameter)(-1.0);
            base.Ribs = (Parameter)(-1.0);
            base.Teeth = (Parameter)(-1.0);
            base.Reversed = (BoolParameter)false;
            base.Note = (TextParameter)E.Repository.ca();
            base.Tag = (TextParameter)global::Resources.ParameterNames.Message64();
            this.AppendItems = false;
            this.SetItems(new System.Collections.Generic.List<System.String>());
            base.Mirrored = (BoolParameter)false;
            base.Profile = ProfileKind.None;
        }

        /// <summary>
        /// Changes target in place and leaves delta unchanged. Example: a fresh delta whose Width
        /// is then set to 20 changes the target's Width to 20, keeps its other numeric fields, Note
        /// and Profile, replaces its items with an empty list and sets all six flags to false.
        /// </summary>
        public static void MergeFrom(ref ParameterSet target, ParameterSetDelta delta)
        {
            if (((ParameterSet)delta).Profile != ProfileKind.None)
            {
                target.Profile = ((ParameterSet)delta).Profile;
            }

            // Besides differing from the Message64 text, Note needs the delta's Profile to be
            // Custom; under any other profile a set Note is not copied.
            if ((delta.Note != (TextParameter)global::Resources.ParameterNames.Message64()) && (((ParameterSet)delta).Profile == ProfileKind.Custom))
            {
                target.Note = delta.Note;
            }

            // The test is exact equality with -1.0, so the value -1.0 itself can never be merged,
            // while zero and other negative values are copied.
            if (delta.MaxLength.Value != -1.0)
            {
                target.MaxLength = delta.MaxLength;
            }

            if (delta.MinLength.Value != -1.0)
            {
                target.MinLength = delta.MinLength;
            }

            if (delta.Length.Value != -1.0)
            {
                target.Length = delta.Length;
            }

            if (delta.Height.Value != -1.0)
            {
                target.Height = delta.Height;
            }

            if (delta.Depth.Value != -1.0)
            {
                target.Depth = delta.Depth;
            }

            if (delta.Offset.Value != -1.0)
            {
                target.Offset = delta.Offset;
            }

            if (delta.Tag != (TextParameter)global::Resources.ParameterNames.Message64())
            {
                target.Tag = delta.Tag;
            }

            if (delta.Segments.Value != -1.0)
            {
                target.Segments = delta.Segments;
            }

            if (delta.Ribs.Value != -1.0)
            {
                target.Ribs = delta.Ribs;
            }

            if (delta.Teeth.Value != -1.0)
            {
                target.Teeth = delta.Teeth;
            }

            if (delta.Diameter.Value != -1.0)
            {
                target.Diameter = delta.Diameter;
            }

            if (delta.OuterDiameter.Value != -1.0)
            {
                target.OuterDiameter = delta.OuterDiameter;
            }

            if (delta.OuterDiameter.Value != -1.0)
            {
                target.OuterDiameter = delta.OuterDiameter;
            }

            if (delta.Thickness.Value != -1.0)
            {
                target.Thickness = delta.Thickness;
            }

            if (delta.Angle.Value != -1.0)
            {
                target.Angle = delta.Angle;
            }

            if (delta.Level.Value != -1.0)
            {
                target.Level = delta.Level;
            }

            if (delta.Width.Value != -1.0)
            {
                target.Width = delta.Width;
            }

            // Replacing means an empty delta list empties the target. Appending adds each delta
            // item through the list that target.Items() returns and skips items already present.
            if (!delta.AppendItems)
            {
                target.SetItems(delta.Items());
            }
            else
            {
                foreach (System.String text in delta.Items())
                {
                    if (!target.Items().Contains(text))
                    {
                        target.Items().Add(text);
                    }
                }
            }

            // There is no marker check here, so every merge overwrites all six flags.
            target.Active = ((ParameterSet)delta).Active;
            target.Visible = delta.Visible;
            target.Locked = delta.Locked;
            target.Hidden = delta.Hidden;
            target.Mirrored = delta.Mirrored;
            target.Reversed = delta.Reversed;
        }
    }
}
