using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using App.Config;
using App.Model.Processing;
using Localization2;

namespace Dialogs
{
    /// <summary>
    /// Удерживатель объектов с элементом управления DataGridView
    /// </summary>
    [DesignTimeVisible( true )]
    [Category( "Containers" )]
    [Description( "Can hold object by id's." )]
    [Designer( "System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof( IDesigner ) )]
    public class ObjectHolder
        : UserControl
    {
        #region Поля и свойства

        /// <summary>
        /// Set by every add, update or removal, and cleared only by GetItemIds, so IsDirty reports
        /// changes since the id list was last read.
        /// </summary>
        bool m_is_modified = false;

        /// <summary>
        /// Id of the row last reported through ItemSelected. Zero means nothing has been reported
        /// yet, because getIdFromRow also returns zero for a row without a valid id.
        /// </summary>
        uint m_selecteddFragment = 0;

        /// <summary>
        /// Получить или установить надпись над удерживателем объектов
        /// </summary>
        [Description( "Gets or sets the caption" ),
        DisplayName( "Caption" ),
        Category( "Object Holder" )]
        public string Caption
        {
            get
            {
                return grbMain.Text;
            }
            set
            {
                grbMain.Text = value;
            }
        }

        #endregion

        #region События

        /// <summary>
        /// Sender is this holder and id is the object id that was taken out of the list.
        /// </summary>
        public delegate void RemovalHandler( object obj, uint id );

        /// <summary>
        /// Used for both selection and deselection. Sender is this holder and id is the affected
        /// object id.
        /// </summary>
        public delegate void SelectionHandler( object obj, uint id );

        /// <summary>
        /// Добавлено или удалено ли что-нибудь с момента последнего получения списка id
        /// </summary>
        /// <returns></returns>
        public bool IsDirty()
        {
            return m_is_modified;
        }

        /// <summary>
        /// Событие удаления элемента из удерживателя объектов
        /// </summary>
        event RemovalHandler ItemRemoved;

        /// <summary>
        /// Событие выбора элемента удерживателя объектов
        /// </summary>
        event SelectionHandler ItemSelected;

        /// <summary>
        /// Событие снятия выбора с элемента удерживателя объектов
        /// </summary>
        event SelectionHandler ItemDeselected;

        /// <summary>
        /// Регистрация обработки события удаления элемента из удерживателя объектов
        /// </summary>
        /// <param name="handler">Метод обработки</param>
        public void AddItemRemovedHandler( RemovalHandler handler )
        {
            ItemRemoved += handler;
        }


        /// <summary>
        /// Удаление обработки события удаления элемента из удерживателя объектов
        /// </summary>
        /// <param name="handler">Метод обработки</param>
        public void RemoveItemRemovedHandler( RemovalHandler handler )
        {
            ItemRemoved -= handler;
        }

        /// <summary>
        /// Регистрация обработки события выбора элемента
        /// </summary>
        /// <param name="handler">Метод обработки</param>
        public void AddItemSelectedHandler( SelectionHandler handler )
        {
            ItemSelected += handler;
        }

        /// <summary>
        /// Удаление обработки события выбора элемента
        /// </summary>
        /// <param name="handler">Метод обработки</param>
        public void RemoveItemSelectedHandler( SelectionHandler handler )
        {
            ItemSelected -= handler;
        }

        /// <summary>
        /// Регистрация обработки события снятия выбора с элемента
        /// </summary>
        /// <param name="handler">Метод обработки</param>
        public void AddItemDeselectedHandler( SelectionHandler handler )
        {
            ItemDeselected += handler;
        }

        /// <summary>
        /// Удаление обработки события снятия выбора с элемента
        /// </summary>
        /// <param name="handler">Метод обработки</param>
        public void RemoveItemDeselectedHandler( SelectionHandler handler )
        {
            ItemDeselected -= handler;
        }

        #endregion

        /// <summary>
        /// Класс для хранения объектов
        /// </summary>
        public class HolderItem
        {
            uint m_objectId;

            string m_description;

            object[] m_parameters;

            /// <summary>
            /// get ObjectId
            /// </summary>
            /// <returns></returns>
            public uint GetId()
            {
                return m_objectId;
            }

            /// <summary>
            /// get description
            /// </summary>
            /// <returns></returns>
            public string GetCaption()
            {
                return m_description;
            }

            /// <summary>
            /// set description
            /// </summary>
            /// <param name="value"></param>
            public void SetCaption( string value )
            {
                m_description = value;
            }

            /// <summary>
            /// get parameters
            /// </summary>
            /// <returns></returns>
            public object[] GetObjects()
            {
                return m_parameters;
            }

            /// <summary>
            /// set parameters
            /// </summary>
            /// <param name="value"></param>
            public void SetObjects( object[] value )
            {
                m_parameters = value;
            }

            /// <summary>
            /// Parameters may be null, and GetObjects then returns null as well.
            /// </summary>
            internal HolderItem( uint id_, string description_, object[] parameters_ = null )
            {
                m_objectId = id_;
                m_description = description_;
                m_parameters = parameters_;
            }

            #region Equals

            /// <summary>
            /// Overload '==' operator
            /// </summary>
            /// <param name="a"></param>
            /// <param name="b"></param>
            /// <returns></returns>
            public static bool operator ==( HolderItem a, HolderItem b )
            {
                // If boths are null then it is TRUE
                if( (object)a == null && (object)b == null )
                    return true;

                // If one of these are null then it is FALSE
                if( (object)a == null || (object)b == null )
                    return false;

                // Both sides are non-null here because the casts to object above skip this
                // overloaded operator, which would otherwise recurse.
                return a.m_objectId == b.m_objectId;
            }

            /// <summary>
            /// Overload '!=' operator
            /// </summary>
            /// <param name="a"></param>
            /// <param name="b"></param>
            /// <returns></returns>
            public static bool operator !=( HolderItem a, HolderItem b )
            {
                // Defined through == so that the null handling stays in one place.
                return !( a == b );
            }
            #endregion
        }

        /// <summary>
        /// Список объектов которые будут храниться
        /// </summary>
        List<HolderItem> objectsList = new List<HolderItem>();

        /// <summary>
        /// Создать экземпляр
        /// </summary>
        public ObjectHolder()
        {
            InitializeComponent();
        }

        #region Public methods

        /// <summary>
        /// Установить наименование удержателя объектов
        /// </summary>
        /// <param name="name"></param>
        [Obsolete]
        public void SetCaption( string name )
        {
            grbMain.Text = name;
        }

        /// <summary>
        /// Получить наименование удержателя объектов
        /// </summary>
        /// <returns></returns>
        [Obsolete]
        public string GetCaption()
        {
            return grbMain.Text;
        }


        /// <summary>
        /// Добавить объект по ID с параметрами.
        /// </summary>
        /// <param name="id">id объекта</param>
        /// <param name="description">Описание объекта</param>
        /// <param name="parameters"></param>
        public void AddOrUpdateItem( uint id, string description, object[] parameters = null )
        {
            HolderItem element = objectsList.Find( item => item.GetId() == id );
            if ( element == null )
            {
                objectsList.Add( new HolderItem( id, description, parameters ) );
                DataGridViewRow row = new DataGridViewRow();
                // CreateCells needs the grid's columns to exist, so CreateColumns must run before
                // the first add. Cell 2 is later replaced by the image button.
                row.CreateCells( onormativeHolder );
                row.Cells[0].Value = id;
                row.Cells[1].Value = description;

                ImageButtonCell cellRemove = new ImageButtonCell();
                cellRemove.SetImage( ImageResources.GetFifthBitmap() );

                row.Cells[2] = cellRemove;
                onormativeHolder.Rows.Add( row );
            }
            else // Обновление описания у объекта если она уже есть
            {
                // Обновление объекта
                foreach ( DataGridViewRow row in onormativeHolder.Rows )
                {
                    uint currentId = this.getIdFromRow( row );
                    // getIdFromRow yields zero for rows it cannot parse, so zero is never matched
                    // against a real id.
                    if ( currentId != 0 && currentId == id )
                    {
                        row.Cells[1].Value = description;
                        break;
                    }
                }

                element.SetCaption( description );
                element.SetObjects( parameters );
            }

            m_is_modified = true;
        }

        /// <summary>
        /// Удалить объект по id
        /// </summary>
        /// <param name="id">id объекта</param>
        public void RemoveItem( uint id )
        {
            for ( int i = 0; i < objectsList.Count; i++ )
            {
                if ( objectsList[i].GetId() == id )
                {
                    // The flag is set only when a match exists, so removing an unknown id leaves
                    // IsDirty unchanged.
                    m_is_modified = true;
                    // Удаление из семейства.
                    for ( int j = 0; j < onormativeHolder.Rows.Count; j++ )
                    {
                        // The row may already be gone when called from the remove-button handler.
                        // The search then finds nothing and the list entry is still removed.
                        uint current = getIdFromRow( onormativeHolder.Rows[ j ] );
                        if ( id == current )
                        {
                            onormativeHolder.Rows.RemoveAt( j );
                            break;
                        }
                    }

                    // The loop keeps running after this RemoveAt. Ids are unique in the list, so
                    // the element that shifts into index i cannot match.
                    objectsList.RemoveAt( i );
                    if ( ItemRemoved != null )
                    {
                        // Raised after both the list and the grid are updated, so handlers see the
                        // final state.
                        ItemRemoved( this, id );
                    }
                }
            }
        }

        /// <summary>
        /// Получить список из id всех объектов в удерживателе
        /// </summary>
        public uint[] GetItemIds()
        {
            List<uint> ids = new List<uint>();
            foreach ( HolderItem item in objectsList )
            {
                ids.Add( item.GetId() );
            }

            m_is_modified = false;
            return ids.ToArray();
        }

        /// <summary>
        /// Получить параметры с которыми был добавлен объект.
        /// </summary>
        /// <param name="objectId">id объекта</param>
        public object[] GetItemObjects( uint objectId )
        {
            HolderItem findedobjectHolder = objectsList.Find( item => item.GetId() == objectId );
            if ( findedobjectHolder != null )
            {
                return findedobjectHolder.GetObjects();
            }

            return null;
        }

        /// <summary>
        /// Удалить последний объект из удерживателя
        /// </summary>
        public void RemoveLastItem()
        {
            if ( objectsList.Count > 0 )
            {
                HolderItem removedObj = objectsList[objectsList.Count - 1];
                m_is_modified = true;
                for ( int j = 0; j < onormativeHolder.Rows.Count; j++ )
                {
                    if ( getIdFromRow( onormativeHolder.Rows[ j ] ) == removedObj.GetId() )
                    {
                        onormativeHolder.Rows.RemoveAt( j );
                        break;
                    }
                }
                objectsList.RemoveAt( objectsList.Count - 1 );
                if ( ItemRemoved != null )
                {
                    ItemRemoved( this, removedObj.GetId() );
                }
            }
        }

        #endregion

        /// <summary>
        /// Добавляем колонки на DataGridView
        /// </summary>
        public void CreateColumns()
        {
            DataGridViewTextBoxColumn idColumn = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn descriptionColumn = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn editColumn = new DataGridViewButtonColumn();

            idColumn.HeaderText = ResourceStrings.CachedText004();
            // The id stays in a hidden column so rows can be mapped back to objects without
            // showing the id.
            idColumn.Visible = false;
            idColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;

            descriptionColumn.HeaderText = ResourceStrings.adH();
            editColumn.HeaderText = ResourceStrings.ajc();

            descriptionColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            editColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            editColumn.Width = 20;

            onormativeHolder.Columns.Add( idColumn );
            onormativeHolder.Columns.Add( descriptionColumn );
            onormativeHolder.Columns.Add( editColumn );
        }

        /// <summary>
        /// Срабатывает при загрузке элемента управления
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void objectsList_Load( object sender, EventArgs e )
        {

        }

        /// <summary>
        /// Срабатывает при добавлении новой строки
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void objectsList_RowsAdded( object sender, DataGridViewRowsAddedEventArgs e )
        {
        }

        /// <summary>
        /// Fires ItemDeselected for the previously reported id before ItemSelected for the new one.
        /// Rows without a parseable non-zero id are ignored and raise neither event.
        /// </summary>
        void onormativeHolder_SelectionChanged( object sender, EventArgs e )
        {
            // Нет выбранной строки.
            if ( onormativeHolder.SelectedRows == null || onormativeHolder.SelectedRows.Count <= 0 )
                return;

            DataGridViewRow row = onormativeHolder.SelectedRows[0];
            if ( row == null || row.Index < 0 || row.Cells == null
                || row.Cells.Count <= 0 || row.Cells[0] == null || row.Cells[0].Value == null ||
                 String.IsNullOrEmpty( row.Cells[0].Value.ToString() ) )
                return;

            if ( m_selecteddFragment != 0 )
            {
                if ( ItemDeselected != null )
                {
                    ItemDeselected( this, m_selecteddFragment );
                }
            }

            // m_selecteddFragment is updated only when the new id is valid. A deselect can
            // therefore be raised again for the same id on a later change.
            uint val = getIdFromRow( row );
            if ( val != 0 )
            {
                m_selecteddFragment = val;

                if ( ItemSelected != null )
                {
                    ItemSelected( this, val );
                }
            }
        }

        /// <summary>
        /// Получить id из строки таблицы
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private uint getIdFromRow( DataGridViewRow row )
        {
            uint res = 0;
            string strval = row.Cells[0].Value.ToString();
            uint outVal = 0;
            if ( uint.TryParse( strval, out outVal ) )
            {
                res = outVal;
            }
            return res;
        }

        /// <summary>
        /// Получить id из одной из строк таблицы по индексу
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        private uint getIdFromRow( int rowIndex )
        {
            uint res = 0;
            if ( rowIndex >= 0 && rowIndex < onormativeHolder.Rows.Count )
            {
                DataGridViewRow row = onormativeHolder.Rows[rowIndex];
                if ( row != null && row.Index >= 0 && row.Cells != null &&
                    row.Cells.Count > 0 && row.Cells[0] != null && row.Cells[0].Value != null &&
                     !String.IsNullOrEmpty( row.Cells[0].Value.ToString() ) )
                {
                    res = getIdFromRow( row );
                }
            }
            return res;
        }

        /// <summary>
        /// Bound to CellClick. Column 2 holds the remove button, so a click there removes that
        /// row's object.
        /// </summary>
        void oHolder_CellMouseUp( object sender, DataGridViewCellEventArgs e )
        {
            // Нужна кнопка в колонке
            if ( e.RowIndex >= 0 && e.ColumnIndex == 2 )
            {
                uint idToRemove = this.getIdFromRow( e.RowIndex );
                // The row is removed only when its id is still in the list, which keeps the grid
                // and the list from diverging.
                if ( idToRemove != 0
                    && objectsList.Find( item => item.GetId() == idToRemove ) != null )
                {
                    // The row is dropped here by index, first. RemoveItem then searches the grid
                    // by id, finds nothing, and only updates the list and raises ItemRemoved.
                    onormativeHolder.Rows.RemoveAt( e.RowIndex );
                    this.RemoveItem( idToRemove );
                }
            }
        }

        #region Обязательные методы

        /// <summary>
        /// Освобождение всех ресурсов
        /// </summary>
        /// <param name="disposing">значение равно true если управляемые ресурсы следует освободить; иначе - false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        GroupBox grbMain;
        DataGridView onormativeHolder;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grbMain = new System.Windows.Forms.GroupBox();
            this.onormativeHolder = new System.Windows.Forms.DataGridView();
            this.grbMain.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.onormativeHolder ) ).BeginInit();
            this.SuspendLayout();
            // 
            // grbMain
            // 
            this.grbMain.Controls.Add( this.onormativeHolder );
            this.grbMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grbMain.Location = new System.Drawing.Point(0, 0);
            this.grbMain.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.grbMain.Name = ResourceStrings.ajD();
            this.grbMain.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.grbMain.Size = new System.Drawing.Size(300, 128);
            this.grbMain.TabIndex = 0;
            this.grbMain.TabStop = false;
            this.grbMain.Text = ResourceStrings.ajd();
            // 
            // onormativeHolder
            // 
            this.onormativeHolder.AllowUserToAddRows = false;
            this.onormativeHolder.AllowUserToDeleteRows = false;
            this.onormativeHolder.AllowUserToResizeColumns = false;
            this.onormativeHolder.AllowUserToResizeRows = false;
            this.onormativeHolder.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.onormativeHolder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.onormativeHolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.onormativeHolder.Location = new System.Drawing.Point(0, 18);
            this.onormativeHolder.MultiSelect = false;
            this.onormativeHolder.Name = ResourceStrings.ajE();
            this.onormativeHolder.RowHeadersVisible = false;
            this.onormativeHolder.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.onormativeHolder.Size = new System.Drawing.Size(300, 110);
            this.onormativeHolder.TabIndex = 0;
            this.onormativeHolder.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.oHolder_CellMouseUp);
            this.onormativeHolder.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.objectsList_RowsAdded);
            this.onormativeHolder.SelectionChanged += new System.EventHandler(this.onormativeHolder_SelectionChanged);
            // 
            // objectHolder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.grbMain );
            this.Name = ResourceStrings.aje();
            this.Size = new System.Drawing.Size(300, 128);
            this.Load += new System.EventHandler(this.objectsList_Load);
            this.grbMain.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.onormativeHolder ) ).EndInit();
            this.ResumeLayout( false );

        }

        #endregion
        #endregion
    }
}
