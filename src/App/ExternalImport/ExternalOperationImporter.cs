/*
 * Converts imported model content into native operations in three stages that Run always starts in
 * the same order. First, fragments carrying a supported type GUID become connector placements.
 * Next, path-type external operations become link operations. Last, profile-type external
 * operations become point, point-pair or path operations. Each stage collects candidates, joins or
 * opens a document change batch, converts items one at a time, hides and records the originals
 * that succeeded, then applies and ends the changes. Settings are read from each operation's
 * ConstObject by reflection, and the handles and bindings created are kept until Finish disposes
 * them.
 */
using a;
using c;
using D;
using f;
using G;
using i;
using l;
using NLog;
using App.FragmentModel;
using StringStore;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using LocalizedMessages = ObjectsConverter.Localization.Messages;
using Logging;
using ObjectsConverter.Localization;
using ModelObjectInfo = Status.SteelSection;
using ObjectKind = Status.StatusCode;
using ModelAttributes = TFlex.Model.Attributes;
using ConnectorMode = App.Geometry.ConnectorMode;
using ProfileRegistry = App.FragmentModel.PartMatcher;
using IErrorSink = Bootstrap.IResolver;

namespace App.ExternalImport
{
    /// <summary>
    /// One instance collects state across a run: operationHandles and attributeBindings grow with
    /// every created operation and are released only when the object is disposed.
    /// </summary>
    internal class ExternalOperationImporter : ModelOperationBase, FirstStep, IConversionHost, IDisposable
	{
		/// <summary>
		/// IsProfileOperation requires this TypeID and a matching ConstObject runtime type name;
		/// either alone is not enough.
		/// </summary>
		private static readonly int ProfileOperationTypeId = 5;

		/// <summary>
		/// IsPathOperation pairs this TypeID with PathOperationTypeName in the same way.
		/// </summary>
		private static readonly int PathOperationTypeId = 2;

		/// <summary>
		/// Compared after lowercasing both sides, so the type-name match ignores case.
		/// </summary>
		private static readonly string ProfileOperationTypeName = StringTable.StringAt1550();

		private static readonly string PathOperationTypeName = StringTable.StringAt1558();

		/// <summary>
		/// Matched exactly against attribute names on a profile operation; each matching value is
		/// parsed as the ObjectId of a source fragment.
		/// </summary>
		private static readonly string SourceFragmentAttributeName = StringTable.StringAt1551();

		/// <summary>
		/// A fragment whose text attribute of this name is present and not blank counts as already
		/// converted, and ConvertFragment skips it.
		/// </summary>
		private static readonly string SkipMarkerAttributeName = StringTable.StringAt1559();

		/// <summary>
		/// When a fragment has this attribute, its text must be a valid GUID: IsConvertibleFragment
		/// uses Guid.Parse, so bad text throws and aborts the fragment stage.
		/// </summary>
		private static readonly string TypeGuidAttributeName = StringTable.StringAt1557();

		/// <summary>
		/// The only two type GUIDs IsConvertibleFragment accepts. They are parsed during type
		/// initialization, so a malformed entry makes the class unusable.
		/// </summary>
		private static readonly Guid[] SupportedTypeGuids = new Guid[2]
		{
			Guid.Parse(StringTable.StringAt1552()),
			Guid.Parse(StringTable.StringAt1553())
		};

		/// <summary>
		/// Written onto each created object with the ObjectId text of the object it came from: the
		/// operation for link operations, and the fragment for placements and sketch elements.
		/// </summary>
		internal static readonly string LinkAttributeName = StringTable.StringAt1561();

		/// <summary>
		/// Matched with Contains rather than as a strict prefix, so any attribute name holding this
		/// text anywhere is read as a source-fragment id.
		/// </summary>
		private static readonly string FragmentAttributePrefix = StringTable.StringAt1560();

		/// <summary>
		/// Maps a fragment's code attribute to an ObjectKind in CreateObject; ObjectKind.Other
		/// selects the custom-profile path.
		/// </summary>
		private readonly CodeLookup codeLookup;

		/// <summary>
		/// Builds every operation from its builder; results are either stored for disposal or read
		/// immediately.
		/// </summary>
		private readonly IOperationFactory operationFactory;

		/// <summary>
		/// Shared by all fragment conversions in a run; both CreateLcsCopy and CopyVariables
		/// receive it together with its Names.
		/// </summary>
		private readonly ParameterMap parameterMap;

		/// <summary>
		/// Enumerated as key and setter pairs; each setter is called with the new profile, the
		/// source fragment and its own key.
		/// </summary>
		private readonly DimensionSetters dimensionSetters;

		/// <summary>
		/// Field setters, applied in CreateObject before the profile's type and dimensions are set.
		/// </summary>
		private readonly SetterTable setterTable;

		private readonly IDocumentContext documentContext;

		private readonly FragmentRebinder rebinder;

		private readonly IErrorSink errorSink;

		private readonly ProfileStore profileStore;

		/// <summary>
		/// Results of profile operations, disposed in Finish.
		/// </summary>
		private readonly List<OperationHandle> operationHandles = new List<OperationHandle>();

