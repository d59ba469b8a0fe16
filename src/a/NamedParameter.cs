using App.Controls;

namespace a
{
    /// <summary>
    /// One child fragment to insert at the connectors of a fragment: the part of the connector's name, the fragment
    /// file and the fragment's own coordinate system (its callers build lists of
    /// them for FragmentAttributes.InsertFragments; it is 024's StringTriplet, which CreateFragmentsFromLinks reads).
    /// </summary>
    public class NamedParameter : StringTriplet
    {
        public NamedParameter(string connectorName, string fragmentFile, string fragmentLcsName)
            : base(connectorName, fragmentFile, fragmentLcsName)
        {
        }
    }
}
