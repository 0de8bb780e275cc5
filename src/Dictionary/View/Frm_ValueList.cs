using System.Windows.Forms;
using elmeTia.Dictionary.Dictionary.Entity;

namespace elmeTia.Dictionary.Dictionary.View
{
    /// <summary>
    /// Okno z listą wartości jednego słownika.
    /// </summary>
    public partial class Frm_ValueList : Form
    {
        public Frm_ValueList(int vrpProgramId, ClE_Dictionary vrpDictionary)
        {
            InitializeComponent();
            // The values are loaded when the list control loads, after these are set.
            this.ucValueList.ProgramId = vrpProgramId;
            this.ucValueList.DictionaryType = vrpDictionary.Type;
            this.ucValueList.Dictionary = vrpDictionary;
            this.Text = this.Text + ": " + vrpDictionary.Name;
        }
    }
}
