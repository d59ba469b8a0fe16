using System;
using System.Collections.Generic;
using System.Reflection;
using Xunit;

namespace SteelPlugin.Tests.SpiralStairs
{
    /// <summary>013's choice grid (GridBinding, under its scheme, tactic and joint selectors): a value written
    /// silently is shown without being reported as the user's choice; a plain write is reported.</summary>
    public class GridBindingTests
    {
        /// <summary>
        /// This list is static and shared by every call of Record, so it is cleared just before the
        /// writes.
        /// </summary>
        private static readonly List<object> Reported = new List<object>();

        private static void Record<T>(object sender, T value) => Reported.Add(value);

        [Fact]
        public void SilentWriteIsNotReportedPlainWriteIs()
        {
            Assembly plugin = typeof(App.Commands.MainPlugin).Assembly;
            Type stage = plugin.GetType("App.Modeling.Stage");
            // Stage is reached by name, so its values are built from the numbers 0, 1 and 2.
            object active = Enum.ToObject(stage, 1), complete = Enum.ToObject(stage, 2);
            var choices = new List<m.SelectorItem> { new m.SelectorItem(Enum.ToObject(stage, 0), "0", "0"), new m.SelectorItem(active, "1", "1"), new m.SelectorItem(complete, "2", "2") };
            Type bindingType = plugin.GetType("App.Modeling.GridBinding`1").MakeGenericType(stage);
            object binding = Activator.CreateInstance(bindingType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { choices, false, 50.0, 50.0 }, null);
            // Record is closed over Stage so that the delegate matches EventHandler<Stage> for
            // ValueChanged.
            MethodInfo record = typeof(GridBindingTests).GetMethod(nameof(Record), BindingFlags.Static | BindingFlags.NonPublic).MakeGenericMethod(stage);
            bindingType.GetEvent("ValueChanged").AddEventHandler(binding, Delegate.CreateDelegate(typeof(EventHandler<>).MakeGenericType(stage), record));
            MethodInfo setSilently = bindingType.GetMethod("SetSilently");
            Reported.Clear();

            // A second argument of true makes the write silent; with false the value is reported.
            setSilently.Invoke(binding, new[] { active, true });
            Assert.Empty(Reported);

            setSilently.Invoke(binding, new[] { complete, false });
            Assert.Equal(new[] { complete }, Reported);
        }
    }
}
