/*
 * Gathers selected model objects for a bolted joint, such as points, LCS, edges, vertices, faces
 * and fragment operations, into a BuildResult, then rebuilds that result inside a new change block
 * of the document. The Create overloads hand their picks to the Store and Collect methods. These
 * mostly drop objects that no longer resolve to an Object3D or are already held, and pass owning
 * operations on to AddRecord. AddRecord picks a section index, may shift the hole and row arrays
 * of the bolt array, and calls AddOperationLink, which links fragment operations found locally or
 * inside an external fragment document and can call back into StorePart, StoreLeftFace and
 * AddRecord. The fields currentSection, previousSection and sectionsChanged carry state between
 * these nested calls and across Create calls on one instance, so the order of picks changes the
 * result. Picking an LCS, node or linked operation a second time routes it to the Remove methods
 * instead.
 */
using Messages;
using a;
using c;
using E;
using f;
using F;
using g;
using G;
using Attachments;
using j;
using NLog;
using Sessions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using App.Fragments.Bolted;
using Logging;
using BuildOptions = J.PickResult;
using LinkHandle = J.FragmentPickResult;
using OperationKind = G.ResolveStatus;
using ExternalResolver = g.FragmentResolver;
using ExternalKind = g.ResolveResult;

namespace App.Fragments
{
    /// <summary>
    /// Класс ответственный за "жизненный цикл" ответных деталей болтоного соединения
    /// </summary>
    internal class FragmentAssembler : IModelBuilder
    {
        /// <summary>
        /// Максимальное количество типов ответных деталей
        /// </summary>
        private static readonly int MaxSections = 3;

        private readonly NLog.ILogger m_logger;

        /// <summary>
        /// Section index chosen by the most recent new record in AddRecord; it is 0 until then.
        /// AddOperationLink reads it to choose between two paths. The first-section path (0) needs
        /// HasPriority to pass and may set the threaded part. The later-section path hides the
        /// matching record. The value persists between Create calls on the same instance.
        /// </summary>
        private int currentSection;

        /// <summary>
        /// Receives the old currentSection in AddRecord right before currentSection is overwritten,
        /// so after two new records with indexes 1 then 2 it holds 1. It is passed on to
        /// ReorderSections and UpdateSection.
        /// </summary>
        private int previousSection;

        /// <summary>
        /// Reset to false for each new record in AddRecord. It is set true when the bolt array has
        /// no sections yet or a non-zero section index is chosen. While true, AddRecord rebuilds
        /// the bolt array parameters and fragment, and ReorderSections and UpdateSection act; while
        /// false both of them do nothing.
        /// </summary>
        private bool sectionsChanged;

        /// <summary>
        /// Конструктор
        /// </summary>
        public FragmentAssembler(NLog.ILogger logger)
        {
            // The logger is stored as given; every Create overload logs before doing anything
            // else, so it must not be null.
            m_logger = logger;
        }

        /// <summary>
        /// Инициализация для приложения
        /// </summary>
        public BuildResult Create(Document doc, BuildSpec dto, BuildOptions fixingScheme, ModelObject sourceObj)
        {
            // Every exception is logged and rethrown unchanged, including the ArgumentException
            // for a missing fragment and a failed cast of the inner pick result. Only a failed
            // rebuild yields null instead of an exception.
            try
            {
                m_logger.Info(MessageCatalog.A());
                // The result is bound to the document it will be rebuilt in.
                BuildResult result = new BuildResult(doc);
                Fragment3D fragment;
                // A GroupOperation pick is unwrapped one level: its GetInner() result is cast to
                // FragmentOperationPickResult, so any other inner type throws InvalidCastException
                // into the catch below.
                if ((object)fixingScheme is GroupOperation)
                {
                    fragment = (((FragmentOperationPickResult)(object)((GroupOperation)(object)fixingScheme).GetInner()).GetFragment() as Fragment3D);
                }
                else
                {
                    // A direct FragmentOperationPickResult supplies its fragment. Any other pick
                    // type, or a fragment that is not a Fragment3D, leaves fragment null, and the
                    // next check throws.
                    fragment = (((object)fixingScheme is FragmentOperationPickResult) ? (((FragmentOperationPickResult)(object)fixingScheme).GetFragment() as Fragment3D) : null);
                }
                if ((object)fragment == null)
                {
                    throw new ArgumentException(MessageCatalog.a());
                }
                // The main node serves both as the source object and as the node passed to
                // CollectPoint. FindMainNode throws when no reference node carries the expected
                // name.
                ReferenceNode3D mainNode = FindMainNode(fragment);
                // A sectionRefId of 0 lets CollectPoint fall through to StorePointInfo, which
                // records the nearest planar face under the point, unless the face-offset or
                // surface-point route already stored it.
                CollectPoint(doc, fragment, 0uL, result, mainNode);
                // The optional source object is offered as the right face with kind Initial, which
                // StoreRightFace turns into RightFace for AddRecord. The pick's ac() handle
                // travels along as the operation handle.
                if ((object)sourceObj != null)
                {
                    StoreRightFace(doc, result, sourceObj, 0uL, 0uL, ChangeKind.Initial, fixingScheme.ac());
                }
                // Success depends only on Rebuild returning at least one FragmentResult; otherwise
                // the filled result is not returned.
                if (Recalculate(doc, result))
                {
                    m_logger.Info(MessageCatalog.B());
                    return result;
                }
                m_logger.Warn(MessageCatalog.b());
                return null;
            }
            catch (Exception exception)
            {
                LoggerExtensions.LogError(m_logger, MessageCatalog.C(), exception);
                throw;
            }
        }

        /// <summary>
        /// Инициализация для конструктора
        /// </summary>
        public BuildResult Create(Document doc, BuildSpec dto, ModelObject partObject, ModelObject element, ModelObject rightObject, ModelObject leftObject)
        {
            // Same error contract as the application overload: exceptions are logged and rethrown,
            // and a failed rebuild returns null.
            try
            {
                m_logger.Info(MessageCatalog.c());
                BuildResult result = new BuildResult(doc);
                // StorePart runs first, so any face or record it adds through CollectPoint is
                // already held when the faces are stored. A later StoreLeftFace on a different
                // face then deselects and replaces what was recorded before.
                StorePart(doc, partObject, result, 0uL, ChangeKind.Initial);
                // StoreElement accepts a TopolReference, stored as an edge, or an LCS; any other
                // element is ignored.
                StoreElement(doc, element, result);
                // With zero left and right ids, StoreRightFace records the face owner through
                // AddRecord, with only the face id as reference.
                StoreRightFace(doc, result, rightObject, 0uL, 0uL, ChangeKind.Initial, null);
                // With rightObjectId 0, StoreLeftFace takes its owner branch and records the
                // face's owning object instead of a given one.
                StoreLeftFace(doc, result, leftObject, 0uL, 0uL, null, ChangeKind.Initial);
                if (Recalculate(doc, result))
                {
                    m_logger.Info(MessageCatalog.D());
                    return result;
                }
                m_logger.Warn(MessageCatalog.d());
                return null;
            }
            catch (Exception exception)
            {
                LoggerExtensions.LogError(m_logger, MessageCatalog.E(), exception);
                throw;
            }
        }

        /// <summary>
        /// Инициализация для конструтора
        /// </summary>
        public BuildResult Create(Document doc, BuildSpec dto, ModelObject partObject, ModelObject alignedVertex, ModelObject vertex, ModelObject rightObject, ModelObject leftObject)
        {
            try
            {
                m_logger.Info(MessageCatalog.c());
                BuildResult result = new BuildResult(doc);
                StorePart(doc, partObject, result, 0uL, ChangeKind.Initial);
                // StoreAlignedVertex ends in the result's b() overload and StoreVertex in its C()
                // overload, so the two picks stay apart. Each skips objects that no longer resolve
                // to an Object3D.
                StoreAlignedVertex(doc, alignedVertex, result);
                StoreVertex(doc, vertex, result);
                StoreRightFace(doc, result, rightObject, 0uL, 0uL, ChangeKind.Initial, null);
                StoreLeftFace(doc, result, leftObject, 0uL, 0uL, null, ChangeKind.Initial);
                if (Recalculate(doc, result))
                {
                    m_logger.Info(MessageCatalog.D());
                    return result;
                }
                m_logger.Warn(MessageCatalog.d());
                return null;
            }
            catch (Exception exception)
            {
                LoggerExtensions.LogError(m_logger, MessageCatalog.E(), exception);
                throw;
            }
        }

