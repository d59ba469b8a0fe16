using CustomProfile = Status.SteelSection;
namespace DocumentAccess
{
    /// <summary>
    /// Данные для редактирования пользовательского профиля
    /// </summary>
    public class ProfileEditContext
    {
        private readonly CustomProfile _customProfile;
        /// <summary>
        /// Permission only. Whether an overwrite actually happens is decided by the code that
        /// receives this context.
        /// </summary>
        private readonly bool _canOverwrite;
        private readonly TFlex.Model.Document _document;

        /// <summary>
        /// Immutable carrier for an edit: the profile, whether overwriting is allowed, and the
        /// drawing document, all fixed at construction.
        /// </summary>
        public ProfileEditContext(CustomProfile customProfile, bool canOverwrite, TFlex.Model.Document document)
        {
            _customProfile = customProfile;
            _canOverwrite = canOverwrite;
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
        /// Допускается ли перезапись профиля
        /// </summary>
        public bool CanOverwrite()
        {
            return _canOverwrite;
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
