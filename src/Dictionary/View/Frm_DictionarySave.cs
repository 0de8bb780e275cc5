/*
 * Edits one dictionary's definition in a modal dialog. Load fills the controls from the dictionary
 * object passed to the constructor. OK writes the controls back into that same object, asks the
 * presenter whether the symbol is free, and then has the presenter save it. The presenter is
 * created with the form itself, and the form exposes the edited dictionary and the program id as
 * properties.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using elmeTia.Dictionary.Dictionary.Entity;
using elmeTia.Dictionary.Dictionary.Interface;
using elmeTia.Dictionary.Dictionary.Presenter;
using elmeTia.Dictionary.Dictionary.Utilities;
using elmeTia.Utilities;

namespace elmeTia.Dictionary.Dictionary.View
{
    /// <summary>
    /// Formularz do zadania definicji słownika.
    /// </summary>
    public partial class Frm_DictionarySave : Form, I_DictionarySave
    {
        private readonly ClP_DictionarySave vrcPresenter;
        private readonly ClE_Dictionary vrcDictionary;
        private readonly int vrcProgramId;

        public Frm_DictionarySave(int vrpProgramId, ClE_Dictionary vrpDictionary)
        {
            InitializeComponent();
            this.vrcProgramId = vrpProgramId;
            this.vrcDictionary = vrpDictionary;
            this.vrcPresenter = new ClP_DictionarySave(this);
        }

        public ClE_Dictionary Dictionary
        {
            get { return this.vrcDictionary; }
        }

        public int ProgramId
        {
            get { return this.vrcProgramId; }
        }

        private void Frm_DictionarySave_Load(object sender, EventArgs e)
        {
            // Any and None are not kinds of a real dictionary, so they are not offered.
            this.cmbType.DataSource = Enum.GetValues(typeof(DictionaryType)).Cast<DictionaryType>()
                .Where(t => t != DictionaryType.Any && t != DictionaryType.None).ToList();
            // A stored type that is not in the list, such as Any or None, is not selected, so the
            // combo keeps the item that data binding chose.
            if (this.cmbType.Items.Contains(this.vrcDictionary.Type))
            {
                this.cmbType.SelectedItem = this.vrcDictionary.Type;
            }
            this.txtSymbol.Text = this.vrcDictionary.Symbol;
            this.txtName.Text = this.vrcDictionary.Name;
            this.txtDescription.Text = this.vrcDictionary.Description;
            this.chkTranslated.Checked = this.vrcDictionary.Translated;
            this.chkSimpleRelation.Checked = this.vrcDictionary.SimpleRelation;
            this.chkActive.Checked = this.vrcDictionary.Active;
        }

        /// <summary>
        /// Saves only a symbol that no other dictionary of the type has; the form closes with OK
        /// only after the save.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // All fields are copied into the caller's object before the symbol check. After a
                // rejected symbol or a failed save, that object already holds the edited values
                // while the dialog stays open.
                this.vrcDictionary.Symbol = this.txtSymbol.Text;
                this.vrcDictionary.Name = this.txtName.Text;
                this.vrcDictionary.Description = this.txtDescription.Text;
                // If nothing is selected, SelectedItem is null and unboxing it throws; the catch
                // below shows the message.
                this.vrcDictionary.Type = (DictionaryType)this.cmbType.SelectedItem;
                this.vrcDictionary.Translated = this.chkTranslated.Checked;
                this.vrcDictionary.SimpleRelation = this.chkSimpleRelation.Checked;
                this.vrcDictionary.Active = this.chkActive.Checked;

                // Runs on every OK, even when the symbol was not edited; a false result stops here
                // without saving.
                if (!this.vrcPresenter.CheckDictionarySymbol(this.vrcDictionary.Symbol))
                {
                    Cl_Message.Messages.Error("Słownik o tym symbolu już istnieje.");
                    return;
                }

                this.vrcPresenter.Save();
                // Reached only after Save returns; setting DialogResult closes the modal dialog
                // with OK.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Any exception from copying, checking or saving is shown, and the dialog stays
                // open for another try.
                Cl_Message.Messages.Error(ex.Message);
            }
        }
    }
}
