using System;
using System.Drawing;
using System.Windows.Forms;

namespace SCardTK
{
    partial class PBCARDForm
    {
        private System.ComponentModel.IContainer components = null;

        public PBCARDForm()
        {
            InitializeComponent();
            affiche_Heure();
            Afficher_Masquer();
            Visualisation_liste();
            visualisation_historique_achat();
            calcul_achat_du_mois();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.readerToolStripMenuItem = new ToolStripMenuItem();
            this.forceClaToolStripMenuItem = new ToolStripMenuItem();
            this.aboutToolStripMenuItem = new ToolStripMenuItem();
            this.aboutSCardTKToolStripMenuItem = new ToolStripMenuItem();
            this.statusStrip1 = new StatusStrip();
            this.StatusText = new ToolStripStatusLabel();
            this.CardStatusLabel = new ToolStripStatusLabel();
            this.Heure_reel = new Label();
            this.EcranTextBox = new TextBox();
            this.labelCompte = new Label();
            this.CompteTextBox = new TextBox();
            this.TicketTextBox = new TextBox();
            this.tabControlMain = new TabControl();
            this.tabPageGuichet = new TabPage();
            this.tabPageCarte = new TabPage();
            this.tabPageCourses = new TabPage();
            this.buttonHome = new Button();
            this.buttonRetrait = new Button();
            this.buttonDepot = new Button();
            this.buttonVirement = new Button();
            this.buttonTransfert = new Button();
            this.Compte_Crediter = new Label();
            this.Compte_Crediter_box = new TextBox();
            this.labelTotal = new Label();
            this.Total_billet = new TextBox();
            this.buttonConnect = new Button();
            this.buttonDisco = new Button();
            this.labelStepNow = new Label();
            this.StepNowTextBox = new TextBox();
            this.labelStepNext = new Label();
            this.StepNextTextBox = new TextBox();
            this.buttonStep = new Button();
            this.ResultTextBox = new RichTextBox();
            this.tabControlApdu = new TabControl();
            this.tabPage2 = new TabPage();
            this.tabPage3 = new TabPage();
            this.tabPage4 = new TabPage();
            this.tabPage5 = new TabPage();
            this.tabPage6 = new TabPage();
            this.Description17 = new TextBox();
            this.labelAIP = new Label();
            this.labelAUC = new Label();
            this.Lab_X_Montant = new Label();
            this.X_Montant = new TextBox();
            this.Lab_Y_Montant = new Label();
            this.Y_Montant = new TextBox();
            this.label_firstGenerate = new Label();
            this.comboBox_firstGenerate = new ComboBox();
            this.ValueFirst_Generate = new TextBox();
            this.label_SecondGenerate = new Label();
            this.comboBox_SecondGenerate = new ComboBox();
            this.Value2_Generate = new TextBox();
            this.label_Serveur = new Label();
            this.Value_Server = new TextBox();
            this.labelCategorie = new Label();
            this.affiche_groupe = new TextBox();
            this.Ajout_Resident = new Button();
            this.Suppression_articles = new Button();
            this.affiche_cat = new ComboBox();
            this.dataGrid_base = new DataGridView();
            this.label_budget_mensuel = new Label();
            this.textbox_buget_mensuel = new TextBox();
            this.label_achat_mensuel = new Label();
            this.achat_mensuel = new TextBox();
            this.label_montant_restant = new Label();
            this.textbox_montant_restant = new TextBox();
            this.buton_recette = new Button();
            this.dataGrid_base_charge = new DataGridView();
            this.labelRecherche = new Label();
            this.Choix_recherche = new ComboBox();
            this.Recherche_box = new TextBox();
            this.Recherche_stock = new Button();
            this.telephone_mod = new Label();
            this.telephone_box_mod = new TextBox();
            this.Rech_Suppression = new Button();
            this.Suppression_button = new Button();
            DataGridViewCheckBoxColumn checkBoxColumn = new DataGridViewCheckBoxColumn();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.tabPageGuichet.SuspendLayout();
            this.tabPageCarte.SuspendLayout();
            this.tabPageCourses.SuspendLayout();
            this.tabControlApdu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_base)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_base_charge)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.fileToolStripMenuItem, this.aboutToolStripMenuItem });
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(1250, 24);
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.readerToolStripMenuItem, this.forceClaToolStripMenuItem });
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "Fichier";
            this.readerToolStripMenuItem.Name = "readerToolStripMenuItem";
            this.readerToolStripMenuItem.Text = "Choisir le lecteur...";
            this.readerToolStripMenuItem.Click += new EventHandler(this.readerToolStripMenuItem_Click);
            this.forceClaToolStripMenuItem.Name = "forceClaToolStripMenuItem";
            this.forceClaToolStripMenuItem.Text = "Forcer le CLA...";
            this.forceClaToolStripMenuItem.Click += new EventHandler(this.forceClaToolStripMenuItem_Click);
            this.aboutToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.aboutSCardTKToolStripMenuItem });
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "?";
            this.aboutSCardTKToolStripMenuItem.Name = "aboutSCardTKToolStripMenuItem";
            this.aboutSCardTKToolStripMenuItem.Text = "A propos de SCardTK";
            this.aboutSCardTKToolStripMenuItem.Click += (s, e) => affiche_info();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.StatusText, this.CardStatusLabel });
            this.statusStrip1.Location = new Point(0, 918);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(1250, 22);
            this.StatusText.Name = "StatusText";
            this.StatusText.Spring = true;
            this.StatusText.TextAlign = ContentAlignment.MiddleLeft;
            this.CardStatusLabel.Name = "CardStatusLabel";
            this.CardStatusLabel.Text = "Aucune carte";

            // ===== Left column: the terminal =====
            // 
            // Heure_reel
            // 
            this.Heure_reel.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.Heure_reel.Location = new Point(10, 30);
            this.Heure_reel.Name = "Heure_reel";
            this.Heure_reel.Size = new Size(380, 24);
            this.Heure_reel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // EcranTextBox
            // 
            this.EcranTextBox.Location = new Point(10, 58);
            this.EcranTextBox.Multiline = true;
            this.EcranTextBox.Name = "EcranTextBox";
            this.EcranTextBox.ReadOnly = true;
            this.EcranTextBox.Size = new Size(380, 110);
            this.EcranTextBox.TabStop = false;
            // 
            // labelCompte, CompteTextBox
            // 
            this.labelCompte.Location = new Point(10, 181);
            this.labelCompte.Name = "labelCompte";
            this.labelCompte.Size = new Size(85, 20);
            this.labelCompte.Text = "N° COMPTE";
            this.CompteTextBox.Location = new Point(100, 178);
            this.CompteTextBox.Name = "CompteTextBox";
            this.CompteTextBox.ReadOnly = true;
            this.CompteTextBox.Size = new Size(290, 20);
            // 
            // keypad: three columns of digits, a fourth of command keys
            // 
            Button[] keys = {
                this.Touche1 = new Button(), this.Touche2 = new Button(), this.Touche3 = new Button(),
                this.Touche4 = new Button(), this.Touche5 = new Button(), this.Touche6 = new Button(),
                this.Touche7 = new Button(), this.Touche8 = new Button(), this.Touche9 = new Button(),
                this.Virgule = new Button(), this.Touche0 = new Button(), this.DoubleZero = new Button() };
            string[] keyNames = { "Touche1", "Touche2", "Touche3", "Touche4", "Touche5", "Touche6",
                                  "Touche7", "Touche8", "Touche9", "Virgule", "Touche0", "DoubleZero" };
            string[] keyTexts = { "1", "2", "3", "4", "5", "6", "7", "8", "9", ",", "0", "000" };
            EventHandler[] keyClicks = {
                this.Touche1_Click, this.Touche2_Click, this.Touche3_Click,
                this.Touche4_Click, this.Touche5_Click, this.Touche6_Click,
                this.Touche7_Click, this.Touche8_Click, this.Touche9_Click,
                this.Virgule_Click, this.Touche0_Click, this.DoubleZero_Click };
            Font keyFont = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            for (int i = 0; i < keys.Length; i++)
            {
                keys[i].Font = keyFont;
                keys[i].Location = new Point(48 + (i % 3) * 68, 212 + (i / 3) * 51);
                keys[i].Name = keyNames[i];
                keys[i].Size = new Size(60, 45);
                keys[i].Text = keyTexts[i];
                keys[i].Click += keyClicks[i];
            }
            this.ToucheStop = new Button();
            this.ToucheStop.BackColor = Color.White;
            this.ToucheStop.Font = keyFont;
            this.ToucheStop.Enabled = false;
            this.ToucheStop.Location = new Point(252, 212);
            this.ToucheStop.Name = "ToucheStop";
            this.ToucheStop.Size = new Size(100, 45);
            this.ToucheStop.Text = "STOP";
            this.ToucheStop.Click += new EventHandler(this.ToucheStop_Click);
            this.ToucheCorrige = new Button();
            this.ToucheCorrige.BackColor = Color.Yellow;
            this.ToucheCorrige.Font = keyFont;
            this.ToucheCorrige.Location = new Point(252, 263);
            this.ToucheCorrige.Name = "ToucheCorrige";
            this.ToucheCorrige.Size = new Size(100, 45);
            this.ToucheCorrige.Text = "CORR";
            this.ToucheCorrige.Click += new EventHandler(this.ToucheCor_Click);
            this.ToucheValid = new Button();
            this.ToucheValid.BackColor = Color.Green;
            this.ToucheValid.ForeColor = Color.White;
            this.ToucheValid.Font = keyFont;
            this.ToucheValid.Location = new Point(252, 314);
            this.ToucheValid.Name = "ToucheValid";
            this.ToucheValid.Size = new Size(100, 96);
            this.ToucheValid.Text = "OK";
            this.ToucheValid.Click += new EventHandler(this.ToucheOk_Click);
            // 
            // TicketTextBox
            // 
            this.TicketTextBox.Location = new Point(10, 425);
            this.TicketTextBox.Multiline = true;
            this.TicketTextBox.Name = "TicketTextBox";
            this.TicketTextBox.ReadOnly = true;
            this.TicketTextBox.ScrollBars = ScrollBars.Vertical;
            this.TicketTextBox.Size = new Size(380, 450);
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabPageGuichet);
            this.tabControlMain.Controls.Add(this.tabPageCarte);
            this.tabControlMain.Controls.Add(this.tabPageCourses);
            this.tabControlMain.Location = new Point(400, 30);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new Size(840, 885);
            this.tabPageGuichet.Name = "tabPageGuichet";
            this.tabPageGuichet.Text = "GUICHET";
            this.tabPageCarte.Name = "tabPageCarte";
            this.tabPageCarte.Text = "CARTE";
            this.tabPageCourses.Name = "tabPageCourses";
            this.tabPageCourses.Text = "COURSES / STOCK";

            // ===== Page GUICHET =====
            Button[] operations = { this.buttonHome, this.buttonRetrait, this.buttonDepot, this.buttonVirement, this.buttonTransfert };
            string[] operationNames = { "buttonHome", "buttonRetrait", "buttonDepot", "buttonVirement", "buttonTransfert" };
            string[] operationTexts = { "ACCUEIL", "RETRAIT", "DEPOT", "VIREMENT", "TRANSFERT" };
            for (int i = 0; i < operations.Length; i++)
            {
                operations[i].Location = new Point(15 + i * 160, 15);
                operations[i].Name = operationNames[i];
                operations[i].Size = new Size(150, 50);
                operations[i].Text = operationTexts[i];
                operations[i].Visible = (i == 0);   // only ACCUEIL at start
            }
            this.buttonHome.Click += new EventHandler(this.buttonHome_Click);
            this.buttonRetrait.Click += new EventHandler(this.buttonRetrait_Click);
            this.buttonDepot.Click += new EventHandler(this.buttonDepot_Click);
            this.buttonVirement.Click += new EventHandler(this.buttonVirement_Click);
            // 
            // Compte_Crediter, Compte_Crediter_box
            // 
            this.Compte_Crediter.Location = new Point(15, 95);
            this.Compte_Crediter.Name = "Compte_Crediter";
            this.Compte_Crediter.Size = new Size(160, 20);
            this.Compte_Crediter.Text = "COMPTE A CREDITER";
            this.Compte_Crediter_box.Location = new Point(180, 92);
            this.Compte_Crediter_box.Name = "Compte_Crediter_box";
            this.Compte_Crediter_box.ReadOnly = true;
            this.Compte_Crediter_box.Size = new Size(300, 20);
            // 
            // banknote counter: one row per note value
            // 
            Label[] noteLabels = {
                this.L10000_FCFA = new Label(), this.L5000_FCFA = new Label(), this.L2500_FCFA = new Label(),
                this.L2000_FCFA = new Label(), this.L1000_FCFA = new Label(), this.L500_FCFA = new Label() };
            TextBox[] noteValues = {
                this.Description1 = new TextBox(), this.Description2 = new TextBox(), this.Description3 = new TextBox(),
                this.Description4 = new TextBox(), this.Description5 = new TextBox(), this.Description6 = new TextBox() };
            Button[] noteDels = {
                this.Del_10000 = new Button(), this.Del_5000 = new Button(), this.Del_2500 = new Button(),
                this.Del_2000 = new Button(), this.Del_1000 = new Button(), this.Del_500 = new Button() };
            Label[] noteCounts = {
                this.LN10000_FCFA = new Label(), this.LN5000_FCFA = new Label(), this.LN2500_FCFA = new Label(),
                this.LN2000_FCFA = new Label(), this.LN1000_FCFA = new Label(), this.LN500_FCFA = new Label() };
            Button[] noteAdds = {
                this.Add_10000 = new Button(), this.Add_5000 = new Button(), this.Add_2500 = new Button(),
                this.Add_2000 = new Button(), this.Add_1000 = new Button(), this.Add_500 = new Button() };
            EventHandler[] noteDelClicks = {
                this.Del_10000_click, this.Del_5000_click, this.Del_2500_click,
                this.Del_2000_click, this.Del_1000_click, this.Del_500_click };
            EventHandler[] noteAddClicks = {
                this.Add_10000_click, this.Add_5000_click, this.Add_2500_click,
                this.Add_2000_click, this.Add_1000_click, this.Add_500_click };
            string[] notes = { "10000", "5000", "2500", "2000", "1000", "500" };
            for (int i = 0; i < notes.Length; i++)
            {
                int y = 140 + i * 50;
                noteLabels[i].Location = new Point(15, y + 8);
                noteLabels[i].Name = "L" + notes[i] + "_FCFA";
                noteLabels[i].Size = new Size(110, 20);
                noteLabels[i].Text = notes[i] + " FCFA";
                noteValues[i].Location = new Point(130, y + 6);
                noteValues[i].Name = "Description" + (i + 1);
                noteValues[i].ReadOnly = true;
                noteValues[i].Size = new Size(80, 20);
                noteValues[i].Text = notes[i];
                noteValues[i].TextAlign = HorizontalAlignment.Right;
                noteDels[i].Enabled = false;
                noteDels[i].Location = new Point(230, y);
                noteDels[i].Name = "Del_" + notes[i];
                noteDels[i].Size = new Size(45, 35);
                noteDels[i].Text = "-";
                noteDels[i].Click += noteDelClicks[i];
                noteCounts[i].Location = new Point(285, y + 8);
                noteCounts[i].Name = "LN" + notes[i] + "_FCFA";
                noteCounts[i].Size = new Size(50, 20);
                noteCounts[i].Text = "0";
                noteCounts[i].TextAlign = ContentAlignment.MiddleCenter;
                noteAdds[i].Enabled = false;
                noteAdds[i].Location = new Point(345, y);
                noteAdds[i].Name = "Add_" + notes[i];
                noteAdds[i].Size = new Size(45, 35);
                noteAdds[i].Text = "+";
                noteAdds[i].Click += noteAddClicks[i];
                this.tabPageGuichet.Controls.AddRange(new Control[] { noteLabels[i], noteValues[i], noteDels[i], noteCounts[i], noteAdds[i] });
            }
            // 
            // labelTotal, Total_billet
            // 
            this.labelTotal.Location = new Point(15, 448);
            this.labelTotal.Name = "labelTotal";
            this.labelTotal.Size = new Size(110, 20);
            this.labelTotal.Text = "TOTAL (FCFA)";
            this.Total_billet.Location = new Point(130, 445);
            this.Total_billet.Name = "Total_billet";
            this.Total_billet.ReadOnly = true;
            this.Total_billet.Size = new Size(150, 20);
            this.Total_billet.Text = "0";
            this.Total_billet.TextAlign = HorizontalAlignment.Right;
            this.tabPageGuichet.Controls.AddRange(operations);
            this.tabPageGuichet.Controls.AddRange(new Control[] {
                this.Compte_Crediter, this.Compte_Crediter_box, this.labelTotal, this.Total_billet });

            // ===== Page CARTE =====
            // 
            // buttonConnect, buttonDisco
            // 
            this.buttonConnect.Location = new Point(50, 12);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new Size(200, 36);
            this.buttonConnect.Text = "CONNECTER LA CARTE";
            this.buttonConnect.Click += new EventHandler(this.buttonConnect_Click);
            this.buttonDisco.Location = new Point(260, 12);
            this.buttonDisco.Name = "buttonDisco";
            this.buttonDisco.Size = new Size(160, 36);
            this.buttonDisco.Text = "DECONNECTER";
            this.buttonDisco.Click += new EventHandler(this.buttonDisco_Click);
            // 
            // step by step: the step done, the next step and the button that runs it
            // 
            this.labelStepNow.Location = new Point(50, 63);
            this.labelStepNow.Name = "labelStepNow";
            this.labelStepNow.Size = new Size(110, 20);
            this.labelStepNow.Text = "ETAPE FAITE";
            this.StepNowTextBox.Location = new Point(165, 60);
            this.StepNowTextBox.Name = "StepNowTextBox";
            this.StepNowTextBox.ReadOnly = true;
            this.StepNowTextBox.Size = new Size(240, 20);
            this.labelStepNext.Location = new Point(420, 63);
            this.labelStepNext.Name = "labelStepNext";
            this.labelStepNext.Size = new Size(110, 20);
            this.labelStepNext.Text = "ETAPE SUIVANTE";
            this.StepNextTextBox.Location = new Point(535, 60);
            this.StepNextTextBox.Name = "StepNextTextBox";
            this.StepNextTextBox.ReadOnly = true;
            this.StepNextTextBox.Size = new Size(240, 20);
            this.buttonStep.Enabled = false;
            this.buttonStep.Location = new Point(535, 88);
            this.buttonStep.Name = "buttonStep";
            this.buttonStep.Size = new Size(240, 32);
            this.buttonStep.Text = "EXECUTER L'ETAPE";
            this.buttonStep.Click += new EventHandler(this.buttonStep_Click);
            // 
            // tabControlApdu (index 4 must stay the GENERATE AC page)
            // 
            this.tabControlApdu.Controls.Add(this.tabPage2);
            this.tabControlApdu.Controls.Add(this.tabPage3);
            this.tabControlApdu.Controls.Add(this.tabPage4);
            this.tabControlApdu.Controls.Add(this.tabPage5);
            this.tabControlApdu.Controls.Add(this.tabPage6);
            this.tabControlApdu.Location = new Point(50, 130);
            this.tabControlApdu.Name = "tabControlApdu";
            this.tabControlApdu.SelectedIndex = 0;
            this.tabControlApdu.Size = new Size(765, 450);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "TVR";
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Text = "IAC";
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Text = "AIP / AUC";
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Text = "CVM";
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Text = "GENERATE AC";
            // 
            // ResultTextBox
            // 
            this.ResultTextBox.Font = new Font("Courier New", 9F);
            this.ResultTextBox.Location = new Point(50, 590);
            this.ResultTextBox.Name = "ResultTextBox";
            this.ResultTextBox.ReadOnly = true;
            this.ResultTextBox.Size = new Size(520, 255);
            this.tabPageCarte.Controls.AddRange(new Control[] {
                this.buttonConnect, this.buttonDisco, this.labelStepNow, this.StepNowTextBox,
                this.labelStepNext, this.StepNextTextBox, this.buttonStep, this.tabControlApdu, this.ResultTextBox });

            // ----- tabPage2 "TVR": one column of 8 bits per byte, bit 8 on top -----
            CheckBox[] tvr = {
                this.TVRterminal1 = new CheckBox(), this.TVRterminal2 = new CheckBox(), this.TVRterminal3 = new CheckBox(), this.TVRterminal4 = new CheckBox(),
                this.TVRterminal5 = new CheckBox(), this.TVRterminal6 = new CheckBox(), this.TVRterminal7 = new CheckBox(), this.TVRterminal8 = new CheckBox(),
                this.TVRterminal9 = new CheckBox(), this.TVRterminal10 = new CheckBox(), this.TVRterminal11 = new CheckBox(), this.TVRterminal12 = new CheckBox(),
                this.TVRterminal13 = new CheckBox(), this.TVRterminal14 = new CheckBox(), this.TVRterminal15 = new CheckBox(), this.TVRterminal16 = new CheckBox(),
                this.TVRterminal17 = new CheckBox(), this.TVRterminal18 = new CheckBox(), this.TVRterminal19 = new CheckBox(), this.TVRterminal20 = new CheckBox(),
                this.TVRterminal21 = new CheckBox(), this.TVRterminal22 = new CheckBox(), this.TVRterminal23 = new CheckBox(), this.TVRterminal24 = new CheckBox(),
                this.TVRterminal25 = new CheckBox(), this.TVRterminal26 = new CheckBox(), this.TVRterminal27 = new CheckBox(), this.TVRterminal28 = new CheckBox(),
                this.TVRterminal29 = new CheckBox(), this.TVRterminal30 = new CheckBox(), this.TVRterminal31 = new CheckBox(), this.TVRterminal32 = new CheckBox(),
                this.TVRterminal33 = new CheckBox(), this.TVRterminal34 = new CheckBox(), this.TVRterminal35 = new CheckBox(), this.TVRterminal36 = new CheckBox(),
                this.TVRterminal37 = new CheckBox(), this.TVRterminal38 = new CheckBox(), this.TVRterminal39 = new CheckBox(), this.TVRterminal40 = new CheckBox() };
            Label[] tvrBytes = {
                this.Octet1_TVR = new Label(), this.Octet2_TVR = new Label(), this.Octet3_TVR = new Label(),
                this.Octet4_TVR = new Label(), this.Octet5_TVR = new Label() };
            for (int k = 0; k < tvrBytes.Length; k++)
            {
                tvrBytes[k].Location = new Point(15 + k * 75, 10);
                tvrBytes[k].Name = "Octet" + (k + 1) + "_TVR";
                tvrBytes[k].Size = new Size(70, 20);
                tvrBytes[k].Text = "Octet " + (k + 1);
            }
            this.tabPage2.Controls.AddRange(tvrBytes);
            PlaceBitGrid(this.tabPage2, tvr, "TVRterminal", 15, 32, 75);
            this.Description17.Location = new Point(400, 32);
            this.Description17.Name = "Description17";
            this.Description17.ReadOnly = true;
            this.Description17.Size = new Size(345, 20);
            this.Description17.Text = "Octet 3 bit 8 : Cardholder verification was not successful";
            this.tabPage2.Controls.Add(this.Description17);

            // ----- tabPage3 "IAC": three grids of 5 bytes x 8 bits -----
            CheckBox[] iacDefault = {
                this.IacDefault1 = new CheckBox(), this.IacDefault2 = new CheckBox(), this.IacDefault3 = new CheckBox(), this.IacDefault4 = new CheckBox(),
                this.IacDefault5 = new CheckBox(), this.IacDefault6 = new CheckBox(), this.IacDefault7 = new CheckBox(), this.IacDefault8 = new CheckBox(),
                this.IacDefault9 = new CheckBox(), this.IacDefault10 = new CheckBox(), this.IacDefault11 = new CheckBox(), this.IacDefault12 = new CheckBox(),
                this.IacDefault13 = new CheckBox(), this.IacDefault14 = new CheckBox(), this.IacDefault15 = new CheckBox(), this.IacDefault16 = new CheckBox(),
                this.IacDefault17 = new CheckBox(), this.IacDefault18 = new CheckBox(), this.IacDefault19 = new CheckBox(), this.IacDefault20 = new CheckBox(),
                this.IacDefault21 = new CheckBox(), this.IacDefault22 = new CheckBox(), this.IacDefault23 = new CheckBox(), this.IacDefault24 = new CheckBox(),
                this.IacDefault25 = new CheckBox(), this.IacDefault26 = new CheckBox(), this.IacDefault27 = new CheckBox(), this.IacDefault28 = new CheckBox(),
                this.IacDefault29 = new CheckBox(), this.IacDefault30 = new CheckBox(), this.IacDefault31 = new CheckBox(), this.IacDefault32 = new CheckBox(),
                this.IacDefault33 = new CheckBox(), this.IacDefault34 = new CheckBox(), this.IacDefault35 = new CheckBox(), this.IacDefault36 = new CheckBox(),
                this.IacDefault37 = new CheckBox(), this.IacDefault38 = new CheckBox(), this.IacDefault39 = new CheckBox(), this.IacDefault40 = new CheckBox() };
            CheckBox[] iacDenial = {
                this.IacDenial1 = new CheckBox(), this.IacDenial2 = new CheckBox(), this.IacDenial3 = new CheckBox(), this.IacDenial4 = new CheckBox(),
                this.IacDenial5 = new CheckBox(), this.IacDenial6 = new CheckBox(), this.IacDenial7 = new CheckBox(), this.IacDenial8 = new CheckBox(),
                this.IacDenial9 = new CheckBox(), this.IacDenial10 = new CheckBox(), this.IacDenial11 = new CheckBox(), this.IacDenial12 = new CheckBox(),
                this.IacDenial13 = new CheckBox(), this.IacDenial14 = new CheckBox(), this.IacDenial15 = new CheckBox(), this.IacDenial16 = new CheckBox(),
                this.IacDenial17 = new CheckBox(), this.IacDenial18 = new CheckBox(), this.IacDenial19 = new CheckBox(), this.IacDenial20 = new CheckBox(),
                this.IacDenial21 = new CheckBox(), this.IacDenial22 = new CheckBox(), this.IacDenial23 = new CheckBox(), this.IacDenial24 = new CheckBox(),
                this.IacDenial25 = new CheckBox(), this.IacDenial26 = new CheckBox(), this.IacDenial27 = new CheckBox(), this.IacDenial28 = new CheckBox(),
                this.IacDenial29 = new CheckBox(), this.IacDenial30 = new CheckBox(), this.IacDenial31 = new CheckBox(), this.IacDenial32 = new CheckBox(),
                this.IacDenial33 = new CheckBox(), this.IacDenial34 = new CheckBox(), this.IacDenial35 = new CheckBox(), this.IacDenial36 = new CheckBox(),
                this.IacDenial37 = new CheckBox(), this.IacDenial38 = new CheckBox(), this.IacDenial39 = new CheckBox(), this.IacDenial40 = new CheckBox() };
            CheckBox[] iacOnline = {
                this.IacOnline1 = new CheckBox(), this.IacOnline2 = new CheckBox(), this.IacOnline3 = new CheckBox(), this.IacOnline4 = new CheckBox(),
                this.IacOnline5 = new CheckBox(), this.IacOnline6 = new CheckBox(), this.IacOnline7 = new CheckBox(), this.IacOnline8 = new CheckBox(),
                this.IacOnline9 = new CheckBox(), this.IacOnline10 = new CheckBox(), this.IacOnline11 = new CheckBox(), this.IacOnline12 = new CheckBox(),
                this.IacOnline13 = new CheckBox(), this.IacOnline14 = new CheckBox(), this.IacOnline15 = new CheckBox(), this.IacOnline16 = new CheckBox(),
                this.IacOnline17 = new CheckBox(), this.IacOnline18 = new CheckBox(), this.IacOnline19 = new CheckBox(), this.IacOnline20 = new CheckBox(),
                this.IacOnline21 = new CheckBox(), this.IacOnline22 = new CheckBox(), this.IacOnline23 = new CheckBox(), this.IacOnline24 = new CheckBox(),
                this.IacOnline25 = new CheckBox(), this.IacOnline26 = new CheckBox(), this.IacOnline27 = new CheckBox(), this.IacOnline28 = new CheckBox(),
                this.IacOnline29 = new CheckBox(), this.IacOnline30 = new CheckBox(), this.IacOnline31 = new CheckBox(), this.IacOnline32 = new CheckBox(),
                this.IacOnline33 = new CheckBox(), this.IacOnline34 = new CheckBox(), this.IacOnline35 = new CheckBox(), this.IacOnline36 = new CheckBox(),
                this.IacOnline37 = new CheckBox(), this.IacOnline38 = new CheckBox(), this.IacOnline39 = new CheckBox(), this.IacOnline40 = new CheckBox() };
            CheckBox[][] iacGrids = { iacDefault, iacDenial, iacOnline };
            Label[] iacCaptions = { this.Default_I = new Label(), this.Denial_I = new Label(), this.Online_I = new Label() };
            string[] iacNames = { "Default", "Denial", "Online" };
            for (int g = 0; g < iacGrids.Length; g++)
            {
                int x = 10 + g * 250;
                iacCaptions[g].Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
                iacCaptions[g].Location = new Point(x, 8);
                iacCaptions[g].Name = iacNames[g] + "_I";
                iacCaptions[g].Size = new Size(230, 20);
                iacCaptions[g].Text = iacNames[g].ToUpper();
                this.tabPage3.Controls.Add(iacCaptions[g]);
                for (int k = 0; k < 5; k++)
                {
                    Label byteCaption = new Label();
                    byteCaption.Location = new Point(x + k * 46, 30);
                    byteCaption.Size = new Size(44, 18);
                    byteCaption.Text = "Oct " + (k + 1);
                    this.tabPage3.Controls.Add(byteCaption);
                }
                PlaceBitGrid(this.tabPage3, iacGrids[g], "Iac" + iacNames[g], x, 50, 46);
            }

            // ----- tabPage4 "AIP / AUC": one box per bit, byte 1 bit 8 first -----
            TextBox[] aip = {
                this.AIP_Description1 = new TextBox(), this.AIP_Description2 = new TextBox(), this.AIP_Description3 = new TextBox(), this.AIP_Description4 = new TextBox(),
                this.AIP_Description5 = new TextBox(), this.AIP_Description6 = new TextBox(), this.AIP_Description7 = new TextBox(), this.AIP_Description8 = new TextBox(),
                this.AIP_Description9 = new TextBox(), this.AIP_Description10 = new TextBox(), this.AIP_Description11 = new TextBox(), this.AIP_Description12 = new TextBox(),
                this.AIP_Description13 = new TextBox(), this.AIP_Description14 = new TextBox(), this.AIP_Description15 = new TextBox(), this.AIP_Description16 = new TextBox() };
            TextBox[] auc = {
                this.AUC_Description1 = new TextBox(), this.AUC_Description2 = new TextBox(), this.AUC_Description3 = new TextBox(), this.AUC_Description4 = new TextBox(),
                this.AUC_Description5 = new TextBox(), this.AUC_Description6 = new TextBox(), this.AUC_Description7 = new TextBox(), this.AUC_Description8 = new TextBox(),
                this.AUC_Description9 = new TextBox(), this.AUC_Description10 = new TextBox(), this.AUC_Description11 = new TextBox(), this.AUC_Description12 = new TextBox(),
                this.AUC_Description13 = new TextBox(), this.AUC_Description14 = new TextBox(), this.AUC_Description15 = new TextBox(), this.AUC_Description16 = new TextBox() };
            string[] aipTexts = {
                "RFU", "SDA supported", "DDA supported", "Cardholder verification supported",
                "Terminal risk management to be performed", "Issuer authentication supported", "RFU", "CDA supported",
                "Reserved for use by the EMV Contactless Specifications", "RFU", "RFU", "RFU", "RFU", "RFU", "RFU", "RFU" };
            string[] aucTexts = {
                "Valid for domestic cash transactions", "Valid for international cash transactions",
                "Valid for domestic goods", "Valid for international goods",
                "Valid for domestic services", "Valid for international services",
                "Valid at ATMs", "Valid at terminals other than ATMs",
                "Domestic cashback allowed", "International cashback allowed", "RFU", "RFU", "RFU", "RFU", "RFU", "RFU" };
            for (int i = 0; i < 16; i++)
            {
                int y = 30 + i * 23 + (i >= 8 ? 8 : 0);   // a small gap between byte 1 and byte 2
                aip[i].Location = new Point(10, y);
                aip[i].Name = "AIP_Description" + (i + 1);
                aip[i].ReadOnly = true;
                aip[i].Size = new Size(360, 20);
                aip[i].Text = aipTexts[i];
                auc[i].Location = new Point(385, y);
                auc[i].Name = "AUC_Description" + (i + 1);
                auc[i].ReadOnly = true;
                auc[i].Size = new Size(360, 20);
                auc[i].Text = aucTexts[i];
            }
            this.labelAIP.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.labelAIP.Location = new Point(10, 8);
            this.labelAIP.Name = "labelAIP";
            this.labelAIP.Size = new Size(360, 20);
            this.labelAIP.Text = "AIP";
            this.labelAUC.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.labelAUC.Location = new Point(385, 8);
            this.labelAUC.Name = "labelAUC";
            this.labelAUC.Size = new Size(360, 20);
            this.labelAUC.Text = "AUC";
            this.tabPage4.Controls.Add(this.labelAIP);
            this.tabPage4.Controls.Add(this.labelAUC);
            this.tabPage4.Controls.AddRange(aip);
            this.tabPage4.Controls.AddRange(auc);

            // ----- tabPage5 "CVM": amounts X and Y, then five rules -----
            this.Lab_X_Montant.Location = new Point(10, 13);
            this.Lab_X_Montant.Name = "Lab_X_Montant";
            this.Lab_X_Montant.Size = new Size(20, 20);
            this.Lab_X_Montant.Text = "X";
            this.X_Montant.Location = new Point(35, 10);
            this.X_Montant.Name = "X_Montant";
            this.X_Montant.ReadOnly = true;
            this.X_Montant.Size = new Size(120, 20);
            this.Lab_Y_Montant.Location = new Point(175, 13);
            this.Lab_Y_Montant.Name = "Lab_Y_Montant";
            this.Lab_Y_Montant.Size = new Size(20, 20);
            this.Lab_Y_Montant.Text = "Y";
            this.Y_Montant.Location = new Point(200, 10);
            this.Y_Montant.Name = "Y_Montant";
            this.Y_Montant.ReadOnly = true;
            this.Y_Montant.Size = new Size(120, 20);
            this.tabPage5.Controls.AddRange(new Control[] { this.Lab_X_Montant, this.X_Montant, this.Lab_Y_Montant, this.Y_Montant });
            string[] cvmHeaders = { "CVM", "COND", "BITS", "CVR", "DESCRIPTION" };
            int[] cvmHeaderX = { 10, 55, 100, 265, 318 };
            for (int i = 0; i < cvmHeaders.Length; i++)
            {
                Label header = new Label();
                header.Location = new Point(cvmHeaderX[i], 45);
                header.Size = new Size(i == 4 ? 425 : 45, 18);
                header.Text = cvmHeaders[i];
                this.tabPage5.Controls.Add(header);
            }
            TextBox[][] cvm = {
                new TextBox[] { this.CVM1 = new TextBox(), this.Cond1 = new TextBox(), this.CVR1_bit1 = new TextBox(), this.CVR1_bit2 = new TextBox(), this.CVR1_bit3 = new TextBox(), this.CVR1_bit4 = new TextBox(),
                                this.CVR1_bit5 = new TextBox(), this.CVR1_bit6 = new TextBox(), this.CVR1_bit7 = new TextBox(), this.CVR1_bit8 = new TextBox(), this.CVR1 = new TextBox(), this.CVM_Description1 = new TextBox() },
                new TextBox[] { this.CVM2 = new TextBox(), this.Cond2 = new TextBox(), this.CVR2_bit1 = new TextBox(), this.CVR2_bit2 = new TextBox(), this.CVR2_bit3 = new TextBox(), this.CVR2_bit4 = new TextBox(),
                                this.CVR2_bit5 = new TextBox(), this.CVR2_bit6 = new TextBox(), this.CVR2_bit7 = new TextBox(), this.CVR2_bit8 = new TextBox(), this.CVR2 = new TextBox(), this.CVM_Description2 = new TextBox() },
                new TextBox[] { this.CVM3 = new TextBox(), this.Cond3 = new TextBox(), this.CVR3_bit1 = new TextBox(), this.CVR3_bit2 = new TextBox(), this.CVR3_bit3 = new TextBox(), this.CVR3_bit4 = new TextBox(),
                                this.CVR3_bit5 = new TextBox(), this.CVR3_bit6 = new TextBox(), this.CVR3_bit7 = new TextBox(), this.CVR3_bit8 = new TextBox(), this.CVR3 = new TextBox(), this.CVM_Description3 = new TextBox() },
                new TextBox[] { this.CVM4 = new TextBox(), this.Cond4 = new TextBox(), this.CVR4_bit1 = new TextBox(), this.CVR4_bit2 = new TextBox(), this.CVR4_bit3 = new TextBox(), this.CVR4_bit4 = new TextBox(),
                                this.CVR4_bit5 = new TextBox(), this.CVR4_bit6 = new TextBox(), this.CVR4_bit7 = new TextBox(), this.CVR4_bit8 = new TextBox(), this.CVR4 = new TextBox(), this.CVM_Description4 = new TextBox() },
                new TextBox[] { this.CVM5 = new TextBox(), this.Cond5 = new TextBox(), this.CVR5_bit1 = new TextBox(), this.CVR5_bit2 = new TextBox(), this.CVR5_bit3 = new TextBox(), this.CVR5_bit4 = new TextBox(),
                                this.CVR5_bit5 = new TextBox(), this.CVR5_bit6 = new TextBox(), this.CVR5_bit7 = new TextBox(), this.CVR5_bit8 = new TextBox(), this.CVR5 = new TextBox(), this.CVM_Description5 = new TextBox() } };
            for (int n = 0; n < cvm.Length; n++)
            {
                int y = 68 + n * 34;
                string row = (n + 1).ToString();
                // columns of a row: CVM, Cond, bit1..bit8, CVR, description
                for (int c = 0; c < cvm[n].Length; c++)
                {
                    TextBox box = cvm[n][c];
                    box.ReadOnly = true;
                    if (c == 0) { box.Name = "CVM" + row; box.Location = new Point(10, y); box.Size = new Size(40, 20); }
                    else if (c == 1) { box.Name = "Cond" + row; box.Location = new Point(55, y); box.Size = new Size(40, 20); }
                    else if (c <= 9) { box.Name = "CVR" + row + "_bit" + (c - 1); box.Location = new Point(100 + (c - 2) * 20, y); box.Size = new Size(18, 20); box.MaxLength = 1; }
                    else if (c == 10) { box.Name = "CVR" + row; box.Location = new Point(265, y); box.Size = new Size(45, 20); }
                    else { box.Name = "CVM_Description" + row; box.Location = new Point(318, y); box.Size = new Size(425, 20); }
                }
                this.tabPage5.Controls.AddRange(cvm[n]);
            }

            // ----- tabPage6 "GENERATE AC" -----
            this.label_firstGenerate.Location = new Point(10, 13);
            this.label_firstGenerate.Name = "label_firstGenerate";
            this.label_firstGenerate.Size = new Size(110, 20);
            this.label_firstGenerate.Text = "1st GENERATE AC";
            this.comboBox_firstGenerate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_firstGenerate.Items.AddRange(new object[] { "ARQC", "AAC", "TC" });
            this.comboBox_firstGenerate.Location = new Point(125, 10);
            this.comboBox_firstGenerate.Name = "comboBox_firstGenerate";
            this.comboBox_firstGenerate.Size = new Size(100, 21);
            this.comboBox_firstGenerate.SelectedIndex = 0;
            this.ValueFirst_Generate.Location = new Point(10, 40);
            this.ValueFirst_Generate.Multiline = true;
            this.ValueFirst_Generate.Name = "ValueFirst_Generate";
            this.ValueFirst_Generate.ReadOnly = true;
            this.ValueFirst_Generate.Size = new Size(735, 100);
            this.label_SecondGenerate.Location = new Point(10, 163);
            this.label_SecondGenerate.Name = "label_SecondGenerate";
            this.label_SecondGenerate.Size = new Size(110, 20);
            this.label_SecondGenerate.Text = "2nd GENERATE AC";
            this.comboBox_SecondGenerate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_SecondGenerate.Items.AddRange(new object[] { "TC", "AAC" });
            this.comboBox_SecondGenerate.Location = new Point(125, 160);
            this.comboBox_SecondGenerate.Name = "comboBox_SecondGenerate";
            this.comboBox_SecondGenerate.Size = new Size(100, 21);
            this.comboBox_SecondGenerate.SelectedIndex = 0;
            this.Value2_Generate.Location = new Point(10, 190);
            this.Value2_Generate.Multiline = true;
            this.Value2_Generate.Name = "Value2_Generate";
            this.Value2_Generate.ReadOnly = true;
            this.Value2_Generate.Size = new Size(735, 100);
            this.label_Serveur.Location = new Point(10, 313);
            this.label_Serveur.Name = "label_Serveur";
            this.label_Serveur.Size = new Size(110, 20);
            this.label_Serveur.Text = "SERVEUR";
            this.Value_Server.Location = new Point(125, 310);
            this.Value_Server.Name = "Value_Server";
            this.Value_Server.ReadOnly = true;
            this.Value_Server.Size = new Size(620, 20);
            this.tabPage6.Controls.AddRange(new Control[] {
                this.label_firstGenerate, this.comboBox_firstGenerate, this.ValueFirst_Generate,
                this.label_SecondGenerate, this.comboBox_SecondGenerate, this.Value2_Generate,
                this.label_Serveur, this.Value_Server });

            // ===== Page COURSES / STOCK =====
            // 
            // category buttons, two rows of five
            // 
            Button[] categories = {
                this.viande = new Button(), this.fruit_legume = new Button(), this.divers = new Button(), this.pate_riz = new Button(), this.huiles = new Button(),
                this.entretien = new Button(), this.surgeles = new Button(), this.boisson = new Button(), this.pain = new Button(), this.fromage = new Button() };
            string[] categoryNames = { "viande", "fruit_legume", "divers", "pate_riz", "huiles", "entretien", "surgeles", "boisson", "pain", "fromage" };
            string[] categoryTexts = {
                "VIANDE", "FRUITS / LEGUMES", "DIVERS", "PATES / RIZ", "HUILES / VINAIGRE",
                "ENTRETIEN / HYGIENE", "SURGELES", "BOISSONS", "PAINS / VIENNOISERIES", "FROMAGES / YAOURT" };
            EventHandler[] categoryClicks = {
                this.click_viande, this.click_legume, this.click_divers, this.click_pate, this.click_huile,
                this.click_entretien, this.click_surgele, this.click_boisson, this.click_pain, this.click_fromage };
            for (int i = 0; i < categories.Length; i++)
            {
                categories[i].Location = new Point(10 + (i % 5) * 163, 10 + (i / 5) * 42);
                categories[i].Name = categoryNames[i];
                categories[i].Size = new Size(155, 36);
                categories[i].Text = categoryTexts[i];
                categories[i].Click += categoryClicks[i];
            }
            this.tabPageCourses.Controls.AddRange(categories);
            // 
            // article entry: two rows of caption + box
            // 
            this.labelCategorie.Location = new Point(10, 100);
            this.labelCategorie.Name = "labelCategorie";
            this.labelCategorie.Size = new Size(170, 18);
            this.labelCategorie.Text = "CATEGORIE";
            this.affiche_groupe.Location = new Point(10, 118);
            this.affiche_groupe.Name = "affiche_groupe";
            this.affiche_groupe.ReadOnly = true;
            this.affiche_groupe.Size = new Size(170, 20);
            this.tabPageCourses.Controls.Add(this.labelCategorie);
            this.tabPageCourses.Controls.Add(this.affiche_groupe);
            Label[] entryLabels = {
                this.Nom = new Label(), this.PreNom = new Label(), this.Quantite = new Label(), this.Total = new Label(),
                this.telephone = new Label(), this.Rangement = new Label(), this.Date_entree = new Label(),
                this.Date_sortie = new Label(), this.ETAT_produit = new Label(), this.Remarques = new Label() };
            TextBox[] entryBoxes = {
                this.Nom_box = new TextBox(), this.PreNom_box = new TextBox(), this.Quantite_box = new TextBox(), this.Total_box = new TextBox(),
                this.telephone_box = new TextBox(), this.Rangement_box = new TextBox(), this.Date_entree_box = new TextBox(),
                this.Date_sortie_box = new TextBox(), this.ETAT_produit_box = new TextBox(), this.Remarques_box = new TextBox() };
            string[] entryNames = { "Nom", "PreNom", "Quantite", "Total", "telephone", "Rangement", "Date_entree", "Date_sortie", "ETAT_produit", "Remarques" };
            string[] entryTexts = { "PRODUIT", "PRIX UNITAIRE", "QUANTITE", "TOTAL (cliquer)", "TELEPHONE", "RANGEMENT", "DATE D'ENTREE", "DATE DE SORTIE", "ETAT", "REMARQUES" };
            int[] entryX = { 190, 370, 490, 590, 10, 140, 270, 390, 510, 610 };
            int[] entryWidth = { 170, 110, 90, 110, 120, 120, 110, 110, 90, 207 };
            for (int i = 0; i < entryBoxes.Length; i++)
            {
                int y = (i < 4) ? 100 : 150;
                entryLabels[i].Location = new Point(entryX[i], y);
                entryLabels[i].Name = entryNames[i];
                entryLabels[i].Size = new Size(entryWidth[i], 18);
                entryLabels[i].Text = entryTexts[i];
                entryBoxes[i].Location = new Point(entryX[i], y + 18);
                entryBoxes[i].Name = entryNames[i] + "_box";
                entryBoxes[i].Size = new Size(entryWidth[i], 20);
                this.tabPageCourses.Controls.Add(entryLabels[i]);
                this.tabPageCourses.Controls.Add(entryBoxes[i]);
            }
            this.Total_box.ReadOnly = true;
            this.Total_box.Click += new EventHandler(this.Total_box_Click);
            this.Date_entree_box.Click += new EventHandler(this.fonction_calendrier);
            this.Date_sortie_box.Click += new EventHandler(this.fonction_calendrier_sortie);
            // 
            // Ajout_Resident
            // 
            this.Ajout_Resident.Location = new Point(710, 112);
            this.Ajout_Resident.Name = "Ajout_Resident";
            this.Ajout_Resident.Size = new Size(107, 30);
            this.Ajout_Resident.Text = "AJOUTER";
            this.Ajout_Resident.Click += new EventHandler(this.sauvegarder_nouveau_resident);
            // 
            // affiche_cat
            // 
            this.affiche_cat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.affiche_cat.Items.AddRange(new object[] {
                "TOUS LES ARTICLES", "VIANDE", "FRUITS_LEGUMES", "DIVERS", "PATES_RIZ", "HUILES_VINAIGRE",
                "ENTRETIEN_HYGIENE", "SURGELES", "BOISSONS", "PAINS_VIENNOISERIES", "FROMAGES_YAOURT" });
            this.affiche_cat.Location = new Point(10, 205);
            this.affiche_cat.Name = "affiche_cat";
            this.affiche_cat.Size = new Size(220, 21);
            this.affiche_cat.SelectedIndexChanged += new EventHandler(this.affiche_cat_click);
            // 
            // Suppression_articles
            // 
            this.Suppression_articles.Location = new Point(577, 201);
            this.Suppression_articles.Name = "Suppression_articles";
            this.Suppression_articles.Size = new Size(240, 28);
            this.Suppression_articles.Text = "SUPPRIMER LES ARTICLES COCHES";
            this.Suppression_articles.Click += new EventHandler(this.Supprimer_articles);
            // 
            // dataGrid_base
            // 
            checkBoxColumn.HeaderText = "X";
            checkBoxColumn.Name = "checkBoxColumn";
            checkBoxColumn.Width = 30;
            this.dataGrid_base.AllowUserToAddRows = false;
            this.dataGrid_base.Columns.Add(checkBoxColumn);
            this.dataGrid_base.Location = new Point(10, 238);
            this.dataGrid_base.Name = "dataGrid_base";
            this.dataGrid_base.Size = new Size(807, 260);
            // 
            // budget
            // 
            this.label_budget_mensuel.Location = new Point(10, 515);
            this.label_budget_mensuel.Name = "label_budget_mensuel";
            this.label_budget_mensuel.Size = new Size(120, 20);
            this.label_budget_mensuel.Text = "BUDGET MENSUEL";
            this.textbox_buget_mensuel.Location = new Point(135, 512);
            this.textbox_buget_mensuel.Name = "textbox_buget_mensuel";
            this.textbox_buget_mensuel.Size = new Size(100, 20);
            this.textbox_buget_mensuel.TextAlign = HorizontalAlignment.Right;
            this.textbox_buget_mensuel.TextChanged += new EventHandler(this.achat_mensuel_TextChanged);
            this.label_achat_mensuel.Location = new Point(10, 543);
            this.label_achat_mensuel.Name = "label_achat_mensuel";
            this.label_achat_mensuel.Size = new Size(120, 20);
            this.label_achat_mensuel.Text = "ACHATS DU MOIS";
            this.achat_mensuel.Location = new Point(135, 540);
            this.achat_mensuel.Name = "achat_mensuel";
            this.achat_mensuel.ReadOnly = true;
            this.achat_mensuel.Size = new Size(100, 20);
            this.achat_mensuel.Text = "0";
            this.achat_mensuel.TextAlign = HorizontalAlignment.Right;
            this.achat_mensuel.TextChanged += new EventHandler(this.achat_mensuel_TextChanged);
            this.label_montant_restant.Location = new Point(10, 571);
            this.label_montant_restant.Name = "label_montant_restant";
            this.label_montant_restant.Size = new Size(120, 20);
            this.label_montant_restant.Text = "RESTANT";
            this.textbox_montant_restant.Location = new Point(135, 568);
            this.textbox_montant_restant.Name = "textbox_montant_restant";
            this.textbox_montant_restant.ReadOnly = true;
            this.textbox_montant_restant.Size = new Size(100, 20);
            this.textbox_montant_restant.Text = "0";
            this.textbox_montant_restant.TextAlign = HorizontalAlignment.Right;
            this.buton_recette.Location = new Point(10, 600);
            this.buton_recette.Name = "buton_recette";
            this.buton_recette.Size = new Size(225, 36);
            this.buton_recette.Text = "ENREGISTRER LES COURSES";
            this.buton_recette.Click += new EventHandler(this.buton_recette_Click);
            this.dataGrid_base_charge.AllowUserToAddRows = false;
            this.dataGrid_base_charge.Location = new Point(250, 512);
            this.dataGrid_base_charge.Name = "dataGrid_base_charge";
            this.dataGrid_base_charge.ReadOnly = true;
            this.dataGrid_base_charge.Size = new Size(400, 150);
            // 
            // stock search
            // 
            this.labelRecherche.Location = new Point(10, 683);
            this.labelRecherche.Name = "labelRecherche";
            this.labelRecherche.Size = new Size(80, 20);
            this.labelRecherche.Text = "RECHERCHE";
            this.Choix_recherche.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Choix_recherche.Items.AddRange(new object[] { "PRODUIT", "CODE BARRE", "DATE D'ENTREE", "TOUS LES PRODUITS" });
            this.Choix_recherche.Location = new Point(95, 680);
            this.Choix_recherche.Name = "Choix_recherche";
            this.Choix_recherche.Size = new Size(150, 21);
            this.Choix_recherche.SelectedIndexChanged += new EventHandler(this.SelectChoix_recherche);
            this.Recherche_box.Location = new Point(255, 680);
            this.Recherche_box.Name = "Recherche_box";
            this.Recherche_box.Size = new Size(200, 20);
            this.Recherche_stock.Location = new Point(465, 677);
            this.Recherche_stock.Name = "Recherche_stock";
            this.Recherche_stock.Size = new Size(120, 26);
            this.Recherche_stock.Text = "RECHERCHER";
            this.Recherche_stock.Click += new EventHandler(this.recherche_stock_click);
            // 
            // stock delete by phone
            // 
            this.telephone_mod.Location = new Point(10, 717);
            this.telephone_mod.Name = "telephone_mod";
            this.telephone_mod.Size = new Size(80, 20);
            this.telephone_mod.Text = "TELEPHONE";
            this.telephone_box_mod.Location = new Point(95, 714);
            this.telephone_box_mod.Name = "telephone_box_mod";
            this.telephone_box_mod.Size = new Size(150, 20);
            this.Rech_Suppression.Location = new Point(255, 711);
            this.Rech_Suppression.Name = "Rech_Suppression";
            this.Rech_Suppression.Size = new Size(110, 26);
            this.Rech_Suppression.Text = "CHERCHER";
            this.Rech_Suppression.Click += new EventHandler(this.Rech_Suppression_Click);
            this.Suppression_button.Location = new Point(375, 711);
            this.Suppression_button.Name = "Suppression_button";
            this.Suppression_button.Size = new Size(110, 26);
            this.Suppression_button.Text = "SUPPRIMER";
            this.Suppression_button.Visible = false;
            this.Suppression_button.Click += new EventHandler(this.Suppression_stock_click);
            // 
            // details of the found article: hidden, only the code hides and clears them
            // 
            Label[] modLabels = {
                this.Nom_mod = new Label(), this.PreNom_mod = new Label(), this.Mail_mod = new Label(),
                this.Profession_mod = new Label(), this.Emplacement_parking_mod = new Label(), this.Batiment_mod = new Label() };
            TextBox[] modBoxes = {
                this.Nom_box_mod = new TextBox(), this.PreNom_box_mod = new TextBox(), this.Mail_box_mod = new TextBox(),
                this.Profession_box_mod = new TextBox(), this.Emplacement_parking_box_mod = new TextBox(), this.Batiment_box_mod = new TextBox() };
            string[] modNames = { "Nom", "PreNom", "Mail", "Profession", "Emplacement_parking", "Batiment" };
            string[] modTexts = { "PRODUIT", "PRIX UNITAIRE", "TOTAL", "QUANTITE", "DATE D'ENTREE", "RANGEMENT" };
            for (int i = 0; i < modBoxes.Length; i++)
            {
                int x = 10 + (i % 3) * 245;
                int y = 750 + (i / 3) * 30;
                modLabels[i].Location = new Point(x, y + 3);
                modLabels[i].Name = modNames[i] + "_mod";
                modLabels[i].Size = new Size(85, 20);
                modLabels[i].Text = modTexts[i];
                modLabels[i].Visible = false;
                modBoxes[i].Location = new Point(x + 90, y);
                modBoxes[i].Name = modNames[i] + "_box_mod";
                modBoxes[i].Size = new Size(145, 20);
                modBoxes[i].Visible = false;
                this.tabPageCourses.Controls.Add(modLabels[i]);
                this.tabPageCourses.Controls.Add(modBoxes[i]);
            }
            this.tabPageCourses.Controls.AddRange(new Control[] {
                this.Ajout_Resident, this.affiche_cat, this.Suppression_articles, this.dataGrid_base,
                this.label_budget_mensuel, this.textbox_buget_mensuel, this.label_achat_mensuel, this.achat_mensuel,
                this.label_montant_restant, this.textbox_montant_restant, this.buton_recette, this.dataGrid_base_charge,
                this.labelRecherche, this.Choix_recherche, this.Recherche_box, this.Recherche_stock,
                this.telephone_mod, this.telephone_box_mod, this.Rech_Suppression, this.Suppression_button });
            // 
            // PBCARDForm
            // 
            // Scaled by screen resolution, not by font: under Mono the default font is larger than
            // 6x13 and font scaling would make the window wider than a 1280-pixel screen.
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(1250, 940);
            this.Controls.Add(this.Heure_reel);
            this.Controls.Add(this.EcranTextBox);
            this.Controls.Add(this.labelCompte);
            this.Controls.Add(this.CompteTextBox);
            this.Controls.AddRange(keys);
            this.Controls.Add(this.ToucheStop);
            this.Controls.Add(this.ToucheCorrige);
            this.Controls.Add(this.ToucheValid);
            this.Controls.Add(this.TicketTextBox);
            this.Controls.Add(this.tabControlMain);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "PBCARDForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SCardTK";
            this.KeyPress += new KeyPressEventHandler(this.PBCARDForm_KeyPress);
            this.Shown += new EventHandler(this.PBCARDForm_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabControlApdu.ResumeLayout(false);
            this.tabPageGuichet.ResumeLayout(false);
            this.tabPageGuichet.PerformLayout();
            this.tabPageCarte.ResumeLayout(false);
            this.tabPageCarte.PerformLayout();
            this.tabPageCourses.ResumeLayout(false);
            this.tabPageCourses.PerformLayout();
            this.tabControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_base)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_base_charge)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Places a grid of 40 bit boxes on a page: one column per byte (5 columns), one row per
        /// bit, bit 8 on top; box number 8 * byte + row + 1 is at column byte, row row.
        /// </summary>
        private static void PlaceBitGrid(Control page, CheckBox[] boxes, string name, int left, int top, int columnWidth)
        {
            for (int i = 0; i < boxes.Length; i++)
            {
                boxes[i].Location = new Point(left + (i / 8) * columnWidth, top + (i % 8) * 26);
                boxes[i].Name = name + (i + 1);
                boxes[i].Size = new Size(columnWidth - 2, 22);
                boxes[i].Text = "b" + (8 - i % 8);
            }
            page.Controls.AddRange(boxes);
        }

        private ToolStripMenuItem readerToolStripMenuItem;
        private ToolStripMenuItem forceClaToolStripMenuItem;
        private TabControl tabControlMain;
        private TabPage tabPageGuichet;
        private TabPage tabPageCarte;
        private TabPage tabPageCourses;
        private Label labelCompte;
        private Label labelStepNow;
        private Label labelStepNext;
        private Label labelAIP;
        private Label labelAUC;
        private Label labelCategorie;
        private Label labelRecherche;
    }
}
