/*
 * Runs the user-facing workflows for custom profiles, tying together the creation and edit
 * dialogs, the profile repository, the drawing source and the change notifier. Creating a profile
 * builds an Ngrb profile with the next repository id and shows the creation dialog. Depending on
 * which button closed it, the profile is stored after a drawing is created through
 * IDocumentSource, or stored straight away. Other members edit a profile through its dialog, open
 * and publish its drawing, delete a profile after confirmation together with a drawing kept in the
 * app data folder, and insert or update a profile by Guid.
 */
using CustomProfile = Status.SteelSection;
using DocumentQuery = Profiles.IRecordRepository;
using IResolver = Bootstrap.IResolver;
using IParameter = Bootstrap.IArgument;
using IEventPublisher = App.Events.IChangeNotifier;
using System;
using System.IO;
using System.Windows.Forms;

using NLog;
using TFlex.Model;

using WELBETOR.RalreRio.MetalRod.Profiles.Custom.Ui;
using WELBETOR.RalreRio.Beams.Profiles.Domain;
using WELBETOR.RalreRio.Beams.Profiles.Storage;
using WELBETOR.RalreRio.IoC;
using WELBETOR.RalreRio.Settings;
using ProfileViewModels;

namespace DocumentAccess
{
    using Strings = DocumentAccess.Resources.ResourceStrings;
    internal class ProfileService : IDocumentHandler
    {
        private readonly ILogger _logger;
        private readonly DocumentQuery _dbCustomProfile;
        private readonly IResolver _resolver;
        private readonly IDocumentSource _documentSource;
        private readonly IEventPublisher _eventPublisher;

        public ProfileService(ILogger logger, DocumentQuery dbCustomProfile, IResolver resolver)
        {
            _logger = logger;
            _dbCustomProfile = dbCustomProfile;
            _resolver = resolver;
            // The document source and the notifier are resolved once here; dialogs are resolved
            // per call so each receives the profile as a constructor argument.
            _documentSource = resolver.Get<IDocumentSource>();
            _eventPublisher = resolver.Get<IEventPublisher>();
        }

        /// <summary>
        /// Returns null when the dialog is not confirmed. Otherwise drawingSaved is true when the
        /// profile was stored, and the returned document is non-null only when a drawing was
        /// created and saved.
        /// </summary>
        public ProfileEditContext GetCurrent()
        {
            _logger.Info("Запуск добавления нового профиля");

            Document prescription = null;
            var drawingSaved = false;

            var newCustomProfileId = _dbCustomProfile.GetNextProfileId();
            var newCustomProfileName = Strings.GetString93();

            var customProfile = new CustomProfile(newCustomProfileId, Guid.NewGuid(), newCustomProfileName);
            customProfile.Description.Type = (Status.StatusCode)ProfileKind.Ngrb;

            var window = _resolver.Get<CreateCustomProfileWindow>(new IParameter[] { new ConstructorArgument<CustomProfile>(customProfile) });

            try
            {
                // Each profile type change in the dialog picks the preview drawing: the
                // repository's template path for non-Ngrb kinds, or the new profile's default name
                // for Ngrb.
                window.GetViewModel().SubscribeParametersChanged((_, data) =>
                {
                    window.GetViewModel().GrbFilePath = data.ProfileType != ProfileKind.Ngrb ? _dbCustomProfile.GetTemplatePath(data.ProfileType) : newCustomProfileName;
                });

                // Anything but true, including false from closing the window, is treated as a
                // cancel.
                var isWindowReturnedSucessResult = window.ShowDialog();
                
                if (isWindowReturnedSucessResult != true)
                {
                    _logger.Info("Пользователь отменил ввод данных нового профиля");
                    return null;
                }

                if (window.IsCreatingDrawing())
                {
                    _logger.Info("Пользователь создает чертеж профиля");
                    // Dimensions.IsLocked is true only when the last chosen type was Ngrb, and it
                    // becomes the kind flag written into the drawing.
                    prescription = _documentSource.Load(customProfile, window.GetViewModel().Dimensions.IsLocked);

                    if (prescription != null)
                    {
                        // The profile is stored only after the drawing was saved, and it points at
                        // the saved file.
                        customProfile.SetFilePath(prescription.FileName);
                        _dbCustomProfile.AddNewCustomProfile(customProfile);
                        drawingSaved = true;
                        _logger.Info("Документ листовой планки сохранен");
                    }
                    else
                    {
                        _logger.Warn("Чертеж планки не создан. Возможная ошибка или флаг в TFLEX_CONFIG=128.");
                    }
                }
                else
                {
                    _dbCustomProfile.AddNewCustomProfile(customProfile);
                    drawingSaved = true;
                }
            }
            finally
            {
                // Also runs on the cancel return, releasing the dialog's preview control.
                window?.Dispose();
            }

            _logger.Info("Запись о создании нового профиля добавлена в базу данных");

            return new ProfileEditContext(customProfile, drawingSaved, prescription);
        }

