/*
 * A user control that lists one dictionary's values in a grid and lets the user add, edit and
 * delete them. It serves as the I_ValueList view for ClP_ValueList: it exposes the dictionary,
 * program id and selected value, and it takes the loaded list through ValueDataSource into the
 * binding source behind the grid. On Load, and after each successful add, edit or delete,
 * LoadDataSource finds the dictionary if it is unset and then reloads the values. Each action
 * shows its errors as messages instead of rethrowing them.
 */
using elmeTia.Controls.BaseForms.View;
using elmeTia.Dictionary.Dictionary.Interface;
using elmeTia.Dictionary.Dictionary.Entity;
using elmeTia.Dictionary.Dictionary.Presenter;
using System;
using elmeTia.Dictionary.Dictionary.Utilities;
using elmeTia.Dictionary.Dictionary.Utilities.Resource;
using elmeTia.Dictionary.Properties;
using elmeTia.Utilities;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

namespace elmeTia.Dictionary.Dictionary.View
{
    public partial class UC_ValueList : UC_Base, I_ValueList
    {
        private ClP_ValueList vrcPresenter;

        #region Properties

        [Browsable(false)]
        public List<ClE_Value> ValueDataSource
        {
            set
            {
                // Assigning the list to the binding source refreshes the grid bound to it. The
                // property has no getter, so the view only receives data this way.
                this.bsValue.DataSource = value;
            }
        }

        [Browsable(false)]
        public ClE_Value SelectedValue
        {
            get
            {
                // This throws when nothing is current, so any caller reading SelectedValue needs a
                // row in the grid.
                return this.GetSelectedValue();
            }
        }

        /// <summary>
        /// Used together with ProgramId to fetch the dictionary when Dictionary is still null at
        /// load time.
        /// </summary>
        public DictionaryType DictionaryType { get; set; }

        public ClE_Dictionary Dictionary { get; set; }

        public int ProgramId { get; set; }

        /// <summary>
        /// Read only during Load to reveal the hidden set-value button, so changing it after the
        /// control has loaded has no effect.
        /// </summary>
        public bool AllowSetValue { get; set; }

        /// <summary>
        /// Handed to the value edit form for both adding and editing.
        /// </summary>
        public bool SymbolReadOnly { get; set; }

        public int SymbolMaxLength { get; set; }

        #endregion

        #region Contructors

        public UC_ValueList()
        {
            InitializeComponent();
            // This constructor leaves ProgramId, DictionaryType and Dictionary unset, so they must
            // be assigned before Load triggers LoadDataSource.
            this.vrcPresenter = new ClP_ValueList(this);
        }

        public UC_ValueList(int vrpProgramId, DictionaryType vrpType)
        {
            InitializeComponent();
            this.vrcPresenter = new ClP_ValueList(this);
            this.ProgramId = vrpProgramId;
            this.DictionaryType = vrpType;
        }

        public UC_ValueList(int vrpProgramId, ClE_Dictionary vrpDictionary)
        {
            InitializeComponent();
            this.vrcPresenter = new ClP_ValueList(this);
            this.ProgramId = vrpProgramId;
            // The type is copied from the dictionary, and setting Dictionary here lets
            // LoadDataSource skip the lookup by type.
            this.DictionaryType = vrpDictionary.Type;
            this.Dictionary = vrpDictionary;
        }

        #endregion

        #region Methods

        private ClE_Value GetSelectedValue()
        {
            // Current is null when the bound list is empty or has no position.
            if (this.bsValue.Current != null)
            {
                return this.bsValue.Current as ClE_Value;
            }
            else
            {
                throw new Exception(Utilities.Resource.ValueList.ValueList.NoValueSelected);
            }
        }

        private void AddValue()
        {
            try
            {
                // The new value is created with this dictionary's Id, so Dictionary must already
                // be set. If it is not, the access throws and the catch shows the message.
                using (Frm_ValueSave vrnForm = new Frm_ValueSave(this.Dictionary, new ClE_Value(this.Dictionary.Id)))
                {
                    vrnForm.SymbolReadOnly = this.SymbolReadOnly;
                    vrnForm.SymbolMaxLength = this.SymbolMaxLength;
                    if (vrnForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // The list is reloaded only when the form closes with OK, so a cancelled
                        // dialog leaves the grid as it was.
                        this.LoadDataSource();
                    }
                }
            }
            catch (Exception ex)
            {
                Cl_Message.Messages.Error(ex.Message);
            }
        }

        private void EditValue()
        {
            try
            {
                // With no current row, GetSelectedValue throws, and the catch turns that into an
                // error message instead of opening the form.
                using (Frm_ValueSave vrnForm = new Frm_ValueSave(this.Dictionary, this.GetSelectedValue()))
                {
                    vrnForm.SymbolReadOnly = this.SymbolReadOnly;
                    vrnForm.SymbolMaxLength = this.SymbolMaxLength;
                    if (vrnForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        this.LoadDataSource();
                    }
                }
            }
            catch (Exception ex)
            {
                Cl_Message.Messages.Error(ex.Message);
            }
        }

        private void DeleteValue()
        {
            try
            {
                // The delete runs only after the user confirms it, and the grid reloads only once
                // the delete succeeds.
                if (Cl_Message.Messages.Question(Resources.DeleteQuestion))
                {
                    this.vrcPresenter.DeleteValue();
                    this.LoadDataSource();
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Error 547 (a reference constraint conflict) means the entry is still in use;
                // any other SQL error shows its own text.
                if (ex.Number == 547)
                {
                    Cl_Message.Messages.Error(Utilities.Resource.ValueList.ValueList.ValueInUse);
                }
                else
                {
                    Cl_Message.Messages.Error(ex.Message);
                }
            }
            catch (Exception ex)
            {
                Cl_Message.Messages.Error(ex.Message);
            }
        }

        private void SetValue()
        {
            try
            {
                this.vrcPresenter.SetValue();
            }
            catch (Exception ex)
            {
                Cl_Message.Messages.Error(ex.Message);
            }
        }

        #endregion

        #region Zdarzenia

        private void btnAdd_Click(object sender, EventArgs e)
        {
            this.AddValue();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            this.EditValue();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            this.DeleteValue();
        }

        private void btnSetValue_Click(object sender, EventArgs e)
        {
            this.SetValue();
        }

        private void UC_DictionaryValueList_Load(object sender, EventArgs e)
        {
            this.LoadDataSource();
            // AllowSetValue must be set before the control loads for this button to appear.
            if (this.AllowSetValue)
            {
                this.btnSetValue.Visible = true;
            }
        }

        private void grcDictionaryValue_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo vrnGridHitInfo = this.grvValue.CalcHitInfo(e.Location);
                // Editing starts only on a left double-click over a real data row. A non-negative
                // row handle rules out the auto-filter row and group rows, and the EmptyRow test
                // rules out the blank area below the last row.
                if (vrnGridHitInfo.RowHandle >= 0 && vrnGridHitInfo.InRow && vrnGridHitInfo.HitTest != DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.EmptyRow)
                {
                    this.EditValue();
                }
            }
        }
            
        #endregion

        #region I_Value

        public void LoadDataSource()
        {
            try
            {
                // The dictionary is fetched only once. If it was passed to the constructor or set
                // earlier, every reload reuses that stored object.
                if (this.Dictionary == null)
                {
                    this.vrcPresenter.GetDictionary();
                }
                this.vrcPresenter.LoadValueDataSource();
            }
            catch (Exception ex)
            {
                Cl_Message.Messages.Error(ex.Message);
            }
        }
        #endregion
    }
}
