/*
 * Drives the teller screen of the main window by clicking its keypad and operation buttons by
 * field name, then reads the text boxes and the ticket. Each test gets a fresh working folder and
 * window through Guichet, then runs its steps in order on the UI thread. Most tests start by
 * entering the account number 1234. The amount cases, such as the seven-character limit, the comma
 * and the double zero, are tested in the RETRAIT mode.
 */
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SCardTK.Tests
{
    /// <summary>The teller jobs, through the keypad and the operation buttons.</summary>
    public class GuichetTests
    {
        /// <summary>
        /// Maps each character to a button: ',' to Virgule, 'Z' to DoubleZero, any other to
        /// "Touche" plus the character. For example, "25Z" clicks Touche2, Touche5 and DoubleZero.
        /// </summary>
        static void Taper(PBCARDForm w, string touches)
        {
            foreach (char c in touches)
                Ui.Click(w, c == ',' ? "Virgule" : c == 'Z' ? "DoubleZero" : "Touche" + c);
        }

        /// <summary>
        /// Four digits are accepted. The short-account test shows three are rejected.
        /// </summary>
        static void Compte(PBCARDForm w)
        {
            Taper(w, "1234");
            Ui.Click(w, "ToucheValid");
        }

        /// <summary>
        /// Each step gets the same window, which is disposed after the last step.
        /// </summary>
        static void Guichet(params System.Action<PBCARDForm>[] etapes)
        {
            Ui.NewFolder();
            Ui.Window(null, w => { foreach (var etape in etapes) etape(w); });
        }

        [Fact]
        public void Un_compte_de_quatre_chiffres_affiche_les_operations()
        {
            Guichet(w =>
            {
                Assert.False(Ui.Get<Button>(w, "buttonDepot").Visible);
                Compte(w);
                Assert.True(Ui.Get<Button>(w, "buttonDepot").Visible);
                Assert.True(Ui.Get<Button>(w, "buttonRetrait").Visible);
                Assert.True(Ui.Get<Button>(w, "buttonVirement").Visible);
                Assert.Contains("CHOISISSEZ UNE OPERATION", Ui.Text(w, "EcranTextBox"));
            });
        }

        [Fact]
        public void Le_depot_compte_les_billets_sur_le_ticket()
        {
            Guichet(w =>
            {
                Compte(w);
                Ui.Click(w, "buttonDepot");
                Ui.Click(w, "Add_10000");
                Ui.Click(w, "Add_10000");
                Ui.Click(w, "Add_500");
                // 10000 + 10000 + 500 = 20500.
                Assert.Equal("20500", Ui.Text(w, "Total_billet"));
                Ui.Click(w, "ToucheValid");
                string ticket = Ui.Text(w, "TicketTextBox");
                Assert.Contains("OPERATION DE DEPOT", ticket);
                // The two 10000 notes are grouped on one ticket line.
                Assert.Contains("2    Billets de ====> 10000 FCFA", ticket);
                Assert.Contains("TOTAL DEPOT =  20500  FCFA", ticket);
                Assert.Matches("NUMERO DE TICKET : [0-9]{10}", ticket);
            });
        }

        [Fact]
        public void Le_virement_porte_le_compte_a_crediter()
        {
            Guichet(w =>
            {
                // Repeating after ToucheStop checks that a second transfer starts again from the
                // account entry.
                for (int fois = 0; fois < 2; fois++)
                {
                    Compte(w);
                    Ui.Click(w, "buttonVirement");
                    Taper(w, "5678");
                    Assert.Equal("5678", Ui.Text(w, "Compte_Crediter_box"));
                    Ui.Click(w, "ToucheValid");
                    Assert.Contains("OPERATION DE VIREMENT", Ui.Text(w, "TicketTextBox"));
                    // The trailing \r checks that the line ends right after 5678.
                    Assert.Contains("COMPTE A CREDITER : 5678\r", Ui.Text(w, "TicketTextBox"));
                    Ui.Click(w, "ToucheStop");
                }
            });
        }

        [Fact]
        public void Le_retrait_tape_le_montant_au_clavier()
        {
            Guichet(w =>
            {
                Compte(w);
                // Both answers give OK. The first goes to the message box that buttonRetrait
                // opens; its text is checked in Seen.
                Ui.Answer(f => f.DialogResult = DialogResult.OK, f => f.DialogResult = DialogResult.OK);
                Ui.Click(w, "buttonRetrait");
                Assert.Contains("A venir", Ui.Seen[Ui.Seen.Count - 1]);
                Taper(w, "25Z");
                Assert.Equal("25000", Ui.Text(w, "EcranTextBox"));
                Ui.Click(w, "ToucheValid");
                Assert.Contains("OPERATION DE RETRAIT", Ui.Text(w, "TicketTextBox"));
                Assert.Contains("MONTANT : 25000 FCFA", Ui.Text(w, "TicketTextBox"));
            });
        }

        [Fact]
        public void Stop_ecrit_le_ticket_l_imprime_et_revient_au_compte()
        {
            Guichet(w =>
            {
                Compte(w);
                Ui.Click(w, "buttonVirement");
                Taper(w, "99");
                Ui.Click(w, "ToucheValid");
                string ticket = Ui.Text(w, "TicketTextBox");
                // Counts the dialogs seen so far, so the ones opened by Stop can be indexed from
                // here.
                int vus = Ui.Seen.Count;
                // A month-first culture: the file of the day is still today's, nothing is archived.
                CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                // The finally restores the culture even if the click throws.
                try { Ui.Click(w, "ToucheStop"); }
                finally { Thread.CurrentThread.CurrentCulture = culture; }
                Assert.False(Directory.Exists("archive"));
                // Stop opens a DialogForm and then a print preview, in that order, each answered
                // OK by default.
                Assert.Contains("DialogForm", Ui.Seen[vus]);
                Assert.Contains("PrintPreviewDialog", Ui.Seen[vus + 1]);
                Assert.Contains(ticket, File.ReadAllText("Fichier_Transactions.txt"));
                // Stop resets the mode and clears the account for the next customer.
                Assert.Equal("NEUTRE", w.Choix_transaction);
                Assert.Equal("", Ui.Text(w, "CompteTextBox"));
                Assert.Contains("VEUILLEZ ENTRER VOTRE NUMERO DE COMPTE", Ui.Text(w, "EcranTextBox"));
            });
        }

        [Fact]
        public void Un_compte_trop_court_remet_l_ecran_a_zero()
        {
            Guichet(w =>
            {
                Taper(w, "123");
                Ui.Click(w, "ToucheValid");
                Assert.Equal("", Ui.Text(w, "CompteTextBox"));
                Assert.False(Ui.Get<Button>(w, "buttonDepot").Visible);
                Assert.Contains("VEUILLEZ ENTRER VOTRE NUMERO DE COMPTE", Ui.Text(w, "EcranTextBox"));
            });
        }

        [Fact]
        public void Le_montant_s_arrete_a_sept_caracteres_virgule_et_triple_zero()
        {
            Guichet(w =>
            {
                // Sets the mode directly, without an account, so the keys go to the amount screen.
                w.Choix_transaction = "RETRAIT";
                Ui.Get<TextBox>(w, "EcranTextBox").Clear();
                Taper(w, "123456789");
                // Nine digits typed, seven kept.
                Assert.Equal("1234567", Ui.Text(w, "EcranTextBox"));
                Ui.Get<TextBox>(w, "EcranTextBox").Clear();
                Taper(w, "5,");
                // The comma turns 5 into five million, written with spaces.
                Assert.Equal("5 000 000", Ui.Text(w, "EcranTextBox"));
                Ui.Get<TextBox>(w, "EcranTextBox").Clear();
                Taper(w, "Z12345Z");
                // The test expects both DoubleZero presses to add nothing here: one on an empty
                // amount and one after five digits.
                Assert.Equal("12345", Ui.Text(w, "EcranTextBox"));
            });
        }

        [Fact]
        public void La_correction_suit_le_mode()
        {
            Guichet(w =>
            {
                Taper(w, "123");
                // In account mode, the correction removes the last digit of the account and of the
                // screen.
                Ui.Click(w, "ToucheCorrige");
                Assert.Equal("12", Ui.Text(w, "CompteTextBox"));
                Assert.EndsWith("12", Ui.Text(w, "EcranTextBox"));
                Taper(w, "34");
                Ui.Click(w, "ToucheValid");
                Ui.Click(w, "buttonVirement");
                // Captured so the check below can show that the correction in transfer mode leaves
                // the screen as it is.
                string ecran = Ui.Text(w, "EcranTextBox");
                Taper(w, "77");
                Ui.Click(w, "ToucheCorrige");
                // Only the account to credit loses its last digit.
                Assert.Equal("7", Ui.Text(w, "Compte_Crediter_box"));
                Assert.Equal(ecran, Ui.Text(w, "EcranTextBox"));
            });
        }
    }
}
