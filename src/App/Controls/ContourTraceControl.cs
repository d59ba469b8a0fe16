/*
 * A tabbed WinForms panel holding four ObjectHolder lists, each on its own tab, turns list
 * activity into item events tagged with the tab it came from; a separate button swaps the current
 * fragment. Callers fill and empty the lists by id through the Add/Remove methods, subscribe
 * through the Add...Handler methods and read the active tab with GetCurrentTab. The tab control's
 * selection handler and SelectTab keep that tab in step. Each list's selected, deselected and
 * removed notifications pass through Fire helpers that stay quiet while SilentMode is true, but
 * tab switches and checkbox changes ignore that flag. Tab indexes 0 to 3 map to First, Second,
 * Third and Fourth by explicit comparisons, because the enum's numeric values do not follow that
 * order. ContourTraceButton holds the current FragmentBase and, on click, replaces it with one
 * from the model's fragment provider while carrying the display name across.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Dialogs;
using Localization;
using Localization2;
using App.Fragments;
using App.Model.Processing;
using App.Config;

namespace App.Controls
{
    public class ContourTraceControl : UserControl
    {
        /// <summary>
        /// Values are matched by name everywhere in this control, never cast to a tab index: First
        /// is index 0 and numeric 3, Third is index 2 and numeric 1, so converting one into the
        /// other numerically would pick the wrong page.
        /// </summary>
        public enum ActiveTab
        {
            Unknown = 0,
            Third = 1,
            Second = 2,
            First = 3,
            Fourth = 4
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl contourTraceTab;
        private System.Windows.Forms.TabPage reconstructTab;
        private System.Windows.Forms.TabPage addNewContourTab;
        private System.Windows.Forms.TabPage partManagementTab;
        private ObjectHolder istList;
        private ObjectHolder addNewContourList;
        private ObjectHolder partsList;
        private System.Windows.Forms.TabPage modifyPartsTab;
        private ObjectHolder modifyPartsList;
        private System.Windows.Forms.CheckBox istToggle;
        private System.Windows.Forms.CheckBox modifyPartsNewPartToggle;

        /// <summary>
        /// Starts as Third while the tab control starts at index 0, so GetCurrentTab and
        /// IsSelectionChecked report Third until the first selection change or SelectTab call
        /// updates this field.
        /// </summary>
        private ActiveTab currentTab = ActiveTab.Third;
        #region Public delegate and event methods
        /// <summary>
        /// The id is the list item id passed through unchanged from the ObjectHolder, and the tab
        /// says which of the four lists raised it.
        /// </summary>
        public delegate void ItemEventHandler(object sender, uint id, ActiveTab tab);

        /// <summary>
        /// Raised when an item in any list is selected, through FireItemAction.
        /// </summary>
        private event ItemEventHandler itemAction;

        /// <summary>
        /// Raised when an item is deselected, through FireItemChanged.
        /// </summary>
        private event ItemEventHandler itemChanged;

        /// <summary>
        /// Raised when an item is removed from a list, through FireItemSelected; the event name
        /// does not match the list notification that triggers it.
        /// </summary>
        private event ItemEventHandler itemSelected;

        /// <summary>
        /// Raised by ChangeTab on every tab switch, regardless of SilentMode.
        /// </summary>
        private event EventHandler modeChanged;

        /// <summary>
        /// Shared by both checkboxes, so a subscriber cannot tell from the event alone which one
        /// changed; IsSelectionChecked resolves that through the current tab.
        /// </summary>
        private event EventHandler checkChanged;

        public void AddItemActionHandler(ItemEventHandler handler)
        {
            itemAction += handler;
        }

        public void RemoveItemActionHandler(ItemEventHandler handler)
        {
            itemAction -= handler;
        }

        public void AddItemChangedHandler(ItemEventHandler handler)
        {
            itemChanged += handler;
        }

        public void RemoveItemChangedHandler(ItemEventHandler handler)
        {
            itemChanged -= handler;
        }

        public void AddItemSelectedHandler(ItemEventHandler handler)
        {
            itemSelected += handler;
        }

        public void RemoveItemSelectedHandler(ItemEventHandler handler)
        {
            itemSelected -= handler;
        }

        public void AddModeChangedHandler(EventHandler handler)
        {
            modeChanged += handler;
        }

        public void RemoveModeChangedHandler(EventHandler handler)
        {
            modeChanged -= handler;
        }

        public void AddCheckChangedHandler(EventHandler handler)
        {
            checkChanged += handler;
        }

        public void RemoveCheckChangedHandler(EventHandler handler)
        {
            checkChanged -= handler;
        }

        #endregion

        #region Facilitator Members For External Modules
        // Determines if events should be fired or not. If true, "item events" will not be fired
        [
        Description( "Determines if events should be fired or not. If true, 'item events' will not be fired" ),
        Category( "ContourTraceControl" ),
        DisplayName( "Silent Mode" )
        ]
        public bool SilentMode
        {
            get
            {
                return this.silentMode;
            }
            set
            {
                this.silentMode = value;
            }
        }

        /// <summary>
        /// Reset to false in OnLoad, so a value set before the control is loaded does not survive
        /// loading.
        /// </summary>
        private bool silentMode = false;

        public ActiveTab GetCurrentTab()
        {
            return currentTab;
        }

        /// <summary>
        /// Only two tabs carry a checkbox: Third reads istToggle, which sits on the part management
        /// page at index 2, and First reads modifyPartsNewPartToggle, which sits on the reconstruct
        /// page at index 0; Second, Fourth and Unknown always give false.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsSelectionChecked
        {
            get
            {
                if ( currentTab == ActiveTab.Third )
                {
                    return istToggle.Checked;
                }
                else if ( currentTab == ActiveTab.First )
                {
                    return modifyPartsNewPartToggle.Checked;
                }
                return false;
            }
        }
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public uint[] FirstListItems
        {
            get
            {
                return istList.GetItemIds();
            }
        }
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public uint[] SecondListItems
        {
            get
            {
                return addNewContourList.GetItemIds();
            }
        }
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public uint[] ThirdListItems
        {
            get
            {
                return partsList.GetItemIds();
            }
        }
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public uint[] FourthListItems
        {
            get
            {
                return modifyPartsList.GetItemIds();
            }
        }

        #endregion

        #region Public Methods
        // block functions when previous actions are in progress
        public void DisableTab( ActiveTab tab )
        {
            // Pages are addressed by position, so this relies on the page order set in
            // InitializeComponent; graying the ForeColor only marks the page, and Unknown matches
            // no case and leaves every page as it is.
            switch ( tab )
            {
                case ActiveTab.Third: contourTraceTab.TabPages[2].Enabled = false; contourTraceTab.TabPages[2].ForeColor = System.Drawing.Color.Gray; break;

                case ActiveTab.Second: contourTraceTab.TabPages[1].Enabled = false; contourTraceTab.TabPages[1].ForeColor = System.Drawing.Color.Gray; break;

                case ActiveTab.First: contourTraceTab.TabPages[0].Enabled = false; contourTraceTab.TabPages[0].ForeColor = System.Drawing.Color.Gray; break;
                case ActiveTab.Fourth: contourTraceTab.TabPages[3].Enabled = false; contourTraceTab.TabPages[3].ForeColor = System.Drawing.Color.Gray; break;
            }
        }
        #endregion

        #region Public Methods Calling Subclasses
        /// <summary>
        /// Adding an id that already exists updates that item rather than duplicating it, as the
        /// AddOrUpdateItem call implies; parameters become the item objects later read back by
        /// GetFirstListItem.
        /// </summary>
        public void AddFirstListItem(uint id, String text, object[] parameters = null)
        {
            istList.AddOrUpdateItem( id, text, parameters );
        }
        public void AddSecondListItem(uint id, String text, object[] parameters = null)
        {
            addNewContourList.AddOrUpdateItem( id, text, parameters );
        }
        public void AddThirdListItem(uint id, String text, object[] parameters = null)
        {
            partsList.AddOrUpdateItem( id, text, parameters );
        }
        public void AddFourthListItem(uint id, String text, object[] parameters = null)
        {
            modifyPartsList.AddOrUpdateItem( id, text, parameters );
        }

        public void RemoveSecondListItem( uint id )
        {
            addNewContourList.RemoveItem( id );
        }
        /// <summary>
        /// The foreach evaluates SecondListItems once, so the loop walks the id array taken before
        /// the first removal; each removal can raise the list's removed notification and thus an
        /// itemSelected event unless SilentMode is on.
        /// </summary>
        public void RemoveAllSecondListItems()
        {
            foreach ( uint u in SecondListItems )
            {
                addNewContourList.RemoveItem( u );
            }
        }

        public void RemoveThirdListItem( uint id )
        {
            partsList.RemoveItem( id );
        }
        public void RemoveAllThirdListItems()
        {
            foreach ( uint u in ThirdListItems )
            {
                partsList.RemoveItem( u );
            }
        }

        public void RemoveFourthListItem( uint id )
        {
            modifyPartsList.RemoveItem( id );
        }
        public void RemoveAllFourthListItems()
        {
            foreach ( uint u in FourthListItems )
            {
                modifyPartsList.RemoveItem( u );
            }
        }

        public void RemoveFirstListItem( uint id )
        {
            istList.RemoveItem( id );
        }
        public void RemoveAllFirstListItems()
        {
            foreach ( uint u in FirstListItems )
            {
                istList.RemoveItem( u );
            }

        }
        /// <summary>
        /// Returns the objects stored with an id in the first list, the same array shape passed as
        /// parameters to AddFirstListItem.
        /// </summary>
        public object[] GetFirstListItem( uint id )
        {
            return istList.GetItemObjects( id );
        }

        #endregion

        #region Private Event Handlers

        /// <summary>
        /// Columns are built at Load rather than in the constructor, so the lists have their final
        /// setup from InitializeComponent and localize before their columns exist.
        /// </summary>
        private void OnControlLoad( object sender, EventArgs e )
        {
            modifyPartsList.CreateColumns();
            istList.CreateColumns();
            partsList.CreateColumns();
            addNewContourList.CreateColumns();
        }

        private void OnTabSelectedIndexChanged( object sender, EventArgs e )
        {
            // Any index outside 0 to 3, such as -1 when no page is selected, becomes
            // ActiveTab.Unknown.
            if ( contourTraceTab.SelectedIndex == 0 ) ChangeTab( ActiveTab.First ); else if ( contourTraceTab.SelectedIndex == 1 ) ChangeTab( ActiveTab.Second ); else if ( contourTraceTab.SelectedIndex == 2 ) ChangeTab( ActiveTab.Third ); else if ( contourTraceTab.SelectedIndex == 3 ) ChangeTab( ActiveTab.Fourth ); else ChangeTab( ActiveTab.Unknown );
        }

        // event firing
        private void ChangeTab( ActiveTab tab)
        {
            // currentTab is updated before modeChanged fires, so handlers calling GetCurrentTab or
            // IsSelectionChecked already see the new tab.
            currentTab = tab;
            if (modeChanged != null)
                modeChanged(this, new EventArgs());
        }

        #endregion

        #region Fired Events
        private void FireItemAction( uint id, ActiveTab tab)
        {
            // Suppression is checked before the null test, so while SilentMode is true no
            // subscriber runs even if handlers are attached; the same pattern guards
            // FireItemChanged and FireItemSelected.
            if (SilentMode == true) return; if (itemAction != null)
                itemAction(this, id, tab);
        }
        private void FireItemChanged( uint id, ActiveTab tab)
        {
            if (SilentMode == true) return; if (itemChanged != null)
                itemChanged(this, id, tab);
        }
        private void FireItemSelected( uint id, ActiveTab tab)
        {
            if (SilentMode == true) return; if (itemSelected != null)
                itemSelected(this, id, tab);
        }
        /// <summary>
        /// Each list wires three handlers the same way: selected goes to FireItemAction, deselected
        /// to FireItemChanged and removed to FireItemSelected, each stamped with that list's fixed
        /// tab.
        /// </summary>
        private void OnIstListItemSelected( object sender, uint id)
        {
            FireItemAction(id, ActiveTab.First);
        }

        private void OnIstListItemDeselected( object sender, uint id)
        {
            FireItemChanged(id, ActiveTab.First);
        }

        private void OnIstListItemRemoved( object sender, uint id)
        {
            FireItemSelected(id, ActiveTab.First);
        }

        private void OnAddNewContourListItemDeselected( object sender, uint id)
        {
            FireItemChanged(id, ActiveTab.Second);
        }

        private void OnAddNewContourListItemRemoved( object sender, uint id)
        {
            FireItemSelected(id, ActiveTab.Second);
        }

        private void OnAddNewContourListItemSelected( object sender, uint id)
        {
            FireItemAction(id, ActiveTab.Second);
        }

        private void OnPartsListItemDeselected( object sender, uint id)
        {
            FireItemChanged(id, ActiveTab.Third);
        }

        private void OnPartsListItemRemoved( object sender, uint id)
        {
            FireItemSelected(id, ActiveTab.Third);
        }

        private void OnPartsListItemSelected( object sender, uint id)
        {
            FireItemAction(id, ActiveTab.Third);
        }

        /// <summary>
        /// Raised whatever the new checked state is; receivers read the value through
        /// IsSelectionChecked, which only reports this box while the Third tab is current.
        /// </summary>
        private void OnIstToggleCheckedChanged( object sender, EventArgs e)
        {
            if (checkChanged != null)
                checkChanged(this, new EventArgs());
        }

        private void OnModifyPartsListItemSelected( object sender, uint id)
        {
            FireItemAction(id, ActiveTab.Fourth);
        }

        private void OnModifyPartsListItemRemoved( object sender, uint id)
        {
            FireItemSelected(id, ActiveTab.Fourth);

        }

        private void OnModifyPartsListItemDeselected( object sender, uint id)
        {
            FireItemChanged(id, ActiveTab.Fourth);
        }

        private void OnModifyPartsNewPartToggleCheckedChanged( object sender, EventArgs e)
        {
            if (checkChanged != null)
                checkChanged(this, new EventArgs());
        }
        #endregion

        #region Code Added

        /// <summary>
        /// localize runs after InitializeComponent so its resource texts replace the tab texts and
        /// list captions assigned there.
        /// </summary>
        public ContourTraceControl()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Centralized localization
            localize();
        }

        /// <summary>
        /// All four list captions share one resource, while both checkboxes share another.
        /// </summary>
        private void localize()
        {
            this.reconstructTab.Text = ResourceStrings2.ResourceText1002();
            this.istList.Caption = ResourceStrings2.LocalizedString076();

            this.addNewContourTab.Text = ResourceStrings2.ResourceText1033();
            this.addNewContourList.Caption = ResourceStrings2.LocalizedString076();

            this.partManagementTab.Text = ResourceStrings2.ResourceText1012();
            this.partsList.Caption = ResourceStrings2.LocalizedString076();

            this.istToggle.Text = ResourceStrings2.ResourceText169();
            this.modifyPartsTab.Text = ResourceStrings2.ResourceText1073();

            this.modifyPartsList.Caption = ResourceStrings2.LocalizedString076();
            this.modifyPartsNewPartToggle.Text = ResourceStrings2.ResourceText169();
        }

        /// <summary>
        /// Forces item events back on at load, after the base class has raised Load and so after
        /// OnControlLoad has built the columns.
        /// </summary>
        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );
            SilentMode = false;
        }

        /// <summary>
        /// Disposes the components container only on an explicit dispose, then lets the base class
        /// release the child controls.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion // Code Added

        #region New Public Methods


        /// <summary>
        /// currentTab is set first, then SelectedIndex; if the index actually changes, the tab
        /// control raises SelectedIndexChanged, which runs ChangeTab and fires modeChanged, but
        /// reselecting the current page changes nothing and fires no event. Unknown matches no
        /// branch and does nothing.
        /// </summary>
        public void SelectTab(ActiveTab tab)
        {
            if (tab == ActiveTab.Third)
            {
                currentTab = ActiveTab.Third;
                this.contourTraceTab.SelectedIndex = 2;
                this.contourTraceTab.SelectedTab = ( (System.Windows.Forms.TabPage) ( this.partManagementTab ) );
                return;
            }

            if (tab == ActiveTab.Second)
            {
                currentTab = ActiveTab.Second;
                this.contourTraceTab.SelectedIndex = 1;
                this.contourTraceTab.SelectedTab = ( (System.Windows.Forms.TabPage) ( this.addNewContourTab ) );
                return;
            }

            if (tab == ActiveTab.First)
            {
                currentTab = ActiveTab.First;
                this.contourTraceTab.SelectedIndex = 0;
                this.contourTraceTab.SelectedTab = ( (System.Windows.Forms.TabPage) ( this.reconstructTab ) );
                return;
            }

            if (tab == ActiveTab.Fourth)
            {
                currentTab = ActiveTab.Fourth;
                this.contourTraceTab.SelectedIndex = 3;
                this.contourTraceTab.SelectedTab = ( (System.Windows.Forms.TabPage) ( this.modifyPartsTab ) );
                return;
            }
        }
        #endregion // New Public Methods
        #region Reencapsulated

        /// <summary>
        /// Builds the tab control with its pages added in the order reconstruct, addNewContour,
        /// partManagement, modifyParts, which fixes the indexes 0 to 3 used by DisableTab,
        /// SelectTab and OnTabSelectedIndexChanged. It also attaches every list, checkbox, tab and
        /// Load handler, all inside a SuspendLayout and ResumeLayout pair.
        /// </summary>
        private void InitializeComponent()
        {
            contourTraceTab = new System.Windows.Forms.TabControl();
            reconstructTab = new System.Windows.Forms.TabPage();
            istList = new ObjectHolder();
            addNewContourTab = new System.Windows.Forms.TabPage();
            addNewContourList = new ObjectHolder();
            partManagementTab = new System.Windows.Forms.TabPage();
            partsList = new ObjectHolder();
            istToggle = new System.Windows.Forms.CheckBox();
            modifyPartsTab = new System.Windows.Forms.TabPage();
            modifyPartsList = new ObjectHolder();
            modifyPartsNewPartToggle = new System.Windows.Forms.CheckBox();
            contourTraceTab.SuspendLayout();
            reconstructTab.SuspendLayout();
            addNewContourTab.SuspendLayout();
            partManagementTab.SuspendLayout();
            modifyPartsTab.SuspendLayout();
            SuspendLayout();
            //
            // contourTraceTab
            //
            contourTraceTab.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            contourTraceTab.Controls.Add( reconstructTab );
            contourTraceTab.Controls.Add( addNewContourTab );
            contourTraceTab.Controls.Add( partManagementTab );
            contourTraceTab.Controls.Add( modifyPartsTab );
            contourTraceTab.Font = new System.Drawing.Font( Localization2.ResourceStrings.Ys(), (float) 9.75, ( ( System.Drawing.FontStyle ) ( System.Drawing.FontStyle.Bold ) ) );
            contourTraceTab.Location = new System.Drawing.Point( 0, 0 );
            contourTraceTab.Name = Localization2.ResourceStrings.aLy();
            contourTraceTab.SelectedIndex = 0;
            contourTraceTab.Size = new System.Drawing.Size( 300, 187 );
            contourTraceTab.TabIndex = 2;
            contourTraceTab.SelectedIndexChanged += new System.EventHandler( OnTabSelectedIndexChanged );
            //
            // reconstructTab
            //
            reconstructTab.AutoScroll = true;
            reconstructTab.Controls.Add( modifyPartsNewPartToggle );
            reconstructTab.Controls.Add( istList );
            reconstructTab.Font = new System.Drawing.Font( Localization2.ResourceStrings.Ys(), (float) 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            reconstructTab.Location = new System.Drawing.Point( 4, 25 );
            reconstructTab.Name = Localization2.ResourceStrings.aLZ();
            reconstructTab.Padding = new System.Windows.Forms.Padding( 3 );
            reconstructTab.Size = new System.Drawing.Size( 292, 158 );
            reconstructTab.TabIndex = 0;
            reconstructTab.Text = Localization2.ResourceStrings.aLz();
            reconstructTab.UseVisualStyleBackColor = true;
            //
            // istList
            //
            istList.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            istList.Caption = Localization2.ResourceStrings.alA();
            istList.Location = new System.Drawing.Point( 3, 3 );
            istList.Name = Localization2.ResourceStrings.ala();
            istList.Size = new System.Drawing.Size( 286, 129 );
            istList.TabIndex = 0;
            istList.AddItemSelectedHandler( new ObjectHolder.SelectionHandler( OnIstListItemSelected ) );
            istList.AddItemRemovedHandler( new ObjectHolder.RemovalHandler( OnIstListItemRemoved ) );
            istList.AddItemDeselectedHandler( new ObjectHolder.SelectionHandler( OnIstListItemDeselected ) );
            //
            // addNewContourTab
            //
            addNewContourTab.Controls.Add( addNewContourList );
            addNewContourTab.Font = new System.Drawing.Font( Localization2.ResourceStrings.Ys(), (float) 9 );
            addNewContourTab.Location = new System.Drawing.Point( 4, 25 );
            addNewContourTab.Name = Localization2.ResourceStrings.alB();
            addNewContourTab.Padding = new System.Windows.Forms.Padding( 3 );
            addNewContourTab.Size = new System.Drawing.Size( 292, 311 );
            addNewContourTab.TabIndex = 1;
            addNewContourTab.Text = Localization2.ResourceStrings.alb();
            addNewContourTab.UseVisualStyleBackColor = true;
            //
            // addNewContourList
            //
            addNewContourList.Caption = Localization2.ResourceStrings.alA();
            addNewContourList.Dock = System.Windows.Forms.DockStyle.Fill;
            addNewContourList.Location = new System.Drawing.Point( 3, 3 );
            addNewContourList.Name = Localization2.ResourceStrings.alC();
            addNewContourList.Size = new System.Drawing.Size( 286, 305 );
            addNewContourList.TabIndex = 0;
            addNewContourList.AddItemSelectedHandler( new ObjectHolder.SelectionHandler( OnAddNewContourListItemSelected ) );
            addNewContourList.AddItemRemovedHandler( new ObjectHolder.RemovalHandler( OnAddNewContourListItemRemoved ) );
            addNewContourList.AddItemDeselectedHandler( new ObjectHolder.SelectionHandler( OnAddNewContourListItemDeselected ) );
            //
            // partManagementTab
            //
            partManagementTab.Controls.Add( partsList );
            partManagementTab.Controls.Add( istToggle );
            partManagementTab.Font = new System.Drawing.Font( Localization2.ResourceStrings.Ys(), (float) 9 );
            partManagementTab.Location = new System.Drawing.Point( 4, 25 );
            partManagementTab.Name = Localization2.ResourceStrings.alc();
            partManagementTab.Padding = new System.Windows.Forms.Padding( 3 );
            partManagementTab.Size = new System.Drawing.Size( 292, 158 );
            partManagementTab.TabIndex = 2;
            partManagementTab.Text = Localization2.ResourceStrings.alD();
            partManagementTab.UseVisualStyleBackColor = true;
            //
            // partsList
            //
            partsList.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            partsList.Caption = Localization2.ResourceStrings.alA();
            partsList.Location = new System.Drawing.Point( 3, 3 );
            partsList.Name = Localization2.ResourceStrings.ald();
            partsList.Size = new System.Drawing.Size( 286, 129 );
            partsList.TabIndex = 0;
            partsList.AddItemSelectedHandler( new ObjectHolder.SelectionHandler( OnPartsListItemSelected ) );
            partsList.AddItemRemovedHandler( new ObjectHolder.RemovalHandler( OnPartsListItemRemoved ) );
            partsList.AddItemDeselectedHandler( new ObjectHolder.SelectionHandler( OnPartsListItemDeselected ) );
            //
            // istToggle
            //
            istToggle.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            istToggle.AutoSize = true;
            istToggle.Location = new System.Drawing.Point( 3, 133 );
            istToggle.Name = Localization2.ResourceStrings.alE();
            istToggle.Size = new System.Drawing.Size( 81, 19 );
            istToggle.TabIndex = 1;
            istToggle.Text = Localization2.ResourceStrings.ale();
            istToggle.UseVisualStyleBackColor = true;
            istToggle.CheckedChanged += new System.EventHandler( OnIstToggleCheckedChanged );
            //
            // modifyPartsTab
            //
            modifyPartsTab.Controls.Add( modifyPartsList );
            modifyPartsTab.Font = new System.Drawing.Font( Localization2.ResourceStrings.Ys(), (float) 9.75, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            modifyPartsTab.Location = new System.Drawing.Point( 4, 25 );
            modifyPartsTab.Name = Localization2.ResourceStrings.alF();
            modifyPartsTab.Size = new System.Drawing.Size( 292, 311 );
            modifyPartsTab.TabIndex = 3;
            modifyPartsTab.Text = Localization2.ResourceStrings.aGx();
            modifyPartsTab.UseVisualStyleBackColor = true;
            //
            // modifyPartsList
            //
            modifyPartsList.Caption = Localization2.ResourceStrings.alA();
            modifyPartsList.Dock = System.Windows.Forms.DockStyle.Fill;
            modifyPartsList.Font = new System.Drawing.Font( Localization2.ResourceStrings.Ys(), (float) 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            modifyPartsList.Location = new System.Drawing.Point( 0, 0 );
            modifyPartsList.Margin = new System.Windows.Forms.Padding( 4 );
            modifyPartsList.Name = Localization2.ResourceStrings.alf();
            modifyPartsList.Size = new System.Drawing.Size( 292, 311 );
            modifyPartsList.TabIndex = 0;
            modifyPartsList.AddItemSelectedHandler( new ObjectHolder.SelectionHandler( OnModifyPartsListItemSelected ) );
            modifyPartsList.AddItemRemovedHandler( new ObjectHolder.RemovalHandler( OnModifyPartsListItemRemoved ) );
            modifyPartsList.AddItemDeselectedHandler( new ObjectHolder.SelectionHandler( OnModifyPartsListItemDeselected ) );
            //
            // modifyPartsNewPartToggle
            //
            modifyPartsNewPartToggle.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            modifyPartsNewPartToggle.AutoSize = true;
            modifyPartsNewPartToggle.Location = new System.Drawing.Point( 3, 136 );
            modifyPartsNewPartToggle.Name = Localization2.ResourceStrings.alG();
            modifyPartsNewPartToggle.Size = new System.Drawing.Size( 81, 19 );
            modifyPartsNewPartToggle.TabIndex = 2;
            modifyPartsNewPartToggle.Text = Localization2.ResourceStrings.ale();
            modifyPartsNewPartToggle.UseVisualStyleBackColor = true;
            modifyPartsNewPartToggle.CheckedChanged += new System.EventHandler( OnModifyPartsNewPartToggleCheckedChanged );
            //
            // ContourTraceControl
            //
            AutoScaleDimensions = new System.Drawing.SizeF( (float) 6, (float) 13 );
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add( contourTraceTab );
            Name = Localization2.ResourceStrings.alg();
            Size = new System.Drawing.Size( 300, 190 );
            Load += new System.EventHandler( OnControlLoad );
            contourTraceTab.ResumeLayout( false );
            reconstructTab.ResumeLayout( false );
            reconstructTab.PerformLayout();
            addNewContourTab.ResumeLayout( false );
            partManagementTab.ResumeLayout( false );
            partManagementTab.PerformLayout();
            modifyPartsTab.ResumeLayout( false );
            ResumeLayout( false );
        }
        #endregion

    }

    /// <summary>
    /// A button that shows the current fragment's category and label, and holds its own reference
    /// to the fragment it last showed.
    /// </summary>
    public class ContourTraceButton : Button
    {
        #region Accessors
        /// <summary>
        /// The fragment captured at construction, by ResetSession or by a successful click; OnClick
        /// reads its display name.
        /// </summary>
        FragmentBase session = null;
        public FragmentBase GetSession() {
            return session;
        }
        #endregion // Accessors

        #region Methods
        /// <summary>
        /// The LicenseManager check is what works inside the constructor, where the button has no
        /// parent or Site yet; the parent walk covers later calls once the button sits in a
        /// designer-hosted form.
        /// </summary>
        public bool IsInDesignMode() {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return true;

            for (Control p = this; p != null; p = p.Parent) {
                if (p.Site != null && p.Site.DesignMode)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The label is skipped in the designer, but session is still taken from
        /// FragmentBase.GetCurrent there.
        /// </summary>
        public ContourTraceButton() {
            if (!IsInDesignMode()) {
                this.Text = FragmentBase.GetCurrent().GetCategory() + Localization2.ResourceStrings.aDY() + FragmentBase.GetCurrent().GetLabelText();
            }

            session = FragmentBase.GetCurrent();
        }

        /// <summary>
        /// Does the same as the constructor, letting a caller resync text and session after the
        /// current fragment changed elsewhere.
        /// </summary>
        public void ResetSession() {
            if (!IsInDesignMode()) {
                this.Text = FragmentBase.GetCurrent().GetCategory() + Localization2.ResourceStrings.aDY() + FragmentBase.GetCurrent().GetLabelText();
            }

            session = FragmentBase.GetCurrent();
        }
        #endregion // Methods
        #region Overrides
        /// <summary>
        /// The display name is read from the held session before the provider result is applied,
        /// then written back onto whichever fragment ends up current. On a successful result the
        /// new fragment becomes current and this button's text and session follow it; otherwise the
        /// old current fragment just gets its own session's name.
        /// </summary>
        protected override void OnClick( EventArgs e )
        {
            IResource<FragmentBase> result = ModelProviders.GetFragmentProvider().Invoke();

            // Save variables
            string name = session.GetDisplayName();

            // ResetSuffixOptions receives the provider result before the GetNullable check, so it
            // runs whether or not the result is then adopted.
            VectorMath.ResetSuffixOptions( result );

            // Only a result whose GetNullable is true replaces the current fragment.
            if ( result.GetNullable(  ) == true ) 
            {
                result.GetCurrentTarget(  ).SetDisplayName(  name );
                FragmentBase.SetCurrent( result.GetCurrentTarget(  ) );

                this.Text = FragmentBase.GetCurrent(  ).GetCategory(  ) + Localization2.ResourceStrings.aDY(  ) + FragmentBase.GetCurrent(  ).GetLabelText(  );
                session = result.GetCurrentTarget(  );
            }

            // Restore variables
            FragmentBase.GetCurrent(  ).SetDisplayName( name );
            // The base Click event is raised last, so Click subscribers see the updated current
            // fragment and button text.
            base.OnClick( e );
        }
        #endregion // Overrides
    }
}
