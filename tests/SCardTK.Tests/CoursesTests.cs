/*
 * Drives the shopping list, the monthly budget and the stock view of the same window against the
 * SQLite file Base_de_donnee/Mybase.mdb. Every test goes through Courses, which runs the optional
 * setup after Ui.NewFolder and before Ui.Window. Any tables and rows written by Sql therefore
 * exist before the steps begin. Dernier returns the last entry of Ui.Seen, which the tests compare
 * with the expected message text, and Grille returns the grid whose rows are counted and read.
 */
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

namespace SCardTK.Tests
{
    /// <summary>The shopping list, the monthly budget and the stock, on a database in a new folder.</summary>
    public class CoursesTests
    {
        static void Sql(string sql)
        {
            // Each statement opens and closes its own connection through a relative path, so it
            // depends on the current directory. SQLite creates the file on opening if it is
            // missing, which is why a setup that calls Sql leaves a database in place.
            using (SqliteConnection c = new SqliteConnection("Data Source=Base_de_donnee/Mybase.mdb"))
            {
                c.Open();
                using (SqliteCommand command = new SqliteCommand(sql, c))
                    command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Creates the JALMERA7 list and nombre rows named ARTICLE0, ARTICLE1 and so on, each with
        /// quantity 1 at 1.5. For example, Articles(9) leaves nine rows, so the next add is the
        /// tenth.
        /// </summary>
        static void Articles(int nombre)
        {
            Sql("CREATE TABLE JALMERA7 (CATEGORIE VARCHAR(100) NOT NULL, QUANTITE INT NOT NULL, PRODUIT VARCHAR(100) NOT NULL, PRIX_UNITAIRE FLOAT NOT NULL)");
            for (int i = 0; i < nombre; i++)
                Sql("INSERT INTO JALMERA7 VALUES ('DIVERS', 1, 'ARTICLE" + i + "', 1.5)");
        }

        /// <summary>
        /// Also creates JALMERA7 before STOCK7 is built from its script. RIZ and HUILE share the
        /// phone 0600000001 and PATES has another number, which the phone search and deletion test
        /// relies on.
        /// </summary>
        static void Stock()
        {
            Sql("CREATE TABLE JALMERA7 (CATEGORIE VARCHAR(100) NOT NULL, QUANTITE INT NOT NULL, PRODUIT VARCHAR(100) NOT NULL, PRIX_UNITAIRE FLOAT NOT NULL)");
            Sql(File.ReadAllText("Base_de_donnee/STOCK7.sql"));
            Sql("INSERT INTO STOCK7 VALUES ('RIZ','A1','NEUF','301',2.5,10,25,'01/12/2026','','','0600000001')");
            Sql("INSERT INTO STOCK7 VALUES ('PATES','A2','NEUF','302',1.5,4,6,'02/12/2026','','','0600000002')");
            Sql("INSERT INTO STOCK7 VALUES ('HUILE','B1','NEUF','303',4,2,8,'02/12/2026','','','0600000001')");
        }

        static void Courses(System.Action avant, System.Action<PBCARDForm> etapes)
        {
            Ui.NewFolder();
            if (avant != null)
                avant();
            Ui.Window("Nom_box", etapes);
        }

        /// <summary>
        /// The category button is clicked before the fields are filled. Prices are typed with a
        /// comma, so the tests expect a culture whose decimal separator is a comma.
        /// </summary>
        static void Ajouter(PBCARDForm w, string categorie, string produit, string prix)
        {
            Ui.Click(w, categorie);
            Ui.Get<TextBox>(w, "Nom_box").Text = produit;
            Ui.Get<TextBox>(w, "PreNom_box").Text = prix;
            Ui.Click(w, "Ajout_Resident");
        }

        static DataGridView Grille(PBCARDForm w)
        {
            return Ui.Get<DataGridView>(w, "dataGrid_base");
        }

        static string Dernier()
        {
            return Ui.Seen[Ui.Seen.Count - 1];
        }

        [Fact]
        public void Le_premier_article_cree_la_base_et_les_suivants_s_affichent()
        {
            Courses(null, w =>
            {
                // The first add to a folder with no database gives the creation message, and later
                // adds give the saved message. Row 0 holds the fruit added second, and the meat's
                // 2,5 is read back as the number 2.5.
                Ajouter(w, "viande", "STEAK", "2,5");
                Assert.Equal("SUCCESS!! INSCRIPTION REUSSIE", Dernier());
                Ajouter(w, "fruit_legume", "POMMES", "1,25");
                Assert.Equal("SUCCES!! PRODUIT ENREGISTRE...", Dernier());
                Assert.Equal(2, Grille(w).Rows.Count);
                Assert.Equal("FRUITS_LEGUMES", Grille(w).Rows[0].Cells["CATEGORIE"].Value);
                Assert.Equal(2.5, Grille(w).Rows[1].Cells["PRIX_UNITAIRE"].Value);
            });
        }

        [Fact]
        public void Le_premier_article_cree_la_liste_dans_une_base_existante()
        {
            // The database already exists here with only a BUDGET table, so even the first article
            // gives the saved message rather than the creation one.
            Courses(() => Sql("CREATE TABLE BUDGET (DATE_COURSE VARCHAR(100) NOT NULL, SOMME_ESTIMEE FLOAT NOT NULL)"), w =>
            {
                Ajouter(w, "viande", "STEAK", "2,5");
                Assert.Equal("SUCCES!! PRODUIT ENREGISTRE...", Dernier());
                Assert.Equal(1, Grille(w).Rows.Count);
            });
        }

        [Fact]
        public void Sans_categorie_ou_sans_nom_rien_n_est_ajoute()
        {
            Courses(null, w =>
            {
                // No category was clicked and, further on, the name is empty. Each case only shows
                // its message, and no database file is created.
                Ui.Get<TextBox>(w, "Nom_box").Text = "STEAK";
                Ui.Get<TextBox>(w, "PreNom_box").Text = "2";
                Ui.Click(w, "Ajout_Resident");
                Assert.Equal("CHOISISSEZ UN GROUPE D'ARTICLES", Dernier());
                Ajouter(w, "pain", "", "2");
                Assert.Equal("INSERREZ UN ARTICLE", Dernier());
                Assert.False(File.Exists("Base_de_donnee/Mybase.mdb"));
            });
        }

        [Fact]
        public void Le_dixieme_article_ferme_la_version_gratuite()
        {
            Courses(() => Articles(9), w =>
            {
                int vus = Ui.Seen.Count;
                Ajouter(w, "boisson", "EAU", "0,5");
                // The entries are counted from vus. The second new one is expected to be the
                // free-limit message and the third to name a form, after which the add button and
                // the fields are shut off.
                Assert.Equal("VOUS AVEZ ATTEINT << 10 ENREGISTREMENTS GRATUITS >>", Ui.Seen[vus + 1]);
                Assert.Contains("Form:", Ui.Seen[vus + 2]);
                Assert.False(Ui.Get<Button>(w, "Ajout_Resident").Visible);
                Assert.False(Ui.Get<TextBox>(w, "Nom_box").Enabled);
                Assert.False(Ui.Get<TextBox>(w, "PreNom_box").Enabled);
            });
        }

        [Fact]
        public void La_quantite_fois_le_prix_donne_le_total()
        {
            Courses(null, w =>
            {
                Ui.Get<TextBox>(w, "Quantite_box").Text = "3";
                Ui.Get<TextBox>(w, "PreNom_box").Text = "2,5";
                // Clicking Total_box multiplies quantity by price: 3 × 2,5 gives 7,5.
                Ui.Raise(Ui.Get<TextBox>(w, "Total_box"), "OnClick", System.EventArgs.Empty);
                Assert.Equal("7,5", Ui.Text(w, "Total_box"));
            });
        }

        [Fact]
        public void La_liste_s_affiche_par_categorie_ou_entiere()
        {
            Courses(() => { Articles(2); Sql("INSERT INTO JALMERA7 VALUES ('VIANDE', 1, 'POULET', 6)"); }, w =>
            {
                ComboBox cat = Ui.Get<ComboBox>(w, "affiche_cat");
                // Choosing VIANDE lists only POULET, while TOUS LES ARTICLES lists all three rows.
                cat.SelectedItem = "VIANDE";
                Assert.Equal(1, Grille(w).Rows.Count);
                Assert.Equal("POULET", Grille(w).Rows[0].Cells["PRODUIT"].Value);
                cat.SelectedItem = "TOUS LES ARTICLES";
                Assert.Equal(3, Grille(w).Rows.Count);
            });
        }

        [Fact]
        public void Les_articles_coches_sont_supprimes()
        {
            Courses(() => Articles(3), w =>
            {
                // Only row 1 (ARTICLE1) is ticked. After the Yes answer two rows remain, and
                // ARTICLE2 moves up to row 1.
                Grille(w).Rows[1].Cells["checkBoxColumn"].Value = true;
                Ui.Answer(Ui.Yes);
                Ui.Click(w, "Suppression_articles");
                Assert.Equal("LES ARTICLES ONT ETE SUPPRIMES !!!", Dernier());
                Assert.Equal(2, Grille(w).Rows.Count);
                Assert.Equal("ARTICLE2", Grille(w).Rows[1].Cells["PRODUIT"].Value);
            });
        }

        [Fact]
        public void Rien_de_coche_rien_de_supprime()
        {
            Courses(() => Articles(3), w =>
            {
                Ui.Answer(Ui.Yes);
                // With nothing ticked, only the message appears and all three rows remain.
                Ui.Click(w, "Suppression_articles");
                Assert.Equal("VEUILLEZ SELECTIONNER DES ARTICLES A SUPPRIMER !!!", Dernier());
                Assert.Equal(3, Grille(w).Rows.Count);
            });
        }

        [Fact]
        public void Le_budget_donne_le_restant_en_vert_ou_en_rouge()
        {
            Courses(null, w =>
            {
                Ui.Get<TextBox>(w, "achat_mensuel").Text = "120,5";
                TextBox budget = Ui.Get<TextBox>(w, "textbox_buget_mensuel");
                // The remainder is budget minus purchases. 100 − 120,5 gives −20,5 on red, and 200
                // − 120,5 gives 79,5 on green. In 2O0 the middle character is the letter O, so the
                // field is refused and emptied.
                budget.Text = "100";
                Assert.Equal("-20,5", Ui.Text(w, "textbox_montant_restant"));
                Assert.Equal(Color.Red, Ui.Get<TextBox>(w, "textbox_montant_restant").BackColor);
                budget.Text = "200";
                Assert.Equal("79,5", Ui.Text(w, "textbox_montant_restant"));
                Assert.Equal(Color.Green, Ui.Get<TextBox>(w, "textbox_montant_restant").BackColor);
                budget.Text = "2O0";
                Assert.Equal("CARACTERES INCORRECTS", Dernier());
                Assert.Equal("", budget.Text);
            });
        }

        [Fact]
        public void Les_courses_enregistrees_font_les_achats_du_mois()
        {
            Courses(() => { Articles(2); Sql("UPDATE JALMERA7 SET QUANTITE = 2 WHERE PRODUIT = 'ARTICLE0'"); }, w =>
            {
                Ui.Get<TextBox>(w, "textbox_buget_mensuel").Text = "10";
                // The purchases are the sum of quantity × price. ARTICLE0 gives 2 × 1.5 = 3 and
                // ARTICLE1 gives 1 × 1.5 = 1.5, so 4,5, leaving 5,5 of the 10 budget. A second
                // click adds the same list again, giving 9,0.
                Ui.Click(w, "buton_recette");
                Assert.Equal("4,5", Ui.Text(w, "achat_mensuel"));
                Assert.Equal("5,5", Ui.Text(w, "textbox_montant_restant"));
                Ui.Click(w, "buton_recette");
                Assert.Equal("9,0", Ui.Text(w, "achat_mensuel"));
                Assert.Equal(2, Ui.Get<DataGridView>(w, "dataGrid_base_charge").Rows.Count);
            });
        }

        [Fact]
        public void Les_dates_s_ouvrent_dans_un_calendrier()
        {
            Courses(null, w =>
            {
                int vus = Ui.Seen.Count;
                // Without a prepared answer, each date click is expected to add exactly one entry
                // to Ui.Seen, and the entry field to hold today's short date.
                Ui.Raise(Ui.Get<TextBox>(w, "Date_entree_box"), "OnClick", System.EventArgs.Empty);
                Ui.Raise(Ui.Get<TextBox>(w, "Date_sortie_box"), "OnClick", System.EventArgs.Empty);
                Assert.Equal(vus + 2, Ui.Seen.Count);
                Assert.Contains(System.DateTime.Now.ToShortDateString(), Ui.Text(w, "Date_entree_box"));
            });
        }

        [Fact]
        public void La_date_choisie_au_calendrier_remplit_le_champ()
        {
            Courses(null, w =>
            {
                // The answer sets the first control of the dialog, a DateTimePicker, and closes
                // with OK. It is given once for each of the two dialogs, and the date is expected
                // back in day/month/year form.
                System.Action<Form> choix = d => { ((DateTimePicker)d.Controls[0]).Value = new System.DateTime(2026, 1, 15); d.DialogResult = DialogResult.OK; };
                Ui.Answer(choix, choix);
                Ui.Raise(Ui.Get<TextBox>(w, "Date_entree_box"), "OnClick", System.EventArgs.Empty);
                Ui.Raise(Ui.Get<TextBox>(w, "Date_sortie_box"), "OnClick", System.EventArgs.Empty);
                Assert.Contains("15/01/2026", Ui.Text(w, "Date_entree_box"));
                Assert.Contains("15/01/2026", Ui.Text(w, "Date_sortie_box"));
            });
        }

        [Fact]
        public void Le_stock_se_cherche_par_produit_ou_en_entier()
        {
            Courses(Stock, w =>
            {
                // A product search with an empty box only shows its message. RIZ gives one row
                // with its phone. Choosing all products disables the box, and HUILE, inserted
                // last, is expected first of the three rows.
                Ui.Get<ComboBox>(w, "Choix_recherche").SelectedItem = "PRODUIT";
                Ui.Click(w, "Recherche_stock");
                Assert.Equal("ENTRER UN PRODUIT !!!", Dernier());
                Ui.Get<TextBox>(w, "Recherche_box").Text = "RIZ";
                Ui.Click(w, "Recherche_stock");
                Assert.Equal(1, Grille(w).Rows.Count);
                Assert.Equal("0600000001", Grille(w).Rows[0].Cells["TELEPHONE"].Value);
                Ui.Get<ComboBox>(w, "Choix_recherche").SelectedItem = "TOUS LES PRODUITS";
                Assert.False(Ui.Get<TextBox>(w, "Recherche_box").Enabled);
                Ui.Click(w, "Recherche_stock");
                Assert.Equal(3, Grille(w).Rows.Count);
                Assert.Equal("HUILE", Grille(w).Rows[0].Cells["PRODUIT"].Value);
            });
        }

        [Fact]
        public void Le_stock_d_un_telephone_se_supprime()
        {
            Courses(Stock, w =>
            {
                // Searching by phone lists RIZ and HUILE and locks the box. After the Yes answer
                // they are deleted, the buttons swap back, and only PATES remains.
                Ui.Get<TextBox>(w, "telephone_box_mod").Text = "0600000001";
                Ui.Click(w, "Rech_Suppression");
                Assert.Equal(2, Grille(w).Rows.Count);
                Assert.True(Ui.Get<TextBox>(w, "telephone_box_mod").ReadOnly);
                Ui.Answer(Ui.Yes);
                Ui.Click(w, "Suppression_button");
                Assert.Equal("SUPPRESSION EFFECTUEE !!!", Dernier());
                Assert.False(Ui.Get<Button>(w, "Suppression_button").Visible);
                Assert.True(Ui.Get<Button>(w, "Rech_Suppression").Visible);
                Ui.Get<ComboBox>(w, "Choix_recherche").SelectedItem = "TOUS LES PRODUITS";
                Ui.Click(w, "Recherche_stock");
                Assert.Equal(1, Grille(w).Rows.Count);
            });
        }
    }
}
