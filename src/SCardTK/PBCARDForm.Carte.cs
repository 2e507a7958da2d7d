/*
 * Reads an EMV payment card through a PC/SC reader and walks a simulated payment through its
 * steps, logging every exchange in ResultTextBox. buttonConnect_Click opens a channel to the
 * reader kept by SetReader. Lecture_Carte then sends APDUs through RunApdu, splits the answers
 * with Decoupe_TLV and stores the tag values in form fields that the Remplissage_* methods turn
 * into boxes and bits. Once four PIN digits are typed, Verify runs. buttonStep_Click then builds
 * the first and second GENERATE AC data from the CDOLs with Found_Cdol1 and Found_Cdol2, which
 * share montant_temp and must run in that order. FlagBloqueAcceslecteur gates every APDU, and Step
 * orders the keyboard and the step button.
 */
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using SCardTK.Properties;
using SpringCardPCSC;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.Media;
using System.Windows.Forms;


namespace SCardTK
{
    public partial class PBCARDForm : Form
    {
		
		        
        /// <summary>
        /// Builds the data field of the first GENERATE AC from Cdol1. It shows the data in
        /// ValueFirst_Generate and the log, but sends nothing to the card. Each tag is found by a
        /// substring search over the whole CDOL hex string. The values are appended in the fixed
        /// order of the tests below, not in the order the CDOL lists its tags.
        /// </summary>
        private void Found_Cdol1(int type_cryp)
		{
			Cdol1_Temp = "" ;

			// montant_temp is a field that Found_Cdol2 reads again, so the formatted amount left
			// here is what the second GENERATE AC shows.
			montant_temp = tag_montant;
			
			
				
            if (Cdol1.Contains("9F02"))
			{
				if (montant_temp.Contains("."))
				{
					montant_temp = montant_temp.Replace(".", "");
				}
				
				if (montant_temp.Contains("\r\n"))
				{
					montant_temp = montant_temp.Replace("\r\n", "");
				}
				
				if (montant_temp.Contains("\n"))
				{
					montant_temp = montant_temp.Replace("\n", "");
				}
				
				if (montant_temp.Contains(" "))
				{
					montant_temp = montant_temp.Replace(" ", "");
				}
				// The amount becomes twelve digits and six spaced bytes: "12.50" loses its dot to
				// give "1250", is padded to "000000001250" and ends as "00 00 00 00 12 50 ".
				montant_temp = montant_temp.PadLeft(12, '0');
				
				montant_temp = montant_temp.ToUpper();
					montant_temp = montant_temp.Substring(0, 2) + " " + montant_temp.Substring(2, 2) + " " + montant_temp.Substring(4, 2) + " " + montant_temp.Substring(6, 2) + " " + montant_temp.Substring(8, 2) + " " + montant_temp.Substring(10, 2) + " ";
				Cdol1_Temp += montant_temp;
			}
			
			
			
			if (Cdol1.Contains("9F03"))
			{
				// This appends whatever montant_temp holds. It is the formatted amount only when
				// the 9F02 test above passed; otherwise it is tag_montant as typed.
				Cdol1_Temp += montant_temp;
			}
			
			
			if (Cdol1.Contains("9F1A"))
			{
				// A fixed two-byte value taken from no field or box.
				Cdol1_Temp += " 02 50 ";
			}
			
			
			
		
            if (Cdol1.Contains("95"))
			{
				// Each of the 40 TVRterminal boxes gives one bit. The leading "1111" puts an F hex
				// digit in front, which keeps the leading zeros and is removed below.
				TVR_Temp = Convert.ToString(Convert.ToInt64("1111" + (int)TVRterminal1.CheckState + (int)TVRterminal2.CheckState + (int)TVRterminal3.CheckState + (int)TVRterminal4.CheckState + (int)TVRterminal5.CheckState + (int)TVRterminal6.CheckState + (int)TVRterminal7.CheckState + (int)TVRterminal8.CheckState + (int)TVRterminal9.CheckState + (int)TVRterminal10.CheckState + (int)TVRterminal11.CheckState + (int)TVRterminal12.CheckState + (int)TVRterminal13.CheckState + (int)TVRterminal14.CheckState + (int)TVRterminal15.CheckState + (int)TVRterminal16.CheckState + (int)TVRterminal17.CheckState + (int)TVRterminal18.CheckState + (int)TVRterminal19.CheckState + (int)TVRterminal20.CheckState + (int)TVRterminal21.CheckState + (int)TVRterminal22.CheckState + (int)TVRterminal23.CheckState + (int)TVRterminal24.CheckState + (int)TVRterminal25.CheckState + (int)TVRterminal26.CheckState + (int)TVRterminal27.CheckState + (int)TVRterminal28.CheckState + (int)TVRterminal29.CheckState + (int)TVRterminal30.CheckState + (int)TVRterminal31.CheckState + (int)TVRterminal32.CheckState + (int)TVRterminal33.CheckState + (int)TVRterminal34.CheckState + (int)TVRterminal35.CheckState + (int)TVRterminal36.CheckState + (int)TVRterminal37.CheckState + (int)TVRterminal38.CheckState + (int)TVRterminal39.CheckState + (int)TVRterminal40.CheckState , 2), 16);
				TVR_Temp = TVR_Temp.ToUpper();
				TVR_Temp = TVR_Temp.Remove(0,1);
				// A result of fewer than ten hex digits is replaced by ten zeros, which keeps the
				// five-byte split below in range.
				if (TVR_Temp.Length < 10)
				{
					TVR_Temp = "0000000000";
				}
				
				// Five bytes, each followed by a space, matching the ten hex digits kept above.
				TVR_Temp = TVR_Temp.Substring(0, 2) + " "  + TVR_Temp.Substring(2, 2) + " "  + TVR_Temp.Substring(4, 2) + " "  + TVR_Temp.Substring(6, 2) + " "  + TVR_Temp.Substring(8, 2) + " ";

				Cdol1_Temp += TVR_Temp;
				
				
			}
			
			
		
			if (Cdol1.Contains("5F2A"))
			{
				// A fixed two-byte value, appended whenever 5F2A occurs anywhere in Cdol1.
				Cdol1_Temp += " 09 78 ";
			}
			
			
			
			if (Cdol1.Contains("9A"))
			{
				// The transaction date as three bytes, YY MM DD.
				Cdol1_Temp += date_transaction.ToString("yy MM dd ", CultureInfo.InvariantCulture);
			}
			
			if (Cdol1.Contains("9C"))
			{
				// A single fixed byte for 9C.
				Cdol1_Temp += " 00 ";
			}
			
			if (Cdol1.Contains("9F37"))
			{
				// Four zero bytes stand for 9F37, so the same data is built on every run for the
				// same inputs.
				Cdol1_Temp += "00 00 00 00 ";
			}
			
			
            // These replacements run over the whole assembled string. The fields above, the date
            // included, are already byte-spaced, so they find nothing to change.
            if (Cdol1_Temp.Contains(":"))
			{
				Cdol1_Temp = Cdol1_Temp.Replace(":", " ");
			}
			
            if (Cdol1_Temp.Contains("/"))
			{
				Cdol1_Temp = Cdol1_Temp.Replace("/", " ");
			}
			
            // Only the literal "2013" would be split into two byte groups; the two-digit year of
            // the date never forms it.
            if (Cdol1_Temp.Contains("2013"))
			{
				Cdol1_Temp = Cdol1_Temp.Replace("2013", "20 13");
			}
			
			// The step boxes now show the first GENERATE AC as current, with the second one next.
			StepNowTextBox.Text = "    FIRST GENERATE AC  ";
			StepNextTextBox.Text = "    2nd GENERATE AC  ";

			
            // Only the three known cryptogram types write ValueFirst_Generate; any other value
            // leaves the text of an earlier run in place.
            if (type_cryp == ARQC_Crypto)
			{
				ValueFirst_Generate.Text = "1st GENERATE AC\r\n\r\nARQC\r\n80 " + L_Cdol1+ Cdol1_Temp;
			
			}
			
			if (type_cryp == AAC_Crypto)
			{
				ValueFirst_Generate.Text = "1st GENERATE AC\r\n\r\nAAC\r\n80 " + L_Cdol1+ Cdol1_Temp;
			
			}
			
			if (type_cryp == TC_Crypto)
			{
				ValueFirst_Generate.Text = "1st GENERATE AC\r\n\r\nTC\r\n80 "+  L_Cdol1+ Cdol1_Temp;
			
			}
			
			
			// The RECEIVED and RETURN CODE lines are fixed text logged after the built command,
			// not an answer from the card.
			ResultTextBox.SelectionColor=Color.Black;
			ResultTextBox.AppendText("\n ACTION : "); 
			
			ResultTextBox.SelectionColor=Color.Green;
			ResultTextBox.AppendText(" FIRST GENERATE AC"); 
			
			
			ResultTextBox.SelectionColor=Color.Black;
			ResultTextBox.AppendText("\n SEND : "); 
			
			ResultTextBox.SelectionColor=Color.Blue;
			ResultTextBox.AppendText(("80 " + L_Cdol1 + " "+ Cdol1_Temp)); 
			
			ResultTextBox.SelectionColor=Color.Black;
			ResultTextBox.AppendText("\n RECEIVED : "); 
			
			ResultTextBox.SelectionColor=Color.Red;
			ResultTextBox.AppendText(" 80 FC FC 1E 18 06 00 00 00 90 00"); 
			
			ResultTextBox.SelectionColor=Color.Black;
			ResultTextBox.AppendText("\n RETURN CODE: "); 
			
			ResultTextBox.SelectionColor=Color.Green;
			ResultTextBox.AppendText(" 9000 -Success\r\n\r\n"); 
			
		}
		
