using System;
using Profiles;
using ModelObjectInfo = Status.SteelSection;

namespace D
{
    /// <summary>
    /// The converter's profile catalogue over 023's profile repository: lookups find the first
    /// match, a new profile takes the repository's next id, a replaced one is published again.
    /// </summary>
    internal class ProfileDocumentContext : IDocumentContext
    {
        private readonly IRecordRepository repository;

        public ProfileDocumentContext(IRecordRepository repository)
        {
            this.repository = repository;
        }

        public int GetDocument() => repository.GetCount();

        public ModelObjectInfo FindObject(Func<ModelObjectInfo, bool> predicate) => repository.FindFirst(predicate);

        public ModelObjectInfo FindObjectInfo(Func<ModelObjectInfo, bool> predicate) => FindObject(predicate);

        public void Add(ModelObjectInfo info) => repository.Add(info);

        public void Replace(ModelObjectInfo info) => repository.Update(info);
    }
}
