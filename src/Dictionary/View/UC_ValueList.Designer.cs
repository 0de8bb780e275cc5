namespace elmeTia.Dictionary.Dictionary.View
{
    partial class UC_ValueList
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.grcValue = new DevExpress.XtraGrid.GridControl();
            this.bsValue = new System.Windows.Forms.BindingSource(this.components);
            this.grvValue = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemColorEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.btnSetValue = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grcValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.ImageOptions.Image = global::elmeTia.Dictionary.Properties.Resources.delete_24;
            this.btnDelete.ImageOptions.ImageIndex = 0;
            this.btnDelete.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnDelete.Location = new System.Drawing.Point(562, 91);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(38, 38);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.ToolTip = "Usuń ";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.ImageOptions.Image = global::elmeTia.Dictionary.Properties.Resources.pencil_24;
            this.btnEdit.ImageOptions.ImageIndex = 0;
            this.btnEdit.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnEdit.Location = new System.Drawing.Point(562, 47);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(38, 38);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.ToolTip = "Edytuj ";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.ImageOptions.Image = global::elmeTia.Dictionary.Properties.Resources.add_24;
            this.btnAdd.ImageOptions.ImageIndex = 0;
            this.btnAdd.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnAdd.Location = new System.Drawing.Point(562, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(38, 38);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.ToolTip = "Dodaj ";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // grcValue
            // 
            this.grcValue.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grcValue.DataSource = this.bsValue;
            this.grcValue.Location = new System.Drawing.Point(0, 0);
            this.grcValue.MainView = this.grvValue;
            this.grcValue.Name = "grcValue";
            this.grcValue.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorEdit1});
            this.grcValue.Size = new System.Drawing.Size(556, 400);
            this.grcValue.TabIndex = 3;
            this.grcValue.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvValue});
            this.grcValue.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grcDictionaryValue_MouseDoubleClick);
            // 
            // bsValue
            // 
            this.bsValue.DataSource = typeof(elmeTia.Dictionary.Dictionary.Entity.ClE_Value);
            // 
            // grvValue
            // 
            this.grvValue.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSymbol,
            this.colName,
            this.colDescription,
            this.colActive});
            this.grvValue.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.grvValue.GridControl = this.grcValue;
            this.grvValue.Name = "grvValue";
            this.grvValue.OptionsBehavior.Editable = false;
            this.grvValue.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grvValue.OptionsView.ShowAutoFilterRow = true;
            this.grvValue.OptionsView.ShowGroupPanel = false;
            // 
            // colSymbol
            // 
            this.colSymbol.Caption = "Symbol";
            this.colSymbol.FieldName = "Symbol";
            this.colSymbol.Name = "colSymbol";
            this.colSymbol.Visible = true;
            this.colSymbol.VisibleIndex = 0;
            this.colSymbol.Width = 146;
            // 
            // colName
            // 
            this.colName.Caption = "Nazwa";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 1;
            this.colName.Width = 146;
            // 
            // colDescription
            // 
            this.colDescription.Caption = "Opis";
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 2;
            this.colDescription.Width = 146;
            // 
            // colActive
            // 
            this.colActive.Caption = "Aktywny";
            this.colActive.FieldName = "Active";
            this.colActive.MaxWidth = 100;
            this.colActive.Name = "colActive";
            this.colActive.Width = 70;
            // 
            // repositoryItemColorEdit1
            // 
            this.repositoryItemColorEdit1.AutoHeight = false;
            this.repositoryItemColorEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemColorEdit1.Name = "repositoryItemColorEdit1";
            // 
            // btnSetValue
            // 
            this.btnSetValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetValue.ImageOptions.Image = global::elmeTia.Dictionary.Properties.Resources.list_24_checkmark;
            this.btnSetValue.ImageOptions.ImageIndex = 0;
            this.btnSetValue.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnSetValue.Location = new System.Drawing.Point(562, 135);
            this.btnSetValue.Name = "btnSetValue";
            this.btnSetValue.Size = new System.Drawing.Size(38, 38);
            this.btnSetValue.TabIndex = 36;
            this.btnSetValue.ToolTip = "Ustaw kolory marek";
            this.btnSetValue.Visible = false;
            this.btnSetValue.Click += new System.EventHandler(this.btnSetValue_Click);
            // 
            // UC_ValueList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnSetValue);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.grcValue);
            this.Name = "UC_ValueList";
            this.Size = new System.Drawing.Size(600, 400);
            this.Load += new System.EventHandler(this.UC_DictionaryValueList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grcValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraGrid.GridControl grcValue;
        private DevExpress.XtraGrid.Views.Grid.GridView grvValue;
        private System.Windows.Forms.BindingSource bsValue;
        private DevExpress.XtraGrid.Columns.GridColumn colSymbol;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colActive;
        private DevExpress.XtraEditors.SimpleButton btnSetValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repositoryItemColorEdit1;
    }
}
