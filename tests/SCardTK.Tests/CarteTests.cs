using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using SpringCardPCSC;
using Xunit;

namespace SCardTK.Tests
{
    /// <summary>The card terminal against the stand-in card of card.txt (PIN 9232).</summary>
    public class CarteTests
    {
        /// <summary>
        /// avecCarte is false only in the test of an empty reader. The steps run inside try so that
        /// the ejection in finally also happens when an assertion throws.
        /// </summary>
        static void Carte(Action<PBCARDForm> etapes, bool avecCarte = true)
        {
            Ui.NewFolder(avecCarte);
            try
            {
                Ui.Window("buttonConnect", etapes);
            }
            finally
            {
                // The card goes out of the reader, so that the next test reads its card.txt anew.
                SCardChannel canal = new SCardChannel(SCARD.Readers[0]);
                // Connect returns false when no card could be loaded, so Disconnect is called only
                // for a held card. EJECT clears both the session and the held card.
                if (canal.Connect())
                    canal.Disconnect(SCARD.EJECT);
            }
        }

        static string Log(PBCARDForm w)
        {
            return Ui.Text(w, "ResultTextBox");
        }

        /// <summary>
        /// Each character is raised as a KeyPress on the form itself. The tests expect four digits
        /// to make the form send a plaintext VERIFY: for 9232 the block is 24 92 32 FF FF FF FF FF,
        /// where 2 marks plaintext, 4 is the digit count and F pads to 8 bytes.
        /// </summary>
        static void Pin(PBCARDForm w, string pin)
        {
            foreach (char c in pin)
                Ui.Raise(w, "OnKeyPress", new KeyPressEventArgs(c));
        }

        /// <summary>
        /// The card is read first. Then 1250 is keyed on Touche1, Touche2, Touche5 and Touche0, and
        /// then the PIN is typed. The GENERATE AC tests start from this state.
        /// </summary>
        static void Montant_et_pin(PBCARDForm w)
        {
            Ui.Click(w, "buttonConnect");
            foreach (char c in "1250")
                Ui.Click(w, "Touche" + c);
            Pin(w, "9232");
        }

        static object Appel(PBCARDForm w, string methode, params object[] arguments)
        {
            // GetMethod searches only non-public instance methods. A missing name gives null, so
            // Invoke throws NullReferenceException, and an overloaded name throws
            // AmbiguousMatchException. A renamed private method therefore fails here at run time.
            return typeof(PBCARDForm).GetMethod(methode, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(w, arguments);
        }

        [Fact]
        public void Le_lecteur_choisi_est_garde_et_relu_du_registre()
        {
            Carte(w =>
            {
                // The answer ticks checkBoxAuto and presses OK. The chosen reader is then expected
                // in the Reader value of the registry key opened below, and a ConfigReaderForm
                // built with false is expected to report connect.
                Ui.Answer(f =>
                {
                    Ui.Get<CheckBox>(f, "checkBoxAuto").Checked = true;
                    Ui.Get<Button>(f, "buttonOK").PerformClick();
                });
                Ui.Get<ToolStripMenuItem>(w, "readerToolStripMenuItem").PerformClick();
                RegistryKey cle = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Pro-Active\\SCardTK");
                Assert.Equal("Stand-in Reader 0", cle.GetValue("Reader"));
                Assert.True(new ConfigReaderForm(w, false).connect);
                Assert.Equal("LECTEUR : Stand-in Reader 0", Ui.Get<ToolStripStatusLabel>(w, "StatusText").Text);
            });
        }

