/*
 * Holds one profile row of a report as strings: sequence number, profile, quantity, material,
 * length, three rotations, and the owning document's name, pages and date. It exposes the row to
 * the report engine through IProductItem. FormatValue maps a key, matched without regard to case,
 * to one of these fields. The IEqualityComparer members treat two items as the same only when
 * their Identifiers match. A Guid made in the parameterless constructor, which the eleven-argument
 * constructor chains to, gives each row its identity. Rows are leaves: Children and Operations are
 * empty, Count is 1 and Weight is 0.
 */
using App.Reports.Strings;
using F;
using App.ReportEngine;
using System;

namespace App.Reports
{
    public class ProfileRecord : IProductItem, System.Collections.Generic.IEqualityComparer<IProductItem>
    {
        /// <summary>
        /// FormatValue compares these keys without regard to case, so "Profil" selects the same
        /// field as "profil". The last three have the same text as DocumentRecord's keys, so both
        /// record kinds answer those columns.
        /// </summary>
        public const string SequenceNumberKey = "laufendenummer";

        public const string ProfileKey = "profil";

        public const string QuantityKey = "anzahl";

        public const string MaterialKey = "material";

        public const string LengthKey = "length";

        public const string XRotationKey = "xrot";

        public const string YRotationKey = "yrot";

        public const string ZRotationKey = "zrot";

        public const string DocNameKey = "docname";

        public const string PagesKey = "pages";

        public const string DateKey = "date";

        /// <summary>
        /// Every value, numbers included, is kept as text and returned unchanged by FormatValue;
        /// nothing here parses or checks it.
        /// </summary>
        private string profile;

        private string material;

        private string quantity;

        private string length;

        private string sequenceNumber;

        private string xRotation;

        private string yRotation;

        private string zRotation;

        private string docName;

        private string pages;

        private string date;

        private int index;

        private System.Guid identifier;

        private string title;

        private string comment;

        public ProfileRecord()
        {
            // The Guid is set once here and no public member changes it, so hashing stays stable
            // while the row sits in a hashed collection.
            identifier = System.Guid.NewGuid();
        }

        /// <summary>
        /// The parameter order differs from the field declarations: quantity comes before material,
        /// so callers must follow this signature.
        /// </summary>
        public ProfileRecord(string sequenceNumber, string profile, string quantity, string material, string length, string xRotation, string yRotation, string zRotation, string docName, string pages, string date) : this()
        {
            this.sequenceNumber = sequenceNumber;
            this.profile = profile;
            this.quantity = quantity;
            this.material = material;
            this.length = length;
            this.xRotation = xRotation;
            this.yRotation = yRotation;
            this.zRotation = zRotation;
            this.docName = docName;
            this.pages = pages;
            this.date = date;
        }

        public string Label()
        {
            // The profile field backs both Label and the ProfileKey column, and there is no
            // separate Profile getter.
            return profile;
        }

        public void Profile(string value)
        {
            profile = value;
        }

        public string Material()
        {
            return material;
        }

        public void Material(string value)
        {
            material = value;
        }

        public string Quantity()
        {
            return quantity;
        }

        public void Quantity(string value)
        {
            quantity = value;
        }

        public string Length()
        {
            return length;
        }

        public void Length(string value)
        {
            length = value;
        }

        public string SequenceNumber()
        {
            return sequenceNumber;
        }

        public void SequenceNumber(string value)
        {
            sequenceNumber = value;
        }

        public string XRotation()
        {
            return xRotation;
        }

        public void XRotation(string value)
        {
            xRotation = value;
        }

        public string YRotation()
        {
            return yRotation;
        }

        public void YRotation(string value)
        {
            yRotation = value;
        }

        public string ZRotation()
        {
            return zRotation;
        }

        public void ZRotation(string value)
        {
            zRotation = value;
        }

        public string DocName()
        {
            return docName;
        }

        public void DocName(string value)
        {
            docName = value;
        }

        public string Pages()
        {
            return pages;
        }

        public void Pages(string value)
        {
            pages = value;
        }

        public string Date()
        {
            return date;
        }

        public void Date(string value)
        {
            date = value;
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

        public F.ProductItemTransform Transform()
        {
            return null;
        }

        public string Title()
        {
            return title;
        }

        /// <summary>
        /// Note is the writer for the value that Title returns.
        /// </summary>
        public void Note(string value)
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
            // Returns a new empty array on each call, so a row never reports children of its own.
            return new IProductItem[0];
        }

        public string Comment()
        {
            return comment;
        }

        /// <summary>
        /// Code writes the field that Comment returns; IProductItem exposes it as a set-only Code.
        /// </summary>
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
            // Equality ignores every field except the Identifier. Two rows built from identical
            // arguments are unequal, because each got its own Guid.
            return x.Identifier() == y.Identifier();
        }

        public void Refresh()
        {
        }

        public int GetHashCode(IProductItem item)
        {
            // This hashes the same Guid that Equals compares, so equal items share a hash.
            return item.Identifier().GetHashCode();
        }

        public string FormatValue(string key)
        {
            // Keys are tried in the order declared, and the first case-insensitive match returns;
            // for example, "XROT" returns XRotation().
            if (string.Compare(key, SequenceNumberKey, true) == 0)
            {
                return SequenceNumber();
            }
            if (string.Compare(key, ProfileKey, true) == 0)
            {
                return Label();
            }
            if (string.Compare(key, QuantityKey, true) == 0)
            {
                return Quantity();
            }
            if (string.Compare(key, MaterialKey, true) == 0)
            {
                return Material();
            }
            if (string.Compare(key, LengthKey, true) == 0)
            {
                return Length();
            }
            if (string.Compare(key, XRotationKey, true) == 0)
            {
                return XRotation();
            }
            if (string.Compare(key, YRotationKey, true) == 0)
            {
                return YRotation();
            }
            if (string.Compare(key, ZRotationKey, true) == 0)
            {
                return ZRotation();
            }
            if (string.Compare(key, DocNameKey, true) == 0)
            {
                return DocName();
            }
            if (string.Compare(key, PagesKey, true) == 0)
            {
                return Pages();
            }
            if (string.Compare(key, DateKey, true) == 0)
            {
                return Date();
            }
            // An unknown or null key yields this fixed string-table text instead of an exception.
            return StringTable.GetText297();
        }

        public TFlex.Model.Data.ProductStructure.BomValueType GetBomValueType(string key)
        {
            // Every column, quantity and length included, is reported as text.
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
