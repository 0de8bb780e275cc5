using System;
using System.Linq;
using System.Windows.Forms;

namespace elmeTia.Dictionary.Tests
{
    /// <summary>
    /// Acts on a modal dialog as a user would: once a form of type T shows, runs the action on
    /// it, then closes it unless the action already ended it. It stops waiting after 5 seconds.
    /// </summary>
    public static class Cl_Dialogs
    {
        public static IDisposable WhenShown<T>(Action<T> vrpAction) where T : Form
        {
            Timer vrnTimer = new Timer { Interval = 50 };
            DateTime vrnDeadline = DateTime.Now.AddSeconds(5);
            vrnTimer.Tick += (sender, e) =>
            {
                if (DateTime.Now > vrnDeadline)
                {
                    vrnTimer.Dispose();
                    return;
                }
                T vrnForm = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (vrnForm != null)
                {
                    vrnTimer.Dispose();
                    vrpAction(vrnForm);
                    if (vrnForm.DialogResult == DialogResult.None)
                    {
                        vrnForm.Close();
                    }
                }
            };
            vrnTimer.Start();
            return vrnTimer;
        }
    }
}