		/// <summary>
		/// Builds and logs the data field of the second GENERATE AC from Cdol2, with the same
		/// substring tests and fixed order as Found_Cdol1. It reads montant_temp as Found_Cdol1
		/// left it, so buttonStep_Click calls it only at step 2.
		/// </summary>
		void Found_Cdol2()
		{
			Cdol2_Temp = "" ;
			
			
            if (Cdol2.Contains("8A"))
			{
				// A single fixed byte for 8A.
				Cdol2_Temp += " 00 ";
				
				
			}
			
			
            if (Cdol2.Contains("9F02"))
			{
				
				// When Found_Cdol1 already formatted montant_temp, it holds no dot or line break
				// and these replacements change nothing.
				if (montant_temp.Contains("."))
				{
					montant_temp = montant_temp.Replace(".", " ");
				}
				
				if (montant_temp.Contains("\r\n"))
				{
					montant_temp = montant_temp.Replace("\r\n", "");
				}
				Cdol2_Temp += montant_temp ;
			}
			
			
			
			if (Cdol2.Contains("9F03"))
			{
				Cdol2_Temp +=  montant_temp ;
			}
			
			
			
			if (Cdol2.Contains("9F1A"))
			{
				Cdol2_Temp += " 02 50 ";
			}
			
			
			
            if (Cdol2.Contains("95"))
			{
				// The TVR is read again from the 40 boxes at the time of this call, so changes
				// made between the two steps show up here.
				TVR_Temp = Convert.ToString(Convert.ToInt64("1111" + (int)TVRterminal1.CheckState + (int)TVRterminal2.CheckState + (int)TVRterminal3.CheckState + (int)TVRterminal4.CheckState + (int)TVRterminal5.CheckState + (int)TVRterminal6.CheckState + (int)TVRterminal7.CheckState + (int)TVRterminal8.CheckState + (int)TVRterminal9.CheckState + (int)TVRterminal10.CheckState + (int)TVRterminal11.CheckState + (int)TVRterminal12.CheckState + (int)TVRterminal13.CheckState + (int)TVRterminal14.CheckState + (int)TVRterminal15.CheckState + (int)TVRterminal16.CheckState + (int)TVRterminal17.CheckState + (int)TVRterminal18.CheckState + (int)TVRterminal19.CheckState + (int)TVRterminal20.CheckState + (int)TVRterminal21.CheckState + (int)TVRterminal22.CheckState + (int)TVRterminal23.CheckState + (int)TVRterminal24.CheckState + (int)TVRterminal25.CheckState + (int)TVRterminal26.CheckState + (int)TVRterminal27.CheckState + (int)TVRterminal28.CheckState + (int)TVRterminal29.CheckState + (int)TVRterminal30.CheckState + (int)TVRterminal31.CheckState + (int)TVRterminal32.CheckState + (int)TVRterminal33.CheckState + (int)TVRterminal34.CheckState + (int)TVRterminal35.CheckState + (int)TVRterminal36.CheckState + (int)TVRterminal37.CheckState + (int)TVRterminal38.CheckState + (int)TVRterminal39.CheckState + (int)TVRterminal40.CheckState, 2), 16) ;
				TVR_Temp = TVR_Temp.ToUpper();
				TVR_Temp = TVR_Temp.Remove(0,1);
				if (TVR_Temp.Length < 10)
				{
					TVR_Temp = "0000000000";
				}
				
				TVR_Temp = TVR_Temp.Substring(0, 2) + " "  + TVR_Temp.Substring(2, 2) + " "  + TVR_Temp.Substring(4, 2) + " "  + TVR_Temp.Substring(6, 2) + " "  + TVR_Temp.Substring(8, 2) + " ";
				
				Cdol2_Temp += TVR_Temp;
				
				
			}
			
			
			
			if (Cdol2.Contains("5F2A"))
			{
				Cdol2_Temp += " 09 78 ";
			}
			
			
			
			if (Cdol2.Contains("9A"))
			{
				// The date fixed when the card was read, in the same three-byte form as in
				// Found_Cdol1.
				Cdol2_Temp += date_transaction.ToString("yy MM dd ", CultureInfo.InvariantCulture) ;
			}
			
			if (Cdol2.Contains("9C"))
			{
				Cdol2_Temp += " 00 ";
			}
			
			if (Cdol2.Contains("9F37"))
			{
				Cdol2_Temp += "00 00 00 00";
			}
			
			
            if (Cdol2_Temp.Contains(":"))
			{
				Cdol2_Temp = Cdol2_Temp.Replace(":", " ");
			}
			
            if (Cdol2_Temp.Contains("/"))
			{
				Cdol2_Temp = Cdol2_Temp.Replace("/", " ");
			}
			
            if (Cdol2_Temp.Contains("2013"))
			{
				Cdol2_Temp = Cdol2_Temp.Replace("2013", "20 13");
			}
			
			
			ResultTextBox.SelectionColor=Color.Black;
			ResultTextBox.AppendText("\n ACTION : "); 
			
			ResultTextBox.SelectionColor=Color.Green;
			ResultTextBox.AppendText(" SECOND GENERATE AC"); 
			
			
			ResultTextBox.SelectionColor=Color.Black;
			ResultTextBox.AppendText("\n SEND : "); 
			
			ResultTextBox.SelectionColor=Color.Blue;
			// L_Cdol2 is the header Entete_GenerateAC built with P1 "40" from the lengths in
			// Cdol2.
			ResultTextBox.AppendText(("80 " + L_Cdol2 + " "+ Cdol2_Temp)); 
			
			ResultTextBox.SelectionColor=Color.Black;
			ResultTextBox.AppendText("\n RECEIVED : "); 
			
			ResultTextBox.SelectionColor=Color.Red;
			// Fixed text, as in Found_Cdol1: no command is sent to the card here.
			ResultTextBox.AppendText(" 00 FC FC 1E 18 06 00 00 00 90 00"); 
			
			ResultTextBox.SelectionColor=Color.Black;
			ResultTextBox.AppendText("\n RETURN CODE: "); 
			
			ResultTextBox.SelectionColor=Color.Green;
			ResultTextBox.AppendText("9000 -Success \r\n\r\n"); 
			
		}
		