        public void Attach(CustomProfile customProfile)
        {
            _logger.Info("Начало процесса изменения профиля");

            var editProfileWindow = _resolver.Get<EditCustomProfileWindow>(new IParameter[] { new ConstructorArgument<CustomProfile>(customProfile) });
            var isWindowArgumentsFiltred = editProfileWindow.ShowDialog();

            // The repository is updated only when the dialog returns true, after the dialog's
            // profile has been copied into customProfile.
            if (isWindowArgumentsFiltred == true)
            {
                customProfile.CopyFrom(editProfileWindow.GetViewModel().GetProfile());
                _dbCustomProfile.UpdateCustomProfile(customProfile);
            }
            _logger.Info("Конец процесса изменения профиля");
        }

        public void Detach(CustomProfile customProfile)
        {
            _logger.Info("Начало процесса создания чертежа");

            var prescription = _documentSource.Load(customProfile);

            _logger.Info("Новый чертеж профиля создан. Отображение в Трубахере");
            var drawingDateContext = new ProfileSaveContext(customProfile, false, prescription);

            // Listeners of the change notifier receive the opened drawing with the saved flag set
            // to false.
            _eventPublisher.Publish(this, drawingDateContext);
        }

        public bool Contains(CustomProfile customProfile)
        {
            _logger.Info("Пользователь пытается удалить профиль");

            // No is the default button, so pressing Enter cancels the deletion.
            var userResponse = MessageBox.Show(DialogResources.DeleteConfirmationMessage, DialogResources.DeleteConfirmationCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);

            if (userResponse == DialogResult.No)
            {
                _logger.Info("Пользователь отменил удаление профиля");
                return false;
            }

            // Only drawings whose path contains the app data folder, where DocumentFactory saves
            // new drawings, are deleted, so template files elsewhere are kept. The path is
            // captured before the repository entry is removed.
            var drawingIsCreated = customProfile.FilePath.Contains(AppPaths.AppDataPath);
            var drawingPath = customProfile.FilePath;

            _dbCustomProfile.DeleteCustomProfile(customProfile);

            if (drawingIsCreated)
                try
                {
                    _logger.Debug("Удаляется чертеж профиля {0}", drawingPath);
                    File.Delete(drawingPath);
                    _logger.Debug("Чертеж профиля {0} удален", drawingPath);
                }
                catch (Exception e)
                {
                    // A failed file delete is only logged, so the method still returns true once
                    // the repository entry is gone.
                    ErrorLogger.Log(_logger, "Удалить созданный чертеж профиля не удалось", e);
                }

            _logger.Info("Профиль успешно удален из базы данных");
            return true;
        }

        public void Remove(CustomProfile customProfile)
        {
            // Inserts when no stored profile has the same Guid; otherwise updates the stored one.
            var existNgrb = _dbCustomProfile.FindCustomProfile(n => n.Guid == customProfile.Guid);

            if (existNgrb is null)
            {
                _dbCustomProfile.AddNewCustomProfile(customProfile);
                return;
            }

            _dbCustomProfile.UpdateCustomProfile(customProfile);
        }
    }
}
