using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Attachments;
using States;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace Sessions
{
    /// <summary>
    /// The model of one bolted connection that the mating-part builder collects in a document: the joint nodes, the
    /// axis (edge or LCS), the two points, the left and right faces, the mating parts (records) by section, the
    /// fragment operations and external fragments that joined it, and the bolt array. A rebuild yields the mating parts.
    /// </summary>
    public class BuildResult
    {
        private readonly Document document;
        private readonly ConnectionState state = new ConnectionState();
        private readonly List<ObjectLink> nodes = new List<ObjectLink>();
        private readonly List<FragmentRecord> records = new List<FragmentRecord>();
        private readonly List<OperationLink> operations = new List<OperationLink>();
        private readonly List<ReferenceLink> references = new List<ReferenceLink>();
        private readonly FaceSlot leftFace = new FaceSlot();
        private readonly FaceSlot rightFace = new FaceSlot();
        private readonly ElementSlot axis = new ElementSlot();
        private ulong firstPoint;
        private ulong secondPoint;
        private FragmentRecord currentRecord;

        public BuildResult(Document document)
        {
            this.document = document;
        }

        /// <summary>The bolt array.</summary>
        public ConnectionState GetBoltArray() => state;

        /// <summary>The joint nodes.</summary>
        public List<ObjectLink> B() => nodes;

        /// <summary>The axis.</summary>
        public ElementSlot C() => axis;

        /// <summary>The left face.</summary>
        public FaceSlot c() => leftFace;

        /// <summary>The right face.</summary>
        public FaceSlot D() => rightFace;

        /// <summary>The mating parts.</summary>
        public List<FragmentRecord> d() => records;

        /// <summary>The fragment operations that joined.</summary>
        public List<OperationLink> E() => operations;

        /// <summary>The external fragments' operations that joined.</summary>
        public List<ReferenceLink> e() => references;

        /// <summary>The first point's id.</summary>
        public ulong f() => firstPoint;

        /// <summary>Sets the first point.</summary>
        public void C(ulong pointId) => firstPoint = pointId;

        /// <summary>The second (aligned) point's id.</summary>
        public ulong F() => secondPoint;

        /// <summary>Sets the second (aligned) point.</summary>
        public void b(ulong pointId) => secondPoint = pointId;

        /// <summary>Adds a joint node.</summary>
        public void A(ulong nodeId) => nodes.Add(new ObjectLink(nodeId));

        /// <summary>Sets the axis edge.</summary>
        public void a(ulong edgeId) => axis.a(edgeId);

        /// <summary>Sets the axis LCS.</summary>
        public void B(ulong lcsId) => axis.B(lcsId);

        /// <summary>Clears the axis LCS.</summary>
        public void k() => axis.B(0uL);

        /// <summary>Sets the left face, with the node it was reached from and its owning part.</summary>
        public void A(ulong faceId, ulong nodeId, ulong partId) => leftFace.A(faceId, nodeId, partId);

        /// <summary>Sets the right face, with the node it was reached from and its owning part.</summary>
        public void a(ulong faceId, ulong nodeId, ulong partId) => rightFace.A(faceId, nodeId, partId);

        /// <summary>Adds a mating part.</summary>
        public void A(ulong partId, ulong nodeId, ulong faceId, int section, Visibility visibility, bool clearance)
        {
            records.Add(new FragmentRecord(partId, nodeId, faceId, section, visibility, clearance));
        }

        /// <summary>Makes a mating part the current one.</summary>
        public void A(FragmentRecord record) => currentRecord = record;

        /// <summary>Binds a mating part to a face and node, in a section.</summary>
        public void A(ulong partId, ulong nodeId, ulong faceId, int section)
        {
            FragmentRecord record = records.Find(item => item.A() == partId);
            if (record != null)
            {
                record.a(nodeId);
                record.B(faceId);
                record.a(section);
            }
        }

        /// <summary>Binds a mating part to a face.</summary>
        public void A(ulong partId, ulong faceId)
        {
            records.Find(item => item.A() == partId)?.B(faceId);
        }

        /// <summary>Adds a fragment operation that joined.</summary>
        public void A(OperationLink link) => operations.Add(link);

        /// <summary>Adds an external fragment's operation that joined.</summary>
        public void A(ReferenceLink link) => references.Add(link);

        /// <summary>
        /// Binds an operation that joined through a node to the mating part just added: the part takes the operation's
        /// node and face where it has none.
        /// </summary>
        public void A(OperationLink link, FragmentRecord record)
        {
            if (record.a() == 0)
            {
                record.a(link.b());
            }
            if (record.B() == 0)
            {
                record.B(link.B());
            }
        }

        /// <summary>
        /// Rebuilds the connection in the document: the mating parts that are still 3D objects there, by section, the
        /// current part first within its section. An empty collection means nothing was built.
        /// </summary>
        public ReadOnlyCollection<FragmentResult> Rebuild(Document doc)
        {
            doc = doc ?? document;
            List<FragmentResult> results = records
                .OrderBy(record => record.b())
                .ThenBy(record => record == currentRecord ? 0 : 1)
                .Select(record => new { Part = doc.GetObjectById((ObjectId)record.A()) as Object3D, Section = record.b() })
                .Where(item => item.Part != null)
                .Select(item => new FragmentResult(item.Part, item.Section))
                .ToList();
            return results.AsReadOnly();
        }
    }
}
