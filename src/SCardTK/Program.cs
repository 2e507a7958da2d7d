using System;
using System.Windows.Forms;

namespace SCardTK
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The licence login: a refusal ends the program through Application.Exit.
            PBCARDForm.MyMessageBoxAuthentification.Show("AUTHENTIFICATION", "http://localhost:8080/joomla/espaceperso/index.php", 0, 16);
            Application.Run(new PBCARDForm());
        }
    }
}