        [Fact]
        public void La_lecture_de_la_carte_remplit_les_onglets()
        {
            Carte(w =>
            {
                Ui.Click(w, "buttonConnect");
                // The ATR comes from card.txt through Connect. The first command is a SELECT by
                // name (00 A4 04 00) with Lc 0E, that is fourteen name bytes, followed by Le 00.
                // The answer begins with an FCI template 6F.
                Assert.StartsWith("ATR : 3B 6E 00 00", Ui.Get<ToolStripStatusLabel>(w, "CardStatusLabel").Text);
                Assert.Contains("SEND : 00 A4 04 00 0E 31 50 41 59 2E 53 59 53 2E 44 44 46 30 31 00", Log(w));
                Assert.Contains("RECEIVED :  6F 15 84 0E", Log(w));
                Assert.Equal("A0000000421010", w.tag_AID);
                Assert.Equal("CB TEST", w.tag_label);
                Assert.Equal("4970101234567893", w.tag_PAN);
                Assert.Equal("281231", w.tag_expiration);
                // The CDOL strings hold GENERATE AC headers. AE 80 asks for an ARQC with 1D (29)
                // data bytes, and AE 40 asks for a TC with 1F (31) bytes.
                Assert.Equal("AE 80 00 1D ", w.L_Cdol1);
                Assert.Equal("AE 40 00 1F ", w.L_Cdol2);
                // Yellow is expected on the description boxes of the bits set in the card's data,
                // and on no others.
                Assert.Equal(Color.Yellow, Ui.Get<TextBox>(w, "AIP_Description2").BackColor);
                Assert.NotEqual(Color.Yellow, Ui.Get<TextBox>(w, "AIP_Description1").BackColor);
                Assert.Equal(Color.Yellow, Ui.Get<TextBox>(w, "AUC_Description8").BackColor);
                Assert.True(Ui.Get<CheckBox>(w, "IacDefault1").Checked);
                Assert.False(Ui.Get<CheckBox>(w, "IacDefault5").Checked);
                Assert.True(Ui.Get<CheckBox>(w, "IacDenial12").Checked);
                Assert.True(Ui.Get<CheckBox>(w, "IacOnline22").Checked);
                Assert.Equal("1E", Ui.Text(w, "CVM3"));
                Assert.Contains("011111: Plaintext PIN Verification   '00': Always", Ui.Text(w, "CVM_Description4"));
                Assert.Equal("PAIEMENT", w.Choix_transaction);
            });
        }

        [Fact]
        public void Le_montant_au_clavier_et_le_bon_pin_ouvrent_le_generate_ac()
        {
            Carte(w =>
            {
                Montant_et_pin(w);
                Assert.Equal("1250", w.tag_montant);
                Assert.Contains("SEND : 00 20 00 80 08 24 92 32 FF FF FF FF FF", Log(w));
                Assert.Contains("PIN OK", Ui.Text(w, "EcranTextBox"));
                Assert.True(Ui.Get<Button>(w, "buttonStep").Enabled);
            });
        }

        [Fact]
        public void Les_deux_generate_ac_donnent_le_ticket_approuve()
        {
            Carte(w =>
            {
                Montant_et_pin(w);
                Ui.Click(w, "buttonStep");
                // Index 4 is expected to be the tab that shows the first GENERATE AC.
                Assert.Equal(4, Ui.Get<TabControl>(w, "tabControlApdu").SelectedIndex);
                // CDOL1: amount, other amount, country, TVR (CVM bit set by the read), currency,
                // date YY MM DD, type, unpredictable number: 29 bytes.
                string date = DateTime.Now.ToString("yy MM dd");
                // The regex collapses runs of spaces, so the check does not depend on the spacing
                // in the box. The keyed amount 1250 appears in BCD as 00 00 00 00 12 50, and the
                // date is taken from the clock at check time.
                Assert.EndsWith("ARQC\r\n80 AE 80 00 1D 00 00 00 00 12 50 00 00 00 00 12 50 02 50 00 00 80 00 00 09 78 " + date + " 00 00 00 00 00 ",
                    Regex.Replace(Ui.Text(w, "ValueFirst_Generate"), " +", " "));
                Ui.Click(w, "buttonStep");
                Assert.Contains("SEND : 80 AE 40 00 1F 00 00 00 00 00 12 50 00 00 00 00 12 50 02 50 00 00 80 00 00 09 78 " + date + " 00 00 00 00 00\n",
                    Regex.Replace(Log(w), " +", " "));
                string ticket = Ui.Text(w, "TicketTextBox");
                Assert.Contains("TRANSACTION ACCEPTEE", ticket);
                // The card number is masked. Of 4970101234567893 only digits 6 to 11, 012345, stay
                // visible, with five x on each side.
                Assert.Contains("Carte : xxxxx012345xxxxx", ticket);
                Assert.Contains("Montant : 1250 FCFA", ticket);
                Assert.Contains("Application : CB TEST", ticket);
                Assert.False(Ui.Get<Button>(w, "buttonStep").Enabled);
            });
        }

