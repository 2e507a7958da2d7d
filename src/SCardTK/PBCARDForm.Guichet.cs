/*
 * Event handlers for a counter screen that takes an account number and builds a withdrawal,
 * deposit or transfer ticket as text, plus handlers that search and delete rows of the STOCK7
 * table in an Access database. The banking handlers share the string field Choix_transaction as a
 * mode: "NEUTRE", "RETRAIT", "DEPOT" or "Virement". The digit keys, the correction key and the OK
 * key each branch on that mode. The expected order is: type the account number in NEUTRE mode,
 * press OK to show the operation buttons, pick an operation (which sets the mode and draws
 * numero_ticket), type the amount, count the notes or type the account to credit, then press OK
 * again to write TicketTextBox. The stock handlers share choix_de_recherche, which
 * SelectChoix_recherche sets and recherche_stock_click reads.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Media;
using System.Windows.Forms;
using System.IO;
using ADOX;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Threading;
using System.Globalization;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Drawing.Layout;
using System.Net.Sockets;

namespace SCardTK

{
	public partial class PBCARDForm : System.Windows.Forms.Form
	{
        //DEFINIR LA FONCTION DU BOUTON HOME
        void buttonHome_Click(object sender, EventArgs e)
	{
        // Going back to NEUTRE makes the next digits build a new account number again, and the
        // twelve keypad keys are shown again for that entry.
        this.Choix_transaction="NEUTRE";
        Touche0.Visible=true;
		Touche1.Visible=true;
		Touche2.Visible=true;
		Touche3.Visible=true;
		Touche4.Visible=true;
		Touche5.Visible=true;
		Touche6.Visible=true;
		Touche7.Visible=true;
		Touche8.Visible=true;
		Touche9.Visible=true;
		Virgule.Visible=true;
		DoubleZero.Visible=true;
		
		// This is the same reset that ToucheOk_Click does when the account number has fewer than
		// four characters.
		CompteTextBox.Clear();
		Afficher_Masquer();
	}
	
//###############################################
    //####### RETRAIT ################
	void buttonRetrait_Click(object sender, EventArgs e)
	{
      // Builds a fixed 500x300 modal window in code, with name, first-name and card-balance rows.
      // The window is shown before the handler switches to RETRAIT mode.
      System.Windows.Forms.Form f2=new Form();
    	f2.Size = new Size(500,300);
        f2.StartPosition = FormStartPosition.CenterScreen;
        f2.ShowIcon = true;
        f2.ShowInTaskbar = false;
        f2.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        f2.MinimizeBox = false;
        f2.MaximizeBox = false;
       
        Label l0 = new Label();
        l0.Size = new Size(150, 40);
        l0.Location = new Point(10, 10);
        l0.Text ="NOM";
        l0.Font = new Font("Bodonit",12,FontStyle.Bold);
        
        Label l1 = new Label();
        l1.Size = new Size(150, 50);
        l1.Location = new Point(10,50);
        l1.Text = "PRENOM";
        l1.Font = new Font("Bodonit",12,FontStyle.Bold);
        
        Label l2 = new Label();
        l2.Size = new Size(250, 40);
        l2.Location = new Point(10, 100);
        l2.Text = "SOMME SUR LA CARTE";
        l2.Font = new Font("Bodonit", 12, FontStyle.Bold);
        
        Label l3 = new Label();
        l3.Size = new Size(70, 40);
        l3.Location = new Point(410, 105);
        l3.Text = "FCFA";
        l3.Font = new Font("Bodonit", 12, FontStyle.Bold);
        
        // These three read-only boxes are added empty; nothing in this handler fills them.
        TextBox txtbx1 = new TextBox();
        txtbx1.Size = new Size(250, 40);
        txtbx1.Location = new Point(160, 10);
        txtbx1.Font = new Font("Bodonit", 12, FontStyle.Bold);
        txtbx1.ReadOnly = true;
        
        TextBox txtbx2 = new TextBox();
        txtbx2.Size = new Size(250, 40);
        txtbx2.Location = new Point(160, 50);
        txtbx2.Font = new Font("Bodonit", 12, FontStyle.Bold);
        txtbx2.ReadOnly = true;

        TextBox txtbx3 = new TextBox();
        txtbx3.Size = new Size(150, 40);
        txtbx3.Location = new Point(260, 100);
        txtbx3.Font = new Font("Bodonit",12,FontStyle.Bold);
        txtbx3.ReadOnly = true;
                
        Button button_ok = new Button();
        button_ok.Text = "FERMER";
        button_ok.Size = new Size(150, 50);
        button_ok.Location = new Point(170, 200);
        button_ok.BackColor = Color.DeepSkyBlue;
        button_ok.Font = new Font("Bodonit", 14, FontStyle.Bold);
        // Because DialogResult is set on the button, clicking FERMER closes the modal window and
        // makes ShowDialog return OK. Closing it with the title-bar cross returns Cancel and skips
        // the message.
        button_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
        
        f2.Controls.Add(button_ok);
        f2.Controls.Add(l0);
        f2.Controls.Add(l1);
        f2.Controls.Add(l2);
        f2.Controls.Add(txtbx1);
        f2.Controls.Add(txtbx2);
        f2.Controls.Add(txtbx3);
        f2.Controls.Add(l3);  
                            
        DialogResult res = f2.ShowDialog();
            if (res == DialogResult.OK) {
          	MessageBox.Show("A venir");
            }
        // A form shown with ShowDialog is not disposed when it closes, so it is released here. The
        // code below runs whichever way the window was closed.
        f2.Dispose();
        // RETRAIT mode: the keypad types the amount, and OK writes the withdrawal ticket.
        Choix_transaction = "RETRAIT";
        // A fresh ticket number is drawn every time an operation is chosen, so choosing again
        // replaces the one drawn before.
        numero_ticket = RandomNumber(0, 9);
        // Clearing the screen removes the "CHOISISSEZ UNE OPERATION" prompt, so the first digit
        // pressed starts the amount rather than being appended to the prompt.
        EcranTextBox.Clear();
        active_bouton();
	}

    //####### DEPOT ################
	void buttonDepot_Click(object sender, EventArgs e)
	{
        // The notes are counted with the Add_/Del_ buttons; OK writes the deposit ticket.
        Choix_transaction = "DEPOT";
        numero_ticket = RandomNumber(0, 9);
        // Fonction_depot runs before the total and the note buttons are shown and enabled.
        Fonction_depot();
        Total_billet.Visible = true;
        labelTotal.Visible = true;
        // All twelve add/remove buttons, for the six note values from 10000 down to 500, are
        // enabled together.
        foreach (Button billet in new Button[] { Add_10000, Del_10000, Add_5000, Del_5000, Add_2500, Del_2500, Add_2000, Del_2000, Add_1000, Del_1000, Add_500, Del_500 })
            billet.Enabled = true;
        // OK is enabled here, but ToucheOk_Click writes the deposit ticket only once Total_billet
        // holds at least two characters.
        ToucheValid.Enabled = true;
        ToucheValid.BackColor = Color.Green;
	}

    //####### VIREMENT ################
	void buttonVirement_Click(object sender, EventArgs e)
	{
        // The digits now go to the account to credit; OK writes the transfer ticket.
        Choix_transaction = "Virement";
        numero_ticket = RandomNumber(0, 9);
        // Clearing the box drops any account typed for an earlier transfer, because the digit keys
        // append to it in Virement mode.
        Compte_Crediter_box.Clear();
        Compte_Crediter.Visible = true;
        Compte_Crediter_box.Visible = true;
        active_bouton();
	}
	

	//############## Fonctions Des Boutons du pave numerique Touche 1 2 3 .. #####################
	void Touche1_Click(object sender, EventArgs e)
	{
        // Every digit key routes the same way. In NEUTRE mode it appends to the account number and
        // echoes it on the screen. In "Virement" mode (exact case, as set by buttonVirement_Click)
        // it appends to the account to credit. In any other mode it appends to the amount on the
        // screen.
        if (Choix_transaction.CompareTo("NEUTRE") == 0) 
            {
                CompteTextBox.Text += "1";
                EcranTextBox.Text += "1";
             }
        else  if (Choix_transaction.CompareTo("Virement") == 0) 
             {
                 Compte_Crediter_box.Text += "1";
             }

        else
        	{   	
                 // The check allows a digit only while the screen holds six characters or fewer,
                 // so the amount stops at seven. Typing 1234567 fills it, and an eighth press is
                 // ignored.
                 if(EcranTextBox.Text.Length <= 6)
                 { EcranTextBox.Text += "1";	}

                 // The font is set again on every press, even when the digit was refused.
                 EcranTextBox.Font= new Font("Bodonit", 13, FontStyle.Bold);
        	}

	}
	
	
	/// <summary>
	/// Same three-way routing and seven-character amount limit as Touche1_Click.
	/// </summary>
	void Touche2_Click(object sender, EventArgs e)
	{
        if (Choix_transaction.CompareTo("NEUTRE") == 0) 
            {
                CompteTextBox.Text += "2";
                EcranTextBox.Text += "2";
    		}

        else  if (Choix_transaction.CompareTo("Virement") == 0)
    			{ 
    				Compte_Crediter_box.Text += "2";   		
    			}
    		
    		else
    			{
                    if (EcranTextBox.Text.Length <= 6)
                    { EcranTextBox.Text += "2"; }
                  
                        EcranTextBox.Font= new Font("Bodonit", 13, FontStyle.Bold);
    			}	
		
	}
	
	/// <summary>
	/// Same routing as the other digit keys; only the appended character differs.
	/// </summary>
	void Touche3_Click(object sender, EventArgs e)
	{
        if (Choix_transaction.CompareTo("NEUTRE") == 0) 
            {

                CompteTextBox.Text += "3";
                EcranTextBox.Text += "3";
            }
        else  if (Choix_transaction.CompareTo("Virement") == 0) 
    			{ 
    				Compte_Crediter_box.Text += "3";  
    			}
    		
    		else
    			{
                    if (EcranTextBox.Text.Length <= 6)
                    { EcranTextBox.Text += "3"; }
                  
                        EcranTextBox.Font= new Font("Bodonit", 13, FontStyle.Bold);
    			}	

	}
	
	/// <summary>
	/// Same routing as the other digit keys; in NEUTRE mode both the account box and the screen
	/// receive the digit.
	/// </summary>
	void Touche4_Click(object sender, EventArgs e)
	{
        if (Choix_transaction.CompareTo("NEUTRE") == 0) 
            { 
                CompteTextBox.Text += "4";
                EcranTextBox.Text += "4";
            }
         else if (Choix_transaction.CompareTo("Virement") == 0) 
                { 
                    Compte_Crediter_box.Text += "4";
                }
    		else
                {
                    if (EcranTextBox.Text.Length <= 6)
                    { EcranTextBox.Text += "4"; }
                  
                    EcranTextBox.Font= new Font("Bodonit", 13, FontStyle.Bold);}
    	}
	
	/// <summary>
	/// Same routing as the other digit keys; in transfer mode only the account to credit changes.
	/// </summary>
	void Touche5_Click(object sender, EventArgs e)
	{
        if (Choix_transaction.CompareTo("NEUTRE") == 0) 
            {
               CompteTextBox.Text += "5";
               EcranTextBox.Text += "5";
            }
        else if (Choix_transaction.CompareTo("Virement") == 0) 
            {  
                Compte_Crediter_box.Text += "5";
            }
    		else
                {
                    if (EcranTextBox.Text.Length <= 6)
                    { EcranTextBox.Text += "5"; }
                  
                    EcranTextBox.Font= new Font("Bodonit", 13, FontStyle.Bold);
                }	

	}
	
	/// <summary>
	/// Same routing as the other digit keys.
	/// </summary>
	void Touche6_Click(object sender, EventArgs e)
	{
        if (Choix_transaction.CompareTo("NEUTRE") == 0) 
            {
                CompteTextBox.Text += "6";
                EcranTextBox.Text += "6";
            }
         else if (Choix_transaction.CompareTo("Virement") == 0) 
                { 
                    Compte_Crediter_box.Text += "6";
			}
        	else
                {
                    if (EcranTextBox.Text.Length <= 6)
                    { EcranTextBox.Text += "6"; }
                  
                    EcranTextBox.Font= new Font("Bodonit", 13, FontStyle.Bold);
                }	
		
	}
	
	/// <summary>
	/// Same routing as the other digit keys.
	/// </summary>
	void Touche7_Click(object sender, EventArgs e)
	{
        if (Choix_transaction.CompareTo("NEUTRE") == 0) 
            {
               CompteTextBox.Text += "7";
               EcranTextBox.Text += "7";
            }
         else if (Choix_transaction.CompareTo("Virement") == 0) 
                { 
                    Compte_Crediter_box.Text += "7";
			}
       else
        {
            if (EcranTextBox.Text.Length <= 6)
            { EcranTextBox.Text += "7"; }
                  
             EcranTextBox.Font= new Font("Bodonit", 13, FontStyle.Bold);
        }	
        
	}
	
	/// <summary>
	/// Same routing as the other digit keys.
	/// </summary>
	void Touche8_Click(object sender, EventArgs e)
	{
        if (Choix_transaction.CompareTo("NEUTRE") == 0) 
            {
               CompteTextBox.Text += "8";
               EcranTextBox.Text += "8";
            }
         else if (Choix_transaction.CompareTo("Virement") == 0) 
              { 
                   Compte_Crediter_box.Text += "8";
              }
      else
        {
            if (EcranTextBox.Text.Length <= 6)
            { EcranTextBox.Text += "8"; }
                  
             EcranTextBox.Font= new Font("Bodonit", 13, FontStyle.Bold);
        }	
	}
	
	/// <summary>
	/// Same routing as the other digit keys.
	/// </summary>
	void Touche9_Click(object sender, EventArgs e)
	{
        if (Choix_transaction.CompareTo("NEUTRE") == 0) 
            {
                CompteTextBox.Text += "9";
                EcranTextBox.Text += "9";
            }
        else if (Choix_transaction.CompareTo("Virement") == 0) 
                { 
                    Compte_Crediter_box.Text += "9";
                }
    else
        {
            if (EcranTextBox.Text.Length <= 6)
            { EcranTextBox.Text += "9"; }
                  
             EcranTextBox.Font= new Font("Bodonit", 13, FontStyle.Bold);
        }	

	}

	/// <summary>
	/// Acts only when the screen holds exactly one character, and turns it into millions: "5"
	/// becomes "5 000 000". It does not check the mode.
	/// </summary>
	void Virgule_Click(object sender, EventArgs e)
	{   if (EcranTextBox.Text.Length == 1)
               { 
				   EcranTextBox.Text += " 000 000";
               }
	}
 
	/// <summary>
	/// Same routing as the other digit keys; a leading zero is kept as typed.
	/// </summary>
	void Touche0_Click(object sender, EventArgs e)
	{
        if (Choix_transaction.CompareTo("NEUTRE") == 0) 
            {
               CompteTextBox.Text += "0";
               EcranTextBox.Text += "0";
            }
       else if (Choix_transaction.CompareTo("Virement") == 0) 
                { 
                    Compte_Crediter_box.Text += "0";
                }
        else
            {
                if (EcranTextBox.Text.Length <= 6)
                    { EcranTextBox.Text += "0"; }
                  
                EcranTextBox.Font= new Font("Bodonit", 13, FontStyle.Bold);
            }	
	}
	
	/// <summary>
	/// Appends three zeros when the screen holds one to four characters, so "25" becomes "25000".
	/// An entry of five or more characters, or an empty one, is left unchanged.
	/// </summary>
	void DoubleZero_Click(object sender, EventArgs e)
	{
          if (EcranTextBox.Text.Length >= 1 && EcranTextBox.Text.Length <= 4)
               { 
			EcranTextBox.Text += "000";
               }

		  EcranTextBox.Font= new Font("Bodonit", 13, FontStyle.Bold);
	}

	
	//##### FONCTION HEURE #################
	void affiche_Heure()
	{
     	// A Windows Forms timer raises Tick on the UI thread, so the handler can write
     	// Heure_reel.Text directly.
     	System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
	    t.Tick += new EventHandler((s ,e) =>
	    {
	        Heure_reel.Text = DateTime.Now.ToLongTimeString();
	        if (Heure_reel.Text.Length > 25)
	        {
	            
	        }
	    });
	
	    // At 333 ms the seconds shown by ToLongTimeString change within about a third of a second
	    // of the real clock.
	    t.Interval = 333;
	    t.Start();
	}
	
	

//#### FONCTION LORSQUE L'ON CLIQUE SUR LA TOUCHE OK ############
void ToucheOk_Click(object sender, EventArgs e)
{   
        // The establishment name is read from the working directory on every OK press. If the file
        // is absent, File.ReadAllText throws and nothing below runs. The name is framed with line
        // breaks to head the ticket.
        string etablissement = File.ReadAllText("Nom_etablissement.txt");
        etablissement = "\r\n" + etablissement + "\r\n";
      DateTime dt=DateTime.Now;

            // An account number of four or more characters lets OK act on the current mode.
            // Anything shorter, in any mode, clears the account and goes back through
            // Afficher_Masquer.
            if(CompteTextBox.Text.Length > 3 )    
                 {  if (Choix_transaction.CompareTo("NEUTRE") == 0)		
                       {
                       buttonRetrait.Visible=true;                        
                       buttonDepot.Visible=true;             
                       buttonTransfert.Visible=true;
                       buttonVirement.Visible=true;
                       buttonVirement.Enabled = true;
                       buttonHome.Visible=true;
                       
                       // The screen box is reused as a prompt here; buttonRetrait_Click clears it
                       // before the amount is typed.
                       EcranTextBox.Text= "\r\n\r\n\tCHOISISSEZ UNE OPERATION A EFFECTUER ...";

                       // desactive_bouton runs first so that re-enabling and recolouring Dépôt and
                       // Retrait afterwards is not undone by it.
                       desactive_bouton();
                       
                       buttonDepot.Enabled = true;
                       buttonDepot.ForeColor= Color.Black;
                       buttonDepot.BackColor= Color.Red;
                       
                       buttonRetrait.Enabled = true;
                       buttonRetrait.ForeColor= Color.Black;
                       buttonRetrait.BackColor= Color.Thistle;
                       
                       // Stop stays off while an operation is being chosen; it is turned on only
                       // after a ticket has been written.
                       ToucheStop.Enabled = false; 
                       ToucheStop.BackColor = Color.White;
                       }

        else  if (Choix_transaction.CompareTo("Virement") == 0)
              {
            // numero_ticket must hold at least 10 characters, or Substring throws
            // ArgumentOutOfRangeException; the same holds for the DEPOT and RETRAIT tickets.
            TicketTextBox.Text=etablissement+"\r\n\r\n NUMERO DE TICKET : "+ numero_ticket.Substring(0,10) +"\r\n=============================\r\nOPERATION DE "
                 + Choix_transaction.ToUpper()+ "\r\n\r\nDATE DE " +Choix_transaction.ToUpper()+ ": "
                 + dt.ToString(CultureInfo.InvariantCulture)+  "\r\n\r\nN° COMPTE : " + CompteTextBox.Text +"\r\n\r\nCOMPTE A CREDITER : "+ Compte_Crediter_box.Text  +
                    "\r\n\r\n============================\r\nMERCI DE VOTRE VISITE ET A BIENTOT ...";
            

                // After the ticket is written, Stop is enabled and OK is disabled, so one
                // operation gives one ticket until the screen is reset.
                ToucheStop.Enabled = true;
                ToucheStop.BackColor = Color.GreenYellow;

                ToucheValid.Enabled = false;
                ToucheValid.ForeColor= Color.Black;
                ToucheValid.BackColor= Color.White;

        	    buttonHome.Visible=false;
        	    desactive_bouton();
                }
                 else if(Choix_transaction.CompareTo("DEPOT") == 0 && Total_billet.Text.Length > 1)
                       {
			                ToucheStop.Enabled = true;
                       		ToucheStop.BackColor = Color.GreenYellow;
                       		ToucheValid.Enabled = false;
                       		ToucheValid.ForeColor= Color.Black;
                       		ToucheValid.BackColor= Color.White;                       
                       		buttonHome.Visible=false;

      // Builds one line per note value, from the count label and the matching description,
      // followed by the total.
      string somm="\r\n"
                            + LN10000_FCFA.Text +"    Billets de ====> "+ Description1.Text + " FCFA\r\n"
                            + LN5000_FCFA.Text + "    Billets de ====> "+ Description2.Text + " FCFA\r\n"
                            + LN2500_FCFA.Text +  "    Billets de ====> "+ Description3.Text + " FCFA\r\n"
                            + LN2000_FCFA.Text + "    Billets de ====> "+ Description4.Text + " FCFA\r\n"
                            + LN1000_FCFA.Text + "    Billets de ====> "+ Description5.Text + " FCFA\r\n"
                            + LN500_FCFA.Text  + "    Billets de ====> "+ Description6.Text + " FCFA\r\n\r\n"
                            + "TOTAL DEPOT =  "+ Total_billet.Text +"  FCFA\r\n";


            // Unlike the transfer ticket, the mode is written as it stands; "DEPOT" is already
            // upper case.
            TicketTextBox.Text= etablissement+"\r\n\r\n NUMERO DE TICKET : "+ numero_ticket.Substring(0,10) +"\r\n=============================\r\nOPERATION DE " +Choix_transaction+
                       "\r\n\r\nDATE DE " +Choix_transaction+ ": " + dt.ToString(CultureInfo.InvariantCulture)+
                        "\r\n\r\nN° COMPTE : " + CompteTextBox.Text +"\r\n"+ somm +
                        "\r\n============================\r\nMERCI DE VOTRE VISITE ET A BIENTOT ...";
     

         // The success message replaces the screen only after the ticket is built, so what was on
         // the screen is not on the ticket.
         EcranTextBox.Text="\r\n\t\tOPERATION REUSSIE\r\n\r\n   ENVOYEZ VOTRE DEMANDE (APPUYER SUR ENVOYEZ) ... ";// MESSAGE POUR L'UTILISATEUR
         TicketTextBox.Font= new Font("Bodonit", 10, FontStyle.Regular);

                       }
                       
                       else if(Choix_transaction.CompareTo("RETRAIT") == 0 )
                           {
                            // An empty amount does nothing: no ticket is written and the buttons
                            // stay as they were.
                            if (this.EcranTextBox.Text.Length != 0)
                                    {           
                                    	buttonHome.Visible=false;
							          // The amount line is written into EcranTextBox first
							          // because the ticket below reads it back from there. It must
							          // stay ahead of the ticket line and ahead of the success
							          // message that overwrites the box.
							          EcranTextBox.Text= "\r\nMONTANT : " +EcranTextBox.Text+" FCFA";             
                                      EcranTextBox.Font= new Font("Bodonit", 13, FontStyle.Bold);
            						
					                  TicketTextBox.Font= new Font("Bodonit", 12, FontStyle.Regular);
							// Ticket dates use the invariant culture, so they come out month-first
							// whatever the machine's regional settings are.
							TicketTextBox.Text=etablissement+"\r\n\r\n NUMERO DE TICKET : "+ numero_ticket.Substring(0,10) +"\r\n=============================\r\nOPERATION DE " +Choix_transaction+
						    "\r\n\r\nDATE DE " +Choix_transaction+ ": " 
          					+ dt.ToString(CultureInfo.InvariantCulture)+"\r\n\r\nN° COMPTE : " + CompteTextBox.Text+"\r\n"+EcranTextBox.Text+
                            "\r\n============================\r\nMERCI DE VOTRE VISITE ET A BIENTOT ...";

                             // Overwriting the screen is safe here because the amount line has
                             // already been copied into the ticket.
                             EcranTextBox.Text="\r\n\t\tOPERATION REUSSIE\r\n\r\n   ENVOYEZ VOTRE DEMANDE (APPUYER SUR ENVOYEZ) ... "; // MESSAGE POUR L'UTILISATEUR
                            
         // desactive_bouton runs last, after both text boxes have been written.
         desactive_bouton();

        }

                  }
    
                }	
                   
                else
                   {   
                       // Clearing the account here means the user must type it again from the
                       // first digit.
                       CompteTextBox.Clear();
                       Afficher_Masquer();
                   
                   }
	
}
	
//####################particulier
        void ToucheCor_Click(object sender, EventArgs e)
	{
            // Deletes the last screen character in every mode except Virement, and only while an
            // account number exists. In NEUTRE mode the next test also trims the account, so the
            // screen echo and CompteTextBox lose a digit together.
            if(EcranTextBox.Text.Length != 0 && Choix_transaction.CompareTo("Virement") != 0 && CompteTextBox.Text.Length != 0)
	     { EcranTextBox.Text= EcranTextBox.Text.Remove(EcranTextBox.Text.Length-1, 1);
              }

            // Trims the account number only in NEUTRE mode, because only that mode appends to it.
            if(Choix_transaction.CompareTo("NEUTRE") == 0 && CompteTextBox.Text.Length != 0)
              { CompteTextBox.Text= CompteTextBox.Text.Remove(CompteTextBox.Text.Length-1, 1);       
              }
            
            // In transfer mode the correction key edits only the account to credit.
            if(Choix_transaction.CompareTo("Virement") == 0 && Compte_Crediter_box.Text.Length != 0)
            { Compte_Crediter_box.Text= Compte_Crediter_box.Text.Remove(Compte_Crediter_box.Text.Length-1, 1);
              }
	}


void Suppression_stock_click(object sender, EventArgs e)
	{
	// The database path is relative to the current working directory. When the file is absent, the
	// handler does nothing and shows no message.
	if (File.Exists(@".\\Base_de_donnee\\Mybase.mdb"))
	{


	// The Jet 4.0 OLE DB provider is available only to 32-bit processes.
	OleDbConnection cnn = new OleDbConnection(@"provider=microsoft.jet.oledb.4.0;data source=.\\Base_de_donnee\\Mybase.mdb;Persist Security Info=False");
	

	try
	{

		{
            // The row is chosen by the phone number shown in telephone_box_mod, and the user is
            // asked to confirm.
            DialogResult result = System.Windows.Forms.MessageBox.Show("VOULEZ VOUS SUPPRIMER LE CONTACT "+telephone_box_mod.Text+" ?", "", MessageBoxButtons.YesNo);
           
           if(result == DialogResult.Yes)
            {  
                 
                 cnn.Open();
                // OLE DB parameters are positional, so the "?" name passed to AddWithValue is only
                // a label; the value fills the single placeholder.
                string req = "DELETE * FROM STOCK7 WHERE TELEPHONE = ?";
                OleDbDataAdapter ad = new OleDbDataAdapter(req, cnn);
                ad.SelectCommand.Parameters.AddWithValue("?", telephone_box_mod.Text);
                DataSet dt = new DataSet();
		// Fill executes the adapter's command text, which performs the DELETE.
		ad.Fill(dt, "STOCK7");

                MessageBox.Show("SUPPRESSION EFFECTUEE !!!", "",MessageBoxButtons.OKCancel, 
                   MessageBoxIcon.Asterisk);
		        
		         // Both answers reset the edit panel the same way: the phone box becomes editable
		         // again, the detail fields are hidden and cleared, and search is offered in place
		         // of delete.
		         telephone_box_mod.ReadOnly = false;
            Nom_box_mod.Visible=false;
		   PreNom_box_mod.Visible=false;
                  	 Mail_box_mod.Visible=false;
                  	 Profession_box_mod.Visible=false;
		         Emplacement_parking_box_mod.Visible=false;
		         Batiment_box_mod.Visible=false;
            Nom_mod.Visible=false;
            PreNom_mod.Visible=false;
            Mail_mod.Visible=false;
            Profession_mod.Visible=false;
            Emplacement_parking_mod.Visible=false;
            Batiment_mod.Visible=false;
            Rech_Suppression.Visible=true;
            Suppression_button.Visible=false;
                 Nom_box_mod.Clear();
                PreNom_box_mod.Clear();
                Batiment_box_mod.Clear();
                Emplacement_parking_box_mod.Clear();
		       telephone_box_mod.Clear();
		       Mail_box_mod.Clear();
                Profession_box_mod.Clear();
                 cnn.Close();
                 // The grid is bound to the DataSet that the DELETE command filled.
                 dataGrid_base.DataSource = dt;

               
            }
            else
            {
                // Answering No resets the panel without opening the connection.
                telephone_box_mod.ReadOnly = false;
                Nom_box_mod.Visible=false;
		   PreNom_box_mod.Visible=false;             
                  	 Mail_box_mod.Visible=false;
                  	 Profession_box_mod.Visible=false;
		         Emplacement_parking_box_mod.Visible=false;
		         Batiment_box_mod.Visible=false;
                Nom_mod.Visible=false;
                PreNom_mod.Visible=false;
                Mail_mod.Visible=false;
                Profession_mod.Visible=false;
                Emplacement_parking_mod.Visible=false;
                Batiment_mod.Visible=false;
                Rech_Suppression.Visible=true;
                Suppression_button.Visible=false;
                 Nom_box_mod.Clear();
                PreNom_box_mod.Clear();
                Batiment_box_mod.Clear();
                Emplacement_parking_box_mod.Clear();
		       telephone_box_mod.Clear();
		       Mail_box_mod.Clear();
                Profession_box_mod.Clear();
            }
		}

	}catch(Exception E)
	{
		// Any failure, whether opening the database or running the delete, is reported only as its
		// message.
		MessageBox.Show(E.Message);
	}
}
}
//############################################################################


void recherche_stock_click(object sender, EventArgs e)
	{
	// Same relative database path and silent skip when the file is absent as the delete handler.
	if (File.Exists(@".\\Base_de_donnee\\Mybase.mdb"))
	{


	OleDbConnection cnn = new OleDbConnection(@"provider=microsoft.jet.oledb.4.0;data source=.\\Base_de_donnee\\Mybase.mdb;Persist Security Info=False");
	

	try
	{
			cnn.Open();
            string req;
            OleDbDataAdapter adp;
            DataSet dts;
            // choix_de_recherche comes from SelectChoix_recherche: 1 for product, 2 for barcode, 3
            // for entry date, 4 for all products. Any other value opens and closes the connection
            // without querying anything.
            if(choix_de_recherche == 1)
                {
                    
                    // An empty search box shows a warning and runs no query.
                    if(Recherche_box.Text != "")
                        {req = "SELECT * FROM STOCK7 WHERE PRODUIT = ?";
               adp = new OleDbDataAdapter(req, cnn);
               adp.SelectCommand.Parameters.AddWithValue("?", Recherche_box.Text);
               dts = new DataSet();
		     adp.Fill(dts, "STOCK7");
		       cnn.Close();
                 dataGrid_base.DataSource = dts;
             dataGrid_base.DataMember ="STOCK7" ;
                    }
                    else
                    {
                    System.Windows.Forms.MessageBox.Show("ENTRER UN PRODUIT !!!", "",MessageBoxButtons.OKCancel, 
                   MessageBoxIcon.Hand);
                    }


                }

            // Same pattern as the product search, matched on CODE_BARRE.
            if(choix_de_recherche == 2)
                {
                    
                    if(Recherche_box.Text != "")
                        {req = "SELECT * FROM STOCK7 WHERE CODE_BARRE = ?";
               adp = new OleDbDataAdapter(req, cnn);
               adp.SelectCommand.Parameters.AddWithValue("?", Recherche_box.Text);
              dts = new DataSet();
		     adp.Fill(dts, "STOCK7");
		      cnn.Close();
                 dataGrid_base.DataSource = dts;
                dataGrid_base.DataMember ="STOCK7" ;
                    }
                    else
                    {
                    System.Windows.Forms.MessageBox.Show("ENTRER UN CODE_BARRE !!!", "",MessageBoxButtons.OKCancel, 
                   MessageBoxIcon.Hand);
                    }


                }

            // The entry date is passed as the raw text of the search box.
            if(choix_de_recherche == 3)
                {
                    
                    if(Recherche_box.Text != "")
                        {req = "SELECT * FROM STOCK7 WHERE DATE_ENTREE = ?";
               adp = new OleDbDataAdapter(req, cnn);
               adp.SelectCommand.Parameters.AddWithValue("?", Recherche_box.Text);
               dts = new DataSet();
		     adp.Fill(dts, "STOCK7");
		       cnn.Close();
                 dataGrid_base.DataSource = dts;
             dataGrid_base.DataMember ="STOCK7" ;
                    }
                    else
                    {
                    System.Windows.Forms.MessageBox.Show("ENTRER UNE DATE D'ENTREE !!!", "",MessageBoxButtons.OKCancel, 
                   MessageBoxIcon.Hand);
                    }


                }

        // Lists every product with the named columns, sorted by PRODUIT; this case ignores the
        // search box.
        if(choix_de_recherche == 4)
                {
                    req = "SELECT * FROM STOCK7";
               adp = new OleDbDataAdapter(req, cnn);
               string req1= " SELECT PRODUIT, RANGEMENT ,ETAT_PRODUIT, CODE_BARRE,PRIX_UNITAIRE, QUANTITE,PRIX_TOTAL, DATE_ENTREE, DATE_SORTIE, REMARQUES FROM STOCK7 ORDER BY PRODUIT ASC";
                OleDbDataAdapter adp1 = new OleDbDataAdapter(req1, cnn);
                dts = new DataSet();
		     adp1.Fill(dts, "STOCK7");
		       cnn.Close();
                 dataGrid_base.DataSource = dts;
             dataGrid_base.DataMember ="STOCK7" ;
                }



	}catch(Exception E)
	{
		MessageBox.Show(E.Message);
	}finally
	{
		// Calling Close on a connection that is already closed is allowed, so the close in finally
		// is harmless after the earlier closes.
		cnn.Close();
	}
}
}

//######## choix de la recherche ##########
void SelectChoix_recherche(object sender, EventArgs e)
{

     // The selected item is matched on its exact display text. If nothing is selected,
     // SelectedItem is null and ToString throws. Text that matches none of the four leaves the
     // previous choice in place.
     if(Choix_recherche.SelectedItem.ToString() == "PRODUIT")
       {  choix_de_recherche = 1;
           Value_Server.Text = "PRODUIT";
           Recherche_box.Enabled = true;
       }

     if(Choix_recherche.SelectedItem.ToString() == "CODE BARRE")
       {  choix_de_recherche = 2;
           Value_Server.Text = "CODE BARRE";
           Recherche_box.Enabled = true;
       }

     if(Choix_recherche.SelectedItem.ToString() == "DATE D'ENTREE")
       {  Recherche_box.Enabled = true;
           choix_de_recherche = 3;
           Value_Server.Text = "DATE D'ENTREE";
          
       }

     // The box is cleared and disabled because search case 4 does not read it.
     if(Choix_recherche.SelectedItem.ToString() == "TOUS LES PRODUITS")
       {  choix_de_recherche = 4;
           Value_Server.Text = "TOUS LES PRODUITS";
           Recherche_box.Clear();
           Recherche_box.Enabled = false;
       }

}


}
}
