using App.Fragments.Bolted;
using ModelOperations;
using TFlex.Model;
using J;
using Sessions;

namespace Services
{
    /// <summary>
    /// The model operations of a bolted connection (IModelOperation, with IModelBuilder's three forms): each form is
    /// the mating-part builder's matching Create, on the one builder the container shares, so
    /// the operations and the builder keep one state.
    /// </summary>
    public class ServiceImplementation : IModelOperation
    {
        private readonly IModelBuilder builder;

        public ServiceImplementation(IModelBuilder builder)
        {
            this.builder = builder;
        }

        public BuildResult ApplyToJoint(Document doc, BuildSpec dimCollection, PickResult boltObj, ModelObject boltDiamater)
            => builder.Create(doc, dimCollection, boltObj, boltDiamater);

        public BuildResult ApplyToFourObjects(Document doc, BuildSpec dimCollection, ModelObject m1, ModelObject y1, ModelObject boltDiamater, ModelObject washer)
            => builder.Create(doc, dimCollection, m1, y1, boltDiamater, washer);

        public BuildResult ApplyToFiveObjects(Document doc, BuildSpec dimCollection, ModelObject m1, ModelObject y1, ModelObject z1, ModelObject boltDiamater, ModelObject washer)
            => builder.Create(doc, dimCollection, m1, y1, z1, boltDiamater, washer);
    }
}
