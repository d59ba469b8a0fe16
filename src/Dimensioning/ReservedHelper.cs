/*
 * Declares an empty internal class with no members or behaviour.
 */
namespace Dimensioning
{
    class ReservedHelper
    {        
    }
}
