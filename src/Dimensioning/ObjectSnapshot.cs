/*
 * Captures one model object as a flat set of numbers, texts and flags, along with a list of model
 * object ids. A snapshot is built in one of three ways: from an Operation, by reading variables
 * and texts from its 3D fragment; from a binary stream; or by Clone. Save writes the stream fields
 * in exactly the order the stream constructor reads them, so any field added or moved must change
 * both in step. FindObject resolves a stored id back to a ModelObject in a Document. The ==
 * operator compares a chosen subset of values, some exactly and some within Epsilon.
 */
using System;
using System.Collections.Generic;
using System.IO;
using A;
using a;
using App.Config;
using App.Dialogs;
using Localization2;
using TFlex.Model;
using TFlex.Model.Model3D;

#pragma warning disable IDE1006 // Именование стилей
namespace Dimensioning
{
    public class ObjectSnapshot
    {
        /// <summary>
        /// Tolerance for the == operator, used only for weight2, originX, originY, depth, ratio2,
        /// aspect, limitLow2 and limitHigh; every other compared value must match exactly. For
        /// example, weights 1.000004 and 1.000012 differ by 0.000008, which is within 0.00001, so
        /// they count as equal. Weights 1.0 and 1.00002 differ by 0.00002, so they do not.
        /// </summary>
        public const double Epsilon = 0.00001;
        public double originX
        {
            get
            {
                return this.originXValue;
            }
            set
            {
                this.originXValue = value;
            }
        }
        public double originY
        {
            get
            {
                return this.originYValue;
            }
            set
            {
                this.originYValue = value;
            }
        }
        public double originZ
        {
            get
            {
                return this.originZValue;
            }
            set
            {
                this.originZValue = value;
            }
        }
        public double offsetX2
        {
            get
            {
                return this.offsetX2Value;
            }
            set
            {
                this.offsetX2Value = value;
            }
        }
        public double offsetY
        {
            get
            {
                return this.offsetYValue;
            }
            set
            {
                this.offsetYValue = value;
            }
        }
        public double offsetZ2
        {
            get
            {
                return this.offsetZ2Value;
            }
            set
            {
                this.offsetZ2Value = value;
            }
        }
        public double scaleX
        {
            get
            {
                return this.scaleXValue;
            }
            set
            {
                this.scaleXValue = value;
            }
        }
        public double scaleY2
        {
            get
            {
                return this.scaleY2Value;
            }
            set
            {
                this.scaleY2Value = value;
            }
        }
        public double scaleZ
        {
            get
            {
                return this.scaleZValue;
            }
            set
            {
                this.scaleZValue = value;
            }
        }
        public string code
        {
            get
            {
                return this.codeValue;
            }
            set
            {
                this.codeValue = value;
            }
        }
        public bool isEnabled
        {
            get
            {
                return this.isEnabledValue;
            }
            set
            {
                this.isEnabledValue = value;
            }
        }
        public string path
        {
            get
            {
                return this.pathValue;
            }
            set
            {
                this.pathValue = value;
            }
        }
        public uint flags
        {
            get
            {
                return this.flagsValue;
            }
            set
            {
                this.flagsValue = value;
            }
        }
        public Guid objectGuid
        {
            get
            {
                return this.objectGuidValue;
            }
            set
            {
                this.objectGuidValue = value;
            }
        }
        public Dimensions kind
        {
            get
            {
                return this.kindValue;
            }
            set
            {
                this.kindValue = value;
            }
        }
        public string name
        {
            get
            {
                return this.nameValue;
            }
            set
            {
                this.nameValue = value;
            }
        }
        /// <summary>
        /// The setter ignores null and empty values, so assigning "" keeps the previous text, which
        /// starts as ResourceStrings.CachedText004(). Code that must store an empty title, such as
        /// the stream constructor and the operation constructor's fallback branch, writes
        /// titleValue directly.
        /// </summary>
        public string title
        {
            get
            {
                return this.titleValue;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this.titleValue = value;
                }
            }
        }
        /// <summary>
        /// Like title, a null or empty value is ignored, and the old text stays.
        /// </summary>
        public string subtitle
        {
            get
            {
                return this.subtitleValue;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this.subtitleValue = value;
                }
            }
        }
        /// <summary>
        /// A null or empty value is ignored; the stream constructor and Clone set descriptionValue
        /// directly.
        /// </summary>
        public string description
        {
            get
            {
                return this.descriptionValue;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this.descriptionValue = value;
                }
            }
        }
        /// <summary>
        /// A null or empty value is ignored, so the field keeps its current text.
        /// </summary>
        public string notes
        {
            get
            {
                return this.notesValue;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this.notesValue = value;
                }
            }
        }
        public ElementKind category
        {
            get
            {
                return this.categoryValue;
            }
            set
            {
                this.categoryValue = value;
            }
        }
        public double weight2
        {
            get
            {
                return this.weight2Value;
            }
            set
            {
                this.weight2Value = value;
            }
        }
        public int mode
        {
            get
            {
                return this.modeValue;
            }
            set
            {
                this.modeValue = value;
            }
        }
        public int level
        {
            get
            {
                return this.levelValue;
            }
            set
            {
                this.levelValue = value;
            }
        }
        public double density
        {
            get
            {
                return this.densityValue;
            }
            set
            {
                this.densityValue = value;
            }
        }
        public double tolerance2
        {
            get
            {
                return this.tolerance2Value;
            }
            set
            {
                this.tolerance2Value = value;
            }
        }
        public double pitchX
        {
            get
            {
                return this.pitchXValue;
            }
            set
            {
                this.pitchXValue = value;
            }
        }
        public double pitchY2
        {
            get
            {
                return this.pitchY2Value;
            }
            set
            {
                this.pitchY2Value = value;
            }
        }
        public double rollX
        {
            get
            {
                return this.rollXValue;
            }
            set
            {
                this.rollXValue = value;
            }
        }
        public double rollY2
        {
            get
            {
                return this.rollY2Value;
            }
            set
            {
                this.rollY2Value = value;
            }
        }
        public double rollZ
        {
            get
            {
                return this.rollZValue;
            }
            set
            {
                this.rollZValue = value;
            }
        }
        /// <summary>
        /// The setter is private, so label2 is set only by the constructors and Clone. The
        /// operation constructor takes the operation's DisplayName, or its Name when DisplayName is
        /// empty.
        /// </summary>
        public string label2
        {
            get
            {
                return this.label2Value;
            }
            private set
            {
                this.label2Value = value;
            }
        }
        /// <summary>
        /// The setter is private. The operation constructor sets this to true when a fragment and
        /// builder were found and false otherwise. The stream constructor restores it from the
        /// saved value.
        /// </summary>
        public bool isHidden
        {
            get
            {
                return this.isHiddenValue;
            }
            private set
            {
                this.isHiddenValue = value;
            }
        }
        public double thickness2
        {
            get
            {
                return this.thickness2Value;
            }
            set
            {
                this.thickness2Value = value;
            }
        }
        public double width
        {
            get
            {
                return this.widthValue;
            }
            set
            {
                this.widthValue = value;
            }
        }
        public double height2
        {
            get
            {
                return this.height2Value;
            }
            set
            {
                this.height2Value = value;
            }
        }
        public double depth
        {
            get
            {
                return this.depthValue;
            }
            set
            {
                this.depthValue = value;
            }
        }
        public double ratio2
        {
            get
            {
                return this.ratio2Value;
            }
            set
            {
                this.ratio2Value = value;
            }
        }
        public double aspect
        {
            get
            {
                return this.aspectValue;
            }
            set
            {
                this.aspectValue = value;
            }
        }
        public double limitLow2
        {
            get
            {
                return this.limitLow2Value;
            }
            set
            {
                this.limitLow2Value = value;
            }
        }
        public double limitHigh
        {
            get
            {
                return this.limitHighValue;
            }
            set
            {
                this.limitHighValue = value;
            }
        }
        public int revision
        {
            get
            {
                return this.revisionValue;
            }
            set
            {
                this.revisionValue = value;
            }
        }
        /// <summary>
        /// Only the operation constructor sets this. Clone, Save and the stream constructor do not
        /// carry it, so a copy or a reloaded snapshot has false.
        /// </summary>
        public bool isSelected
        {
            get
            {
                return this.isSelectedValue;
            }
            set
            {
                this.isSelectedValue = value;
            }
        }
        /// <summary>
        /// Counts every id in the list, including ids added through AddObjectId. Ids read from a
        /// stream exclude zeros, so a reloaded snapshot can report fewer ids than were saved.
        /// </summary>
        public int objectCount
        {
            get
            {
                return this.objectIds.Count;
            }
        }
        /// <summary>
        /// indexA, indexB and indexC are filled by the operation constructor and copied by Clone.
        /// Save does not write them, so they are zero after a stream round trip.
        /// </summary>
        public int indexA
        {
            get
            {
                return this.indexAValue;
            }
            set
            {
                this.indexAValue = value;
            }
        }
        public int indexB
        {
            get
            {
                return this.indexBValue;
            }
            set
            {
                this.indexBValue = value;
            }
        }
        public int indexC
        {
            get
            {
                return this.indexCValue;
            }
            set
            {
                this.indexCValue = value;
            }
        }
        /// <summary>
        /// Clone copies comment, but Save and the stream constructor do not, so it is null after
        /// reloading.
        /// </summary>
        public string comment
        {
            get
            {
                return this.commentValue;
            }
            set
            {
                this.commentValue = value;
            }
        }
        /// <summary>
        /// Конструктор без параметров
        /// </summary>
        public ObjectSnapshot()
        {
            // Starts with an empty id list, so objectCount is 0. Every string field holds its
            // initializer value until it is assigned.
            this.objectIds = new List<uint>();
        }
        /// <summary>
        /// Клонирование
        /// </summary>
        /// <returns></returns>
        public ObjectSnapshot Clone()
        {
            // Strings are copied with string.Copy only when the source is non-empty. Otherwise the
            // new snapshot keeps its initializer value: a source whose name is "" yields a clone
            // whose name is ResourceStrings.CachedText004(). isSelected is not copied.
            ObjectSnapshot objectSnapshot = new ObjectSnapshot();
            objectSnapshot.flags = this.flags;
            objectSnapshot.scaleY2 = this.scaleY2;
            objectSnapshot.originX = this.originX;
            objectSnapshot.originY = this.originY;
            objectSnapshot.offsetX2 = this.offsetX2;
            objectSnapshot.originZ = this.originZ;
            objectSnapshot.category = this.category;
            if (!string.IsNullOrEmpty(this.name))
            {
                objectSnapshot.name = string.Copy(this.name);
            }
            // The private fields are assigned directly here, so the non-empty guard in the notes,
            // subtitle, title and description setters does not apply.
            if (!string.IsNullOrEmpty(this.notesValue))
            {
                objectSnapshot.notesValue = string.Copy(this.notesValue);
            }
            if (!string.IsNullOrEmpty(this.subtitleValue))
            {
                objectSnapshot.subtitleValue = string.Copy(this.subtitleValue);
            }
            if (!string.IsNullOrEmpty(this.titleValue))
            {
                objectSnapshot.titleValue = string.Copy(this.titleValue);
            }
            if (!string.IsNullOrEmpty(this.descriptionValue))
            {
                objectSnapshot.descriptionValue = string.Copy(this.descriptionValue);
            }
            objectSnapshot.offsetY = this.offsetY;
            objectSnapshot.offsetZ2 = this.offsetZ2;
            objectSnapshot.scaleX = this.scaleX;
            objectSnapshot.flags = this.flags;
            objectSnapshot.objectGuidValue = this.objectGuidValue;
            objectSnapshot.kind = this.kind;
            objectSnapshot.isEnabled = this.isEnabled;
            objectSnapshot.path = this.path;
            objectSnapshot.code = this.code;
            objectSnapshot.weight2 = this.weight2;
            objectSnapshot.mode = this.mode;
            objectSnapshot.level = this.level;
            objectSnapshot.density = this.density;
            objectSnapshot.tolerance2 = this.tolerance2;
            objectSnapshot.pitchX = this.pitchX;
            objectSnapshot.pitchY2 = this.pitchY2;
            objectSnapshot.rollX = this.rollX;
            objectSnapshot.rollY2 = this.rollY2;
            objectSnapshot.rollZ = this.rollZ;
            objectSnapshot.thickness2 = this.thickness2;
            objectSnapshot.width = this.width;
            objectSnapshot.height2 = this.height2;
            objectSnapshot.depth = this.depth;
            objectSnapshot.ratio2 = this.ratio2;
            objectSnapshot.aspect = this.aspect;
            objectSnapshot.limitLow2 = this.limitLow2;
            objectSnapshot.scaleZ = this.scaleZ;
            objectSnapshot.limitHigh = this.limitHigh;
            objectSnapshot.revision = this.revision;

            // A fresh list filled by AddRange, so adding or removing ids on the clone leaves the
            // source's list untouched.
            objectSnapshot.objectIds = new List<uint>();
            objectSnapshot.objectIds.AddRange(this.objectIds);
            // isHidden and label2 have private setters, but they are reachable here because Clone
            // is a member of the same class.
            objectSnapshot.isHidden = this.isHidden;
            objectSnapshot.label2 = this.label2;
            objectSnapshot.indexA = this.indexA;
            objectSnapshot.indexB = this.indexB;
            objectSnapshot.indexC = this.indexC;
            objectSnapshot.comment = this.comment;
            return objectSnapshot;
        }

        /// <summary>
        /// Конструктор на основе операции, создающей 3D фрагмент
        /// </summary>
        public ObjectSnapshot(Operation operation)
        {
            // The operation's own id is recorded first, and flags starts as that same id. If a
            // fragment is found, flags is replaced by the fragment's id, but the list still holds
            // the operation's id.
            this.objectIds = new List<uint>();
            this.objectIds.Add((uint)operation.ObjectId);
            Fragment3D fragment = null;
            IModelBuilder builder = null;
            this.flags = (uint)operation.ObjectId;
            // Both out values must be non-null for the fragment branch. If the lookup fails or
            // returns a null fragment or builder, the else branch runs and most numeric values
            // stay 0.
            bool flag = FragmentBinding.TryGetFragment(operation, out fragment, out builder, default(ObjectType));
            if (flag && fragment != null && builder != null)
            {
                this.isSelected = true;
                // This goes through the title setter, so an empty text from the fragment leaves
                // the default title in place.
                this.title = AttributeChecker.GetTextValue(fragment, FragmentHelper.LookupKey026);
                this.originX = AttributeChecker.GetVariableValue(fragment, FragmentHelper.LookupKey006, false);
                this.originY = AttributeChecker.GetVariableValue(fragment, FragmentHelper.LookupKey005, false);
                this.offsetX2 = AttributeChecker.GetVariableValue(fragment, FragmentHelper.LookupKey015, false);
                this.originZ = AttributeChecker.GetVariableValue(fragment, FragmentHelper.LookupKey014, false);
                this.scaleX = AttributeChecker.GetVariableValue(fragment, FragmentHelper.LookupKey019, false);
                this.offsetY = AttributeChecker.GetVariableValue(fragment, FragmentHelper.LookupKey017, false);
                this.offsetZ2 = AttributeChecker.GetVariableValue(fragment, FragmentHelper.LookupKey018, false);
                this.scaleZ = AttributeChecker.GetVariableValue(fragment, FragmentHelper.LookupKey021, false);
                this.depth = AttributeChecker.GetVariableValue(fragment, FragmentHelper.LookupKey004, false);
                this.ratio2 = AttributeChecker.GetVariableValue(fragment, FragmentHelper.LookupKey002, false);
                this.aspect = AttributeChecker.GetVariableValue(fragment, FragmentHelper.LookupKey003, false);
                this.limitLow2 = AttributeChecker.GetVariableValue(fragment, FragmentHelper.LookupKey001, false);
                this.limitHigh = AttributeChecker.GetVariableValue(fragment, FragmentHelper.LookupKey036, false);
                // The cast truncates toward zero, so a variable value of 3.7 gives revision 3 and
                // -2.9 gives -2. indexA, indexB and indexC below are converted the same way.
                this.revision = (int)AttributeChecker.GetVariableValue(fragment, FragmentHelper.LookupKey037, false);
                this.indexA = (int)AttributeChecker.GetVariableValue(fragment, FragmentHelper.LookupKey087, false);
                this.indexB = (int)AttributeChecker.GetVariableValue(fragment, FragmentHelper.LookupKey088, false);
                this.indexC = (int)AttributeChecker.GetVariableValue(fragment, FragmentHelper.LookupKey089, false);
                // The builder is assigned the coordinate system found in the fragment before
                // weight2 is read through builder.SourceItem(), so that read must stay after this
                // call.
                builder.Assign(VectorMath.FindSourceLcs(fragment, ResourceStrings.CachedText004()));
                this.flags = (uint)fragment.ObjectId;
                this.weight2 = builder.SourceItem().GetLocalWidth();
                this.code = AttributeChecker.GetTextValue(fragment, FragmentHelper.LookupKey035);
                this.isHidden = true;
            }
            else
            {
                // In this branch only the title is taken, and only when the operation itself is a
                // Fragment3D. titleValue is written directly, so an empty text replaces the
                // default, and then the fallback key is tried.
                this.isHidden = false;
                if (operation is Fragment3D frag3D)
                {
                    this.titleValue = AttributeChecker.GetTextValue(frag3D, ResourceStrings.FragmentTitleKey());
                    if (string.IsNullOrEmpty(this.titleValue))
                    {
                        this.titleValue = AttributeChecker.GetTextValue(frag3D, ResourceStrings.FragmentTitleFallbackKey());
                    }
                }
            }
            // This runs in both branches. An empty DisplayName falls back to Name, so label2 is
            // empty only when both are empty.
            this.label2 = operation.DisplayName;
            if (string.IsNullOrEmpty(this.label2)) this.label2 = operation.Name;
        }
        /// <summary>
        /// Конструктор на основе потока
        /// </summary>
        public ObjectSnapshot(Stream stream)
        {
            // Reads fields in the same order Save writes them. Any change to one method's sequence
            // must be mirrored in the other, or every later field is misread. objectIds here comes
            // from the field initializer, since this constructor does not create a list.
            BinaryReader binaryReader = new BinaryReader(stream);

            this.originX = binaryReader.ReadDouble();
            this.originY = binaryReader.ReadDouble();
            this.originZ = binaryReader.ReadDouble();
            this.offsetX2 = binaryReader.ReadDouble();
            this.offsetY = binaryReader.ReadDouble();
            this.offsetZ2 = binaryReader.ReadDouble();
            this.scaleX = binaryReader.ReadDouble();
            this.scaleY2 = binaryReader.ReadDouble();
            this.scaleZ = binaryReader.ReadDouble();
            // BinaryReader.ReadString reads a length-prefixed string, matching the
            // BinaryWriter.Write(string) call in Save.
            this.code = binaryReader.ReadString();
            this.isEnabled = binaryReader.ReadBoolean();
            this.path = binaryReader.ReadString();
            this.flags = binaryReader.ReadUInt32();
            // The GUID travels as text. new Guid(string) throws a FormatException when the text is
            // not a valid GUID, and this constructor does not catch it.
            var str = binaryReader.ReadString();
            this.objectGuidValue = new Guid(str);
            this.kind = (Dimensions)binaryReader.ReadInt32();
            this.name = binaryReader.ReadString();
            // Text fields are written straight to their backing fields, so empty strings from the
            // stream are kept rather than being refused by the setters.
            this.titleValue = binaryReader.ReadString();
            this.subtitleValue = binaryReader.ReadString();
            this.descriptionValue = binaryReader.ReadString();
            this.notesValue = binaryReader.ReadString();
            this.category = (ElementKind)binaryReader.ReadInt32();
            this.weight2 = binaryReader.ReadDouble();
            this.mode = binaryReader.ReadInt32();
            this.level = binaryReader.ReadInt32();
            this.density = binaryReader.ReadDouble();
            this.tolerance2 = binaryReader.ReadDouble();
            this.pitchX = binaryReader.ReadDouble();
            this.pitchY2 = binaryReader.ReadDouble();
            // rollZ is read before rollX and rollY2, matching Save, which writes rollZ first as
            // well.
            this.rollZ = binaryReader.ReadDouble();
            this.rollX = binaryReader.ReadDouble();
            this.rollY2 = binaryReader.ReadDouble();
            this.thickness2 = binaryReader.ReadDouble();
            this.width = binaryReader.ReadDouble();
            this.height2 = binaryReader.ReadDouble();
            this.depth = binaryReader.ReadDouble();
            this.ratio2 = binaryReader.ReadDouble();
            this.aspect = binaryReader.ReadDouble();
            this.limitLow2 = binaryReader.ReadDouble();
            this.limitHigh = binaryReader.ReadDouble();

            this.revision = binaryReader.ReadInt32();
            this.isHidden = binaryReader.ReadBoolean();
            this.label2 = binaryReader.ReadString();
            // The number of ids that follow. A count of 0 or less skips the loop and leaves the
            // list empty.
            int num = binaryReader.ReadInt32();

            if (num > 0)
            {
                // If the stream ends early, reading stops and the ids already read are kept,
                // because every exception in the loop is swallowed. Exceptions from earlier fields
                // are not covered.
                try
                {
                    for (int i = 0; i < num; i++)
                    {
                        uint item = binaryReader.ReadUInt32();
                        // Zero ids are dropped. A saved count of 3 with ids 5, 0 and 9 loads as
                        // the list [5, 9], so objectCount becomes 2.
                        if (item != 0) this.objectIds.Add(item);
                    }
                }
                catch (Exception) { }
            }
        }
        /// <summary>
        /// Запись в поток
        /// </summary>
        public void Save(Stream stream)
        {
            // The SnapshotWriter holds the BinaryWriter so that its WriteId method can be handed
            // to List.ForEach as an Action<uint>.
            ObjectSnapshot.SnapshotWriter snapshotWriter = new ObjectSnapshot.SnapshotWriter();
            snapshotWriter.Writer = new BinaryWriter(stream);
            snapshotWriter.Writer.Write(this.originX);
            snapshotWriter.Writer.Write(this.originY);
            snapshotWriter.Writer.Write(this.originZ);
            snapshotWriter.Writer.Write(this.offsetX2);
            snapshotWriter.Writer.Write(this.offsetY);
            snapshotWriter.Writer.Write(this.offsetZ2);
            snapshotWriter.Writer.Write(this.scaleX);
            snapshotWriter.Writer.Write(this.scaleY2);
            snapshotWriter.Writer.Write(this.scaleZ);
            // BinaryWriter.Write(string) throws on null, so code, path, name, label2 and the four
            // text fields must be non-null when Save runs. The public setters of code, path and
            // name accept null.
            snapshotWriter.Writer.Write(this.code);
            snapshotWriter.Writer.Write(this.isEnabled);
            snapshotWriter.Writer.Write(this.path);
            snapshotWriter.Writer.Write(this.flags);
            // Writes the GUID in its default 36-character hyphenated text form, which the stream
            // constructor parses back with new Guid(string).
            string guidString = this.objectGuidValue.ToString();
            snapshotWriter.Writer.Write(guidString);
            snapshotWriter.Writer.Write((int)this.kind);
            snapshotWriter.Writer.Write(this.name);
            snapshotWriter.Writer.Write(this.titleValue);
            snapshotWriter.Writer.Write(this.subtitleValue);
            snapshotWriter.Writer.Write(this.descriptionValue);
            snapshotWriter.Writer.Write(this.notesValue);
            snapshotWriter.Writer.Write((int)this.category);
            snapshotWriter.Writer.Write(this.weight2);
            snapshotWriter.Writer.Write(this.mode);
            snapshotWriter.Writer.Write(this.level);
            snapshotWriter.Writer.Write(this.density);
            snapshotWriter.Writer.Write(this.tolerance2);
            snapshotWriter.Writer.Write(this.pitchX);
            snapshotWriter.Writer.Write(this.pitchY2);
            // Written before rollX and rollY2 to match the read order in the stream constructor.
            snapshotWriter.Writer.Write(this.rollZ);
            snapshotWriter.Writer.Write(this.rollX);
            snapshotWriter.Writer.Write(this.rollY2);
            snapshotWriter.Writer.Write(this.thickness2);
            snapshotWriter.Writer.Write(this.width);
            snapshotWriter.Writer.Write(this.height2);
            snapshotWriter.Writer.Write(this.depth);
            snapshotWriter.Writer.Write(this.ratio2);
            snapshotWriter.Writer.Write(this.aspect);
            snapshotWriter.Writer.Write(this.limitLow2);
            snapshotWriter.Writer.Write(this.limitHigh);

            snapshotWriter.Writer.Write(this.revision);
            snapshotWriter.Writer.Write(this.isHidden);
            snapshotWriter.Writer.Write(this.label2);
            // Writes the count, then each id as a 4-byte unsigned value. isSelected, indexA,
            // indexB, indexC and comment are not part of the stream.
            snapshotWriter.Writer.Write(this.objectIds.Count);
            this.objectIds.ForEach(new Action<uint>(snapshotWriter.WriteId));
        }
        /// <summary>
        /// Добавить используемую запись
        /// </summary>
        public void AddObjectId(uint elementId)
        {
            // Duplicates and zero are accepted. Save writes a zero id, but the stream constructor
            // drops it on reload.
            this.objectIds.Add(elementId);
        }
        /// <summary>
        /// Получить объект по порядковому номеру. Null при неудачной попытке
        /// </summary>
        /// <param name="Index">Порядковый номер записи</param>
        /// <param name="doc">Документ</param>
        /// <returns></returns>
        public ModelObject FindObject(int Index, Document doc)
        {
            ModelObject result = null;
            // An out-of-range index returns null instead of throwing. With two stored ids, index 2
            // or -1 gives null. An id that does not form a valid ObjectId also gives null.
            if (Index >= 0 && Index < this.objectIds.Count)
            {
                ObjectId ObjectId = ObjectId.Create(this.objectIds[Index]);
                if (ObjectId.IsValid)
                {
                    result = doc.GetObjectById(ObjectId);
                }
            }
            return result;
        }
        /// <summary>
        /// Получить объект типа T по порядковому номеру. Null при неудачной попытке
        /// </summary>
        /// <typeparam name="T">Ожидаемый тип объекта в документе</typeparam>
        /// <param name="Index">Порядковый номер записи</param>
        /// <param name="doc">Документ</param>
        /// <returns></returns>
        public T FindObject<T>(int Index, Document doc) where T : ModelObject
        {
            T result = default(T);
            if (Index >= 0 && Index < this.objectIds.Count)
            {
                ObjectId ObjectId = ObjectId.Create(this.objectIds[Index]);
                if (ObjectId.IsValid)
                {
                    ModelObject modelObject = doc.GetObjectById(ObjectId);
                    if (modelObject != null)
                    {
                        // The as cast yields null when the object is of another type, so a wrong T
                        // gives the same null result as a missing object.
                        T t = modelObject as T;
                        if (t != null)
                        {
                            return t;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Сравнение записей
        /// </summary>
        /// <returns></returns>
        public static bool operator ==(ObjectSnapshot left, ObjectSnapshot right)
        {
            // Two null references are equal, and exactly one null makes the pair unequal. These
            // checks use ReferenceEquals because calling == here would recurse into this operator.
            if (ReferenceEquals(left, null) && ReferenceEquals(right, null))
            {
                return true;
            }
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
            {
                return false;
            }
            // String != compares text by value, so equal titles held in different string instances
            // match.
            if (left.title != right.title)
            {
                return false;
            }
            // offsetX2, originZ, scaleX, offsetY, offsetZ2 and scaleZ are compared exactly, with
            // no Epsilon.
            if (left.offsetX2 != right.offsetX2)
            {
                return false;
            }
            if (left.originZ != right.originZ)
            {
                return false;
            }
            if (left.scaleX != right.scaleX)
            {
                return false;
            }
            if (left.offsetY != right.offsetY)
            {
                return false;
            }
            if (left.offsetZ2 != right.offsetZ2)
            {
                return false;
            }
            if (left.scaleZ != right.scaleZ)
            {
                return false;
            }
            if (left.name != right.name)
            {
                return false;
            }
            // From here on, doubles may differ by up to Epsilon. A weight2 of 10.0 against
            // 10.000009 passes, while 10.0 against 10.00002 fails.
            if (Math.Abs(left.weight2 - right.weight2) > Epsilon)
            {
                return false;
            }
            if (Math.Abs(left.originX - right.originX) > Epsilon)
            {
                return false;
            }
            if (Math.Abs(left.originY - right.originY) > Epsilon)
            {
                return false;
            }
            if (Math.Abs(left.depth - right.depth) > Epsilon)
            {
                return false;
            }
            if (Math.Abs(left.ratio2 - right.ratio2) > Epsilon)
            {
                return false;
            }
            if (Math.Abs(left.aspect - right.aspect) > Epsilon)
            {
                return false;
            }
            if (Math.Abs(left.limitLow2 - right.limitLow2) > Epsilon)
            {
                return false;
            }
            if (left.code != right.code)
            {
                return false;
            }
            if (Math.Abs(left.limitHigh - right.limitHigh) > Epsilon)
            {
                return false;
            }
            // revision is the last value checked. Values not compared, such as flags, scaleY2,
            // objectGuidValue, label2, isHidden or the id list, can differ while == still returns
            // true.
            if (left.revision != right.revision)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Не равно
        /// </summary>
        /// <returns></returns>
        public static bool operator !=(ObjectSnapshot left, ObjectSnapshot right)
        {
            // Defined as the negation of ==, so both operators apply the same subset of values and
            // the same tolerance.
            return !(left == right);
        }
        private Guid objectGuidValue;
        private double originXValue;
        private double originYValue;
        private double originZValue;
        private double offsetX2Value;
        private double offsetYValue;
        private double offsetZ2Value;
        private double scaleXValue;
        private double scaleY2Value;
        private double scaleZValue;
        private bool isEnabledValue;
        private uint flagsValue;
        private Dimensions kindValue;
        private ElementKind categoryValue;
        private double weight2Value;
        private int modeValue;
        private int levelValue;
        private double densityValue;
        private double tolerance2Value;
        private double pitchXValue;
        private double pitchY2Value;
        private double rollXValue;
        private double rollY2Value;
        private double rollZValue;
        private bool isHiddenValue;
        private double thickness2Value;
        private double widthValue;
        private double height2Value;
        private double depthValue;
        private double ratio2Value;
        private double aspectValue;
        private double limitLow2Value;
        private double limitHighValue;
        private int revisionValue;
        private bool isSelectedValue;
        private int indexAValue;
        private int indexBValue;
        private int indexCValue;
        private string commentValue;
        /// <summary>
        /// String fields start as ResourceStrings.CachedText004(). Because the title, subtitle,
        /// description and notes setters refuse empty values, those four keep this text unless a
        /// field is written directly.
        /// </summary>
        private string titleValue = ResourceStrings.CachedText004();
        private string subtitleValue = ResourceStrings.CachedText004();
        private string descriptionValue = ResourceStrings.CachedText004();
        private string notesValue = ResourceStrings.CachedText004();
        /// <summary>
        /// The stream constructor relies on this initializer for its list. The other constructors
        /// and Clone assign a new list of their own.
        /// </summary>
        private List<uint> objectIds = new List<uint>();
        private string codeValue = ResourceStrings.CachedText004();
        private string pathValue = ResourceStrings.CachedText004();
        private string nameValue = ResourceStrings.CachedText004();
        private string label2Value = ResourceStrings.CachedText004();
        /// <summary>
        /// A small holder that pairs a BinaryWriter with a per-id write method, so Save can pass
        /// WriteId to List.ForEach.
        /// </summary>
        private sealed class SnapshotWriter
        {
            public BinaryWriter Writer;
            internal void WriteId(uint id)
            {
                // Each id is written as a 4-byte uint, which the stream constructor reads back
                // with ReadUInt32.
                this.Writer.Write(id);
            }
        }
    }
}
#pragma warning restore IDE1006 // Именование стилей