		/// <summary>
		/// Bindings of link operations, disposed in Finish before the operation handles.
		/// </summary>
		private readonly List<AttributeBinding> attributeBindings = new List<AttributeBinding>();

		/// <summary>
		/// The parameter map and both setter tables are created per instance, so runs on separate
		/// instances share no parameter state.
		/// </summary>
		public ExternalOperationImporter(ILogger logger, CodeLookup codeLookup, IOperationFactory operationFactory, IDocumentContext documentContext, FragmentRebinder rebinder, IErrorSink errorSink, ConverterOptions options, ProfileStore profileStore)
			: base(logger, options)
		{
			this.codeLookup = codeLookup;
			this.documentContext = documentContext;
			this.errorSink = errorSink;
			this.operationFactory = operationFactory;
			this.rebinder = rebinder;
			parameterMap = new ParameterMap();
			dimensionSetters = new DimensionSetters();
			setterTable = new SetterTable();
			this.profileStore = profileStore;
		}

		/// <summary>
		/// Filters the document's external operations down to profile operations. Errors are logged
		/// and rethrown so Run's catch reports them, and the elapsed time is logged either way.
		/// </summary>
		private ExternalOperation[] GetProfileOperations(Document document)
		{
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();
			try
			{
				Logger.Debug(StringTable.StringAt1480());
				ExternalOperation[] result = GetExternalOperations(document).Where(IsProfileOperation).ToArray();
				Logger.Debug(StringTable.StringAt1481());
				return result;
			}
			catch (Exception ex)
			{
				Logger.LogError(StringTable.StringAt1482(), ex);
				throw;
			}
			finally
			{
				stopwatch.Stop();
				Logger.Debug(StringTable.StringAt1483(), stopwatch.Elapsed);
			}
		}

		private bool IsProfileOperation(ExternalOperation ior)
		{
			return ior.TypeID == ProfileOperationTypeId && ior.ConstObject.GetType().Name.ToLower() == ProfileOperationTypeName.ToLower();
		}

		/// <summary>
		/// Converts each profile operation independently. A failed item only adds a diagnostic and
		/// stays visible, while successful ones are hidden and passed to AddObjects together. An
		/// exception escaping the loop adds its diagnostic if it is a ConversionException, cancels
		/// the open changes and is rethrown to Run.
		/// </summary>
		private void ConvertProfileOperations(Document doc, ExternalOperation[] operationList)
		{
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();
			try
			{
				Logger.Debug(StringTable.StringAt1484());
				TFlex.Application.ActiveMainWindow.StatusBar.Command = LocalizedMessages.ProfileConversionStatus();
				// A batch already opened by a caller is joined rather than nested, and is still
				// ended by this method.
				if (!doc.IsChanging())
				{
					doc.BeginChanges(StringTable.StringAt1485());
				}
				List<ExternalOperation> list = new List<ExternalOperation>(operationList.Length);
				foreach (ExternalOperation exOperation in operationList)
				{
					// ConvertProfileOperation catches its own errors, so one bad operation never
					// stops the loop.
					if (ConvertProfileOperation(doc, exOperation))
					{
						exOperation.VisibleInScene = false;
						list.Add(exOperation);
					}
				}
				AddObjects(list);
				doc.ApplyChanges(true);
				doc.EndChanges();
				Logger.Debug(StringTable.StringAt1486());
			}
			catch (Exception ex)
			{
				Logger.LogError(StringTable.StringAt1487(), ex);
				if (ex is ConversionException ex2)
				{
					AddDiagnostic(ex2.GetDiagnostic());
				}
				if (doc.IsChanging())
				{
					doc.CancelChanges();
				}
				throw;
			}
			finally
			{
				// Ends the batch only if neither the normal path nor CancelChanges has already
				// closed it.
				if (doc.IsChanging())
				{
					doc.EndChanges();
				}
				stopwatch.Stop();
				Logger.Debug(StringTable.StringAt1488(), stopwatch.Elapsed);
			}
		}

