using CustomProfile = Status.SteelSection;
using CommandBase = App.Events.ChangeData;
namespace DocumentAccess
{
    /// <summary>
    /// Аргументы события создания пользовательского профиля на основе элемента чертежа
    /// </summary>
    public class ProfileSaveContext : CommandBase
    {
        private readonly CustomProfile _customProfile;
        /// <summary>
        /// Tells the receiver whether an existing profile file is to be replaced rather than saved
        /// as new.
        /// </summary>
        private readonly bool _shouldOverwrite;
        private readonly TFlex.Model.Document _document;

        /// <summary>
        /// All three values are fixed at construction and only read back. The document is passed
        /// through unchanged for the save handler.
        /// </summary>
        public ProfileSaveContext(CustomProfile customProfile, bool shouldOverwrite, TFlex.Model.Document document)
        {
            _customProfile = customProfile;
            _shouldOverwrite = shouldOverwrite;
            _document = document;
        }

        /// <summary>
        /// Пользовательский профиль
        /// </summary>
        public CustomProfile GetProfile()
        {
            return _customProfile;
        }

        /// <summary>
        /// Требуется ли перезапись профиля
        /// </summary>
        public bool ShouldOverwrite()
        {
            return _shouldOverwrite;
        }

        /// <summary>
        /// Документ чертежа
        /// </summary>
        public TFlex.Model.Document GetDocument()
        {
            return _document;
        }
    }
}