        /// <summary>
        /// Вычисление Геометрии и Графики
        /// </summary>
        private bool Recalculate(Document doc, BuildResult boltDocument)
        {
            // An open change block is cancelled first, so pending edits are discarded rather than
            // folded into the rebuild.
            if (doc.IsChanging())
            {
                doc.CancelChanges();
            }
            doc.BeginChanges(MessageCatalog.e());
            // Rebuild works on the whole collected state. A null or empty collection counts as
            // failure: with no fragments built the method returns false and Create returns null.
            ReadOnlyCollection<FragmentResult> readOnlyCollection = boltDocument.Rebuild(doc);

            if (readOnlyCollection == null || readOnlyCollection.Count == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Удаление из списков
        /// </summary>
        private void RemoveRecord(Document doc, ObjectId objId, ulong leftObjId, ulong rightObjId, BuildResult boltDocument)
        {
            // The lookup id is wrapped in a filter object so its methods can serve as predicates
            // over the record, OperationLink and ReferenceLink lists.
            LookupFilter filter = new LookupFilter();
            filter.LookupId = objId;
            ModelObject objectById = doc.GetObjectById(filter.LookupId);
            // Nothing is removed for an id that no longer resolves to an Object3D in the document,
            // so records of such objects stay in place.
            if ((object)objectById == null || !((object)objectById is Object3D))
            {
                return;
            }
            FragmentRecord record = boltDocument.d().Find(new Predicate<FragmentRecord>(filter.MatchesLookupRecord));
            // With both optional ids zero, any record whose A() matches qualifies. Otherwise it
            // must match a non-zero one: a() against leftObjId, or B() against rightObjId.
            // Example: leftObjId 0 and rightObjId 7 removes a record whose B() is 7 and keeps one
            // whose B() is 8.
            if ((object)record == null || ((leftObjId != 0L || rightObjId != 0L) && (leftObjId == 0L || record.a() != leftObjId) && (rightObjId == 0L || record.B() != rightObjId)))
            {
                return;
            }
            // The threaded-part flag of the bolt array is cleared on every removal that gets this
            // far, whatever the record's b() value.
            boltDocument.GetBoltArray().ClearThreadedPart();
            // A non-zero b() resets the holes. For b() 1, every record whose b() is 2 is given
            // a(1), the counterpart of the a(2) call that AddRecord makes on b() 1 records when a
            // new section-1 record arrives.
            if (record.b() != 0)
            {
                boltDocument.GetBoltArray().ResetHoles();
                if (record.b() == 1)
                {
                    foreach (FragmentRecord item in boltDocument.d().FindAll((PredicateCache.twoKindPredicate ?? (PredicateCache.twoKindPredicate = new Predicate<FragmentRecord>(PredicateCache.Instance.IsKindTwo)))))
                    {
                        item.a(1);
                    }
                }
            }
            else if (boltDocument.d().FindAll((PredicateCache.zeroKindPredicate ?? (PredicateCache.zeroKindPredicate = new Predicate<FragmentRecord>(PredicateCache.Instance.IsKindZero)))).Count == 1)
            {
                // For b() 0, the holes reset only when this record is the last one with b() 0. It
                // is still in the list, so a count of 1 means it is alone.
                boltDocument.GetBoltArray().ResetHoles();
            }
            // Removal from d() happens before the c() and D() checks below, which still read the
            // local record.
            RecordStore.RemoveRecords(boltDocument.d(), (ulong)filter.LookupId);
            // At most one of c() or D() is touched: the one whose a() equals the removed record's
            // B().
            if (record.B() == boltDocument.c().a())
            {
                boltDocument.c().C();
            }
            else if (record.B() == boltDocument.D().a())
            {
                boltDocument.D().C();
            }
            // Only the first OperationLink and the first ReferenceLink keyed to the same id are
            // removed, since Find returns a single match.
            OperationLink link = boltDocument.E().Find(new Predicate<OperationLink>(filter.MatchesLookupLink));
            if ((object)link != null)
            {
                boltDocument.E().Remove(link);
            }
            ReferenceLink reference = boltDocument.e().Find(new Predicate<ReferenceLink>(filter.MatchesLookupReference));
            if ((object)reference != null)
            {
                boltDocument.e().Remove(reference);
            }
        }

        /// <summary>
        /// Возвращает true если хоть один родитетль объекта является верхним по отношению к обрабатываемому
        /// </summary>
        private bool HasTopLevelParent(ParentObjects parents)
        {
            // Returns on the first Operation parent with TopLevel set; an empty parent list gives
            // false.
            foreach (ParentObject item in parents)
            {
                if (item.Object is Operation && (item.Object as Operation).TopLevel)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Реорганизация массива толщин с учетом движения КК.
        /// </summary>
        private static void ReorderSections(BuildResult boltDocument, int currentSectionIndex, int previousSectionIndex, bool tightnessVariability)
        {
            // A null result does nothing. Nothing changes either unless tightnessVariability is
            // true.
            if ((object)boltDocument == null)
            {
                return;
            }
            // At section 0, hole 0 only loses its bore type; nothing is copied.
            if (tightnessVariability && currentSectionIndex == 0)
            {
                boltDocument.GetBoltArray().GetFragment().GetHoles()[currentSectionIndex].SetBoreType(States.ReferenceMode.None);
            }
            else if (tightnessVariability && currentSectionIndex != 0)
            {
                // Needs a non-zero section count and at least currentSectionIndex + 2 holes. For
                // example, index 1 needs three holes, and hole 2 takes hole 1's bore type,
                // machining, enabled flag and diameter.
                if (tightnessVariability && boltDocument.GetBoltArray().GetSectionCount() > 0 && boltDocument.GetBoltArray().GetFragment().GetHoles().Count() > currentSectionIndex + 1)
                {
                    boltDocument.GetBoltArray().GetFragment().GetHoles()[currentSectionIndex + 1].SetBoreType(boltDocument.GetBoltArray().GetFragment().GetHoles()[currentSectionIndex].GetBoreType());
                    boltDocument.GetBoltArray().GetFragment().GetHoles()[currentSectionIndex + 1].SetMachining(boltDocument.GetBoltArray().GetFragment().GetHoles()[currentSectionIndex].GetMachining());
                    boltDocument.GetBoltArray().GetFragment().GetHoles()[currentSectionIndex + 1].SetEnabled(boltDocument.GetBoltArray().GetFragment().GetHoles()[currentSectionIndex].IsEnabled());
                    boltDocument.GetBoltArray().GetFragment().GetHoles()[currentSectionIndex + 1].SetDiameter(boltDocument.GetBoltArray().GetFragment().GetHoles()[currentSectionIndex].GetDiameter());
                    // The source hole's bore type is cleared only after the copy; in the reverse
                    // order hole i+1 would receive None.
                    boltDocument.GetBoltArray().GetFragment().GetHoles()[currentSectionIndex].SetBoreType(States.ReferenceMode.None);
                }
                // Rows run one slot ahead of holes. For index 1, at least four rows are needed,
                // and row 3 takes row 2's visibility and suppression.
                if (tightnessVariability && boltDocument.GetBoltArray().GetSectionCount() > 0 && boltDocument.GetBoltArray().GetHoleRows().Count > currentSectionIndex + 2)
                {
                    boltDocument.GetBoltArray().GetHoleRows()[currentSectionIndex + 2].SetVisibility(boltDocument.GetBoltArray().GetHoleRows()[currentSectionIndex + 1].GetVisibility());
                    boltDocument.GetBoltArray().GetHoleRows()[currentSectionIndex + 2].SetSuppression(boltDocument.GetBoltArray().GetHoleRows()[currentSectionIndex + 1].GetSuppression());
                }
            }
        }

        /// <summary>
        /// Изменение списка толщин листового проката и скрытние фаски на РИ, в случае если деталь полностью входит в болтима и перекрывает РИ-линию.
        /// </summary>
        private static void UpdateSection(BuildResult boltDocument, BuildOptions otherPart, int currentSectionIndex, int previousSectionIndex, bool tightnessVariability)
        {
            // Acts only for a non-zero section index with the flag set, and each block below also
            // needs otherPart. AddRecord passes null, so only the calls from AddOperationLink
            // change anything here.
            if ((object)boltDocument != null && tightnessVariability && currentSectionIndex != 0)
            {
                if ((object)otherPart != null && boltDocument.GetBoltArray().GetSectionCount() > 0 && boltDocument.GetBoltArray().GetFragment().GetHoles().Count() > currentSectionIndex)
                {
                    // Hole i takes the diameter read from otherPart through ac().j().f().e(), then
                    // gets no bore type, no machining and the disabled state. ReorderSections runs
                    // just before this, so hole i's earlier settings already live in hole i+1.
                    boltDocument.GetBoltArray().GetFragment().GetHoles()[currentSectionIndex].SetDiameter(otherPart.ac().j().f().e().Value);
                    boltDocument.GetBoltArray().GetFragment().GetHoles()[currentSectionIndex].SetBoreType(States.ReferenceMode.None);
                    boltDocument.GetBoltArray().GetFragment().GetHoles()[currentSectionIndex].SetMachining(States.OffsetMode.None);
                    boltDocument.GetBoltArray().GetFragment().GetHoles()[currentSectionIndex].SetEnabled(false);
                }
                // Row i+1 is hidden and suppressed; its earlier flags were copied to row i+2 by
                // the preceding ReorderSections call.
                if ((object)otherPart != null && boltDocument.GetBoltArray().GetSectionCount() > 0 && boltDocument.GetBoltArray().GetHoleRows().Count > currentSectionIndex + 1)
                {
                    boltDocument.GetBoltArray().GetHoleRows()[currentSectionIndex + 1].SetVisibility(VisibilityFlag.Hidden);
                    boltDocument.GetBoltArray().GetHoleRows()[currentSectionIndex + 1].SetSuppression(SuppressionFlag.Suppressed);
                }
            }
        }

        /// <summary>
        /// Проверка соосности для вставныйх деталей
        /// </summary>
        private static bool IsCoaxial(Node3D firstNode, ReferenceNode3D refNode)
        {
            // The same node instance counts as coaxial without touching geometry. Otherwise the
            // points must be closer than 1E-05: 0.000004 apart gives true and 0.00002 gives false.
            // A null on either side gives false.
            bool result = false;
            if ((object)firstNode != null && (object)refNode != null && ((object)firstNode == (object)refNode || ((BasePoint3D)firstNode.Geometry.Point).Distance((BasePoint3D)((Node3D)refNode).Geometry.Point) < 1E-05))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Поиск главного узла болтового соединения
        /// </summary>
        private static ReferenceNode3D FindMainNode(Fragment3D fragment)
        {
            // Two candidate names from the message catalog form the exact-match set; the second
            // one also drives the substring fallback below.
            ReferenceNameFilter filter = new ReferenceNameFilter();
            filter.Names = new string[2]
            {
                MessageCatalog.F(),
                MessageCatalog.f()
            };
            // Candidates are the reference nodes whose OriginalName equals either name, taken in
            // reference order. The first one whose point lies within 1E-05 of the point that
            // PointLocator.A derives from the fragment's TargetLCS is returned.
            foreach (ReferenceNode3D item in fragment.Reference.OfType<ReferenceNode3D>().Where(filter.MatchesName).ToArray())
            {
                if (((BasePoint3D)item.Geometry.Point).Distance(PointLocator.A(fragment.TargetLCS)) < 1E-05)
                {
                    return item;
                }
            }
            // Fallback: the first reference node whose OriginalName contains the second name,
            // wherever it sits. First throws InvalidOperationException when none exists, which
            // Create logs and rethrows.
            return fragment.Reference.OfType<ReferenceNode3D>().First(filter.ContainsLastName);
        }

        /// <summary>
        /// Cоздание частного болтового соединения
        /// </summary>
        private bool AddOperationLink(Document doc, BuildResult boltDocument, ModelObject sourceObj, ulong nodeId, ChangeKind key)
        {
            // The filter holds the resolved source and target operations; its methods later serve
            // as predicates that compare link ids with them.
            OperationPairFilter pair = new OperationPairFilter();
            m_logger.Debug(MessageCatalog.H());
            bool flag = false;
            // Operation and External kinds return false at once. AddRecord is called below with
            // these kinds, directly and through StoreLeftFace, so its nested call back into this
            // method ends here.
            if (key == ChangeKind.Operation || key == ChangeKind.External)
            {
                m_logger.Debug(MessageCatalog.h());
                return flag;
            }
            pair.SourceOperation = null;
            pair.TargetOperation = null;
            ChangeMode mode = ChangeMode.None;
            // OperationResolver.A fills SourceOperation through the ref argument. Found maps to
            // ChangeMode.Fragment and Group to ChangeMode.Group. Any other status tries the
            // external resolver instead.
            OperationKind operationKind = OperationResolver.A(sourceObj as Operation, ref pair.SourceOperation, true);
            if (operationKind == OperationKind.Found || operationKind == OperationKind.Group)
            {
                if (operationKind == OperationKind.Found)
                {
                    mode = ChangeMode.Fragment;
                }
                else if (operationKind == OperationKind.Group)
                {
                    mode = ChangeMode.Group;
                }
                // Only a resolved Fragment3D continues; otherwise nothing is linked and false is
                // returned.
                if ((object)pair.SourceOperation != null && (object)(pair.SourceOperation as Fragment3D) != null)
                {
                    Fragment3D fragment = pair.SourceOperation as Fragment3D;
                    // If a link keyed to this operation's id already exists, the pick removes it
                    // through RemoveOperationLink instead of adding a second one.
                    if (!boltDocument.E().Exists(new Predicate<OperationLink>(pair.MatchesSourceLink)))
                    {
                        ParentRecordFilter parentFilter = new ParentRecordFilter();
                        BuildOptions options = null;
                        if ((object)options == null)
                        {
                            // The options object is built from the resolved operation. In Fragment
                            // mode its ac().j() gets c(0) and D(0) before any check reads it.
                            options = OperationResolver.CreatePickResult(pair.SourceOperation, null);
                        }
                        if (mode == ChangeMode.Fragment)
                        {
                            options.ac().j().c(0);
                            options.ac().j().D(0);
                        }
                        // A value of 0 means AddRecord has not yet chosen a non-zero section.
                        if (currentSection == 0)
                        {
                            // On this path a failed priority check is fatal: the exception below
                            // reaches Create's catch. The later-section path only logs a warning
                            // for the same failure.
                            if (HasPriority(boltDocument, options, key))
                            {
                                // The reference name comes from the catalog, or from
                                // GroupOperation.ahE in Fragment mode.
                                string text = MessageCatalog.I();
                                if (mode == ChangeMode.Fragment)
                                {
                                    text = GroupOperation.ahE;
                                }

                                ReferenceNode3D referenceNode3D = (ReferenceFinder.C(fragment, text) as ReferenceNode3D);
                                // A given nodeId takes precedence over the named reference node.
                                // num takes the node's own id only when nodeId is 0.
                                Node3D node3D = (nodeId != 0) ? (doc.GetObjectById((ObjectId)nodeId) as Node3D) : referenceNode3D;
                                ModelFace modelFace = null;
                                ulong num = nodeId;
                                ulong num2 = 0uL;
                                if (num == 0 && (object)node3D != null)
                                {
                                    num = (ulong)node3D.ObjectId;
                                }
                                ulong num3 = 0uL;
                                LCS lcs = null;
                                if ((object)lcs == null)
                                {
                                    // The fragment's LCS is found by a name from ReferenceNameSet.
                                    // Its id becomes num3 and its Z direction the normal for the
                                    // face search.
                                    lcs = LcsFinder.A(fragment, ReferenceNameSet.aHY);
                                    if ((object)lcs != null)
                                    {
                                        num3 = (ulong)lcs.ObjectId;
                                    }
                                }
                                if (modelFace == null)
                                {
                                    // A face is searched only while c() is null or its a() is 0,
                                    // so no new face reference is made once c().a() is set.
                                    if (boltDocument.c() == null || boltDocument.c().a() == 0)
                                    {
                                        BaseDirection normal = null;
                                        if ((object)lcs != null)
                                        {
                                            normal = lcs.Geometry.DirectionZ;
                                        }
                                        // ReferenceFinder.A looks for a face of the source
                                        // operation at the node's point; with no LCS the normal
                                        // stays null.
                                        modelFace = ReferenceFinder.A(pair.SourceOperation, PointLocator.A(node3D), normal);
                                    }
                                }
                                TopolReference topolReference = null;
                                if (modelFace != null && (boltDocument.c() == null || boltDocument.c().a() == 0))
                                {
                                    topolReference = modelFace.CreateReference(doc);
                                    num2 = (ulong)topolReference.ObjectId;
                                }
                                // The link records the options, the source id, the face reference
                                // id (0 when none), the node id, the source id again, the LCS id,
                                // the current section and the mode. It is added before the Store
                                // calls, so their nested calls find it in E().
                                boltDocument.A(new OperationLink(options, (ulong)sourceObj.ObjectId, num2, num, (ulong)sourceObj.ObjectId, num3, currentSection, mode));
                                flag = true;
                                // The node is stored as a part only for kinds outside LeftFace,
                                // RightFace, Part and Point. CollectPoint then gets the source id
                                // as sectionRefId, which skips the nearest-face search in
                                // StorePointInfo.
                                if ((object)node3D != null && key != ChangeKind.LeftFace && key != ChangeKind.RightFace && key != ChangeKind.Part && key != ChangeKind.Point)
                                {
                                    StorePart(doc, node3D, boltDocument, (ulong)sourceObj.ObjectId, ChangeKind.Operation);
                                }
                                if ((object)lcs != null)
                                {
                                    // The LCS goes through StoreElement, which stores it unless
                                    // its id already equals C().B().
                                    StoreElement(doc, lcs, boltDocument);
                                }
                                if ((object)topolReference != null)
                                {
                                    // A newly created face reference becomes the left face, tied
                                    // to the node id and the source object id, with the Operation
                                    // kind.
                                    StoreLeftFace(doc, boltDocument, topolReference, num, (ulong)sourceObj.ObjectId, options.ac(), ChangeKind.Operation);
                                }
                                // The source operation gets its own record with the node and face
                                // ids. AddRecord may change currentSection, so the next check
                                // reads the updated value.
                                AddRecord(doc, boltDocument, sourceObj, num, num2, ChangeKind.Operation, options.ac());
                                // The threaded part is set at most once. It requires section 0,
                                // Active options and the flag still unset. The chosen node must
                                // also be coaxial with the named reference node, or both must be
                                // reference nodes whose owners resolve as Found.
                                if (currentSection == 0 && IsActive(options) && !boltDocument.GetBoltArray().HasThreadedPart() && ((IsCoaxial(node3D, referenceNode3D) || IsSameExtrudedPoint(node3D, referenceNode3D))))
                                {
                                    boltDocument.GetBoltArray().SetThreadedPart(true);
                                }
                            }
                            else
                            {
                                throw new Exception(ErrorMessages.pS());
                            }
                        }
                        else
                        {
                            // For a later section the link is keyed through an existing record.
                            // For RightFace, the record whose B() equals D().a() supplies the
                            // child id through A(). For Part, the source object id is the child
                            // id. Other kinds leave both ids 0 and record null, and a link with
                            // zero ids is still added.
                            parentFilter.ParentRecordId = 0uL;
                            parentFilter.ChildRecordId = 0uL;
                            FragmentRecord record = null;
                            switch (key)
                            {
                                case ChangeKind.RightFace:
                                    parentFilter.ParentRecordId = boltDocument.D().a();
                                    record = boltDocument.d().Find(new Predicate<FragmentRecord>(parentFilter.MatchesParentRecord));
                                    if ((object)record != null)
                                    {
                                        parentFilter.ChildRecordId = record.A();
                                    }
                                    break;
                                case ChangeKind.Part:
                                    parentFilter.ChildRecordId = (ulong)sourceObj.ObjectId;
                                    record = boltDocument.d().Find(new Predicate<FragmentRecord>(parentFilter.MatchesChildRecord));
                                    break;
                            }
                            boltDocument.A(new OperationLink(options, parentFilter.ChildRecordId, parentFilter.ParentRecordId, 0uL, parentFilter.ChildRecordId, 0uL, currentSection, mode));
                            if ((object)record != null)
                            {
                                record.a(States.Visibility.Hidden);
                                // A found record is set to Hidden and given a(true) when the
                                // options are not Active. With Active options, the hole and row
                                // arrays are reshuffled for the current section.
                                bool flag2 = !IsActive(options);
                                record.a(flag2);
                                if (!flag2)
                                {
                                    if (!HasPriority(boltDocument, options, key))
                                    {
                                        m_logger.Warn(ErrorMessages.pS());
                                    }
                                    // Reorder runs before Update, so hole i and row i+1 are copied
                                    // forward before Update overwrites them with values from the
                                    // options.
                                    ReorderSections(boltDocument, currentSection, previousSection, sectionsChanged);
                                    UpdateSection(boltDocument, options, currentSection, previousSection, sectionsChanged);
                                }
                            }
                        }
                    }
                    else
                    {
                        RemoveOperationLink(doc, boltDocument, sourceObj, pair.SourceOperation);
                    }
                }
            }
            else if (ExternalResolver.A(sourceObj as Operation, ref pair.TargetOperation, true) == ExternalKind.Ralrerio && (object)pair.TargetOperation != null && (object)(pair.TargetOperation as Fragment3D) != null)
            {
                // External path: taken when OperationResolver gave neither Found nor Group and the
                // external resolver returned ExternalKind.Ralrerio with a Fragment3D target.
                Fragment3D fragment2 = pair.TargetOperation as Fragment3D;
                // An existing ReferenceLink for the target routes the pick to RemoveReferenceLink
                // instead.
                if (!boltDocument.e().Exists(new Predicate<ReferenceLink>(pair.MatchesTargetLink)))
                {
                    // The fragment's own file is opened as a separate document to read its
                    // operations. A null document leaves everything unchanged, and false is
                    // returned.
                    Document fragmentDocument = TFlex.Application.OpenFragmentDocument(fragment2.FullFilePath, true, true);
                    if ((object)fragmentDocument != null)
                    {
                        // One handle for the external fragment is shared by every ReferenceLink
                        // made in the loop.
                        LinkHandle linkHandle = ExternalResolver.CreatePickResult(fragment2, null);
                        foreach (Operation operation in Document3D.GetOperations(fragmentDocument))
                        {
                            // Hidden or suppressed operations of the fragment document are
                            // skipped.
                            if (!operation.VisibleInScene || operation.Suppression.Suppress)
                            {
                                continue;
                            }
                            OperationFilter operationFilter = new OperationFilter();
                            operationFilter.Operation = null;
                            // Each remaining operation that resolves as Found to a Fragment3D not
                            // yet present in E() gets its own options and links, so one external
                            // fragment can yield several links in one pick.
                            if (OperationResolver.A(operation, ref operationFilter.Operation, true) == OperationKind.Found && (object)operationFilter.Operation != null && (object)(operationFilter.Operation as Fragment3D) != null && !boltDocument.E().Exists(new Predicate<OperationLink>(operationFilter.MatchesOperation)))
                            {
                                BuildOptions options2 = OperationResolver.CreatePickResult(operationFilter.Operation, null);
                                if (currentSection == 0)
                                {
                                    if (HasPriority(boltDocument, options2, key))
                                    {
                                        ReferenceNode3D referenceNode3D2 = null;
                                        ReferenceNode3D referenceNode3D3 = null;
                                        // With nodeId 0, the named reference node is looked up in
                                        // the inner operation, then a node with the same
                                        // DisplayName in the outer target fragment. With a
                                        // non-zero nodeId both stay null.
                                        if (nodeId == 0L)
                                        {
                                            referenceNode3D2 = (ReferenceFinder.C(operationFilter.Operation as Fragment3D, MessageCatalog.I()) as ReferenceNode3D);
                                            if ((object)referenceNode3D2 != null)
                                            {
                                                referenceNode3D3 = (ReferenceFinder.C(pair.TargetOperation as Fragment3D, referenceNode3D2.DisplayName) as ReferenceNode3D);
                                            }
                                        }
                                        ModelFace modelFace2 = null;
                                        // The face is located on the inner operation, then matched
                                        // to the target's solid faces by Identify. Each match
                                        // overwrites the previous one, so the last one found is
                                        // kept.
                                        if ((object)boltDocument.c() == null || boltDocument.c().a() == 0)
                                        {
                                            ModelFace modelFace3 = ReferenceFinder.A(operationFilter.Operation, PointLocator.A(referenceNode3D2), null);
                                            if (modelFace3 != null)
                                            {
                                                ModelBodies solid = pair.TargetOperation.Geometry.Solid;
                                                foreach (ModelBody item in solid)
                                                {
                                                    foreach (ModelFace face in item.Faces)
                                                    {
                                                        if (face.Identify == modelFace3.Identify)
                                                        {
                                                            modelFace2 = face;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // lcs2 is the inner operation's LCS found by the
                                        // ReferenceNameSet name; lcs3 is the target's LCS with the
                                        // same DisplayName.
                                        LCS lcs2 = LcsFinder.A(operationFilter.Operation as Fragment3D, ReferenceNameSet.aHY);
                                        LCS lcs3 = LcsFinder.A(pair.TargetOperation as Fragment3D, lcs2.DisplayName);
                                        TopolReference topolReference2 = null;
                                        ulong num4 = 0uL;
                                        ulong num5 = 0uL;
                                        ulong num6 = 0uL;
                                        // num4 takes the outer reference node id, or else the
                                        // target LCS id when nodeId is 0, and the chosen object is
                                        // stored as a part with kind External. With a non-zero
                                        // nodeId neither branch runs, so num4 stays 0.
                                        if ((object)referenceNode3D3 != null)
                                        {
                                            StorePart(doc, referenceNode3D3, boltDocument, (ulong)sourceObj.ObjectId, ChangeKind.External);
                                            num4 = (ulong)referenceNode3D3.ObjectId;
                                        }
                                        else if ((object)lcs3 != null && nodeId == 0)
                                        {
                                            StorePart(doc, lcs3, boltDocument, (ulong)sourceObj.ObjectId, ChangeKind.External);
                                            num4 = (ulong)lcs3.ObjectId;
                                        }
                                        // The target LCS is also stored as an element, and its id
                                        // becomes num6.
                                        if ((object)lcs3 != null)
                                        {
                                            StoreElement(doc, lcs3, boltDocument);
                                            num6 = (ulong)lcs3.ObjectId;
                                        }
                                        if (modelFace2 != null)
                                        {
                                            topolReference2 = modelFace2.CreateReference(doc);
                                        }
                                        // A new face reference is stored as the left face and its
                                        // id used. Otherwise an existing non-zero c().a() is
                                        // reused as num5.
                                        if ((object)topolReference2 != null)
                                        {
                                            StoreLeftFace(doc, boltDocument, topolReference2, num4, (ulong)sourceObj.ObjectId, options2.ac(), ChangeKind.External);
                                            num5 = (ulong)topolReference2.ObjectId;
                                        }
                                        else if ((object)boltDocument.c() != null && boltDocument.c().a() != 0)
                                        {
                                            num5 = boltDocument.c().a();
                                        }
                                        // An OperationLink and a ReferenceLink are added with the
                                        // same ids and the same options2 object.
                                        // RemoveReferenceLink later pairs them by reference
                                        // equality of OperationLink.A() with ReferenceLink.a().
                                        boltDocument.A(new OperationLink(options2, (ulong)operationFilter.Operation.ObjectId, num5, num4, (ulong)sourceObj.ObjectId, num6, currentSection, mode));
                                        boltDocument.A(new ReferenceLink(linkHandle, options2, (ulong)operationFilter.Operation.ObjectId, num5, num4, (ulong)sourceObj.ObjectId, num6, currentSection));
                                        flag = true;
                                        // The four-id entry is added to the result only when
                                        // AddRecord reports success.
                                        if (AddRecord(doc, boltDocument, sourceObj, num4, num5, ChangeKind.External, options2.ac()))
                                        {
                                            boltDocument.A((ulong)sourceObj.ObjectId, num4, num5, currentSection);
                                        }
                                        // Unlike the local path, the threaded part here needs only
                                        // section 0, Active options, the flag unset and nodeId 0;
                                        // no coaxiality test is made.
                                        if (currentSection == 0 && IsActive(options2) && !boltDocument.GetBoltArray().HasThreadedPart() && nodeId == 0)
                                        {
                                            boltDocument.GetBoltArray().SetThreadedPart(true);
                                        }
                                    }
                                }
                                else
                                {
                                    // Later-section path of the external branch. It keys the links
                                    // the same way as the local later-section path, and also adds
                                    // a matching ReferenceLink, with zero ids when no record is
                                    // found.
                                    RecordKeyFilter keyFilter = new RecordKeyFilter();
                                    keyFilter.ParentRecordKey = 0uL;
                                    keyFilter.ChildRecordKey = 0uL;
                                    FragmentRecord record2 = null;
                                    switch (key)
                                    {
                                        case ChangeKind.RightFace:
                                            keyFilter.ParentRecordKey = boltDocument.D().a();
                                            record2 = boltDocument.d().Find(new Predicate<FragmentRecord>(keyFilter.MatchesParentRecordKey));
                                            if ((object)record2 != null)
                                            {
                                                keyFilter.ChildRecordKey = record2.A();
                                            }
                                            break;
                                        case ChangeKind.Part:
                                            keyFilter.ChildRecordKey = (ulong)sourceObj.ObjectId;
                                            record2 = boltDocument.d().Find(new Predicate<FragmentRecord>(keyFilter.MatchesChildRecordKey));
                                            break;
                                    }
                                    boltDocument.A(new OperationLink(options2, keyFilter.ChildRecordKey, keyFilter.ParentRecordKey, 0uL, keyFilter.ChildRecordKey, 0uL, currentSection, mode));
                                    boltDocument.A(new ReferenceLink(linkHandle, options2, keyFilter.ChildRecordKey, keyFilter.ParentRecordKey, 0uL, keyFilter.ChildRecordKey, 0uL, currentSection));
                                    // Record handling matches the local later-section path:
                                    // Hidden, a(!Active), and for Active options a warning on
                                    // failed priority plus the reorder and update of holes and
                                    // rows.
                                    if ((object)record2 != null)
                                    {
                                        record2.a(States.Visibility.Hidden);
                                        bool flag3 = !IsActive(options2);
                                        record2.a(flag3);
                                        if (!flag3)
                                        {
                                            if (!HasPriority(boltDocument, options2, key))
                                            {
                                                m_logger.Warn(ErrorMessages.pS());
                                            }
                                            ReorderSections(boltDocument, currentSection, previousSection, sectionsChanged);
                                            UpdateSection(boltDocument, options2, currentSection, previousSection, sectionsChanged);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    RemoveReferenceLink(doc, boltDocument, sourceObj, pair.TargetOperation);
                }
            }
            // The result is true only when a first-section link was created in either branch;
            // removals and later-section links return false. AddRecord uses the value only for the
            // Point kind.
            m_logger.Debug(MessageCatalog.i());
            return flag;
        }

        /// <summary>
        /// Проверка приоритета вр-вра для расчета ответных деталей
        /// </summary>
        private bool HasPriority(BuildResult boltDocument, BuildOptions otherPart, ChangeKind key)
        {
            // The candidate is wrapped so that ConnectionFilter.MatchesConnection can be used with
            // All over the existing links.
            ConnectionFilter connectionFilter = new ConnectionFilter();
            connectionFilter.Connection = otherPart;
            if ((object)connectionFilter.Connection != null)
            {
                // With no OperationLinks yet and exactly one entry in B(), Point and LeftFace
                // picks are granted without looking at the active state.
                if (boltDocument.E().Count == 0 && boltDocument.B().Count == 1)
                {
                    if (key == ChangeKind.Point || key == ChangeKind.LeftFace)
                    {
                        return true;
                    }
                }
                // With no OperationLinks and some B() entries, only an Active candidate that
                // ConnectionComparer finds equal to the bolt array's ChangeTracker mark passes.
                // The else branch is not reached here, so the Always state does not help.
                if (boltDocument.E().Count == 0 && boltDocument.B().Count > 0)
                {
                    ReferenceHandle refEntity = ChangeTracker.GetMark(boltDocument.GetBoltArray());
                    if (connectionFilter.Connection.ac().j().f().g() == States.ActiveState.Active && ConnectionComparer.A(refEntity, connectionFilter.Connection.ac()))
                    {
                        return true;
                    }
                }
                else if (connectionFilter.Connection.ac().j().f().g() == States.ActiveState.Active && boltDocument.E().Count == 0 || (boltDocument.E().Count > 0 && connectionFilter.Connection.ac().j().f().g() == States.ActiveState.Active && boltDocument.E().All(connectionFilter.MatchesConnection)) || connectionFilter.Connection.ac().j().f().g() == States.ActiveState.Always)
                {
                    // Reached when links exist or B() is empty. An Active candidate passes when
                    // there are no links, or when every existing link compares equal to it; the
                    // Always state passes regardless. Example: with two links, one of them
                    // different, Active gives false and Always gives true.
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// проверка приоритета вр-ва для расчета ответных частей при  кручении контрольной детали
        /// </summary>
        private bool IsActive(BuildOptions otherPart)
        {
            // Only the Active state counts; Always or any other state, and a null argument, give
            // false.
            if ((object)otherPart != null && otherPart.ac().j().f().g() == States.ActiveState.Active)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Проверка выбранных точек на тождество для корректной работы ПНР и ПТР
        /// </summary>
        private static bool IsSameExtrudedPoint(Node3D node, ReferenceNode3D refNode)
        {
            // True only when node is itself a ReferenceNode3D and the owners of both nodes resolve
            // to an operation as Found.
            if ((node as ReferenceNode3D) != null && HasExtrudeOperation(node as ReferenceNode3D) && HasExtrudeOperation(refNode))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Проверка наличия операии вытягивания из вставок и ПНР
        /// </summary>
        private static bool HasExtrudeOperation(ReferenceNode3D refNode)
        {
            Operation operation = null;
            // The resolved operation is discarded; only the Found status matters.
            if (OperationResolver.A(refNode.Owner, ref operation, true) == OperationKind.Found)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Расчет ответных деталей в связи с удалением оперции болтового соединения
        /// </summary>
        private void RemoveOperationLink(Document doc, BuildResult boltDocument, ModelObject sourceObj, Operation operation)
        {
            OwnerOperationFilter ownerFilter = new OwnerOperationFilter();
            ownerFilter.OwnerOperation = operation;
            // The source object must still resolve to an Object3D; otherwise nothing is removed.
            ModelObject objectById = doc.GetObjectById(sourceObj.ObjectId);
            if ((object)objectById == null || !((object)objectById is Object3D))
            {
                return;
            }
            // The first OperationLink whose C() equals the operation id drives every removal step;
            // without one nothing happens.
            OperationLink link = boltDocument.E().Find(new Predicate<OperationLink>(ownerFilter.MatchesOwnerOperation));
            // The steps run in order: RemoveLcs for a non-zero b(), k() on the result for a
            // non-zero c(), and RemoveRecord for a non-zero C(). RemoveRecord matches
            // OperationLinks by C() on that same id, so the link itself leaves E() there, provided
            // that call gets past its own early returns.
            if ((object)link != null && link.b() != 0)
            {
                RemoveLcs(doc, doc.GetObjectById((ObjectId)link.b()), boltDocument);
            }
            if ((object)link != null && link.c() != 0)
            {
                boltDocument.k();
            }
            if ((object)link != null && link.C() != 0)
            {
                RemoveRecord(doc, (ObjectId)link.C(), 0uL, 0uL, boltDocument);
            }
            // c() and D() are each checked against both link.B() and link.b(), so a holder changed
            // by the steps above is left alone unless both ids still match.
            if ((object)link != null && link.B() == boltDocument.c().a() && link.b() == boltDocument.c().B())
            {
                boltDocument.c().C();
            }
            if ((object)link != null && link.B() == boltDocument.D().a() && link.b() == boltDocument.D().B())
            {
                boltDocument.D().C();
            }
        }

        /// <summary>
        /// Расчет ответных деталей в связи с удалением оперции болтового соединения красный цвет в графе материал.
        /// </summary>
        private void RemoveReferenceLink(Document doc, BuildResult boltDocument, ModelObject sourceObj, Operation operation)
        {
            LinkFilter linkFilter = new LinkFilter();
            linkFilter.Operation = operation;
            ModelObject objectById = doc.GetObjectById(sourceObj.ObjectId);
            if ((object)objectById == null || !((object)objectById is Object3D))
            {
                return;
            }
            // The ReferenceLink is kept on the filter so that MatchesLinkTarget can compare
            // against it later.
            linkFilter.Link = boltDocument.e().Find(new Predicate<ReferenceLink>(linkFilter.MatchesLinkOperation));
            if ((object)linkFilter.Link == null)
            {
                return;
            }
            // Same order as RemoveOperationLink, on this link's own fields: C() goes to RemoveLcs,
            // D() to k() and c() to RemoveRecord. The holder checks follow, using b() and C().
            if (linkFilter.Link.C() != 0)
            {
                RemoveLcs(doc, doc.GetObjectById((ObjectId)linkFilter.Link.C()), boltDocument);
            }
            if (linkFilter.Link.D() != 0)
            {
                boltDocument.k();
            }
            if (linkFilter.Link.c() != 0)
            {
                RemoveRecord(doc, (ObjectId)linkFilter.Link.c(), 0uL, 0uL, boltDocument);
            }
            if (linkFilter.Link.b() == boltDocument.c().a() && linkFilter.Link.C() == boltDocument.c().B())
            {
                boltDocument.c().C();
            }
            if (linkFilter.Link.b() == boltDocument.D().a() && linkFilter.Link.C() == boltDocument.D().B())
            {
                boltDocument.D().C();
            }
            // The paired OperationLink is found by reference equality of its A() with this link's
            // a() and removed. The ReferenceLink itself leaves e() only through the RemoveRecord
            // call above, which matches ReferenceLinks by c() on the same id.
            if ((object)linkFilter.Link.a() != null)
            {
                OperationLink link = boltDocument.E().Find(new Predicate<OperationLink>(linkFilter.MatchesLinkTarget));
                if ((object)link != null)
                {
                    boltDocument.E().Remove(link);
                }
            }
        }

        /// <summary>
        /// Расчет ответной детали на основе болтового соединения.
        /// </summary>
        private bool AddRecord(Document doc, BuildResult boltDocument, ModelObject sourceSection, ulong smoothnessObjectId, ulong refSmoothnessObjectId, ChangeKind fixingType, ReferenceHandle documentParts)
        {
            // The filter carries the operation id so MatchesTargetId and MatchesObjectId can
            // search d().
            ObjectIdFilter idFilter = new ObjectIdFilter();
            m_logger.Debug(MessageCatalog.J());
            if ((object)sourceSection == null)
            {
                m_logger.Debug(MessageCatalog.j());
                return false;
            }
            // The target id stays 0 unless the section object is an Operation, so any other object
            // is searched with id 0.
            idFilter.TargetId = (ObjectId)0u;
            ulong sourceId = smoothnessObjectId;
            if ((object)sourceSection is Operation)
            {
                idFilter.TargetId = (sourceSection as Operation).ObjectId;
            }
            // Whether a record with this A() is already held selects one of the three branches
            // below.
            bool exists = boltDocument.d().Exists(new Predicate<FragmentRecord>(idFilter.MatchesTargetId));
            // Cap on sections: once MaxSections (3) is reached, a new operation without any
            // smoothness id is refused. Example: section count 3, both ids 0 and no record gives
            // false; the same pick with a point id still proceeds.
            if (boltDocument.GetBoltArray().GetSectionCount() >= MaxSections && sourceId == 0 && refSmoothnessObjectId == 0 && !exists)
            {
                m_logger.Debug(MessageCatalog.K());
                return false;
            }

            bool result = false;
            if (!exists)
            {
                // A new record needs the target to resolve to an Object3D; otherwise result stays
                // false and nothing changes.
                ModelObject objectById = doc.GetObjectById(idFilter.TargetId);
                if ((object)objectById != null && (object)objectById is Object3D)
                {
                    // Index 0 remains for picks that carry an id but do not hit D().a().
                    int sectionIndex = 0;
                    sectionsChanged = false;
                    if (boltDocument.GetBoltArray().GetSectionCount() == 0)
                    {
                        sectionsChanged = true;
                    }
                    // With no ids the record starts section 1. First, each existing record with
                    // b() 1 and a non-zero B() gets a(2).
                    if (refSmoothnessObjectId == 0 && smoothnessObjectId == 0)
                    {
                        List<FragmentRecord> list = boltDocument.d().FindAll((PredicateCache.oneKindPredicate ?? (PredicateCache.oneKindPredicate = new Predicate<FragmentRecord>(PredicateCache.Instance.IsKindOne))));
                        if (list != null && list.Count > 0)
                        {
                            foreach (FragmentRecord item in list)
                            {
                                if (item.B() != 0)
                                {
                                    item.a(2);
                                }
                            }
                        }
                        sectionIndex = 1;
                        sectionsChanged = true;
                    }
                    // A reference id equal to D().a() picks section 2 if any record has b() 1, and
                    // 1 otherwise. This branch cannot overlap the one above, because D().a() must
                    // be non-zero here.
                    if (boltDocument.D() != null && boltDocument.D().a() != 0 && boltDocument.D().a() == refSmoothnessObjectId)
                    {
                        List<FragmentRecord> list2 = boltDocument.d().FindAll((PredicateCache.oneKindAltPredicate ?? (PredicateCache.oneKindAltPredicate = new Predicate<FragmentRecord>(PredicateCache.Instance.IsKindOneAlt))));
                        sectionIndex = ((list2 == null || list2.Count <= 0) ? 1 : 2);
                        sectionsChanged = true;
                    }
                    // The arrays are shifted for the section that was current before this record,
                    // then the bolt array is marked. Only afterwards do the section fields move
                    // on: previousSection takes the old value and currentSection the new index.
                    ReorderSections(boltDocument, currentSection, previousSection, sectionsChanged);
                    UpdateSection(boltDocument, null, currentSection, previousSection, sectionsChanged);
                    ChangeTracker.ApplyMark(boltDocument.GetBoltArray());
                    previousSection = currentSection;
                    currentSection = sectionIndex;
                    // Defaults are Visible and deselect. Operation and External records with a
                    // handle become Hidden, and deselect only when the handle is not Active.
                    States.Visibility lockValue = States.Visibility.Visible;
                    bool deselectAreas = true;
                    if (fixingType == ChangeKind.Operation || fixingType == ChangeKind.External)
                    {
                        if (documentParts != null)
                        {
                            lockValue = States.Visibility.Hidden;
                            deselectAreas = !(documentParts.j().f().g() == States.ActiveState.Active);
                        }
                    }
                    // The record stores the target id, the smoothness id, the reference id, the
                    // section index and the two flags.
                    boltDocument.A((ulong)idFilter.TargetId, sourceId, refSmoothnessObjectId, sectionIndex, lockValue, deselectAreas);
                    boltDocument.A(boltDocument.d().Last());
                    // Initial is passed on as Part, so AddOperationLink never receives Initial
                    // from here.
                    ChangeKind partKind = fixingType;
                    if (fixingType == ChangeKind.Initial)
                    {
                        partKind = ChangeKind.Part;
                    }
                    // The link step runs after the record exists, so the Part lookup on the
                    // later-section path can find it. For Point picks, a newly created link is
                    // tied to the last record through the result's A overload.
                    if (AddOperationLink(doc, boltDocument, sourceSection, smoothnessObjectId, partKind) && fixingType == ChangeKind.Point)
                    {
                        boltDocument.A(boltDocument.E().Last(), boltDocument.d().Last());
                    }
                    // When sections changed, parameters are rebuilt from B(), c(), D() and d() and
                    // merged into the fragment. The fragment's major axis angle is then copied
                    // from the assembly axis. This runs after the link step, so entries it stored
                    // are included.
                    if (sectionsChanged)
                    {
                        boltDocument.GetBoltArray().SetParameters(ChangeTracker.BuildParameters(doc, boltDocument.B(), boltDocument.c(), boltDocument.D(), boltDocument.d()));
                        boltDocument.GetBoltArray().SetFragment(ChangeTracker.MergeFragment(boltDocument.GetBoltArray().GetFragment(), boltDocument.GetBoltArray().GetParameters()));
                        boltDocument.GetBoltArray().GetFragment().SetMajorAxisAngle(boltDocument.GetBoltArray().GetAssemblyAxis().GetMajorAxisAngle());
                    }
                    result = true;
                }
            }
            else if (sourceId == 0 && refSmoothnessObjectId == 0)
            {
                // Re-picking a held operation without ids removes its record only under three
                // conditions: the cap is reached, its b() is 1, and its B() belongs to neither D()
                // nor c(). The result stays false.
                FragmentRecord record = boltDocument.d().Find(new Predicate<FragmentRecord>(idFilter.MatchesObjectId));
                if ((object)record != null && record.B() != boltDocument.D().a() && record.B() != boltDocument.c().a())
                {
                    int num3 = record.b();
                    if (boltDocument.GetBoltArray().GetSectionCount() >= MaxSections && num3 == 1)
                    {
                        RemoveRecord(doc, idFilter.TargetId, 0uL, 0uL, boltDocument);
                    }
                }
            }
            else
            {
                // An existing record with any id is accepted as it is: true without changes, so
                // callers such as StoreLeftFace go on with their follow-up steps.
                result = true;
            }
            m_logger.Debug(MessageCatalog.k());
            return result;
        }

        /// <summary>
        /// Расчет отдельных элементов болтового соединнения
        /// </summary>
        private void StoreElement(Document doc, ModelObject sourceObject, BuildResult documentParts)
        {
            m_logger.Debug(MessageCatalog.L());
            // Only TopolReference and LCS objects are stored; anything else is passed over with
            // just the debug messages.
            if ((object)(sourceObject as TopolReference) != null)
            {
                StoreEdge(doc, documentParts, (TopolReference)sourceObject);
            }
            else if ((object)(sourceObject as LCS) != null)
            {
                StoreLcs(doc, sourceObject, documentParts);
            }
            m_logger.Debug(MessageCatalog.l());
        }

        /// <summary>
        /// Сохранение LCS
        /// </summary>
        private void StoreLcs(Document doc, ModelObject sourceObject, BuildResult documentParts)
        {
            m_logger.Debug(MessageCatalog.M());
            ObjectId objectId = sourceObject.ObjectId;
            // Id 0, or an id already held in C().B(), is skipped, so storing the same LCS twice
            // has no effect.
            if (objectId == (ObjectId)0u || documentParts.C().B() == (uint)objectId)
            {
                m_logger.Debug(MessageCatalog.m());
                return;
            }
            ModelObject objectById = doc.GetObjectById(objectId);
            if ((object)objectById == null || !((object)objectById is Object3D))
            {
                m_logger.Debug(MessageCatalog.N());
                return;
            }
            documentParts.B((ulong)objectId);
            m_logger.Debug(MessageCatalog.n());
        }

        /// <summary>
        /// Сохранение верхней кромки / вершины
        /// </summary>
        private void StoreEdge(Document doc, BuildResult boltDocument, TopolReference axisEdge)
        {
            m_logger.Debug(MessageCatalog.O());
            // Only edge topology is accepted. A fresh reference to it is created in the document,
            // and that reference's id is what gets stored.
            ModelTopol topol = axisEdge.Topol;
            if (topol == null || !(topol is ModelEdge))
            {
                m_logger.Debug(MessageCatalog.o());
                return;
            }
            TopolReference topolReference = topol.CreateReference(doc);
            // ReferenceFinder.a on the picked edge, with a 1E-05 tolerance, must also hold;
            // otherwise nothing is stored.
            if (topolReference == null || topolReference.ObjectId == null || !ReferenceFinder.a(axisEdge, 1E-05))
            {
                m_logger.Debug(MessageCatalog.P());
                return;
            }
            ObjectId objectId = topolReference.ObjectId;
            // An id already equal to C().a() is skipped.
            if (objectId == (ObjectId)0u || boltDocument.C().a() == (uint)objectId)
            {
                m_logger.Debug(MessageCatalog.p());
                return;
            }
            ModelObject objectById = doc.GetObjectById(objectId);
            if ((object)objectById == null || !((object)objectById is Object3D))
            {
                m_logger.Debug(MessageCatalog.Q());
                return;
            }
            boltDocument.a((ulong)objectId);
            m_logger.Debug(MessageCatalog.q());
        }

        /// <summary>
        /// Сохранение вершины
        /// </summary>
        private void StoreVertex(Document doc, ModelObject point, BuildResult documentParts)
        {
            m_logger.Debug(MessageCatalog.R());
            // Node3D picks are stored by their own id. Everything else is treated as a topology
            // vertex and stored through the id of its point's Reference.
            if ((object)(point as Node3D) != null)
            {
                StorePoint(doc, point, documentParts);
            }
            else
            {
                StoreTopolVertex(doc, point, documentParts);
            }
            m_logger.Debug(MessageCatalog.r());
        }

        /// <summary>
        /// Сохранение вершины топологии
        /// </summary>
        private void StoreTopolVertex(Document doc, ModelObject point, BuildResult documentParts)
        {
            m_logger.Debug(MessageCatalog.S());
            // The pick must be both an Object3D and a TopolReference.
            TopolReference topolReference = point as TopolReference;
            if (!(point is Object3D) || topolReference == null)
            {
                m_logger.Debug(MessageCatalog.s());
                return;
            }
            ModelTopol topol = topolReference.Topol;
            if (topol == null || !(topol is ModelVertex))
            {
                m_logger.Debug(MessageCatalog.T());
                return;
            }
            TopolReference topolReference2 = topol.CreateReference(doc);
            if (topolReference2 == null || topolReference2.ObjectId == null)
            {
                m_logger.Debug(MessageCatalog.t());
                return;
            }
            // The stored id belongs to the vertex point's Reference object, not to the topology
            // reference; a missing point only logs.
            ModelPoint3D modelPoint3D = (topolReference2.Topol as ModelVertex)?.Geometry.Point;
            if (modelPoint3D != null)
            {
                documentParts.C((ulong)((ModelObject)modelPoint3D.Reference).ObjectId);
                m_logger.Debug(MessageCatalog.U());
            }
            else
            {
                m_logger.Debug(MessageCatalog.u());
            }
        }

        /// <summary>
        /// Сохранение отдельной точки в виде параметра для дальнейших перестроений
        /// </summary>
        private void StorePoint(Document doc, ModelObject point, BuildResult boltDocument)
        {
            m_logger.Debug(MessageCatalog.V());
            // A node whose id already equals f() is skipped.
            if (boltDocument.f() == (uint)point.ObjectId)
            {
                m_logger.Debug(MessageCatalog.v());
                return;
            }
            ModelObject objectById = doc.GetObjectById(point.ObjectId);
            if ((object)objectById == null || !((object)objectById is Object3D))
            {
                m_logger.Debug(MessageCatalog.W());
                return;
            }
            boltDocument.C((ulong)point.ObjectId);
            m_logger.Debug(MessageCatalog.w());
        }

        /// <summary>
        /// Определить и записать на будущее какие РИ существовали до выполнения болтового соединения
        /// </summary>
        private void StoreLeftFace(Document doc, BuildResult boltDocument, ModelObject section, ulong leftObjectId, ulong rightObjectId, ReferenceHandle rightOperation, ChangeKind typeObject)
        {
            m_logger.Debug(MessageCatalog.X());
            // faceId stays 0 unless the section is a face that passes ReferenceFinder.A with
            // 1E-05. The id then comes from a newly created reference, not from the picked one.
            ObjectId faceId = (ObjectId)0u;
            TopolReference topolReference = section as TopolReference;
            if ((object)topolReference == null)
            {
                m_logger.Debug(MessageCatalog.x());
                return;
            }

            ModelTopol topol = topolReference.Topol;
            if (topol != null && topol is ModelFace)
            {
                TopolReference topolReference2 = topol.CreateReference(doc);
                if (topolReference2 != null && topolReference2.ObjectId != null && ReferenceFinder.A(topolReference, 1E-05))
                {
                    faceId = topolReference2.ObjectId;
                }
            }

            // Stops when no face was accepted, when c() is null, or when the face equals c().a(),
            // so re-picking the current left face does nothing.
            if (faceId == (ObjectId)0u || boltDocument.c() == null || boltDocument.c().a() == (uint)faceId)
            {
                m_logger.Debug(MessageCatalog.Y());
                return;
            }

            ModelObject objectById = doc.GetObjectById(faceId);
            if ((object)objectById == null || !((object)objectById is Object3D))
            {
                m_logger.Debug(MessageCatalog.y());
                return;
            }

            // num is the left object id. When a previous face is replaced and no id was given, the
            // previous face's c().B() is carried over.
            ulong num = leftObjectId;

            if (boltDocument.c().a() != 0)
            {
                if (num == 0)
                {
                    num = boltDocument.c().B();
                }

                // The previous face is deselected, and its owner's record (c().b()) is removed
                // with c().a() as the right-id guard. C() then runs before the new face is set.
                ModelObject previousFace = doc.GetObjectById((ObjectId)boltDocument.c().a());
                doc.Selection.Deselect(previousFace);

                if (boltDocument.c().b() != 0)
                {
                    RemoveRecord(doc, (ObjectId)boltDocument.c().b(), 0uL, boltDocument.c().a(), boltDocument);
                }

                boltDocument.c().C();
            }

            // The new face is stored with the left id and a zero third id before the owner is
            // recorded.
            boltDocument.A((ulong)faceId, num, 0uL);

            // A given right object is recorded as the face owner, with Initial turned into
            // LeftFace for AddRecord. On failure c().b() stays unset and the method returns.
            if (rightObjectId != 0)
            {
                ChangeKind eb = typeObject;
                if (typeObject == ChangeKind.Initial)
                {
                    eb = ChangeKind.LeftFace;
                }

                if (!AddRecord(doc, boltDocument, ReferenceFinder.a(doc, rightObjectId), num, (ulong)faceId, eb, rightOperation))
                {
                    return;
                }

                // c().b() keeps the owner id, so a later replacement can remove its record.
                boltDocument.c().b(rightObjectId);
                boltDocument.A(rightObjectId, (ulong)faceId);
            }
            else if ((object)topolReference != null && topol != null && topol is ModelFace)
            {
                // Without a given right object, the face's owning object is recorded instead, read
                // from a second newly created reference.
                TopolReference topolReference3 = topol.CreateReference(doc);
                if ((object)topolReference3 == null)
                {
                    m_logger.Debug(MessageCatalog.z());
                }
                else
                {
                    ModelTopol topol2 = topolReference3.Topol;
                    if (topol2 != null && topol2.Owner != null)
                    {
                        ChangeKind eb2 = typeObject;
                        if (typeObject == ChangeKind.Initial)
                        {
                            eb2 = ChangeKind.LeftFace;
                        }

                        if (AddRecord(doc, boltDocument, topol2.Owner, num, (ulong)faceId, eb2, rightOperation))
                        {
                            boltDocument.c().b((ulong)topol2.Owner.ObjectId);
                            boltDocument.A((ulong)topol2.Owner.ObjectId, (ulong)faceId);
                            m_logger.Debug(MessageCatalog.aA());
                        }
                    }
                }
            }
            else
            {
                m_logger.Debug(MessageCatalog.Z());
            }
        }

        /// <summary>
        /// Mirrors StoreLeftFace for D(), with three differences. A Workplane is accepted by its
        /// own id and never gets an owner record. Left and right ids go to a() unchanged. The owner
        /// step runs even when the face id does not resolve to an Object3D.
        /// </summary>
        private void StoreRightFace(Document doc, BuildResult boltDocument, ModelObject section, ulong leftObjectId, ulong rightObjectId, ChangeKind typeObject, ReferenceHandle rightOperation)
        {
            m_logger.Debug(MessageCatalog.aa());
            ObjectId faceId = (ObjectId)0u;
            TopolReference topolReference = section as TopolReference;
            ModelTopol topol = null;
            if (section is Workplane)
            {
                faceId = section.ObjectId;
            }
            else if ((object)topolReference != null)
            {
                topol = topolReference.Topol;
                if (topol != null && topol is ModelFace)
                {
                    TopolReference topolReference2 = topol.CreateReference(doc);
                    if (topolReference2 != null && topolReference2.ObjectId != null && ReferenceFinder.A(topolReference, 1E-05))
                    {
                        faceId = topolReference2.ObjectId;
                    }
                }
            }

            // Stops when no face was accepted, when D() is null, or when the face equals D().a().
            if (faceId == (ObjectId)0u || boltDocument.D() == null || boltDocument.D().a() == (uint)faceId)
            {
                m_logger.Debug(MessageCatalog.aB());
                return;
            }

            ModelObject objectById = doc.GetObjectById(faceId);
            if ((object)objectById != null && (object)objectById is Object3D)
            {
                // Replacing a previous right face deselects it and removes its owner record,
                // guarded by D().a(), before D().C() runs.
                if (boltDocument.D().a() != 0)
                {
                    ModelObject previousFace = doc.GetObjectById((ObjectId)boltDocument.D().a());
                    doc.Selection.Deselect(previousFace);

                    if (boltDocument.D().b() != 0)
                    {
                        RemoveRecord(doc, (ObjectId)boltDocument.D().b(), 0uL, boltDocument.D().a(), boltDocument);
                    }

                    boltDocument.D().C();
                }

                boltDocument.a((ulong)faceId, leftObjectId, rightObjectId);
            }

            if ((object)topolReference == null || topol == null || !(topol is ModelFace))
            {
                m_logger.Debug(MessageCatalog.ab());
            }
            else
            {
                TopolReference topolReference3 = topol.CreateReference(doc);
                if ((object)topolReference3 == null)
                {
                    m_logger.Debug(MessageCatalog.aC());
                }
                else
                {
                    ModelTopol topol2 = topolReference3.Topol;
                    if (topol2 != null && topol2.Owner != null)
                    {
                        ChangeKind eb = typeObject;
                        if (typeObject == ChangeKind.Initial)
                        {
                            eb = ChangeKind.RightFace;
                        }
                        // The owner record takes leftObjectId as smoothness id and the face as
                        // reference. Initial becomes RightFace, which steers AddOperationLink's
                        // later-section lookup through D().a().
                        if (AddRecord(doc, boltDocument, topol2.Owner, leftObjectId, (ulong)faceId, eb, rightOperation))
                        {
                            boltDocument.D().b((ulong)topol2.Owner.ObjectId);
                            m_logger.Debug(MessageCatalog.ac());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Опрделяем необходимьную лист и записываем в буфер
        /// </summary>
        private void StorePart(Document doc, ModelObject partObject, BuildResult dto, ulong sectionRefId, ChangeKind kind)
        {
            m_logger.Debug(MessageCatalog.aD());
            // Fragment3D picks are rejected first with ArgumentException, as is any type not
            // handled below.
            if (partObject is Fragment3D)
            {
                throw new ArgumentException(MessageCatalog.ad());
            }
            TopolReference topolReference = partObject as TopolReference;
            if (topolReference != null)
            {
                // A topology reference contributes its vertex only; edges or faces yield nothing
                // there.
                StoreTopVertex(doc, dto, topolReference);
            }
            else
            {
                Node3D node3D = partObject as Node3D;
                if ((object)node3D != null)
                {
                    // sectionRefId is passed through; a non-zero value skips the nearest-face
                    // search in CollectPoint.
                    CollectPoint(doc, partObject, sectionRefId, dto, node3D);
                }
                else if ((object)(partObject as LCS) != null)
                {
                    CollectLcs(doc, partObject, dto);
                }
                else
                {
                    throw new ArgumentException(MessageCatalog.ad());
                }
            }
        }

        /// <summary>
        /// Собирает массив LCS участвующих в расчете ответных частей в буфер
        /// </summary>
        private void CollectLcs(Document doc, ModelObject lcs, BuildResult documentParts)
        {
            // The flags object holds the LCS so that its id can be matched against B().
            Flags flags = new Flags();
            flags.TargetObject = lcs;
            m_logger.Debug(MessageCatalog.aE());
            // A first pick adds the LCS id if it still resolves to an Object3D. Picking an LCS
            // already in B() removes it and its records through RemoveLcs.
            if (!documentParts.B().Exists(new Predicate<ObjectLink>(flags.MatchesTargetObject)))
            {
                ModelObject objectById = doc.GetObjectById(flags.TargetObject.ObjectId);
                if ((object)objectById != null && (object)objectById is Object3D)
                {
                    documentParts.A((ulong)flags.TargetObject.ObjectId);
                }
            }
            else
            {
                RemoveLcs(doc, flags.TargetObject, documentParts);
            }
            m_logger.Debug(MessageCatalog.ae());
        }

        /// <summary>
        /// Собирает массив точек участвующих в расчете ответных деталей в буфер
        /// </summary>
        private void CollectPoint(Document doc, ModelObject sourceObject, ulong sectionRefId, BuildResult boltDocument, Node3D node)
        {
            Fragments2 nodeFilter = new Fragments2();
            nodeFilter.NodeObject = sourceObject;
            m_logger.Debug(MessageCatalog.aF());
            // Same toggle as CollectLcs: a node already in B() is removed through RemoveLcs;
            // otherwise its id is added and its face is looked up.
            if (!boltDocument.B().Exists(new Predicate<ObjectLink>(nodeFilter.MatchesNodeObject)))
            {
                ModelObject objectById = doc.GetObjectById(node.ObjectId);
                if ((object)objectById != null && (object)objectById is Object3D)
                {
                    // The id is added only for a resolvable node, but the face lookups below run
                    // either way.
                    boltDocument.A((ulong)node.ObjectId);
                }

                // flag starts true for a non-zero sectionRefId, which keeps StorePointInfo from
                // running. Create passes 0, while AddOperationLink passes the source id through
                // StorePart.
                bool flag = sectionRefId != 0;

                // Face-offset and surface points try their own face first; a success sets flag and
                // also skips StorePointInfo.
                if ((object)node is OnFaceOffsetPoint)
                {
                    flag = StoreFaceOffsetPoint(doc, boltDocument, node, flag);
                }
                else if (node is OnSurfacePoint)
                {
                    flag = StoreSurfacePoint(boltDocument, node, flag, doc);
                }

                if (!flag)
                {
                    StorePointInfo(doc, boltDocument, node);
                }
            }
            else
            {
                RemoveLcs(doc, nodeFilter.NodeObject, boltDocument);
            }
            m_logger.Debug(MessageCatalog.af());
        }

        /// <summary>
        /// Сохранение информации о точках
        /// </summary>
        private void StorePointInfo(Document doc, BuildResult boltDocument, Node3D node)
        {
            m_logger.Debug(MessageCatalog.aG());
            bool flag = false;
            ModelPoint3D geometry = node.Geometry.Point;
            ModelObject modelObject = null;
            Object3D object3D = null;
            // num tracks the smallest plane distance found so far, starting at double.MaxValue.
            double num = double.MaxValue;
            List<BodyPart> list = new List<BodyPart>();

            // Candidate bodies come from the node's own relations first: the owner body of a
            // reference node, or else the top-operation bodies of its parent operations. flag
            // records this, so containment is not required below.
            if ((object)(node as ReferenceNode3D) != null && (object)(node as ReferenceNode3D).Owner != null && (object)(node as ReferenceNode3D).Owner.Body != null)
            {
                list.Add((node as ReferenceNode3D).Owner.Body);
                flag = true;
            }

            if (list.Count == 0)
            {
                foreach (ParentObject parent in node.Parents)
                {
                    Operation operation = parent.Object as Operation;
                    if ((object)operation != null && (object)operation.TopOperation != null && (object)operation.TopOperation.Body != null)
                    {
                        list.Add(operation.TopOperation.Body);
                        flag = true;
                    }
                }
            }

            // Only when no related body exists are all BodyPart entries of the document searched,
            // and then a solid must contain the point.
            if (list.Count == 0)
            {
                foreach (object body in doc.Bodies)
                {
                    if (body is BodyPart)
                    {
                        list.Add(body as BodyPart);
                    }
                }
            }

            foreach (BodyPart item in list)
            {
                // Inactive bodies and bodies without a top operation are skipped.
                if (item == null || !item.Active || item.TopOperation == null)
                {
                    continue;
                }
                foreach (ModelBody item2 in item.TopOperation.Geometry.Solid)
                {
                    try
                    {
                        // A null solid is skipped. A solid not containing the point is skipped
                        // only when the bodies came from the document at large.
                        if ((object)item2 == null || item2.ContainsPoint(geometry) != BaseBody.Enclosure.Inside && !flag)
                        {
                            continue;
                        }

                        foreach (ModelFace face in item2.Faces)
                        {
                            if (face == null)
                            {
                                continue;
                            }

                            // Only planar faces are measured.
                            PlaneSurface planeSurface = face.Surface as PlaneSurface;
                            if ((object)planeSurface != null)
                            {
                                // num2 is the distance from the point to its projection on the
                                // face's plane.
                                double num2 = planeSurface.Plane.PointProjection(geometry).Distance(geometry);
                                // A ray from the point along the reversed face normal, limited to
                                // non-negative parameters, must cross the surface for the face to
                                // count, so the point has to lie on the side the normal points to.
                                IntersectCurveSurfaceData intersectCurveSurfaceData = planeSurface.IntersectCurve(new LineCurve(new Axis(geometry, face.Geometry.PlaneDirection * -1.0)), new Interval(0.0, double.MaxValue), false, null);
                                // Only strictly smaller distances win, so among equal ones the
                                // first face found stays. Example: two faces 5 and 2 away, both
                                // crossed by the ray, give the face at 2.
                                if (num > num2 && intersectCurveSurfaceData != null && intersectCurveSurfaceData.Length > 0)
                                {
                                    num = num2;
                                    modelObject = face.CreateReference(doc);
                                    object3D = item.TopOperation;
                                }
                            }
                        }
                    }
                    catch (Exception inner)
                    {
                        // Geometry errors are wrapped in a new exception with a catalog message
                        // and the original as inner exception, which ends the whole search.
                        throw new Exception(MessageCatalog.ag(), inner);
                    }
                }
            }

            if (modelObject != null && object3D != null)
            {
                // The face becomes the left face only when none is held yet, tied to the node and
                // the top operation.
                if (boltDocument.c().a() == 0)
                {
                    StoreLeftFace(doc, boltDocument, modelObject, (ulong)node.ObjectId, (ulong)object3D.ObjectId, null, ChangeKind.Point);
                }

                // If the left-face step already recorded this operation, AddRecord finds it held
                // with non-zero ids and returns true without a second record. The four-id entry is
                // then still added.
                if (AddRecord(doc, boltDocument, object3D, (ulong)node.ObjectId, (ulong)modelObject.ObjectId, ChangeKind.Point, null))
                {
                    boltDocument.A((ulong)object3D.ObjectId, (ulong)node.ObjectId, (ulong)modelObject.ObjectId, 0);
                }
            }

            m_logger.Debug(MessageCatalog.aH());
        }

        /// <summary>
        /// Сохранение топологической информации
        /// </summary>
        private bool StoreSurfacePoint(BuildResult boltDocument, Node3D node, bool stored, Document doc)
        {
            m_logger.Debug(MessageCatalog.ah());
            BaseSurface modelSurface = (node as OnSurfacePoint)?.Surface;
            TopolReference topolReference = null;
            if (modelSurface != null)
            {
                // The surface's owner must be a TopolReference whose parents include a top-level
                // operation; otherwise stored is returned unchanged.
                topolReference = (modelSurface.Owner as TopolReference);
            }

            if (modelSurface != null && topolReference != null && HasTopLevelParent(topolReference.Parents))
            {
                if (boltDocument.c().a() == 0)
                {
                    StoreLeftFace(doc, boltDocument, topolReference, (ulong)node.ObjectId, 0uL, null, ChangeKind.Point);
                }

                ModelTopol topol = topolReference.Topol;
                // On success the owner id goes to c().b(), and the entry uses c().a(), which is
                // the left face just stored or one already held.
                if (topol != null && topol.Owner != null && AddRecord(doc, boltDocument, topol.Owner, (ulong)node.ObjectId, (ulong)topolReference.ObjectId, ChangeKind.Point, null))
                {
                    boltDocument.c().b((ulong)topol.Owner.ObjectId);
                    boltDocument.A((ulong)topol.Owner.ObjectId, (ulong)node.ObjectId, boltDocument.c().a(), 0);
                    stored = true;
                }
            }
            m_logger.Debug(MessageCatalog.aI());
            return stored;
        }

        /// <summary>
        /// Сохранение информации об операциях выполнения плоскости на расстоянии
        /// </summary>
        private bool StoreFaceOffsetPoint(Document doc, BuildResult boltDocument, Node3D node, bool stored)
        {
            m_logger.Debug(MessageCatalog.ai());
            ModelFace modelFace = (node as OnFaceOffsetPoint)?.Face;
            TopolReference topolReference = null;
            if (modelFace != null)
            {
                // Unlike StoreSurfacePoint, a new reference is created from the face, and the
                // top-level test uses the parents of that reference's Owner.
                topolReference = modelFace.CreateReference(doc);
            }

            if (modelFace != null && topolReference != null && HasTopLevelParent(topolReference.Owner.Parents))
            {
                if (boltDocument.c().a() == 0)
                {
                    StoreLeftFace(doc, boltDocument, topolReference, (ulong)node.ObjectId, 0uL, null, ChangeKind.Point);
                }

                ModelTopol topol = topolReference.Topol;
                if (topol != null && topol.Owner != null && AddRecord(doc, boltDocument, topol.Owner, (ulong)node.ObjectId, (ulong)topolReference.ObjectId, ChangeKind.Point, null))
                {
                    boltDocument.c().b((ulong)topol.Owner.ObjectId);
                    boltDocument.A((ulong)topol.Owner.ObjectId, (ulong)node.ObjectId, boltDocument.c().a(), 0);
                    stored = true;
                }
            }
            m_logger.Debug(MessageCatalog.aJ());
            return stored;
        }

        /// <summary>
        /// Запись верхней точки отрезка, на которой находится отверстие
        /// </summary>
        private static void StoreTopVertex(Document doc, BuildResult boltDocument, TopolReference reference)
        {
            // A new reference is created from the picked topology. Only a vertex is stored,
            // through the same single-id A overload that CollectLcs and CollectPoint use.
            TopolReference topolReference = reference.Topol.CreateReference(doc);
            if (topolReference != null && topolReference.Topol is ModelVertex && topolReference.ObjectId != null && topolReference != null)
            {
                boltDocument.A((ulong)topolReference.ObjectId);
            }
        }

        /// <summary>
        /// Сохранение отдельной LCS
        /// </summary>
        private void RemoveLcs(Document doc, ModelObject lcs, BuildResult boltDocument)
        {
            Links links = new Links();
            ModelObject objectById = doc.GetObjectById(lcs.ObjectId);
            if ((object)objectById == null || !((object)objectById is Object3D))
            {
                return;
            }

            links.RecordId = (ulong)lcs.ObjectId;
            // The id leaves the B() index first, whatever kind of object it is. CollectPoint and
            // the link removals also call this method for nodes and other ids.
            RecordIndex.RemoveNode(boltDocument.B(), links.RecordId);

            // A record whose a() equals this id is removed by its A(), with this id as the left
            // guard, so only a record tied to this object goes.
            FragmentRecord record = boltDocument.d().Find(new Predicate<FragmentRecord>(links.MatchesRecordId));
            if ((object)record != null && record.A() != 0)
            {
                RemoveRecord(doc, (ObjectId)record.A(), links.RecordId, 0uL, boltDocument);
            }

            // Holders run C() when their B() equals the id; c() and D() are checked independently.
            if (links.RecordId == boltDocument.c().B())
            {
                boltDocument.c().C();
            }

            if (links.RecordId == boltDocument.D().B())
            {
                boltDocument.D().C();
            }
        }

        /// <summary>
        /// Определение и разделение вершин РИ на левые и правые, соосные с КК.
        /// </summary>
        private void StoreAlignedVertex(Document doc, ModelObject sourceObject, BuildResult documentParts)
        {
            // Nodes go through StoreAlignedPoint and anything else through
            // StoreAlignedTopolVertex. Both end in the result's b() overload, while StoreVertex
            // uses C().
            m_logger.Debug(MessageCatalog.aj());
            if ((object)(sourceObject as Node3D) != null)
            {
                StoreAlignedPoint(doc, sourceObject, documentParts);
            }
            else
            {
                StoreAlignedTopolVertex(doc, sourceObject, documentParts);
            }
            m_logger.Debug(MessageCatalog.aK());
        }

        /// <summary>
        /// Разделение вершин РИ на левые и правые, соосные с КК.
        /// </summary>
        private void StoreAlignedTopolVertex(Document doc, ModelObject point, BuildResult documentParts)
        {
            m_logger.Debug(MessageCatalog.ak());
            // Same checks as StoreTopolVertex; only the final overload differs.
            TopolReference topolReference = point as TopolReference;
            if (!(point is Object3D) || topolReference == null)
            {
                m_logger.Debug(MessageCatalog.aL());
                return;
            }

            ModelTopol topol = topolReference.Topol;
            if (topol == null || !(topol is ModelVertex))
            {
                m_logger.Debug(MessageCatalog.al());
                return;
            }

            TopolReference topolReference2 = topol.CreateReference(doc);
            if (topolReference2 == null || topolReference2.ObjectId == null)
            {
                m_logger.Debug(MessageCatalog.aM());
                return;
            }

            ModelPoint3D modelPoint3D = (topolReference2.Topol as ModelVertex)?.Geometry.Point;
            if (modelPoint3D != null)
            {
                documentParts.b((ulong)((ModelObject)modelPoint3D.Reference).ObjectId);
                m_logger.Debug(MessageCatalog.am());
            }
            else
            {
                m_logger.Debug(MessageCatalog.aN());
            }
        }

        /// <summary>
        /// Разделение точек на нужные нам и сохранение отдельной точки в виде параметра для дальнейших перестроений
        /// </summary>
        private void StoreAlignedPoint(Document doc, ModelObject node, BuildResult documentParts)
        {
            m_logger.Debug(MessageCatalog.an());
            // A node whose id already equals F() is skipped.
            if (documentParts.F() == (uint)node.ObjectId)
            {
                m_logger.Debug(MessageCatalog.aO());
                return;
            }
            ModelObject objectById = doc.GetObjectById(node.ObjectId);
            if ((object)objectById == null || !((object)objectById is Object3D))
            {
                m_logger.Debug(MessageCatalog.ao());
                return;
            }
            documentParts.b((ulong)node.ObjectId);
            m_logger.Debug(MessageCatalog.aP());
        }

        /// <summary>
        /// Holds lazily built predicate delegates. The static fields start null, and the ??
        /// expressions in RemoveRecord and AddRecord fill them on first use through the single
        /// Instance.
        /// </summary>
        [Serializable]
        private sealed class PredicateCache
        {
            public static Predicate<FragmentRecord> twoKindPredicate;

            public static Predicate<FragmentRecord> zeroKindPredicate;

            public static Predicate<FragmentRecord> oneKindPredicate;

            public static Predicate<FragmentRecord> oneKindAltPredicate;

            public static readonly FragmentAssembler.PredicateCache Instance = new FragmentAssembler.PredicateCache();

            public PredicateCache()
            {
            }

            /// <summary>
            /// Each predicate compares b() with a fixed value: 2, 0, 1 and 1 in turn.
            /// </summary>
            internal bool IsKindTwo(FragmentRecord record)
            {
                return record.b() == 2;
            }

            internal bool IsKindZero(FragmentRecord record)
            {
                return record.b() == 0;
            }

            internal bool IsKindOne(FragmentRecord record)
            {
                return record.b() == 1;
            }

            internal bool IsKindOneAlt(FragmentRecord record)
            {
                return record.b() == 1;
            }
        }

        /// <summary>
        /// Holds the candidate names used by FindMainNode; Names must be set before either
        /// predicate runs.
        /// </summary>
        private sealed class ReferenceNameFilter
        {
            public string[] Names;

            public ReferenceNameFilter()
            {
            }

            /// <summary>
            /// Exact match against any entry.
            /// </summary>
            internal bool MatchesName(ReferenceNode3D node)
            {
                return Names.Contains(node.OriginalName);
            }

            /// <summary>
            /// Substring match against the last entry only, so a name that merely contains it still
            /// matches.
            /// </summary>
            internal bool ContainsLastName(ReferenceNode3D node)
            {
                return node.OriginalName.Contains(Names.Last());
            }
        }

        /// <summary>
        /// The operation fields are filled through the resolvers' ref arguments. Each predicate
        /// dereferences its field, so it is used only after a successful resolve.
        /// </summary>
        private sealed class OperationPairFilter
        {
            public Operation SourceOperation;

            public Operation TargetOperation;

            public OperationPairFilter()
            {
            }

            /// <summary>
            /// ObjectId is cast to uint and widened for the comparison with the link's C().
            /// </summary>
            internal bool MatchesSourceLink(OperationLink link)
            {
                return link.C() == (uint)SourceOperation.ObjectId;
            }

            internal bool MatchesTargetLink(ReferenceLink link)
            {
                return link.c() == (uint)TargetOperation.ObjectId;
            }
        }

        /// <summary>
        /// Both ids start at 0 and are set per change kind in AddOperationLink before Find runs.
        /// </summary>
        private sealed class ParentRecordFilter
        {
            public ulong ParentRecordId;

            public ulong ChildRecordId;

            public ParentRecordFilter()
            {
            }

            internal bool MatchesParentRecord(FragmentRecord record)
            {
                return record.B() == ParentRecordId;
            }

            internal bool MatchesChildRecord(FragmentRecord record)
            {
                return record.A() == ChildRecordId;
            }
        }

        /// <summary>
        /// Matches an OperationLink on a() against the candidate operation, so operations already
        /// linked are skipped in the external loop.
        /// </summary>
        private sealed class OperationFilter
        {
            public Operation Operation;

            public OperationFilter()
            {
            }

            internal bool MatchesOperation(OperationLink link)
            {
                return link.a() == (uint)Operation.ObjectId;
            }
        }

        /// <summary>
        /// Same shape as ParentRecordFilter, used on the external path.
        /// </summary>
        private sealed class RecordKeyFilter
        {
            public ulong ParentRecordKey;

            public ulong ChildRecordKey;

            public RecordKeyFilter()
            {
            }

            internal bool MatchesParentRecordKey(FragmentRecord record)
            {
                return record.B() == ParentRecordKey;
            }

            internal bool MatchesChildRecordKey(FragmentRecord record)
            {
                return record.A() == ChildRecordKey;
            }
        }

        /// <summary>
        /// Wraps the candidate options so that All can compare every link against them.
        /// </summary>
        private sealed class ConnectionFilter
        {
            public BuildOptions Connection;

            public ConnectionFilter()
            {
            }

            /// <summary>
            /// Equality is decided by ConnectionComparer.A on the two ac() handles.
            /// </summary>
            internal bool MatchesConnection(OperationLink link)
            {
                return ConnectionComparer.A(link.A().ac(), Connection.ac());
            }
        }

        /// <summary>
        /// Holds the operation being removed, which is matched against C() of the OperationLinks.
        /// </summary>
        private sealed class OwnerOperationFilter
        {
            public Operation OwnerOperation;

            public OwnerOperationFilter()
            {
            }

            internal bool MatchesOwnerOperation(OperationLink link)
            {
                return link.C() == (uint)OwnerOperation.ObjectId;
            }
        }

        /// <summary>
        /// Operation is set first, for MatchesLinkOperation. Link is assigned from that search
        /// before MatchesLinkTarget runs.
        /// </summary>
        private sealed class LinkFilter
        {
            public Operation Operation;

            public ReferenceLink Link;

            public LinkFilter()
            {
            }

            internal bool MatchesLinkOperation(ReferenceLink link)
            {
                return link.c() == (uint)Operation.ObjectId;
            }

            /// <summary>
            /// Reference equality, not value equality: only the very object stored in the
            /// ReferenceLink matches.
            /// </summary>
            internal bool MatchesLinkTarget(OperationLink link)
            {
                return ReferenceEquals(link.A(), Link.a());
            }
        }

        /// <summary>
        /// Both predicates compare A() with TargetId. MatchesTargetId feeds the exists test, and
        /// MatchesObjectId the lookup of the held record.
        /// </summary>
        private sealed class ObjectIdFilter
        {
            public ObjectId TargetId;

            public ObjectIdFilter()
            {
            }

            internal bool MatchesTargetId(FragmentRecord record)
            {
                return record.A() == (uint)TargetId;
            }

            internal bool MatchesObjectId(FragmentRecord record)
            {
                return record.A() == (uint)TargetId;
            }
        }

        /// <summary>
        /// Carries the LCS for CollectLcs's duplicate test on B().
        /// </summary>
        private sealed class Flags
        {
            public ModelObject TargetObject;

            public Flags()
            {
            }

            internal bool MatchesTargetObject(ObjectLink link)
            {
                return link.A() == (uint)TargetObject.ObjectId;
            }
        }

        /// <summary>
        /// Carries the node for CollectPoint's duplicate test on B().
        /// </summary>
        private sealed class Fragments2
        {
            public ModelObject NodeObject;

            public Fragments2()
            {
            }

            internal bool MatchesNodeObject(ObjectLink link)
            {
                return link.A() == (uint)NodeObject.ObjectId;
            }
        }

        /// <summary>
        /// Carries the id for RemoveLcs's index removal and record search.
        /// </summary>
        private sealed class Links
        {
            public ulong RecordId;

            public Links()
            {
            }

            /// <summary>
            /// Matches on a(), not A(), unlike the other record filters.
            /// </summary>
            internal bool MatchesRecordId(FragmentRecord record)
            {
                return record.a() == RecordId;
            }
        }

        /// <summary>
        /// Each predicate targets one list: records by A(), OperationLinks by C() and
        /// ReferenceLinks by c().
        /// </summary>
        private sealed class LookupFilter
        {
            public ObjectId LookupId;

            public LookupFilter()
            {
            }

            internal bool MatchesLookupRecord(FragmentRecord record)
            {
                return record.A() == (uint)LookupId;
            }

            internal bool MatchesLookupLink(OperationLink link)
            {
                return link.C() == (uint)LookupId;
            }

            internal bool MatchesLookupReference(ReferenceLink link)
            {
                return link.c() == (uint)LookupId;
            }
        }
    }
}
