/*
 * Holds helper types nested in the main form: a login dialog, a message dialog with a logo and a
 * link, two field records and three delegate types. The login dialog's Show collects an identifier
 * and password, re-showing itself while either field is empty. It then asks
 * PrincipalFrenchChannels to query a local HTTP endpoint with those credentials. That method
 * stores the response body in test_flux_espaceperso.txt. A body of "0" brings a refusal message
 * and Application.Exit, and otherwise the stored text is reported as the remaining connection
 * count.
 */
using System;
using System.IO;
using System.Net;
using System.Drawing;
using Microsoft.Win32;
using PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Fonts;
using SpringCardPCSC;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Data.OleDb;

namespace SCardTK
{
    public partial class PBCARDForm : Form
    {
        public static class MyMessageBoxAuthentification
        {
            /// <summary>
            /// These static fields are shared state: Show fills them before PrincipalFrenchChannels
            /// builds its request from them.
            /// </summary>
            static string identifiant;
            static string password_Aut;
            public static DialogResult Show(string text)
            {
                return MessageBox.Show(text);
            }
		
            /// <summary>
            /// Blocks on a modal login dialog, then returns the result of the message box that
            /// reports the remaining connections.
            /// </summary>
            public static DialogResult Show(string message, string url, int debutUrl, int length)
            {
                Form f = new Form();
                f.Size = new Size(300, 150);
                f.StartPosition = FormStartPosition.CenterScreen;
                f.ShowIcon = true;
                f.ShowInTaskbar = false;
                f.FormBorderStyle = FormBorderStyle.FixedDialog;
                f.MinimizeBox = false;
				f.MaximizeBox = false;
			
                Label username= new Label();
                Label password= new Label();
			
                TextBox username1 = new TextBox();
                TextBox password1 = new TextBox();
			
			
                Label texte = new Label();
                username.Size = new Size(120, 28);
                username.Location=new Point(10,10);
                username.Text="IDENTIFIANT";
                password.Size = new Size(120, 28);
                password.Location=new Point(10,40);
                password.Text="MOT DE PASSE: ";
			
                username1.Size = new Size(180, 28);
                username1.Location=new Point(100,10);
                password1.Size = new Size(180, 28);
                password1.Location=new Point(100,40);
                password1.PasswordChar = '*';
		
                texte.Size = new Size(200, 28);
                texte.Location=new Point(95,100);
            
                Button button = new Button();
                button.Text = "VALIDEZ";
                button.Size = new Size(80, 28);
                button.Location = new Point(100, 70);
                button.BackColor = Color.DeepSkyBlue;
                // Lets the button close the modal dialog with OK, which the checks below test.
                button.DialogResult = DialogResult.OK;
			
                f.Controls.Add(button);
                f.Controls.Add(username1);
                f.Controls.Add(password1);
                f.Controls.Add(username);
                f.Controls.Add(password);
                f.Controls.Add(texte);
			
                DialogResult buttonSelected = f.ShowDialog();
                // Loop guard that goes negative only when a re-shown dialog was dismissed without
                // OK.
                int variable = 1;
                if (buttonSelected == DialogResult.OK)
                {
                    File.WriteAllText("login.txt", username1.Text);	
				
                    identifiant= File.ReadAllText("login.txt");
                    password_Aut= password1.Text;
				
                    // Re-shows the same dialog with a red prompt while either field is empty. For
                    // example, a filled identifier with an empty password keeps looping until both
                    // are filled.
                    while ((identifiant.Equals("") || password_Aut.Equals(""))&& variable>0)
                    {
                        File.WriteAllText("login.txt", username1.Text);	
                        identifiant = File.ReadAllText("login.txt");
                        password_Aut = password1.Text;
				
                        texte.Text=" Veuillez entrez vos Identifiants";
                        texte.ForeColor=Color.Red;
                        variable++;
                        // A dismissal of the re-shown dialog is seen only on the next pass, after
                        // the fields have been read again.
                        if(buttonSelected != DialogResult.OK)
                        {	
                            variable=-1;
                            Application.Exit();
                        }
                        else
                            buttonSelected = f.ShowDialog();
                    } 
                    // Only a body that equals exactly "0" after line breaks are stripped leads to
                    // the refusal message and exit.
                    if ("0".Equals(PrincipalFrenchChannels()))
                    {
                        MessageBox.Show("Accès refusé, veuillez commander le logiciel!!");
                        Application.Exit();  
                    }
                } 
                else Application.Exit();
                // Reads back the file that PrincipalFrenchChannels wrote and shows its text as the
                // connection count.
                string result1= File.ReadAllText("test_flux_espaceperso.txt");
                return MessageBox.Show("Il vous reste "+result1+" Connexions!!"); 
            }
            static void link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
            {
                // Passes the link's data to the shell, then a second fixed web address.
                System.Diagnostics.Process.Start(e.Link.LinkData as string);
                string email = "www.cardvendor.example";
                System.Diagnostics.Process.Start(email);
            }	

