/*
 * Event data that carries the name of the material the user just confirmed in MaterialPicker.
 */
using System;

namespace Measurement
{
    public class MaterialSelectedEventArgs : EventArgs
    {
        private readonly string _newMaterial;

        public MaterialSelectedEventArgs(string newMaterial)
        {
            _newMaterial = newMaterial;
        }

        public string MaterialName
        {
            get { return _newMaterial; }
        }
    }
}