		/// <summary>
		/// Clears every CVM box, then fills the X and Y amounts and up to five rules from the
		/// Cvm_list hex string read from tag 8E.
		/// </summary>
		private void Remplissage_CVM_list()
		{
			
			CVM1.Clear();
			Cond1.Clear();
			
			CVM2.Clear();
			Cond2.Clear();
			
			CVM3.Clear();
			Cond3.Clear();
			
			CVM4.Clear();
			Cond4.Clear();
			
			CVM5.Clear();
			Cond5.Clear();
			
			
			CVR1_bit1.Clear();
			CVR1_bit2.Clear();
			CVR1_bit3.Clear();
			CVR1_bit4.Clear();
			CVR1_bit5.Clear();
			CVR1_bit6.Clear();
			CVR1_bit7.Clear();
			CVR1_bit8.Clear();
			CVR1.Clear();
			
			CVR2_bit1.Clear();
			CVR2_bit2.Clear();
			CVR2_bit3.Clear();
			CVR2_bit4.Clear();
			CVR2_bit5.Clear();
			CVR2_bit6.Clear();
			CVR2_bit7.Clear();
			CVR2_bit8.Clear();
			CVR2.Clear();
			
			CVR3_bit1.Clear();
			CVR3_bit2.Clear();
			CVR3_bit3.Clear();
			CVR3_bit4.Clear();
			CVR3_bit5.Clear();
			CVR3_bit6.Clear();
			CVR3_bit7.Clear();
			CVR3_bit8.Clear();
			CVR3.Clear();
			
			CVR4_bit1.Clear();
			CVR4_bit2.Clear();
			CVR4_bit3.Clear();
			CVR4_bit4.Clear();
			CVR4_bit5.Clear();
			CVR4_bit6.Clear();
			CVR4_bit7.Clear();
			CVR4_bit8.Clear();
			CVR4.Clear();
			
			CVR5_bit1.Clear();
			CVR5_bit2.Clear();
			CVR5_bit3.Clear();
			CVR5_bit4.Clear();
			CVR5_bit5.Clear();
			CVR5_bit6.Clear();
			CVR5_bit7.Clear();
			CVR5_bit8.Clear();
			CVR5.Clear();
			
			
			CVM_Description1.Clear();
			CVM_Description2.Clear();
			CVM_Description3.Clear();
			CVM_Description4.Clear();
			CVM_Description5.Clear();
			
			
			X_Montant.Clear();
			Y_Montant.Clear();
			
			
			// Layout of Cvm_list: hex characters 0–7 are the X amount and 8–15 the Y amount. Each
			// rule that follows takes four characters, a method byte and then a condition byte,
			// starting at 16.
			X_Montant.Text = Cvm_list.Substring(0, 8);
			
			Y_Montant.Text = Cvm_list.Substring(8, 8);
			
			
			CVM1.Text = Cvm_list.Substring(16, 2);
			Cond1.Text = Cvm_list.Substring(18, 2);
			
			
			// The leading F makes the binary string twelve digits long whatever the byte, so eight
			// digits remain once the first four are removed. For example, "42" becomes 0xF42,
			// which is "111101000010", and then "01000010".
			string cvmBits1 = Convert.ToString(Convert.ToInt32("F" + CVM1.Text, 16), 2);
			cvmBits1 = cvmBits1.Remove(0,4);
			// The first bit box always shows 0, whatever the first bit of the method byte is.
			CVR1_bit1.Text = "0";
			CVR1_bit2.Text = cvmBits1.Substring(1, 1);
			CVR1_bit3.Text = cvmBits1.Substring(2, 1);
			CVR1_bit4.Text = cvmBits1.Substring(3, 1);
			CVR1_bit5.Text = cvmBits1.Substring(4, 1);
			CVR1_bit6.Text = cvmBits1.Substring(5, 1);
			CVR1_bit7.Text = cvmBits1.Substring(6, 1);
			CVR1_bit8.Text = cvmBits1.Substring(7, 1);
			CVR1.Text = Cond1.Text;
			
            
			// Only the six low bits and the condition code go to Verification_CVM. It leaves its
			// text in the shared field CVM_Descript, which must be read on the next line before
			// the next rule overwrites it.
			Verification_CVM(cvmBits1.Substring(2, 6), CVR1.Text);
			
			CVM_Description1.Text = CVM_Descript;
			
           
			// Rule n starts at 16 + 4(n − 1), that is at 20, 24, 28 and 32 for rules two to five.
			// Each length test gates one rule, so no more than five are ever shown.
			if (Cvm_list.Length > 21)
			{
				CVM2.Text = Cvm_list.Substring(20, 2);
				Cond2.Text = Cvm_list.Substring(22, 2);
				
				
				string cvmBits2 = Convert.ToString(Convert.ToInt32("F" + CVM2.Text, 16), 2);
				cvmBits2 = cvmBits2.Remove(0,4);
				CVR2_bit1.Text = "0";
				CVR2_bit2.Text = cvmBits2.Substring(1, 1);
				CVR2_bit3.Text = cvmBits2.Substring(2, 1);
				CVR2_bit4.Text = cvmBits2.Substring(3, 1);
				CVR2_bit5.Text = cvmBits2.Substring(4, 1);
				CVR2_bit6.Text = cvmBits2.Substring(5, 1);
				CVR2_bit7.Text = cvmBits2.Substring(6, 1);
				CVR2_bit8.Text = cvmBits2.Substring(7, 1);
				CVR2.Text = Cond2.Text;
				
			
				Verification_CVM(cvmBits2.Substring(2, 6), CVR2.Text);
				
				CVM_Description2.Text = CVM_Descript;
				
				
			}
			
			if (Cvm_list.Length > 25)
			{
				CVM3.Text = Cvm_list.Substring(24, 2);
				Cond3.Text = Cvm_list.Substring(26, 2);
				
				
				string cvmBits3 = Convert.ToString(Convert.ToInt32("F" + CVM3.Text, 16), 2);
				cvmBits3 = cvmBits3.Remove(0,4);
				CVR3_bit1.Text = "0";
				CVR3_bit2.Text = cvmBits3.Substring(1, 1);
				CVR3_bit3.Text = cvmBits3.Substring(2, 1);
				CVR3_bit4.Text = cvmBits3.Substring(3, 1);
				CVR3_bit5.Text = cvmBits3.Substring(4, 1);
				CVR3_bit6.Text = cvmBits3.Substring(5, 1);
				CVR3_bit7.Text = cvmBits3.Substring(6, 1);
				CVR3_bit8.Text = cvmBits3.Substring(7, 1);
				CVR3.Text = Cond3.Text;
				
            
				Verification_CVM(cvmBits3.Substring(2, 6), CVR3.Text);
				
				CVM_Description3.Text = CVM_Descript;
				
				
			}
			
			if (Cvm_list.Length > 29)
			{
				CVM4.Text = Cvm_list.Substring(28, 2);
				Cond4.Text = Cvm_list.Substring(30, 2);
				
				
				string cvmBits4 = Convert.ToString(Convert.ToInt32("F" + CVM4.Text, 16), 2);
				cvmBits4 = cvmBits4.Remove(0,4);
				CVR4_bit1.Text = "0";
				CVR4_bit2.Text = cvmBits4.Substring(1, 1);
				CVR4_bit3.Text = cvmBits4.Substring(2, 1);
				CVR4_bit4.Text = cvmBits4.Substring(3, 1);
				CVR4_bit5.Text = cvmBits4.Substring(4, 1);
				CVR4_bit6.Text = cvmBits4.Substring(5, 1);
				CVR4_bit7.Text = cvmBits4.Substring(6, 1);
				CVR4_bit8.Text = cvmBits4.Substring(7, 1);
				CVR4.Text = Cond4.Text;
				
            
				Verification_CVM(cvmBits4.Substring(2, 6), CVR4.Text);
				
				CVM_Description4.Text = CVM_Descript;
				
				
				
			}
			
			if (Cvm_list.Length > 33)
			{
				CVM5.Text = Cvm_list.Substring(32, 2);
				Cond5.Text = Cvm_list.Substring(34, 2);
				
				
				string cvmBits5 = Convert.ToString(Convert.ToInt32("F" + CVM5.Text, 16), 2);
				cvmBits5 = cvmBits5.Remove(0,4);
				CVR5_bit1.Text = "0";
				CVR5_bit2.Text = cvmBits5.Substring(1, 1);
				CVR5_bit3.Text = cvmBits5.Substring(2, 1);
				CVR5_bit4.Text = cvmBits5.Substring(3, 1);
				CVR5_bit5.Text = cvmBits5.Substring(4, 1);
				CVR5_bit6.Text = cvmBits5.Substring(5, 1);
				CVR5_bit7.Text = cvmBits5.Substring(6, 1);
				CVR5_bit8.Text = cvmBits5.Substring(7, 1);
				CVR5.Text = Cond5.Text;
				
            
				Verification_CVM(cvmBits5.Substring(2, 6), CVR5.Text);
				
				CVM_Description5.Text = CVM_Descript;
				
				
			}
			
			
			
		}
		
