using System;
using System.IO;
using System.Windows.Forms;

namespace SCardTK
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Both calls must run before any window is created; SetCompatibleTextRenderingDefault
            // throws once a control exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The licence login. A refusal calls Application.Exit, but under Mono the message box
            // shown after it takes the quit message: the service's answer "0" ends the program here.
            PBCARDForm.MyMessageBoxAuthentification.Show("AUTHENTIFICATION", "http://localhost:8080/joomla/espaceperso/index.php", 0, 16);
            if ("0".Equals(File.ReadAllText("test_flux_espaceperso.txt")))
                return;
            Application.Run(new PBCARDForm());
        }
    }
}
