/*
 * Turns objects into display text for FormatterBase. Null yields Formatter.O(), most objects yield
 * their own ToString, and Intersection3 values are built from the segment's settings type name,
 * its origin and anchor, and a display name read from its tag.
 */
using Geometry;
using ac;

namespace Core
{
    public class ShapeFormatter : FormatterBase
    {
        public virtual string Describe(object d)
        {
            string e = Formatter.O();
            if (d != null)
            {
                e = d.ToString();
                if (d is Intersection3)
                {
                    Intersection3 f = (Intersection3)d;
                    e = Describe(f);
                }
            }
            return e;
        }

        protected virtual string Describe(Intersection3 d)
        {
            string e = Formatter.o() + d.Segment().Settings().GetType().Name + Formatter.P() + d.Segment().Origin().ToString() + Formatter.p() + d.Segment().Anchor().ToString();
            // The display name is appended only when the tag yields non-blank text.
            if (d.Segment().Tag() != null)
            {
                string f = MathHelper.ReadDisplayName(d.Segment().Tag());
                if (!string.IsNullOrWhiteSpace(f))
                {
                    e = e + Formatter.d() + f;
                }
            }
            return e;
        }

        string FormatterBase.Format(object value) => Describe(value);
    }
}