		/// <summary>
		/// Maps the 40-character bit string binaryIac_Denial, built by Hexa_Binaire in
		/// Lecture_Carte, onto the boxes: character k checks IacDenialk+1. It only ever sets boxes
		/// to Checked. A box left checked from an earlier card stays checked when its bit is 0.
		/// </summary>
		void Remplissage_Iac_Denial()
		{
            if (binaryIac_Denial.Substring(0, 1).Equals("1"))
			{
				IacDenial1.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(1, 1).Equals("1"))
			{
				IacDenial2.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(2, 1).Equals("1"))
			{
				IacDenial3.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(3, 1).Equals("1"))
			{
				IacDenial4.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(4, 1).Equals("1"))
			{
				IacDenial5.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(5, 1).Equals("1"))
			{
				IacDenial6.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(6, 1).Equals("1"))
			{
				IacDenial7.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(7, 1).Equals("1"))
			{
				IacDenial8.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(8, 1).Equals("1"))
			{
				IacDenial9.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(9, 1).Equals("1"))
			{
				IacDenial10.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(10, 1).Equals("1"))
			{
				IacDenial11.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(11, 1).Equals("1"))
			{
				IacDenial12.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(12, 1).Equals("1"))
			{
				IacDenial13.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(13, 1).Equals("1"))
			{
				IacDenial14.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(14, 1).Equals("1"))
			{
				IacDenial15.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(15, 1).Equals("1"))
			{
				IacDenial16.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(16, 1).Equals("1"))
			{
				IacDenial17.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(17, 1).Equals("1"))
			{
				IacDenial18.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(18, 1).Equals("1"))
			{
				IacDenial19.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(19, 1).Equals("1"))
			{
				IacDenial20.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(20, 1).Equals("1"))
			{
				IacDenial21.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(21, 1).Equals("1"))
			{
				IacDenial22.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(22, 1).Equals("1"))
			{
				IacDenial23.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(23, 1).Equals("1"))
			{
				IacDenial24.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(24, 1).Equals("1"))
			{
				IacDenial25.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(25, 1).Equals("1"))
			{
				IacDenial26.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(26, 1).Equals("1"))
			{
				IacDenial27.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(27, 1).Equals("1"))
			{
				IacDenial28.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(28, 1).Equals("1"))
			{
				IacDenial29.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(29, 1).Equals("1"))
			{
				IacDenial30.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(30, 1).Equals("1"))
			{
				IacDenial31.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(31, 1).Equals("1"))
			{
				IacDenial32.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(32, 1).Equals("1"))
			{
				IacDenial33.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(33, 1).Equals("1"))
			{
				IacDenial34.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(34, 1).Equals("1"))
			{
				IacDenial35.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(35, 1).Equals("1"))
			{
				IacDenial36.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(36, 1).Equals("1"))
			{
				IacDenial37.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(37, 1).Equals("1"))
			{
				IacDenial38.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(38, 1).Equals("1"))
			{
				IacDenial39.CheckState = CheckState.Checked;
			}
			
			
            if (binaryIac_Denial.Substring(39, 1).Equals("1"))
			{
				IacDenial40.CheckState = CheckState.Checked;
			}
		}

