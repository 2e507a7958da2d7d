/*
 * Tests the program's start-up. The first test runs a Python licence server from the repository's
 * stubs folder and waits until port 8080 accepts connections. It then runs the program's Main in a
 * separate application domain, with the login form answered, and checks which dialogs appeared and
 * which files were written. The second test opens the main window, checks the status bar, and
 * opens the about box from the menu to capture its logo.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SCardTK.Tests
{
    /// <summary>The start: the licence login, the window and its about box.</summary>
    public class FenetreTests
    {
        [Fact]
        public void La_licence_est_refusee_par_le_serveur_et_le_programme_finit()
        {
            string racine = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs from the output folder until a folder holds stubs.
            while (!Directory.Exists(Path.Combine(racine, "stubs")))
                racine = Path.GetDirectoryName(racine.TrimEnd('/'));
            Process serveur = Process.Start(new ProcessStartInfo("python3", Path.Combine(racine, "stubs/licence/licence_server.py")) { UseShellExecute = false });
            try
            {
                // The server needs time to listen. At 100 ms per failed try, the filter stops at
                // essai 50, about five seconds; that exception then fails the test and the finally
                // still kills the server.
                for (int essai = 0; ; essai++)
                {
                    try { new TcpClient("localhost", 8080).Close(); break; }
                    catch (SocketException) when (essai < 50) { Thread.Sleep(100); }
                }
                Ui.NewFolder();
                // Application.Exit ends the login's own application domain, not the tests'.
                AppDomain domaine = AppDomain.CreateDomain("login", null, AppDomain.CurrentDomain.SetupInformation);
                domaine.DoCallBack(Login);
                // Read before Unload, because the domain's data is gone once it is unloaded.
                string[] vus = (string[])domaine.GetData("vus");
                AppDomain.Unload(domaine);
                // The login form, the refusal, then nothing: the main window and its reader dialog never open.
                Assert.Equal(2, vus.Length);
                Assert.Equal("Accès refusé, veuillez commander le logiciel!!", vus[1]);
                // Written by the login into the folder that NewFolder made current.
                Assert.Equal("0", File.ReadAllText("test_flux_espaceperso.txt"));
                Assert.Equal("client", File.ReadAllText("login.txt"));
            }
            finally
            {
                // Kill only if the server has not already exited.
                if (!serveur.HasExited)
                    serveur.Kill();
            }
        }

        /// <summary>
        /// Runs inside the other domain. Ui is static, so that domain has its own Ui, UI thread and
        /// Seen list; the result is passed back through SetData. The queued answer fills the first
        /// two text boxes and clicks the form's only button.
        /// </summary>
        static void Login()
        {
            Ui.Answer(f =>
            {
                TextBox[] boites = f.Controls.OfType<TextBox>().ToArray();
                boites[0].Text = "client";
                boites[1].Text = "secret";
                f.Controls.OfType<Button>().Single().PerformClick();
            });
            // Main is private and static, so it is found by reflection. Ui.Run unwraps the
            // TargetInvocationException so a failure shows Main's own exception.
            Ui.Run(() => typeof(PBCARDForm).Assembly.GetType("SCardTK.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
            AppDomain.CurrentDomain.SetData("vus", Ui.Seen.ToArray());
        }

        [Fact]
        public void La_fenetre_choisit_le_lecteur_et_le_menu_ouvre_la_boite_a_propos_avec_son_logo()
        {
            Ui.NewFolder();
            // No control is named, so no tab is selected first.
            Ui.Window(null, w =>
            {
                Assert.Contains("Stand-in Reader 0", Ui.Get<ToolStripStatusLabel>(w, "StatusText").Text);
                Image logo = null;
                Ui.Answer(f =>
                {
                    // The Ui timer runs this while the about box is modal, on the same UI thread,
                    // so logo is set before PerformClick returns.
                    logo = f.Controls.OfType<PictureBox>().Single().Image;
                    f.DialogResult = DialogResult.OK;
                });
                Ui.Get<ToolStripMenuItem>(w, "aboutSCardTKToolStripMenuItem").PerformClick();
                Assert.Equal(new Size(120, 120), logo.Size);
            });
        }
    }
}
