/*
 * Shows a dialog that lets the user pick one operation from a 3D document. On Load it builds a
 * dictionary of named groups: the fragment-file groups from OperationGrouper, plus one group for
 * separations and one for sheet fragments. The tree shows one node per group key. Selecting a node
 * refills operationsTable with that group's operations, leaving out any excluded types, and the
 * text box narrows the visible rows through a RowFilter on operationsTableDataView. Each row
 * stores the object id as text in a hidden third column, which getModelObject parses back into a
 * model object. Grid selection mirrors into the document's selection, and btnOk_Click stores a
 * chosen operation for SelectedOperation to return after the form closes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using App.Config;
using App.Dialogs;
using Dimensioning;
using Localization2;
using TFlex.Model;

namespace Dialogs
{
    /// <summary>
    /// Диалог, отображающий дерево всех операций, сгруппированных по разделам, 
    /// после закрытия диалога выбранная операция доступна через SelectedOperation
    /// </summary>
    public class ObjectPickerForm : Form
    {
        /// <summary>
        /// Получить выбранную операцию
        /// </summary>
        /// <returns>выбранная операция или null</returns>
        public TFlex.Model.Model3D.Operation SelectedOperation()
        {
            // Holds the value btnOk_Click stored. It stays null until that handler resolves an
            // Operation from the selected row.
            return m_operation;
        }

        /// <summary>
        /// file
        /// </summary>
        private TFlex.Model.Document file;

        /// <summary>
        /// Таблица содержащая данные по операциям
        /// </summary>
        private DataTable operationsTable;
        /// <summary>
        /// Это представление данных из таблицы operationsTable 
        /// с фильтром, в котором ведется поиск по наименованиям.
        /// </summary>
        private DataView operationsTableDataView;

        /// <summary>
        /// Выбранная операция, возможно будет равна null
        /// </summary>
        TFlex.Model.Model3D.Operation m_operation;

        /// <summary>
        /// Получить список типов объектов, исключаемых из диалога
        /// </summary>
        /// <returns></returns>
        public List<ObjectType> AllowedTypes()
        {
            // Returns the same list instance that addRow checks, so types a caller adds here are
            // filtered out of every table refill that happens afterwards.
            return excludeObjectTypes;
        }

        /// <summary>
        /// create an instance
        /// </summary>
        /// <param name="file_">file</param>
        public ObjectPickerForm( TFlex.Model.Document file_ )
        {
            // The grid and its columns must exist before initTable binds the data view and indexes
            // Columns[0..2], so component creation comes first.
            this.createComponents();
            initTable();

            file = file_;
            // This list starts empty, so unless a caller adds types through AllowedTypes, every
            // operation in a group gets a row.
            excludeObjectTypes = new List<ObjectType>();
        }

        /// <summary>
        /// Creates structure of table operationsTable
        /// </summary>
        private void initTable()
        {
            // The three columns are added in a fixed order: group or category text, name, then id.
            // addRow writes row[0..2] and getModelObject reads Cells[2] by position, so reordering
            // them here breaks both.
            operationsTable = new System.Data.DataTable();
            DataColumn columnGroupTypeName = new DataColumn( ResourceStrings.ahP(), typeof( string ) );
            DataColumn columnObjName = new DataColumn( ResourceStrings.adH(), typeof( string ) );
            DataColumn columnId = new DataColumn( ResourceStrings.zt(), typeof( string ) );

            columnGroupTypeName.Caption = ResourceStrings.ahP();
            columnObjName.Caption = ResourceStrings.adH();

            operationsTable.Columns.Add( columnGroupTypeName );
            operationsTable.Columns.Add( columnObjName );
            operationsTable.Columns.Add( columnId );

            operationsTable.Rows.Clear();

            // The grid is bound to this view rather than to the table, so txtFilter_KeyUp can
            // change RowFilter without touching the rows, and rows cleared or added in the table
            // show up through the view.
            operationsTableDataView = new DataView( operationsTable );

            // The column indexes below assume the grid has generated one column per table column,
            // in the order they were added above.
            operationsobjectsList.DataSource = operationsTableDataView;
            operationsobjectsList.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            operationsobjectsList.Columns[0].HeaderText = ResourceStrings.ahP();
            operationsobjectsList.Columns[0].ReadOnly = true;

            operationsobjectsList.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            operationsobjectsList.Columns[1].HeaderText = ResourceStrings.adH();
            operationsobjectsList.Columns[1].ReadOnly = true;

            operationsobjectsList.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            operationsobjectsList.Columns[2].HeaderText = ResourceStrings.zt();
            operationsobjectsList.Columns[2].ReadOnly = true;

            // The id column stays hidden, but its text is still the only link from a grid row back
            // to the model object.
            operationsobjectsList.Columns[2].Visible = false;
        }

        /// <summary>
        /// Forms on load event handler, 
        /// groups operations by fragment files, separations and sheet fragments
        /// </summary>
        /// <param name="sender">sender data</param>
        /// <param name="e">args</param>
        private void dlgOperations_Load( object sender, System.EventArgs e )
        {
            // The groups are built at Load time from the document passed to the constructor, so
            // the tree reflects the document as it is when the dialog is shown.
            Dictionary<string, List<TFlex.Model.Model3D.Operation>> groups = OperationGrouper.GroupOperationsByFragmentFile( file, null );
            List<TFlex.Model.Model3D.Separation> separations = SafeListConverter<TFlex.Model.Model3D.Separation>.ToSafeList( TFlex.Model.Model3D.Document3D.GetSeparations( file ) );
            string separationsKey = ResourceStrings.ajF();
            // The suffix is appended until the key is unused, so a fragment-file group whose name
            // equals the separations label is never overwritten and Add never throws on a
            // duplicate key; with two clashes the suffix is appended twice.
            while ( groups.ContainsKey( separationsKey ) )
            {
                separationsKey = separationsKey + ResourceStrings.abO();
            }
            groups.Add( separationsKey, new List<TFlex.Model.Model3D.Operation>() );
            // Separations go into a List of Operation, which compiles only because Separation
            // derives from Operation; they are shown with the same row logic as other operations.
            separations.ForEach( separation => groups[separationsKey].Add( separation ) );

            List<TFlex.Model.Model3D.Fragment3D> allFragments = SafeListConverter<TFlex.Model.Model3D.Fragment3D>.ToSafeList( TFlex.Model.Model3D.Document3D.GetFragments3D( file ) );
            List<TFlex.Model.Model3D.Fragment3D> fragments = new List<TFlex.Model.Model3D.Fragment3D>();
            // Only the fragments that FragmentBinding reports as sheet fragments are kept; all
            // others are dropped from the dialog.
            allFragments.ForEach( fragment =>
            {
                if ( FragmentBinding.IsSheetFragment( fragment ) )
                {
                    fragments.Add( fragment );
                }
            } );

            string fragmentsKey = ResourceStrings.ajf();
            // Uses the same collision rule as the separations key, so the sheet-fragment group
            // also gets a unique dictionary key.
            while ( groups.ContainsKey( fragmentsKey ) )
            {
                fragmentsKey += ResourceStrings.abO();
            }
            groups.Add( fragmentsKey, new List<TFlex.Model.Model3D.Operation>() );
            groups[fragmentsKey].AddRange( fragments.ToArray() );

            // operations stays null until this point, and the tree is filled only after it is
            // assigned, so node selection never reads an unset dictionary.
            operations = groups;
            fillranches();
        }

        /// <summary>
        /// Заполнить дерево узлами разделов операций
        /// </summary>
        void fillranches()
        {
            // Clearing first means a repeated call leaves exactly one node per current dictionary
            // key.
            operationsTree.Nodes.Clear();
            if ( operations.Count > 0 )
            {
                foreach ( KeyValuePair<string, List<TFlex.Model.Model3D.Operation>> item in operations )
                {
                    // trwOperations_AfterSelect looks groups up by the node's Text. The lookup
                    // therefore finds a group only if OperationGroupNode shows the key it was
                    // given as its Text.
                    OperationGroupNode node = new OperationGroupNode( item.Key );
                    operationsTree.Nodes.Add( node );

                }
            }
        }

        /// <summary>
        /// Обработчик события аффектации узла в дереве, аффектация приводит к выводу операций находящихся 
        /// в данном узле ветви дерева (например: "Деление на фрагменты": 3 объекта)
        /// </summary>
        private void trwOperations_AfterSelect( object sender, TreeViewEventArgs e )
        {
            // Поиск по узлу (дерево операций) для добавления операций в список данного узла
            string key = e.Node.Text;
            // If the selected node's text is not a key, the table keeps its previous rows.
            if ( operations.ContainsKey( key ) )
            {
                List<TFlex.Model.Model3D.Operation> operationList = operations[key];
                // Rows are cleared before refilling, so the grid shows only the newly selected
                // group. The current RowFilter on the view still applies to the new rows.
                operationsTable.Rows.Clear();
                operationList.ForEach( addRow );
            }
        }

        /// <summary>
        /// Применение фильтра по наименованиям объектов
        /// </summary>
        private void txtFilter_KeyUp( object sender, KeyEventArgs e )
        {
            // Single quotes are doubled because the DataView filter syntax uses them as string
            // delimiters; typing O'Brien becomes O''Brien inside the expression.
            string filterText = txtFilter.Text.Replace( "'", "''" );
            // The escaped text is inserted twice into the expression, between fragments taken from
            // ResourceStrings, and the result replaces any earlier filter on every key release.
            string filterExpression = ResourceStrings.ajG() + filterText + ResourceStrings.ajg() + filterText + ResourceStrings.aJW();
            operationsTableDataView.RowFilter = filterExpression;
        }

        /// <summary>
        /// Обработчик события осуществления выбора операции на дереве (дерево операций), 
        /// закрывает диалог освобождая, при успешном выборе операции, операцию из 
        /// "области видимости" диалога - данные доступные после закрытия окна
        /// </summary>
        private void btnOk_Click( object sender, System.EventArgs e )
        {
            // Cancel is set first, so closing ends with Cancel unless the selected row resolves to
            // an Operation.
            DialogResult = DialogResult.Cancel;

            TFlex.Model.ModelObject selectedObject = this.getModelObject();
            // Only an Operation is accepted. A null result or any other model object leaves
            // m_operation unchanged and the result Cancel.
            if( selectedObject != null && selectedObject is TFlex.Model.Model3D.Operation )
            {
                m_operation = selectedObject as TFlex.Model.Model3D.Operation;
                DialogResult = DialogResult.OK;
            }
            this.Close();
        }

        /// <summary>
        /// Обработчик события закрытия диалога без выбора
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btcancel_Click( object sender, System.EventArgs e )
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Получить выбранный объект
        /// </summary>
        /// <returns></returns>
        TFlex.Model.ModelObject getModelObject()
        {
            TFlex.Model.ModelObject ret = null;
            // With no selected row the method returns null without reading any cell.
            if ( operationsobjectsList.SelectedRows != null && operationsobjectsList.SelectedRows.Count > 0 )
            {
                // Получение Id объетка
                string strId = operationsobjectsList.SelectedRows[0].Cells[2].Value.ToString();
                uint id_uint = 0;
                // The hidden column holds text written by addRow; text that does not parse as uint
                // yields null.
                if ( uint.TryParse( strId, out id_uint ) )
                {
                    TFlex.Model.ObjectId objId = TFlex.Model.ObjectId.Create( id_uint );
                    // An ObjectId that is not valid is never passed to the document, so the method
                    // returns null instead.
                    if ( objId.IsValid )
                    {
                        // The returned object comes from the document given to the constructor,
                        // not from the data table.
                        ret = file.GetObjectById( objId );
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Событие строки DataGridView при отпускании кнопки мыши над ячейкой
        /// </summary>
        private void operationsobjectsList_CellMouseUp( object sender, DataGridViewCellMouseEventArgs e )
        {

        }
        /// <summary>
        /// Event
        /// Выбор объекта
        /// </summary>
        void operationsobjectsList_SelectionChanged( object sender, System.EventArgs e )
        {
            // The whole document selection is cleared before anything new is selected, so only the
            // object chosen below stays highlighted, and a row that fails to resolve leaves
            // nothing selected.
            file.Selection.DeselectAll();
            TFlex.Model.ModelObject modelObj = this.getModelObject();

            if ( modelObj == null )
                return;

            if ( modelObj is TFlex.Model.Model3D.Operation )
            {
                TFlex.Model.Model3D.Operation curoperation = modelObj as TFlex.Model.Model3D.Operation;
                // For an operation inside a body, the owning body is highlighted. Failing that,
                // its TopOperation is highlighted, and only then the operation itself.
                TFlex.Model.Model3D.Operation thisBody = curoperation.FindBodyOwner( true );
                if ( thisBody != null )
                {
                    file.Selection.Select( thisBody as TFlex.Model.ModelObject );
                }
                else if ( curoperation.TopOperation != null )
                {
                    file.Selection.Select( curoperation.TopOperation as TFlex.Model.ModelObject );
                }
                else
                {
                    file.Selection.Select( curoperation as TFlex.Model.ModelObject );
                }
            }
            else
            {
                file.Selection.Select( modelObj );
            }
        }

        #region Обязательные методы

        /// <summary>
        /// Освобождение всех ресурсов
        /// </summary>
        /// <param name="disposing">значение равно true если управляемые ресурсы следует освободить; иначе - false.</param>
        protected override void Dispose( bool disposing )
        {
            // Only the designer container is disposed here; the data table and view are not
            // released by this method.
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

        #region Components

        TreeView operationsTree;

        Button btnOk;

        DataGridView operationsobjectsList;

        Button btcancel;

        Label lblFilter;

        TextBox txtFilter;

        #endregion

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void createComponents()
        {
            this.operationsTree = new System.Windows.Forms.TreeView();
            this.btnOk = new System.Windows.Forms.Button();
            this.operationsobjectsList = new System.Windows.Forms.DataGridView();
            this.btcancel = new System.Windows.Forms.Button();
            this.lblFilter = new System.Windows.Forms.Label();
            this.txtFilter = new System.Windows.Forms.TextBox();
            ( (System.ComponentModel.ISupportInitialize)( this.operationsobjectsList ) ).BeginInit();
            this.SuspendLayout();
            // 
            // operationsTree
            // 
            this.operationsTree.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.operationsTree.Location = new System.Drawing.Point(12, 12);
            this.operationsTree.Name = ResourceStrings.ajH();
            this.operationsTree.Size = new System.Drawing.Size(177, 367);
            this.operationsTree.TabIndex = 0;
            // Node selection is the only thing that loads rows into the grid, so the grid starts
            // empty until the user picks a group.
            this.operationsTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trwOperations_AfterSelect);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnOk.Location = new System.Drawing.Point(561, 356);
            this.btnOk.Name = ResourceStrings.aaY();
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = ResourceStrings.aJS();
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btcancel_Click);
            // 
            // operationsobjectsList
            // 
            this.operationsobjectsList.AllowUserToAddRows = false;
            this.operationsobjectsList.AllowUserToDeleteRows = false;
            this.operationsobjectsList.AllowUserToOrderColumns = true;
            this.operationsobjectsList.AllowUserToResizeColumns = false;
            this.operationsobjectsList.AllowUserToResizeRows = false;
            this.operationsobjectsList.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.operationsobjectsList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.operationsobjectsList.Location = new System.Drawing.Point(198, 35);
            this.operationsobjectsList.Name = ResourceStrings.ajh();
            this.operationsobjectsList.RowHeadersVisible = false;
            this.operationsobjectsList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.operationsobjectsList.Size = new System.Drawing.Size(441, 315);
            this.operationsobjectsList.TabIndex = 2;
            this.operationsobjectsList.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.operationsobjectsList_CellMouseUp);
            // Each change of grid selection, including those caused by the table refill or by
            // filtering, runs the document-selection logic below.
            this.operationsobjectsList.SelectionChanged += new System.EventHandler(this.operationsobjectsList_SelectionChanged);
            // 
            // btcancel
            // 
            this.btcancel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btcancel.Location = new System.Drawing.Point(480, 356);
            this.btcancel.Name = ResourceStrings.aBA();
            this.btcancel.Size = new System.Drawing.Size(75, 23);
            this.btcancel.TabIndex = 1;
            this.btcancel.Text = ResourceStrings.ade();
            this.btcancel.UseVisualStyleBackColor = true;
            this.btcancel.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.Location = new System.Drawing.Point(195, 12);
            this.lblFilter.Name = ResourceStrings.Yp();
            this.lblFilter.Size = new System.Drawing.Size(41, 13);
            this.lblFilter.TabIndex = 3;
            this.lblFilter.Text = ResourceStrings.aJy();
            // 
            // txtFilter
            // 
            this.txtFilter.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.txtFilter.Location = new System.Drawing.Point(242, 9);
            this.txtFilter.Name = ResourceStrings.aBg();
            this.txtFilter.Size = new System.Drawing.Size(394, 20);
            this.txtFilter.TabIndex = 4;
            this.txtFilter.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtFilter_KeyUp);
            // 
            // dlgOperations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(648, 391);
            this.Controls.Add( this.txtFilter );
            this.Controls.Add( this.lblFilter );
            this.Controls.Add( this.operationsobjectsList );
            this.Controls.Add( this.btcancel );
            this.Controls.Add( this.btnOk );
            this.Controls.Add( this.operationsTree );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = ResourceStrings.ajI();
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = ResourceStrings.aji();
            // The grouping and tree filling run on Load, not in the constructor, so the document
            // is read only when the form is about to be shown.
            this.Load += new System.EventHandler(this.dlgOperations_Load);
            ( (System.ComponentModel.ISupportInitialize)( this.operationsobjectsList ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        #endregion
        #endregion

        /// <summary>
        /// Добавляет строку с операцией в таблицу, если её тип не исключён
        /// </summary>
        /// <param name="fragment"></param>
        void addRow( TFlex.Model.Model3D.Operation fragment )
        {
            // Filtering uses the operation's GroupType, so one excluded type hides every operation
            // of that type in every group.
            if( !excludeObjectTypes.Contains( fragment.GroupType ) )
            {
                DataRow row = operationsTable.NewRow();

                // This resource text is the fallback category, kept when no fragment can be found
                // for the operation.
                string fragmentName = ResourceStrings.CachedText004();
                if ( fragment is TFlex.Model.Model3D.Fragment3D )
                {
                    fragmentName = OperationGrouper.GetFragmentCategory( fragment as TFlex.Model.Model3D.Fragment3D );
                }
                else
                {
                    // Имя берётся по первому фрагменту, найденному в операции
                    IModelBuilder getGroupFragmentsOperation = new OperationCollector( fragment );

                    // The collector is reset before Apply fills fs. The category comes from the
                    // first collected fragment; for example, if three fragments are found, only
                    // fs[0] decides the text.
                    getGroupFragmentsOperation.Reset();
                    List<TFlex.Model.Model3D.Fragment3D> fs = new List<TFlex.Model.Model3D.Fragment3D>();
                    getGroupFragmentsOperation.Apply( fs );
                    if ( fs.Count > 0 )
                    {
                        fragmentName = OperationGrouper.GetFragmentCategory( fs[0] );
                    }
                }

                row[0] = fragmentName;
                row[1] = fragment.Name;
                // The id is written as the decimal text of its uint value, for example 42 becomes
                // "42", which getModelObject parses back with uint.TryParse and turns into an
                // ObjectId with ObjectId.Create.
                row[2] = ( (uint)fragment.ObjectId ).ToString();
                operationsTable.Rows.Add( row );
            }
        }

        /// <summary>
        /// Содержит данные по операциям в формате [Имя раздела, Объекты на разделе]
        /// </summary>
        Dictionary<string, List<TFlex.Model.Model3D.Operation>> operations;

        /// <summary>
        /// Типы объектов, которые необходимо исключить из диалога
        /// Например, из диалога могут быть исключены операции скругления
        /// </summary>
        List<TFlex.Model.ObjectType> excludeObjectTypes;
    }
}
