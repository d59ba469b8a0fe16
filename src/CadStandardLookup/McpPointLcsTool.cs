/*
 * Builds a local coordinate system at a point taken from a model object, runs an l.LcsOperation
 * for a catalog steel section on it, and sets the resulting object's length to the requested cut
 * length. Invoke opens a change when none is open and parses the profile GUID, object id and
 * optional cut length. It then finds the catalog element and the target object, resolves a
 * ModelPoint3D, derives an LCS from it, applies pending changes and only then executes the
 * operation. Failures return a false flag with a message: argument errors keep their own text, and
 * everything else gets a fixed one.
 */
using System;
using System.Collections.Generic;
using WELBETOR.MCP.Core;
using NLog;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Text.Lookup;

namespace CadStandardLookup
{
    /// <summary>
    /// Bound in transient scope. Like the path tool, it keeps only injected dependencies in fields,
    /// and each call's state lives in Invoke's locals.
    /// </summary>
    internal sealed class McpPointLcsTool : IMcpTool
    {
        private readonly ILogger             logger;
        private readonly D.ObjectFinder      objectFinder;
        private readonly l.OperationExecutor operationExecutor;

        /// <summary>
        /// Tool name read from StringTable, distinct from the other registered tools' names.
        /// </summary>
        public string Name => StringTable.GetString70();

        /// <summary>
        /// Null dependencies throw at construction, outside Invoke's error handling.
        /// </summary>
        public McpPointLcsTool(D.ObjectFinder objectFinder, l.OperationExecutor operationExecutor, ILogger logger)
        {
            this.objectFinder      = objectFinder ?? throw new ArgumentNullException(StringTable.GetString14());
            this.operationExecutor = operationExecutor ?? throw new ArgumentNullException(StringTable.GetString15());
            this.logger            = logger ?? throw new ArgumentNullException(StringTable.GetString16());
        }

        /// <summary>
        /// Declares three arguments, keyed by the same StringTable keys the parse methods read; the
        /// profile GUID and object id are the two listed as required. The cut-length entry uses a
        /// different type value from the other two.
        /// </summary>
        public Dictionary<string, object> Descriptor()
        {
            return new Dictionary<string, object>
            {
                [StringTable.GetString2()] = Name,
                [StringTable.GetString3()] = StringTable.GetString71(),
                [StringTable.GetString5()] = new Dictionary<string, object>
                {
                    [StringTable.GetString6()] = StringTable.GetString7(),
                    [StringTable.GetString8()] = new Dictionary<string, object>
                    {
                        [StringTable.GetString18()] = new Dictionary<string, object>
                        {
                            [StringTable.GetString6()] = StringTable.GetString19(),
                            [StringTable.GetString3()] = StringTable.GetString72()
                        },
                        [StringTable.GetString73()] = new Dictionary<string, object>
                        {
                            [StringTable.GetString6()] = StringTable.GetString19(),
                            [StringTable.GetString3()] = StringTable.GetString74()
                        },
                        [StringTable.GetString75()] = new Dictionary<string, object>
                        {
                            [StringTable.GetString6()] = StringTable.GetString26(),
                            [StringTable.GetString3()] = StringTable.GetString76()
                        }
                    },
                    [StringTable.GetString30()] = new object[] { StringTable.GetString18(), StringTable.GetString73() }
                }
            };
        }

