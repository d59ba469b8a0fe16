/*
 * A two-page WinForms panel whose three IdInputBox editors each hold an id and a display text. The
 * first page hosts the first editor; the second page hosts the third editor above the second. Each
 * editor's ValueSet and ValueCleared events are relayed to subscribers through private delegate
 * lists, with the panel passed as the sender. The Show methods fill one editor, switch to its
 * page, clear the editors on the other page and record the active tab. As a result, only one
 * page's values are kept at a time.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Localization;
using TFlex.Model;

namespace App.Controls
{
    public class ObjectPairPanel : UserControl
    {
        private IContainer components;
        private TabControl tabControl;
        private TabPage instancePage;
        private TabPage typeMarkPage;
        private IdInputBox firstEditor;
        private IdInputBox secondEditor;
        private IdInputBox thirdEditor;
        /// <summary>
        /// Each delegate field is a multicast subscriber list. Subscribers are added and removed
        /// only through the matching Add/Remove method pair, and the field stays null until the
        /// first subscriber is added.
        /// </summary>
        private IdInputBox.ValueHandler firstEditorChanged;
        private IdInputBox.ValueHandler firstEditorCommitted;
        private IdInputBox.ValueHandler thirdEditorChanged;
        private IdInputBox.ValueHandler thirdEditorCommitted;
        private IdInputBox.ValueHandler secondEditorChanged;
        private IdInputBox.ValueHandler secondEditorCommitted;

        /// <summary>
        /// This field starts as First, matching the designer's SelectedIndex of 0. It changes only
        /// through SetActiveTab and the Show methods.
        /// </summary>
        private ObjectPairPanel.TabChoice activeTab = TabChoice.First;

        public TabChoice GetActiveTab()
        {
            return this.activeTab;
        }

        /// <summary>
        /// Second maps to page index 1 and First maps to page index 0. The enum's numeric values
        /// are not used as the index. None and Unknown are stored in activeTab but leave the
        /// selected page unchanged.
        /// </summary>
        public void SetActiveTab(TabChoice choice)
        {
            this.activeTab = choice;
            switch (choice)
            {
                case ObjectPairPanel.TabChoice.Second:
                    this.tabControl.SelectedIndex = 1;
                    break;
                case ObjectPairPanel.TabChoice.First:
                    this.tabControl.SelectedIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Adding the same handler twice makes it run twice per event. Remove takes off one
        /// occurrence.
        /// </summary>
        public void AddFirstEditorChanged(IdInputBox.ValueHandler handler)
        {
            this.firstEditorChanged += handler;
        }

        public void RemoveFirstEditorChanged(IdInputBox.ValueHandler handler)
        {
            this.firstEditorChanged -= handler;
        }

        public void AddFirstEditorCommitted(IdInputBox.ValueHandler handler)
        {
            this.firstEditorCommitted += handler;
        }

        public void RemoveFirstEditorCommitted(IdInputBox.ValueHandler handler)
        {
            this.firstEditorCommitted -= handler;
        }

        public void AddThirdEditorChanged(IdInputBox.ValueHandler handler)
        {
            this.thirdEditorChanged += handler;
        }

        public void RemoveThirdEditorChanged(IdInputBox.ValueHandler handler)
        {
            this.thirdEditorChanged -= handler;
        }

        public void AddThirdEditorCommitted(IdInputBox.ValueHandler handler)
        {
            this.thirdEditorCommitted += handler;
        }

        public void RemoveThirdEditorCommitted(IdInputBox.ValueHandler handler)
        {
            this.thirdEditorCommitted -= handler;
        }

        public void AddSecondEditorChanged(IdInputBox.ValueHandler handler)
        {
            this.secondEditorChanged += handler;
        }

        public void RemoveSecondEditorChanged(IdInputBox.ValueHandler handler)
        {
            this.secondEditorChanged -= handler;
        }

        public void AddSecondEditorCommitted(IdInputBox.ValueHandler handler)
        {
            this.secondEditorCommitted += handler;
        }

        public void RemoveSecondEditorCommitted(IdInputBox.ValueHandler handler)
        {
            this.secondEditorCommitted -= handler;
        }

        /// <summary>
        /// Localization must run after InitializeComponent, because the page and editor objects
        /// only exist from that point. Localization then replaces the captions the designer set.
        /// </summary>
        public ObjectPairPanel()
        {
            this.InitializeComponent();
            this.ApplyLocalization();
        }

        /// <summary>
        /// All three editors get the same caption resource. Only the two page titles differ.
        /// </summary>
        private void ApplyLocalization()
        {
            this.instancePage.Text = ResourceStrings2.ResourceText0992();
            this.firstEditor.CaptionText = ResourceStrings2.LocalizedString076();
            this.typeMarkPage.Text = ResourceStrings2.ResourceText1043();
            this.secondEditor.CaptionText = ResourceStrings2.LocalizedString076();
            this.thirdEditor.CaptionText = ResourceStrings2.LocalizedString076();
        }

        /// <summary>
        /// This relays the first editor's ValueSet event to the Changed subscribers, replacing the
        /// sender with this panel. The null check skips the call when nobody subscribed.
        /// </summary>
        private void OnFirstValueSet(object sender, uint id)
        {
            if (this.firstEditorChanged != null)
            {
                this.firstEditorChanged(this, id);
            }
        }

        /// <summary>
        /// The ValueCleared event, not ValueSet, feeds the Committed subscribers. The same pairing
        /// applies to the second and third editors.
        /// </summary>
        private void OnFirstValueCleared(object sender, uint id)
        {
            if (this.firstEditorCommitted != null)
            {
                this.firstEditorCommitted(this, id);
            }
        }

        private void OnThirdValueSet(object sender, uint id)
        {
            if (this.thirdEditorChanged != null)
            {
                this.thirdEditorChanged(this, id);
            }
        }

        private void OnThirdValueCleared(object sender, uint id)
        {
            if (this.thirdEditorCommitted != null)
            {
                this.thirdEditorCommitted(this, id);
            }
        }

        private void OnSecondValueSet(object sender, uint id)
        {
            if (this.secondEditorChanged != null)
            {
                this.secondEditorChanged(this, id);
            }
        }

        private void OnSecondValueCleared(object sender, uint id)
        {
            if (this.secondEditorCommitted != null)
            {
                this.secondEditorCommitted(this, id);
            }
        }

        /// <summary>
        /// This fills the third editor and shows page 1. Clearing the first editor keeps the other
        /// page empty, so only the second page's values remain alongside this one.
        /// </summary>
        public void ShowThirdEditor(uint id, string text)
        {
            this.thirdEditor.SetValue(id, text);
            this.tabControl.SelectedIndex = 1;
            this.firstEditor.Clear();
            this.activeTab = ObjectPairPanel.TabChoice.Second;
        }

        /// <summary>
        /// The ObjectId overload casts the id to uint and then follows the same steps as the uint
        /// version.
        /// </summary>
        public void ShowThirdEditor(ObjectId i, string text)
        {
            this.thirdEditor.SetValue((uint)i, text);
            this.tabControl.SelectedIndex = 1;
            this.firstEditor.Clear();
            this.activeTab = ObjectPairPanel.TabChoice.Second;
        }

        /// <summary>
        /// This fills the second editor on page 1 and leaves the third editor as it was. The first
        /// editor is cleared.
        /// </summary>
        public void ShowSecondEditor(uint id, string text)
        {
            this.secondEditor.SetValue(id, text);
            this.tabControl.SelectedIndex = 1;
            this.firstEditor.Clear();
            this.activeTab = ObjectPairPanel.TabChoice.Second;
        }

        public void ShowSecondEditor(ObjectId i, string text)
        {
            this.secondEditor.SetValue((uint)i, text);
            this.tabControl.SelectedIndex = 1;
            this.firstEditor.Clear();
            this.activeTab = ObjectPairPanel.TabChoice.Second;
        }

        /// <summary>
        /// This fills the first editor on page 0 and clears both editors of the second page. The
        /// result mirrors what ShowSecondEditor and ShowThirdEditor do for page 1.
        /// </summary>
        public void ShowFirstEditor(uint id, string text)
        {
            this.firstEditor.SetValue(id, text);
            this.tabControl.SelectedIndex = 0;
            this.thirdEditor.Clear();
            this.secondEditor.Clear();
            this.activeTab = ObjectPairPanel.TabChoice.First;
        }

        public void ShowFirstEditor(ObjectId i, string text)
        {
            this.firstEditor.SetValue((uint)i, text);
            this.tabControl.SelectedIndex = 0;
            this.thirdEditor.Clear();
            this.secondEditor.Clear();
            this.activeTab = ObjectPairPanel.TabChoice.First;
        }

        /// <summary>
        /// This empties all three editors but leaves the selected page and activeTab unchanged.
        /// </summary>
        public void ClearAll()
        {
            this.firstEditor.Clear();
            this.thirdEditor.Clear();
            this.secondEditor.Clear();
        }

        /// <summary>
        /// The result wraps the editor's current uint id with ObjectId.Create, whatever page is
        /// active.
        /// </summary>
        public ObjectId GetThirdObjectId()
        {
            return ObjectId.Create(this.thirdEditor.CurrentId);
        }

        public ObjectId GetSecondObjectId()
        {
            return ObjectId.Create(this.secondEditor.CurrentId);
        }

        public ObjectId GetFirstObjectId()
        {
            return ObjectId.Create(this.firstEditor.CurrentId);
        }

        /// <summary>
        /// The text getters return each editor's ValueText directly. They do not check which tab is
        /// active.
        /// </summary>
        public string GetThirdText()
        {
            return this.thirdEditor.ValueText;
        }

        public string GetSecondText()
        {
            return this.secondEditor.ValueText;
        }

        public string GetFirstText()
        {
            return this.firstEditor.ValueText;
        }

        /// <summary>
        /// The components container is disposed only on an explicit Dispose call, not during
        /// finalization. Then the base class releases the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the controls are built and resumed at the end. On the second
        /// page, the third editor sits at the top (y 6) and the second editor below it (y 64).
        /// Editor events are wired here to the relay handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new TabControl();
            this.instancePage = new TabPage();
            this.firstEditor = new IdInputBox();
            this.typeMarkPage = new TabPage();
            this.secondEditor = new IdInputBox();
            this.thirdEditor = new IdInputBox();
            this.tabControl.SuspendLayout();
            this.instancePage.SuspendLayout();
            this.typeMarkPage.SuspendLayout();
            base.SuspendLayout();
            this.tabControl.Controls.Add(this.instancePage);
            this.tabControl.Controls.Add(this.typeMarkPage);
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Location = new Point(0, 0);
            this.tabControl.Name = "mainTabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(300, 147);
            this.tabControl.TabIndex = 0;
            this.instancePage.Controls.Add(this.firstEditor);
            this.instancePage.Location = new Point(4, 22);
            this.instancePage.Name = "byProfilePage";
            this.instancePage.Padding = new Padding(3);
            this.instancePage.Size = new Size(292, 121);
            this.instancePage.TabIndex = 0;
            this.instancePage.Text = "По экземплярам профилей";
            this.instancePage.UseVisualStyleBackColor = true;
            this.firstEditor.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.firstEditor.CaptionText = "Профиль:";
            this.firstEditor.Location = new Point(6, 6);
            this.firstEditor.Name = "byProfileRefenceSelector";
            this.firstEditor.Padding = new Padding(5);
            this.firstEditor.Size = new Size(280, 52);
            this.firstEditor.TabIndex = 0;
            this.firstEditor.ValueSet += new IdInputBox.ValueHandler(this.OnFirstValueSet);
            this.firstEditor.ValueCleared += new IdInputBox.ValueHandler(this.OnFirstValueCleared);
            this.typeMarkPage.Controls.Add(this.secondEditor);
            this.typeMarkPage.Controls.Add(this.thirdEditor);
            this.typeMarkPage.Location = new Point(4, 22);
            this.typeMarkPage.Name = "byProfileTypeMarkPage";
            this.typeMarkPage.Padding = new Padding(3);
            this.typeMarkPage.Size = new Size(292, 121);
            this.typeMarkPage.TabIndex = 1;
            this.typeMarkPage.Text = "По типоразмерам и маркам";
            this.typeMarkPage.UseVisualStyleBackColor = true;
            this.secondEditor.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.secondEditor.CaptionText = "Профиль:";
            this.secondEditor.Location = new Point(6, 64);
            this.secondEditor.Name = "markRefenceSelector";
            this.secondEditor.Padding = new Padding(5);
            this.secondEditor.Size = new Size(280, 52);
            this.secondEditor.TabIndex = 0;
            this.secondEditor.ValueSet += new IdInputBox.ValueHandler(this.OnSecondValueSet);
            this.secondEditor.ValueCleared += new IdInputBox.ValueHandler(this.OnSecondValueCleared);
            this.thirdEditor.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.thirdEditor.CaptionText = "Профиль:";
            this.thirdEditor.Location = new Point(6, 6);
            this.thirdEditor.Name = "profileTypeRefenceSelector";
            this.thirdEditor.Padding = new Padding(5);
            this.thirdEditor.Size = new Size(280, 52);
            this.thirdEditor.TabIndex = 0;
            this.thirdEditor.ValueSet += new IdInputBox.ValueHandler(this.OnThirdValueSet);
            this.thirdEditor.ValueCleared += new IdInputBox.ValueHandler(this.OnThirdValueCleared);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.tabControl);
            base.Name = "ProfileSelectorControl";
            base.Size = new Size(300, 147);
            this.tabControl.ResumeLayout(false);
            this.instancePage.ResumeLayout(false);
            this.typeMarkPage.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The declared order gives None 0, Second 1, First 2 and Unknown 3.
        /// </summary>
        public enum TabChoice
        {
            None,
            Second,
            First,
            Unknown
        }
    }
}
