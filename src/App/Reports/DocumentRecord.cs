/*
 * Holds one report document's name, page range and date together with its list of profile rows,
 * and exposes them to the report engine through IProductItem. The engine reads column values by
 * key through FormatValue and walks the rows through Children. The IEqualityComparer members look
 * only at each item's Identifier. Identity comes from a fresh Guid made in the parameterless
 * constructor, which the four-argument constructor chains to, so two records with matching fields
 * are still distinct.
 */
using App.Reports.Strings;
using F;
using System;
using App.ReportEngine;

namespace App.Reports
{
    public class DocumentRecord : IProductItem, System.Collections.Generic.IEqualityComparer<IProductItem>
    {
        /// <summary>
        /// FormatValue matches these keys without regard to case, so "DocName" and "DOCNAME" select
        /// the same field.
        /// </summary>
        public const string DocNameKey = "docname";

        public const string PagesKey = "pages";

        public const string DateKey = "date";

        private string documentName;

        private string pageRange;

        private string date;

        private System.Collections.Generic.List<ProfileRecord> rows;

        private int index;

        private System.Guid identifier;

        private readonly string label;

        private string title;

        private string comment;

        public DocumentRecord()
        {
            // No public member changes the Guid after this, so equality and hashing stay stable
            // while the record sits in a hashed collection.
            identifier = System.Guid.NewGuid();
        }

        public DocumentRecord(string documentName, string pageRange, string date, System.Collections.Generic.List<ProfileRecord> rows) : this()
        {
            this.documentName = documentName;
            this.pageRange = pageRange;
            this.date = date;
            // The list reference is stored as given, so later changes the caller makes to that
            // list show up in Children.
            this.rows = rows;
        }

        public string DocumentName()
        {
            return documentName;
        }

        public void DocumentName(string value)
        {
            documentName = value;
        }

        public string PageRange()
        {
            return pageRange;
        }

        public void PageRange(string value)
        {
            pageRange = value;
        }

        public string Date()
        {
            return date;
        }

        public void Date(string value)
        {
            date = value;
        }

        public System.Collections.Generic.List<ProfileRecord> Rows()
        {
            return rows;
        }

        public void Rows(System.Collections.Generic.List<ProfileRecord> value)
        {
            rows = value;
        }

        public int Index()
        {
            return index;
        }

        public void Index(int value)
        {
            index = value;
        }

        public System.Guid Identifier()
        {
            return identifier;
        }

        private void Identifier(System.Guid value)
        {
            identifier = value;
        }

        public string Label()
        {
            return label;
        }

        public F.ProductItemTransform Transform()
        {
            return null;
        }

        public string Title()
        {
            return title;
        }

        public void Comment(string value)
        {
            title = value;
        }

        public int Count()
        {
            return 1;
        }

        public TFlex.Model.Model3D.Operation[] Operations()
        {
            return new TFlex.Model.Model3D.Operation[0];
        }

        public IProductItem[] Children()
        {
            // Each ProfileRecord in Rows becomes an element of a new IProductItem array on every
            // call, but the elements are the same row objects. Rows must be set first, since a
            // null list makes ToArray throw.
            var children = Rows().ToArray();
            return children;
        }

        public string Comment()
        {
            return comment;
        }

        public void Code(string value)
        {
            comment = value;
        }

        public double Weight()
        {
            return 0.0;
        }

        public bool Equals(IProductItem x, IProductItem y)
        {
            // Only the Identifiers are compared. Two records built with the same arguments are
            // unequal because each got its own Guid.
            return x.Identifier() == y.Identifier();
        }

        public void Refresh()
        {
        }

        public int GetHashCode(IProductItem item)
        {
            // This hashes the same Guid that Equals compares, so items that Equals treats as equal
            // get equal hashes.
            return item.Identifier().GetHashCode();
        }

        public string FormatValue(string key)
        {
            // The three keys are tried in turn and the first case-insensitive match returns; for
            // example, "Pages" returns PageRange().
            if (string.Compare(key, DocNameKey, true) == 0)
            {
                return DocumentName();
            }
            if (string.Compare(key, PagesKey, true) == 0)
            {
                return PageRange();
            }
            if (string.Compare(key, DateKey, true) == 0)
            {
                return Date();
            }
            // Any other key falls through to this fixed string-table text instead of throwing.
            // That includes null, because string.Compare orders null before the key.
            return StringTable.GetText297();
        }

        public TFlex.Model.Data.ProductStructure.BomValueType GetBomValueType(string key)
        {
            // Every key is reported as text, including keys that FormatValue does not know.
            return TFlex.Model.Data.ProductStructure.BomValueType.Text;
        }
    

        // IProductItem's members are properties (the callers read them so); this record's are methods.
        int IProductItem.Index { get => Index(); set => Index(value); }
        System.Guid IProductItem.Identifier => Identifier();
        TFlex.Model.Model3D.MaterialCalculation IProductItem.Transform => Transform();
        string IProductItem.Label => Label();
        string IProductItem.Title => Title();
        int IProductItem.Count => Count();
        TFlex.Model.Model3D.Operation[] IProductItem.Operations => Operations();
        IProductItem[] IProductItem.Children => Children();
        string IProductItem.Comment => Comment();
        string IProductItem.Code { set => Code(value); }
        double IProductItem.Weight => Weight();
    }
}
