/*
 * Converts every fragment that carries a marker attribute into a newly placed object, and hides
 * the original. Run selects the marked fragments. ConvertFragments then opens a change if none is
 * open and passes each fragment to ConvertFragment. ConvertFragment first builds an intermediate
 * placement and copies the original's variables and attributes onto it. It then creates the final
 * placement, either typed from a catalog record or plain at the target coordinate system. Every
 * final entry is kept in convertedEntries in creation order, so reference attributes can only be
 * remapped to fragments converted earlier in the same pass. Finish later closes those entries.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using App.FragmentModel;
using ObjectsConverter.Localization;
using c;
using D;
using e;
using f;
using G;
using g;
using H;
using i;
using j;
using J;
using l;
using StringStore;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using ModelAttributes = TFlex.Model.Attributes;
using ParameterSet = i.ParameterSet;
using AttributeBinding = l.AttributeBinding;
using AttributeKeys = App.FragmentModel.AttributeKeys;

namespace App.ExternalImport
{
    internal class FragmentConverter : ModelOperationBase, IFragmentSource, IConversionHost, IDisposable
    {
        private readonly ConversionRules rules;
        private readonly IDocumentContext documentContext;
        private readonly IOperationFactory operationFactory;
        /// <summary>
        /// Passed to CopyVariables for every fragment; the same instance is shared across the whole
        /// pass.
        /// </summary>
        private readonly ParameterAliasMap parameterAliases = new ParameterAliasMap();
        /// <summary>
        /// Maps source attribute names to target names; CopyMappedAttributes copies only the
        /// attributes whose names appear here.
        /// </summary>
        private readonly GeometryNameMap geometryNames = new GeometryNameMap();
        /// <summary>
        /// Filled by ConvertFragment in conversion order, searched by FindConvertedFragment to
        /// remap references, and closed in Finish.
        /// </summary>
        private readonly List<ConvertedEntry> convertedEntries = new List<ConvertedEntry>();

        public FragmentConverter(NLog.ILogger logger, IDocumentContext documentContext, IOperationFactory operationFactory, ConverterOptions options, ConversionRules rules) : base(logger, options)
        {
            this.documentContext = documentContext;
            this.operationFactory = operationFactory;
            this.rules = rules;
        }

        /// <summary>
        /// Never throws. Any exception from selection or conversion is logged and reported as one
        /// generic error diagnostic, and Failure is returned. Diagnostics are published in the
        /// finally block, so those added per fragment reach the document on both outcomes.
        /// </summary>
        public override ConversionOutcome Run(Document document)
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            try
            {
                Logger.Info(StringTable.StringAt1423());
                Fragment3D[] fragments = this.SelectFragments(document);
                this.ConvertFragments(document, fragments);
                Logger.Info(StringTable.StringAt1424());
                return ConversionOutcome.Success;
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(Logger, StringTable.StringAt1425(), ex);
                AddDiagnostic(new DiagnosticsMessage(DiagnosticsMessageType.Error, ObjectsConverter.Localization.Messages.ConversionFailed()));
                return ConversionOutcome.Failure;
            }
            finally
            {
                stopwatch.Stop();
                Logger.Debug(StringTable.StringAt1426(), stopwatch.Elapsed);
                this.PublishDiagnostics(document);
            }
        }

        /// <summary>
        /// Closes each recorded entry with false, whatever the value of success.
        /// </summary>
        protected override void Finish(bool success)
        {
            foreach (ConvertedEntry entry in this.convertedEntries)
            {
                entry.Close(false);
            }
        }

        /// <summary>
        /// Returns every document fragment that has the marker attribute. Errors are logged and
        /// rethrown, so Run reports Failure.
        /// </summary>
        private Fragment3D[] SelectFragments(Document document)
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            try
            {
                Logger.Debug(StringTable.StringAt1427());
                // ToArray fixes the set before any change begins; this same array is later given
                // to IsReferencedFragment for every fragment.
                Fragment3D[] fragments = GetFragments(document).Where(f => Fragment3DExtensions.HasMarkerAttribute(f)).ToArray();
                Logger.Debug(StringTable.StringAt1428());
                return fragments;
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(Logger, StringTable.StringAt1429(), ex);
                throw;
            }
            finally
            {
                stopwatch.Stop();
                Logger.Debug(StringTable.StringAt1430(), stopwatch.Elapsed);
            }
        }

        private void ConvertFragments(Document document, Fragment3D[] fragments)
        {
            // True only when no change is open on entry. In that case this method begins, ends or
            // cancels the change itself; inside a caller's change it only applies it.
            bool ownsChange = !document.IsChanging();
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            try
            {
                Logger.Debug(StringTable.StringAt1423());
                TFlex.Application.ActiveMainWindow.StatusBar.Command = ObjectsConverter.Localization.Messages.ConversionStatus();
                if (ownsChange)
                {
                    document.BeginChanges(StringTable.StringAt1431());
                }
                // processed collects the intermediate fragments made by ConvertFragment's first
                // placement, and they are deleted together after the loop. hidden collects the
                // originals that were converted or skipped as referenced.
                List<Fragment3D> processed = new List<Fragment3D>(fragments.Length);
                List<Fragment3D> hidden = new List<Fragment3D>(fragments.Length);
                foreach (Fragment3D fragment in fragments)
                {
                    // A false result (failure, or no intermediate fragment) leaves the original
                    // visible, and the loop continues with the next fragment.
                    if (this.ConvertFragment(document, fragments, fragment, processed))
                    {
                        fragment.VisibleInScene = false;
                        hidden.Add(fragment);
                    }
                }
                // Intermediate fragments are deleted in one call, only after every fragment has
                // been handled.
                document.DeleteObjects(new ObjectArray(processed), new DeleteOptions(true));
                AddObjects(hidden);
                // Applied even when the change belongs to the caller.
                document.ApplyChanges();
                if (ownsChange)
                {
                    document.EndChanges();
                }
                Logger.Debug(StringTable.StringAt1424());
                return;
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(Logger, StringTable.StringAt1432(), ex);
                ConversionException conversionError = ex as ConversionException;
                if (conversionError != null)
                {
                    AddDiagnostic(conversionError.GetDiagnosticsMessage());
                }
                // An exception cancels the change opened here, so no partially converted document
                // is kept; a caller's change is left to the caller.
                if (ownsChange && document.IsChanging())
                {
                    document.CancelChanges();
                }
                throw;
            }
            finally
            {
                // Runs after both the success path and a cancel, ending the change opened here
                // when it is still open.
                if (ownsChange && document.IsChanging())
                {
                    document.EndChanges();
                }
                stopwatch.Stop();
                Logger.Debug(StringTable.StringAt1433(), stopwatch.Elapsed);
            }
        }

        /// <summary>
        /// Returns true when the original should be hidden: after a successful conversion, or when
        /// it is skipped because another selected fragment references it. Exceptions never leave
        /// this method. A ConversionException adds its own diagnostic; any other exception is
        /// logged with the fragment id and reported generically. Both give false.
        /// </summary>
        private bool ConvertFragment(Document document, Fragment3D[] fragments, Fragment3D fragment, List<Fragment3D> processed)
        {
            try
            {
                // Runs before the referenced check, so a skipped fragment still hides its frame.
                this.HideFrame(document, fragment);
                if (this.IsReferencedFragment(fragment, fragments))
                {
                    return true;
                }
                // Used twice: for the intermediate placement and for the fallback plain placement.
                PointsLCS outputLcs = LcsConverter.ToPointsLcs(fragment.TargetLCS);
                ParameterSet parameters = null;
                bool hasParameters = false;
                // Parameters are read only for plate fragments. A read failure leaves parameters
                // null and hasParameters false, and conversion goes on without them.
                if (this.IsPlateFragment(fragment))
                {
                    hasParameters = this.TryReadParameters(fragment, out parameters);
                }
                // The intermediate placement at the target coordinate system starts with an empty
                // attribute bag. Its fragment then receives the copied variables and attributes
                // and serves as the template for the final placement.
                ObjectWrapper source = operationFactory.Create(new PlacementCommand(document, new AttributeBag(), (LCS)outputLcs)).GetEntry().GetModel() as ObjectWrapper;
                if (source?.GetFragment() != null)
                {
                    processed.Add(source?.GetFragment());
                    this.CopyParameters(fragment, source.GetFragment());
                    this.CopyAttributes(document, fragment, source.GetFragment());
                    // Created after the copies and reference remapping, so it reads the
                    // intermediate fragment in its updated state.
                    AttributeBag attributes = OperationAttributes.Create(source?.GetFragment());
                    attributes.SetHasParameters(parameters != null);
                    (string, PlacementRecord) placement = this.FindPlacement(document, source);
                    PlacementResult result;
                    // A found catalog record selects the typed placement; otherwise the object is
                    // placed plainly at the target coordinate system.
                    if (placement.Item2 != null)
                    {
                        TypedPlacementCommand command = new TypedPlacementCommand(document, attributes, placement.Item2);
                        command.SetPartType(placement.Item1);
                        command.SetHasBinding(this.HasBinding(placement.Item2));
                        ((IPlacementOptions)command).SetParameters(parameters);
                        result = operationFactory.Create(command);
                    }
                    else
                    {
                        PlacementCommand command = new PlacementCommand(document, attributes, (LCS)outputLcs);
                        ((IPlacementOptions)command).SetParameters(parameters);
                        result = operationFactory.Create(command);
                    }
                    // Recorded before the source id is tagged. Later fragments find this entry
                    // through that tag when UpdateReference remaps their references.
                    convertedEntries.Add(result.GetEntry());
                    (result.GetEntry().GetModel() as ObjectWrapper)?.GetFragment()?.GetAttributes()?.SetTextAttribute(AttributeKeys.SourceObjectIdAttribute, fragment.ObjectId.ToString());
                    // Copies attributes of the intermediate fragment that the new fragment lacks.
                    // Existing values are kept, and types other than Int, Real and Text are
                    // skipped.
                    foreach (ModelAttribute attribute in source.GetFragment().GetAttributes())
                    {
                        ObjectWrapper created = result.GetEntry().GetModel() as ObjectWrapper;
                        if (created != null)
                        {
                            ModelAttributes targetAttributes = created.GetFragment().GetAttributes();
                            if (!targetAttributes.HaveAttribute(attribute.Name))
                            {
                                if (attribute.Type == AttributeType.Int)
                                {
                                    targetAttributes.SetIntAttribute(attribute.Name, (int)attribute.Value);
                                }
                                if (attribute.Type == AttributeType.Real)
                                {
                                    targetAttributes.SetRealAttribute(attribute.Name, (double)attribute.Value);
                                }
                                if (attribute.Type == AttributeType.Text)
                                {
                                    targetAttributes.SetTextAttribute(attribute.Name, (string)attribute.Value);
                                }
                            }
                        }
                    }
                    // For a plate fragment whose parameters were read, the plate operation and its
                    // related objects are collected. The operations among them are hidden, and all
                    // of them are passed to AddObjects.
                    if (hasParameters)
                    {
                        ModelObject[] referenced = this.GetReferencedObjects(fragment).ToArray();
                        foreach (ModelObject item in referenced)
                        {
                            Operation operation = item as Operation;
                            if (operation != null)
                            {
                                operation.VisibleInScene = false;
                            }
                        }
                        AddObjects(referenced);
                    }
                    return true;
                }
                // Reached when the intermediate placement yields no fragment.
                return false;
            }
            catch (Exception ex)
            {
                ConversionException conversionError = ex as ConversionException;
                if (conversionError != null)
                {
                    AddDiagnostic(conversionError.GetDiagnosticsMessage());
                }
                else
                {
                    ErrorLogger.Log(Logger, StringTable.StringAt1434() + fragment?.ObjectId.ToString(), ex);
                    AddDiagnostic(new DiagnosticsMessage(DiagnosticsMessageType.Error, ObjectsConverter.Localization.Messages.FragmentConversionFailed(), fragment));
                }
                return false;
            }
        }

        /// <summary>
        /// Returns true when rules.ReadParameters returns without throwing. Errors become
        /// diagnostics and are not rethrown: a ConversionException uses its own message, anything
        /// else is logged first.
        /// </summary>
        private bool TryReadParameters(Fragment3D fragment, out ParameterSet parameters)
        {
            parameters = null;
            bool success = false;
            try
            {
                parameters = rules.ReadParameters(fragment);
                success = true;
            }
            catch (Exception ex)
            {
                ConversionException conversionError = ex as ConversionException;
                if (conversionError != null)
                {
                    AddDiagnostic(conversionError.GetDiagnosticsMessage());
                }
                else
                {
                    ErrorLogger.Log(Logger, StringTable.StringAt1435(), ex);
                    AddDiagnostic(new DiagnosticsMessage(DiagnosticsMessageType.Error, ObjectsConverter.Localization.Messages.ParametersReadFailed(), fragment));
                }
            }
            return success;
        }

        /// <summary>
        /// True when the record's target carries the binding marker attribute.
        /// </summary>
        private bool HasBinding(PlacementRecord record)
        {
            return record.GetTarget().GetAttributes().HaveAttribute(AttributeBinding.MarkerAttribute);
        }

        /// <summary>
        /// The attribute stores an object id as a real number, truncated to uint. For example,
        /// 1234.0 gives id 1234. Only a Fragment3D found under that id is hidden; a missing or
        /// different object is ignored.
        /// </summary>
        private void HideFrame(Document document, Fragment3D fragment)
        {
            ModelAttributes attributes = fragment.GetAttributes();
            string attributeName = StringTable.StringAt46();
            if (attributes.HaveAttribute(attributeName))
            {
                ObjectId id = ObjectId.Create((uint)attributes.GetRealAttribute(attributeName));
                ModelObject obj = document.GetObjectById(id);
                if (obj != null)
                {
                    Fragment3D frame = obj as Fragment3D;
                    if (frame != null)
                    {
                        frame.VisibleInScene = false;
                    }
                }
            }
        }

        /// <summary>
        /// True when the fragment's attribute holds the id of another fragment in the selected
        /// array, stored as a real and truncated to uint as in HideFrame.
        /// </summary>
        private bool IsReferencedFragment(Fragment3D fragment, Fragment3D[] fragments)
        {
            ModelAttributes attributes = fragment.GetAttributes();
            string attributeName = StringTable.StringAt54();
            if (attributes.HaveAttribute(attributeName))
            {
                double value = attributes.GetRealAttribute(attributeName);
                ObjectId targetId = ObjectId.Create((uint)value);
                if (fragments.SingleOrDefault(f => f.ObjectId == targetId) != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Copies variables through the shared alias map, passing an empty array as the last
        /// argument.
        /// </summary>
        private void CopyParameters(Fragment3D source, Fragment3D target)
        {
            Logger.Debug(StringTable.StringAt1436());
            this.CopyVariables(source, target, parameterAliases, Array.Empty<string>());
            Logger.Debug(StringTable.StringAt1437());
        }

        /// <summary>
        /// Mapped attributes are copied first. Then both reference attributes on the target are
        /// remapped to fragments converted earlier in this pass.
        /// </summary>
        private void CopyAttributes(Document document, Fragment3D source, Fragment3D target)
        {
            Logger.Debug(StringTable.StringAt1438());
            this.CopyMappedAttributes(source, target);
            this.UpdateReference(target, OperationAttributes.ReferenceAttribute);
            this.UpdateReference(target, OperationAttributes.SecondReferenceAttribute);
            Logger.Debug(StringTable.StringAt1439());
        }

        /// <summary>
        /// Text values are written via ToString and Int values by cast. Any other type is written
        /// as Real via a double cast.
        /// </summary>
        private void CopyMappedAttributes(Fragment3D source, Fragment3D target)
        {
            ModelAttributes sourceAttributes = source.GetAttributes();
            ModelAttributes targetAttributes = target.GetAttributes();
            foreach (ModelAttribute attribute in sourceAttributes)
            {
                string targetName;
                if (geometryNames.TryGetValue(attribute.Name, out targetName))
                {
                    if (attribute.Type == AttributeType.Text)
                    {
                        targetAttributes.SetTextAttribute(targetName, attribute.Value.ToString());
                    }
                    else if (attribute.Type == AttributeType.Int)
                    {
                        targetAttributes.SetIntAttribute(targetName, (int)attribute.Value);
                    }
                    else
                    {
                        targetAttributes.SetRealAttribute(targetName, (double)attribute.Value);
                    }
                }
            }
        }

        /// <summary>
        /// The attribute holds a source object id as a real. When an earlier entry is tagged with
        /// that id, the attribute is replaced by that entry's fragment id; otherwise it is left
        /// unchanged. For example, 57.0 finds the entry tagged with 57, whose fragment id 90 is
        /// written back as 90.0.
        /// </summary>
        private void UpdateReference(Fragment3D target, string attributeName)
        {
            ModelAttributes attributes = target.GetAttributes();
            if (attributes.HaveAttribute(attributeName))
            {
                ObjectId sourceId = (ObjectId)(ulong)attributes.GetRealAttribute(attributeName);
                Fragment3D converted = this.FindConvertedFragment(sourceId);
                if (converted != null)
                {
                    attributes.SetRealAttribute(attributeName, (double)(ulong)converted.ObjectId);
                }
            }
        }

        /// <summary>
        /// Returns (null, null) when there is no catalog attribute or no record matches. When a
        /// record is found, the catalog attribute is rewritten to the record target's id. The part
        /// type is returned as read, except that one stored value becomes the standard part type.
        /// The part type attribute is then overwritten with the library default. The returned part
        /// type is null if that attribute was absent.
        /// </summary>
        private (string, PlacementRecord) FindPlacement(Document document, ObjectWrapper source)
        {
            string partType = null;
            PlacementRecord record = null;
            ModelAttributes attributes = source.GetFragment().GetAttributes();
            if (attributes.HaveAttribute(OperationAttributes.CatalogAttribute))
            {
                ObjectId id = (ObjectId)(ulong)attributes.GetRealAttribute(OperationAttributes.CatalogAttribute);
                record = this.FindRecord(document, id);
                if (record != null)
                {
                    attributes.SetRealAttribute(OperationAttributes.CatalogAttribute, (double)(ulong)record.GetTarget().ObjectId);
                    string library = DefaultValues.LibraryValue;
                    if (attributes.HaveAttribute(OperationAttributes.PartTypeAttribute))
                    {
                        partType = attributes.GetTextAttribute(OperationAttributes.PartTypeAttribute);
                        if (partType == StringTable.StringAt1440())
                        {
                            partType = DefaultValues.StandardPartType;
                        }
                    }
                    attributes.SetTextAttribute(OperationAttributes.PartTypeAttribute, library);
                }
            }
            return (partType, record);
        }

        /// <summary>
        /// Returns the fragment of the first entry whose source-id tag matches id, or null when
        /// none matches.
        /// </summary>
        private Fragment3D FindConvertedFragment(ObjectId id)
        {
            return (convertedEntries.FirstOrDefault(entry => this.Is((entry.GetModel() as ObjectWrapper)?.GetFragment(), AttributeKeys.SourceObjectIdAttribute, id))?.GetModel() as ObjectWrapper)?.GetFragment();
        }

        /// <summary>
        /// Searches fragments first, then external operations, for a link attribute equal to id,
        /// and converts the match. When neither search matches, null is passed to the converter.
        /// </summary>
        private PlacementRecord FindRecord(Document document, ObjectId id)
        {
            Operation operation = GetFragments(document).FirstOrDefault(f => this.Is(f, ExternalOperationImporter.LinkAttributeName, id));
            if (operation == null)
            {
                operation = GetExternalOperations(document).FirstOrDefault(o => this.Is(o, ExternalOperationImporter.LinkAttributeName, id));
            }
            return ObjectConverter.Convert(operation, documentContext, (BasePoint3D)null);
        }

        /// <summary>
        /// The attribute is stored as text and parsed into an ObjectId for comparison; an absent
        /// attribute gives false.
        /// </summary>
        private bool Is(Operation operation, string attributeName, ObjectId id)
        {
            ModelAttributes attributes = operation.GetAttributes();
            return attributes.HaveAttribute(attributeName) && ObjectId.Parse(attributes.GetTextAttribute(attributeName)) == id;
        }

        private bool Is(Fragment3D fragment, string attributeName, ObjectId id)
        {
            return this.Is((Operation)fragment, attributeName, id);
        }

        /// <summary>
        /// The base attribute is preferred over the axis attribute. A face is returned through a
        /// fresh reference from the object's topology, and a workplane when the object is one.
        /// Otherwise both parts are null.
        /// </summary>
        private (ModelFace, Workplane) GetBase(Document document, ObjectWrapper source)
        {
            ModelAttributes attributes = source.GetFragment().GetAttributes();
            ObjectId id = default(ObjectId);
            if (attributes.HaveAttribute(OperationAttributes.BaseAttribute))
            {
                id = (ObjectId)(ulong)attributes.GetRealAttribute(OperationAttributes.BaseAttribute);
            }
            else if (attributes.HaveAttribute(OperationAttributes.BaseByAxisAttribute))
            {
                id = (ObjectId)(ulong)attributes.GetRealAttribute(OperationAttributes.BaseByAxisAttribute);
            }
            if (id != null)
            {
                ModelObject obj = document.GetObjectById(id);
                TopolReference reference = obj as TopolReference;
                if (reference != null)
                {
                    ModelTopol topol = reference.Topol;
                    if (topol != null && topol is ModelFace)
                    {
                        return (topol.CreateReference().Topol as ModelFace, null);
                    }
                }
                if (obj is Workplane)
                {
                    return (null, obj as Workplane);
                }
            }
            return (null, null);
        }

        private bool IsPlateFragment(Fragment3D fragment)
        {
            return fragment.GetAttributes().HaveAttribute(rules.PlateAttributeName());
        }

        /// <summary>
        /// Lazy sequence, run in full by ToArray in ConvertFragment. It yields the plate operation,
        /// then the parent fragment named by the operation's attribute, then every frame fragment
        /// in the parent's document, then the objects named by the first and second link
        /// attributes. It stops early when the operation, the parent attribute or the parent
        /// fragment is missing.
        /// </summary>
        private IEnumerable<ModelObject> GetReferencedObjects(Fragment3D fragment)
        {
            ExternalOperation operation = rules.FindPlateOperation(fragment);
            if (operation == null)
            {
                yield break;
            }
            yield return operation;

            ModelAttributes attributes = operation.GetAttributes();
            if (!attributes.HaveAttribute(rules.ParentFragmentAttributeName()))
            {
                yield break;
            }
            ObjectId id = ObjectId.Parse(attributes.GetTextAttribute(rules.ParentFragmentAttributeName()));
            ModelObject obj = fragment.Document.GetObjectById(id);
            Fragment3D parent = obj as Fragment3D;
            if (parent == null)
            {
                yield break;
            }
            yield return parent;

            // Includes every frame fragment in the document, not only those tied to this parent.
            Fragment3D[] frames = GetFragments(parent.Document).Where(this.IsFrameFragment).ToArray();
            foreach (Fragment3D frame in frames)
            {
                yield return frame;
            }

            if (attributes.HaveAttribute(rules.FirstLinkAttributeName()))
            {
                ModelObject first = FindAttributeObject(attributes, rules.FirstLinkAttributeName(), parent);
                if (first != null)
                {
                    yield return first;
                }
            }

            if (attributes.HaveAttribute(rules.SecondLinkAttributeName()))
            {
                ModelObject second = FindAttributeObject(attributes, rules.SecondLinkAttributeName(), parent);
                if (second != null)
                {
                    yield return second;
                }
            }
        }

        private bool IsFrameFragment(Fragment3D fragment)
        {
            return fragment.GetAttributes().HaveAttribute(rules.FrameAttributeName());
        }

        /// <summary>
        /// Parses the text attribute as an id and resolves it in the fragment's document; returns
        /// null when no object has that id.
        /// </summary>
        internal static ModelObject FindAttributeObject(ModelAttributes attributes, string attributeName, Fragment3D fragment)
        {
            ObjectId id = ObjectId.Parse(attributes.GetTextAttribute(attributeName));
            ModelObject obj = fragment.Document.GetObjectById(id);
            if (obj != null)
            {
                return obj;
            }
            return null;
        }
    }
}
