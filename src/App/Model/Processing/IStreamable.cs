using System.IO;

namespace App.Model.Processing
{
    /// <summary>
    /// Implementers get any Stream. The interface fixes no format, position or length.
    /// </summary>
    public interface IStreamable
    {
        void Read(Stream p0);
        void Write(Stream p0);
    }
}
