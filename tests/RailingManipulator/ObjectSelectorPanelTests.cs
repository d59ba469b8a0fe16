using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using App.Fragments;
using TFlex;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Model3D;
using Xunit;

namespace SteelPlugin.Tests.RailingManipulator
{
    // The manipulator's object panel (ObjectSelectorPanel, in the properties window PartPropertiesWindow): the list the
    // user picks into and clears, and the named objects the window adds and removes.
    [Collection("AppPaths")]
    public class ObjectSelectorPanelTests
    {
        private const BindingFlags Hidden = BindingFlags.Instance | BindingFlags.NonPublic;

        [Fact]
        public void PickingIntoTheListAndClearingItAreReportedWithTheListAsItStands()
        {
            var node = new Node3D(Application.NewDocument());
            var panel = new ObjectSelectorPanel();
            var reported = new List<List<ModelObject>>();
            panel.SelectionChanged += (sender, objects) => reported.Add(objects);

            // the user picks the node into the list: the control reports the new row as selected
            var picker = (MultiObjectPicker)typeof(ObjectSelectorPanel).GetProperty("ModelObjectChooser", Hidden).GetValue(panel);
            var control = (ObjectSelectControl)typeof(App.Commands.ObjectSelectorBase<ModelObject>).GetField("selectControl", Hidden).GetValue(picker);
            control.Objects.Add(node);
            var update = new ObjectSelectControlStateUpdateEventArgs();
            update.NewSelection.Add(0);
            var stateUpdated = (System.MulticastDelegate)typeof(ObjectSelectControl).GetField("StateUpdated", Hidden).GetValue(control);
            stateUpdated.DynamicInvoke(control, update);
            Assert.Equal(new ModelObject[] { node }, reported.Single());

            // the list cleared: an empty list is reported and nothing is left selected
            panel.ClearSelection();
            Assert.Equal(2, reported.Count);
            Assert.Empty(reported[1]);
            Assert.Null(panel.GetFirstSelected());
        }

        [Fact]
        public void AnObjectTheWindowAddsIsTheOneItRemovesAgain()
        {
            var node = new Node3D(Application.NewDocument());
            var panel = new ObjectSelectorPanel();
            int removed = 0;
            panel.Deleted += (sender, e) => removed++;
            var type = typeof(App.Commands.MainPlugin).Assembly.GetType("ParameterDialogs.PartPropertiesWindow");
            var window = FormatterServices.GetUninitializedObject(type);
            type.GetField("selectorPanel", Hidden).SetValue(window, panel);

            type.GetMethod("AddPanelObject", Hidden).Invoke(window, new object[] { node });
            type.GetMethod("RemovePanelObject", Hidden).Invoke(window, new object[] { node });

            Assert.Equal(1, removed);
        }
    }
}
