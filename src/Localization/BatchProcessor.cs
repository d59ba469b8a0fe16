/*
 * Runs batch operations on model documents while driving the main window's status bar progress and
 * wait cursor. ProcessGroup selects the SteelSection records whose wrapped fragment is custom and
 * not reversed, and passes each one to ApplyVariablesTemporarily. That method writes two text
 * variables in a fixed document, regenerates and saves it, then puts the old values back and saves
 * again. RegenerateDocuments fully regenerates and saves each document in a list of paths. Each
 * progress run unlocks the bar, starts it with the item count, steps once per item, then ends and
 * locks it.
 */
using Localization;
namespace Localization
{
    using System;
    using System.Linq;
    using TFlex;
    using TFlex.Model;
    public static class BatchProcessor
    {        
        public static void ProcessGroup(global::Profiles.IRecordRepository context)
        {
            // The repository is queried with a null predicate; the actual selection is done by the
            // FindAll below.
            var list = context.Find((Func<global::Status.SteelSection, bool>)null).ToList<global::Status.SteelSection>();
            Application.ActiveMainWindow.StatusBar.UnlockProgress();
            Application.ActiveMainWindow.StartWaitCursor();
            // Filtering before StartProgress makes the progress maximum equal the number of
            // sections that will be processed.
            list = list.FindAll((global::Status.SteelSection x) => {
                App.Fragments.FragmentBase fragment = App.Fragments.FragmentBase.Wrap(x);
                return fragment.IsCustom() && !fragment.IsReversed();
            });
            Application.ActiveMainWindow.StatusBar.StartProgress((uint)list.Count, 1U);
            for (int i = 0; i < list.Count; i++)
            {
                Application.ActiveMainWindow.StatusBar.StepProgress();
                // For the third of ten sections this shows 3, a separator text from resources,
                // then 10.
                Application.ActiveMainWindow.StatusBar.Command = (i + 1).ToString() + Localization2.ResourceStrings.yd() + list.Count.ToString();
                App.Fragments.FragmentBase fragmentBase = App.Fragments.FragmentBase.Wrap(list[i]);
                // The same test as the filter above, applied again to a fresh wrapper before the
                // document is changed.
                if (fragmentBase.IsCustom() && !fragmentBase.IsReversed())
                {
                    try
                    {
                        // An exception from one section is swallowed so the remaining sections
                        // still run.
                        BatchProcessor.ApplyVariablesTemporarily(fragmentBase);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            Application.ActiveMainWindow.StatusBar.Prompt = ResourceStrings2.Qx();
            Application.ActiveMainWindow.StatusBar.Prompt = Localization2.ResourceStrings.CachedText004();
            // Progress is ended and locked and the cursor restored before the message box appears.
            Application.ActiveMainWindow.StatusBar.EndProgress();
            Application.ActiveMainWindow.StatusBar.LockProgress();
            Application.ActiveMainWindow.EndWaitCursor();
            System.Windows.Forms.MessageBox.Show(ResourceStrings2.ResourceText174());
        }

        public static void ApplyVariablesTemporarily(App.Fragments.FragmentBase fragment)
        {
            Application.ActiveMainWindow.StatusBar.Prompt = Localization2.ResourceStrings.yE() + fragment.GetCustomPath() + Localization2.ResourceStrings.ye();
            // Every call opens the same document, whose path comes from two resource strings, not
            // from the fragment's own file.
            Document document = Application.OpenDocument(StringResources.LocalizedText121() + StringResources.LocalizedText063(), false);
            Variable variable = document.FindVariable(Localization2.ResourceStrings.yF());
            Variable variable2 = document.FindVariable(Localization2.ResourceStrings.yf());
            // The variables are changed and the document saved only when both variables exist.
            if (variable != null && variable2 != null)
            {
                // The old values are captured before any change so the finally block can restore
                // them.
                string textValue = variable.TextValue;
                string textValue2 = variable2.TextValue;
                try
                {
                document.BeginChanges(Localization2.ResourceStrings.yG());
                variable.TextValue = Localization2.ResourceStrings.yg();
                // The second variable receives a prefix text followed by the fragment's custom
                // path.
                variable2.TextValue = Localization2.ResourceStrings.yH() + fragment.GetCustomPath();
                document.ApplyChanges();
                document.EndChanges();
                // A full regeneration that also updates links, bill of materials, projections and
                // product structures, so the saved file reflects the new values.
                document.Regenerate(new RegenerateOptions
                {
                    Full = true,
                    UpdateAllLinks = true,
                    UpdateBillOfMaterials = true,
                    Projections = true,
                    UpdateProductStructures = true
                });
                document.Save();
                }
                finally
                {
                // The restore runs even if the change or the save failed, and the inner finally
                // closes the document even if the restore itself fails.
                try
                {
                document.BeginChanges(Localization2.ResourceStrings.yh());
                variable.TextValue = textValue;
                variable2.TextValue = textValue2;
                document.EndChanges();
                // Regenerating again after the restore makes the saved file match the original
                // variable values.
                document.Regenerate(new RegenerateOptions
                {
                    Full = true,
                    UpdateAllLinks = true,
                    UpdateBillOfMaterials = true,
                    Projections = true,
                    UpdateProductStructures = true
                });
                document.Save();
                }
                finally
                {
                document.Close();
                }
                }
            }
        }

        public static void RegenerateDocuments(string[] paths)
        {
            Application.ActiveMainWindow.StatusBar.UnlockProgress();
            Application.ActiveMainWindow.StatusBar.StartProgress((uint)paths.Length, 1U);
            // The prompt is set before the document is opened so the status bar names the file
            // being processed.
            foreach (string text in paths)
            {
                Application.ActiveMainWindow.StatusBar.Prompt = Localization2.ResourceStrings.yI() + text;
                Application.ActiveMainWindow.StatusBar.StepProgress();
                Document document = Application.OpenDocument(text, false);
                document.Regenerate(new RegenerateOptions
                {
                    Full = true,
                    UpdateAllLinks = true,
                    UpdateBillOfMaterials = true,
                    Projections = true,
                    UpdateProductStructures = true
                });
                document.Save();
                document.Close();
            }
            Application.ActiveMainWindow.StatusBar.EndProgress();
            Application.ActiveMainWindow.StatusBar.LockProgress();
        }
    }
}
