/*
 * Edits one dictionary value, together with its per-language translations when the dictionary is
 * translated. Load copies the value into the controls and, for a translated dictionary, gets a
 * translation list from the presenter and binds it to the grid. OK checks a changed symbol, writes
 * the controls back into the value, saves it, and then saves the same bound list. SymbolReadOnly
 * and SymbolMaxLength take effect only if the caller sets them before the form loads, because only
 * the Load handler applies them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using elmeTia.Dictionary.Dictionary.Entity;
using elmeTia.Dictionary.Dictionary.Interface;
using elmeTia.Dictionary.Dictionary.Presenter;
using elmeTia.Translation.Entity;
using elmeTia.Utilities;

namespace elmeTia.Dictionary.Dictionary.View
{
    /// <summary>
    /// Formularz do zadania definicji wartości słownika, z tłumaczeniami, gdy słownik jest
    /// tłumaczony.
    /// </summary>
    public partial class Frm_ValueSave : Form, I_ValueSave
    {
        private readonly ClP_ValueSave vrcPresenter;
        private readonly ClE_Dictionary vrcDictionary;
        private readonly ClE_Value vrcValue;
        /// <summary>
        /// The list bound to the grid, so grid edits land in these objects. It stays null when the
        /// dictionary is not translated or loading failed, and OK then saves only the value.
        /// </summary>
        private List<ClE_Translation> vrcTranslationDataSource;

        public Frm_ValueSave(ClE_Dictionary vrpDictionary, ClE_Value vrpValue)
        {
            InitializeComponent();
            this.vrcDictionary = vrpDictionary;
            this.vrcValue = vrpValue;
            this.vrcPresenter = new ClP_ValueSave(this);
        }

        #region Properties

        public ClE_Value Value
        {
            get { return this.vrcValue; }
        }

        public ClE_Dictionary Dictionary
        {
            get { return this.vrcDictionary; }
        }

        /// <summary>
        /// Example: a stored symbol "A" and typed text "B" give true. After OK copies the text into
        /// the value, this becomes false.
        /// </summary>
        public bool IsSymbolChanged
        {
            get { return this.txtSymbol.Text != this.vrcValue.Symbol; }
        }

        public bool SymbolReadOnly { get; set; }

        /// <summary>
        /// 0 leaves the symbol's length unlimited.
        /// </summary>
        public int SymbolMaxLength { get; set; }

        #endregion

        #region Zdarzenia

        private void Frm_ValueSave_Load(object sender, EventArgs e)
        {
            this.txtSymbol.Text = this.vrcValue.Symbol;
            this.txtName.Text = this.vrcValue.Name;
            this.txtDescription.Text = this.vrcValue.Description;
            this.chkActive.Checked = this.vrcValue.Active;
            this.txtSymbol.ReadOnly = this.SymbolReadOnly;
            // A value of 0 or below keeps the text box's own limit, because the designer sets none
            // for the symbol.
            if (this.SymbolMaxLength > 0)
            {
                this.txtSymbol.MaxLength = this.SymbolMaxLength;
            }

            if (this.vrcDictionary.Translated)
            {
                try
                {
                    // If loading throws, the message is shown, the grid stays visible but empty,
                    // and the list stays null.
                    this.vrcTranslationDataSource = this.vrcPresenter.LoadTranslationDataSource();
                    this.bsTranslation.DataSource = this.vrcTranslationDataSource;
                }
                catch (Exception ex)
                {
                    Cl_Message.Messages.Error(ex.Message);
                }
            }
            else
            {
                // Without translations the form shrinks to the value's own fields.
                this.grcTranslation.Visible = false;
                // The grid's height is read before the form shrinks. With the designer's 230-pixel
                // grid the form becomes 236 pixels shorter, and the bottom-anchored buttons move
                // up with it.
                this.Height -= this.grcTranslation.Height + 6;
            }
        }

        /// <summary>
        /// Checks the symbol when it was changed, saves the value and then its translations; the
        /// form closes with OK only after the save.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Only a changed symbol is checked, so an unchanged symbol is never rejected as a
                // duplicate of itself.
                if (this.IsSymbolChanged && !this.vrcPresenter.CheckValueSymbol(this.txtSymbol.Text))
                {
                    Cl_Message.Messages.Error("Wartość o tym symbolu już istnieje w słowniku.");
                    return;
                }

                // The copy comes after the check, so a rejected symbol leaves the value object
                // untouched.
                this.vrcValue.Symbol = this.txtSymbol.Text;
                this.vrcValue.Name = this.txtName.Text;
                this.vrcValue.Description = this.txtDescription.Text;
                this.vrcValue.Active = this.chkActive.Checked;
                // The value is saved before its translations. If SaveTranslation throws, the
                // value's save has already returned, and the dialog stays open.
                this.vrcPresenter.Save();

                if (this.vrcDictionary.Translated && this.vrcTranslationDataSource != null)
                {
                    // Commits the grid cell still being edited into its bound object; otherwise
                    // the last typed translation would be missing from the saved list.
                    this.grvTranslation.CloseEditor();
                    this.vrcPresenter.SaveTranslation(this.vrcTranslationDataSource);
                }

                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Cl_Message.Messages.Error(ex.Message);
            }
        }

        #endregion
    }
}