		/// <summary>
		/// Rebuilds one profile operation from its first source fragment and the settings read from
		/// ConstObject. The integer read second picks the builder: 2 gives PointOperationBuilder
		/// with no boundary points, 1 gives PointPairOperationBuilder with two points, and 0 gives
		/// PathOperationBuilder with three points. All three builders receive the same offset,
		/// flip, offset-pair and transaction options. For any other value no builder runs and
		/// result stays null. Returns true when the source fragments were found and hidden, and
		/// false after adding a diagnostic.
		/// </summary>
		private bool ConvertProfileOperation(Document doc, ExternalOperation op)
		{
			try
			{
				Fragment3D[] array = GetProfileSourceFragments(doc, op);
				if (array.Any())
				{
					// Only the first matching fragment defines the profile, but every matched
					// fragment is hidden below.
					Fragment3D sourceFragment = array.First();
					FragmentRecord param = new FragmentRecord(CreateObject(sourceFragment), null, null, sourceFragment.SourceLCSName);
					// Names come from StringTable. A property missing from ConstObject yields
					// default(T), so the value becomes null, 0 or false rather than an error.
					PointsLCS lcs = GetPropertyValue<PointsLCS>(op, StringTable.StringAt1489());
					int num = GetPropertyValue<int>(op, StringTable.StringAt1490());
					ConnectorMode value = (ConnectorMode)GetPropertyValue<int>(op, StringTable.StringAt1491());
					// This result may be a Parameter or a Variable, which is wrapped. Anything
					// else, including null from a missing method, keeps Parameter.Default().
					object obj = InvokeMethod<object>(op, StringTable.StringAt1492());
					Parameter param2 = Parameter.Default();
					if (obj is Parameter)
					{
						param2 = (Parameter)obj;
					}
					if (obj is Variable)
					{
						param2 = new Parameter((Variable)obj);
					}
					Parameter param3 = InvokeMethod<Parameter>(op, StringTable.StringAt1493());
					Parameter param4 = InvokeMethod<Parameter>(op, StringTable.StringAt1494());
					// The cast throws InvalidCastException if another BasePoint3D subtype comes
					// back; the catch below turns that into an Error diagnostic.
					ModelPoint3D boundaryPoint2 = (ModelPoint3D)InvokeMethod<BasePoint3D>(op, StringTable.StringAt1495());
					// Any non-zero value means flipped. A missing property gives null, and reading
					// Value on it throws into the catch below.
					bool param5 = GetPropertyValue<Parameter>(op, StringTable.StringAt1496()).Value != 0.0;
					ModelPoint3D cyllinderCenter = (ModelPoint3D)InvokeMethod<BasePoint3D>(op, StringTable.StringAt1497());
					ModelPoint3D boundaryPoint3 = (ModelPoint3D)InvokeMethod<BasePoint3D>(op, StringTable.StringAt1498());
					bool placeInBodyTransaction = GetPropertyValue<bool>(op, StringTable.StringAt1499());
					BaseDirection value2 = InvokeMethod<BaseDirection>(op, StringTable.StringAt1500());
					BasePoint3D offsetPoint = GetPropertyValue<BasePoint3D>(op, StringTable.StringAt1501());
					OperationResult result = null;
					if (num == 2)
					{
						PointOperationBuilder param6 = new PointOperationBuilder(doc, (IObjectDescriptorSource)param, lcs, value2, value, param2);
						IOperationOptions options6 = param6;
						options6.SetOffsetPoint(offsetPoint);
						options6.SetFlipped(param5);
						options6.SetSecondOffset(param4);
						options6.SetFirstOffset(param3);
						options6.SetPlaceInBodyTransaction(placeInBodyTransaction);
						result = operationFactory.Create(param6);
					}
					if (num == 1)
					{
						PointPairOperationBuilder param8 = new PointPairOperationBuilder(doc, (IObjectDescriptorSource)param, lcs, boundaryPoint3, cyllinderCenter, value2, value, param2);
						IOperationOptions options8 = param8;
						options8.SetOffsetPoint(offsetPoint);
						options8.SetFlipped(param5);
						options8.SetSecondOffset(param4);
						options8.SetFirstOffset(param3);
						options8.SetPlaceInBodyTransaction(placeInBodyTransaction);
						result = operationFactory.Create(param8);
					}
					if (num == 0)
					{
						PathOperationBuilder param10 = new PathOperationBuilder(doc, (IObjectDescriptorSource)param, lcs, boundaryPoint3, cyllinderCenter, boundaryPoint2, value2, value, param2);
						IOperationOptions options10 = param10;
						options10.SetOffsetPoint(offsetPoint);
						options10.SetFlipped(param5);
						options10.SetSecondOffset(param4);
						options10.SetFirstOffset(param3);
						options10.SetPlaceInBodyTransaction(placeInBodyTransaction);
						result = operationFactory.Create(param10);
					}
					// Null when none of the three branches ran.
					OperationHandle handle = result?.GetResult();
					operationHandles.Add(handle);
					AddObjects(array);
					Fragment3D[] array2 = array;
					foreach (Fragment3D fragment3D in array2)
					{
						fragment3D.VisibleInScene = false;
					}
					return true;
				}
				// No source fragment is not an error: the operation is left as is with an
				// Information message.
				AddDiagnostic(new DiagnosticsMessage(DiagnosticsMessageType.Information, LocalizedMessages.ProfileSourceMissing(), op));
				return false;
			}
			catch (Exception ex)
			{
				// A ConversionException already carries its diagnostic (CreateObject's Warning,
				// for example), so it is reported unchanged; anything else is logged with the
				// operation id and reported as an Error.
				ConversionException ex2 = ex as ConversionException;
				if (ex2 != null)
				{
					AddDiagnostic(ex2.GetDiagnostic());
				}
				else
				{
					Logger.LogError(StringTable.StringAt1502() + op?.ObjectId, ex);
					AddDiagnostic(new DiagnosticsMessage(DiagnosticsMessageType.Error, LocalizedMessages.ProfileConversionFailed(), op));
				}
				return false;
			}
		}

