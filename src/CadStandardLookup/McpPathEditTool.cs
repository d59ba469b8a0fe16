/*
 * Runs a path operation that puts a catalog steel section on an existing Path3D in the active
 * TFlex document, and reports the id it yields. Invoke opens a document change when none is open
 * and parses the arguments. It then resolves the catalog element by GUID, the Path3D by object id
 * and a base direction, configures an l.PathOperation and runs it through the shared operation
 * executor. Every failure comes back as a result dictionary with a false flag and a message, not
 * as an exception. Descriptor advertises the same argument keys that the parse methods read, and
 * marks the first two as required.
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
using Model3D = TFlex.Model.Model3D;

namespace CadStandardLookup
{
    /// <summary>
    /// Bound in transient scope, so each resolution builds a new instance. Its fields hold only the
    /// injected dependencies, so all state of one call lives in Invoke's locals.
    /// </summary>
    internal sealed class McpPathEditTool : IMcpTool
    {
        private readonly ILogger             logger;
        /// <summary>
        /// Searched by profile GUID in GetBeamCatalogElement; a miss there ends the call with the
        /// generic error.
        /// </summary>
        private readonly D.ObjectFinder      objectFinder;
        /// <summary>
        /// Runs the configured PathOperation; a null result, or a result whose GetHandle() is null,
        /// counts as failure in Invoke.
        /// </summary>
        private readonly l.OperationExecutor operationExecutor;

        /// <summary>
        /// Tool name read from StringTable; the binding module registers several IMcpTool types
        /// side by side, each with its own Name.
        /// </summary>
        public string Name => StringTable.GetString13();

        /// <summary>
        /// Null dependencies throw ArgumentNullException at construction, outside Invoke's catch
        /// blocks, so the resolver sees them directly instead of an error dictionary.
        /// </summary>
        public McpPathEditTool(D.ObjectFinder objectFinder, l.OperationExecutor operationExecutor, ILogger logger)
        {
            this.objectFinder      = objectFinder ?? throw new ArgumentNullException(StringTable.GetString14());
            this.operationExecutor = operationExecutor ?? throw new ArgumentNullException(StringTable.GetString15());
            this.logger            = logger ?? throw new ArgumentNullException(StringTable.GetString16());
        }

        /// <summary>
        /// Builds a nested schema dictionary with five argument entries. Their keys are the same
        /// StringTable keys that ParseProfileGuid, ParseObjectId, ParseHoleCenterStartObjectId,
        /// ParseDistanceFromOrigin and ParseDirectionMode look up. Only the first two appear in the
        /// required array, matching the two parsers that throw when their key is absent. The
        /// distance entry uses a different type value from the other four.
        /// </summary>
        public Dictionary<string, object> Descriptor()
        {
            return new Dictionary<string, object>
            {
                [StringTable.GetString2()] = Name,
                [StringTable.GetString3()] = StringTable.GetString17(),
                [StringTable.GetString5()] = new Dictionary<string, object>
                {
                    [StringTable.GetString6()] = StringTable.GetString7(),
                    [StringTable.GetString8()] = new Dictionary<string, object>
                    {
                        [StringTable.GetString18()] = new Dictionary<string, object>
                        {
                            [StringTable.GetString6()] = StringTable.GetString19(),
                            [StringTable.GetString3()] = StringTable.GetString20()
                        },
                        [StringTable.GetString21()] = new Dictionary<string, object>
                        {
                            [StringTable.GetString6()] = StringTable.GetString19(),
                            [StringTable.GetString3()] = StringTable.GetString22()
                        },
                        [StringTable.GetString23()] = new Dictionary<string, object>
                        {
                            [StringTable.GetString6()] = StringTable.GetString19(),
                            [StringTable.GetString3()] = StringTable.GetString24()
                        },
                        [StringTable.GetString25()] = new Dictionary<string, object>
                        {
                            [StringTable.GetString6()] = StringTable.GetString26(),
                            [StringTable.GetString3()] = StringTable.GetString27()
                        },
                        [StringTable.GetString28()] = new Dictionary<string, object>
                        {
                            [StringTable.GetString6()] = StringTable.GetString19(),
                            [StringTable.GetString3()] = StringTable.GetString29()
                        }
                    },
                    [StringTable.GetString30()] = new object[] { StringTable.GetString18(), StringTable.GetString21() }
                }
            };
        }

        /// <summary>
        /// Returns a dictionary in every case: on success the flag is true and the new id is
        /// included; otherwise CreateErrorResult supplies a false flag and a message. No exception
        /// escapes, because both catch blocks return and the finally only cleans up.
        /// </summary>
        public Dictionary<string, object> Invoke(Dictionary<string, object> arguments)
        {
            logger.Info(StringTable.GetString31());

            // Declared outside the try so the catch blocks and the finally can cancel, end or
            // dispose what the try got as far as creating.
            Document       document     = null;
            G.ResultHandle resultHandle = null;
            bool           ownsChanges  = false;

            try
            {
                // Logs the raw argument values before any validation, with null for each missing
                // key. A null arguments dictionary throws here, inside the try, and ends as the
                // generic error result.
                logger.Debug(StringTable.GetString32(),
                             arguments.TryGetValue(StringTable.GetString18(), out object profileGuidValue) ? profileGuidValue : null,
                             arguments.TryGetValue(StringTable.GetString21(), out object objectIdValue)   ? objectIdValue   : null,
                             arguments.TryGetValue(StringTable.GetString23(), out object holeCenterStartObjectIdValue) ? holeCenterStartObjectIdValue : null,
                             arguments.TryGetValue(StringTable.GetString25(), out object   distanceFromOriginValue)     ? distanceFromOriginValue     : null,
                             arguments.TryGetValue(StringTable.GetString28(), out object   directionModeValue)          ? directionModeValue          : null);

                // Fails with InvalidOperationException when there is no active document; at that
                // point no change has been opened, so nothing needs cancelling.
                document = GetActiveDocument();
                // Opens a change only when none is open; only a change opened here is ended or
                // cancelled below.
                if (!document.IsChanging())
                {
                    document.BeginChanges(StringTable.GetString33());
                    ownsChanges = true;
                }

                // Parsing happens after the change is opened, so an invalid argument still goes
                // through the catch that cancels a change this call owns.
                var (profileGuid, objectId, holeCenterStartObjectId, useHoleCenterStartObject, distanceFromOrigin,
                        directionMode) =
                    ParseArguments(arguments);

                // The catalog lookup throws InvalidOperationException when no element has the
                // GUID, which the caller sees only as the generic error message.
                var objectHandle  = new D.ObjectHandle(GetBeamCatalogElement(profileGuid), null, null, StringTable.GetString34());
                var modelBeam     = GetBeamModel(document, objectId);
                // Uses the hole-center object only when the optional id was present and parsed;
                // otherwise the direction comes from the document's global LCS.
                var baseDirection = GetBaseDirectionFromObject(document, modelBeam, holeCenterStartObjectId, useHoleCenterStartObject);

                var pathOperation = new l.PathOperation(document, objectHandle, modelBeam, baseDirection);
                // The distance is 0 when the argument was omitted, and negative values are passed
                // through unchanged.
                pathOperation.SetDistance(new TFlex.Model.Parameter(distanceFromOrigin));
                pathOperation.SetDirectionMode(directionMode);
                // Following the base direction is switched off only for PlaceOnBeam.
                // PlaceOnBeamEnd, PlaceTo2D and PlaceTo2DEnd switch it on, so the default mode
                // (PlaceTo2D) follows it.
                pathOperation.SetFollowBaseDirection(directionMode != G.DirectionMode.PlaceOnBeam);

                var operationResult = operationExecutor.Execute(pathOperation);

                // A missing result or handle cancels an owned change and returns an error; the
                // finally still runs and ends that change afterwards.
                if (operationResult == null || operationResult.GetHandle() == null)
                {
                    if (ownsChanges)
                        document?.CancelChanges();
                    return CreateErrorResult(StringTable.GetString35());
                }

                // Kept in the outer local so the finally disposes it, even if a later step in the
                // try throws.
                resultHandle = operationResult.GetHandle();
                resultHandle.a();

                // This runs whether or not this call opened the change; only EndChanges and
                // CancelChanges depend on ownsChanges.
                document?.ApplyChanges(true);

                var resultId = resultHandle.h().ObjectId.ToString();
                logger.Info(StringTable.GetString36());

                // Success uses the same flag key as CreateErrorResult, set to true, plus the
                // result id as a string.
                return new Dictionary<string, object>
                {
                    [StringTable.GetString37()] = true,
                    [StringTable.GetString38()] = resultId
                };
            }
            catch (ArgumentException argEx)
            {
                if (ownsChanges)
                    document?.CancelChanges();
                logger.Warn(argEx, StringTable.GetString39());
                // ArgumentException messages, including those from the parse methods and any
                // ArgumentNullException, are returned verbatim to the caller.
                return CreateErrorResult(argEx.Message);
            }
            catch (Exception ex)
            {
                if (ownsChanges)
                    document?.CancelChanges();
                logger.Warn(ex, StringTable.GetString40());
                // All other exceptions, such as the InvalidOperationException from a failed
                // lookup, reach the caller only as a fixed message; the detail goes only to the
                // log.
                return CreateErrorResult(StringTable.GetString41());
            }
            finally
            {
                // Runs on every exit path; the handle is null whenever the call failed before a
                // result handle was obtained.
                resultHandle?.Dispose();

                // Runs after any CancelChanges in the catch blocks, so an owned change is always
                // ended as the last step.
                if (ownsChanges)
                    document?.EndChanges();
            }
        }

        /// <summary>
        /// Parses in a fixed order, and the first failure wins: a call missing both the profile
        /// GUID and the object id reports only the GUID error.
        /// </summary>
        private (Guid, ObjectId, ObjectId, bool, double, G.DirectionMode) ParseArguments(
            Dictionary<string, object> arguments)
        {
            var        profileGuid           = ParseProfileGuid(arguments);
            var  objectId              = ParseObjectId(arguments);
            var (holeCenterStartObjectId, useHoleCenterStartObject) = ParseHoleCenterStartObjectId(arguments);
            var  distanceFromOrigin     = ParseDistanceFromOrigin(arguments);
            var   directionMode        = ParseDirectionMode(arguments);
            return (profileGuid, objectId, holeCenterStartObjectId, useHoleCenterStartObject, distanceFromOrigin,
                directionMode);
        }

        /// <summary>
        /// Required. A missing key, a non-string value (even a boxed Guid) or a blank string all
        /// give the same error. A string in any format Guid.TryParse accepts, with or without
        /// hyphens or braces, is valid.
        /// </summary>
        private Guid ParseProfileGuid(Dictionary<string, object> arguments)
        {
            logger.Debug(StringTable.GetString42());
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
        /// Required, and validated like the GUID. A numeric id that is not sent as a string is
        /// treated as missing, and a string that ObjectId.TryParse rejects gets its own message.
        /// </summary>
        private ObjectId ParseObjectId(Dictionary<string, object> arguments)
        {
            logger.Debug(StringTable.GetString45());
            if (!arguments.TryGetValue(StringTable.GetString21(), out var value) ||
                !(value is string str) ||
                string.IsNullOrWhiteSpace(str))
            {
                throw new ArgumentException(StringTable.GetString46());
            }

            if (!ObjectId.TryParse(str, out var objectId))
            {
                throw new ArgumentException(StringTable.GetString47());
            }

            return objectId;
        }

        /// <summary>
        /// Optional. Absent, non-string or blank values return (default, false), so the default
        /// ObjectId is never used. A present but unparsable string is an error rather than being
        /// ignored.
        /// </summary>
        private (ObjectId objectId, bool isValueSet) ParseHoleCenterStartObjectId(Dictionary<string, object> arguments)
        {
            logger.Debug(StringTable.GetString48());
            if (!arguments.TryGetValue(StringTable.GetString23(), out var value) ||
                !(value is string str) ||
                string.IsNullOrWhiteSpace(str))
            {
                return (default(ObjectId), false);
            }

            if (!ObjectId.TryParse(str, out var objectId))
            {
                throw new ArgumentException(StringTable.GetString49());
            }

            return (objectId, true);
        }

        /// <summary>
        /// Optional; defaults to 0.0 when the key is absent. A double or int is taken as is, and
        /// anything else goes through ToString and double.TryParse with the current culture. For
        /// example, the string "12.5" gives 12.5, and a boxed long 7 falls to the string path and
        /// gives 7. There is no range check.
        /// </summary>
        private double ParseDistanceFromOrigin(Dictionary<string, object> arguments)
        {
            logger.Debug(StringTable.GetString50());
            var distanceFromOrigin = 0.0;
            if (arguments.TryGetValue(StringTable.GetString25(), out var value))
            {
                if (value is double dbl)
                {
                    distanceFromOrigin = dbl;
                }
                else if (value is int i)
                {
                    distanceFromOrigin = i;
                }
                else
                {
                    var strVal = value?.ToString() ?? StringTable.GetString34();
                    if (double.TryParse(strVal, out var parsed))
                    {
                        distanceFromOrigin = parsed;
                    }
                    else
                    {
                        throw new ArgumentException(StringTable.GetString51());
                    }
                }
            }

            return distanceFromOrigin;
        }

        /// <summary>
        /// A missing, non-string or blank value falls back to PlaceTo2D; any other string must
        /// match one of the four mode names.
        /// </summary>
        private G.DirectionMode ParseDirectionMode(Dictionary<string, object> arguments)
        {
            logger.Debug(StringTable.GetString52());
            if (arguments.TryGetValue(StringTable.GetString28(), out var value) &&
                value is string str &&
                !string.IsNullOrWhiteSpace(str))
            {
                var result = ParseDirectionModeString(str);
                return result;
            }
            return G.DirectionMode.PlaceTo2D;
        }

        /// <summary>
        /// Comparison ignores case, so any casing of one of the four StringTable values is
        /// accepted. Anything else throws an ArgumentException, whose message reaches the caller.
        /// </summary>
        private G.DirectionMode ParseDirectionModeString(string str)
        {
            logger.Debug(StringTable.GetString53());
            if (string.Equals(str, StringTable.GetString54(), StringComparison.OrdinalIgnoreCase))
                return G.DirectionMode.PlaceOnBeam;
            if (string.Equals(str, StringTable.GetString55(), StringComparison.OrdinalIgnoreCase))
                return G.DirectionMode.PlaceOnBeamEnd;
            if (string.Equals(str, StringTable.GetString56(), StringComparison.OrdinalIgnoreCase))
                return G.DirectionMode.PlaceTo2D;
            if (string.Equals(str, StringTable.GetString57(), StringComparison.OrdinalIgnoreCase))
                return G.DirectionMode.PlaceTo2DEnd;
            throw new ArgumentException(StringTable.GetString58());
        }

        /// <summary>
        /// Takes the first element the finder returns for the GUID; a null result becomes an
        /// InvalidOperationException whose message includes the GUID.
        /// </summary>
        private Status.SteelSection GetBeamCatalogElement(Guid profileGuid)
        {
            logger.Debug(StringTable.GetString59());
            var catalogElement = objectFinder.FindFirst(p => p.Guid == profileGuid);
            if (catalogElement == null)
            {
                throw new InvalidOperationException(string.Format(StringTable.GetString60(), profileGuid));
            }

            return catalogElement;
        }

        /// <summary>
        /// Reads TFlex.Application.ActiveDocument on each call rather than caching it, so each
        /// invocation acts on whichever document is active at that moment.
        /// </summary>
        private Document GetActiveDocument()
        {
            logger.Debug(StringTable.GetString61());
            var document = TFlex.Application.ActiveDocument;
            if (document == null)
            {
                throw new InvalidOperationException(StringTable.GetString62());
            }

            return document;
        }

        /// <summary>
        /// The object must exist and be a Path3D. Each case throws its own
        /// InvalidOperationException, but both reach the caller as the same generic message.
        /// </summary>
        private Model3D.Path3D GetBeamModel(Document document, ObjectId objectId)
        {
            logger.Debug(StringTable.GetString63());
            var modelObject = document.GetObjectById(objectId);
            if (modelObject == null)
            {
                throw new InvalidOperationException(string.Format(StringTable.GetString64(), objectId));
            }

            var beamModel = modelObject as Model3D.Path3D;
            if (beamModel == null)
            {
                throw new InvalidOperationException(StringTable.GetString65());
            }

            return beamModel;
        }

        /// <summary>
        /// Without a hole-center id, the base direction is resolved from the document's global LCS.
        /// With one, the object must exist, and a null direction resolved from it is an error.
        /// </summary>
        private BaseDirection GetBaseDirectionFromObject(Document document, Model3D.Path3D beamModel,
                                                         ObjectId holeCenterStartObjectId, bool useHoleCenterStartObject)
        {
            logger.Debug(StringTable.GetString66());
            if (!useHoleCenterStartObject)
                return global::a.DirectionResolver.GetBaseDirection(global::a.DocumentHelper.GetGlobalLcs(document), document, beamModel);

            var holeUcsModelObject = document.GetObjectById(holeCenterStartObjectId);
            if (holeUcsModelObject == null)
            {
                throw new InvalidOperationException(string.Format(StringTable.GetString67(), holeCenterStartObjectId));
            }

            var baseDirection = global::a.DirectionResolver.GetBaseDirection(holeUcsModelObject, document, beamModel);
            if (baseDirection == null)
            {
                throw new InvalidOperationException(StringTable.GetString68());
            }

            return baseDirection;
        }

        /// <summary>
        /// Uses the same flag key as the success result, set to false, with the message under a
        /// separate key.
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
