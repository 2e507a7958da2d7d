/*
 * Closes a cash transaction, counts banknotes, toggles the keypad and shows card data for a
 * card-terminal form, all through controls and fields of the same form. Ending a transaction moves
 * the daily log into a monthly archive folder when the date has changed, appends the ticket,
 * prints it and resets the screen to the neutral state. Keypad state follows a fixed pairing:
 * desactive_bouton is the one method here that enables ToucheStop, and active_bouton (reached from
 * Afficher_Masquer) disables it again. Card data arrives as strings of '0' and '1' that mark
 * labels or checkboxes. Verify sends the PIN to the card and sets Step for the next stage.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Media;
using System.Net.Sockets;

using System.Drawing.Printing;//for printing 

using System.Data.SqlClient;// for data transaction here


using System.Security.Cryptography;

using System.Globalization;

using System.Drawing.Imaging;

namespace SCardTK
{
	public partial class PBCARDForm: System.Windows.Forms.Form
	{
        /// <summary>
        /// Ends a transaction. The ticket text is written to the log and printed before the text
        /// boxes are cleared, because both the log line and the print page read TicketTextBox.Text.
        /// </summary>
        private void ToucheStop_Click(object sender, System.EventArgs e)
        {
            string month;
            string day;
            string year;

            DateTime modification;

            modification = System.DateTime.Now;

            // Appending an empty string creates the log if it is missing, so FileInfo always has a
            // creation time to read.
            File.AppendAllText("Fichier_Transactions.txt", (""));
            FileInfo fi = new FileInfo("Fichier_Transactions.txt");

            // dd/MM/yyyy under the invariant culture gives fixed positions: day at 0–1, month at
            // 3–4, year at 6–9. For example, "07/03/yyyy" gives day "07" and month "03".
            string creation = fi.CreationTime.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);

            day = creation.Substring(0, 2);
            month = creation.Substring(3, 2);
            year = creation.Substring(6, 4);

            // The invariant culture's default DateTime format is MM/dd/yyyy HH:mm:ss, so on the
            // current time Substring(0,2) is the month and Substring(3,2) is the day. For example,
            // a file of "07/03/…" checked at "03/09/…" is in the same month but on another day.
            if (creation.Substring(3, 2) == modification.ToString(CultureInfo.InvariantCulture).Substring(0, 2))
            {
                // The month is the same but the day differs, so the old log is archived under its
                // creation date. On the same day nothing moves and the ticket is appended to the
                // current file.
                if (creation.Substring(0, 2) != modification.ToString(CultureInfo.InvariantCulture).Substring(3, 2))
                {
                    // Only a change of month creates the folder; a day's file may come first.
                    Directory.CreateDirectory("archive");
                    // File.Move throws if the target exists. A second archive for the same date is
                    // therefore written under the _old name instead of replacing the first one.
                    if (File.Exists(@".\\archive\\FICHIER-DU-" + day + "-" + month + "-" + year + ".txt"))
                    {
                        // Sets the current time as the creation time of the file being archived,
                        // before it moves.
                        File.SetCreationTime("Fichier_Transactions.txt", modification);

                        File.Move("Fichier_Transactions.txt", @".\\archive\\FICHIER-DU-" + day + "-" + month + "-" + year + "_old.txt");
                    }
                    else
                    {
                        File.SetCreationTime("Fichier_Transactions.txt", modification);
                        File.Move("Fichier_Transactions.txt", @".\\archive\\FICHIER-DU-" + day + "-" + month + "-" + year + ".txt");

                        File.Delete("Fichier_Transactions.txt");
                    }
                }
            }
            else
            {
                // The month has changed: every earlier archive is deleted, and the log being
                // closed becomes the first file of the new folder.
                try
                {
                    System.IO.Directory.Delete("archive", true);
                }
                catch (IOException err)
                {
                    // DirectoryNotFoundException derives from IOException, so a missing archive
                    // folder is caught here and only reported on the console.
                    Console.WriteLine(err.Message);
                }
                Directory.CreateDirectory("archive");
                File.SetCreationTime("Fichier_Transactions.txt", modification);
                File.Move("Fichier_Transactions.txt", @".\\archive\\FICHIER-DU-" + day + "-" + month + "-" + year + ".txt");
                File.Delete("Fichier_Transactions.txt");
            }

            // After a move this call creates a new log, and the new file's creation date drives
            // the next rotation check.
            File.AppendAllText("Fichier_Transactions.txt", ("\r\n\r\n" + "____________ NOUVELLE TRANSACTION ____________ \r\n \tTICKET COMMERCANT\r\n" + TicketTextBox.Text + "\r\n" +
                "___________________________________________________" + "\r\n\r\n"));

            buttonHome.Enabled = true;

            // print shows modal dialogs and prints synchronously from TicketTextBox, so it has to
            // run before the clears below.
            print();

            EcranTextBox.Clear();
            TicketTextBox.Clear();
            CompteTextBox.Clear();

            // touche_act brings back the digit keys that Fonction_depot hides.
            touche_act();

            // The counts are reset directly and Total_billet is set to "0" alongside them, since
            // somme_billet is not called here.
            LN10000_FCFA.Text = "0";
            LN5000_FCFA.Text = "0";
            LN2500_FCFA.Text = "0";
            LN2000_FCFA.Text = "0";
            LN1000_FCFA.Text = "0";
            LN500_FCFA.Text = "0";

            Total_billet.Text = "0";

            // Afficher_Masquer at the end of this method replaces this text with the
            // account-number prompt, because Choix_transaction is set to "NEUTRE" first.
            EcranTextBox.Text = "\r\n\r\n\tCHOISISSEZ UNE OPERATION A EFFECTUER ...";
            EcranTextBox.Font = new Font("Bodonit", 12, FontStyle.Bold);
            TicketTextBox.Font = new Font("Bodonit", 13, FontStyle.Regular);
            TicketTextBox.Text = " \r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n        VOTRE TICKET APPARAITRA ICI ...";
            CompteTextBox.Text = "";
            Choix_transaction = "NEUTRE";
            // In the "NEUTRE" state Afficher_Masquer calls active_bouton, which re-enables the
            // keypad and disables ToucheStop.
            Afficher_Masquer();
        }

        /// <summary>
        /// Multiplies each count by the value shown in its Description label and sums the six
        /// terms. Empty or non-numeric text throws FormatException, and values above 32767 throw
        /// OverflowException. The Int16 operands are multiplied as int. For example, counts 2 and 1
        /// with labels 5000 and 1000 give 11000.
        /// </summary>
        private void somme_billet()
        {
            Int32 Somme;//Declaration de la variable resultat
            //recuperation des valeurs et multiplication arithmetique

            Somme =
                Convert.ToInt16(LN10000_FCFA.Text) * Convert.ToInt16(Description1.Text) +
                Convert.ToInt16(LN5000_FCFA.Text) * Convert.ToInt16(Description2.Text) +
                Convert.ToInt16(LN2500_FCFA.Text) * Convert.ToInt16(Description3.Text) +
                Convert.ToInt16(LN2000_FCFA.Text) * Convert.ToInt16(Description4.Text) +
                Convert.ToInt16(LN1000_FCFA.Text) * Convert.ToInt16(Description5.Text) +
                Convert.ToInt16(LN500_FCFA.Text) * Convert.ToInt16(Description6.Text);

            Total_billet.Text = Somme.ToString();
        }

        private void Add_10000_click(System.Object sender, System.EventArgs e)
        {
            Int32 Increment;// variable locale d'incrementation
            // The +1 is done in int, so "32767" becomes "32768", and the next Convert.ToInt16 of
            // that text throws OverflowException.
            Increment = Convert.ToInt16(LN10000_FCFA.Text) + 1;
            LN10000_FCFA.Text = Increment.ToString();
            somme_billet();
        }

        private void Del_10000_click(System.Object sender, System.EventArgs e)
        {
            Int32 Increment;// variable locale d'incrementation

            // The count is lowered only from 1 or more, so it never goes below zero. At zero a
            // click changes nothing and the total is not recomputed.
            if (Convert.ToInt16(LN10000_FCFA.Text) >= 1)
            {
                Increment = Convert.ToInt16(LN10000_FCFA.Text) - 1;
                LN10000_FCFA.Text = Increment.ToString();
                somme_billet();
            }
        }

        private void Add_5000_click(System.Object sender, System.EventArgs e)
        {
            Int32 Increment;// variable locale d'incrementation
            Increment = Convert.ToInt16(LN5000_FCFA.Text) + 1;
            LN5000_FCFA.Text = Increment.ToString();
            somme_billet();
        }

        private void Del_5000_click(System.Object sender, System.EventArgs e)
        {
            Int32 Decrement;// variable locale d'incrementation

            if (Convert.ToInt16(LN5000_FCFA.Text) >= 1)
            {
                Decrement = Convert.ToInt16(LN5000_FCFA.Text) - 1;
                LN5000_FCFA.Text = Decrement.ToString();
                somme_billet();
            }
        }

        private void Add_2500_click(System.Object sender, System.EventArgs e)
        {
            Int32 Increment;// variable locale d'incrementation
            Increment = Convert.ToInt16(LN2500_FCFA.Text) + 1;
            LN2500_FCFA.Text = Increment.ToString();
            somme_billet();
        }

        private void Del_2500_click(System.Object sender, System.EventArgs e)
        {
            Int32 Decrement;// variable locale d'incrementation

            if (Convert.ToInt16(LN2500_FCFA.Text) >= 1)
            {
                Decrement = Convert.ToInt16(LN2500_FCFA.Text) - 1;
                LN2500_FCFA.Text = Decrement.ToString();
                somme_billet();
            }
        }

        private void Add_2000_click(System.Object sender, System.EventArgs e)
        {
            Int32 Increment;// variable locale d'incrementation
            Increment = Convert.ToInt16(LN2000_FCFA.Text) + 1;
            LN2000_FCFA.Text = Increment.ToString();
            somme_billet();
        }

        private void Del_2000_click(System.Object sender, System.EventArgs e)
        {
            Int32 Decrement;// variable locale d'incrementation

            if (Convert.ToInt16(LN2000_FCFA.Text) >= 1)
            {
                Decrement = Convert.ToInt16(LN2000_FCFA.Text) - 1;
                LN2000_FCFA.Text = Decrement.ToString();
                somme_billet();
            }
        }

        private void Add_1000_click(System.Object sender, System.EventArgs e)
        {
            Int32 Increment;// variable locale d'incrementation
            Increment = Convert.ToInt16(LN1000_FCFA.Text) + 1;
            LN1000_FCFA.Text = Increment.ToString();
            somme_billet();
        }

        private void Del_1000_click(System.Object sender, System.EventArgs e)
        {
            Int32 Decrement;// variable locale d'incrementation

            if (Convert.ToInt16(LN1000_FCFA.Text) >= 1)
            {
                Decrement = Convert.ToInt16(LN1000_FCFA.Text) - 1;
                LN1000_FCFA.Text = Decrement.ToString();
                somme_billet();
            }
        }

        private void Add_500_click(System.Object sender, System.EventArgs e)
        {
            Int32 Increment;// variable locale d'incrementation
            Increment = Convert.ToInt16(LN500_FCFA.Text) + 1;
            LN500_FCFA.Text = Increment.ToString();
            somme_billet();
        }
        private void Del_500_click(System.Object sender, System.EventArgs e)
        {
            Int32 Decrement;// variable locale d'incrementation

            if (Convert.ToInt16(LN500_FCFA.Text) >= 1)
            {
                Decrement = Convert.ToInt16(LN500_FCFA.Text) - 1;
                LN500_FCFA.Text = Decrement.ToString();
                somme_billet();
            }
        }

        /// <summary>
        /// Puts the keypad into its input state: digits enabled in white on black, ToucheValid
        /// green, ToucheCorrige yellow. ToucheStop is disabled until desactive_bouton runs.
        /// </summary>
        private void active_bouton()
        {
            //Active les boutons*/
            Virgule.Enabled = true;
            Virgule.ForeColor = Color.White;
            Virgule.BackColor = Color.Black;

            Touche1.Enabled = true;
            Touche1.ForeColor = Color.White;
            Touche1.BackColor = Color.Black;

            Touche2.Enabled = true;
            Touche2.ForeColor = Color.White;
            Touche2.BackColor = Color.Black;

            Touche3.Enabled = true;
            Touche3.ForeColor = Color.White;
            Touche3.BackColor = Color.Black;

            Touche4.Enabled = true;
            Touche4.ForeColor = Color.White;
            Touche4.BackColor = Color.Black;

            Touche5.Enabled = true;
            Touche5.ForeColor = Color.White;
            Touche5.BackColor = Color.Black;


            Touche6.Enabled = true;
            Touche6.ForeColor = Color.White;
            Touche6.BackColor = Color.Black;

            Touche7.Enabled = true;
            Touche7.ForeColor = Color.White;
            Touche7.BackColor = Color.Black;

            Touche8.Enabled = true;
            Touche8.ForeColor = Color.White;
            Touche8.BackColor = Color.Black;

            Touche9.Enabled = true;
            Touche9.ForeColor = Color.White;
            Touche9.BackColor = Color.Black;

            Touche0.Enabled = true;
            Touche0.ForeColor = Color.White;
            Touche0.BackColor = Color.Black;

            DoubleZero.Enabled = true;
            DoubleZero.ForeColor = Color.White;
            DoubleZero.BackColor = Color.Black;

            ToucheValid.Enabled = true;
            ToucheValid.BackColor = Color.Green;

            ToucheStop.Enabled = false;
            ToucheStop.BackColor = Color.White;

            ToucheCorrige.Enabled = true;
            ToucheCorrige.BackColor = Color.Yellow;

        }
        /// <summary>
        /// Reverses active_bouton and also locks every banknote Add/Del button and resets the
        /// colours of buttonRetrait and buttonDepot. ToucheStop is the one control enabled here,
        /// coloured GreenYellow.
        /// </summary>
        private void desactive_bouton()
        {
            //Desactive les boutons

            ToucheValid.Enabled = false;

            Touche0.Enabled = false;
            Touche0.ForeColor = Color.Black;
            Touche0.BackColor = Color.White;

            Touche1.Enabled = false;
            Touche1.ForeColor = Color.Black;
            Touche1.BackColor = Color.White;

            Touche2.Enabled = false;
            Touche2.ForeColor = Color.Black;
            Touche2.BackColor = Color.White;

            Touche3.Enabled = false;
            Touche3.ForeColor = Color.Black;
            Touche3.BackColor = Color.White;

            Touche4.Enabled = false;
            Touche4.ForeColor = Color.Black;
            Touche4.BackColor = Color.White;

            Touche5.Enabled = false;
            Touche5.ForeColor = Color.Black;
            Touche5.BackColor = Color.White;


            Touche6.Enabled = false;
            Touche6.ForeColor = Color.Black;
            Touche6.BackColor = Color.White;

            Touche7.Enabled = false;
            Touche7.ForeColor = Color.Black;
            Touche7.BackColor = Color.White;

            Touche8.Enabled = false;
            Touche8.ForeColor = Color.Black;
            Touche8.BackColor = Color.White;

            Touche9.Enabled = false;
            Touche9.ForeColor = Color.Black;
            Touche9.BackColor = Color.White;

            ToucheStop.Enabled = true;
            ToucheStop.BackColor = Color.GreenYellow;

            ToucheValid.Enabled = false;
            ToucheValid.ForeColor = Color.Black;
            ToucheValid.BackColor = Color.White;

            ToucheCorrige.Enabled = false;
            ToucheCorrige.ForeColor = Color.Black;
            ToucheCorrige.BackColor = Color.White;

            Virgule.Enabled = false;
            Virgule.ForeColor = Color.Black;
            Virgule.BackColor = Color.White;

            DoubleZero.Enabled = false;
            DoubleZero.ForeColor = Color.Black;
            DoubleZero.BackColor = Color.White;
            //Desactive les boutons*/			

            buttonRetrait.BackColor = Color.White;
            buttonDepot.BackColor = Color.White;

            Del_10000.Enabled = false;
            Del_5000.Enabled = false;
            Del_2500.Enabled = false;
            Del_2000.Enabled = false;
            Del_1000.Enabled = false;
            Del_500.Enabled = false;

            Add_10000.Enabled = false;
            Add_5000.Enabled = false;
            Add_2500.Enabled = false;
            Add_2000.Enabled = false;
            Add_1000.Enabled = false;
            Add_500.Enabled = false;
        }

        /// <summary>
        /// Hides the twelve keypad keys and moves tabControlApdu to (50,130). touche_act restores
        /// the keys' visibility but not the tab control's position.
        /// </summary>
        private void Fonction_depot()
        {
            Touche0.Visible = false;
            Touche1.Visible = false;
            Touche2.Visible = false;
            Touche3.Visible = false;
            Touche4.Visible = false;
            Touche5.Visible = false;
            Touche6.Visible = false;
            Touche7.Visible = false;
            Touche8.Visible = false;
            Touche9.Visible = false;
            Virgule.Visible = false;
            DoubleZero.Visible = false;

            tabControlApdu.Location = new System.Drawing.Point(50, 130);
        }

        private void touche_act()
        {
            Touche0.Visible = true;
            Touche1.Visible = true;
            Touche2.Visible = true;
            Touche3.Visible = true;
            Touche4.Visible = true;
            Touche5.Visible = true;
            Touche6.Visible = true;
            Touche7.Visible = true;
            Touche8.Visible = true;
            Touche9.Visible = true;
            Virgule.Visible = true;
            DoubleZero.Visible = true;
        }

        /// <summary>
        /// Acts only when Choix_transaction is "NEUTRE": it hides the total and the
        /// account-to-credit fields, asks for an account number and re-enables the keypad. Any
        /// other value leaves the form unchanged.
        /// </summary>
        private void Afficher_Masquer()
        {
            if (Choix_transaction.CompareTo("NEUTRE") == 0)
            {
                buttonHome.Visible = true;
                Total_billet.Visible = false;
                labelTotal.Visible = false;
                Virgule.Enabled = true;
                Compte_Crediter.Visible = false;
                Compte_Crediter_box.Visible = false;
                EcranTextBox.Text = "\r\n\tVEUILLEZ ENTRER VOTRE NUMERO DE COMPTE !!!\r\n\r\n";
                active_bouton();
            }
        }


        /// <summary>
        /// Shows the print dialog, then a preview, then prints. Cancelling the dialog prints
        /// nothing, although ToucheStop has already logged the ticket.
        /// </summary>
        public void print()
        {

            PrintDocument pd = new PrintDocument();	// printer document object
            PrintDialog printDlg = new PrintDialog();

            //Custom SizeType
            PaperSize psize = new PaperSize("Custom", 100, 200);
            printDlg.Document = pd;
            printDlg.Document.DefaultPageSettings.PaperSize = psize;


            // PaperSize dimensions are in hundredths of an inch, so 520 × 600 is a 5.2 × 6 inch
            // page.
            pd.DefaultPageSettings.PaperSize.Height = 600;// height;
            pd.DefaultPageSettings.PaperSize.Width = 520;// width;

            //Custom SizeType

            pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(pdoc_PrintPage);
            // The handler is attached before the dialogs because both the preview and Print raise
            // PrintPage to draw the page.
            DialogResult result = printDlg.ShowDialog();

            if (result == DialogResult.OK)
            {
                // Under Mono the preview keeps the printing controller that the print dialog set,
                // prints at once and shows nothing: it gets a plain controller, and the dialog's
                // comes back for the print.
                PrintController imprimante = pd.PrintController;
                pd.PrintController = new StandardPrintController();
                PrintPreviewDialog preview = new PrintPreviewDialog();
                preview.Document = pd;
                result = preview.ShowDialog();

                // The preview has no OK of its own (closing it answers Cancel), so the ticket is
                // printed once it is closed.
                pd.PrintController = imprimante;
                pd.Print();
                preview.Dispose();
            }
            printDlg.Dispose();
            pd.Dispose();

        }

        /// <summary>
        /// Draws one page. HasMorePages keeps its default of false, so ticket text running past the
        /// page bottom is cut off.
        /// </summary>
        private void pdoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            int left = 15, top = 10;
            int Increment_Ligne = 20;

            // Rebuilds logo.ico from logo.png at 65 × 65 on every page, so the PNG has to exist
            // when printing. A missing file throws while the page is drawn.
            PictureToIcon(@".\icons\logo.png", @".\icons\logo.ico", 65);
            // Image.FromFile keeps the file locked until the image is disposed. The using block
            // releases logo.ico so the next page can overwrite it.
            using (Image img = Image.FromFile("icons/logo.ico"))
            {
                e.Graphics.DrawImage(img, new Point(20, 20));
            }

            // The text starts at (15, 30): the left margin, plus the top of 10 with one 20-unit
            // line step added.
            using (Font police = new Font("Bodonit", 14))
                g.DrawString(TicketTextBox.Text, police, Brushes.Black, left, top + Increment_Ligne);


        }

        /// <summary>
        /// Writes the PNG scaled to size x size as an icon file.
        /// </summary>
        private void PictureToIcon(string png, string ico, int size)
        {
            // Loading from a MemoryStream leaves the PNG unlocked, whereas Bitmap(path) locks the
            // file while the bitmap lives. Bitmap(source, size, size) scales to a square
            // regardless of the source's aspect ratio.
            using (Bitmap source = new Bitmap(new MemoryStream(File.ReadAllBytes(png))))
            using (Bitmap image = new Bitmap(source, size, size))
            using (FileStream fichier = File.Create(ico))
            {
                // GetHicon produces an icon handle from the scaled bitmap, and Icon.FromHandle
                // wraps it so Save can write icon format into the file.
                Icon.FromHandle(image.GetHicon()).Save(fichier);
            }
        }
	
		/// <summary>
		/// Joins ten cryptographically random non-negative ints as decimal text. Each value has 1
		/// to 10 digits, so the result is 10 to 100 digits long and its length varies between
		/// calls.
		/// </summary>
		string RandomNumber(int min, int max)  
        {  
            string random_number="";
            int valeur;  
            RandomNumberGenerator generateur=RandomNumberGenerator.Create();   // instance of crypto random class  
            byte[] random_bytes=new byte[4];
            for (int i=0; i<=9;i++)  
            {                    
                generateur.GetBytes(random_bytes);
                // The mask clears the sign bit, giving 0 to 2147483647. For example, bytes that
                // read as -5 (0xFFFFFFFB) become 0x7FFFFFFB, which is 2147483643.
                valeur=BitConverter.ToInt32(random_bytes,0) & int.MaxValue; 
                // Values are not padded, so 5 followed by 123 gives "5123", and the boundaries
                // between values cannot be recovered.
                random_number+=valeur.ToString();  
            }  
            return random_number;  
        }  
		
		/// <summary>
		/// Each key press adds one character to Code_Pin and one to Pin_Counter. Verify later reads
		/// only the first four characters.
		/// </summary>
		private void Enregistrer_Code_PIN(char Touche_Entered)
		{
			Code_Pin=Code_Pin+Touche_Entered;
			Pin_Counter++;
		}
		
		private void play_bip(string path)
		{
			SoundPlayer player = new SoundPlayer(path);
    		// SoundPlayer.Play plays on another thread and returns at once, so the beep does not
    		// block the UI.
    		player.Play();
		}

		/// <summary>
		/// Hashes the UTF-8 bytes with MD5 and writes each byte as two lowercase hex digits, giving
		/// 32 characters. For example, byte 0x0A becomes "0a".
		/// </summary>
		string MD5encoding(string toencode)
		{
            UTF8Encoding ue = new UTF8Encoding();
            StringBuilder enc = new StringBuilder();
		
		    MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
		
		    byte[] result = md5.ComputeHash(ue.GetBytes(toencode));		  

		    foreach (byte b in result)
				enc.Append(b.ToString("x2"));

		    return enc.ToString();
		}
		
		/// <summary>
		/// Character i of AUC_Bin, counted from the left, marks AUC_Description(i+1) in yellow when
		/// it is '1'. Fewer than 16 characters makes Substring throw ArgumentOutOfRangeException,
		/// and characters after the sixteenth are ignored. A '0' leaves the colour as it was, so
		/// earlier highlights stay. For example, "1000000000000001" marks labels 1 and 16.
		/// </summary>
		private void Remplissage_AUC()
		{
			if(AUC_Bin.Substring(0,1).Equals("1"))
			{
				AUC_Description1.BackColor=Color.Yellow;
			}
			
			if(AUC_Bin.Substring(1,1).Equals("1"))
			{
				AUC_Description2.BackColor=Color.Yellow;
			}
			
			if(AUC_Bin.Substring(2,1).Equals("1"))
			{
				AUC_Description3.BackColor=Color.Yellow;
			}
			
			if(AUC_Bin.Substring(3,1).Equals("1"))
			{
				AUC_Description4.BackColor=Color.Yellow;
			}
			
			if(AUC_Bin.Substring(4,1).Equals("1"))
			{
				AUC_Description5.BackColor=Color.Yellow;
			}
			
			if(AUC_Bin.Substring(5,1).Equals("1"))
			{
				AUC_Description6.BackColor=Color.Yellow;
			}
			
			if(AUC_Bin.Substring(6,1).Equals("1"))
			{
				AUC_Description7.BackColor=Color.Yellow;
			}
			
			if(AUC_Bin.Substring(7,1).Equals("1"))
			{
				AUC_Description8.BackColor=Color.Yellow;
			}
			
			if(AUC_Bin.Substring(8,1).Equals("1"))
			{
				AUC_Description9.BackColor=Color.Yellow;
			}
			
			if(AUC_Bin.Substring(9,1).Equals("1"))
			{
				AUC_Description10.BackColor=Color.Yellow;
			}
			
			if(AUC_Bin.Substring(10,1).Equals("1"))
			{
				AUC_Description11.BackColor=Color.Yellow;
			}
			
			if(AUC_Bin.Substring(11,1).Equals("1"))
			{
				AUC_Description12.BackColor=Color.Yellow;
			}
			
			if(AUC_Bin.Substring(12,1).Equals("1"))
			{
				AUC_Description13.BackColor=Color.Yellow;
			}
			
			if(AUC_Bin.Substring(13,1).Equals("1"))
			{
				AUC_Description14.BackColor=Color.Yellow;
			}
			
			if(AUC_Bin.Substring(14,1).Equals("1"))
			{
				AUC_Description15.BackColor=Color.Yellow;
			}
			
			if(AUC_Bin.Substring(15,1).Equals("1"))
			{
				AUC_Description16.BackColor=Color.Yellow;
			}
				
		}
		/// <summary>
		/// Uses the same 16-character, left-to-right mapping as Remplissage_AUC, applied to AIP_Bin
		/// and the AIP_Description labels.
		/// </summary>
		private void Remplissage_AIP()
		{
			if(AIP_Bin.Substring(0,1).Equals("1"))
			{
				AIP_Description1.BackColor=Color.Yellow;
			}
			
			if(AIP_Bin.Substring(1,1).Equals("1"))
			{
				AIP_Description2.BackColor=Color.Yellow;
			}
			
			if(AIP_Bin.Substring(2,1).Equals("1"))
			{
				AIP_Description3.BackColor=Color.Yellow;
			}
			
			if(AIP_Bin.Substring(3,1).Equals("1"))
			{
				AIP_Description4.BackColor=Color.Yellow;
			}
			
			if(AIP_Bin.Substring(4,1).Equals("1"))
			{
				AIP_Description5.BackColor=Color.Yellow;
			}
			
			if(AIP_Bin.Substring(5,1).Equals("1"))
			{
				AIP_Description6.BackColor=Color.Yellow;
			}
			
			if(AIP_Bin.Substring(6,1).Equals("1"))
			{
				AIP_Description7.BackColor=Color.Yellow;
			}
			
			if(AIP_Bin.Substring(7,1).Equals("1"))
			{
				AIP_Description8.BackColor=Color.Yellow;
			}
			
			if(AIP_Bin.Substring(8,1).Equals("1"))
			{
				AIP_Description9.BackColor=Color.Yellow;
			}
			
			if(AIP_Bin.Substring(9,1).Equals("1"))
			{
				AIP_Description10.BackColor=Color.Yellow;
			}
			
			if(AIP_Bin.Substring(10,1).Equals("1"))
			{
				AIP_Description11.BackColor=Color.Yellow;
			}
			
			if(AIP_Bin.Substring(11,1).Equals("1"))
			{
				AIP_Description12.BackColor=Color.Yellow;
			}
			
			if(AIP_Bin.Substring(12,1).Equals("1"))
			{
				AIP_Description13.BackColor=Color.Yellow;
			}
			
			if(AIP_Bin.Substring(13,1).Equals("1"))
			{
				AIP_Description14.BackColor=Color.Yellow;
			}
			
			if(AIP_Bin.Substring(14,1).Equals("1"))
			{
				AIP_Description15.BackColor=Color.Yellow;
			}
			
			if(AIP_Bin.Substring(15,1).Equals("1"))
			{
				AIP_Description16.BackColor=Color.Yellow;
			}
				
		}
		
		/// <summary>
		/// Maps 40 characters of binaryIac_Default to IacDefault1–40, checking a box for each '1'.
		/// A '0' never unchecks a box that is already checked. Fewer than 40 characters makes
		/// Substring throw.
		/// </summary>
		private void Remplissage_Iac_Default()
		{
			if(binaryIac_Default.Substring(0,1).Equals("1"))
			{
				IacDefault1.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(1,1).Equals("1"))
			{
				IacDefault2.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(2,1).Equals("1"))
			{
				IacDefault3.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(3,1).Equals("1"))
			{
				IacDefault4.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(4,1).Equals("1"))
			{
				IacDefault5.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(5,1).Equals("1"))
			{
				IacDefault6.CheckState=CheckState.Checked;
			}

			if(binaryIac_Default.Substring(6,1).Equals("1"))
			{
				IacDefault7.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(7,1).Equals("1"))
			{
				IacDefault8.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(8,1).Equals("1"))
			{
				IacDefault9.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(9,1).Equals("1"))
			{
				IacDefault10.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(10,1).Equals("1"))
			{
				IacDefault11.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(11,1).Equals("1"))
			{
				IacDefault12.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(12,1).Equals("1"))
			{
				IacDefault13.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(13,1).Equals("1"))
			{
				IacDefault14.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(14,1).Equals("1"))
			{
				IacDefault15.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(15,1).Equals("1"))
			{
				IacDefault16.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(16,1).Equals("1"))
			{
				IacDefault17.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(17,1).Equals("1"))
			{
				IacDefault18.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(18,1).Equals("1"))
			{
				IacDefault19.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(19,1).Equals("1"))
			{
				IacDefault20.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(20,1).Equals("1"))
			{
				IacDefault21.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(21,1).Equals("1"))
			{
				IacDefault22.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(22,1).Equals("1"))
			{
				IacDefault23.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(23,1).Equals("1"))
			{
				IacDefault24.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(24,1).Equals("1"))
			{
				IacDefault25.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(25,1).Equals("1"))
			{
				IacDefault26.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(26,1).Equals("1"))
			{
				IacDefault27.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(27,1).Equals("1"))
			{
				IacDefault28.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(28,1).Equals("1"))
			{
				IacDefault29.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(29,1).Equals("1"))
			{
				IacDefault30.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(30,1).Equals("1"))
			{
				IacDefault31.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(31,1).Equals("1"))
			{
				IacDefault32.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(32,1).Equals("1"))
			{
				IacDefault33.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(33,1).Equals("1"))
			{
				IacDefault34.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(34,1).Equals("1"))
			{
				IacDefault35.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(35,1).Equals("1"))
			{
				IacDefault36.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(36,1).Equals("1"))
			{
				IacDefault37.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(37,1).Equals("1"))
			{
				IacDefault38.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(38,1).Equals("1"))
			{
				IacDefault39.CheckState=CheckState.Checked;
			}
			
			if(binaryIac_Default.Substring(39,1).Equals("1"))
			{
				IacDefault40.CheckState=CheckState.Checked;
			}
		}
		
		/// <summary>
		/// Sends a VERIFY command carrying the PIN, then chooses the next step from the card's
		/// status word.
		/// </summary>
		private void Verify()
		{
			// Code_Pin needs at least four characters, or Substring throws, and any further digits
			// are ignored. For example, "1234" becomes "12 34".
			string Code_Pin_Brut=Code_Pin.Substring(0,2)+" "+Code_Pin.Substring(2,2);
			//Verify
			ResultTextBox.SelectionColor=Color.Black;
        	ResultTextBox.AppendText("\n ACTION : ");
        	ResultTextBox.SelectionColor=Color.Green;
        	ResultTextBox.AppendText("VERIFY PIN");
            ResultTextBox.SelectionColor=Color.Black;            	
			// 00 20 is the ISO 7816 VERIFY command, P2 80 selects a plaintext PIN and Lc 08 gives
			// eight data bytes. The block starts with control nibble 2 and length nibble 4,
			// followed by the digits and F padding. For example, "1234" gives 00 20 00 80 08 24 12
			// 34 FF FF FF FF FF.
			RunApdu("00 20 00 80 08 24"+" "+Code_Pin_Brut+" "+"FF FF FF FF FF");
			
			// These three boxes are cleared whether or not the PIN is accepted.
			Value_Server.Clear();
			Value2_Generate.Clear();
			ValueFirst_Generate.Clear();
			
			// 9000 is the ISO 7816 success status. Any other ending, including errors unrelated to
			// the PIN, takes the incorrect-PIN branch.
			if(ResponseAPDUNoSpace.EndsWith("9000"))
			{
				EcranTextBox.Text=EcranTextBox.Text+"\r\nPIN OK ...\r\n";
			
				// Step=1 together with the enabled buttonStep lets the user start the next stage,
				// which the label names FIRST GENERATE AC.
				Step=1;
				buttonStep.Enabled=true;
              
				StepNowTextBox.Text="    VERIFY   ";
				StepNextTextBox.Text="    FIRST GENERATE AC   ";

			}
			
			else
			{
				EcranTextBox.Text=EcranTextBox.Text+"\r\nINCORRECT PIN ...\r\n";
				EcranTextBox.Text=EcranTextBox.Text+"ENTER PIN ...\r\n";
				// Only Code_Pin is emptied for the next entry; Pin_Counter keeps its value.
				Code_Pin=""; //Reinitialize Code PIN
				
				//Count the number of transaction to try pin
				ResultTextBox.AppendText("\r\nPIN TRY NUMBER\r\n");
            	ResultTextBox.SelectionColor=Color.Black;
				// 80 CA is GET DATA for tag 9F17, the EMV PIN Try Counter, with Le 04.
				RunApdu("80 CA 9F 17 04");
				
			}
		}
	}
}