		/// <summary>
		/// Collects ids from attributes whose name equals SourceFragmentAttributeName exactly. An
		/// unparsable value throws out of this method unwrapped. Results follow GetFragments order,
		/// not attribute order, and a repeated id still yields its fragment once.
		/// </summary>
		private Fragment3D[] GetProfileSourceFragments(Document doc, ExternalOperation op)
		{
			ModelAttributes attributes = ((ModelObject)op).GetAttributes();
			ObjectId[] sourceIds = (from attribute in attributes
					 where attribute.Name == SourceFragmentAttributeName
					 select ObjectId.Parse(attribute.Value.ToString())).ToArray();
			return GetFragments(doc).Where(fragment => sourceIds.Contains(fragment.ObjectId)).ToArray();
		}

		/// <summary>
		/// Runs fragments, then path operations, then profile operations. An exception from any
		/// stage skips the later ones, adds a generic Error diagnostic and returns Failure.
		/// PublishDiagnostics runs in finally, so messages from the stages that did finish are
		/// still published.
		/// </summary>
		public override ConversionOutcome Run(Document doc)
		{
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();
			try
			{
				Logger.Info(StringTable.StringAt1503());
				Fragment3D[] overrideCompanyFragments = GetConvertibleFragments(doc);
				ConvertFragments(doc, overrideCompanyFragments);
				ExternalOperation[] connectLcsOperations = GetPathOperations(doc);
				ConvertPathOperations(doc, connectLcsOperations);
				ExternalOperation[] redefineProfOperations = GetProfileOperations(doc);
				ConvertProfileOperations(doc, redefineProfOperations);
				Logger.Info(StringTable.StringAt1504());
				return ConversionOutcome.Success;
			}
			catch (Exception ex)
			{
				Logger.LogError(StringTable.StringAt1505(), ex);
				AddDiagnostic(new DiagnosticsMessage(DiagnosticsMessageType.Error, LocalizedMessages.ConversionFailed()));
				return ConversionOutcome.Failure;
			}
			finally
			{
				stopwatch.Stop();
				Logger.Debug(StringTable.StringAt1506(), stopwatch.Elapsed);
				PublishDiagnostics(doc);
			}
		}

		/// <summary>
		/// Releases everything gathered during Run: bindings first, then operation handles.
		/// </summary>
		protected override void Finish(bool disposeManaged)
		{
			foreach (AttributeBinding item in attributeBindings)
			{
				item.Dispose();
			}
			foreach (OperationHandle item2 in operationHandles)
			{
				item2.Dispose();
			}
		}

		/// <summary>
		/// Same filtering pattern as GetProfileOperations, using IsPathOperation.
		/// </summary>
		private ExternalOperation[] GetPathOperations(Document document)
		{
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();
			try
			{
				Logger.Debug(StringTable.StringAt1507());
				ExternalOperation[] result = GetExternalOperations(document).Where(IsPathOperation).ToArray();
				Logger.Debug(StringTable.StringAt1508());
				return result;
			}
			catch (Exception ex)
			{
				Logger.LogError(StringTable.StringAt1509(), ex);
				throw;
			}
			finally
			{
				stopwatch.Stop();
				Logger.Debug(StringTable.StringAt1510(), stopwatch.Elapsed);
			}
		}

		private bool IsPathOperation(ExternalOperation ior)
		{
			return ior.TypeID == PathOperationTypeId && ior.ConstObject.GetType().Name.ToLower() == PathOperationTypeName.ToLower();
		}

		/// <summary>
		/// Same batch pattern as the profile stage, with two differences: each operation's
		/// diagnostics are grouped, and on an escaping error HandleError is called before
		/// rethrowing instead of an explicit CancelChanges.
		/// </summary>
		private void ConvertPathOperations(Document doc, ExternalOperation[] operationList)
		{
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();
			try
			{
				Logger.Debug(StringTable.StringAt1511());
				TFlex.Application.ActiveMainWindow.StatusBar.Command = LocalizedMessages.PathConversionStatus();
				if (!doc.IsChanging())
				{
					doc.BeginChanges(StringTable.StringAt1512());
				}
				List<ExternalOperation> list = new List<ExternalOperation>(operationList.Length);
				foreach (ExternalOperation exOperation in operationList)
				{
					// ConvertPathOperation catches its own exceptions, so every StartGroup is
					// matched by EndGroup.
					doc.Diagnostics.StartGroup();
					if (ConvertPathOperation(doc, exOperation))
					{
						exOperation.VisibleInScene = false;
						list.Add(exOperation);
					}
					doc.Diagnostics.EndGroup();
				}
				AddObjects(list);
				doc.ApplyChanges(true);
				doc.EndChanges();
				Logger.Debug(StringTable.StringAt1513());
			}
			catch (Exception ex)
			{
				Logger.LogError(StringTable.StringAt1514(), ex);
				HandleError(doc, ex);
				throw;
			}
			finally
			{
				if (doc.IsChanging())
				{
					doc.EndChanges();
				}
				stopwatch.Stop();
				Logger.Debug(StringTable.StringAt1488(), stopwatch.Elapsed);
			}
		}

