/*
 * Save, taking no arguments, resolves the profile updater from KernelHolder's resolver and runs it
 * on the active document; a resolver must be set first.
 */
namespace WELBETOR.RalreRio.Plugins.CustomMetalRodProfiles.Api
{
    /// <summary>
    /// Стандартный api-класс для работы с экстернал-переменными
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true)]
    public static class DocumentApi
    {
        public static void Save()
        {
            ProfileUpdating.KernelHolder.GetKernel().Resolve<ProfileUpdating.IProfileUpdater>().Update(TFlex.Application.ActiveDocument);
        }
    }
}