        /// <summary>
        /// Always returns a dictionary: a true flag and the new object's id on success, or
        /// CreateErrorResult's false flag and message on any failure.
        /// </summary>
        public Dictionary<string, object> Invoke(Dictionary<string, object> arguments)
        {
            logger.Info(StringTable.GetString77());

            Document             document = null;
            bool                 ownsChanges = false;

            try
            {
                // Logs the raw argument values before validation, with null for each missing key;
                // a null dictionary throws here and ends as the generic error.
                logger.Debug(StringTable.GetString78(), arguments.TryGetValue(StringTable.GetString18(), out object profileGuidValue) ? profileGuidValue : null, arguments.TryGetValue(StringTable.GetString73(), out object   objectIdValue)   ? objectIdValue   : null, arguments.TryGetValue(StringTable.GetString75(), out object   cutLengthValue)  ? cutLengthValue  : null);

                document = GetActiveDocument();
                // Opens a change only when none is open; only a change opened here is ended or
                // cancelled below.
                if (!document.IsChanging())
                {
                    document.BeginChanges(StringTable.GetString79());
                    ownsChanges = true;
                }

                // The object id comes back both parsed and as the original string, so
                // GetModelObject can put the caller's own text into its not-found message.
                var (profileGuid, objectIdStr, objectId, cutLength) = ParseArguments(arguments);

                // Each lookup in this sequence throws InvalidOperationException on failure, and
                // each of those reaches the caller only as the fixed error message.
                var beamCatalogElement     = GetBeamCatalogElement(profileGuid);
                var beamStorageCatalogItem = GetBeamStorageCatalogItem(beamCatalogElement);
                var targetObject           = GetModelObject(document, objectIdStr, objectId);
                var originPoint            = GetOriginPoint(targetObject);
                // May create a new PointsLCS in the document, or may reuse or copy the LCS that
                // owns the point.
                var lcs                    = GetLCSFromPoint(originPoint, document);

                // Commits pending changes, including any LCS just built by GetLCSFromPoint, before
                // the operation reads lcs.Geometry.Origin.
                document?.ApplyChanges();

                var lcsOperation = new l.LcsOperation(beamStorageCatalogItem, document, lcs);
                // The origin is a new Point3D built from the LCS's own origin, so it matches the
                // resolved point's coordinate system.
                lcsOperation.SetOrigin(new Point3D(lcs.Geometry.Origin));
                lcsOperation.SetToConnector(false);

                var operationResult = operationExecutor.Execute(lcsOperation);

                // A missing result or handle cancels an owned change and returns an error; the
                // finally still ends that change.
                if (operationResult == null || operationResult.GetHandle() == null)
                {
                    if (ownsChanges)
                        document?.CancelChanges();
                    return CreateErrorResult(StringTable.GetString80());
                }

                // The cast that follows throws InvalidCastException if the handle is not a
                // G.ParameterHolder, and the generic catch turns that into the fixed error
                // message.
                var resultObject = operationResult.GetHandle();

                ((G.ParameterHolder)resultObject).SetLength(new TFlex.Model.Parameter(cutLength));
                // Regeneration follows SetLength, so the object is rebuilt with the cut length
                // before the final ApplyChanges.
                resultObject.Regenerate(false);

                document?.ApplyChanges(true);

                logger.Info(StringTable.GetString81());
                // Same result shape as the path tool: the flag key set to true, and the id as a
                // string.
                return new Dictionary<string, object>
                {
                    [StringTable.GetString37()] = true,
                    [StringTable.GetString38()] = resultObject.l().ObjectId.ToString()
                };
            }
            catch (ArgumentException argEx)
            {
                if (ownsChanges)
                    document?.CancelChanges();
                logger.Warn(argEx, StringTable.GetString82());
                // ArgumentException text, such as a non-positive cut length, is returned
                // unchanged.
                return CreateErrorResult(argEx.Message);
            }
            catch (Exception ex)
            {
                if (ownsChanges)
                    document?.CancelChanges();
                logger.Warn(ex, StringTable.GetString83());
                // Any other exception gives a fixed message; the exception itself is only logged.
                return CreateErrorResult(StringTable.GetString84());
            }
            finally
            {
                // Runs after any CancelChanges in the catch blocks, and only for a change this
                // call opened.
                if (ownsChanges)
                    document?.EndChanges();
            }
        }

        /// <summary>
        /// Unlike the path tool's version, this one logs nothing before checking for a document.
        /// </summary>
        private Document GetActiveDocument()
        {
            var document = TFlex.Application.ActiveDocument;
            if (document == null)
            {
                throw new InvalidOperationException(StringTable.GetString62());
            }

            return document;
        }

        /// <summary>
        /// Parses in a fixed order, GUID, then object id, then cut length, so the first invalid
        /// argument decides the error message.
        /// </summary>
        private (Guid, string, ObjectId, double) ParseArguments(Dictionary<string, object> arguments)
        {
            var profileGuid = ParseProfileGuid(arguments);
            var (objectIdStr, objectId) = ParseObjectId(arguments);
            var cutLength     = ParseCutLength(arguments);
            return (profileGuid, objectIdStr, objectId, cutLength);
        }

        /// <summary>
        /// Required. A missing key, a non-string value or a blank string throws one message, and an
        /// unparsable GUID throws another.
        /// </summary>
        private Guid ParseProfileGuid(Dictionary<string, object> arguments)
        {
            if (!arguments.TryGetValue(StringTable.GetString18(), out var value) ||
                !(value is string str) ||
                string.IsNullOrWhiteSpace(str))
            {
                throw new ArgumentException(StringTable.GetString43());
            }

            if (!Guid.TryParse(str, out var guid))
            {
                throw new ArgumentException(StringTable.GetString44());
            }

            return guid;
        }

        /// <summary>
        /// Required. A non-string value is treated as missing; the trimmed-free original string is
        /// returned with the parsed id.
        /// </summary>
        private (string objectIdStr, ObjectId objectId) ParseObjectId(Dictionary<string, object> arguments)
        {
            if (!arguments.TryGetValue(StringTable.GetString73(), out var value) ||
                !(value is string str) ||
                string.IsNullOrWhiteSpace(str))
            {
                throw new ArgumentException(StringTable.GetString85());
            }

            if (!ObjectId.TryParse(str, out var objectId))
            {
                throw new ArgumentException(StringTable.GetString86());
            }

            return (str, objectId);
        }

