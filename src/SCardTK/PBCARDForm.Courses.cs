/*
 * Keeps a shopping list of products in a Jet database file under Base_de_donnee and records list
 * totals in a monthly budget table, all from handlers of one Windows Forms form. Products go into
 * table JALMERA7 and are shown in dataGrid_base, either the whole list (Visualisation_liste) or
 * one category (recuperation_index); Supprimer_articles deletes the rows checked in the grid.
 * buton_recette_Click sums quantity times price over JALMERA7 into the form field
 * ajout_tempo_charge, and ajout_somme_course writes that text to BUDGET. It then calls
 * calcul_achat_du_mois, which puts this month's BUDGET total into achat_mensuel, and that text
 * change drives calcul_charges to show what remains of the monthly budget. Both insert paths
 * create the database file and their table on first use, and each method opens and closes its own
 * connection with the same connection string.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Resources;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Media;

namespace SCardTK
{
    /// <summary>
    /// The PBCARDForm class manages the products of the shopping list and the monthly budget.
    /// </summary>
    public partial class PBCARDForm : System.Windows.Forms.Form
    {
        #region pratique un changement 
        /// <summary>
        /// Deletes the products whose rows are checked in the grid, after confirmation, then refreshes the list.
        /// </summary>
        private void Supprimer_articles(object sender, System.EventArgs e)
        {
            string data;
            // Counts the checked rows and is used only to choose between the two messages after
            // the loop.
            int res_total = 0;
            // The data source is a relative path, so the database file is looked up from the
            // process's working directory, as in every method here.
            OleDbConnection MyConnection = new OleDbConnection("provider=microsoft.jet.oledb.4.0;data source=.\\\\Base_de_donnee\\\\Mybase.mdb;Persist Security Info=False");
            try
            {
                // The connection is opened before the confirmation prompt, and closed whatever the
                // answer.
                MyConnection.Open();
                DialogResult Verif = MessageBox.Show("VOULEZ VOUS SUPPRIMER LES ARTICLES  ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Verif == DialogResult.Yes)
                {
                    // Walks every row the grid currently shows, which is JALMERA7 only when
                    // Visualisation_liste or recuperation_index bound it last.
                    for (int k = 0; k <= (dataGrid_base.Rows.Count - 1); k++)
                    {
                        // Convert.ToBoolean returns false for a null cell value, so rows whose
                        // check box was never touched are skipped.
                        if (Convert.ToBoolean(dataGrid_base.Rows[k].Cells["checkBoxColumn"].Value))
                        {
                            res_total++;
                            // The table has no key: the delete matches every column of the checked
                            // row, so rows of the same PRODUIT in other categories or at another
                            // price stay.
                            data = dataGrid_base.Rows[k].Cells["PRODUIT"].Value.ToString();
                            string SQL = "DELETE * FROM JALMERA7 WHERE PRODUIT = ? AND CATEGORIE = ? AND QUANTITE = ? AND PRIX_UNITAIRE = ?";
                            // The DELETE is placed in the adapter's SelectCommand; Fill below is
                            // what executes it, and it returns no rows.
                            OleDbDataAdapter MyCommand = new OleDbDataAdapter(SQL, MyConnection);
                            // OleDb binds parameters by position, not by name, so the names given
                            // here only label the ? placeholders, in order.
                            MyCommand.SelectCommand.Parameters.AddWithValue("@PRODUIT", data);
                            // The remaining values are passed as the grid holds them, typed by the
                            // DataTable the grid is bound to, so they compare with the stored
                            // columns without text conversion.
                            MyCommand.SelectCommand.Parameters.AddWithValue("@CATEGORIE", dataGrid_base.Rows[k].Cells["CATEGORIE"].Value);
                            MyCommand.SelectCommand.Parameters.AddWithValue("@QUANTITE", dataGrid_base.Rows[k].Cells["QUANTITE"].Value);
                            MyCommand.SelectCommand.Parameters.AddWithValue("@PRIX_UNITAIRE", dataGrid_base.Rows[k].Cells["PRIX_UNITAIRE"].Value);
                            DataSet MyDataSet = new DataSet();
                            // MyDataSet stays empty; it exists only because Fill needs a target.
                            MyCommand.Fill(MyDataSet, "JALMERA7");
                        }
                    }
                    // res_total counts checked rows, not rows actually removed: a checked row that
                    // matches nothing in the table still counts as deleted.
                    if (res_total > 0)
                    {
                        MessageBox.Show("LES ARTICLES ONT ETE SUPPRIMES !!!", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else { MessageBox.Show("VEUILLEZ SELECTIONNER DES ARTICLES A SUPPRIMER !!!", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand); }
                    // Clears the product name and unit price boxes used for adding an article.
                    Nom_box.Clear();
                    PreNom_box.Clear();
                    // Reloads the full list, which drops any category filter and can show the
                    // row-limit dialogs again.
                    Visualisation_liste();

                    MyConnection.Close();
                }
                else { MyConnection.Close(); }
            }
            catch (Exception ex)
            {
                // Any exception, from opening the file to a failing delete, ends in this same
                // message.
                MyConnection.Close();
                MessageBox.Show("CE PRODUIT N'EXISTE PAS !!!", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
            }
        }

        
        #endregion

        #region Calcul QTTE * Prix
        /// <summary>
        /// Puts quantity times unit price into Total_box, reading the quantity from Quantite_box
        /// and the unit price from PreNom_box.
        /// </summary>
        public void Total_box_Click(object sender, System.EventArgs e)
        {
            // Runs only when both boxes hold numbers; other text leaves the total as it is.
            if ((Quantite_box.Text != "") && (PreNom_box.Text != "") && decimal.TryParse(Quantite_box.Text, out decimal quantite) && decimal.TryParse(PreNom_box.Text, out decimal prix))
            {
                // For example a quantity of 3 and a price of 2.5 give 7.5; TryParse uses the
                // current culture, so the decimal separator typed must be that culture's.
                decimal my_somme = quantite * prix;
                Total_box.Text = my_somme.ToString();
            }
        }
        #endregion

        #region fonction_calendrier_sortie

        /// <summary>
        /// Shows a small modal dialog that holds only a date picker, then copies the picked value
        /// into Date_sortie_box.
        /// </summary>
        public void fonction_calendrier_sortie(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Form form1 = new System.Windows.Forms.Form();
            form1.Size = new Size(300, 100);
            form1.StartPosition = FormStartPosition.CenterScreen;
            form1.ShowIcon = true;
            form1.ShowInTaskbar = false;
            form1.FormBorderStyle = FormBorderStyle.FixedDialog;
            form1.MinimizeBox = false;
            form1.MaximizeBox = false;
            DateTimePicker MyDatetime1 = new DateTimePicker();
            MyDatetime1.Format = DateTimePickerFormat.Custom;
            // Shows the day, the full month name and the year inside the picker; this format does
            // not carry over to the text box.
            MyDatetime1.CustomFormat = "d MMMM yyyy";
            form1.Controls.Add(MyDatetime1);
            // The dialog has no buttons and returns only when the user closes it; the value is
            // read in every case, so closing without choosing gives the picker's initial value,
            // the current date and time.
            form1.ShowDialog();
            // DateTime.ToString() uses the current culture's general format, date and time, not
            // the picker's custom format.
            Date_sortie_box.Text = MyDatetime1.Value.ToString();
        }
        #endregion

        #region fonction_calendrier
        /// <summary>
        /// <value>Ouvre une fenetre calendrier de 300x100.</value>
        /// </summary>
        public void fonction_calendrier(object sender, System.EventArgs e)
        {
            // Same dialog as fonction_calendrier_sortie, writing the result into Date_entree_box
            // instead.
            System.Windows.Forms.Form form1 = new System.Windows.Forms.Form();
            form1.Size = new Size(300, 100);
            form1.StartPosition = FormStartPosition.CenterScreen;
            form1.ShowIcon = true;
            form1.ShowInTaskbar = false;
            form1.FormBorderStyle = FormBorderStyle.FixedDialog;
            form1.MinimizeBox = false;
            form1.MaximizeBox = false;
            DateTimePicker MyDatetime1 = new DateTimePicker();
            MyDatetime1.Format = DateTimePickerFormat.Custom;
            form1.Controls.Add(MyDatetime1);
            form1.ShowDialog();
            // The text box receives the date picked in the dialog, once it is closed.
            Date_entree_box.Text = MyDatetime1.Value.ToString();
        }
        #endregion 

        /// <summary>
        /// Maps the selected category text to a number from 1 to 11 in choix_categorie, then
        /// reloads the grid; text that matches none of the eleven leaves choix_categorie unchanged.
        /// </summary>
        private void affiche_cat_click(object sender, System.EventArgs e)
        {
            // SelectedItem must be set: with nothing selected, the ToString call throws before any
            // comparison.
            if (affiche_cat.SelectedItem.ToString() == "VIANDE")
            {
                this.choix_categorie = 1;
            }
            if (affiche_cat.SelectedItem.ToString() == "FRUITS_LEGUMES")
            {
                this.choix_categorie = 2;
            }
            if (affiche_cat.SelectedItem.ToString() == "DIVERS")
            {
                this.choix_categorie = 3;
            }
            if (affiche_cat.SelectedItem.ToString() == "PATES_RIZ")
            {
                this.choix_categorie = 4;
            }
            if (affiche_cat.SelectedItem.ToString() == "HUILES_VINAIGRE")
            {
                this.choix_categorie = 5;
            }
            if (affiche_cat.SelectedItem.ToString() == "TOUS LES ARTICLES")
            {
                this.choix_categorie = 6;
            }
            if (affiche_cat.SelectedItem.ToString() == "ENTRETIEN_HYGIENE")
            {
                this.choix_categorie = 7;
            }
            if (affiche_cat.SelectedItem.ToString() == "SURGELES")
            {
                this.choix_categorie = 8;
            }
            if (affiche_cat.SelectedItem.ToString() == "BOISSONS")
            {
                this.choix_categorie = 9;
            }
            if (affiche_cat.SelectedItem.ToString() == "PAINS_VIENNOISERIES")
            {
                this.choix_categorie = 10;
            }
            if (affiche_cat.SelectedItem.ToString() == "FROMAGES_YAOURT")
            {
                this.choix_categorie = 11;
            }
            // recuperation_index filters on the selected text itself, not on choix_categorie.
            recuperation_index();
        }

        #region récupération affiche_cat has selected item
        /// <summary>
        /// Loads the rows of the selected category into dataGrid_base, or the whole list for TOUS
        /// LES ARTICLES, and resets the form field increment to 0.
        /// </summary>
        private void recuperation_index()
        {
            increment = 0;
            OleDbConnection MyConnection = new OleDbConnection("provider=microsoft.jet.oledb.4.0;data source=.\\\\Base_de_donnee\\\\Mybase.mdb;Persist Security Info=False");
            try
            {
                MyConnection.Open();

                // The whole list comes from Visualisation_liste, which opens its own connection;
                // the one opened here is only closed.
                if (affiche_cat.SelectedItem.ToString() == "TOUS LES ARTICLES")
                {
                    Visualisation_liste();
                    MyConnection.Close();
                }
                else
                {
                    // Filters on the selected text as it stands, so the affiche_cat items must
                    // equal the CATEGORIE values written by sauvegarder_nouveau_resident, which
                    // come from the click_ handlers below (for example VIANDE).
                    string SQL = "SELECT * FROM JALMERA7 WHERE CATEGORIE = ? ORDER BY PRODUIT ASC";
                    OleDbDataAdapter MyCommand = new OleDbDataAdapter(SQL, MyConnection);
                    MyCommand.SelectCommand.Parameters.AddWithValue("@CATEGORIE", affiche_cat.SelectedItem.ToString());
                    DataSet MyDataSet = new DataSet();
                    MyCommand.Fill(MyDataSet, "JALMERA7");

                    // The grid binds to the DataSet and shows the JALMERA7 table inside it through
                    // DataMember.
                    this.dataGrid_base.DataSource = MyDataSet;
                    this.dataGrid_base.DataMember = "JALMERA7";

                    MyConnection.Close();
                }
            }
            catch (Exception ex)
            {
                // On failure the full exception text is shown, stack trace included.
                MessageBox.Show(ex.ToString());
            }
        }
        #endregion



        #region fonction affiche Infos
        /// <summary>
        /// Shows a 500 by 500 modal window with a logo and two read-only text boxes of contact and
        /// ownership text.
        /// </summary>
        private void affiche_info()
        {
            System.Windows.Forms.Form my_infos = new System.Windows.Forms.Form();
            my_infos.Size = new Size(500, 500);
            my_infos.StartPosition = FormStartPosition.CenterScreen;
            my_infos.ShowIcon = true;
            my_infos.ShowInTaskbar = false;
            my_infos.FormBorderStyle = FormBorderStyle.FixedDialog;
            my_infos.MinimizeBox = false;
            my_infos.MaximizeBox = false;
            TextBox MyTextbox4 = new TextBox();
            MyTextbox4.Size = new Size(450, 140);
            MyTextbox4.Location = new Point(20, 350);
            MyTextbox4.Multiline = true;
            MyTextbox4.ReadOnly = true;
            MyTextbox4.Text = "                         00000 EXEMPLEVILLE \r\n\r\nMail: contact@logiciel.example \r\n\r\n https://profil.example/contact";
            MyTextbox4.ForeColor = Color.Blue;
            MyTextbox4.Font = new Font("Bodonit", 11, FontStyle.Italic);
            MyTextbox4.BorderStyle = BorderStyle.None;
            MyTextbox4.SelectionLength = 1;

            PictureBox LOGO = new PictureBox();
            LOGO.Location = new Point(180, 20);
            LOGO.Size = new Size(120, 120);
            LOGO.BackColor = Color.Transparent;
            // The logo is read from a relative path under icons, resolved from the working
            // directory; a missing file throws here, and nothing in this method catches it.
            Image img = Image.FromFile("icons/logo_MELNOVEL.png", true);
            // The image is drawn scaled into a 120 by 120 32-bit ARGB bitmap, so the file's own
            // size does not matter, and the bitmap keeps its own pixels once img is disposed.
            Bitmap bmp = new Bitmap(120, 120, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(bmp);
            g.DrawImage(img, 0, 0, 120, 120);
            g.Dispose();
            img.Dispose();
            LOGO.Image = bmp;

            TextBox MyTextbox3 = new TextBox();
            MyTextbox3.Size = new Size(450, 170);
            MyTextbox3.Multiline = true;
            MyTextbox3.Location = new Point(20, 150);
            MyTextbox3.ReadOnly = true;
            MyTextbox3.Text = "     Ce logiciel est la propriété du développeur. \r\nToute reproduction de ce logiciel sans autorisation est interdite. \r\nPour toutes vos questions, remarques ou SAV n'hésitez pas à nous contacter via les adresses ci-dessous.\r\nNous sommes à votre disposition 24H/24. \r\n\r\n\t\tCopyright © 2015.";
            MyTextbox3.BackColor = Color.SpringGreen;
            MyTextbox3.Font = new Font("Bodonit", 12, FontStyle.Italic);
            MyTextbox3.SelectionLength = 1;


            my_infos.Controls.Add(MyTextbox4);
            my_infos.Controls.Add(LOGO);
            my_infos.Controls.Add(MyTextbox3);
            my_infos.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // after ShowDialog returns.
            my_infos.Dispose();
        }
        #endregion

        #region fonction affiche Infos apres expiration (15 enregistrements )
        /// <summary>
        /// Same window as affiche_info with a white-on-red limit message;
        /// sauvegarder_nouveau_resident and Visualisation_liste show it when the list reaches its
        /// row limit.
        /// </summary>
        private void affiche_info_apres_expiration()
        {
            System.Windows.Forms.Form my_infos = new System.Windows.Forms.Form();
            my_infos.Size = new Size(500, 500);
            my_infos.StartPosition = FormStartPosition.CenterScreen;
            my_infos.ShowIcon = true;
            my_infos.ShowInTaskbar = false;
            my_infos.FormBorderStyle = FormBorderStyle.FixedDialog;
            my_infos.MinimizeBox = false;
            my_infos.MaximizeBox = false;
            TextBox MyTextbox4 = new TextBox();
            MyTextbox4.Size = new Size(450, 140);
            MyTextbox4.Location = new Point(20, 350);
            MyTextbox4.Multiline = true;
            MyTextbox4.ReadOnly = true;
            MyTextbox4.Text = "                         00000 EXEMPLEVILLE \r\n\r\nMail: contact@logiciel.example \r\n\r\n https://profil.example/contact";
            MyTextbox4.ForeColor = Color.Blue;
            MyTextbox4.Font = new Font("Bodonit", 11, FontStyle.Italic);
            MyTextbox4.BorderStyle = BorderStyle.None;
            MyTextbox4.SelectionLength = 1;

            PictureBox LOGO = new PictureBox();
            LOGO.Location = new Point(180, 20);
            LOGO.Size = new Size(120, 120);
            LOGO.BackColor = Color.Transparent;
            Image img = Image.FromFile("icons/logo_MELNOVEL.png", true);
            Bitmap bmp = new Bitmap(120, 120, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(bmp);
            g.DrawImage(img, 0, 0, 120, 120);
            g.Dispose();
            img.Dispose();
            LOGO.Image = bmp;

            TextBox MyTextbox3 = new TextBox();
            MyTextbox3.Size = new Size(450, 170);
            MyTextbox3.Multiline = true;
            MyTextbox3.Location = new Point(20, 150);
            MyTextbox3.ReadOnly = true;
            MyTextbox3.Text = "\r\nVous avez atteint les 15 enregistrements, Veuillez vous procurer la version complète payante.\r\n\r\r\nPour toute information supplémentaire, contactez nous.\n\r\n\r\n\t\tCopyright © 2015.";
            MyTextbox3.BackColor = Color.Red;
            MyTextbox3.ForeColor = Color.White;
            MyTextbox3.Font = new Font("Bodonit", 13, FontStyle.Italic);
            MyTextbox3.SelectionLength = 1;


            my_infos.Controls.Add(MyTextbox4);
            my_infos.Controls.Add(LOGO);
            my_infos.Controls.Add(MyTextbox3);
            my_infos.ShowDialog();
            my_infos.Dispose();
        }
        #endregion





        #region click_groupe_info
        /// <summary>
        /// Each of these handlers puts one category name into affiche_groupe;
        /// sauvegarder_nouveau_resident stores that text as CATEGORIE and refuses to save while it
        /// is empty.
        /// </summary>
        private void click_divers(object sender, System.EventArgs e)
        {
            affiche_groupe.Text = "DIVERS";
        }
        private void click_pate(object sender, System.EventArgs e)
        {
            affiche_groupe.Text = "PATES_RIZ";
        }
        private void click_huile(object sender, System.EventArgs e)
        {
            affiche_groupe.Text = "HUILES_VINAIGRE";
        }
        private void click_entretien(object sender, System.EventArgs e)
        {
            affiche_groupe.Text = "ENTRETIEN_HYGIENE";
        }
        private void click_fromage(object sender, System.EventArgs e)
        {
            affiche_groupe.Text = "FROMAGES_YAOURT";
        }
        private void click_pain(object sender, System.EventArgs e)
        {
            affiche_groupe.Text = "PAINS_VIENNOISERIES";
        }
        private void click_boisson(object sender, System.EventArgs e)
        {
            affiche_groupe.Text = "BOISSONS";
        }
        private void click_surgele(object sender, System.EventArgs e)
        {
            affiche_groupe.Text = "SURGELES";
        }
        private void click_legume(object sender, System.EventArgs e)
        {
            affiche_groupe.Text = "FRUITS_LEGUMES";
        }
        private void click_viande(object sender, System.EventArgs e)
        {
            affiche_groupe.Text = "VIANDE";
        }

        #endregion


        #region calcul_charges

        /// <summary>
        /// Subtracts this month's purchases in achat_mensuel from the budget typed in
        /// textbox_buget_mensuel and colours the remainder red when negative, green otherwise.
        /// </summary>
        private void calcul_charges()
        {
            int caracteres_invalides = 0;
            // Every character must be a digit 0 to 9, so a point, a comma or a minus sign counts
            // as invalid and the budget can only be a whole number.
            for (int pp = 0; pp < textbox_buget_mensuel.Text.Length; pp++)
            {
                if ((textbox_buget_mensuel.Text.Substring(pp, 1) != "0") &&
                    (textbox_buget_mensuel.Text.Substring(pp, 1) != "1") &&
                    (textbox_buget_mensuel.Text.Substring(pp, 1) != "2") &&
                    (textbox_buget_mensuel.Text.Substring(pp, 1) != "3") &&
                    (textbox_buget_mensuel.Text.Substring(pp, 1) != "4") &&
                    (textbox_buget_mensuel.Text.Substring(pp, 1) != "5") &&
                    (textbox_buget_mensuel.Text.Substring(pp, 1) != "6") &&
                    (textbox_buget_mensuel.Text.Substring(pp, 1) != "7") &&
                    (textbox_buget_mensuel.Text.Substring(pp, 1) != "8") &&
                    (textbox_buget_mensuel.Text.Substring(pp, 1) != "9"))
                {
                    caracteres_invalides++;
                }
            }
            // One invalid character is enough to reject the whole entry and empty the budget box.
            if (caracteres_invalides > 0)
            {
                MessageBox.Show("CARACTERES INCORRECTS", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
                textbox_buget_mensuel.Clear();
            }
            else
            {
                // With an empty budget box the subtraction is skipped and textbox_montant_restant
                // keeps its previous text.
                if (textbox_buget_mensuel.Text != "")
                {
                    // For example a budget of 1200 and purchases of 350 give 850, shown in green;
                    // purchases of 1300 give -100, shown in red. achat_mensuel is parsed with the
                    // current culture, the same one calcul_achat_du_mois formatted it with.
                    textbox_montant_restant.Text = (Convert.ToDecimal(textbox_buget_mensuel.Text) - Convert.ToDecimal(achat_mensuel.Text)).ToString();
                }

                // This runs even when the budget box is empty, so textbox_montant_restant must
                // already hold a number; empty text would make Convert.ToDecimal throw here.
                if (Convert.ToDecimal(textbox_montant_restant.Text) < 0)
                {
                    textbox_montant_restant.BackColor = System.Drawing.Color.Red;
                }
                else
                {
                    textbox_montant_restant.BackColor = System.Drawing.Color.Green;
                }
            }
        }

        /// <summary>
        /// Recomputes the remainder each time the monthly purchases total changes, including when
        /// calcul_achat_du_mois writes it.
        /// </summary>
        private void achat_mensuel_TextChanged(object sender, System.EventArgs e)
        {
            calcul_charges();
        }

        /// <summary>
        /// Puts the sum of this month's BUDGET rows in achat_mensuel; with no database or no
        /// BUDGET table, achat_mensuel stays as it is.
        /// </summary>
        private void calcul_achat_du_mois()
        {
            if (File.Exists(@".\\Base_de_donnee\\Mybase.mdb"))
            {
                OleDbConnection MyConnection = new OleDbConnection("provider=microsoft.jet.oledb.4.0;data source=.\\\\Base_de_donnee\\\\Mybase.mdb;Persist Security Info=False");
                try
                {
                    MyConnection.Open();
                    // DATE_COURSE is a text column, so all rows are read and the month is filtered
                    // in code rather than in SQL.
                    OleDbDataAdapter MyCommand = new OleDbDataAdapter("SELECT DATE_COURSE, SOMME_ESTIMEE FROM BUDGET", MyConnection);
                    DataSet MyDataSet = new DataSet();
                    MyCommand.Fill(MyDataSet, "BUDGET");
                    // Stays 0 when no row falls in the current month, so achat_mensuel then shows
                    // 0.
                    decimal somme_du_mois = 0;
                    foreach (DataRow ligne in MyDataSet.Tables["BUDGET"].Rows)
                    {
                        // DATE_COURSE holds DateTime.ToString() of the current culture.
                        if (Convert.ToDateTime(ligne["DATE_COURSE"]).ToString("MM/yyyy") == DateTime.Now.ToString("MM/yyyy"))
                            somme_du_mois += Convert.ToDecimal(ligne["SOMME_ESTIMEE"]);
                    }
                    // Writing the text raises achat_mensuel's TextChanged, which runs
                    // calcul_charges.
                    achat_mensuel.Text = somme_du_mois.ToString();
                }
                catch (OleDbException)
                {
                }
                MyConnection.Close();
            }
        }
        #endregion 

        #region insertion_nouveau_resident

        /// <summary>
        /// Adds a BUDGET row holding the current date and time and the sum in ajout_tempo_charge,
        /// creating the database file and the table when they are absent, then refreshes the
        /// monthly total and the history grid.
        /// </summary>
        private void ajout_somme_course()
        {
            DateTime this_day = DateTime.Now;
            // The catalog is used only when the database file does not exist yet.
            ADOX.Catalog My_cat = new ADOX.CatalogClass();
            if (File.Exists(@".\\Base_de_donnee\\Mybase.mdb"))
            {
                //Ouverture de la connection, verifier chemin dabord
                OleDbConnection MyConnection = new OleDbConnection("provider=microsoft.jet.oledb.4.0;data source=.\\\\Base_de_donnee\\\\Mybase.mdb;Persist Security Info=False");
                //Création de l'adapter
                OleDbCommand DBCommand = new OleDbCommand();
                try
                {
                    MyConnection.Open();
                    DBCommand.Connection = MyConnection;
                    // CREATE TABLE succeeds only the first time; once BUDGET exists, Jet throws an
                    // OleDbException and the catch block below does the insert.
                    DBCommand.CommandText = "CREATE TABLE BUDGET (DATE_COURSE VARCHAR(100) NOT NULL, SOMME_ESTIMEE FLOAT NOT NULL)";
                    DBCommand.ExecuteNonQuery();
                    // The table has just been created: a second call records the sum in it.
                    MyConnection.Close();
                    // The second call finds the table, so its CREATE fails and its catch inserts
                    // the row; this call then returns at once, so the refresh at the end of the
                    // method runs only once, inside the second call.
                    ajout_somme_course();
                    return;
                }
                catch (OleDbException ex)
                {
                    // ErrorCode is an HRESULT, negative for a failure, so this branch takes a
                    // failed CREATE as meaning the table already exists and inserts on the
                    // still-open connection.
                    if (ex.ErrorCode < 0)
                    {
                        // The INSERT has no column list, so its two values follow the column order
                        // of the CREATE TABLE: date first, then sum.
                        DBCommand.CommandText = "INSERT INTO BUDGET VALUES (?, ?)";
                        // The date is stored as text in the current culture's general format,
                        // which calcul_achat_du_mois parses back with the same culture.
                        DBCommand.Parameters.AddWithValue("@DATE_COURSE", this_day.ToString());
                        DBCommand.Parameters.AddWithValue("@SOMME_ESTIMEE", Convert.ToDouble(ajout_tempo_charge));
                        try
                        {
                            DBCommand.ExecuteNonQuery();
                            MessageBox.Show("SUCCES!! AJOUT REUSSIE...", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                        }
                        catch (OleDbException ex2)
                        {
                            MessageBox.Show(ex2.ToString());
                        }
                        // When the table is created, the try block closes the connection instead.
                        MyConnection.Close();
                    }
                }
            }
            else
            {
                //Création de la base d'abord
                My_cat.Create("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=.\\\\Base_de_donnee\\\\Mybase.mdb;Jet OLEDB:Engine Type=5");

                //Ouverture de la connection
                OleDbConnection MyConnection = new OleDbConnection("provider=microsoft.jet.oledb.4.0;data source=.\\\\Base_de_donnee\\\\Mybase.mdb;Persist Security Info=False");
                //Création de l'adapter
                OleDbCommand DBCommand = new OleDbCommand();
                // The file has just been created empty by ADOX with Jet engine type 5, so this
                // CREATE TABLE normally succeeds.
                MyConnection.Open();
                DBCommand.Connection = MyConnection;
                DBCommand.CommandText = "CREATE TABLE BUDGET (DATE_COURSE VARCHAR(100) NOT NULL, SOMME_ESTIMEE FLOAT NOT NULL)";
                try
                {
                    DBCommand.ExecuteNonQuery();
                }
                catch (OleDbException ex)
                {
                    MessageBox.Show(ex.ToString());
                }
                // The insert is tried whether or not the CREATE above succeeded.
                DBCommand.CommandText = "INSERT INTO BUDGET VALUES (?, ?)";
                DBCommand.Parameters.AddWithValue("@DATE_COURSE", this_day.ToString());
                DBCommand.Parameters.AddWithValue("@SOMME_ESTIMEE", Convert.ToDouble(ajout_tempo_charge));
                try
                {
                    DBCommand.ExecuteNonQuery();
                    MessageBox.Show("SUCCESS!! AJOUT REUSSIE", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                }
                catch (OleDbException ex2)
                {
                    MessageBox.Show(ex2.ToString());
                }
                //Fermeture de la connection
                MyConnection.Close();
            }
            // Reached by the new-file path and by the insert in the catch; the create-then-call
            // path has already returned after the second call did this.
            calcul_achat_du_mois();
            visualisation_historique_achat();
        }

        /// <summary>
        /// Adds the typed product to JALMERA7 under the category in affiche_groupe, with a quantity
        /// of 1, or refuses when the grid shows too many rows or a field is missing.
        /// </summary>
        private void sauvegarder_nouveau_resident(object sender, System.EventArgs e)
        {
            // Counts the rows dataGrid_base shows at this moment, which after a category filter or
            // a STOCK7 search is not the whole JALMERA7 table; for example 11 shown rows block the
            // save and disable the inputs.
            if (dataGrid_base.Rows.Count > 10)
            {
                DialogResult Type_SMS = MessageBox.Show("VOUS AVEZ ATTEINT << 10 ENREGISTREMENTS GRATUITS >>\r\n IMPOSSIBLE D'AJOUTER UN ARTICLE", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
                affiche_info_apres_expiration();
                Ajout_Resident.Visible = false;
                Nom_box.Enabled = false;
                PreNom_box.Enabled = false;
                return;
            }
            // affiche_groupe is filled only by the click_ handlers, so one of them must have run
            // first.
            if (affiche_groupe.Text == "")
            {
                MessageBox.Show("CHOISISSEZ UN GROUPE D'ARTICLES", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
            }
            else
            if ((Nom_box.Text == "") || (PreNom_box.Text == ""))
            {
                MessageBox.Show("INSERREZ UN ARTICLE", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
            }
            else
            {
                ADOX.Catalog My_cat = new ADOX.CatalogClass();


                if (File.Exists(@".\\Base_de_donnee\\Mybase.mdb"))
                {
                    //Ouverture de la connection, verifier chemin dabord
                    OleDbConnection MyConnection = new OleDbConnection("provider=microsoft.jet.oledb.4.0;data source=.\\\\Base_de_donnee\\\\Mybase.mdb;Persist Security Info=False");
                    //Création de l'adapter
                    OleDbCommand DBCommand = new OleDbCommand();
                    try
                    {
                        MyConnection.Open();

                        DBCommand.Connection = MyConnection;
                        // The INSERT below has no column list and relies on this column order:
                        // CATEGORIE, QUANTITE, PRODUIT, PRIX_UNITAIRE.
                        DBCommand.CommandText = ("CREATE TABLE JALMERA7 (CATEGORIE VARCHAR(100) NOT NULL, QUANTITE INT NOT NULL, PRODUIT VARCHAR(100) NOT NULL, PRIX_UNITAIRE FLOAT NOT NULL)");
                        DBCommand.ExecuteNonQuery();
                        // The table has just been created: a second call records the product in it.
                        MyConnection.Close();
                        // As in ajout_somme_course, the second call finds the table, its CREATE
                        // fails and its catch does the insert, while this call returns.
                        sauvegarder_nouveau_resident(sender, e);
                        return;
                    }
                    catch (OleDbException ex)
                    {
                        if (ex.ErrorCode < 0)
                        {
                            // QUANTITE is fixed at 1 in the SQL; the three placeholders take
                            // CATEGORIE, PRODUIT and PRIX_UNITAIRE in that order.
                            DBCommand.CommandText = "INSERT INTO JALMERA7 VALUES (?,1,?,?)";
                            DBCommand.Parameters.AddWithValue("@CATEGORIE", affiche_groupe.Text);
                            DBCommand.Parameters.AddWithValue("@PRODUIT", Nom_box.Text);
                            // The price is passed as the box's text, so turning it into the FLOAT
                            // column is left to the database; text it cannot convert makes
                            // ExecuteNonQuery throw into the catch below.
                            DBCommand.Parameters.AddWithValue("@PRIX_UNITAIRE", PreNom_box.Text);
                            try
                            {
                                DBCommand.ExecuteNonQuery();
                                MessageBox.Show("SUCCES!! PRODUIT ENREGISTRE...", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                                telephone_box.Clear();
                                Nom_box.Clear();
                                PreNom_box.Clear();
                                Rangement_box.Clear();
                                Date_entree_box.Clear();
                                telephone_box.Clear();
                                Total_box.Clear();
                                Quantite_box.Clear();

                                // Only this path also clears these three boxes and reloads the
                                // list; the new-file path below clears fewer boxes and leaves the
                                // grid as it is.
                                Remarques_box.Clear();
                                Date_sortie_box.Clear();
                                ETAT_produit_box.Clear();

                                // The reload also applies the 10-row check of Visualisation_liste
                                // to the new count.
                                Visualisation_liste();

                            }
                            catch (OleDbException ex2)
                            {
                                MessageBox.Show(ex2.ToString());
                            }
                            MyConnection.Close();
                        }
                    }
                }
                else
                {
                    //Création de la base d'abord
                    My_cat.Create("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=.\\\\Base_de_donnee\\\\Mybase.mdb;Jet OLEDB:Engine Type=5");

                    //Ouverture de la connection
                    OleDbConnection MyConnection = new OleDbConnection("provider=microsoft.jet.oledb.4.0;data source=.\\\\Base_de_donnee\\\\Mybase.mdb;Persist Security Info=False");
                    //Création de l'adapter
                    OleDbCommand DBCommand = new OleDbCommand();
                    MyConnection.Open();
                    DBCommand.Connection = MyConnection;
                    DBCommand.CommandText = ("CREATE TABLE JALMERA7 (CATEGORIE VARCHAR(100) NOT NULL, QUANTITE INT NOT NULL, PRODUIT VARCHAR(100) NOT NULL, PRIX_UNITAIRE FLOAT NOT NULL)");
                    try
                    {
                        DBCommand.ExecuteNonQuery();
                    }
                    catch (OleDbException ex)
                    {
                        MessageBox.Show(ex.ToString());
                    }
                    DBCommand.CommandText = "INSERT INTO JALMERA7 VALUES (?,1,?,?)";
                    DBCommand.Parameters.AddWithValue("@CATEGORIE", affiche_groupe.Text);
                    DBCommand.Parameters.AddWithValue("@PRODUIT", Nom_box.Text);
                    DBCommand.Parameters.AddWithValue("@PRIX_UNITAIRE", PreNom_box.Text);
                    try
                    {
                        DBCommand.ExecuteNonQuery();
                        MessageBox.Show("SUCCESS!! INSCRIPTION REUSSIE", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                        telephone_box.Clear();
                        Nom_box.Clear();
                        PreNom_box.Clear();
                        Rangement_box.Clear();
                        Date_entree_box.Clear();
                        telephone_box.Clear();
                        Total_box.Clear();
                        Quantite_box.Clear();
                    }
                    catch (OleDbException ex2)
                    {
                        MessageBox.Show(ex2.ToString());
                    }
                    //Fermeture de la connection
                    MyConnection.Close();
                }
            }
        }
        #endregion 

        /// <summary>
        /// Records the total of the current list (quantity times unit price of every article) in
        /// BUDGET.
        /// </summary>
        private void buton_recette_Click(object sender, System.EventArgs e)
        {
            OleDbConnection MyConnection = new OleDbConnection("provider=microsoft.jet.oledb.4.0;data source=.\\\\Base_de_donnee\\\\Mybase.mdb;Persist Security Info=False");
            try
            {
                MyConnection.Open();
                // Jet sums over every row of JALMERA7, not only the rows the grid shows; for
                // example rows 2 × 1.5 and 1 × 4 give 7.
                OleDbDataAdapter MyCommand = new OleDbDataAdapter("SELECT SUM(QUANTITE * PRIX_UNITAIRE) AS TOTAL FROM JALMERA7", MyConnection);
                DataSet MyDataSet = new DataSet();
                MyCommand.Fill(MyDataSet, "JALMERA7");
                // Closed before ajout_somme_course opens its own connection to the same file.
                MyConnection.Close();
                // The sum is handed to ajout_somme_course as text through the form field
                // ajout_tempo_charge, so it must be set before that call.
                ajout_tempo_charge = MyDataSet.Tables["JALMERA7"].Rows[0]["TOTAL"].ToString();
                ajout_somme_course();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Search state of the stock delete: shows the STOCK7 rows of the phone number, locks it
        /// and shows the delete button again.
        /// </summary>
        private void Rech_Suppression_Click(object sender, System.EventArgs e)
        {
            OleDbConnection MyConnection = new OleDbConnection("provider=microsoft.jet.oledb.4.0;data source=.\\\\Base_de_donnee\\\\Mybase.mdb;Persist Security Info=False");
            try
            {
                MyConnection.Open();
                // Matches the phone number exactly as typed in telephone_box_mod.
                OleDbDataAdapter MyCommand = new OleDbDataAdapter("SELECT * FROM STOCK7 WHERE TELEPHONE = ?", MyConnection);
                MyCommand.SelectCommand.Parameters.AddWithValue("@TELEPHONE", telephone_box_mod.Text);
                DataSet MyDataSet = new DataSet();
                MyCommand.Fill(MyDataSet, "STOCK7");
                MyConnection.Close();
                // From here on the grid shows STOCK7 rows instead of the shopping list.
                dataGrid_base.DataSource = MyDataSet;
                dataGrid_base.DataMember = "STOCK7";
                telephone_box_mod.ReadOnly = true;
                Suppression_button.Visible = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #region Visualisation 
        /// <summary>
        /// Loads the whole list into dataGrid_base, ordered by category then product, and switches
        /// the add controls on or off by the row count; without the database file nothing changes.
        /// </summary>
        public void Visualisation_liste()
        {
            if (File.Exists(@".\\Base_de_donnee\\Mybase.mdb"))
            {
                //Ouverture de la connection, verifier chemin dabord
                OleDbConnection MyConnection = new OleDbConnection("provider=microsoft.jet.oledb.4.0;data source=.\\\\Base_de_donnee\\\\Mybase.mdb;Persist Security Info=False");
                try
                {
                    MyConnection.Open();
                    string SQL = "SELECT * FROM JALMERA7";
                    OleDbDataAdapter MyCommand = new OleDbDataAdapter(SQL, MyConnection);
                    // The explicit column list fixes the order in which the grid shows the
                    // columns.
                    string SQL_1 = " SELECT CATEGORIE, QUANTITE, PRODUIT, PRIX_UNITAIRE FROM JALMERA7 ORDER BY CATEGORIE, PRODUIT ASC";
                    OleDbDataAdapter MyCommand_1 = new OleDbDataAdapter(SQL_1, MyConnection);
                    DataSet MyDataSet = new DataSet();
                    MyCommand_1.Fill(MyDataSet, "JALMERA7");

                    MyConnection.Close();

                    this.dataGrid_base.DataSource = MyDataSet;
                    this.dataGrid_base.DataMember = "JALMERA7";
                    // For example 9 rows leave adding enabled, while 10 or more hide the add
                    // button, disable the name and price boxes and show both limit dialogs on
                    // every call.
                    if (MyDataSet.Tables["JALMERA7"].Rows.Count >= 10)
                    {
                        Ajout_Resident.Visible = false;
                        Nom_box.Enabled = false;
                        PreNom_box.Enabled = false;
                        DialogResult Type_SMS = MessageBox.Show("VOUS AVEZ ATTEINT << 10 ENREGISTREMENTS GRATUITS >>", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
                        affiche_info_apres_expiration();
                    }
                    else
                    {
                        Ajout_Resident.Visible = true;
                        Nom_box.Enabled = true;
                        PreNom_box.Enabled = true;
                    }
                }
                catch (Exception ex)
                {
                    // A missing JALMERA7 table ends here, with only the exception message shown.
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Binds every BUDGET row to dataGrid_base_charge, in the order the database returns them
        /// since there is no ORDER BY; without the database file nothing changes.
        /// </summary>
        private void visualisation_historique_achat()
        {
            if (File.Exists(@".\\Base_de_donnee\\Mybase.mdb"))
            {
                //Ouverture de la connection, verifier chemin dabord
                OleDbConnection MyConnection = new OleDbConnection("provider=microsoft.jet.oledb.4.0;data source=.\\\\Base_de_donnee\\\\Mybase.mdb;Persist Security Info=False");
                try
                {
                    MyConnection.Open();

                    string SQL = "SELECT * FROM BUDGET";
                    OleDbDataAdapter MyCommand = new OleDbDataAdapter(SQL, MyConnection);
                    DataSet MyDataSet = new DataSet();
                    MyCommand.Fill(MyDataSet, "BUDGET");

                    MyConnection.Close();

                    this.dataGrid_base_charge.DataSource = MyDataSet;
                    this.dataGrid_base_charge.DataMember = "BUDGET";
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        #endregion

    }
}
