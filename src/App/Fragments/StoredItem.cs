/*
 * A catalog entry made of text fields, two enum values, a list of doubles and a Guid. It is looked
 * up in the active context's registry and persisted in a binary form. FindByCode and FindById scan
 * the registry items resolved under one resource key. They return a clone of the first match that
 * has its own copy of the values list, or null when nothing matches. Read and Write use one fixed
 * field order, so any field added or reordered must change both methods together.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using App.Config;
using App.Model.Processing;
using Localization2;

namespace App.Fragments
{
    [Obfuscation(Exclude = false)]
    public class StoredItem : IIdentifiable, IStreamable
    {
        /// <summary>
        /// Matches on the code with ordinal string equality and stops at the first hit.
        /// </summary>
        public static StoredItem FindByCode(string name)
        {
            StoredItem parameters = null;

            foreach (StoredItem param in ContextHolder.ActiveContext.GetRegistry().Resolve<StoredItem>(ResourceStrings.LookupString4382()))
            {
                if (param.GetCode() == name)
                {
                    parameters = param.Clone();
                    // Clone shares the values list, so a fresh copy is made here to keep edits to
                    // the result away from the registry entry. A null list stays null.
                    parameters.SetValues(param.GetValues() == null ? null : new List<double>(param.GetValues()));
                    break;
                }
            }

            return parameters;
        }

        /// <summary>
        /// Works the same way as FindByCode but matches on the Guid, so Guid.Empty matches any
        /// entry whose id was never set.
        /// </summary>
        public static StoredItem FindById(Guid identifier)
        {
            StoredItem parameters = null;

            foreach (StoredItem param in ContextHolder.ActiveContext.GetRegistry().Resolve<StoredItem>(ResourceStrings.LookupString4382()))
            {
                if (param.GetGuid() == identifier)
                {
                    parameters = param.Clone();
                    parameters.SetValues(param.GetValues() == null ? null : new List<double>(param.GetValues()));
                    break;
                }
            }

            return parameters;
        }

        public Guid GetGuid()
        {
            return this.id;
        }
		
        public void SetId(Guid value)
        {
            this.id = value;
        }

        /// <summary>
        /// The text fields default to resource strings rather than null; path uses a different
        /// resource from the others.
        /// </summary>
        private string title = ResourceStrings.CachedText004();
		
        public string GetTitle()
        {
            return this.title;
        }
		
        public void SetTitle(string value)
        {
            this.title = value;
        }

        private string code = ResourceStrings.CachedText004();
		
        public string GetCode()
        {
            return this.code;
        }
		
        public void SetCode(string value)
        {
            this.code = value;
        }

        private string label = ResourceStrings.CachedText004();
		
        public string GetLabel()
        {
            return this.label;
        }
		
        public void SetLabel(string value)
        {
            this.label = value;
        }

        private ConnectorGroup kind = ConnectorGroup.ST;
		
        public ConnectorGroup GetKind()
        {
            return this.kind;
        }
		
        public void SetKind(ConnectorGroup value)
        {
            this.kind = value;
        }

        private ConnectorType category = ConnectorType.SQ;
		
        public ConnectorType GetCategory()
        {
            return this.category;
        }
		
        public void SetCategory(ConnectorType value)
        {
            this.category = value;
        }

        private string description = ResourceStrings.CachedText004();
		
        public string GetDescription()
        {
            return this.description;
        }
		
        public void SetDescription(string value)
        {
            this.description = value;
        }

        private string note = ResourceStrings.CachedText004();
		
        public string GetNote()
        {
            return this.note;
        }
		
        public void SetNote(string value)
        {
            this.note = value;
        }

        private string path = ResourceStrings.abd();
		
        public string GetPath()
        {
            return this.path;
        }
		
        public void SetPath(string value)
        {
            this.path = value;
        }

        private string source = ResourceStrings.CachedText004();
		
        public string GetSource()
        {
            return this.source;
        }
		
        public void SetSource(string value)
        {
            this.source = value;
        }

        private string owner = ResourceStrings.CachedText004();
		
        public string GetOwner()
        {
            return this.owner;
        }
		
        public void SetOwner(string value)
        {
            this.owner = value;
        }

        private string tag = ResourceStrings.CachedText004();
		
        public string GetTag()
        {
            return this.tag;
        }
		
        public void SetTag(string value)
        {
            this.tag = value;
        }

        /// <summary>
        /// Starts empty. Read appends to this list instead of replacing it, so any values already
        /// held stay in front of the values read.
        /// </summary>
        private List<double> values = new List<double>();
		
        public List<double> GetValues()
        {
            return this.values;
        }
		
        public void SetValues(List<double> value)
        {
            this.values = value;
        }

        /// <summary>
        /// Stays Guid.Empty until SetId or Read assigns it.
        /// </summary>
        private Guid id = Guid.Empty;
        /// <summary>
        /// Copies every field. The values list is copied by reference, so the clone and the source
        /// share it until one of them calls SetValues.
        /// </summary>
        public StoredItem Clone()
        {
            StoredItem parameters = new StoredItem();
            parameters.SetTitle(this.GetTitle()); 
            parameters.SetDescription(this.GetDescription()); 
            parameters.SetNote(this.GetNote()); 
            parameters.SetLabel(this.GetLabel()); 
            parameters.SetCode(this.GetCode());
            parameters.SetPath(this.GetPath()); 
            parameters.SetSource(this.GetSource()); 
            parameters.SetKind(this.GetKind()); 
            parameters.SetCategory(this.GetCategory());
            parameters.SetOwner(this.GetOwner()); 
            parameters.SetTag(this.GetTag()); 
            parameters.SetValues(this.GetValues());
            parameters.SetId(this.GetGuid());
            return parameters;
        }

        /// <summary>
        /// Reads the fields in this order: title, description, note, label, code, kind and category
        /// as Int32, path, source, owner, tag, a value count, the doubles, and the id as a string.
        /// The reader is not disposed, so the stream stays open for the caller.
        /// </summary>
        public void Read(Stream stream)
        {
            BinaryReader binaryReader = new BinaryReader(stream);
            title = binaryReader.ReadString();
            description = binaryReader.ReadString();
            note = binaryReader.ReadString();
            label = binaryReader.ReadString();
            code = binaryReader.ReadString();
            // The enum values are cast from raw integers with no check that they match a defined
            // member.
            kind = (ConnectorGroup)binaryReader.ReadInt32();
            category = (ConnectorType)binaryReader.ReadInt32();
            path = binaryReader.ReadString();
            source = binaryReader.ReadString();
            owner = binaryReader.ReadString();
            tag = binaryReader.ReadString();
            // The count prefix controls the loop, which runs from 1 to count. A count of 3 reads
            // three doubles, and zero or a negative count reads none.
            int num = binaryReader.ReadInt32();
            int num2 = 1;
            while (num2 <= num)
            {
                double item = binaryReader.ReadDouble();
                values.Add(item);
                num2++;
            }
            // Guid.Parse throws a FormatException if the stored text is not a valid Guid, after
            // every earlier field has already been assigned.
            id = Guid.Parse(binaryReader.ReadString());
        }

        /// <summary>
        /// Mirrors Read field for field. The writer is not disposed or flushed here, so the stream
        /// stays with the caller.
        /// </summary>
        public void Write(Stream stream)
        {
            BinaryWriter binaryWriter = new BinaryWriter(stream);
            binaryWriter.Write(title);
            binaryWriter.Write(description);
            binaryWriter.Write(note);
            binaryWriter.Write(label);
            binaryWriter.Write(code);
            binaryWriter.Write((int)kind);
            binaryWriter.Write(((int)category));
            binaryWriter.Write(path);
            binaryWriter.Write(source);
            binaryWriter.Write(owner);
            binaryWriter.Write(tag);
            // The count is written first so that Read knows how many doubles follow.
            binaryWriter.Write(values.Count);
            foreach (double item in values)
            {
                binaryWriter.Write(item);
            }
            // The id is stored as text in Guid's default format, which Guid.Parse in Read accepts.
            binaryWriter.Write(id.ToString());
        }
    }

}
