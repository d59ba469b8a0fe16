/*
 * Static holder for the selection, pick and recognizer services: the internal setters store one
 * instance each, and the public getters return it, or null before it has been set.
 */
using H;

namespace App.Commands
{
    internal static class ServiceRegistry
    {
        private static ISelectionService _selectionService;
        private static ConfigProviderBase _pickService;
        private static IRecognizerService _recognizerService;

        public static ISelectionService GetSelectionService() => _selectionService;
        internal static void SetSelectionService(ISelectionService service) => _selectionService = service;

        public static ConfigProviderBase GetPickService() => _pickService;
        internal static void SetPickService(ConfigProviderBase service) => _pickService = service;

        public static IRecognizerService GetRecognizerService() => _recognizerService;
        internal static void SetRecognizerService(IRecognizerService service) => _recognizerService = service;

        /// <summary>
        /// Builds a new ProviderAdapter on every call instead of storing one.
        /// </summary>
        public static IFilterFactory CreateFilterFactory()
        {
            return new ProviderAdapter();
        }
    }

}