		/// <summary>
		/// Keeps the reader chosen in ConfigReaderForm; buttonConnect connects to its card.
		/// </summary>
		public void SetReader(string ReaderName)
		{
			Lecteur = ReaderName;
			StatusText.Text = "LECTEUR : " + ReaderName;
		}

		/// <summary>
		/// Forces the CLA given as "0xNN" on every later APDU.
		/// </summary>
		public void changeCla(string Cla)
		{
			// The first two characters are skipped: "0x3A" gives the byte 0x3A. A value that is
			// not hex after them makes Convert.ToByte throw, and the forced CLA is then left
			// unchanged.
			ClaValeur = Convert.ToByte(Cla.Substring(2), 16);
			ClaForcee = true;
		}

		/// <summary>
		/// Disconnects the card with the disposition named LEAVE, RESET, UNPOWER or EJECT and
		/// blocks the reader again.
		/// </summary>
		public void SCardTkDisconnect(string Disposition)
		{
			// Any name other than the three below keeps LEAVE.
			uint disposition = SCARD.LEAVE;
			if (Disposition == "RESET") disposition = SCARD.RESET;
			if (Disposition == "UNPOWER") disposition = SCARD.UNPOWER;
			if (Disposition == "EJECT") disposition = SCARD.EJECT;
			// Canal is null until buttonConnect_Click has run once.
			if (Canal != null) Canal.Disconnect(disposition);
			// From here, RunApdu refuses every command until buttonConnect_Click connects again.
			FlagBloqueAcceslecteur = LECTEUR_BLOQUE;
			CardStatusLabel.Text = "CARTE DECONNECTEE (" + Disposition + ")";
			Log_Action("DISCONNECT " + Disposition);
		}

