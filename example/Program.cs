// Example host of the library: connects through the setting ELMETIA_CONNECTION, sets the user and
// shows the two lookups and a button that opens the dictionary list (program 1, db/example.sql).
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using elmeTia.Dictionary.Dictionary.Utilities;
using elmeTia.Dictionary.Dictionary.View;
using elmeTia.Dictionary.ExtendedOwnField.Utilities;
using elmeTia.Dictionary.ExtendedOwnField.View;
using elmeTia.Utilities;

namespace elmeTia.Dictionary.Example
{
    static class Program
    {
        /// <summary>
        /// One program id goes both to the color lookup and to the dictionary list, so both work on
        /// the definitions of the same program.
        /// </summary>
        private const int ProgramId = 1;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // The connection is opened before any form or control is created, and it stays open
            // for the whole run because nothing in Main closes it.
            Cl_Connection.Connection = new SqlConnection(Environment.GetEnvironmentVariable("ELMETIA_CONNECTION"));
            Cl_Connection.Connection.Open();
            // The user is set before the form is built; SystemUser refers to the same object, not
            // a copy.
            Cl_ProgramProperties.User = new ClE_User { Id = 1, FullName = "Administrator" };
            Cl_ProgramProperties.SystemUser = Cl_ProgramProperties.User;

            Form vrnForm = new Form { Text = new Cl_ProgramName().ProgramName, ClientSize = new Size(380, 130), StartPosition = FormStartPosition.CenterScreen };
            vrnForm.Controls.Add(new Label { Text = "Kolor:", Location = new Point(12, 15), AutoSize = true });
            vrnForm.Controls.Add(new Cl_DictionaryLookUpEdit { ProgramId = ProgramId, DictionaryType = DictionaryType.Color, Location = new Point(130, 12), Width = 236 });
            vrnForm.Controls.Add(new Label { Text = "Pole rozszerzone:", Location = new Point(12, 49), AutoSize = true });
            vrnForm.Controls.Add(new Cl_ExtendedOwnFieldLookUpEdit { ObjectType = E_ExtendedOwnFieldObjectType.Towar, Location = new Point(130, 46), Width = 236 });
            Button vrnDictionaries = new Button { Text = "Słowniki...", Location = new Point(130, 86), Size = new Size(120, 30) };
            vrnDictionaries.Click += (sender, e) =>
            {
                // With Any, the list shows definitions of every type. The using block disposes the
                // dialog once it closes. Passing vrnForm as the owner makes the dialog modal to
                // the main window, and with CenterParent it opens centered over it.
                using (Frm_DictionaryList vrnList = new Frm_DictionaryList(ProgramId, DictionaryType.Any))
                {
                    vrnList.ShowDialog(vrnForm);
                }
            };
            vrnForm.Controls.Add(vrnDictionaries);
            Application.Run(vrnForm);
        }
    }
}