        [Fact]
        public void Un_aac_au_second_generate_ac_donne_le_ticket_refuse()
        {
            Carte(w =>
            {
                Montant_et_pin(w);
                // With TC chosen first and AAC second, the ticket is expected to be refused. The
                // first command still goes out as 80 AE.
                Ui.Get<ComboBox>(w, "comboBox_firstGenerate").SelectedItem = "TC";
                Ui.Click(w, "buttonStep");
                Assert.Contains("TC\r\n80 AE", Ui.Text(w, "ValueFirst_Generate"));
                Ui.Get<ComboBox>(w, "comboBox_SecondGenerate").SelectedItem = "AAC";
                Ui.Click(w, "buttonStep");
                Assert.Contains("TRANSACTION REFUSEE", Ui.Text(w, "TicketTextBox"));
                Assert.DoesNotContain("ACCEPTEE", Ui.Text(w, "TicketTextBox"));
            });
        }

        [Fact]
        public void Un_mauvais_pin_demande_le_compteur_d_essais_a_la_carte()
        {
            Carte(w =>
            {
                Ui.Click(w, "buttonConnect");
                Pin(w, "1234");
                Assert.Contains("RECEIVED :  63 C2", Log(w));
                Assert.Contains("SEND : 80 CA 9F 17 04", Log(w));
                Assert.Contains("RECEIVED :  9F 17 01 02 90 00", Log(w));
                Assert.Contains("INCORRECT PIN ...\r\nENTER PIN ...", Ui.Text(w, "EcranTextBox"));
                Assert.False(Ui.Get<Button>(w, "buttonStep").Enabled);
                Pin(w, "1111");
                Assert.Contains("RECEIVED :  63 C1", Log(w));
                Pin(w, "9232");
                Assert.Contains("PIN OK", Ui.Text(w, "EcranTextBox"));
            });
        }

        [Fact]
        public void Le_pin_est_celui_que_la_carte_accepte()
        {
            Carte(w =>
            {
                // card.txt is rewritten before this test's first connect. This works because the
                // previous card was ejected and Insert reads the file only when no card is held.
                File.WriteAllText("card.txt", File.ReadAllText("card.txt").Replace("PIN 9232", "PIN 4321"));
                Ui.Click(w, "buttonConnect");
                Pin(w, "9232");
                Assert.Contains("RECEIVED :  63 C2", Log(w));
                Assert.Contains("INCORRECT PIN", Ui.Text(w, "EcranTextBox"));
                Pin(w, "4321");
                Assert.Contains("PIN OK", Ui.Text(w, "EcranTextBox"));
            });
        }

        [Fact]
        public void La_deconnexion_bloque_le_lecteur_et_rien_n_est_envoye()
        {
            Carte(w =>
            {
                Ui.Click(w, "buttonConnect");
                Ui.Answer(f =>
                {
                    Ui.Get<RadioButton>(f, "choiceUNPOWER").Checked = true;
                    Ui.Get<Button>(f, "butOK").PerformClick();
                });
                Ui.Click(w, "buttonDisco");
                Assert.Equal("CARTE DECONNECTEE (UNPOWER)", Ui.Get<ToolStripStatusLabel>(w, "CardStatusLabel").Text);
                Assert.Equal(PBCARDForm.LECTEUR_BLOQUE, w.FlagBloqueAcceslecteur);
                string log = Log(w);
                Pin(w, "9232");
                Assert.Equal(log, Log(w));
                Appel(w, "RunApdu", "00 A4 04 00 00");
                // Carriage returns are removed so the check holds whichever line ending the log
                // uses.
                Assert.EndsWith("AUCUNE CARTE CONNECTEE\n\n", Log(w).Replace("\r", ""));
                Assert.DoesNotContain("SEND : 00 A4 04 00 00", Log(w));
            });
        }

