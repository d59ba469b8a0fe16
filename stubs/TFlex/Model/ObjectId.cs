// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model
{
    public struct ObjectId
    {
        private uint value;
        public ObjectId(uint value) { this.value = value; }
        public static explicit operator uint(ObjectId id) => id.value;
    }
}
