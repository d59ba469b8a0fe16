using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
using A;
using a;
using D;
using App.Config;
using App.Controls;
using App.Geometry.Contracts;
using Dimensioning;
using Localization2;
using ResourceStrings = Localization2.ResourceStrings;

namespace App.Fragments{
   [Obsolete]
   internal class ProfileElement : FragmentBase {
      /// <summary>
      /// The nine doubles from height to offsetY form the first nine values of the binary layout,
      /// in this declaration order. Nine 8-byte doubles put the first string at byte 72 of the
      /// record.
      /// </summary>
      private double height;
      private double width;
      private double depth;
      private double scale;
      /// <summary>
      /// Besides its numeric use, rotation drives IsVisible: only a value above zero reads as
      /// visible, so 0 and negatives both report false.
      /// </summary>
      private double rotation;
      /// <summary>
      /// A positive offsetX is what IsSelected reports; zero or below reads as not selected.
      /// </summary>
      private double offsetX;
      /// <summary>
      /// A positive thickness is what IsEnabled reports; zero or below reads as not enabled.
      /// </summary>
      private double thickness;
      /// <summary>
      /// Opacity is set by LoadFromSource, CreateFromItem, GetCopy and the readers. The full
      /// constructor never assigns it, so such an element keeps 0 and IsReadOnly returns true.
      /// </summary>
      private double opacity;
      private double offsetY;
      /// <summary>
      /// True only when a usable custom path was given, or when copied from a snapshot, a copy or a
      /// stream. It selects the custom branch in GetFilePath and GetLayerName, the custom kind text
      /// in every writer, and whether ApplyFragment does anything.
      /// </summary>
      private bool isCustom;
      private string customPath;
      /// <summary>
      /// Returned by GetMajor and written to fragments, connectors and document variables as its
      /// decimal text, so an id of 42 is stored as "42".
      /// </summary>
      private int id;
      private Guid guid;
      /// <summary>
      /// Returned by GetMinor. The stream layout saves it by enum member name, so it is read back
      /// through Enum.TryParse.
      /// </summary>
      private Dimensions dimensions;
      /// <summary>
      /// A non-empty title is what IsLocked reports, and the title is also one of the three keys
      /// passed to ProfileCatalog.Find.
      /// </summary>
      private string title;
      private string category;
      private string typeName;
      private string version;
      /// <summary>
      /// Written through KindFormatter.GetDisplayName for non-custom elements; custom ones write
      /// CustomKindText instead. Saved by member name in the binary layout.
      /// </summary>
      private ElementKind kind;
      private bool isLinked;
      private bool isReversed;
      /// <summary>
      /// Type code, style and priority change only through their protected setters.
      /// CreateFromFragment truncates the numeric attribute when it fills them, and the binary
      /// layout does not include them, so a stream round trip resets them to 0.
      /// </summary>
      private int typeCode;
      private int style;
      private int priority;
      /// <summary>
      /// Set only by the full constructor, where it is passed to the SteelSection built for
      /// DocumentRef.
      /// </summary>
      private string sourceName;
      private ExportFlags placement;

      /// <summary>
      /// Uses the context's name when it has non-whitespace text. A missing context or a blank name
      /// gives DefaultFragmentName. The Create… methods pass this result to new Fragment3D, so it
      /// decides which fragment is created.
      /// </summary>
      public override string GetName() {
         return string.IsNullOrWhiteSpace(this.GetContext()?.GetName()) ? ResourceStrings.DefaultFragmentName() : this.GetContext().GetName();
      }

      public override void SetName(string name) {
         // With no context this does nothing, so the name is not stored on the element itself.
         this.GetContext()?.SetName(name);
      }

      public override string GetCustomPath() {
         return this.customPath;
      }

      public override bool IsCustom() {
         return this.isCustom;
      }

      public override double GetOpacity() {
         return this.opacity;
      }

      public override bool IsReadOnly() {
         // Zero opacity also counts as read-only; only negative values do not.
         return this.opacity >= 0;
      }

      public override double GetWidth() {
         return this.width;
      }

      public override double GetHeight() {
         return this.height;
      }

      public override double GetScale() {
         return this.scale;
      }

      public override double GetDepth() {
         return this.depth;
      }

      public override double GetRotation() {
         return this.rotation;
      }

      public override double GetOffsetX() {
         return this.offsetX;
      }

      public override double GetThickness() {
         return this.thickness;
      }

      public override double GetOffsetY() {
         return this.offsetY;
      }

      public override string GetTitle() {
         return this.title;
      }

      public override bool IsLocked() {
         // Any non-empty title makes the element count as locked.
         return !string.IsNullOrEmpty(this.title);
      }

      public override bool IsVisible() {
         return this.rotation > 0;
      }

      public override bool IsSelected() {
         return this.offsetX > 0;
      }

      public override bool IsEnabled() {
         return this.thickness > 0;
      }

      public override string GetCategory() {
         return this.category;
      }

      public override string GetVersion() {
         return this.version;
      }

      public override string GetType() {
         return this.typeName;
      }

      public override int GetMajor() {
         return this.id;
      }

      public override Guid GetGuid() {
         return this.guid;
      }

      public override Dimensions GetMinor() {
         return this.dimensions;
      }

      public override string GetLayerName() {
         // The result of this resolve is discarded. The return value comes only from the branch
         // below.
         PathMacros.ResolvePathMacros(FragmentBase.DefaultName);
         return this.isCustom ? ResourceStrings.LookupString4441() + this.customPath : this.GetFilePath();
      }

      public override string GetDescription() {
         return this.GetFilePath();
      }

      public override ElementKind GetOwner() {
         return this.kind;
      }

      public override string GetLabel() {
         // The label depends on both kind and isCustom, so two elements of the same kind can still
         // get different labels when one is custom.
         return FragmentBase.GetKindLabel(this.kind, this.isCustom);
      }

      public override string GetLabelText() {
         // Falls back to DefaultLabelText when there is no context or its label is blank. Writers
         // that skip empty label text therefore only skip it if that fallback is itself empty.
         return string.IsNullOrWhiteSpace(this.GetContext()?.GetLabel()) ? ResourceStrings.DefaultLabelText() : this.GetContext().GetLabel();
      }

      public override void SetKeyText(string keyText) {
         // An empty or null key text is ignored, so the label can be set but not cleared through
         // this method. Without a context it is a no-op, which matters for the readers and for
         // GetCopy.
         if(!string.IsNullOrEmpty(keyText))
            this.GetContext()?.SetLabel(keyText);
      }

      public override bool IsLinked() {
         return this.isLinked;
      }

      public override ExportFlags GetPlacement() {
         return this.placement;
      }

      protected override void SetPlacement(ExportFlags value) {
         this.placement = value;
      }

      public override bool IsReversed() {
         return this.isReversed;
      }

      public override int GetTypeCode() {
         return this.typeCode;
      }

      protected override void SetTypeCode(int value) {
         this.typeCode = value;
      }

      public override int GetStyle() {
         return this.style;
      }

      protected override void SetStyle(int value) {
         this.style = value;
      }

      public override int GetPriority() {
         return this.priority;
      }

      protected override void SetPriority(int value) {
         this.priority = value;
      }