            /// <summary>
            /// Sends one request with Basic credentials built from the stored identifier and
            /// password. It writes the body to a file with CRLF pairs removed, then returns that
            /// file's text. A failure while reading the body returns null.
            /// </summary>
            static string PrincipalFrenchChannels()
            {
                Uri myUri = new Uri("http://localhost:8080/joomla/espaceperso/index.php");
                CredentialCache myCache = new CredentialCache();
                // The cache supplies these credentials only for Basic challenges on URIs that
                // begin with this prefix.
                myCache.Add(new Uri("http://localhost:8080/joomla/espaceperso/index.php"), "Basic",new NetworkCredential(identifiant,password_Aut));
                WebRequest wrGETURL;
                wrGETURL = WebRequest.Create("http://localhost:8080/joomla/espaceperso/index.php");
                wrGETURL.Credentials=myCache;
                // This call is outside the try, so a network error or an error status throws to
                // the caller instead of returning null.
                WebResponse ressource= wrGETURL.GetResponse();
                StreamReader sr = null;	
                try
                {
                    sr= new StreamReader(ressource.GetResponseStream());
                    // Only CRLF pairs are removed. A body of "0" followed by a lone LF would not
                    // equal "0".
                    File.WriteAllText("test_flux_espaceperso.txt", sr.ReadToEnd().Replace("\r\n", ""));
                    string result1= File.ReadAllText("test_flux_espaceperso.txt");
                    return result1;
                }
                catch
                {
                    return null;
                }
                finally
                {
                    // Closing the reader also closes the response stream.
                    if (sr != null) sr.Close();
                }
            }
}
/// <summary>
/// General message dialog that shows the message in a LinkLabel with one link range, beside a logo
/// loaded from disk.
/// </summary>
public static class MyMessageBox
{
    public static DialogResult Show(string text)
    {
        return MessageBox.Show(text);
    }

    public static DialogResult Show(string message, string url, int debutUrl, int length)
    {
        Form f = new Form();
        f.Size = new Size(500, 300);
        f.StartPosition = FormStartPosition.CenterScreen;
        f.ShowIcon = true;
        f.ShowInTaskbar = false;
        f.FormBorderStyle = FormBorderStyle.FixedDialog;
        f.MinimizeBox = false;
        f.MaximizeBox = false;
        PictureBox box = new PictureBox();
        LinkLabel link = new LinkLabel();
        link.Location = new Point(140, 20);
        link.Size = new Size(300, 180);
        link.Text = message;
        link.Font = new Font(link.Font.Name, 8);
        // debutUrl and length pick the characters of the message that form the link, and url
        // becomes its LinkData. For example, Show(text, url, 0, 16) links the first 16 characters.
        link.Links.Add(debutUrl, length, url);
        link.LinkClicked += new LinkLabelLinkClickedEventHandler(link_LinkClicked);
        box.Size = new Size(100, 50);
        // (500 - 100) / 20 puts the logo 20 pixels from the left edge.
        box.Location = new Point((f.Width - box.Width) / 20, 30);
        // A relative path resolved against the working directory. A missing file throws.
        Image img = Image.FromFile("icons/logo.jpg", true);
        // Draws the logo scaled into a new 100 by 50 bitmap, so the loaded image can be disposed
        // right away.
        Bitmap bmp = new Bitmap(100, 50, PixelFormat.Format32bppArgb);
        Graphics g = Graphics.FromImage(bmp);
        g.DrawImage(img, 0, 0, 100, 50);
        g.Dispose();
        img.Dispose();
        box.Image = bmp;

        RichTextBox texte = new RichTextBox();
        texte.BackColor = System.Drawing.SystemColors.Window;
        texte.BorderStyle = BorderStyle.None;
        // Uses the control's default width, because Size is set only afterwards.
        texte.Location = new Point((f.Width - texte.Width) / 20, 255);
        texte.ReadOnly = true;
        texte.Size =new System.Drawing.Size(300, 23);
        texte.BackColor = Color.WhiteSmoke;
        Button button = new Button();
        button.DialogResult = DialogResult.OK;
        button.Text = "OK";
        button.Size = new Size(95, 28);
        // 500 - 95 - 40 puts the OK button's left edge at x = 365.
        button.Location = new Point(f.Width - button.Width - 40, 200);
        button.BackColor = Color.DeepSkyBlue;



        f.Controls.Add(link);
        f.Controls.Add(button);
        f.Controls.Add(box);
        f.Controls.Add(texte);

        DialogResult result = f.ShowDialog();
        // The form is disposed only after its result has been read.
        f.Dispose();
        return result;
    }
    static void link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // A click starts two shell handlers: one for the link's data and one for a fixed mailto
        // address.
        System.Diagnostics.Process.Start(e.Link.LinkData as string);
        string email = "mailto:contact@cardvendor.example?subject=Dear vendor";
        System.Diagnostics.Process.Start(email);
    }
}
/// <summary>
/// Holds one tag-length-value item: string fields plus an integer length.
/// </summary>
public struct TLV
{
    public string sTAG;
    public string sTAGdescription;
    public int Longueur;
    public string sValue;
    public string sStringNonInterprete;
}
/// <summary>
/// Private delegate types with one RAPDU parameter, visible only inside the form.
/// </summary>
private delegate void TransmitDataDoneInvoker(RAPDU rapdu);
private delegate void TransmitDoneInvoker(RAPDU rapdu);


/// <summary>
/// Record of a file, a record and an APDU as strings, with four integer positions.
/// </summary>
public struct ReadRecordInst
{
    public string Fichier;
    public string Record;
    public string APDU;
    public int Pos1;
    public int Pos2;
    public int Pos3;
    public int Pos4;
}


/// <summary>
/// Delegate type taking a reader state as a uint and a CardBuffer named for the ATR.
/// </summary>
private delegate void ReaderStatusChangedInvoker(uint ReaderState, CardBuffer CardAtr);

}
}