        [Fact]
        public void Le_cla_force_part_dans_les_apdu_suivants()
        {
            Carte(w =>
            {
                Ui.Answer(f =>
                {
                    Ui.Get<ComboBox>(f, "comboBoxCla").SelectedItem = "0x80";
                    Ui.Get<Button>(f, "butSetCla").PerformClick();
                });
                Ui.Get<ToolStripMenuItem>(w, "forceClaToolStripMenuItem").PerformClick();
                Ui.Click(w, "buttonConnect");
                Assert.Contains("SEND : 80 A4 04 00 0E", Log(w));
                Assert.Contains("SEND : 80 B2 01 0C 00", Log(w));
            });
        }

        [Fact]
        public void Sans_carte_dans_le_lecteur_rien_n_est_lu()
        {
            Carte(w =>
            {
                // With false passed to Carte, no card is loaded, so Connect fails and no tag is
                // read.
                Ui.Click(w, "buttonConnect");
                Assert.Equal("AUCUNE CARTE DANS LE LECTEUR", Ui.Get<ToolStripStatusLabel>(w, "CardStatusLabel").Text);
                Assert.Equal(PBCARDForm.LECTEUR_BLOQUE, w.FlagBloqueAcceslecteur);
                Assert.Null(w.tag_AID);
            }, false);
        }

        [Fact]
        public void Le_tlv_ouvre_les_tags_construits_et_lit_les_tags_et_longueurs_longs()
        {
            Carte(w =>
            {
                // 70 { 61 { 4F 01 AA }, 9F0D 02 0102 }, padding 00, 5F20 81 02 4142
                IList liste = (IList)Appel(w, "Decoupe_TLV", "700A6103" + "4F01AA" + "9F0D020102" + "00" + "5F2081024142");
                string[] tags = new string[liste.Count];
                for (int i = 0; i < liste.Count; i++)
                    tags[i] = (string)liste[i].GetType().GetField("sTAG").GetValue(liste[i]);
                Assert.Equal(new[] { "70", "61", "4F", "9F0D", "5F20" }, tags);
                Assert.Equal("4142", liste[4].GetType().GetField("sValue").GetValue(liste[4]));
                // Hexa_Binaire writes the bits of the hex string left-padded with 0 to the given
                // width. 0F00 gives 16 bits, and 20 with width 40 gives 100000 after 34 zeros.
                Assert.Equal("0000111100000000", Appel(w, "Hexa_Binaire", "0F00", 16));
                Assert.Equal(new string('0', 34) + "100000", Appel(w, "Hexa_Binaire", "20", 40));
            });
        }

        [Fact]
        public void Les_conditions_cvm_decrivent_la_regle()
        {
            Carte(w =>
            {
                // X_Montant is set before checking conditions 06 (under) and 09 (over). A call
                // with 05 is expected to leave the previous description in place and to tick
                // TVRterminal17.
                Ui.Get<TextBox>(w, "X_Montant").Text = "00001000";
                Appel(w, "Verification_CVM", "011110", "06");
                Assert.Contains("'06': under", w.GetType().GetField("CVM_Descript").GetValue(w) as string);
                Appel(w, "Verification_CVM", "000010", "09");
                Assert.Contains("'09': Over", (string)w.GetType().GetField("CVM_Descript").GetValue(w));
                Appel(w, "Verification_CVM", "000010", "05");
                Assert.Contains("'09': Over", (string)w.GetType().GetField("CVM_Descript").GetValue(w));
                Assert.True(Ui.Get<CheckBox>(w, "TVRterminal17").Checked);
            });
        }
    }
}