      /// <summary>
      /// Builds an element from a fragment whose category, type name and title variables carry the
      /// given suffix. It returns null unless category and type are non-empty text, the title
      /// exists, and the catalogue has a match.
      /// </summary>
      public static ProfileElement CreateFromFragment(Fragment3D fragment, global::Profiles.IRecordRepository context, string suffix) {
         // Stays null on every rejected path, so callers test the result for null rather than
         // catching.
         ProfileElement result = null;
         // Each fragment variable name is the base name plus the suffix. With suffix "2", the
         // category is read from CategoryVariable text followed by "2". The false argument passed
         // to GetVariableValue is the one Attach and Insert3D set to true.
         FragmentVariableValue categoryValue =
            fragment.GetVariableValue(ResourceStrings.CategoryVariable() + suffix, false);
         FragmentVariableValue typeValue =
            fragment.GetVariableValue(ResourceStrings.TypeNameVariable() + suffix, false);
         FragmentVariableValue keyValue =
            fragment.GetVariableValue(ResourceStrings.KeyTextVariable() + suffix, false);
         FragmentVariableValue titleValue =
            fragment.GetVariableValue(FragmentHelper.LookupKey028 + suffix, false);
         // The key text value is not part of this test. A fragment without it still yields an
         // element, only without a label.
         if (categoryValue != null && categoryValue.IsText &&
             !string.IsNullOrWhiteSpace(categoryValue.TextValue) && typeValue != null && typeValue.IsText &&
             titleValue != null) {
            string textValue = typeValue.TextValue;
            string angleName = categoryValue.TextValue;
            string textValue2 = titleValue.TextValue;
            // A value fed from a connector is read from the target LCS's connector parameters
            // instead. If the connector lacks the parameter, the fragment's own text is kept.
            if (categoryValue.IsValueFromConnector) {
               int num =
                  fragment.TargetLCS
                     .ConnectorParameters.Find(ResourceStrings.CategoryVariable());
               if (num >= 0) angleName = fragment.TargetLCS.ConnectorParameters.GetTextValue(num);
            }

            if (typeValue.IsValueFromConnector) {
               int num2 =
                  fragment.TargetLCS
                     .ConnectorParameters.Find(ResourceStrings.TypeNameVariable());
               if (num2 >= 0) textValue = fragment.TargetLCS.ConnectorParameters.GetTextValue(num2);
            }

            if (titleValue.IsValueFromConnector) {
               // The title lookup on the connector includes the suffix, while category, type and
               // key text are looked up without it.
               int num3 = fragment.TargetLCS.ConnectorParameters.Find(FragmentHelper.LookupKey028 + suffix);
               if (num3 >= 0) textValue2 = fragment.TargetLCS.ConnectorParameters.GetTextValue(num3);
            }

            // The catalogue lookup uses the repository with type, category and title in that
            // order. Any value taken from the connector above replaces the fragment's own text in
            // the query.
            global::Status.SteelSection item = ProfileCatalog.Find(context, textValue, angleName, textValue2);
            if (item != null) {
               // The item constructor fills sizes, texts and kind from the catalogue item, so the
               // fragment only adds the display name, the three numeric attributes and the label.
               var element =
                  new ProfileElement(item);
               // The display name is taken from the fragment's source LCS name. The Create…
               // methods later use it as the LCS name when fixing a fragment in variable mode.
               element.SetDisplayName(fragment.SourceLCSName);
               result = element;
               // These three attributes are read by key without the suffix. The final true flag
               // differs from Attach, which passes true in the second position to create missing
               // attributes.
               ParameterValue typeCodeValue = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey087, false, false, true);
               // Numeric attributes are truncated to int when stored, so 2.9 becomes 2.
               if (typeCodeValue.HasValue()) result.SetTypeCode((int)ParameterUtil.ToNumber(typeCodeValue.GetValue()));
               ParameterValue styleValue = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey088, false, false, true);
               if (styleValue.HasValue()) element.SetStyle((int)ParameterUtil.ToNumber(styleValue.GetValue()));
               ParameterValue priorityValue = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey089, false, false, true);
               if (priorityValue.HasValue()) element.SetPriority((int)ParameterUtil.ToNumber(priorityValue.GetValue()));
               // The label is applied last and only for text values. SetKeyText ignores an empty
               // string, so an empty key leaves the label from the context in place.
               if (keyValue != null && keyValue.IsText) {
                  string textValue3 = keyValue.TextValue;
                  if (keyValue.IsValueFromConnector) {
                     int num4 = fragment.TargetLCS
                        .ConnectorParameters.Find(ResourceStrings.KeyTextVariable());
                     if (num4 >= 0) textValue3 = fragment.TargetLCS.ConnectorParameters.GetTextValue(num4);
                  }

                  result.SetKeyText(textValue3);
               }
            }
         }

         return result;
      }

      /// <summary>
      /// Custom elements resolve the macro prefix and append their own path. Others use the
      /// document's file path, so they need a document.
      /// </summary>
      private string GetFilePath() {
         string text = PathMacros.ResolvePathMacros(FragmentBase.DefaultName);
         // For a custom element the macro prefix is resolved before the path is appended.
         // GetLayerName appends the same path to the unresolved prefix, so the two results can
         // differ.
         text = this.isCustom
            ? PathMacros.ResolvePathMacros(ResourceStrings.LookupString4441()) + this.customPath
            : this.GetDocument().FilePath;

         return text;
      }

      /// <summary>
      /// Writes the element's values into the fragment attributes, creating them through the 'true'
      /// argument of Find. The change block is opened only with a document, the flag and a name,
      /// and the same test closes it.
      /// </summary>
      public static void Attach(FragmentBase element, Fragment3D fragment, Document document, bool useChanges = false, string changesName = null) {
         // Attach only passes its flags through; it does not check that the fragment or element is
         // non-null before use.
         if (document != null && useChanges && !string.IsNullOrEmpty(changesName)) document.BeginChanges(changesName);
         AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey006, true, false, true);
         // Each attribute is fetched with the create flag set, so after Attach all eighteen keys
         // exist on the fragment even when the element holds defaults.
         ParameterValue heightValue = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey006, true, false, true);
         ParameterValue widthValue = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey005, true, false, true);
         ParameterValue depthValue = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey014, true, false, true);
         ParameterValue scaleValue = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey015, true, false, true);
         ParameterValue rotationValue = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey017, true, false, true);
         ParameterValue offsetXValue = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey018, true, false, true);
         ParameterValue thicknessValue = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey019, true, false, true);
         ParameterValue kindValue = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey025, true, false, true);
         ParameterValue categoryValue = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey026, true, false, true);
         ParameterValue typeValue = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey027, true, false, true);
         ParameterValue offsetYValue = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey021, true, false, true);
         ParameterValue keyTextValue = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey035, true, false, true);
         ParameterValue majorValue = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey022, true, false, true);
         ParameterValue guidValue = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey023, true, false, true);
         ParameterValue titleValue = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey028, true, false, true);
         ParameterValue typeCodeValue = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey087, true, false, true);
         ParameterValue styleValue = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey088, true, false, true);
         ParameterValue priorityValue = AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey089, true, false, true);
         // Major and GUID are stored as text: id 7 becomes "7", and the GUID uses its default
         // hyphenated 36-character form.
         majorValue.Set(element.GetMajor()
            .ToString());
         guidValue.Set(element.GetGuid()
            .ToString());
         titleValue.Set(element.GetTitle());
         typeValue.Set(element.GetType());
         // The label attribute is written only for non-empty text, so an element with no label
         // keeps the attribute's earlier value.
         if (!string.IsNullOrEmpty(element.GetLabelText())) keyTextValue.Set(element.GetLabelText());
         heightValue.Set(element.GetHeight());
         widthValue.Set(element.GetWidth());
         rotationValue.Set(element.GetRotation());
         offsetXValue.Set(element.GetOffsetX());
         thicknessValue.Set(element.GetThickness());
         depthValue.Set(element.GetDepth());
         scaleValue.Set(element.GetScale());
         // Type code, style and priority go in as numbers. CreateFromFragment reads them back
         // through ParameterUtil.ToNumber and truncates them to int.
         typeCodeValue.Set(element.GetTypeCode());
         styleValue.Set(element.GetStyle());
         priorityValue.Set(element.GetPriority());
         // For a FragmentBase that is not a ProfileElement, the kind attribute is created above
         // but not given a value here.
         if (element is ProfileElement profile) {
            // A non-custom element with kind 0 is also written as the custom kind text.
            if (!profile.isCustom && profile.kind != 0)
               kindValue.Set(KindFormatter.GetDisplayName(profile.kind));
            else
               kindValue.Set(ResourceStrings.CustomKindText());
         }

         // Category and offset Y are written after the kind. All writes happen inside the optional
         // change block, so EndChanges commits them together.
         categoryValue.Set(element.GetCategory());
         offsetYValue.Set(element.GetOffsetY());
         if (document != null && useChanges && !string.IsNullOrEmpty(changesName)) document.EndChanges();
      }

      /// <summary>
      /// Used only by the two stream readers. It sets no context and no DocumentRef, so every field
      /// starts at its default until the reader fills it.
      /// </summary>
      private ProfileElement() {
      }

      /// <summary>
      /// The kind from kindCode and the custom value 99 are both overwritten by ParseKind(kindName)
      /// below. Only isCustom and customPath survive from the custom branch.
      /// </summary>
      public ProfileElement(int kindCode, string kindName, string category, string typeName, string title, string standardKey, string standardName, string customPath, Guid guid, int id, double width, double height, double thickness, double rotation, double offsetX, double depth, double scale, double offsetY,
         Dimensions dimensions, string sourceName) {
         // Every size is taken as given, with no range checks, so zero or negative values pass
         // straight into DocumentRef and the flag getters.
         this.dimensions = dimensions;
         this.category = category;
         this.typeName = typeName;
         this.title = title;
         this.guid = guid;
         this.id = id;
         this.width = width;
         this.height = height;
         this.thickness = thickness;
         this.rotation = rotation;
         this.offsetX = offsetX;
         this.depth = depth;
         this.scale = scale;
         this.offsetY = offsetY;
         this.sourceName = sourceName;
         // This first kind value is set from the numeric code before the custom test, as the
         // summary above describes.
         this.kind = (ElementKind) kindCode;
         // A path that is empty, or that is only the marker text after trimming, does not make the
         // element custom.
         if (!string.IsNullOrEmpty(customPath) && customPath.Trim() != ResourceStrings.EmptyPathMarker()) {
            this.isCustom = true;
            this.kind = (ElementKind) 99;
            this.customPath = customPath;
         }

         this.kind = FragmentBase.ParseKind(kindName);
         // Opacity is still at its default here, since this constructor never sets it.
         this.DocumentRef = new global::Status.SteelSection(id, guid, sourceName) {
            Description = new global::Status.SectionDescription(this.category, this.typeName, this.title, (global::Status.StatusCode)(int)this.kind),
            Dimensions = new global::Status.SectionDimensions(this.height, this.width,
               this.depth, this.scale,
               this.rotation, this.offsetX, this.offsetY, this.thickness,
               this.opacity)
         };
         // The context ties the new SteelSection to the standard key and standard name. Later
         // calls to GetName, GetLabelText, SetName and SetKeyText go through it.
         this.SetContext(new LookupMatch(this.DocumentRef, standardKey, null, standardName));
      }

      /// <summary>
      /// A null item leaves every field at its default and sets no context.
      /// </summary>
      public ProfileElement(global::Status.SteelSection item) : base(item) {
         if (item == null) return;
         // Identity comes straight from the item. The sizes and texts are filled later by
         // LoadFromSource, which reads them from the context set below.
         this.id = item.Id;
         this.guid = item.Guid;
         this.dimensions = (Dimensions) 2;
         try {
            this.typeCode = 0;
            this.style = 0;
            this.priority = 0;
         }
         catch (ArgumentNullException) { }

         try {
            // The description type is mapped to ElementKind by its numeric value. Undefined
            // numbers are kept as they are, not rejected.
            ElementKind elementKind = (ElementKind) Enum.ToObject(typeof(ElementKind), (int) item.Description.Type);
            this.kind = elementKind;
            // The context must be set before LoadFromSource runs, because LoadFromSource reads
            // every value through it. Its name is CachedText004, the same text the writers use as
            // an empty-name fallback.
            this.SetContext(new LookupMatch(item, null, null, ResourceStrings.CachedText004()));
            this.LoadFromSource(elementKind, this.GetContext());
         }
         catch (ArgumentNullException) { }
      }

      /// <summary>
      /// The base constructor first sets a LookupMatch context, which this one then replaces with
      /// the source itself.
      /// </summary>
      public ProfileElement(IProfileSource source) : this(source.GetItem()) {
         // The chained constructor has already run LoadFromSource against the LookupMatch, so all
         // field values come from that match. Only later calls through the context, such as label
         // and name, use this source.
         this.SetContext(source);
      }

      private void LoadFromSource(ElementKind elementKind, IProfileSource source) {
         // Category, type name and title come from the description's abbreviation, name and
         // standard. GetItem is called once for each, so each call is expected to return the same
         // item.
         this.category = source.GetItem()
            .Description.Abbreviation;
         this.typeName = source.GetItem()
            .Description.Name;
         this.title = source.GetItem()
            .Description.Standard;
         // Version and the two flags are reset rather than read, so loading from a source always
         // clears them.
         this.version = string.Empty;
         this.isLinked = false;
         this.isReversed = false;
         // The eight sizes and opacity come from the source getters, not from the item, so a
         // source can report sizes that differ from its item's description.
         this.height = source.GetHeight();
         this.width = source.GetWidth();
         this.depth = source.GetDepth();
         this.scale = source.GetScale();
         this.rotation = source.GetRotation();
         this.offsetX = source.GetOffsetX();
         this.thickness = source.GetThickness();
         this.offsetY = source.GetOffsetY();
         this.opacity = source.GetOpacity();
      }

      /// <summary>
      /// Kind is assigned in the initializer and again below from the same source value. Text
      /// fields are copied only when they are non-empty, so empty source strings leave nulls.
      /// </summary>
      public static FragmentBase CreateFromItem(ObjectSnapshot source) {
         // The constructor runs first, including LoadFromSource, and the initializer then
         // overwrites opacity, height, width, scale, depth and kind. The snapshot fields map as
         // named here: originX to height, originY to width, offsetX2 to scale, originZ to depth,
         // scaleY2 to opacity.
         var element = new ProfileElement(new global::Status.SteelSection((int) source.flags, source.objectGuid, source.comment)) {
            opacity = source.scaleY2,
            height = source.originX,
            width = source.originY,
            scale = source.offsetX2,
            depth = source.originZ,
            kind = source.category
         };
         if (!string.IsNullOrEmpty(source.name)) element.title = string.Copy(source.name);

         if (!string.IsNullOrEmpty(source.notes)) element.version = string.Copy(source.notes);

         if (!string.IsNullOrEmpty(source.title)) element.category = string.Copy(source.title);

         if (!string.IsNullOrEmpty(source.description)) element.typeName = string.Copy(source.description);

         // Rotation, offset X and thickness come from offsetY, offsetZ2 and scaleX. Offset Y is
         // not assigned here, so it keeps whatever the item constructor gave it.
         element.rotation = source.offsetY;
         element.offsetX = source.offsetZ2;
         element.thickness = source.scaleX;
         element.guid = source.objectGuid;
         element.dimensions = source.kind;
         element.kind = source.category;
         // isCustom and customPath are copied together without the empty-path test the full
         // constructor applies, so a snapshot can mark an element custom with any path.
         element.isCustom = source.isEnabled;
         element.customPath = source.path;
         // The snapshot indices fill type code, style and priority in that order through the
         // protected setters.
         element.SetTypeCode(source.indexA);
         element.SetStyle(source.indexB);
         element.SetPriority(source.indexC);
         return element;
      }

      /// <summary>
      /// The copy starts from the same document item. Label and name are set through the context,
      /// so they apply only when the new element has one.
      /// </summary>
      public override FragmentBase GetCopy() {
         // The new element starts from this element's document item, so its context and
         // LoadFromSource values come from that item. The initializer then replaces the nine sizes
         // with this element's values, so catalogue values do not leak into the copy.
         var copy = new ProfileElement(this.GetDocument()) {
            height = this.height,
            width = this.width,
            depth = this.depth,
            scale = this.scale,
            rotation = this.rotation,
            offsetX = this.offsetX,
            thickness = this.thickness,
            opacity = this.opacity,
            offsetY = this.offsetY
         };
         // The label is passed to the copy's context before the name. An empty label text is
         // ignored, so the copy then keeps the label its own context gave it.
         copy.SetKeyText(this.GetLabelText());
         copy.isCustom = this.isCustom;
         copy.customPath = this.customPath;
         copy.id = this.id;
         copy.title = this.title;
         copy.category = this.category;
         copy.typeName = this.typeName;
         copy.version = this.version;
         // The name goes through the copy's context, and the display name below through the base
         // class, so a copy without a context keeps the default name even though the text is
         // passed.
         copy.SetName(this.GetName());
         copy.isLinked = this.isLinked;
         copy.isReversed = this.isReversed;
         copy.SetDisplayName(this.GetDisplayName());
         copy.guid = this.guid;
         copy.dimensions = this.dimensions;
         copy.kind = this.kind;
         // The source item is passed on so that the copy refers to the same source as this
         // element.
         copy.UpdateSourceItem(this.GetSourceItem());
         copy.SetTypeCode(this.GetTypeCode());
         copy.SetStyle(this.GetStyle());
         copy.SetPriority(this.GetPriority());
         return copy;
      }

      public override List<VariableData> GetChildList() {
         // Returns nine records: seven sizes, the category as text, then offset Y. Each record is
         // named by a resource string and the list holds only values, not references to this
         // element.
         var list = new List<VariableData>();
         List<VariableData> list2 = list;
         var list3 = new List<VariableData>();
         var ir = new VariableData(ResourceStrings.WidthParameter());
         ir.RealValue = this.width;
         list3.Add(ir);
         var ir2 = new VariableData(ResourceStrings.HeightParameter());
         ir2.RealValue = this.height;
         list3.Add(ir2);
         var ir3 = new VariableData(ResourceStrings.ThicknessParameter());
         ir3.RealValue = this.thickness;
         list3.Add(ir3);
         var ir4 = new VariableData(ResourceStrings.RotationParameter());
         ir4.RealValue = this.rotation;
         list3.Add(ir4);
         var ir5 = new VariableData(ResourceStrings.OffsetXParameter());
         ir5.RealValue = this.offsetX;
         list3.Add(ir5);
         var ir6 = new VariableData(ResourceStrings.DepthParameter());
         ir6.RealValue = this.depth;
         list3.Add(ir6);
         var ir7 = new VariableData(ResourceStrings.ScaleParameter());
         ir7.RealValue = this.scale;
         list3.Add(ir7);
         var ir8 = new VariableData(ResourceStrings.LookupString4442());
         ir8.TextValue = this.category;
         list3.Add(ir8);
         var ir9 = new VariableData(ResourceStrings.OffsetYParameter());
         ir9.RealValue = this.offsetY;
         list3.Add(ir9);
         // list2 and list are the same list, so AddRange fills the returned list.
         list2.AddRange(list3);
         return list;
      }

      /// <summary>
      /// When a suffix is given it is appended to every record name. A null or empty suffix leaves
      /// the names unchanged.
      /// </summary>
      public override List<VariableData> GetRecordsByName(string suffix = null) {
         // The appender holds the suffix for the ForEach below; a single instance is shared by all
         // twelve records.
         var appender = new SuffixAppender();
         appender.Suffix = suffix;
         List<VariableData> list = new List<VariableData>();
         // The order here differs from GetChildList: depth, scale, thickness, rotation and offset
         // X come first, then width and height under their alternate names.
         var ir = new VariableData(ResourceStrings.DepthParameter());
         ir.RealValue = this.depth;
         list.Add(ir);
         var ir2 = new VariableData(ResourceStrings.ScaleParameter());
         ir2.RealValue = this.scale;
         list.Add(ir2);
         var ir3 = new VariableData(ResourceStrings.ThicknessParameter());
         ir3.RealValue = this.thickness;
         list.Add(ir3);
         var ir4 = new VariableData(ResourceStrings.RotationParameter());
         ir4.RealValue = this.rotation;
         list.Add(ir4);
         var ir5 = new VariableData(ResourceStrings.OffsetXParameter());
         ir5.RealValue = this.offsetX;
         list.Add(ir5);
         // Width, height and offset Y use the Alt resource names, so the record names here can
         // differ from those GetChildList uses for the same values.
         var ir6 = new VariableData(ResourceStrings.WidthParameterAlt());
         ir6.RealValue = this.width;
         list.Add(ir6);
         var ir7 = new VariableData(ResourceStrings.HeightParameterAlt());
         ir7.RealValue = this.height;
         list.Add(ir7);
         var ir8 = new VariableData(ResourceStrings.CategoryVariable());
         ir8.TextValue = this.GetCategory();
         list.Add(ir8);
         var ir9 = new VariableData(ResourceStrings.TypeNameVariable());
         ir9.TextValue = this.GetType();
         list.Add(ir9);
         var ir10 = new VariableData(ResourceStrings.TitleParameter());
         ir10.TextValue = this.GetTitle();
         list.Add(ir10);
         var ir11 = new VariableData(ResourceStrings.OffsetYParameterAlt());
         ir11.RealValue = this.offsetY;
         list.Add(ir11);
         // The description is GetFilePath. For a non-custom element that reads the document's
         // FilePath, so the element needs a document item before this list is built.
         var ir12 = new VariableData(ResourceStrings.DescriptionParameter());
         ir12.TextValue = this.GetDescription();
         list.Add(ir12);
         List<VariableData> obj = list;
         // The suffix is appended in place to each record's Name: a record named N with suffix 1
         // becomes N1.
         if (!string.IsNullOrEmpty(appender.Suffix)) obj.ForEach(appender.AppendSuffix);

         return obj;
      }

      public override void ApplyLcs(LCS lcs) {
         lcs.ChangeConnectorParameters();
      }

      public override void ApplyToDocument(Document document) {
         // Looks up nine document variables by exact name through Document.FindVariable. There is
         // no change block here, so the caller decides whether the writes are grouped.
         Variable heightVariable = document.FindVariable(OptionTexts.Option02);
         Variable widthVariable = document.FindVariable(OptionTexts.Option01);
         Variable thicknessVariable = document.FindVariable(OptionTexts.Option05);
         Variable rotationVariable = document.FindVariable(OptionTexts.Option06);
         Variable offsetXVariable = document.FindVariable(OptionTexts.Option07);
         Variable offsetYVariable = document.FindVariable(OptionTexts.Option13);
         Variable depthVariable = document.FindVariable(OptionTexts.Option03);
         Variable scaleVariable = document.FindVariable(OptionTexts.Option04);
         Variable keyTextVariable = document.FindVariable(FragmentHelper.LookupKey035);
         // Each variable is written only when found, so a document that defines some of these
         // names gets only those. Nothing reports which were missing.
         if (heightVariable != null) heightVariable.RealValue = this.GetHeight();
         if (widthVariable != null) widthVariable.RealValue = this.GetWidth();
         if (thicknessVariable != null) thicknessVariable.RealValue = this.GetThickness();
         if (rotationVariable != null) rotationVariable.RealValue = this.GetRotation();
         if (offsetXVariable != null) offsetXVariable.RealValue = this.GetOffsetX();
         if (depthVariable != null) depthVariable.RealValue = this.GetDepth();
         if (scaleVariable != null) scaleVariable.RealValue = this.GetScale();
         if (offsetYVariable != null) offsetYVariable.RealValue = this.GetOffsetY();
         // Unlike InsertLcs and Insert3D, the label text is written here even when it is empty.
         if (keyTextVariable != null) keyTextVariable.TextValue = this.GetLabelText();
      }

      /// <summary>
      /// Variables are matched by exact name through cached predicates. Missing variables are
      /// skipped silently, and the result stays true whatever is found.
      /// </summary>
      public override bool InsertVariables(Document document, bool useChanges = false, string changesName = "") {
         // A null document returns false before any change block is opened, so nothing needs
         // closing on that path.
         if (document == null) return false;
         var result = true;
         if (useChanges && !string.IsNullOrEmpty(changesName)) document.BeginChanges(changesName);
         // The variables are copied into a List once, so the nine lookups below search the same
         // snapshot instead of enumerating the document nine times.
         List<Variable> list = SafeListConverter<Variable>.ToSafeList(document.GetVariables());
         // Each predicate is created once and stored in a static field, then reused by later
         // calls.
         Variable heightVariable = list.Find(VariableNameMatchers.HeightPredicate ?? (VariableNameMatchers.HeightPredicate = VariableNameMatchers.Instance.MatchesHeight));
         Variable widthVariable = list.Find(VariableNameMatchers.WidthPredicate ?? (VariableNameMatchers.WidthPredicate = VariableNameMatchers.Instance.MatchesWidth));
         Variable thicknessVariable = list.Find(VariableNameMatchers.ThicknessPredicate ?? (VariableNameMatchers.ThicknessPredicate = VariableNameMatchers.Instance.MatchesThickness));
         Variable rotationVariable = list.Find(VariableNameMatchers.RotationPredicate ?? (VariableNameMatchers.RotationPredicate = VariableNameMatchers.Instance.MatchesRotation));
         Variable offsetXVariable = list.Find(VariableNameMatchers.OffsetXPredicate ?? (VariableNameMatchers.OffsetXPredicate = VariableNameMatchers.Instance.MatchesOffsetX));
         Variable offsetYVariable = list.Find(VariableNameMatchers.OffsetYPredicate ?? (VariableNameMatchers.OffsetYPredicate = VariableNameMatchers.Instance.MatchesOffsetY));
         Variable depthVariable = list.Find(VariableNameMatchers.DepthPredicate ?? (VariableNameMatchers.DepthPredicate = VariableNameMatchers.Instance.MatchesDepth));
         Variable scaleVariable = list.Find(VariableNameMatchers.ScalePredicate ?? (VariableNameMatchers.ScalePredicate = VariableNameMatchers.Instance.MatchesScale));
         Variable keyTextVariable = list.Find(VariableNameMatchers.KeyTextPredicate ?? (VariableNameMatchers.KeyTextPredicate = VariableNameMatchers.Instance.MatchesKeyText));

         // These writes mirror ApplyToDocument name for name. Only the lookup differs: a predicate
         // over the snapshot here, FindVariable there.
         if (heightVariable != null) heightVariable.RealValue = this.GetHeight();
         if (widthVariable != null) widthVariable.RealValue = this.GetWidth();
         if (thicknessVariable != null) thicknessVariable.RealValue = this.GetThickness();
         if (rotationVariable != null) rotationVariable.RealValue = this.GetRotation();
         if (offsetXVariable != null) offsetXVariable.RealValue = this.GetOffsetX();
         if (depthVariable != null) depthVariable.RealValue = this.GetDepth();
         if (scaleVariable != null) scaleVariable.RealValue = this.GetScale();
         if (offsetYVariable != null) offsetYVariable.RealValue = this.GetOffsetY();
         if (keyTextVariable != null) keyTextVariable.TextValue = this.GetLabelText();
         if (document != null && useChanges && !string.IsNullOrEmpty(changesName)) document.EndChanges();
         return result;
      }

      /// <summary>
      /// Returns false only when the LCS gives no connector parameters. The label text is written
      /// only when it is not empty, so an existing label is kept.
      /// </summary>
      public override bool InsertLcs(LCS lcs, Document document, bool useChanges = false, string changesName = "") {
         var result = true;
         // The change block needs a document, the flag and a name; the identical test below closes
         // it, so both conditions must change together.
         if (document != null && useChanges && !string.IsNullOrEmpty(changesName)) document.BeginChanges(changesName);
         // ChangeConnectorParameters gives the writable parameter set of the LCS. Everything below
         // writes into it, and a null result skips all writes.
         ConnectorParameters connectorParameters = lcs.ChangeConnectorParameters();
         if (connectorParameters != null) {
            // Sizes go in as reals and identity and texts as strings, under the same keys Attach
            // and Insert3D use, so a fragment fixed to this connector can read them back.
            connectorParameters.SetRealValue(FragmentHelper.LookupKey006, this.GetHeight());
            connectorParameters.SetRealValue(FragmentHelper.LookupKey005, this.GetWidth());
            connectorParameters.SetRealValue(FragmentHelper.LookupKey014, this.GetDepth());
            connectorParameters.SetRealValue(FragmentHelper.LookupKey015, this.GetScale());
            connectorParameters.SetRealValue(FragmentHelper.LookupKey017, this.GetRotation());
            connectorParameters.SetRealValue(FragmentHelper.LookupKey018, this.GetOffsetX());
            connectorParameters.SetRealValue(FragmentHelper.LookupKey019, this.GetThickness());
            connectorParameters.SetRealValue(FragmentHelper.LookupKey021, this.GetOffsetY());
            connectorParameters.SetTextValue(FragmentHelper.LookupKey022, this.GetMajor()
               .ToString());
            connectorParameters.SetTextValue(FragmentHelper.LookupKey023, this.GetGuid()
               .ToString());
            connectorParameters.SetTextValue(FragmentHelper.LookupKey026, this.GetCategory());
            connectorParameters.SetTextValue(FragmentHelper.LookupKey027, this.GetType());
            connectorParameters.SetTextValue(FragmentHelper.LookupKey028, this.GetTitle());
            // The three integers are written as reals, matching how CreateFromFragment converts
            // them back with ParameterUtil.ToNumber.
            connectorParameters.SetRealValue(FragmentHelper.LookupKey087, this.GetTypeCode());
            connectorParameters.SetRealValue(FragmentHelper.LookupKey088, this.GetStyle());
            connectorParameters.SetRealValue(FragmentHelper.LookupKey089, this.GetPriority());
            if (!string.IsNullOrEmpty(this.GetLabelText())) connectorParameters.SetTextValue(FragmentHelper.LookupKey035, this.GetLabelText());

            // Custom profiles always write the custom kind text instead of the formatted kind.
            if (!this.isCustom)
               connectorParameters.SetTextValue(FragmentHelper.LookupKey025, KindFormatter.GetDisplayName(this.kind));
            else
               connectorParameters.SetTextValue(FragmentHelper.LookupKey025, ResourceStrings.CustomKindText());

            // DocumentRef must be set. Elements built by the parameterless constructor, as in the
            // readers, have no DocumentRef unless one is assigned later.
            connectorParameters.SetTextValue(FragmentHelper.LookupKey016, this.DocumentRef.FilePath);
         }
         else {
            // Only this path yields false. The change block, if one was opened, is still ended
            // below.
            result = false;
         }

         if (document != null && useChanges && !string.IsNullOrEmpty(changesName)) document.EndChanges();
         return result;
      }

      public override bool Insert3D(Fragment3D fragment, Document document, bool useChanges = false, string changesName = "") {
         // Always returns true. Variables the fragment lacks are skipped rather than reported.
         var result = true;
         if (document != null && useChanges && !string.IsNullOrEmpty(changesName)) document.BeginChanges(changesName);
         // The true argument asks the fragment to supply each variable. The null checks below
         // still skip any it does not return.
         FragmentVariableValue heightValue = fragment.GetVariableValue(FragmentHelper.LookupKey006, true);
         FragmentVariableValue widthValue = fragment.GetVariableValue(FragmentHelper.LookupKey005, true);
         FragmentVariableValue depthValue = fragment.GetVariableValue(FragmentHelper.LookupKey014, true);
         FragmentVariableValue scaleValue = fragment.GetVariableValue(FragmentHelper.LookupKey015, true);
         FragmentVariableValue rotationValue = fragment.GetVariableValue(FragmentHelper.LookupKey017, true);
         FragmentVariableValue offsetXValue = fragment.GetVariableValue(FragmentHelper.LookupKey018, true);
         FragmentVariableValue thicknessValue = fragment.GetVariableValue(FragmentHelper.LookupKey019, true);
         FragmentVariableValue kindValue = fragment.GetVariableValue(FragmentHelper.LookupKey025, true);
         FragmentVariableValue categoryValue = fragment.GetVariableValue(FragmentHelper.LookupKey026, true);
         FragmentVariableValue typeValue = fragment.GetVariableValue(FragmentHelper.LookupKey027, true);
         FragmentVariableValue titleValue = fragment.GetVariableValue(FragmentHelper.LookupKey028, true);
         FragmentVariableValue offsetYValue = fragment.GetVariableValue(FragmentHelper.LookupKey021, true);
         FragmentVariableValue majorValue = fragment.GetVariableValue(FragmentHelper.LookupKey022, true);
         FragmentVariableValue guidValue = fragment.GetVariableValue(FragmentHelper.LookupKey023, true);
         FragmentVariableValue keyTextValue = fragment.GetVariableValue(FragmentHelper.LookupKey035, true);
         FragmentVariableValue typeCodeValue = fragment.GetVariableValue(FragmentHelper.LookupKey087, true);
         FragmentVariableValue styleValue = fragment.GetVariableValue(FragmentHelper.LookupKey088, true);
         FragmentVariableValue priorityValue = fragment.GetVariableValue(FragmentHelper.LookupKey089, true);
         // The file path key is written here and in InsertLcs and WriteDocumentVariables, but not
         // by Attach.
         FragmentVariableValue filePathValue = fragment.GetVariableValue(FragmentHelper.LookupKey016, true);
         if (majorValue != null) majorValue.TextValue = this.GetMajor()
            .ToString();

         if (guidValue != null) guidValue.TextValue = this.GetGuid()
            .ToString();

         if (heightValue != null) heightValue.RealValue = this.GetHeight();
         if (widthValue != null) widthValue.RealValue = this.GetWidth();
         if (rotationValue != null) rotationValue.RealValue = this.GetRotation();
         if (offsetXValue != null) offsetXValue.RealValue = this.GetOffsetX();
         if (thicknessValue != null) thicknessValue.RealValue = this.GetThickness();
         if (depthValue != null) depthValue.RealValue = this.GetDepth();
         if (scaleValue != null) scaleValue.RealValue = this.GetScale();
         // A non-custom element writes its formatted kind and a custom one the custom kind text,
         // so kind text alone shows whether the profile came from the catalogue.
         if (kindValue != null && !this.isCustom)
            kindValue.TextValue = KindFormatter.GetDisplayName(this.kind);
         else if (kindValue != null) kindValue.TextValue = ResourceStrings.CustomKindText();

         if (categoryValue != null) categoryValue.TextValue = this.GetCategory();
         if (typeValue != null) typeValue.TextValue = this.GetType();
         if (titleValue != null) titleValue.TextValue = this.GetTitle();
         if (offsetYValue != null) offsetYValue.RealValue = this.GetOffsetY();
         // The label is written only when not empty, so an existing label variable on the fragment
         // is kept otherwise.
         if (keyTextValue != null && !string.IsNullOrEmpty(this.GetLabelText())) keyTextValue.TextValue = this.GetLabelText();

         if (typeCodeValue != null) typeCodeValue.RealValue = this.GetTypeCode();
         if (styleValue != null) styleValue.RealValue = this.GetStyle();
         if (priorityValue != null) priorityValue.RealValue = this.GetPriority();
         // This reads DocumentRef.FilePath, so an element needs a DocumentRef before Insert3D
         // runs, as the Create… methods call it for every fragment they make.
         if (filePathValue != null) filePathValue.TextValue = this.DocumentRef.FilePath;
         if (document != null && useChanges && !string.IsNullOrEmpty(changesName)) document.EndChanges();
         return result;
      }

      public override void ApplyFragment(Fragment3D fragment) {
         if (!this.isCustom) return;
         // Only custom profiles are written back to their source file. This opens, edits, fully
         // regenerates, saves and closes that file. Catalogue profiles are left untouched.
         Document document = TFlex.Application.OpenDocument(fragment.FullFilePath, false, false);
         document.BeginChanges(ResourceStrings.LookupString4443());
         this.WriteDocumentVariables(document);
         document.EndChanges(true, false);
         document.Regenerate(new RegenerateOptions() {
            Full = true
         });
         document.Save();
         document.Close();
      }

      [Obsolete]
      public override Fragment3D CreateFragment(Document document) {
         // Delegates to the context's builder. With no context or no builder the result is null.
         return this.GetContext()?.GetBuilder()?.Insert(document);
      }

      [Obsolete]
      public override Fragment3D CreateFragmentInLcs(Document document, LCS lcs, string connectorName = "", bool useChanges = false, string changesName = "") {
         // Only document, LCS and connector name reach the builder; the change-block parameters
         // are not passed on.
         return this.GetContext()?.GetBuilder()?.Insert(document, lcs, connectorName);
      }

      [Obsolete]
      public override Fragment3D CreateNamedFragmentInLcs(Document document, LCS lcs, string connectorName, string name = "", bool useChanges = false, string changesName = "") {
         // The name is passed to the builder along with the connector; the change-block parameters
         // are not.
         return this.GetContext()?.GetBuilder()?.Insert(document, lcs, connectorName, name);
      }

      public override Fragment3D CreateFragmentFromNode(Document document, Node3D node, string connectorName, string name = "", bool useChanges = false,
         string changesName = "") {
         // The guard returns before any change block opens, so a null document, a null node or an
         // empty connector name needs no cleanup.
         if (document == null || node == null || string.IsNullOrEmpty(connectorName)) return null;
         // Begins changes, but the call that follows also begins and ends its own block with the
         // same flags. The outer block is ended here once that call returns.
         if (useChanges && !string.IsNullOrEmpty(changesName)) document.BeginChanges(changesName);
         // A new PointsLCS is placed at the node's point and handed to
         // CreateNamedFragmentInLcsAlt, which writes the connector parameters into it and fixes
         // the new fragment to it.
         Fragment3D fragment = this.CreateNamedFragmentInLcsAlt(document, new PointsLCS(document) {
            PointToOrigin = node.Geometry
               .Point
         }, connectorName, name, useChanges, changesName);
         if (useChanges && !string.IsNullOrEmpty(changesName)) document.EndChanges();
         return fragment;
      }

      /// <summary>
      /// Connector parameters are written to the LCS before the fragment is created, so the
      /// fragment picks them up when it is fixed to the connector.
      /// </summary>
      public override Fragment3D CreateNamedFragmentInLcsAlt(Document document, LCS lcs, string connectorName, string name = "", bool useChanges = false,
         string changesName = "") {
         // This guard also returns before any change block opens, so none is left open on these
         // early exits.
         if (document == null || lcs == null || string.IsNullOrEmpty(connectorName)) return null;
         if (useChanges && !string.IsNullOrEmpty(changesName)) document.BeginChanges(changesName);
         try {
            // InsertLcs is called with useChanges false, so it opens no block of its own inside
            // the one opened above. Its return value is not checked, so an LCS without connector
            // parameters still gets a fragment.
            this.InsertLcs(lcs, document, false, ResourceStrings.CachedText004());
            // The LCS is regenerated after its parameters change so the fragment placed below sees
            // the updated values.
            lcs.Regenerate(true);

            // The fragment is created from GetName(), so an element without a context uses
            // DefaultFragmentName as the fragment to insert.
            var fragment3D = new Fragment3D(this.GetName(), document);
            if (fragment3D != null) {
               // An empty name keeps whatever name the new fragment got on creation.
               if (!string.IsNullOrEmpty(name)) fragment3D.Name = name;

               fragment3D.FixByFragmentLCSToConnector(connectorName, lcs);
               // The fragment is regenerated fully before the BOM flag is set and again afterwards
               // without a full rebuild.
               fragment3D.Regenerate(true);
               fragment3D.IncludeInNewBom = IncludeInBom.Auto;
               fragment3D.Regenerate(false);
               // The source attribute tags the fragment as a profile for code that reads
               // OperationBase.SourceTag later.
               fragment3D.GetAttributes()
                  .SetTextAttribute(OperationBase.SourceTag, TextValues.ProfileTag);
            }

            if (useChanges && !string.IsNullOrEmpty(changesName)) document.EndChanges();
            return fragment3D;
         }
         catch (Exception) {
            // Any exception, including one from InsertLcs or the fixing call, cancels the block
            // and gives null, so the caller cannot tell a bad LCS from another failure.
            if (useChanges && !string.IsNullOrEmpty(changesName)) document.CancelChanges();
            return null;
         }
      }

      public override Fragment3D CreateFragmentBetweenPoints(Document document, ModelPoint3D start, ModelPoint3D end, ModelDirection direction, bool useVariable,
         string name = "", bool useChanges = false, string changesName = "") {
         // Unlike CreateNamedFragmentInLcsAlt, no point or direction is checked, so a null start
         // or end fails inside the try and lands in the catch.
         if (document == null) return null;
         if (useChanges && !string.IsNullOrEmpty(changesName)) document.BeginChanges(changesName);
         try {
            var fragment3D = new Fragment3D(this.GetName(), document);
            // AttributeChecker runs on every new fragment before any of its variables are set.
            AttributeChecker.Check(fragment3D);
            if (fragment3D != null) {
               // The straight-line length is divided by the unit factor: for start (0,0,0), end
               // (3,4,0) and a factor of 1 the length variable gets 5, and with a factor of 0.001
               // it gets 5000.
               var num = ((BasePoint3D) start).Distance(end) /
                  UnitScale.GetUnitToMeter(document);
               FragmentVariableValue lengthValue =
                  fragment3D
                     .GetVariableValue(FragmentHelper.PositiveVariableName, true);
               if (lengthValue != null) lengthValue.RealValue = num;

               if (!string.IsNullOrEmpty(name)) fragment3D.Name = name;

               var pointsLCS = new PointsLCS(document);
               // Fixed mode builds the LCS from start, end and direction only and fixes by the
               // default LCS name. The length stays the number set above and does not follow the
               // points.
               if (!useVariable) {
                  pointsLCS.PointToOrigin = start;
                  pointsLCS.PointToAxisX = end;
                  pointsLCS.DirectionToAxisY = direction;
                  pointsLCS.Regenerate(true);
                  fragment3D.FixByFragmentLCS(ResourceStrings.DefaultLcsName(), pointsLCS);
               }
               else {
                  // Variable mode makes two geometry nodes at the points. Their names, with the
                  // separator replaced, are built into a length expression, so the length follows
                  // the nodes if they move.
                  var geometryNode3D = new GeometryNode3D(document) {
                     BasePoint = start
                  };
                  var geometryNode3D2 = new GeometryNode3D(document) {
                     BasePoint = end
                  };

                  geometryNode3D.Regenerate(false);
                  geometryNode3D2.Regenerate(false);

                  // Both nodes and the LCS are marked auxiliary, which separates them from the
                  // model's main geometry.
                  geometryNode3D.Auxiliary = true;
                  geometryNode3D2.Auxiliary = true;
                  Variable lengthExpression = new Variable(document, ResourceStrings.CachedText004(),
                     ResourceStrings.LookupString4444() +
                     geometryNode3D.Name
                        .Replace(ResourceStrings.NameSeparator(),
                           ResourceStrings.NameSeparatorReplacement()) +
                     ResourceStrings.LookupString4445() +
                     geometryNode3D2.Name.Replace(ResourceStrings.NameSeparator(),
                        ResourceStrings.NameSeparatorReplacement()) +
                     ResourceStrings.LookupString4446());
                  pointsLCS.PointToOrigin = start;
                  pointsLCS.PointToAxisX = end;
                  pointsLCS.DirectionToAxisY = direction;
                  pointsLCS.Auxiliary = true;
                  // Assigning the expression variable replaces the plain number set earlier with
                  // the live length from the two nodes.
                  lengthValue.RealValue = lengthExpression;
                  pointsLCS.Regenerate(true);
                  // The display name, when set, is used as the fragment's LCS name to fix by, so
                  // fragments built from a catalogue item fix by their source LCS name.
                  if (!string.IsNullOrEmpty(this.GetDisplayName()))
                     fragment3D.FixByFragmentLCS(this.GetDisplayName(), pointsLCS);
                  else
                     fragment3D.FixByFragmentLCS(ResourceStrings.DefaultLcsName(), pointsLCS);
               }

               // Parameters are written after the fragment is fixed, inside the outer block, and
               // BOM inclusion is set to Auto last.
               this.Insert3D(fragment3D, document, false, ResourceStrings.CachedText004());
               fragment3D.IncludeInNewBom = IncludeInBom.Auto;
            }

            if (useChanges && !string.IsNullOrEmpty(changesName)) document.EndChanges();
            return fragment3D;
         }
         catch (Exception ex) {
            // The exception text is shown to the user before the change block is cancelled, so the
            // message appears while the partial changes still exist.
            MessageBox.Show(ex.Message);
            if (useChanges && !string.IsNullOrEmpty(changesName)) document.CancelChanges();
            return null;
         }
      }

      public override Fragment3D CreateFragmentAlongDirection(Document document, Node3D startNode, Node3D endNode, Fragment3D existing, ModelDirection direction,
         bool useVariable = false, string name = "", bool useChanges = false, string changesName = "") {
         // Start and end nodes are not checked for null, so a missing node throws inside the try
         // and ends in the catch.
         if (document == null) return null;
         if (useChanges && !string.IsNullOrEmpty(changesName)) document.BeginChanges(changesName);
         try {
            Fragment3D fragment;
            // An existing fragment is reused as it is and skips AttributeChecker, which runs only
            // on a newly created one.
            if (existing != null)
               fragment = existing;
            else {
               fragment = new Fragment3D(this.GetName(), document);
               AttributeChecker.Check(fragment);
            }

            if (fragment != null) {
               double num = UnitScale.GetUnitToMeter(document);
               // The distance is divided by the document's unit factor so that the length
               // parameter is in document units. With a factor of 1000, a distance of 2.5 gives
               // 0.0025.
               double num2 =
                  ((BasePoint3D) startNode.Geometry.Point).Distance(endNode.Geometry.Point) /
                  num;
               FragmentVariableValue lengthValue =
                  fragment
                     .GetVariableValue(FragmentHelper.PositiveVariableName, true);
               if (lengthValue != null) lengthValue.RealValue = num2;

               if (!string.IsNullOrEmpty(name)) fragment.Name = name;

               var pointsLCS = new PointsLCS(document);
               if (!useVariable) {
                  var coordinateNode3D = new CoordinateNode3D(document);
                  // Midpoint coordinates divided by the unit factor. For X from 0 to 1000 with a
                  // factor of 1, X becomes 500, so the fragment is fixed by its centre LCS instead
                  // of its start.
                  coordinateNode3D.X =
                     (((BasePoint3D) startNode.Geometry.Point).X +
                        (((BasePoint3D) endNode.Geometry.Point).X -
                           ((BasePoint3D) startNode.Geometry.Point).X) /
                        2.0) /
                     num;
                  coordinateNode3D.Y =
                     (((BasePoint3D) startNode.Geometry.Point).Y +
                        (((BasePoint3D) endNode.Geometry.Point).Y -
                           ((BasePoint3D) startNode.Geometry.Point).Y) /
                        2.0) /
                     num;
                  coordinateNode3D.Z =
                     (((BasePoint3D) startNode.Geometry.Point).Z +
                        (((BasePoint3D) endNode.Geometry.Point).Z -
                           ((BasePoint3D) startNode.Geometry.Point).Z) /
                        2.0) /
                     num;
                  coordinateNode3D.Regenerate(true);
                  pointsLCS.PointToOrigin = coordinateNode3D.Geometry.Point;
                  pointsLCS.PointToAxisX = endNode.Geometry.Point;
                  pointsLCS.DirectionToAxisY = direction;
                  pointsLCS.Regenerate(true);
                  fragment.FixByFragmentLCS(ResourceStrings.CenterLcsName(), pointsLCS);
               }
               else {
                  // Unlike CreateFragmentBetweenPoints, variable mode builds the expression from
                  // the given nodes' names and creates no new nodes, so the length follows those
                  // nodes directly.
                  Variable lengthExpression = new Variable(document, ResourceStrings.CachedText004(),
                     ResourceStrings.LookupString4444() +
                     startNode.Name
                        .Replace(ResourceStrings.NameSeparator(), ResourceStrings.NameSeparatorReplacement()) +
                     ResourceStrings.LookupString4445() +
                     endNode.Name.Replace(ResourceStrings.NameSeparator(), ResourceStrings.NameSeparatorReplacement()) +
                     ResourceStrings.LookupString4446());
                  // The LCS starts at the start node here, while fixed mode above starts it at the
                  // midpoint. The two modes therefore fix by different LCS names, StartLcsName or
                  // CenterLcsName.
                  pointsLCS.PointToOrigin = startNode.Geometry.Point;
                  pointsLCS.PointToAxisX = endNode.Geometry.Point;
                  pointsLCS.DirectionToAxisY = direction;
                  pointsLCS.Auxiliary = true;
                  // In variable mode lengthValue is used without a null check, so a fragment
                  // lacking the length variable throws here and is caught below.
                  lengthValue.RealValue = lengthExpression;
                  pointsLCS.Regenerate(true);
                  if (!string.IsNullOrEmpty(this.GetDisplayName()))
                     fragment.FixByFragmentLCS(this.GetDisplayName(), pointsLCS);
                  else
                     fragment.FixByFragmentLCS(ResourceStrings.StartLcsName(),
                        pointsLCS);
               }

               // The parameters are written after the LCS is fixed and without their own change
               // block, because the outer block is already open when useChanges is set.
               this.Insert3D(fragment, document, false, ResourceStrings.CachedText004());
               fragment.IncludeInNewBom = IncludeInBom.Auto;
            }

            // The change block is closed only when it was opened above under the same condition.
            // Any path that opens one must end or cancel it.
            if (useChanges && !string.IsNullOrEmpty(changesName)) document.EndChanges();
            return fragment;
         }
         catch (Exception ex) {
            MessageBox.Show(ex.Message);
            if (useChanges && !string.IsNullOrEmpty(changesName)) document.CancelChanges();
            return null;
         }
      }

      public override Fragment3D CreateFragmentWithOffsets(Document document, ModelPoint3D start, ModelPoint3D end, ModelDirection direction,
         bool useVariable = true, int switchX = 0, int switchY = 0, int switchZ = 0, string name = "", bool useChanges = false,
         string changesName = "") {
         // Same flow as CreateFragmentBetweenPoints, but useVariable defaults to true here and the
         // LCS can be turned by the three switch counts.
         if (document == null) return null;
         if (useChanges && !string.IsNullOrEmpty(changesName)) document.BeginChanges(changesName);
         try {
            var fragment3D = new Fragment3D(this.GetName(), document);
            AttributeChecker.Check(fragment3D);
            if (fragment3D != null) {
               var num = ((BasePoint3D) start).Distance(end) /
                  UnitScale.GetUnitToMeter(document);
               FragmentVariableValue lengthValue =
                  fragment3D
                     .GetVariableValue(FragmentHelper.PositiveVariableName, true);
               if (lengthValue != null) lengthValue.RealValue = num;

               if (!string.IsNullOrEmpty(name)) fragment3D.Name = name;

               var pointsLCS = new PointsLCS(document);
               // Fixed mode turns the LCS after its points and direction are set and before it is
               // regenerated, so the turns act on the LCS built from start, end and direction.
               if (!useVariable) {
                  pointsLCS.PointToOrigin = start;
                  pointsLCS.PointToAxisX = end;
                  pointsLCS.DirectionToAxisY = direction;
                  // Each switch call turns the LCS once. Counts of zero or less do nothing, and
                  // larger counts repeat the turn.
                  if (switchX > 0)
                     for (var i = 0; i < switchX; i++)
                        pointsLCS.SwitchAroundX();

                  if (switchY > 0)
                     for (var j = 0; j < switchY; j++)
                        pointsLCS.SwitchAroundY();

                  if (switchZ > 0)
                     for (var k = 0; k < switchZ; k++)
                        pointsLCS.SwitchAroundZ();

                  pointsLCS.Regenerate(true);
                  fragment3D.FixByFragmentLCS(ResourceStrings.DefaultLcsName(), pointsLCS);
               }
               else {
                  // Variable mode creates two auxiliary nodes as in CreateFragmentBetweenPoints
                  // and applies the same switch loops after the length expression is assigned.
                  var geometryNode3D = new GeometryNode3D(document);
                  geometryNode3D.BasePoint = start;
                  var geometryNode3D2 = new GeometryNode3D(document);
                  geometryNode3D2.BasePoint = end;
                  geometryNode3D.Regenerate(false);
                  geometryNode3D2.Regenerate(false);
                  geometryNode3D.Auxiliary = true;
                  geometryNode3D2.Auxiliary = true;
                  Variable lengthExpression = new Variable(document, ResourceStrings.CachedText004(),
                     ResourceStrings.LookupString4444() +
                     geometryNode3D.Name
                        .Replace(ResourceStrings.NameSeparator(),
                           ResourceStrings.NameSeparatorReplacement()) +
                     ResourceStrings.LookupString4445() +
                     geometryNode3D2.Name.Replace(ResourceStrings.NameSeparator(),
                        ResourceStrings.NameSeparatorReplacement()) +
                     ResourceStrings.LookupString4446());
                  pointsLCS.PointToOrigin = start;
                  pointsLCS.PointToAxisX = end;
                  pointsLCS.DirectionToAxisY = direction;
                  pointsLCS.Auxiliary = true;
                  // As in the other overloads, the length variable is assigned the expression here
                  // without a null check.
                  lengthValue.RealValue = lengthExpression;
                  if (switchX > 0)
                     for (var l = 0; l < switchX; l++)
                        pointsLCS.SwitchAroundX();

                  if (switchY > 0)
                     for (var m = 0; m < switchY; m++)
                        pointsLCS.SwitchAroundY();

                  if (switchZ > 0)
                     for (var n = 0; n < switchZ; n++)
                        pointsLCS.SwitchAroundZ();

                  pointsLCS.Regenerate(true);
                  // The fallback LCS name here is DefaultLcsName, whereas the node-based overloads
                  // fall back to StartLcsName.
                  if (!string.IsNullOrEmpty(this.GetDisplayName()))
                     fragment3D.FixByFragmentLCS(this.GetDisplayName(), pointsLCS);
                  else
                     fragment3D.FixByFragmentLCS(ResourceStrings.DefaultLcsName(), pointsLCS);
               }

               this.Insert3D(fragment3D, document, false, ResourceStrings.CachedText004());
               fragment3D.IncludeInNewBom = IncludeInBom.Auto;
            }

            if (useChanges && !string.IsNullOrEmpty(changesName)) document.EndChanges();
            return fragment3D;
         }
         catch (Exception ex) {
            MessageBox.Show(ex.Message);
            if (useChanges && !string.IsNullOrEmpty(changesName)) document.CancelChanges();
            return null;
         }
      }

      public override Fragment3D CreateFragmentAtPoint(Document document, Node3D startNode, Node3D endNode, ModelPoint3D axisYPoint, FileLink fileLink = null,
         bool useVariable = false, string name = "", bool useChanges = false, string changesName = "") {
         // Follows CreateFragmentAlongDirection, except that the Y axis comes from a point and the
         // fragment can come from a file link.
         if (document == null) return null;
         if (useChanges && !string.IsNullOrEmpty(changesName)) document.BeginChanges(changesName);
         try {
            // A file link, when given, takes priority over the element name as the fragment
            // source.
            var fragment3D = fileLink != null
               ? new Fragment3D(fileLink)
               : new Fragment3D(this.GetName(), document);
            AttributeChecker.Check(fragment3D);
            if (fragment3D != null) {
               // The unit factor is read once and used both for the length and for the midpoint
               // coordinates below.
               var num = UnitScale.GetUnitToMeter(document);
               var num2 = ((BasePoint3D) startNode.Geometry.Point).Distance(
                  endNode.Geometry
                     .Point) / num;
               FragmentVariableValue lengthValue =
                  fragment3D
                     .GetVariableValue(FragmentHelper.PositiveVariableName, true);
               if (lengthValue != null) lengthValue.RealValue = num2;

               if (!string.IsNullOrEmpty(name)) fragment3D.Name = name;

               var pointsLCS = new PointsLCS(document);
               // Fixed mode places a coordinate node at the midpoint of the two nodes, computed as
               // in CreateFragmentAlongDirection, and fixes the fragment by its centre LCS.
               if (!useVariable) {
                  var coordinateNode3D = new CoordinateNode3D(document);
                  coordinateNode3D.X =
                     (((BasePoint3D) startNode.Geometry.Point).X +
                        (((BasePoint3D) endNode.Geometry.Point).X -
                           ((BasePoint3D) startNode.Geometry.Point).X) /
                        2.0) /
                     num;
                  coordinateNode3D.Y =
                     (((BasePoint3D) startNode.Geometry.Point).Y +
                        (((BasePoint3D) endNode.Geometry.Point).Y -
                           ((BasePoint3D) startNode.Geometry.Point).Y) /
                        2.0) /
                     num;
                  coordinateNode3D.Z =
                     (((BasePoint3D) startNode.Geometry.Point).Z +
                        (((BasePoint3D) endNode.Geometry.Point).Z -
                           ((BasePoint3D) startNode.Geometry.Point).Z) /
                        2.0) /
                     num;
                  coordinateNode3D.Regenerate(true);
                  pointsLCS.PointToOrigin = coordinateNode3D.Geometry.Point;
                  pointsLCS.PointToAxisX = endNode.Geometry.Point;
                  // Here the Y axis is given by a point, not by a direction as in the other
                  // overloads.
                  pointsLCS.PointToAxisY = axisYPoint;
                  pointsLCS.Regenerate(true);
                  fragment3D.FixByFragmentLCS(ResourceStrings.CenterLcsName(), pointsLCS);
               }
               else {
                  // Variable mode builds the length expression from the nodes' own names, so
                  // renaming either node later breaks the expression.
                  Variable lengthExpression = new Variable(document, ResourceStrings.CachedText004(),
                     ResourceStrings.LookupString4444() +
                     startNode.Name
                        .Replace(ResourceStrings.NameSeparator(), ResourceStrings.NameSeparatorReplacement()) +
                     ResourceStrings.LookupString4445() +
                     endNode.Name.Replace(ResourceStrings.NameSeparator(), ResourceStrings.NameSeparatorReplacement()) +
                     ResourceStrings.LookupString4446());
                  pointsLCS.PointToOrigin = startNode.Geometry.Point;
                  pointsLCS.PointToAxisX = endNode.Geometry.Point;
                  pointsLCS.PointToAxisY = axisYPoint;
                  pointsLCS.Auxiliary = true;
                  lengthValue.RealValue = lengthExpression;
                  pointsLCS.Regenerate(true);
                  // The display name takes priority as the LCS name; without one the start LCS
                  // name is used, matching the node-based overload above.
                  if (!string.IsNullOrEmpty(this.GetDisplayName()))
                     fragment3D.FixByFragmentLCS(this.GetDisplayName(), pointsLCS);
                  else
                     fragment3D.FixByFragmentLCS(ResourceStrings.StartLcsName(), pointsLCS);
               }

               this.Insert3D(fragment3D, document, false, ResourceStrings.CachedText004());
               fragment3D.IncludeInNewBom = IncludeInBom.Auto;
            }

            if (useChanges && !string.IsNullOrEmpty(changesName)) document.EndChanges();
            return fragment3D;
         }
         catch (Exception ex) {
            MessageBox.Show(ex.Message);
            if (useChanges && !string.IsNullOrEmpty(changesName)) document.CancelChanges();
            return null;
         }
      }

      public override Fragment3D CreateFragmentByDirection(Document document, ModelPoint3D start, ModelPoint3D end, Direction direction = null) {
         // This overload opens no change block and has no catch, so exceptions reach the caller
         // and a null document gives null.
         Fragment3D fragment3D = null;
         if (document != null) {
            // Uses the same creation and length steps as the other overloads, but always builds
            // the length expression from the two points' references, with no fixed mode.
            fragment3D = new Fragment3D(this.GetName(), document);
            AttributeChecker.Check(fragment3D);
            if (fragment3D != null) {
               var num = ((BasePoint3D) start).Distance(end) /
                  UnitScale.GetUnitToMeter(document);
               FragmentVariableValue lengthValue =
                  fragment3D
                     .GetVariableValue(FragmentHelper.PositiveVariableName, true);
               if (lengthValue != null) lengthValue.RealValue = num;

               var pointsLCS = new PointsLCS(document);
               // The length expression embeds both point names with the separator replaced.
               // Renaming the referenced points later breaks the expression.
               Variable lengthExpression = new Variable(document, ResourceStrings.CachedText004(),
                  ResourceStrings.LookupString4444() +
                  start
                  .Reference.Name
                  .Replace(ResourceStrings.NameSeparator(), ResourceStrings.NameSeparatorReplacement()) +
                  ResourceStrings.LookupString4445() +
                  end.Reference
                  .Name.Replace(ResourceStrings.NameSeparator(),
                     ResourceStrings.NameSeparatorReplacement()) +
                  ResourceStrings.LookupString4446());
               pointsLCS.PointToOrigin = start;
               pointsLCS.PointToAxisX = end;
               pointsLCS.Auxiliary = true;
               // The LCS is regenerated before the length expression is assigned below. The
               // expression refers to the point references by name, so both points must carry a
               // Reference, or the cast below fails.
               pointsLCS.Regenerate(false);
               if (lengthValue != null) lengthValue.RealValue = lengthExpression;

               if (!string.IsNullOrEmpty(this.GetDisplayName()))
                  fragment3D.FixByFragmentLCS(this.GetDisplayName(), pointsLCS);
               else
                  fragment3D.FixByFragmentLCS(ResourceStrings.StartLcsName(), pointsLCS);

               this.Insert3D(fragment3D, document, false, ResourceStrings.CachedText004());
               fragment3D.IncludeInNewBom = IncludeInBom.Auto;
               // The fragment is regenerated after its parameters are written and before the
               // rotation is measured, so GetTargetRotation is called on the placed fragment.
               fragment3D.Regenerate(false);
               // The rotation is added only when a direction is given; otherwise the fragment
               // keeps the orientation of its LCS.
               if (direction != null) {
                  TransformationGroup transformationGroup =
                     fragment3D
                        .Transformations.AddBaseTransfGroup();
                  // The rotation is 90° minus the target rotation. For a target of 30 this gives
                  // 60. A NaN result, from a degenerate direction, falls back to no rotation so
                  // that the transform is still valid.
                  double num2 = 90.0 - GeometryHelpers.GetTargetRotation(fragment3D, direction);
                  if (double.IsNaN(num2)) num2 = 0.0;

                  // A base transformation group gets one rotation about coordinate 0, and
                  // ApplyChanges pushes it into the document.
                  transformationGroup.AddRotateTransf(
                     (TransformationCoordinate) 0, num2);
                  document.ApplyChanges(true);
               }
            }
         }

         return fragment3D;
      }

      [Obsolete("Use WELBETOR.RalreRio.Beams.Beam.Insert instead this", false)]
      public override Fragment3D CreateFragmentFromFile(Document document, Node3D startNode, Node3D endNode, ModelDirection direction, FileLink fileLink = null,
         bool useVariable = false, string name = "", bool useChanges = false, string changesName = "") {
         // Delegates to the context's builder with the nodes, direction and useVariable; the file
         // link, name and change-block arguments are not passed on.
         return this.GetContext()?.GetBuilder()?.Insert(document, startNode, endNode, direction, useVariable);
      }

      [Obsolete("Use WELBETOR.RalreRio.Beams.Beam.Insert instead this", false)]
      public override Fragment3D CreateFragment(Document document, Node3D startNode, Node3D endNode, bool useVariable = false, string name = "",
         bool useChanges = false, string changesName = "") {
         // Delegates to the builder with the two nodes and useVariable only, and gives null when
         // there is no context or builder.
         return this.GetContext()?.GetBuilder()?.Insert(document, startNode, endNode, useVariable);
      }

      [Obsolete]
      public override Fragment3D CreateFragmentOnFrame(Document document, LCS lcs) {
         // Inserts at the given LCS with CachedText004 as the connector name, through the
         // context's builder.
         return this.GetContext()?.GetBuilder()?.InsertAtConnector(document, lcs, ResourceStrings.CachedText004());
      }

      [Obsolete]
      public override Fragment3D CreateFragmentNamed(Document document, LCS lcs, string connectorName = "LKS_ENDE") {
         // The default connector name is passed to InsertAtEnd as it stands; with no context or
         // builder the result is null.
         return this.GetContext()?.GetBuilder()?.InsertAtEnd(document, lcs, connectorName);
      }

      public override List<Axis> BuildAxes(Point3D start, Point3D end, Direction upDirection) {
         // The builder collects the axes through a method group in ForEach below, so it holds the
         // direction they all share.
         var builder = new AxisBuilder();
         builder.Axes = new List<Axis>();
         // The axis direction is end minus start, normalised. A start equal to end gives a zero
         // vector, which has no usable direction.
         builder.Direction = ((BaseDirection) ((BasePoint3D) end -
            (BasePoint3D) start)).NormalizedVector();
         // The up direction must not be parallel to start→end. Otherwise the cross product is zero
         // and normalising it gives no usable side normal.
         Direction Normal = ((BaseDirection) ((BaseDirection) ((BaseDirection) upDirection)
            .NormalizedVector()).CrossProduct(builder.Direction))
            .NormalizedVector();
         // The second normal is direction × first normal, so with a non-parallel up vector the
         // three vectors are unit length and mutually perpendicular. For start (0,0,0), end
         // (0,0,10) and up (0,1,0): direction (0,0,1), first normal (1,0,0), this normal (0,1,0).
         // A width of 200 and height of 100 then put the first corner at (0.05, 0.1, 0).
         Direction normal = ((BaseDirection) ((BaseDirection) builder.Direction)
            .CrossProduct((BaseDirection) Normal)).NormalizedVector();
         Point3D point = start;
         new List<BasePoint3D>() {
            // The corners are offset by half the width and half the height. Dividing by 2000
            // halves the value and scales it by a thousandth, so a width of 200 gives ±0.1 along
            // the side normal. The four points run round the section in a fixed order: (+w,+h),
            // (−w,+h), (−w,−h), (+w,−h).
            point + (BaseDirection) ((BaseDirection) normal * this.width) /
            2000.0 + (BaseDirection) ((BaseDirection) ((BaseDirection) Normal) *
               this.height) / 2000.0,
            point - (BaseDirection) ((BaseDirection) normal * this.width) /
            2000.0 + (BaseDirection) ((BaseDirection) ((BaseDirection) Normal) *
               this.height) / 2000.0,
            point - (BaseDirection) ((BaseDirection) normal * this.width) /
            2000.0 - (BaseDirection) ((BaseDirection) ((BaseDirection) Normal) *
               this.height) / 2000.0,
            point + (BaseDirection) ((BaseDirection) normal * this.width) /
            2000.0 - (BaseDirection) ((BaseDirection) ((BaseDirection) Normal) *
               this.height) / 2000.0
         }.ForEach((Action<BasePoint3D>) builder.AddAxis);
         // Returns four axes, one per corner, all running along start→end.
         return builder.Axes;
      }

      public override List<Decoration> BuildDecorations(Point3D start, Point3D end, Direction upDirection) {
         // The builder's Origin is the end point and Start the start point; AddPoint moves each
         // start corner by their difference.
         var builder = new DecorationBuilder();
         builder.Origin = end;
         builder.Start = start;
         List<Decoration> list = new List<Decoration>();
         // Named Normal, this is actually the normalised start→end direction; Normal2 and normal
         // below are built from it exactly as in BuildAxes.
         Direction Normal = ((BaseDirection) ((BasePoint3D) builder.Origin -
            (BasePoint3D) builder.Start)).NormalizedVector();
         Direction Normal2 = ((BaseDirection) ((BaseDirection) ((BaseDirection) upDirection)
               .NormalizedVector())
            .CrossProduct((BaseDirection) Normal)).NormalizedVector();
         Direction normal = ((BaseDirection) ((BaseDirection) Normal)
               .CrossProduct((BaseDirection) Normal2))
            .NormalizedVector();
         Point3D normal2 = builder.Start;
         // Start corners are listed in the same order as in BuildAxes, so matching indices in the
         // start and end lists are the same corner.
         List<BasePoint3D> startPoints = new List<BasePoint3D>();
         builder.Points = new List<BasePoint3D>();
         startPoints.Add(normal2 + (BaseDirection) ((BaseDirection) normal *
            this.width) /
            2000.0 + (BaseDirection) ((BaseDirection) ((BaseDirection) Normal2) *
               this.height) / 2000.0);
         startPoints.Add(normal2 - (BaseDirection) ((BaseDirection) normal *
            this.width) /
            2000.0 + (BaseDirection) ((BaseDirection) ((BaseDirection) Normal2) *
               this.height) / 2000.0);
         startPoints.Add(normal2 - (BaseDirection) ((BaseDirection) normal *
            this.width) /
            2000.0 - (BaseDirection) ((BaseDirection) ((BaseDirection) Normal2) *
               this.height) / 2000.0);
         startPoints.Add(normal2 + (BaseDirection) ((BaseDirection) normal *
            this.width) /
            2000.0 - (BaseDirection) ((BaseDirection) ((BaseDirection) Normal2) *
               this.height) / 2000.0);
         // The first corner is repeated so that the start polyline closes. This gives five points
         // for four edges.
         startPoints.Add(normal2 + (BaseDirection) ((BaseDirection) normal *
            this.width) /
            2000.0 + (BaseDirection) ((BaseDirection) ((BaseDirection) Normal2) *
               this.height) / 2000.0);
         // AddPoint shifts each start corner by the full end−start vector, so builder.Points holds
         // the same outline at the end point, in the same order.
         startPoints.ForEach((Action<BasePoint3D>) builder.AddPoint);
         // The two polylines are the start and end outlines, each drawn through five points so
         // that it closes.
         var DecorationPolyline = new DecorationPolyline(ResourceStrings.LookupString4447(), startPoints.ToArray());
         var DecorationPolyline2 =
            new DecorationPolyline(ResourceStrings.LookupString4448(), builder.Points.ToArray());
         // Every decoration is red: both outlines and each connecting line.
         DecorationPolyline.Color = Color.Red;
         DecorationPolyline2.Color = Color.Red;
         List<DecorationLine> list2 = new List<DecorationLine>();
         // One connecting line per corner pair. The repeated fifth point adds a duplicate of the
         // first edge line.
         for (int i = 0; i < startPoints.Count && i < builder.Points.Count; i++) {
            var decorationLine = new DecorationLine(
               ResourceStrings.ConnectorLineName(),
               (FloatVector)startPoints[i],
               (FloatVector)builder.Points[i]
            );
            decorationLine.Color = Color.Red;
            list2.Add(decorationLine);
         }

         // The list order is start outline, five connecting lines, end outline, seven decorations
         // in all.
         list.Add(DecorationPolyline);
         list.AddRange(list2);
         list.Add(DecorationPolyline2);
         return list;
      }

      #region Work with Document Variables

      /// <summary>
      /// Used only by ApplyFragment, on the opened source document of a custom profile.
      /// </summary>
      private bool WriteDocumentVariables(Document document) {
         var result = false;
         if (document != null) {
            var flag = false;
            // A change block is opened only if none is running. The flag makes sure EndChanges
            // closes only the block this method opened.
            if (!document.IsChanging()) {
               document.BeginChanges(ResourceStrings.VariablesUpdateCaption());
               flag = true;
            }

            // Once the document is non-null the result is true, whichever variables exist.
            result = true;
            // Each lookup goes through FindVariable, which enumerates the document's variables
            // again, so these sixteen lookups scan the list sixteen times.
            Variable heightVariable = this.FindVariable(document, FragmentHelper.LookupKey006);
            Variable widthVariable = this.FindVariable(document, FragmentHelper.LookupKey005);
            Variable depthVariable = this.FindVariable(document, FragmentHelper.LookupKey014);
            Variable scaleVariable = this.FindVariable(document, FragmentHelper.LookupKey015);
            Variable rotationVariable = this.FindVariable(document, FragmentHelper.LookupKey017);
            Variable offsetXVariable = this.FindVariable(document, FragmentHelper.LookupKey018);
            Variable thicknessVariable = this.FindVariable(document, FragmentHelper.LookupKey019);
            Variable kindVariable = this.FindVariable(document, FragmentHelper.LookupKey025);
            Variable categoryVariable = this.FindVariable(document, FragmentHelper.LookupKey026);
            Variable typeVariable = this.FindVariable(document, FragmentHelper.LookupKey027);
            Variable titleVariable = this.FindVariable(document, FragmentHelper.LookupKey028);
            Variable offsetYVariable = this.FindVariable(document, FragmentHelper.LookupKey021);
            Variable majorVariable = this.FindVariable(document, FragmentHelper.LookupKey022);
            Variable guidVariable = this.FindVariable(document, FragmentHelper.LookupKey023);
            Variable keyTextVariable = this.FindVariable(document, FragmentHelper.LookupKey035);
            Variable filePathVariable = this.FindVariable(document, FragmentHelper.LookupKey016);
            // Major and GUID are written as text, as in Insert3D and InsertLcs, so the source file
            // and placed fragments carry the same identity strings.
            if (majorVariable != null) majorVariable.TextValue = this.GetMajor()
               .ToString();

            if (guidVariable != null) guidVariable.TextValue = this.GetGuid()
               .ToString();

            if (heightVariable != null) heightVariable.RealValue = this.GetHeight();
            if (widthVariable != null) widthVariable.RealValue = this.GetWidth();
            if (rotationVariable != null) rotationVariable.RealValue = this.GetRotation();
            if (offsetXVariable != null) offsetXVariable.RealValue = this.GetOffsetX();
            if (thicknessVariable != null) thicknessVariable.RealValue = this.GetThickness();
            if (depthVariable != null) depthVariable.RealValue = this.GetDepth();
            if (scaleVariable != null) scaleVariable.RealValue = this.GetScale();
            // The same kind rule as Insert3D. Since ApplyFragment only runs for custom profiles,
            // this path writes the custom kind text there.
            if (kindVariable != null && !this.isCustom)
               kindVariable.TextValue = KindFormatter.GetDisplayName(this.kind);
            else if (kindVariable != null) kindVariable.TextValue = ResourceStrings.CustomKindText();

            if (categoryVariable != null) categoryVariable.TextValue = this.GetCategory();
            if (typeVariable != null) typeVariable.TextValue = this.GetType();
            if (titleVariable != null) titleVariable.TextValue = this.GetTitle();
            if (offsetYVariable != null) offsetYVariable.RealValue = this.GetOffsetY();
            // Type code, style and priority are not written here, unlike Insert3D and InsertLcs,
            // so the source file keeps its own values for them.
            if (keyTextVariable != null && !string.IsNullOrEmpty(this.GetLabelText())) keyTextVariable.TextValue = this.GetLabelText();

            // Reads DocumentRef.FilePath, so the element needs a DocumentRef when ApplyFragment
            // calls this method.
            if (filePathVariable != null) filePathVariable.TextValue = this.DocumentRef.FilePath;
            if (flag) document.EndChanges();
         }

         return result;
      }

      /// <summary>
      /// Returns the first variable with an exactly matching name, or null when there is none. The
      /// exception from First is used as the "not found" path.
      /// </summary>
      private Variable FindVariable(Document document, string name) {
         Variable variable;
         try {
            // First scans the enumeration and throws when nothing matches; the catch turns any
            // exception, including one from GetVariables itself, into null.
            variable = document.GetVariables()
               .First(candidate =>
                  candidate.Name == name);
         }
         catch (Exception) {
            variable = null;
         }

         return variable;
      }

      #endregion

      #region Serialization

      private string ValueOrDefault(string value) {
         // Empty or null text becomes CachedText004 so that BinaryWriter always gets a string. The
         // readers do not undo this, so the text reads back as stored.
         return !string.IsNullOrEmpty(value) ? value : ResourceStrings.CachedText004();
      }

      /// <summary>
      /// Despite the name this writes the element to the stream. The BinaryWriter is not disposed,
      /// so the caller's stream stays open. Strings go through ValueOrDefault because
      /// BinaryWriter.Write(string) throws on null.
      /// </summary>
      public override void LoadFromStream(Stream stream) {
         // BinaryWriter writes doubles as 8 bytes, Int32 as 4, bool as 1, and strings as UTF-8
         // with a length prefix, so the readers must use the matching Read calls in the same
         // order.
         var binaryWriter = new BinaryWriter(stream);
         binaryWriter.Write(this.height);
         binaryWriter.Write(this.width);
         binaryWriter.Write(this.depth);
         binaryWriter.Write(this.scale);
         binaryWriter.Write(this.rotation);
         binaryWriter.Write(this.offsetX);
         binaryWriter.Write(this.thickness);
         binaryWriter.Write(this.opacity);
         binaryWriter.Write(this.offsetY);
         // Empty values are saved as the CachedText004 text, so after a round trip an empty field
         // reads back as that text, not as empty.
         binaryWriter.Write(this.ValueOrDefault(this.GetLabelText()));
         // The custom flag sits between the label and the custom path, matching the readers, which
         // take the boolean before reading the path string.
         binaryWriter.Write(this.isCustom);
         binaryWriter.Write(this.ValueOrDefault(this.customPath));
         // The id is written as a 4-byte Int32 and read back with ReadInt32; it is the only
         // integer in the layout.
         binaryWriter.Write(this.id);
         binaryWriter.Write(this.ValueOrDefault(this.title));
         binaryWriter.Write(this.ValueOrDefault(this.category));
         binaryWriter.Write(this.ValueOrDefault(this.typeName));
         binaryWriter.Write(this.ValueOrDefault(this.version));
         // The name is read through the context; an element without one writes DefaultFragmentName
         // here, because GetName falls back to it.
         binaryWriter.Write(this.ValueOrDefault(this.GetName()));
         binaryWriter.Write(this.isLinked);
         binaryWriter.Write(this.isReversed);
         // The display name is written without ValueOrDefault, so a null display name throws
         // ArgumentNullException here.
         binaryWriter.Write(this.GetDisplayName());
         // The GUID is written as its default 36-character hyphenated text, which Guid.TryParse in
         // the readers accepts.
         binaryWriter.Write(this.guid.ToString());
         // Enum.GetName returns null for a value with no named member, and writing that null
         // string throws. The dimensions and kind fields must therefore hold defined enum values
         // when saved.
         binaryWriter.Write(Enum.GetName(typeof(Dimensions), this.dimensions));
         binaryWriter.Write(Enum.GetName(typeof(ElementKind), this.kind));
      }

      /// <summary>
      /// Reads the layout LoadFromStream writes, field for field in the same order: nine doubles,
      /// label, custom flag, path, id, title, category, type name, version, name, two flags,
      /// display name, then three strings. Any change to one side must be mirrored here and in
      /// ReadBinaryStream.
      /// </summary>
      public static FragmentBase ReadFromReader(BinaryReader reader) {
         // Builds the element with the parameterless constructor, so it has no context and no
         // DocumentRef while reading.
         var element = new ProfileElement();
         element.height = reader.ReadDouble();
         element.width = reader.ReadDouble();
         element.depth = reader.ReadDouble();
         element.scale = reader.ReadDouble();
         element.rotation = reader.ReadDouble();
         element.offsetX = reader.ReadDouble();
         element.thickness = reader.ReadDouble();
         element.opacity = reader.ReadDouble();
         element.offsetY = reader.ReadDouble();
         // The label goes through SetKeyText, which uses the context. With no context here the
         // label read from the stream is dropped, though the read still advances the stream.
         element.SetKeyText(reader.ReadString());
         element.isCustom = reader.ReadBoolean();
         // The custom path is read as stored, so an empty path saved through ValueOrDefault comes
         // back as CachedText004, not as empty.
         element.customPath = reader.ReadString();
         element.id = reader.ReadInt32();
         element.title = reader.ReadString();
         element.category = reader.ReadString();
         element.typeName = reader.ReadString();
         element.version = reader.ReadString();
         // The name also goes through the context, so like the label it is read to keep the stream
         // position but not kept.
         element.SetName(reader.ReadString());
         element.isLinked = reader.ReadBoolean();
         element.isReversed = reader.ReadBoolean();
         element.SetDisplayName(reader.ReadString());
         // The GUID text is read first of the trailing strings; its parse comes after all three
         // reads so the stream ends at the record's end even when parsing fails.
         var input = reader.ReadString();
         var input2 = reader.ReadString();
         // The trailing strings are the GUID text, the Dimensions name and the kind name, in the
         // order LoadFromStream writes them.
         var input4 = reader.ReadString();
         // Unparsable or empty trailing strings leave the defaults of the parameterless
         // constructor in place. They do not throw, so a corrupt tail still yields an element.
         if (!string.IsNullOrEmpty(input) && Guid.TryParse(input, out Guid result)) element.guid = result;

         if (!string.IsNullOrEmpty(input2) && Enum.TryParse(input2, out Dimensions result2)) element.dimensions = result2;

         if (!string.IsNullOrEmpty(input4) && Enum.TryParse(input4, out ElementKind result3)) element.kind = result3;

         return element;
      }

      /// <summary>
      /// Same layout and rules as ReadFromReader, but it wraps the stream in its own BinaryReader
      /// and does not dispose it, so the caller's stream stays open.
      /// </summary>
      public static FragmentBase ReadBinaryStream(Stream stream) {
         var binaryReader = new BinaryReader(stream);
         var element = new ProfileElement();
         // A stream that ends early makes BinaryReader throw EndOfStreamException, which is not
         // caught here.
         element.height = binaryReader.ReadDouble();
         element.width = binaryReader.ReadDouble();
         element.depth = binaryReader.ReadDouble();
         element.scale = binaryReader.ReadDouble();
         element.rotation = binaryReader.ReadDouble();
         element.offsetX = binaryReader.ReadDouble();
         element.thickness = binaryReader.ReadDouble();
         element.opacity = binaryReader.ReadDouble();
         element.offsetY = binaryReader.ReadDouble();
         element.SetKeyText(binaryReader.ReadString());
         element.isCustom = binaryReader.ReadBoolean();
         element.customPath = binaryReader.ReadString();
         element.id = binaryReader.ReadInt32();
         element.title = binaryReader.ReadString();
         element.category = binaryReader.ReadString();
         element.typeName = binaryReader.ReadString();
         element.version = binaryReader.ReadString();
         element.SetName(binaryReader.ReadString());
         element.isLinked = binaryReader.ReadBoolean();
         element.isReversed = binaryReader.ReadBoolean();
         element.SetDisplayName(binaryReader.ReadString());
         var input = binaryReader.ReadString();
         var input2 = binaryReader.ReadString();
         // As in ReadFromReader, the trailing strings are the GUID text, the Dimensions name and
         // the kind name.
         var input4 = binaryReader.ReadString();
         if (!string.IsNullOrEmpty(input) && Guid.TryParse(input, out Guid result)) element.guid = result;

         if (!string.IsNullOrEmpty(input2) && Enum.TryParse(input2, out Dimensions result2)) element.dimensions = result2;

         if (!string.IsNullOrEmpty(input4) && Enum.TryParse(input4, out ElementKind result3)) element.kind = result3;

         return element;
      }

      #endregion

      /// <summary>
      /// Twenty-five names, read from resource strings once when the class is first initialised.
      /// Entries are addressed by position.
      /// </summary>
      internal static readonly string[] ParameterNames = new string[] {
         ResourceStrings.FirstParameterName(), ResourceStrings.LookupString4449(), ResourceStrings.LookupString4450(), ResourceStrings.LookupString4451(), ResourceStrings.LookupString4452(), ResourceStrings.LookupString4453(), ResourceStrings.LookupString4454(), ResourceStrings.LookupString4455(), ResourceStrings.LookupString4456(), ResourceStrings.LookupString4457(),
         ResourceStrings.LookupString4458(), ResourceStrings.MiddleParameterName(), ResourceStrings.LookupString4459(), ResourceStrings.LookupString4460(), ResourceStrings.LookupString4461(), ResourceStrings.LookupString4462(), ResourceStrings.LookupString4463(), ResourceStrings.LookupString4464(), ResourceStrings.LookupString4465(), ResourceStrings.LookupString4466(),
         ResourceStrings.LookupString4467(), ResourceStrings.LookupString4468(), ResourceStrings.LookupString4469(), ResourceStrings.LookupString4470(), ResourceStrings.LookupString4471()
      };

      /// <summary>
      /// Holds one matcher per variable name. InsertVariables turns each into a Predicate once and
      /// caches it in the matching static field. The == comparison is ordinal and case-sensitive.
      /// </summary>
      [Serializable]
      private sealed class VariableNameMatchers {
         /// <summary>
         /// The single instance the cached predicates are bound to; the matchers keep no state, so
         /// one shared instance serves every call.
         /// </summary>
         public static readonly VariableNameMatchers Instance = new VariableNameMatchers();

         /// <summary>
         /// Null until the first InsertVariables call fills it; later calls reuse the stored
         /// delegate. The other predicate fields follow the same rule.
         /// </summary>
         public static Predicate<Variable> HeightPredicate;

         public static Predicate<Variable> WidthPredicate;

         public static Predicate<Variable> ThicknessPredicate;

         public static Predicate<Variable> RotationPredicate;

         public static Predicate<Variable> OffsetXPredicate;

         public static Predicate<Variable> OffsetYPredicate;

         public static Predicate<Variable> DepthPredicate;

         public static Predicate<Variable> ScalePredicate;

         public static Predicate<Variable> KeyTextPredicate;

         internal bool MatchesHeight(Variable variable) {
            // Height is matched against Option02, the name ApplyToDocument passes to FindVariable
            // for height; the two lookups must stay in step.
            return variable.Name == OptionTexts.Option02;
         }

         internal bool MatchesWidth(Variable variable) {
            return variable.Name == OptionTexts.Option01;
         }

         internal bool MatchesThickness(Variable variable) {
            return variable.Name == OptionTexts.Option05;
         }

         internal bool MatchesRotation(Variable variable) {
            return variable.Name == OptionTexts.Option06;
         }

         internal bool MatchesOffsetX(Variable variable) {
            return variable.Name == OptionTexts.Option07;
         }

         internal bool MatchesOffsetY(Variable variable) {
            return variable.Name == OptionTexts.Option13;
         }

         internal bool MatchesDepth(Variable variable) {
            return variable.Name == OptionTexts.Option03;
         }

         internal bool MatchesScale(Variable variable) {
            return variable.Name == OptionTexts.Option04;
         }

         internal bool MatchesKeyText(Variable variable) {
            // The key text uses FragmentHelper.LookupKey035, the same key the fragment and
            // connector writers use, rather than an OptionTexts name.
            return variable.Name == FragmentHelper.LookupKey035;
         }
      }

      /// <summary>
      /// Appends a fixed suffix to a record name, used as a ForEach action.
      /// </summary>
      private sealed class SuffixAppender {
         /// <summary>
         /// Set once before ForEach. GetRecordsByName skips the ForEach when it is null or empty.
         /// </summary>
         public string Suffix;

         internal void AppendSuffix(VariableData data) {
            // String concatenation with a null suffix leaves the name unchanged, so the method
            // itself tolerates null.
            data.Name = data.Name + this.Suffix;
         }
      }

      /// <summary>
      /// Collects one axis per corner point, all sharing the normalised start→end direction.
      /// </summary>
      private sealed class AxisBuilder {
         public List<Axis> Axes;

         public Direction Direction;

         internal void AddAxis(BasePoint3D point) {
            // The direction is normalised again for each axis; BuildAxes has already normalised
            // it, so this does not change a unit vector.
            this.Axes.Add(new Axis(point,
               ((BaseDirection) this.Direction).NormalizedVector()));
         }
      }

      /// <summary>
      /// Collects the corner points moved from the start point to the origin point. Each one is
      /// also written to the console.
      /// </summary>
      private sealed class DecorationBuilder {
         public List<BasePoint3D> Points;

         public Point3D Origin;

         public Point3D Start;

         internal void AddPoint(BasePoint3D point) {
            // The shift is Origin minus Start, so with start (0,0,0) and end (0,0,10) a start
            // corner at (0.05,0.1,0) becomes (0.05,0.1,10).
            this.Points.Add((BasePoint3D) (point +
               (BaseDirection) ((BasePoint3D) this.Origin -
                  (BasePoint3D) this.Start)));
            // The console line shows the corner before the shift, not the point just added, as
            // prefix text followed by X, Y and Z.
            Console.WriteLine(
               ResourceStrings.LookupString4479() + point.X.ToString() +
               ResourceStrings.CoordinateSeparator() + point.Y.ToString() + ResourceStrings.CoordinateSeparator() + point.Z.ToString());
         }
      }
   }
}
