/*
 * Internal contract for reading and replacing a key of type UK on the implementing object.
 */
namespace Documents
{
    internal interface IKeyProvider
    {
        UK GetKey();
        void SetKey(UK value);
    }
}