		/// <summary>
		/// Turns one path operation into a link operation built on its first source fragment. It
		/// reads the LCS name, boundary offset, path, direction and closed flag from ConstObject,
		/// and the closed flag is passed as CreateLinkOperation's last argument. A missing path
		/// makes GetPath throw a plain Exception, which is reported here as an Error diagnostic.
		/// </summary>
		private bool ConvertPathOperation(Document doc, ExternalOperation op)
		{
			try
			{
				Fragment3D[] array = GetPathSourceFragments(doc, op);
				if (array.Any())
				{
					Fragment3D sourceFragment = array.First();
					ModelObjectInfo target = CreateObject(sourceFragment);
					string lcsName = GetLcsName(op);
					FragmentRecord param = new FragmentRecord(target, null, null, lcsName);
					Parameter param2 = GetBoundaryOffset(op);
					Path3D path = GetPath(op);
					BaseDirection direction = GetDirection(op, doc, path);
					bool closePath = IsPathClosed(op);
					CreateLinkOperation(doc, op, param, path, direction, param2, closePath);
					AddObjects(array);
					Fragment3D[] array2 = array;
					foreach (Fragment3D fragment3D in array2)
					{
						fragment3D.VisibleInScene = false;
					}
					return true;
				}
				AddDiagnostic(new DiagnosticsMessage(DiagnosticsMessageType.Information, LocalizedMessages.PathSourceMissing(), op));
				return false;
			}
			catch (Exception ex)
			{
				ConversionException ex2 = ex as ConversionException;
				if (ex2 != null)
				{
					AddDiagnostic(ex2.GetDiagnostic());
				}
				else
				{
					Logger.LogError(StringTable.StringAt1515() + op?.ObjectId, ex);
					AddDiagnostic(new DiagnosticsMessage(DiagnosticsMessageType.Error, LocalizedMessages.PathConversionFailed(), op));
				}
				return false;
			}
		}

		/// <summary>
		/// Builds the link operation with PathDirectionKind.Default, then tags the resulting
		/// binding with the operation's id. The attribute write and BindSketchElements both sit
		/// inside one BeginUpdate/EndUpdate bracket, and the binding is kept so Finish can dispose
		/// it.
		/// </summary>
		private void CreateLinkOperation(Document doc, ExternalOperation op, FragmentRecord param, Path3D pathElements, BaseDirection direction, Parameter boundaryOffset, bool placeInBodyTransaction)
		{
			LinkOperationBuilder param2 = new LinkOperationBuilder(doc, (IObjectDescriptorSource)param, pathElements, direction);
			param2.SetBoundaryOffset(boundaryOffset);
			param2.SetDirectionKind(PathDirectionKind.Default);
			param2.SetPlaceInBodyTransaction(placeInBodyTransaction);
			LinkOperationBuilder param3 = param2;
			AttributeBinding binding = operationFactory.Create(param3).GetResult();
			binding.BeginUpdate();
			binding.SetAttribute(LinkAttributeName, op.ObjectId.ToString());
			BindSketchElements(binding, op);
			binding.EndUpdate();
			attributeBindings.Add(binding);
		}

		/// <summary>
		/// Two-level reflection: if the outer property is missing the result is an empty string,
		/// and if only the inner property is missing it is null.
		/// </summary>
		private string GetLcsName(ExternalOperation ior)
		{
			object obj = GetPropertyValue<object>(ior, StringTable.StringAt1516());
			if (obj != null)
			{
				return GetPropertyValue<string>(obj, StringTable.StringAt1517());
			}
			return string.Empty;
		}

		/// <summary>
		/// True when the skip-marker attribute is absent or blank.
		/// </summary>
		private bool IsUnconverted(Fragment3D frag)
		{
			return string.IsNullOrWhiteSpace(frag.GetAttributes().GetTextAttributeIfExist(SkipMarkerAttributeName));
		}

		/// <summary>
		/// Collects ids from every attribute whose name contains FragmentAttributePrefix. Any
		/// failure, such as an unparsable id, is wrapped in a ConversionException carrying an Error
		/// diagnostic, which ConvertPathOperation reports as is.
		/// </summary>
		private Fragment3D[] GetPathSourceFragments(Document doc, ExternalOperation op)
		{
			try
			{
				ModelAttributes attributes = ((ModelObject)op).GetAttributes();
				ObjectId[] sourceIds = (from attribute in attributes
						 where attribute.Name.Contains(FragmentAttributePrefix)
						 select ObjectId.Parse(attribute.Value.ToString())).ToArray();
				return GetFragments(doc).Where(fragment => sourceIds.Contains(fragment.ObjectId)).ToArray();
			}
			catch (Exception ex)
			{
				Logger.LogError(StringTable.StringAt1518(), ex);
				throw new ConversionException(StringTable.StringAt1518(), ex, new DiagnosticsMessage(DiagnosticsMessageType.Error, LocalizedMessages.PathFragmentsNotFound(), op));
			}
		}

