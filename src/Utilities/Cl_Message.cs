using System.Windows.Forms;

namespace elmeTia.Utilities
{
    /// <summary>
    /// Komunikaty dla użytkownika. Messages można zastąpić własną implementacją.
    /// </summary>
    public class Cl_Message
    {
        public static Cl_Message Messages { get; set; } = new Cl_Message();

        /// <summary>
        /// Pokazuje komunikat o błędzie.
        /// </summary>
        public virtual void Error(string vrpMessage)
        {
            MessageBox.Show(vrpMessage, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Zadaje pytanie; zwraca true, gdy użytkownik odpowie Tak.
        /// </summary>
        public virtual bool Question(string vrpMessage)
        {
            return MessageBox.Show(vrpMessage, "Pytanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }
}
