using System.Windows.Forms;

namespace elmeTia.Controls.BaseForms.View
{
    /// <summary>
    /// Kontrolka bazowa dla kontrolek użytkownika.
    /// </summary>
    public class UC_Base : UserControl
    {
    }
}
