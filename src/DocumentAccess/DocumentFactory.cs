/*
 * Creates and opens T-FLEX drawings for custom profiles and writes each profile's dimensions into
 * them as named drawing variables. The two-argument Load makes a new drawing only for Ngrb
 * profiles. It ensures the app data folder exists, starts a document from the template in the
 * regular profiles folder, writes the variables and saves it under a unique file name. The
 * one-argument Load opens the profile's existing file, keeps the kind flag already stored there
 * and rewrites the variables. Both share WriteNgrbVariablesIntoDrawing and activate the resulting
 * document.
 */
using CustomProfile = Status.SteelSection;
using System;
using System.IO;
using System.Linq;

using TFlex;
using TFlex.Model;

using NLog;

using WELBETOR.RalreRio.Beams.Profiles.Domain;
using WELBETOR.RalreRio.IoC;
using WELBETOR.RalreRio.Settings;

namespace DocumentAccess
{
    using Strings = DocumentAccess.Resources.ResourceStrings;
    internal class DocumentFactory : IDocumentSource
    {
        /// <summary>
        /// Name of the drawing variable that holds the kind flag, read from resources once for the
        /// type.
        /// </summary>
        private static readonly string ProfileKindVariableName = Strings.GetString91();

        private readonly ILogger _logger;

        public DocumentFactory(ILogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Returns null when no profile is given, the profile is not Ngrb, the template file is
        /// missing or saving fails. Throws when the folder cannot be created or the generated file
        /// name has invalid characters. isNgrb is written into the drawing as 1 or 0.
        /// </summary>
        public Document Load(CustomProfile customProfile, bool isNgrb)
        {
            _logger.Info("Создается новый чертеж для указанного профиля");

            if (!Directory.Exists(AppPaths.AppDataPath))
            {
                _logger.Debug("Для импортированных профилей не существует директории. Ее нужно создать.");
                try
                {
                    Directory.CreateDirectory(AppPaths.AppDataPath);
                    _logger.Debug("Создана директория для пользовательских профилей");
                }
                catch (IOException ioException)
                {
                    // The IOException is logged and wrapped, so callers get the resource message
                    // with the original as the inner exception.
                    string errorText = Strings.GetString77();
                    ErrorLogger.Log(_logger, errorText, ioException);
                    throw new Exception(errorText, ioException);
                }
            }

            Document prescription = null;

            if (customProfile != null)
            {
                if ((ProfileKind)customProfile.Description.Type == ProfileKind.Ngrb)
                {
                    var profileFileName = ProfileFileNamer.BuildUniqueFileName(customProfile);
                    var invalidChars = Path.GetInvalidFileNameChars();
                    // A generated name holding any character not allowed in a file name is
                    // rejected before it is used in a path.
                    if (profileFileName.Any(c => invalidChars.Contains(c)))
                    {
                        throw new Exception("Неверное название файла профиля: " + profileFileName);
                    }

                    var profileFilePath = Path.Combine(AppPaths.AppDataPath, profileFileName);
                    string sourceDrawingPath = Path.Combine(AppPaths.RegularProfilesFolder, Strings.GetString79(), Strings.GetString80(), Strings.GetString81());
                    if (File.Exists(sourceDrawingPath))
                    {
                        // Variables are written before SaveAs, so the saved file already contains
                        // them.
                        prescription = Application.NewDocument(sourceDrawingPath);
                        WriteNgrbVariablesIntoDrawing(prescription, customProfile, isNgrb);

                        _logger.Debug("Сохраняется копия чертежа для нового профиля");
                        if (prescription.SaveAs(profileFilePath))
                        {
                            prescription.Activate();
                            _logger.Info("Чертеж успешно создан");
                        }
                        else
                        {
                            // The unsaved document is closed and null is returned to callers
                            // here.
                            prescription.Close();
                            prescription = null;
                            _logger.Info("Чертеж не сохранен. Документ нового профиля не создан");
                        }
                    }
                    else
                    {
                        _logger.Warn("В пути {0} не найден документ с шаблоном.", sourceDrawingPath);
                    }
                }
            }
            else
            {
                _logger.Info("Не выбран профиль, для которого строится чертеж");
            }

            return prescription;
        }

        public Document Load(CustomProfile customProfile)
        {
            _logger.Info("Загрузка документа с указанным профилем");
            if (customProfile != null)
            {
                Document drawingDocument = Application.OpenDocument(customProfile.FilePath);

                // Any nonzero value of the kind variable counts as Ngrb. A stored 1 is written
                // back as 1 and 0 stays 0, while any other nonzero value, for example 2, is
                // rewritten as 1.
                var customTypeUgrbOrNgrb = VariableHelper.GetVariableRealValue(drawingDocument, ProfileKindVariableName);
                var isNgrbDoc = customTypeUgrbOrNgrb != 0;

                WriteNgrbVariablesIntoDrawing(drawingDocument, customProfile, isNgrbDoc);
                
                drawingDocument.Activate();
                _logger.Info("Документ с указанным профилем выгружен из базы данных");
                return drawingDocument;
            }
            _logger.Warn("Нужно выбрать профиль перед загрузкой");
            return null;
        }

        private static void WriteNgrbVariablesIntoDrawing(Document drawing, CustomProfile customProfile, bool isNgrb)
        {
            // Eight dimension values plus the kind flag; the dimension names match those
            // CustomProfileViewModel reads back from the preview document.
            var customProfileVariables = new (string, double)[] {
                ("Ширина", customProfile.Dimensions.Width),
                ("Высота", customProfile.Dimensions.Height),
                ("УголКромки", customProfile.Dimensions.FlangeGradient),
                ("ШиринаПланки", customProfile.Dimensions.BarWidth),
                ("ТолщинаКромки", customProfile.Dimensions.FlangeThickness),
                ("РадиусЗагиба", customProfile.Dimensions.Radius),
                ("РадиусПерехода", customProfile.Dimensions.FlangeTransitionRadius),
                ("РадиусКромки", customProfile.Dimensions.FlangeRadius),
                (ProfileKindVariableName, isNgrb ? 1 : 0)
            };

            // All variable edits happen between BeginChanges and EndChanges, and ApplyChanges runs
            // before EndChanges.
            drawing.BeginChanges(Strings.GetString90());

            foreach (var item in customProfileVariables)
            {
                if (VariableHelper.VariableExists(drawing, item.Item1))
                {
                    drawing.FindVariable(item.Item1).RealValue = item.Item2;
                }
                else
                {
                    // Missing variables are created with the value; the instance is not kept and
                    // is created against the drawing.
                    new Variable(drawing, item.Item1, item.Item2);
                }
            }

            drawing.ApplyChanges();
            drawing.EndChanges();
        }
    }
}