		/// <summary>
		/// Appends a black "ACTION :" label followed by the action in green; RunApdu then appends
		/// the exchange on the next lines.
		/// </summary>
		private void Log_Action(string Action)
		{
			ResultTextBox.SelectionColor = Color.Black;
			ResultTextBox.AppendText("\n ACTION : ");
			ResultTextBox.SelectionColor = Color.Green;
			ResultTextBox.AppendText(Action);
		}

		/// <summary>
		/// Sends an APDU written as hex bytes separated by spaces to the connected card and logs
		/// the exchange; the answer is kept in ResponseAPDU and ResponseAPDUNoSpace.
		/// </summary>
		private void RunApdu(string apdu)
		{
			if (FlagBloqueAcceslecteur == LECTEUR_BLOQUE)
			{
				ResultTextBox.SelectionColor = Color.Red;
				ResultTextBox.AppendText("\n AUCUNE CARTE CONNECTEE\r\n\r\n");
				// Both answer strings are emptied, so Donnees_Reponse returns null and
				// Lecture_Carte stops at its next check.
				ResponseAPDU = "";
				ResponseAPDUNoSpace = "";
				return;
			}
			lastApdu = new CAPDU(apdu);
			// Once changeCla has run, every APDU sent here carries the forced CLA, including the
			// SELECT and READ RECORD commands.
			if (ClaForcee)
				lastApdu.CLA = ClaValeur;
			RAPDU reponse = Canal.Transmit(lastApdu);
			ResponseAPDU = reponse.AsString(" ");
			ResponseAPDUNoSpace = reponse.AsString("");

			ResultTextBox.SelectionColor = Color.Black;
			ResultTextBox.AppendText("\n SEND : ");
			ResultTextBox.SelectionColor = Color.Blue;
			ResultTextBox.AppendText(lastApdu.AsString(" "));
			ResultTextBox.SelectionColor = Color.Black;
			ResultTextBox.AppendText("\n RECEIVED : ");
			ResultTextBox.SelectionColor = Color.Red;
			ResultTextBox.AppendText(" " + ResponseAPDU);
			ResultTextBox.SelectionColor = Color.Black;
			ResultTextBox.AppendText("\n RETURN CODE: ");
			ResultTextBox.SelectionColor = Color.Green;
			// Only the status word 9000 is labelled Success; any other word is labelled Error.
			ResultTextBox.AppendText(" " + reponse.SWString + (reponse.SW == 0x9000 ? " -Success" : " -Error") + "\r\n\r\n");
		}

		/// <summary>
		/// The data of the last answer, without its status word, when the status word is 9000;
		/// null otherwise.
		/// </summary>
		private string Donnees_Reponse()
		{
			// Example: "6F0A…9000" gives "6F0A…", while an answer ending in "6A82" gives null.
			if (!ResponseAPDUNoSpace.EndsWith("9000"))
				return null;
			return ResponseAPDUNoSpace.Substring(0, ResponseAPDUNoSpace.Length - 4);
		}

		/// <summary>
		/// Index just after the tag that starts at index i of a hex string: a first byte whose
		/// five low bits are all set is followed by bytes up to the first one with bit 8 clear.
		/// </summary>
		private int Fin_Tag(string hex, int i)
		{
			// For "9F02", 0x9F has its five low bits set, so the next byte 02 is taken in as well;
			// bit 8 of 02 is clear, so the loop stops and the tag is four characters long. For
			// "5A" the test fails and the tag is two characters long.
			if ((Convert.ToInt32(hex.Substring(i, 2), 16) & 0x1F) == 0x1F)
			{
				do { i += 2; } while ((Convert.ToInt32(hex.Substring(i, 2), 16) & 0x80) != 0);
			}
			return i + 2;
		}

		/// <summary>
		/// Splits a hex string without spaces into its TLV entries; the entries of a constructed
		/// tag (bit 6 of its first byte) follow it in the list.
		/// </summary>
		private List<TLV> Decoupe_TLV(string hex)
		{
			List<TLV> liste = new List<TLV>();
			int i = 0;
			// At least a tag byte and a length byte must remain; shorter trailing text is ignored.
			while (i + 4 <= hex.Length)
			{
				int premier = Convert.ToInt32(hex.Substring(i, 2), 16);
				// 00 and FF bytes between entries are skipped one at a time as padding.
				if (premier == 0x00 || premier == 0xFF)
				{
					i += 2;
					continue;
				}
				int debut = i;
				i = Fin_Tag(hex, i);
				TLV tlv = new TLV();
				tlv.sTAG = hex.Substring(debut, i - debut);
				tlv.Longueur = Convert.ToInt32(hex.Substring(i, 2), 16);
				i += 2;
				// With 81 or 82, the low bits count the length bytes that follow. For example, "81
				// 90" gives the length 0x90 and moves past one extra byte.
				if (tlv.Longueur > 0x80)
				{
					int octets = tlv.Longueur - 0x80;
					tlv.Longueur = Convert.ToInt32(hex.Substring(i, 2 * octets), 16);
					i += 2 * octets;
				}
				tlv.sValue = hex.Substring(i, 2 * tlv.Longueur);
				i += 2 * tlv.Longueur;
				tlv.sStringNonInterprete = hex.Substring(debut, i - debut);
				liste.Add(tlv);
				// The entries inside a constructed tag come right after it in the list, so the
				// outer tag is found first by Valeur_Tag.
				if ((premier & 0x20) != 0)
					liste.AddRange(Decoupe_TLV(tlv.sValue));
			}
			return liste;
		}