		/// <summary>
		/// A missing property yields 0.0, converted to Parameter implicitly. A parameter bound to a
		/// variable yields a new Parameter on that variable, so the link follows it. Otherwise only
		/// the number is copied: a plain value of 5 becomes new Parameter(5).
		/// </summary>
		private Parameter GetBoundaryOffset(ExternalOperation ior)
		{
			Parameter parameter = GetPropertyValue<Parameter>(ior, StringTable.StringAt1519());
			if (parameter == null)
			{
				return 0.0;
			}
			if (parameter.Variable == null)
			{
				return new Parameter(parameter.Value);
			}
			return new Parameter(parameter.Variable);
		}

		/// <summary>
		/// With no direction property, the direction is resolved from the object selected in the
		/// operation's document together with the path; otherwise the read direction is wrapped in
		/// a new Direction.
		/// </summary>
		private BaseDirection GetDirection(ExternalOperation ior, Document doc, Path3D path)
		{
			BaseDirection direction = GetPropertyValue<BaseDirection>(ior, StringTable.StringAt1520());
			if (direction == null)
			{
				return SelectionMatcher.ResolveDirection(DocumentProvider.GetSelectedObject(ior.Document), doc, path);
			}
			return new Direction(direction);
		}

		private Path3D GetPath(ExternalOperation ior)
		{
			Path3D path3D = GetPropertyValue<Path3D>(ior, StringTable.StringAt1521());
			if (path3D == null)
			{
				throw new Exception(StringTable.StringAt1522());
			}
			return path3D;
		}

		private bool IsPathClosed(ExternalOperation ior)
		{
			return GetPropertyValue<bool>(ior, StringTable.StringAt1523());
		}

		/// <summary>
		/// Reads from the operation's ConstObject rather than from the operation itself.
		/// </summary>
		private static T GetPropertyValue<T>(ExternalOperation iExternalOperation, string propName)
		{
			return GetPropertyValue<T>((object)iExternalOperation.ConstObject, propName);
		}

		/// <summary>
		/// Looks up a public instance property by name. A missing property returns default(T),
		/// while a present property of another type makes the cast throw, for example an int
		/// requested from a double property.
		/// </summary>
		private static T GetPropertyValue<T>(object owner, string propName)
		{
			PropertyInfo property = owner.GetType().GetProperty(propName);
			if (property != null)
			{
				return (T)property.GetValue(owner);
			}
			return default(T);
		}

		/// <summary>
		/// Looks up a public instance method by name; an overloaded name makes GetMethod throw
		/// AmbiguousMatchException. A missing method returns default(T). Callers here pass no args,
		/// so the method must take no parameters.
		/// </summary>
		private static T InvokeMethod<T>(ExternalOperation iExternalOperation, string propName, params object[] args)
		{
			object constObject = iExternalOperation.ConstObject;
			MethodInfo method = constObject.GetType().GetMethod(propName, BindingFlags.Instance | BindingFlags.Public);
			if (method != null)
			{
				return (T)method.Invoke(constObject, args);
			}
			return default(T);
		}

		/// <summary>
		/// For each sketch element of the binding, scans the owner's attributes for an index-style
		/// name. Once the prefix is replaced with the StringAt60 text, the rest must parse as an
		/// int that GetIndexedFragments also produced. The first match writes that fragment's id to
		/// the element and stops the scan. Example: a name of prefix plus "3" with key 3 in the
		/// dictionary links the element to fragment 3.
		/// </summary>
		private static void BindSketchElements(AttributeBinding binding, ExternalOperation op)
		{
			// ToDictionary throws ArgumentException if the operation has two attributes with the
			// same index.
			Dictionary<int, Fragment3D> dictionary = GetIndexedFragments(op).ToDictionary(kvp => kvp.Item1, kvp => kvp.Item2);
			ModelAttributes attributes = binding.GetOwner().GetAttributes();
			foreach (ModelObject iSketchElement in binding.GetElements())
			{
				foreach (ModelAttribute item in attributes)
				{
					if (item.Name.Contains(AttributeBinding.IndexAttributePrefix) && int.TryParse(item.Name.Replace(AttributeBinding.IndexAttributePrefix, StringTable.StringAt60()), out var result) && dictionary.TryGetValue(result, out var value))
					{
						iSketchElement.GetAttributes().SetTextAttribute(LinkAttributeName, value.ObjectId.ToString());
						break;
					}
				}
			}
		}

