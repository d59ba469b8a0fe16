/*
 * Wraps one ContourEditor.ContourMode value, set once by the constructor through a private setter
 * and read back with GetService; it never changes afterwards.
 */
using i;

namespace App.Codes
{
    public class ServiceHolder
    {
        private ContourEditor.ContourMode _service;

        public ServiceHolder(ContourEditor.ContourMode mode)
        {
            SetService(mode);
        }

        public ContourEditor.ContourMode GetService()
        {
            return _service;
        }

        private void SetService(ContourEditor.ContourMode mode)
        {
            _service = mode;
        }
    }
}
