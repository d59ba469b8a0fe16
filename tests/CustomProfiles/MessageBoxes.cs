using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SteelPlugin.Tests.CustomProfiles
{
    /// <summary>Runs an action that shows message boxes, answers each as a user would (closing it) and keeps their texts.</summary>
    internal static class MessageBoxes
    {
        /// <summary>
        /// The returned texts are in the order the boxes were found. If the action shows no box,
        /// the list is empty.
        /// </summary>
        public static List<string> Answer(Action action)
        {
            var texts = new List<string>();
            // A Windows Forms timer ticks only while a message loop runs on this thread. A modal
            // box runs its own loop, so the handler fires while action() is blocked and closes the
            // box, letting it return.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // ToArray takes a copy first, since Close removes the form from OpenForms
                    // while the loop is running.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray().Where(f => f.GetType().FullName.Contains("MessageBox")))
                    {
                        // The message text is the first non-empty private string field that
                        // differs from the caption. If no field qualifies, the caption is used.
                        texts.Add(form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                            .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(form)).FirstOrDefault(t => !string.IsNullOrEmpty(t) && t != form.Text) ?? form.Text);
                        form.Close();
                    }
                };
                timer.Start();
                // The using block disposes the timer when the action returns, so no tick comes
                // after that.
                action();
            }
            return texts;
        }
    }
}