		/// <summary>
		/// Returns the value of the first entry whose tag string matches exactly, or null when none
		/// does.
		/// </summary>
		private string Valeur_Tag(List<TLV> liste, string tag)
		{
			foreach (TLV tlv in liste)
				if (tlv.sTAG == tag)
					return tlv.sValue;
			return null;
		}

		private string Hexa_Binaire(string hex, int taille)
		{
			// The value is left-padded with zeros to taille digits: "1C00" with 16 gives
			// "0001110000000000".
			return Convert.ToString(Convert.ToInt64(hex, 16), 2).PadLeft(taille, '0');
		}

		/// <summary>
		/// What Found_Cdol1/2 print after the CLA 80: INS AE, P1, P2 and Lc, the total of the
		/// lengths that the DOL asks for.
		/// </summary>
		private string Entete_GenerateAC(string Dol, string P1)
		{
			// The loop moves i onto each length byte with Fin_Tag, then the i += 2 skips it. For
			// "9F0206" followed by "9505", the lengths 6 and 5 give Lc 11 and the header "AE 80 00
			// 0B ".
			int Lc = 0;
			for (int i = 0; i < Dol.Length; i += 2)
			{
				i = Fin_Tag(Dol, i);
				Lc += Convert.ToInt32(Dol.Substring(i, 2), 16);
			}
			return "AE " + P1 + " 00 " + Lc.ToString("X2") + " ";
		}

		private string Octets(string hex)
		{
			// Spaces the hex out byte by byte: "A1B2C3" becomes "A1 B2 C3".
			return new CardBuffer(hex).AsString(" ");
		}

		private void buttonConnect_Click(object sender, EventArgs e)
		{
			// A new channel is made on every click, for the reader name that SetReader stored.
			Canal = new SCardChannel(Lecteur);
			if (!Canal.Connect())
			{
				FlagBloqueAcceslecteur = LECTEUR_BLOQUE;
				CardStatusLabel.Text = "AUCUNE CARTE DANS LE LECTEUR";
				ResultTextBox.SelectionColor = Color.Red;
				ResultTextBox.AppendText("\n AUCUNE CARTE DANS LE LECTEUR " + Lecteur + "\r\n");
				return;
			}
			FlagBloqueAcceslecteur = LECTEUR_NON_BLOQUE;
			CardStatusLabel.Text = "ATR : " + Canal.CardAtr.AsString(" ");
			// The card is read only once the connection has succeeded and the reader gate is open.
			Lecture_Carte();
		}