		/// <summary>
		/// Pairs an integer index with a fragment for every operation attribute whose name contains
		/// the StringAt1524 text. Ids that resolve to no object, and names whose remainder is not
		/// an int, are skipped. An unparsable id, or an object that is not a Fragment3D, throws
		/// instead.
		/// </summary>
		private static (int, Fragment3D)[] GetIndexedFragments(ExternalOperation op)
		{
			ModelAttributes attributes = ((ModelObject)op).GetAttributes();
			List<(int, Fragment3D)> list = new List<(int, Fragment3D)>();
			string text = StringTable.StringAt1524();
			foreach (ModelAttribute item in attributes)
			{
				if (item.Name.Contains(text))
				{
					ObjectId id = TFlex.Model.ObjectId.Parse(item.Value.ToString());
					Fragment3D fragment3D = (Fragment3D)((ModelObject)op).Document.GetObjectById(id);
					if (fragment3D == null)
					{
						continue;
					}
					if (!int.TryParse(item.Name.Replace(text, StringTable.StringAt60()), out var result))
					{
						continue;
					}
					list.Add((result, fragment3D));
					continue;
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// Builds a profile description for a fragment. The fragment's code attribute selects an
		/// ObjectKind: Other takes a file path under common application data, while other kinds use
		/// their formatted name. Fields are applied, then the type, then dimensions, and an
		/// existing matching part from the registry takes precedence. Failures become a
		/// ConversionException carrying a Warning diagnostic.
		/// </summary>
		public ModelObjectInfo CreateObject(Fragment3D sourceFragment3D)
		{
			try
			{
				Logger.Debug(StringTable.StringAt1525());
				string value = AttributeReader.GetValue(sourceFragment3D, StringTable.StringAt1068());
				ObjectKind kind = codeLookup.Find(value);
				string value2 = ((kind == ObjectKind.Other) ? GetCustomProfilePath(sourceFragment3D) : ObjectKindFormatter.GetName(kind));
				ModelObjectInfo info = new ModelObjectInfo(documentContext.GetDocument(), Guid.NewGuid(), value2);
				ApplyFields(info, sourceFragment3D);
				info.Description.Type = kind;
				ApplyDimensions(info, sourceFragment3D);
				// Example: when the registry already holds a matching part, that part is returned
				// and the freshly built info, with its new Guid, is discarded.
				if (ProfileRegistry.TryFindPart(documentContext, info, Logger, out var existing))
				{
					return existing;
				}
				// Standard kinds are returned unregistered; only Other kinds are stored through
				// RegisterUnique.
				if (kind != ObjectKind.Other)
				{
					return info;
				}
				return RegisterUnique(info);
			}
			catch (Exception ex)
			{
				Logger.LogError(StringTable.StringAt1526(), ex);
				throw new ConversionException(StringTable.StringAt1526(), ex, new DiagnosticsMessage(DiagnosticsMessageType.Warning, LocalizedMessages.ObjectCreationFailed(), sourceFragment3D));
			}
			finally
			{
				Logger.Debug(StringTable.StringAt1527());
			}
		}

		private void ApplyDimensions(ModelObjectInfo rProfile, Fragment3D sourceFragment)
		{
			Logger.Debug(StringTable.StringAt1528());
			foreach (KeyValuePair<string, DimensionSetter> item in dimensionSetters)
			{
				item.Value(rProfile, sourceFragment, item.Key);
			}
			Logger.Debug(StringTable.StringAt1529());
		}

		private void ApplyFields(ModelObjectInfo rProfile, Fragment3D sourceFragment)
		{
			Logger.Debug(StringTable.StringAt1530());
			foreach (KeyValuePair<string, FieldSetter> item in setterTable)
			{
				item.Value(rProfile, sourceFragment, item.Key);
			}
			Logger.Debug(StringTable.StringAt1531());
		}

		/// <summary>
		/// Path.Combine returns the fragment's file name alone when that name is already rooted,
		/// ignoring the common folder.
		/// </summary>
		private string GetCustomProfilePath(Fragment3D fragObj)
		{
			string folderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), StringTable.StringAt1532(), StringTable.StringAt1533());
			string fileName = AttributeReader.GetValue(fragObj, StringTable.StringAt1060());
			return Path.Combine(folderName, fileName);
		}

		private ModelObjectInfo RegisterUnique(ModelObjectInfo rProfileUnique)
		{
			return ProfileRegistry.StorePart(documentContext, rProfileUnique, profileStore, Logger);
		}

		/// <summary>
		/// Same filtering pattern as the operation getters, using IsConvertibleFragment.
		/// </summary>
		private Fragment3D[] GetConvertibleFragments(Document doc)
		{
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();
			try
			{
				Logger.Debug(StringTable.StringAt1534());
				Fragment3D[] result = GetFragments(doc).Where(IsConvertibleFragment).ToArray();
				Logger.Debug(StringTable.StringAt1535());
				return result;
			}
			catch (Exception ex)
			{
				Logger.LogError(StringTable.StringAt1536(), ex);
				throw;
			}
			finally
			{
				stopwatch.Stop();
				Logger.Debug(StringTable.StringAt1537(), stopwatch.Elapsed);
			}
		}

		/// <summary>
		/// Two sources of the type GUID. The dedicated attribute is strict: it must parse and be
		/// supported. The AttributeReader attribute is lenient: it accepts a parsed supported GUID,
		/// or text that is a substring of a supported GUID's string. Guid.ToString gives lowercase
		/// hyphenated text, so uppercase partial text does not match.
		/// </summary>
		private bool IsConvertibleFragment(Fragment3D fragment)
		{
			ModelAttributes attributes = ((ModelObject)fragment).GetAttributes();
			string text = StringTable.StringAt1047();
			if (attributes.HaveAttribute(TypeGuidAttributeName))
			{
				Guid item = Guid.Parse(attributes.GetTextAttribute(TypeGuidAttributeName));
				if (SupportedTypeGuids.Contains(item))
				{
					return true;
				}
			}
			else if (AttributeReader.HasAttribute(fragment, text, true))
			{
				string text2 = AttributeReader.GetValue(fragment, text);
				if (Guid.TryParse(text2, out var result))
				{
					if (SupportedTypeGuids.Contains(result))
					{
						return true;
					}
				}
				else if (SupportedTypeGuids.Any(guid => guid.ToString().Contains(text2)))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Same batch pattern as ConvertPathOperations, except that ApplyChanges is called without
		/// an argument.
		/// </summary>
		private void ConvertFragments(Document doc, Fragment3D[] operationList)
		{
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();
			try
			{
				Logger.Debug(StringTable.StringAt1538());
				TFlex.Application.ActiveMainWindow.StatusBar.Command = LocalizedMessages.FragmentConversionStatus();
				if (!doc.IsChanging())
				{
					doc.BeginChanges(StringTable.StringAt1539());
				}
				List<Fragment3D> list = new List<Fragment3D>(operationList.Length);
				foreach (Fragment3D fragment3D in operationList)
				{
					doc.Diagnostics.StartGroup();
					if (ConvertFragment(doc, fragment3D))
					{
						fragment3D.VisibleInScene = false;
						list.Add(fragment3D);
					}
					doc.Diagnostics.EndGroup();
				}
				AddObjects(list);
				doc.ApplyChanges();
				doc.EndChanges();
				Logger.Debug(StringTable.StringAt1540());
			}
			catch (Exception ex)
			{
				Logger.LogError(StringTable.StringAt1541(), ex);
				HandleError(doc, ex);
				throw;
			}
			finally
			{
				if (doc.IsChanging())
				{
					doc.EndChanges();
				}
				stopwatch.Stop();
				Logger.Debug(StringTable.StringAt1542(), stopwatch.Elapsed);
			}
		}

		/// <summary>
		/// Replaces one fragment with a connector placement. Flagged fragments and fragments
		/// already marked as converted return false without a diagnostic. On success the new object
		/// gets the fragment's variables and link attribute, and is then regenerated.
		/// </summary>
		private bool ConvertFragment(Document document, Fragment3D frag)
		{
			try
			{
				if (Fragment3DExtensions.HasFlagAttribute(frag))
				{
					Logger.Debug(StringTable.StringAt1543(), frag.ObjectId);
					return false;
				}
				if (!IsUnconverted(frag))
				{
					Logger.Debug(StringTable.StringAt1544(), frag.ObjectId);
					return false;
				}
				FragmentRecord param = new FragmentRecord(CreateObject(frag), null, null, frag.SourceLCSName);
				// A connector target LCS is copied through the shared parameter map; any other LCS
				// is used directly.
				LCS lCS = (frag.TargetLCS.IsConnector() ? CreateLcsCopy(frag.TargetLCS, parameterMap, parameterMap.Names) : frag.TargetLCS);
				ConnectorOperationBuilder param2 = new ConnectorOperationBuilder((IObjectDescriptorSource)param, document, lCS);
				param2.SetOrigin(new Point3D((BasePoint3D)lCS.Geometry.Origin));
				param2.SetSourceLcsName(param.GetSourceLcsName());
				param2.SetIsConnector(lCS.IsConnector());
				ConnectorOperationBuilder param3 = param2;
				PlacementRecord placement = operationFactory.Create(param3).GetResult();
				Fragment3D sketchObject = placement.GetObject() as Fragment3D;
				CopyFragmentVariables(frag, sketchObject);
				((ModelObject)placement.GetObject()).GetAttributes().SetTextAttribute(LinkAttributeName, frag.ObjectId.ToString());
				((ModelObject)placement.GetObject()).Regenerate(true);
				return true;
			}
			catch (Exception ex)
			{
				if (ex is ConversionException ex2)
				{
					AddDiagnostic(ex2.GetDiagnostic());
				}
				else
				{
					Logger.LogError(StringTable.StringAt1545() + frag?.ObjectId, ex);
					AddDiagnostic(new DiagnosticsMessage(DiagnosticsMessageType.Error, LocalizedMessages.FragmentConversionFailed(), frag));
				}
				return false;
			}
		}

		/// <summary>
		/// Copies the source fragment's variables onto the placed fragment through the shared
		/// parameterMap.
		/// </summary>
		private void CopyFragmentVariables(Fragment3D ifObject, Fragment3D ifObjectDestination)
		{
			Logger.Debug(StringTable.StringAt1546());
			CopyVariables(ifObject, ifObjectDestination, parameterMap, parameterMap.Names);
			Logger.Debug(StringTable.StringAt1547());
		}

		/// <summary>
		/// The profile of an imported fragment (FirstStep's lookup): the profile CreateObject makes
		/// or finds for it.
		/// </summary>
		public ModelObjectInfo GetContext(Fragment3D fragment)
		{
			// Each call goes through CreateObject again, so two calls for one fragment can return
			// distinct objects unless the registry already holds a match.
			return CreateObject(fragment);
		}
	}
}
