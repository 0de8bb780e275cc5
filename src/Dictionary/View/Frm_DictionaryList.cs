/*
 * Lists the dictionary definitions of one program in a grid and lets the user add, edit or delete
 * them, or open their values. The presenter gets this form as I_DictionaryList: it reads
 * ProgramId, DictionaryType and SelectedDictionary from it and returns the rows through
 * DictionaryDataSource, which fills bsDictionary, the grid's data source. The first fill runs on
 * Load, and each add, edit or delete that succeeds reloads the whole list. Each action catches its
 * exceptions and shows the message through Cl_Message instead of letting them leave the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using elmeTia.Dictionary.Dictionary.Entity;
using elmeTia.Dictionary.Dictionary.Interface;
using elmeTia.Dictionary.Dictionary.Presenter;
using elmeTia.Dictionary.Dictionary.Utilities;
using elmeTia.Dictionary.Properties;
using elmeTia.Utilities;

namespace elmeTia.Dictionary.Dictionary.View
{
    /// <summary>
    /// Formularz z listą definicji słowników programu danego typu (Any: wszystkich typów).
    /// </summary>
    public partial class Frm_DictionaryList : Form, I_DictionaryList
    {
        private readonly ClP_DictionaryList vrcPresenter;
        private readonly int vrcProgramId;

        public Frm_DictionaryList(int vrpProgramId, DictionaryType vrpDictionaryType)
        {
            InitializeComponent();
            this.vrcProgramId = vrpProgramId;
            this.DictionaryType = vrpDictionaryType;
            // The presenter is created last, so the view it receives already has its controls,
            // program id and type set.
            this.vrcPresenter = new ClP_DictionaryList(this);
        }

        #region Properties

        [Browsable(false)]
        public List<ClE_Dictionary> DictionaryDataSource
        {
            set { this.bsDictionary.DataSource = value; }
        }

        /// <summary>
        /// Throws when no row is current; callers report the message.
        /// </summary>
        [Browsable(false)]
        public ClE_Dictionary SelectedDictionary
        {
            get
            {
                // With an empty list, Current is null, so editing throws here, before any dialog
                // opens; the catch in SaveDictionary shows the message.
                if (this.bsDictionary.Current == null)
                {
                    throw new Exception("Nie zaznaczono żadnego słownika.");
                }
                // The cast holds because the binding source is typed to ClE_Dictionary and is only
                // given lists of it.
                return (ClE_Dictionary)this.bsDictionary.Current;
            }
        }

        public DictionaryType DictionaryType { get; set; }

        public int ProgramId
        {
            get { return this.vrcProgramId; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// A failed load shows an error and leaves the current rows in place, so the form still
        /// opens.
        /// </summary>
        private void LoadDataSource()
        {
            try
            {
                this.vrcPresenter.LoadDictionaryDataSource();
            }
            catch (Exception ex)
            {
                Cl_Message.Messages.Error(ex.Message);
            }
        }

        private void SaveDictionary(bool vrpNew)
        {
            try
            {
                // A new entity takes the list's type, for example Any when opened from the example
                // host. An existing entity is the current row.
                ClE_Dictionary vrnDictionary = vrpNew ? new ClE_Dictionary(this.DictionaryType) : this.SelectedDictionary;
                using (Frm_DictionarySave vrnForm = new Frm_DictionarySave(this.ProgramId, vrnDictionary))
                {
                    // Only OK reloads the list; the save form's Cancel button returns Cancel,
                    // which leaves the grid as it was.
                    if (vrnForm.ShowDialog() == DialogResult.OK)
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

        private void DeleteDictionary()
        {
            try
            {
                // Nothing is deleted unless the user confirms. If the presenter throws, the reload
                // is skipped.
                if (Cl_Message.Messages.Question(Resources.DeleteQuestion))
                {
                    this.vrcPresenter.DeleteDictionary();
                    this.LoadDataSource();
                }
            }
            catch (Exception ex)
            {
                Cl_Message.Messages.Error(ex.Message);
            }
        }

        private void SetValues()
        {
            try
            {
                this.vrcPresenter.SetValues();
            }
            catch (Exception ex)
            {
                Cl_Message.Messages.Error(ex.Message);
            }
        }

        #endregion

        #region Zdarzenia

        private void Frm_DictionaryList_Load(object sender, EventArgs e)
        {
            // Data is read when the form loads, not in the constructor.
            this.LoadDataSource();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            this.SaveDictionary(true);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            this.SaveDictionary(false);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            this.DeleteDictionary();
        }

        private void btnValues_Click(object sender, EventArgs e)
        {
            this.SetValues();
        }

        private void grcDictionary_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo vrnGridHitInfo = this.grvDictionary.CalcHitInfo(e.Location);
                // Only a left double-click on a data row opens the edit. A negative RowHandle
                // (group rows, new-item row), a click outside a row such as on a header, and the
                // empty area below the last row all do nothing.
                if (vrnGridHitInfo.RowHandle >= 0 && vrnGridHitInfo.InRow && vrnGridHitInfo.HitTest != DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.EmptyRow)
                {
                    this.SaveDictionary(false);
                }
            }
        }

        #endregion
    }
}
