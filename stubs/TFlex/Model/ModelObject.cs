// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model
{
    public class ModelObject
    {
        private static uint lastId;
        public ModelObject() { ObjectId = new ObjectId(++lastId); }
        public ModelObject(Document document) : this() { Document = document; document?.AddObject(this); }
        public Document Document { get; private set; }
        public string Name { get; set; }
        public ObjectId ObjectId { get; }
    }
}