        /// <summary>
        /// Defaults to 1000.0 when the key is absent. A double or int is used directly, and other
        /// values go through ToString and a current-culture double.TryParse. For example, "250"
        /// gives 250. A present value that is 0 or negative, such as -5, throws; the default skips
        /// that check.
        /// </summary>
        private double ParseCutLength(Dictionary<string, object> arguments)
        {
            var cutLength = 1000.0;
            if (arguments.TryGetValue(StringTable.GetString75(), out var value))
            {
                if (value is double dbl)
                {
                    cutLength = dbl;
                }
                else if (value is int i)
                {
                    cutLength = i;
                }
                else
                {
                    var strVal = value?.ToString() ?? StringTable.GetString34();
                    if (double.TryParse(strVal, out var parsed))
                    {
                        cutLength = parsed;
                    }
                    else
                    {
                        throw new ArgumentException(StringTable.GetString87());
                    }
                }

                if (cutLength <= 0)
                {
                    throw new ArgumentException(StringTable.GetString88());
                }
            }

            return cutLength;
        }

        /// <summary>
        /// Takes the first element whose Guid equals the requested one; no match throws with the
        /// GUID in the message.
        /// </summary>
        private Status.SteelSection GetBeamCatalogElement(Guid profileGuid)
        {
            var catalogElement = objectFinder.FindFirst(p => p.Guid == profileGuid);
            if (catalogElement == null)
            {
                throw new InvalidOperationException(string.Format(StringTable.GetString60(), profileGuid));
            }

            return catalogElement;
        }

        /// <summary>
        /// Wraps the catalog element in a D.ObjectHandle with two null arguments and a StringTable
        /// value, as the path tool does inline.
        /// </summary>
        private D.ObjectHandle GetBeamStorageCatalogItem(Status.SteelSection catalogElement)
        {
            return new D.ObjectHandle(catalogElement, null, null, StringTable.GetString34());
        }

        /// <summary>
        /// The object must exist, and its not-found message embeds the caller's original id string.
        /// It must also be an Object3D; otherwise the same message as GetOriginPoint's failure is
        /// thrown.
        /// </summary>
        private Object3D GetModelObject(Document document, string objectIdStr, ObjectId objectId)
        {
            var modelObject = document.GetObjectById(objectId);
            if (modelObject == null)
            {
                throw new InvalidOperationException(StringTable.GetString89() + objectIdStr + StringTable.GetString90());
            }

            var targetObject = modelObject as Object3D;
            if (targetObject == null)
            {
                throw new InvalidOperationException(StringTable.GetString91());
            }

            return targetObject;
        }

        /// <summary>
        /// global::a.PointResolver.GetPoint must return a ModelPoint3D. A null or any other type
        /// throws the same message that GetModelObject uses for a non-Object3D target.
        /// </summary>
        private ModelPoint3D GetOriginPoint(Object3D targetObject)
        {
            var originPoint = global::a.PointResolver.GetPoint(targetObject);

            if (originPoint == null || !(originPoint is ModelPoint3D))
            {
                throw new InvalidOperationException(StringTable.GetString91());
            }

            return originPoint as ModelPoint3D;
        }

        /// <summary>
        /// Chooses the LCS by the point's owner. An LCS owner is used directly, unless it is a
        /// ReferenceLCS, which goes through H.GeometryHelper.CopyLcs. Any other owner gets a new
        /// PointsLCS at the point.
        /// </summary>
        private LCS GetLCSFromPoint(ModelPoint3D modelPoint, Document document)
        {
            LCS      ucs;
            Object3D ownerObject = modelPoint.Owner;
            if (ownerObject != null && ownerObject is LCS)
            {
                var objectUCS = ownerObject as LCS;
                if (objectUCS is ReferenceLCS)
                {
                    ucs = H.GeometryHelper.CopyLcs(objectUCS);
                }
                else
                {
                    ucs = objectUCS;
                }
            }
            else
            {
                // For a non-LCS owner, the X axis comes from H.GeometryHelper.GetDirection when
                // that yields a ModelDirection, and from the global LCS's Z direction otherwise.
                var globalLCS      = global::a.DocumentHelper.GetGlobalLcs(document);
                var ownerDirection = H.GeometryHelper.GetDirection(ownerObject) as ModelDirection;
                var directionX     = ownerDirection != null ? ownerDirection : globalLCS.Geometry.DirectionZ;

                // The new PointsLCS takes the point as its origin. The source type and the base
                // transformation group are set before Regenerate builds its geometry.
                ucs = new PointsLCS(document) { PointToOrigin = modelPoint, DirectionToAxisX = directionX };
                ucs.Transformations.SourceCSType = TransformationLCSType.PointAndDirections;
                ucs.Transformations.AddBaseTransfGroup();
                ucs.Regenerate(false);
            }

            return ucs;
        }

        /// <summary>
        /// Same shape as the success result, with the flag false and the message under its own key.
        /// </summary>
        private Dictionary<string, object> CreateErrorResult(string message)
        {
            return new Dictionary<string, object>
            {
                [StringTable.GetString37()] = false,
                [StringTable.GetString69()] = message
            };
        }
    }
}
