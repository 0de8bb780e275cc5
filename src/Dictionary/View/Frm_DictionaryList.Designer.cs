namespace elmeTia.Dictionary.Dictionary.View
{
    partial class Frm_DictionaryList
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

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnValues = new DevExpress.XtraEditors.SimpleButton();
            this.grcDictionary = new DevExpress.XtraGrid.GridControl();
            this.bsDictionary = new System.Windows.Forms.BindingSource(this.components);
            this.grvDictionary = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTranslated = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colActive = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grcDictionary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDictionary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvDictionary)).BeginInit();
            this.SuspendLayout();
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.ImageOptions.Image = global::elmeTia.Dictionary.Properties.Resources.add_24;
            this.btnAdd.ImageOptions.ImageIndex = 0;
            this.btnAdd.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnAdd.Location = new System.Drawing.Point(662, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(38, 38);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.ToolTip = "Dodaj ";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.ImageOptions.Image = global::elmeTia.Dictionary.Properties.Resources.pencil_24;
            this.btnEdit.ImageOptions.ImageIndex = 0;
            this.btnEdit.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnEdit.Location = new System.Drawing.Point(662, 47);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(38, 38);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.ToolTip = "Edytuj ";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.ImageOptions.Image = global::elmeTia.Dictionary.Properties.Resources.delete_24;
            this.btnDelete.ImageOptions.ImageIndex = 0;
            this.btnDelete.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnDelete.Location = new System.Drawing.Point(662, 91);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(38, 38);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.ToolTip = "Usuń ";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnValues
            // 
            this.btnValues.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnValues.ImageOptions.Image = global::elmeTia.Dictionary.Properties.Resources.list_24_checkmark;
            this.btnValues.ImageOptions.ImageIndex = 0;
            this.btnValues.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnValues.Location = new System.Drawing.Point(662, 135);
            this.btnValues.Name = "btnValues";
            this.btnValues.Size = new System.Drawing.Size(38, 38);
            this.btnValues.TabIndex = 3;
            this.btnValues.ToolTip = "Wartości ";
            this.btnValues.Click += new System.EventHandler(this.btnValues_Click);
            // 
            // grcDictionary
            // 
            this.grcDictionary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grcDictionary.DataSource = this.bsDictionary;
            this.grcDictionary.Location = new System.Drawing.Point(0, 0);
            this.grcDictionary.MainView = this.grvDictionary;
            this.grcDictionary.Name = "grcDictionary";
            this.grcDictionary.Size = new System.Drawing.Size(656, 400);
            this.grcDictionary.TabIndex = 4;
            this.grcDictionary.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvDictionary});
            this.grcDictionary.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grcDictionary_MouseDoubleClick);
            // 
            // bsDictionary
            // 
            this.bsDictionary.DataSource = typeof(elmeTia.Dictionary.Dictionary.Entity.ClE_Dictionary);
            // 
            // grvDictionary
            // 
            this.grvDictionary.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSymbol,
            this.colName,
            this.colDescription,
            this.colType,
            this.colTranslated,
            this.colActive});
            this.grvDictionary.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.grvDictionary.GridControl = this.grcDictionary;
            this.grvDictionary.Name = "grvDictionary";
            this.grvDictionary.OptionsBehavior.Editable = false;
            this.grvDictionary.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grvDictionary.OptionsView.ShowGroupPanel = false;
            // 
            // colSymbol
            // 
            this.colSymbol.Caption = "Symbol";
            this.colSymbol.FieldName = "Symbol";
            this.colSymbol.Name = "colSymbol";
            this.colSymbol.Visible = true;
            this.colSymbol.VisibleIndex = 0;
            this.colSymbol.Width = 100;
            // 
            // colName
            // 
            this.colName.Caption = "Nazwa";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 1;
            this.colName.Width = 160;
            // 
            // colDescription
            // 
            this.colDescription.Caption = "Opis";
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 2;
            this.colDescription.Width = 160;
            // 
            // colType
            // 
            this.colType.Caption = "Typ";
            this.colType.FieldName = "Type";
            this.colType.Name = "colType";
            this.colType.Visible = true;
            this.colType.VisibleIndex = 3;
            this.colType.Width = 100;
            // 
            // colTranslated
            // 
            this.colTranslated.Caption = "Tłumaczony";
            this.colTranslated.FieldName = "Translated";
            this.colTranslated.Name = "colTranslated";
            this.colTranslated.Visible = true;
            this.colTranslated.VisibleIndex = 4;
            this.colTranslated.Width = 70;
            // 
            // colActive
            // 
            this.colActive.Caption = "Aktywny";
            this.colActive.FieldName = "Active";
            this.colActive.Name = "colActive";
            this.colActive.Visible = true;
            this.colActive.VisibleIndex = 5;
            this.colActive.Width = 60;
            // 
            // Frm_DictionaryList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 400);
            this.Controls.Add(this.btnValues);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.grcDictionary);
            this.Name = "Frm_DictionaryList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Słowniki";
            this.Load += new System.EventHandler(this.Frm_DictionaryList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grcDictionary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDictionary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvDictionary)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnValues;
        private DevExpress.XtraGrid.GridControl grcDictionary;
        private System.Windows.Forms.BindingSource bsDictionary;
        private DevExpress.XtraGrid.Views.Grid.GridView grvDictionary;
        private DevExpress.XtraGrid.Columns.GridColumn colSymbol;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
        private DevExpress.XtraGrid.Columns.GridColumn colTranslated;
        private DevExpress.XtraGrid.Columns.GridColumn colActive;
    }
}