		/// <summary>
		/// Reads the payment application: the PSE and its records for the AID, the application,
		/// GET PROCESSING OPTIONS for the AIP and the AFL, then every record the AFL names.
		/// </summary>
		private void Lecture_Carte()
		{
			List<TLV> liste = new List<TLV>();
			Log_Action("SELECT PSE");
			// SELECT by name of the PSE; the name bytes are sent exactly as written here.
			RunApdu("00 A4 04 00 0E 31 50 41 59 2E 53 59 53 2E 44 44 46 30 31 00");
			if (Donnees_Reponse() == null)
				return;
			// Tag 88 gives the SFI. SFI × 8 + 4 puts it in the high bits of P2 with the low bits
			// 100, so SFI 1 gives P2 0C.
			P2readPSE = Convert.ToInt32(Valeur_Tag(Decoupe_TLV(Donnees_Reponse()), "88"), 16) * 8 + 4;
			// Records 1, 2, 3 and so on are read until an answer is not 9000; there is no other
			// upper limit.
			for (CptRecPSE = 0; ; CptRecPSE++)
			{
				Log_Action("READ RECORD PSE");
				RunApdu("00 B2 " + (CptRecPSE + 1).ToString("X2") + " " + P2readPSE.ToString("X2") + " 00");
				if (Donnees_Reponse() == null)
					break;
				liste.AddRange(Decoupe_TLV(Donnees_Reponse()));
			}
			// With several 4F entries in the records, the first one is selected.
			tag_AID = Valeur_Tag(liste, "4F");
			Log_Action("SELECT AID");
			// Lc is half the hex length of the AID: 14 hex characters give "07".
			RunApdu("00 A4 04 00 " + (tag_AID.Length / 2).ToString("X2") + " " + Octets(tag_AID) + " 00");
			Log_Action("GET PROCESSING OPTIONS");
			// The data field is tag 83 with a length of zero.
			RunApdu("80 A8 00 00 02 83 00 00");
			if (Donnees_Reponse() == null)
				return;
			List<TLV> gpo = Decoupe_TLV(Donnees_Reponse());
			// The AIP and the AFL must be found among the TLV entries of the GPO answer.
			AIP_HEX = Valeur_Tag(gpo, "82");
			string afl = Valeur_Tag(gpo, "94");
			// The AFL is a run of four-byte entries. "08 01 03 00" gives file 01, records 1 to 3,
			// P2 0C. Pos4 is read but not used below.
			for (int n = 0; n < afl.Length; n += 8)
			{
				ReadRecordInst lecture = new ReadRecordInst();
				lecture.Pos1 = Convert.ToInt32(afl.Substring(n, 2), 16);
				lecture.Pos2 = Convert.ToInt32(afl.Substring(n + 2, 2), 16);
				lecture.Pos3 = Convert.ToInt32(afl.Substring(n + 4, 2), 16);
				lecture.Pos4 = Convert.ToInt32(afl.Substring(n + 6, 2), 16);
				lecture.Fichier = (lecture.Pos1 / 8).ToString("X2");
				for (int rec = lecture.Pos2; rec <= lecture.Pos3; rec++)
				{
					lecture.Record = rec.ToString("X2");
					// Pos1 already holds the SFI in its high five bits, so adding 4 gives the P2
					// of READ RECORD by record number.
					lecture.APDU = "00 B2 " + lecture.Record + " " + (lecture.Pos1 + 4).ToString("X2") + " 00";
					Log_Action("READ RECORD SFI " + lecture.Fichier + " RECORD " + lecture.Record);
					RunApdu(lecture.APDU);
					if (Donnees_Reponse() != null)
						liste.AddRange(Decoupe_TLV(Donnees_Reponse()));
				}
			}

			// Tags 50, 5A, 5F24, 9F07, 9F0D, 9F0E, 9F0F, 8E, 8C and 8D must all occur in the
			// records that were read, because Valeur_Tag returns null for a missing tag.
			tag_label = System.Text.Encoding.ASCII.GetString(new CardBuffer(Valeur_Tag(liste, "50")).GetBytes());
			// Trailing F nibbles that pad the PAN to whole bytes are removed.
			tag_PAN = Valeur_Tag(liste, "5A").TrimEnd('F');
			tag_expiration = Valeur_Tag(liste, "5F24");
			AIP_Bin = Hexa_Binaire(AIP_HEX, 16);
			AUC_HEX = Valeur_Tag(liste, "9F07");
			AUC_Bin = Hexa_Binaire(AUC_HEX, 16);
			Iac_Default = Valeur_Tag(liste, "9F0D");
			Iac_Denial = Valeur_Tag(liste, "9F0E");
			Iac_Online = Valeur_Tag(liste, "9F0F");
			binaryIac_Default = Hexa_Binaire(Iac_Default, 40);
			binaryIac_Denial = Hexa_Binaire(Iac_Denial, 40);
			binaryIac_Online = Hexa_Binaire(Iac_Online, 40);
			Cvm_list = Valeur_Tag(liste, "8E");
			Cdol1 = Valeur_Tag(liste, "8C");
			Cdol2 = Valeur_Tag(liste, "8D");
			// The two headers are worked out once here and reused by both GENERATE AC steps.
			L_Cdol1 = Entete_GenerateAC(Cdol1, "80");
			L_Cdol2 = Entete_GenerateAC(Cdol2, "40");

			Remplissage_AIP();
			Remplissage_AUC();
			Remplissage_Iac_Default();
			Remplissage_Iac_Denial();
			Remplissage_Iac_Online();
			Remplissage_CVM_list();
			// Found_Cdol1 and Found_Cdol2 both show this moment as the transaction date.
			date_transaction = DateTime.Now;

			// The keypad types the amount; the PIN comes from the keyboard (PBCARDForm_KeyPress).
			Choix_transaction = "PAIEMENT";
			// Step 0 is the PIN entry state that PBCARDForm_KeyPress waits for.
			Step = 0;
			Code_Pin = "";
			Pin_Counter = 0;
			touche_act();
			active_bouton();
			EcranTextBox.Clear();
			TicketTextBox.Clear();
			StatusText.Text = "ENTER AMOUNT, THEN PIN ...";
		}

		/// <summary>
		/// Once the card is read, a digit typed on the keyboard is a PIN digit, typed into no
		/// box; at four digits the amount in the display becomes tag_montant and Verify runs.
		/// </summary>
		private void PBCARDForm_KeyPress(object sender, KeyPressEventArgs e)
		{
			// A digit counts only when a card is connected, the PIN step is current and Cdol1 has
			// been read.
			if (FlagBloqueAcceslecteur == LECTEUR_NON_BLOQUE && Step == 0 && Cdol1 != null && char.IsDigit(e.KeyChar))
			{
				e.Handled = true;
				Enregistrer_Code_PIN(e.KeyChar);
				if (Pin_Counter == 4)
				{
					Pin_Counter = 0;
					// The amount is the first line of the display, whatever follows it.
					tag_montant = EcranTextBox.Text.Split('\r', '\n')[0];
					Verify();
				}
			}
		}

		/// <summary>
		/// Carries out the step that the step boxes name: the first GENERATE AC with the
		/// cryptogram chosen, then the second one and the receipt.
		/// </summary>
		private void buttonStep_Click(object sender, EventArgs e)
		{
			if (Step == 1)
			{
				// Any text other than AAC or TC in the combo box gives an ARQC.
				int type_crypto = ARQC_Crypto;
				if (comboBox_firstGenerate.Text == "AAC") type_crypto = AAC_Crypto;
				if (comboBox_firstGenerate.Text == "TC") type_crypto = TC_Crypto;
				Found_Cdol1(type_crypto);
				// Found_Cdol1 must come first, because it fills ValueFirst_Generate and
				// montant_temp, which later steps use.
				First_GenerateAC(type_crypto);
				Step = 2;
			}
			else if (Step == 2)
			{
				Found_Cdol2();
				// The ticket is approved only when TC is chosen for the second GENERATE AC.
				Affiche_Ticket(comboBox_SecondGenerate.Text == "TC" ? TICKET_CHOICE_APPROUVED : 0);
				StepNowTextBox.Text = "    2nd GENERATE AC  ";
				StepNextTextBox.Text = "    TICKET  ";
				Step = 3;
				// After the ticket the step button stays disabled.
				buttonStep.Enabled = false;
			}
		}

		private void buttonDisco_Click(object sender, EventArgs e)
		{
			new DiscoForm(this).ShowDialog();
		}

		private void readerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			new ConfigReaderForm(this, false).ShowDialog();
		}

		private void forceClaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			new ForceClaForm(this).ShowDialog();
		}

		private void PBCARDForm_Shown(object sender, EventArgs e)
		{
			// The reader dialog opens as soon as the window is first shown, before any card can be
			// connected.
			new ConfigReaderForm(this, true).ShowDialog();
		}
    }
}
