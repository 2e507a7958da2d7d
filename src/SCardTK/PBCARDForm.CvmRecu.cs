/*
 * Turns card and transaction data held in form fields into what the form shows. It ticks a grid of
 * 40 check boxes from a bit string and builds a CVM description from a method code and a condition
 * code. It also fills a ticket text template with transaction values, including a partly masked
 * PAN, and moves the APDU tabs on after the first GENERATE AC. The methods share form state rather
 * than passing values: they read fields such as binaryIac_Online, X_Montant, Y_Montant and the
 * tag_ strings, which must be filled before each call, and they write CVM_Descript, tag_PAN and
 * the controls.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Globalization;

namespace SCardTK
{
	public partial class PBCARDForm : Form
	{
		/// <summary>
		/// Maps each character of binaryIac_Online to one check box, left to right: index 0 drives
		/// IacOnline1 and index 39 drives IacOnline40. For example, a string starting "10100000"
		/// ticks boxes 1 and 3 among the first eight. Only the character "1" counts; anything else
		/// leaves its box alone. Boxes are only ever set to Checked, never cleared, so a box ticked
		/// by an earlier call stays ticked unless something else resets it.
		/// </summary>
		private void Remplissage_Iac_Online()
		{
			//décomposition du code binaire sur 5 octets. 
			if(binaryIac_Online.Substring(0,1).Equals("1"))
			{
				IacOnline1.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(1,1).Equals("1"))
			{
				IacOnline2.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(2,1).Equals("1"))
			{
				IacOnline3.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(3,1).Equals("1"))
			{
				IacOnline4.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(4,1).Equals("1"))
			{
				IacOnline5.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(5,1).Equals("1"))
			{
				IacOnline6.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(6,1).Equals("1"))
			{
				IacOnline7.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(7,1).Equals("1"))
			{
				IacOnline8.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(8,1).Equals("1"))
			{
				IacOnline9.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(9,1).Equals("1"))
			{
				IacOnline10.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(10,1).Equals("1"))
			{
				IacOnline11.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(11,1).Equals("1"))
			{
				IacOnline12.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(12,1).Equals("1"))
			{
				IacOnline13.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(13,1).Equals("1"))
			{
				IacOnline14.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(14,1).Equals("1"))
			{
				IacOnline15.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(15,1).Equals("1"))
			{
				IacOnline16.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(16,1).Equals("1"))
			{
				IacOnline17.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(17,1).Equals("1"))
			{
				IacOnline18.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(18,1).Equals("1"))
			{
				IacOnline19.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(19,1).Equals("1"))
			{
				IacOnline20.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(20,1).Equals("1"))
			{
				IacOnline21.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(21,1).Equals("1"))
			{
				IacOnline22.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(22,1).Equals("1"))
			{
				IacOnline23.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(23,1).Equals("1"))
			{
				IacOnline24.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(24,1).Equals("1"))
			{
				IacOnline25.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(25,1).Equals("1"))
			{
				IacOnline26.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(26,1).Equals("1"))
			{
				IacOnline27.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(27,1).Equals("1"))
			{
				IacOnline28.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(28,1).Equals("1"))
			{
				IacOnline29.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(29,1).Equals("1"))
			{
				IacOnline30.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(30,1).Equals("1"))
			{
				IacOnline31.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(31,1).Equals("1"))
			{
				IacOnline32.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(32,1).Equals("1"))
			{
				IacOnline33.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(33,1).Equals("1"))
			{
				IacOnline34.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(34,1).Equals("1"))
			{
				IacOnline35.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(35,1).Equals("1"))
			{
				IacOnline36.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(36,1).Equals("1"))
			{
				IacOnline37.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(37,1).Equals("1"))
			{
				IacOnline38.CheckState = CheckState.Checked;
			}
			if(binaryIac_Online.Substring(38,1).Equals("1"))
			{
				IacOnline39.CheckState = CheckState.Checked;
			}
			// Index 39 is the last one read; characters beyond position 40 are ignored.
			if(binaryIac_Online.Substring(39,1).Equals("1"))
			{
				IacOnline40.CheckState = CheckState.Checked;
			}
			
		}
		
		/// <summary>
		/// Sets CVM_Descript from a six-character method code and a two-character condition code.
		/// Six method codes are accepted, and all six branches build the same text for a given
		/// condition, so the method code only appears as the prefix. If the method or condition
		/// matches none of the listed strings, for example condition "04" or "05", CVM_Descript
		/// keeps whatever value it had before. The comparisons are exact string equality, so codes
		/// with other lengths or extra spaces never match.
		/// </summary>
		private void Verification_CVM(string CVM_Methodes, string CVM_Condition)
		{
			// Each condition branch writes the method code, a colon, a fixed label and the quoted
			// condition code into CVM_Descript.
			if(CVM_Methodes == "000001")
			{
				if(CVM_Condition == "00")
				{
					CVM_Descript = CVM_Methodes + ": Plaintext PIN Verification   '00': Always";
				}
				else if(CVM_Condition == "01")
				{
					CVM_Descript = CVM_Methodes + ": Plaintext PIN Verification   '01': Cash/cashback";
				}
				else if(CVM_Condition == "02")
				{
					CVM_Descript = CVM_Methodes + ": Enciphered PIN Online   '02': no Cash/cashback";
				}
				else if(CVM_Condition == "03")
				{
					CVM_Descript = CVM_Methodes + ": Plaintext PIN + Signature   '03': If terminal supports";
				}			
				else if(CVM_Condition == "06")
				{
					// The amount is joined directly before the word Value with no space. With
					// method "000001" and X_Montant "10", the result is "000001: Enciphered PIN
					// Offline   '06': under 10Value".
					CVM_Descript = CVM_Methodes + ": Enciphered PIN Offline   '06': under " + X_Montant + "Value";
				}
				else if(CVM_Condition == "07")
				{
					CVM_Descript = CVM_Methodes + ": Enciphered PIN + Signature   '07': Over " + X_Montant + "Value";
				}
				
				else if(CVM_Condition == "08")
				{
					// Conditions "08" and "09" use Y_Montant, while "06" and "07" use X_Montant.
					CVM_Descript = CVM_Methodes + ": Signature  '08': under " + Y_Montant + "Value";
				}
				
				else if(CVM_Condition == "09")
				{
					CVM_Descript = CVM_Methodes + ": No CVM Required   '09': Over " + Y_Montant + "Value";
				}
				
			}
			
			if(CVM_Methodes == "000010")
			{
				if(CVM_Condition == "00")
				{
					CVM_Descript = CVM_Methodes + ": Plaintext PIN Verification   '00': Always";
				}
				else if(CVM_Condition == "01")
				{
					CVM_Descript = CVM_Methodes + ": Plaintext PIN Verification   '01': Cash/cashback";
				}
				else if(CVM_Condition == "02")
				{
					CVM_Descript = CVM_Methodes + ": Enciphered PIN Online   '02': no Cash/cashback";
				}
				else if(CVM_Condition == "03")
				{
					CVM_Descript = CVM_Methodes + ": Plaintext PIN + Signature   '03': If terminal supports";
				}			
				else if(CVM_Condition == "06")
				{
					CVM_Descript = CVM_Methodes + ": Enciphered PIN Offline   '06': under " + X_Montant + "Value";
				}
				else if(CVM_Condition == "07")
				{
					CVM_Descript = CVM_Methodes + ": Enciphered PIN + Signature   '07': Over " + X_Montant + "Value";
				}
				
				else if(CVM_Condition == "08")
				{
					CVM_Descript = CVM_Methodes + ": Signature  '08': under " + Y_Montant + "Value";
				}
				
				else if(CVM_Condition == "09")
				{
					CVM_Descript = CVM_Methodes + ": No CVM Required   '09': Over " + Y_Montant + "Value";
				}
			}
			
			if(CVM_Methodes == "000011")
			{
				if(CVM_Condition == "00")
				{
					CVM_Descript = CVM_Methodes + ": Plaintext PIN Verification   '00': Always";
				}
				else if(CVM_Condition == "01")
				{
					CVM_Descript = CVM_Methodes + ": Plaintext PIN Verification   '01': Cash/cashback";
				}
				else if(CVM_Condition == "02")
				{
					CVM_Descript = CVM_Methodes + ": Enciphered PIN Online   '02': no Cash/cashback";
				}
				else if(CVM_Condition == "03")
				{
					CVM_Descript = CVM_Methodes + ": Plaintext PIN + Signature   '03': If terminal supports";
				}			
				else if(CVM_Condition == "06")
				{
					CVM_Descript = CVM_Methodes + ": Enciphered PIN Offline   '06': under " + X_Montant + "Value";
				}
				else if(CVM_Condition == "07")
				{
					CVM_Descript = CVM_Methodes + ": Enciphered PIN + Signature   '07': Over " + X_Montant + "Value";
				}
				
				else if(CVM_Condition == "08")
				{
					CVM_Descript = CVM_Methodes + ": Signature  '08': under " + Y_Montant + "Value";
				}
				
				else if(CVM_Condition == "09")
				{
					CVM_Descript = CVM_Methodes + ": No CVM Required   '09': Over " + Y_Montant + "Value";
				}
			}
			
			if(CVM_Methodes == "000101")
			{
				if(CVM_Condition == "00")
				{
					CVM_Descript = CVM_Methodes + ": Plaintext PIN Verification   '00': Always";
				}
				else if(CVM_Condition == "01")
				{
					CVM_Descript = CVM_Methodes + ": Plaintext PIN Verification   '01': Cash/cashback";
				}
				else if(CVM_Condition == "02")
				{
					CVM_Descript = CVM_Methodes + ": Enciphered PIN Online   '02': no Cash/cashback";
				}
				else if(CVM_Condition == "03")
				{
					CVM_Descript = CVM_Methodes + ": Plaintext PIN + Signature   '03': If terminal supports";
				}			
				else if(CVM_Condition == "06")
				{
					CVM_Descript = CVM_Methodes + ": Enciphered PIN Offline   '06': under " + X_Montant + "Value";
				}
				else if(CVM_Condition == "07")
				{
					CVM_Descript = CVM_Methodes + ": Enciphered PIN + Signature   '07': Over " + X_Montant + "Value";
				}
				
				else if(CVM_Condition == "08")
				{
					CVM_Descript = CVM_Methodes + ": Signature  '08': under " + Y_Montant + "Value";
				}
				
				else if(CVM_Condition == "09")
				{
					CVM_Descript = CVM_Methodes + ": No CVM Required   '09': Over " + Y_Montant + "Value";
				}
				
			}
			
			
			if(CVM_Methodes == "011110")
			{
				if(CVM_Condition == "00")
				{
					CVM_Descript = CVM_Methodes + ": Plaintext PIN Verification   '00': Always";
				}
				else if(CVM_Condition == "01")
				{
					CVM_Descript = CVM_Methodes + ": Plaintext PIN Verification   '01': Cash/cashback";
				}
				else if(CVM_Condition == "02")
				{
					CVM_Descript = CVM_Methodes + ": Enciphered PIN Online   '02': no Cash/cashback";
				}
				else if(CVM_Condition == "03")
				{
					CVM_Descript = CVM_Methodes + ": Plaintext PIN + Signature   '03': If terminal supports";
				}			
				else if(CVM_Condition == "06")
				{
					CVM_Descript = CVM_Methodes + ": Enciphered PIN Offline   '06': under " + X_Montant + "Value";
				}
				else if(CVM_Condition == "07")
				{
					CVM_Descript = CVM_Methodes + ": Enciphered PIN + Signature   '07': Over " + X_Montant + "Value";
				}
				
				else if(CVM_Condition == "08")
				{
					CVM_Descript = CVM_Methodes + ": Signature  '08': under " + Y_Montant + "Value";
				}
				
				else if(CVM_Condition == "09")
				{
					CVM_Descript = CVM_Methodes + ": No CVM Required   '09': Over " + Y_Montant + "Value";
				}
			}
			
			if(CVM_Methodes == "011111")
			{
				if(CVM_Condition == "00")
				{
					CVM_Descript = CVM_Methodes + ": Plaintext PIN Verification   '00': Always";
				}
				else if(CVM_Condition == "01")
				{
					CVM_Descript = CVM_Methodes + ": Plaintext PIN Verification   '01': Cash/cashback";
				}
				else if(CVM_Condition == "02")
				{
					CVM_Descript = CVM_Methodes + ": Enciphered PIN Online   '02': no Cash/cashback";
				}
				else if(CVM_Condition == "03")
				{
					CVM_Descript = CVM_Methodes + ": Plaintext PIN + Signature   '03': If terminal supports";
				}			
				else if(CVM_Condition == "06")
				{
					CVM_Descript = CVM_Methodes + ": Enciphered PIN Offline   '06': under " + X_Montant + "Value";
				}
				else if(CVM_Condition == "07")
				{
					CVM_Descript = CVM_Methodes + ": Enciphered PIN + Signature   '07': Over " + X_Montant + "Value";
				}
				
				else if(CVM_Condition == "08")
				{
					CVM_Descript = CVM_Methodes + ": Signature  '08': under " + Y_Montant + "Value";
				}
				
				else if(CVM_Condition == "09")
				{
					CVM_Descript = CVM_Methodes + ": No CVM Required   '09': Over " + Y_Montant + "Value";
				}
			}
			// This runs after every branch, whether or not a code matched, so each call ticks
			// TVRterminal17 even when CVM_Descript was left unchanged.
			TVRterminal17.CheckState = CheckState.Checked;
			Description17.BackColor = System.Drawing.Color.Yellow; // to highlight this value
		}
		
			
		/// <summary>
		/// Builds the ticket text from one of two template files and writes it into TicketTextBox.
		/// Only TICKET_CHOICE_APPROUVED selects the approved template; any other value selects the
		/// abandon template. Placeholder words in the template are swapped for field values in a
		/// fixed order.
		/// </summary>
		private void Affiche_Ticket(int ApprouvedOrDenied)
		{
			// store file content in current local
			string approuved_command_txt = File.ReadAllText(@"ticket_Approuved.txt");//read text from ticket_approuved.txt);
			string denied_command_txt = File.ReadAllText(@"ticket_Abandon.txt");//read text from ticket_Abandon.txt
			
			if (ApprouvedOrDenied == TICKET_CHOICE_APPROUVED)
			{
				// Replace is case-sensitive and replaces every occurrence. Replacements run one
				// after another on the growing result, so if an earlier value contains a later
				// placeholder word such as DATE or PAN, that word is replaced too.
				if(approuved_command_txt.Contains("AID"))
		        {
					approuved_command_txt = approuved_command_txt.Replace("AID",tag_AID);
				}
		        if(approuved_command_txt.Contains("EXPIRATION"))
		        {
		        	approuved_command_txt = approuved_command_txt.Replace("EXPIRATION",tag_expiration);
				}
		        if(approuved_command_txt.Contains("LABEL"))
		        {
		        	approuved_command_txt = approuved_command_txt.Replace("LABEL",tag_label);
		        }
		        if(approuved_command_txt.Contains("DATE"))
		        {
		        	// The invariant culture keeps the date text the same whatever the machine's
		        	// regional settings are.
		        	approuved_command_txt = approuved_command_txt.Replace("DATE",
		        	                                                      date_transaction.ToString(CultureInfo.InvariantCulture));
		        }
		        if(approuved_command_txt.Contains("ENSEIGNE"))
		        {
		        	// This placeholder always receives the same fixed literal, not a field value.
		        	approuved_command_txt = approuved_command_txt.Replace("ENSEIGNE","IXRANIX");
		        }
		        if(approuved_command_txt.Contains("TARIF"))
		        {
		        	approuved_command_txt = approuved_command_txt.Replace("TARIF",tag_montant);
		        }
		        if(approuved_command_txt.Contains("AUTHO"))
		        {
		        	approuved_command_txt = approuved_command_txt.Replace("AUTHO",tag_auto);
		        }
		        // The masked PAN is written back into the tag_PAN field, not a local copy. Later
		        // code that reads tag_PAN sees the masked form, and masking it again leaves a
		        // 16-character value unchanged.
		        if(approuved_command_txt.Contains("PAN"))
		        {
		        	// Replaces every occurrence of the first five characters with five x's, which
		        	// always covers the prefix. For example, "4970101234567890" becomes
		        	// "xxxxx01234567890".
		        	tag_PAN = tag_PAN.Replace(tag_PAN.Substring(0,5),"xxxxx");
		        	// Replaces everything from index 11 to the end with five x's, whatever its
		        	// length. Continuing the example, the tail "67890" goes, giving
		        	// "xxxxx012345xxxxx", so characters 6 to 11 stay readable. tag_PAN needs more
		        	// than 11 characters: with fewer, Substring throws, and with exactly 11 the
		        	// empty old value makes String.Replace throw.
		        	tag_PAN = tag_PAN.Replace(tag_PAN.Substring(11,(tag_PAN.Length - 11)),"xxxxx");
		        	approuved_command_txt = approuved_command_txt.Replace("PAN",tag_PAN);
		        }
		        // The approved ticket is appended after any text already in the box.
		        TicketTextBox.Text = TicketTextBox.Text + approuved_command_txt;
			}
			else
			{
				if(denied_command_txt.Contains("AID"))
		        {
					denied_command_txt = denied_command_txt.Replace("AID",tag_AID);
				}
		        if(denied_command_txt.Contains("EXPIRATION"))
		        {
		        	denied_command_txt = denied_command_txt.Replace("EXPIRATION",tag_expiration);
				}
		        if(denied_command_txt.Contains("LABEL"))
		        {
		        	denied_command_txt = denied_command_txt.Replace("LABEL",tag_label);
		        }
		        if(denied_command_txt.Contains("DATE"))
		        {
		        	denied_command_txt = denied_command_txt.Replace("DATE",
		        	                                                date_transaction.ToString(CultureInfo.InvariantCulture));
		        }
		        if(denied_command_txt.Contains("ENSEIGNE"))
		        {
		        	denied_command_txt = denied_command_txt.Replace("ENSEIGNE","IXRANIX");
		        }
		        if(denied_command_txt.Contains("TARIF"))
		        {
		        	denied_command_txt = denied_command_txt.Replace("TARIF",tag_montant);
		        }
		        if(denied_command_txt.Contains("AUTHO"))
		        {
		        	denied_command_txt = denied_command_txt.Replace("AUTHO",tag_auto);
		        }
		        if(denied_command_txt.Contains("PAN"))
		        {
		        	tag_PAN = tag_PAN.Replace(tag_PAN.Substring(0,5),"xxxxx");
		        	tag_PAN = tag_PAN.Replace(tag_PAN.Substring(11,(tag_PAN.Length - 11)),"xxxxx");
		        	denied_command_txt = denied_command_txt.Replace("PAN",tag_PAN);
		        }
		        // The denied path clears the box first, so only the abandon ticket remains. The
		        // text set on the next line is the template text alone.
		        TicketTextBox.Clear();
		        TicketTextBox.Text = TicketTextBox.Text + denied_command_txt;
			}
		}
		
		/// <summary>
		/// Every branch does the same two steps, selecting tab index 4 and colouring
		/// comboBox_firstGenerate red. The visible result is therefore the same for AAC, ARQC or
		/// any other value of Type_Crypto. Index 4 is the fifth tab, counting from zero, so the tab
		/// control needs at least five pages; otherwise setting SelectedIndex throws.
		/// </summary>
		private void First_GenerateAC(int Type_Crypto) //Fait figure de validation finale OK
		{
			if(Type_Crypto == AAC_Crypto)
			{
				tabControlApdu.SelectedIndex = 4;    //Sélectionne l'onglet de GENERATE AC2
				comboBox_firstGenerate.BackColor = System.Drawing.Color.Red;
			}
			else if(Type_Crypto == ARQC_Crypto) //ARQC généré
			{
				tabControlApdu.SelectedIndex = 4;    //Sélectionne l'onglet de GENERATE AC2
				comboBox_firstGenerate.BackColor = System.Drawing.Color.Red;
			}
			else
			{
				tabControlApdu.SelectedIndex = 4;    //Sélectionne l'onglet de GENERATE AC2
				comboBox_firstGenerate.BackColor = System.Drawing.Color.Red;
			}
		}
		
	}
}
