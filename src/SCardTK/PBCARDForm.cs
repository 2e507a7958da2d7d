/*
 * Declares the state of the PBCARDForm window: two native imports, a set of constants, several
 * hundred control references, and the string and int fields that hold card, transaction and screen
 * data. Only three field initialisers run here, in textual order and before any constructor body.
 * Every other field starts at its type default: null for references, 0 for numbers, false for
 * bools. The control families come in counts of 5, 8, 16 and 40. Several string fields come in
 * pairs of related names, and nothing in these declarations keeps them in step. Apart from the
 * constants, each form object holds its own copy of every field.
 */
using System;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using SpringCardPCSC;
using System.IO.Ports;

using System.Data.Odbc;

using System.Security.Cryptography;

using PdfSharp;
using PdfSharp.Pdf;

namespace SCardTK
{
    public partial class PBCARDForm : Form
    {
        /// <summary>
        /// The runtime loads pcsc_desfire.dll and looks up SCardDesfire_Authenticate on the first
        /// call, not when the form is built. A missing DLL therefore shows up as
        /// DllNotFoundException at that call, and a wrong export name as
        /// EntryPointNotFoundException. Cdecl makes the caller pop the arguments, so this
        /// declaration must match the native export's convention or the stack goes out of balance.
        /// Key is passed as a pointer to its first byte with no length, so the array must be at
        /// least as long as the native side reads. A null array arrives as a null pointer.
        /// </summary>
        [DllImport("pcsc_desfire.dll", EntryPoint = "SCardDesfire_Authenticate", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 pcscAuth(Int32 hCard, Byte KeyNb, Byte[] Key);

        /// <summary>
        /// CharSet.Auto binds to the wide SendMessageW export on Unicode Windows. The explicit
        /// LPWStr on lParam sends the string as UTF-16 whatever the CharSet, which is the text form
        /// edit-control messages expect. The marshalled string buffer only lives for the duration
        /// of the call. Passing a control's Handle property as hWnd creates that control's native
        /// window if it does not exist yet, so the message never goes to a zero handle.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern Int32 SendMessage(IntPtr hWnd, Int32 msg, Int32 wParam, [MarshalAs(UnmanagedType.LPWStr)] string lParam);
        /// <summary>
        /// This is the Win32 edit-control message that sets the grey hint text a text box shows
        /// while it is empty. A nonzero wParam keeps the hint visible while the box has focus; zero
        /// hides it on focus. The hint is only drawn when visual styles are in effect.
        /// </summary>
        private const Int32 EM_SETCUEBANNER = 0x1501;

        /// <summary>
        /// As a private const string, its value is inlined by the compiler at each use inside this
        /// assembly, so it cannot be changed at run time.
        /// </summary>
        private const string sSecretKey = "Password";

        /// <summary>
        /// Constants are implicitly static, and their values are copied into every assembly that
        /// reads them, so changing 0 or 1 here needs those callers rebuilt. An int compared against
        /// this pair can hold values other than 0 and 1, and such a value matches neither constant.
        /// </summary>
        public const int LECTEUR_BLOQUE = 0;
        public const int LECTEUR_NON_BLOQUE = 1;

        /// <summary>
        /// Each control reference is null until it is assigned an instance, so reading a property
        /// through it earlier throws NullReferenceException. WinForms controls belong to the thread
        /// that created their handle. Code on any other thread must reach them through
        /// Control.Invoke or BeginInvoke.
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutSCardTKToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel StatusText;
        private System.Windows.Forms.OpenFileDialog openConfigDialog;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button butClear;
        private System.Windows.Forms.TextBox RawApduTextBox;
        private System.Windows.Forms.Button buttonRun;
        private System.Windows.Forms.Button buttonStep;
        private System.Windows.Forms.RichTextBox ResultTextBox;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.Button buttonClearHisto;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.OpenFileDialog openLogFileDialog;
        private System.Windows.Forms.PictureBox pictureBoxP;
        private System.Windows.Forms.PictureBox pictureBoxC;
        private System.Windows.Forms.PictureBox pictureBoxAl;
        private System.Windows.Forms.PictureBox pictureBoxAbs;
        private System.Windows.Forms.Button buttonDisco;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel CardStatusLabel;
        private System.Windows.Forms.CheckBox checkBoxAutoC;
        private System.Windows.Forms.CheckBox WarmReset;
        /// <summary>
        /// Seven families of 40 check boxes follow, 280 in total, each numbered 1 to 40 with no 0.
        /// Because they are separate fields and not arrays, a loop must either name each one or
        /// look it up with Controls.Find("TacDefault" + i, true) for i from 1 to 40. Forty is 5 ×
        /// 8. If a number N is read as a bit position, it sits at offset (N − 1) % 8 of group (N −
        /// 1) / 8. For N = 19 that is group 2, offset 2, counting from zero.
        /// </summary>
        private System.Windows.Forms.CheckBox TacDefault1;
        private System.Windows.Forms.CheckBox TacDefault2;
        private System.Windows.Forms.CheckBox TacDefault3;
        private System.Windows.Forms.CheckBox TacDefault4;
        private System.Windows.Forms.CheckBox TacDefault5;
        private System.Windows.Forms.CheckBox TacDefault6;
        private System.Windows.Forms.CheckBox TacDefault7;
        private System.Windows.Forms.CheckBox TacDefault8;
        private System.Windows.Forms.CheckBox TacDefault9;
        private System.Windows.Forms.CheckBox TacDefault10;
        private System.Windows.Forms.CheckBox TacDefault11;
        private System.Windows.Forms.CheckBox TacDefault12;
        private System.Windows.Forms.CheckBox TacDefault13;
        private System.Windows.Forms.CheckBox TacDefault14;
        private System.Windows.Forms.CheckBox TacDefault15;
        private System.Windows.Forms.CheckBox TacDefault16;
        private System.Windows.Forms.CheckBox TacDefault17;
        private System.Windows.Forms.CheckBox TacDefault18;
        private System.Windows.Forms.CheckBox TacDefault19;
        private System.Windows.Forms.CheckBox TacDefault20;
        private System.Windows.Forms.CheckBox TacDefault21;
        private System.Windows.Forms.CheckBox TacDefault22;
        private System.Windows.Forms.CheckBox TacDefault23;
        private System.Windows.Forms.CheckBox TacDefault24;
        private System.Windows.Forms.CheckBox TacDefault25;
        private System.Windows.Forms.CheckBox TacDefault26;
        private System.Windows.Forms.CheckBox TacDefault27;
        private System.Windows.Forms.CheckBox TacDefault28;
        private System.Windows.Forms.CheckBox TacDefault29;
        private System.Windows.Forms.CheckBox TacDefault30;
        private System.Windows.Forms.CheckBox TacDefault31;
        private System.Windows.Forms.CheckBox TacDefault32;
        private System.Windows.Forms.CheckBox TacDefault33;
        private System.Windows.Forms.CheckBox TacDefault34;
        private System.Windows.Forms.CheckBox TacDefault35;
        private System.Windows.Forms.CheckBox TacDefault36;
        private System.Windows.Forms.CheckBox TacDefault37;
        private System.Windows.Forms.CheckBox TacDefault38;
        private System.Windows.Forms.CheckBox TacDefault39;
        private System.Windows.Forms.CheckBox TacDefault40;
        /// <summary>
        /// The Denial family repeats the Default family's 1-to-40 numbering, so TacDefault7 and
        /// TacDenial7 share a suffix. Code that walks both families in one loop stays in range for
        /// any i from 1 to 40.
        /// </summary>
        private System.Windows.Forms.CheckBox TacDenial1;
        private System.Windows.Forms.CheckBox TacDenial2;
        private System.Windows.Forms.CheckBox TacDenial3;
        private System.Windows.Forms.CheckBox TacDenial4;
        private System.Windows.Forms.CheckBox TacDenial5;
        private System.Windows.Forms.CheckBox TacDenial6;
        private System.Windows.Forms.CheckBox TacDenial7;
        private System.Windows.Forms.CheckBox TacDenial8;
        private System.Windows.Forms.CheckBox TacDenial9;
        private System.Windows.Forms.CheckBox TacDenial10;
        private System.Windows.Forms.CheckBox TacDenial11;
        private System.Windows.Forms.CheckBox TacDenial12;
        private System.Windows.Forms.CheckBox TacDenial13;
        private System.Windows.Forms.CheckBox TacDenial14;
        private System.Windows.Forms.CheckBox TacDenial15;
        private System.Windows.Forms.CheckBox TacDenial16;
        private System.Windows.Forms.CheckBox TacDenial17;
        private System.Windows.Forms.CheckBox TacDenial18;
        private System.Windows.Forms.CheckBox TacDenial19;
        private System.Windows.Forms.CheckBox TacDenial20;
        private System.Windows.Forms.CheckBox TacDenial21;
        private System.Windows.Forms.CheckBox TacDenial22;
        private System.Windows.Forms.CheckBox TacDenial23;
        private System.Windows.Forms.CheckBox TacDenial24;
        private System.Windows.Forms.CheckBox TacDenial25;
        private System.Windows.Forms.CheckBox TacDenial26;
        private System.Windows.Forms.CheckBox TacDenial27;
        private System.Windows.Forms.CheckBox TacDenial28;
        private System.Windows.Forms.CheckBox TacDenial29;
        private System.Windows.Forms.CheckBox TacDenial30;
        private System.Windows.Forms.CheckBox TacDenial31;
        private System.Windows.Forms.CheckBox TacDenial32;
        private System.Windows.Forms.CheckBox TacDenial33;
        private System.Windows.Forms.CheckBox TacDenial34;
        private System.Windows.Forms.CheckBox TacDenial35;
        private System.Windows.Forms.CheckBox TacDenial36;
        private System.Windows.Forms.CheckBox TacDenial37;
        private System.Windows.Forms.CheckBox TacDenial38;
        private System.Windows.Forms.CheckBox TacDenial39;
        private System.Windows.Forms.CheckBox TacDenial40;
        private System.Windows.Forms.CheckBox TacOnline1;
        private System.Windows.Forms.CheckBox TacOnline2;
        private System.Windows.Forms.CheckBox TacOnline3;
        private System.Windows.Forms.CheckBox TacOnline4;
        private System.Windows.Forms.CheckBox TacOnline5;
        private System.Windows.Forms.CheckBox TacOnline6;
        private System.Windows.Forms.CheckBox TacOnline7;
        private System.Windows.Forms.CheckBox TacOnline8;
        private System.Windows.Forms.CheckBox TacOnline9;
        private System.Windows.Forms.CheckBox TacOnline10;
        private System.Windows.Forms.CheckBox TacOnline11;
        private System.Windows.Forms.CheckBox TacOnline12;
        private System.Windows.Forms.CheckBox TacOnline13;
        private System.Windows.Forms.CheckBox TacOnline14;
        private System.Windows.Forms.CheckBox TacOnline15;
        private System.Windows.Forms.CheckBox TacOnline16;
        private System.Windows.Forms.CheckBox TacOnline17;
        private System.Windows.Forms.CheckBox TacOnline18;
        private System.Windows.Forms.CheckBox TacOnline19;
        private System.Windows.Forms.CheckBox TacOnline20;
        private System.Windows.Forms.CheckBox TacOnline21;
        private System.Windows.Forms.CheckBox TacOnline22;
        private System.Windows.Forms.CheckBox TacOnline23;
        private System.Windows.Forms.CheckBox TacOnline24;
        private System.Windows.Forms.CheckBox TacOnline25;
        private System.Windows.Forms.CheckBox TacOnline26;
        private System.Windows.Forms.CheckBox TacOnline27;
        private System.Windows.Forms.CheckBox TacOnline28;
        private System.Windows.Forms.CheckBox TacOnline29;
        private System.Windows.Forms.CheckBox TacOnline30;
        private System.Windows.Forms.CheckBox TacOnline31;
        private System.Windows.Forms.CheckBox TacOnline32;
        private System.Windows.Forms.CheckBox TacOnline33;
        private System.Windows.Forms.CheckBox TacOnline34;
        private System.Windows.Forms.CheckBox TacOnline35;
        private System.Windows.Forms.CheckBox TacOnline36;
        private System.Windows.Forms.CheckBox TacOnline37;
        private System.Windows.Forms.CheckBox TacOnline38;
        private System.Windows.Forms.CheckBox TacOnline39;
        private System.Windows.Forms.CheckBox TacOnline40;
        /// <summary>
        /// The Iac families mirror the Tac ones name for name: TacOnline12 and IacOnline12 both
        /// exist, and so do all 40 pairs in each of the three kinds. A comparison between the Tac
        /// and Iac sets can therefore pair fields by their numeric suffix.
        /// </summary>
        private System.Windows.Forms.CheckBox IacDefault1;
        private System.Windows.Forms.CheckBox IacDefault2;
        private System.Windows.Forms.CheckBox IacDefault3;
        private System.Windows.Forms.CheckBox IacDefault4;
        private System.Windows.Forms.CheckBox IacDefault5;
        private System.Windows.Forms.CheckBox IacDefault6;
        private System.Windows.Forms.CheckBox IacDefault7;
        private System.Windows.Forms.CheckBox IacDefault8;
        private System.Windows.Forms.CheckBox IacDefault9;
        private System.Windows.Forms.CheckBox IacDefault10;
        private System.Windows.Forms.CheckBox IacDefault11;
        private System.Windows.Forms.CheckBox IacDefault12;
        private System.Windows.Forms.CheckBox IacDefault13;
        private System.Windows.Forms.CheckBox IacDefault14;
        private System.Windows.Forms.CheckBox IacDefault15;
        private System.Windows.Forms.CheckBox IacDefault16;
        private System.Windows.Forms.CheckBox IacDefault17;
        private System.Windows.Forms.CheckBox IacDefault18;
        private System.Windows.Forms.CheckBox IacDefault19;
        private System.Windows.Forms.CheckBox IacDefault20;
        private System.Windows.Forms.CheckBox IacDefault21;
        private System.Windows.Forms.CheckBox IacDefault22;
        private System.Windows.Forms.CheckBox IacDefault23;
        private System.Windows.Forms.CheckBox IacDefault24;
        private System.Windows.Forms.CheckBox IacDefault25;
        private System.Windows.Forms.CheckBox IacDefault26;
        private System.Windows.Forms.CheckBox IacDefault27;
        private System.Windows.Forms.CheckBox IacDefault28;
        private System.Windows.Forms.CheckBox IacDefault29;
        private System.Windows.Forms.CheckBox IacDefault30;
        private System.Windows.Forms.CheckBox IacDefault31;
        private System.Windows.Forms.CheckBox IacDefault32;
        private System.Windows.Forms.CheckBox IacDefault33;
        private System.Windows.Forms.CheckBox IacDefault34;
        private System.Windows.Forms.CheckBox IacDefault35;
        private System.Windows.Forms.CheckBox IacDefault36;
        private System.Windows.Forms.CheckBox IacDefault37;
        private System.Windows.Forms.CheckBox IacDefault38;
        private System.Windows.Forms.CheckBox IacDefault39;
        private System.Windows.Forms.CheckBox IacDefault40;
        private System.Windows.Forms.CheckBox IacDenial1;
        private System.Windows.Forms.CheckBox IacDenial2;
        private System.Windows.Forms.CheckBox IacDenial3;
        private System.Windows.Forms.CheckBox IacDenial4;
        private System.Windows.Forms.CheckBox IacDenial5;
        private System.Windows.Forms.CheckBox IacDenial6;
        private System.Windows.Forms.CheckBox IacDenial7;
        private System.Windows.Forms.CheckBox IacDenial8;
        private System.Windows.Forms.CheckBox IacDenial9;
        private System.Windows.Forms.CheckBox IacDenial10;
        private System.Windows.Forms.CheckBox IacDenial11;
        private System.Windows.Forms.CheckBox IacDenial12;
        private System.Windows.Forms.CheckBox IacDenial13;
        private System.Windows.Forms.CheckBox IacDenial14;
        private System.Windows.Forms.CheckBox IacDenial15;
        private System.Windows.Forms.CheckBox IacDenial16;
        private System.Windows.Forms.CheckBox IacDenial17;
        private System.Windows.Forms.CheckBox IacDenial18;
        private System.Windows.Forms.CheckBox IacDenial19;
        private System.Windows.Forms.CheckBox IacDenial20;
        private System.Windows.Forms.CheckBox IacDenial21;
        private System.Windows.Forms.CheckBox IacDenial22;
        private System.Windows.Forms.CheckBox IacDenial23;
        private System.Windows.Forms.CheckBox IacDenial24;
        private System.Windows.Forms.CheckBox IacDenial25;
        private System.Windows.Forms.CheckBox IacDenial26;
        private System.Windows.Forms.CheckBox IacDenial27;
        private System.Windows.Forms.CheckBox IacDenial28;
        private System.Windows.Forms.CheckBox IacDenial29;
        private System.Windows.Forms.CheckBox IacDenial30;
        private System.Windows.Forms.CheckBox IacDenial31;
        private System.Windows.Forms.CheckBox IacDenial32;
        private System.Windows.Forms.CheckBox IacDenial33;
        private System.Windows.Forms.CheckBox IacDenial34;
        private System.Windows.Forms.CheckBox IacDenial35;
        private System.Windows.Forms.CheckBox IacDenial36;
        private System.Windows.Forms.CheckBox IacDenial37;
        private System.Windows.Forms.CheckBox IacDenial38;
        private System.Windows.Forms.CheckBox IacDenial39;
        private System.Windows.Forms.CheckBox IacDenial40;
        private System.Windows.Forms.CheckBox IacOnline1;
        private System.Windows.Forms.CheckBox IacOnline2;
        private System.Windows.Forms.CheckBox IacOnline3;
        private System.Windows.Forms.CheckBox IacOnline4;
        private System.Windows.Forms.CheckBox IacOnline5;
        private System.Windows.Forms.CheckBox IacOnline6;
        private System.Windows.Forms.CheckBox IacOnline7;
        private System.Windows.Forms.CheckBox IacOnline8;
        private System.Windows.Forms.CheckBox IacOnline9;
        private System.Windows.Forms.CheckBox IacOnline10;
        private System.Windows.Forms.CheckBox IacOnline11;
        private System.Windows.Forms.CheckBox IacOnline12;
        private System.Windows.Forms.CheckBox IacOnline13;
        private System.Windows.Forms.CheckBox IacOnline14;
        private System.Windows.Forms.CheckBox IacOnline15;
        private System.Windows.Forms.CheckBox IacOnline16;
        private System.Windows.Forms.CheckBox IacOnline17;
        private System.Windows.Forms.CheckBox IacOnline18;
        private System.Windows.Forms.CheckBox IacOnline19;
        private System.Windows.Forms.CheckBox IacOnline20;
        private System.Windows.Forms.CheckBox IacOnline21;
        private System.Windows.Forms.CheckBox IacOnline22;
        private System.Windows.Forms.CheckBox IacOnline23;
        private System.Windows.Forms.CheckBox IacOnline24;
        private System.Windows.Forms.CheckBox IacOnline25;
        private System.Windows.Forms.CheckBox IacOnline26;
        private System.Windows.Forms.CheckBox IacOnline27;
        private System.Windows.Forms.CheckBox IacOnline28;
        private System.Windows.Forms.CheckBox IacOnline29;
        private System.Windows.Forms.CheckBox IacOnline30;
        private System.Windows.Forms.CheckBox IacOnline31;
        private System.Windows.Forms.CheckBox IacOnline32;
        private System.Windows.Forms.CheckBox IacOnline33;
        private System.Windows.Forms.CheckBox IacOnline34;
        private System.Windows.Forms.CheckBox IacOnline35;
        private System.Windows.Forms.CheckBox IacOnline36;
        private System.Windows.Forms.CheckBox IacOnline37;
        private System.Windows.Forms.CheckBox IacOnline38;
        private System.Windows.Forms.CheckBox IacOnline39;
        private System.Windows.Forms.CheckBox IacOnline40;
        /// <summary>
        /// TVRterminal has the same count as each Tac and Iac family. Any suffix from 1 to 40
        /// therefore names an existing field in all seven families, and 0 or 41 names none.
        /// </summary>
        private System.Windows.Forms.CheckBox TVRterminal1;
        private System.Windows.Forms.CheckBox TVRterminal2;
        private System.Windows.Forms.CheckBox TVRterminal3;
        private System.Windows.Forms.CheckBox TVRterminal4;
        private System.Windows.Forms.CheckBox TVRterminal5;
        private System.Windows.Forms.CheckBox TVRterminal6;
        private System.Windows.Forms.CheckBox TVRterminal7;
        private System.Windows.Forms.CheckBox TVRterminal8;
        private System.Windows.Forms.CheckBox TVRterminal9;
        private System.Windows.Forms.CheckBox TVRterminal10;
        private System.Windows.Forms.CheckBox TVRterminal11;
        private System.Windows.Forms.CheckBox TVRterminal12;
        private System.Windows.Forms.CheckBox TVRterminal13;
        private System.Windows.Forms.CheckBox TVRterminal14;
        private System.Windows.Forms.CheckBox TVRterminal15;
        private System.Windows.Forms.CheckBox TVRterminal16;
        private System.Windows.Forms.CheckBox TVRterminal17;
        private System.Windows.Forms.CheckBox TVRterminal18;
        private System.Windows.Forms.CheckBox TVRterminal19;
        private System.Windows.Forms.CheckBox TVRterminal20;
        private System.Windows.Forms.CheckBox TVRterminal21;
        private System.Windows.Forms.CheckBox TVRterminal22;
        private System.Windows.Forms.CheckBox TVRterminal23;
        private System.Windows.Forms.CheckBox TVRterminal24;
        private System.Windows.Forms.CheckBox TVRterminal25;
        private System.Windows.Forms.CheckBox TVRterminal26;
        private System.Windows.Forms.CheckBox TVRterminal27;
        private System.Windows.Forms.CheckBox TVRterminal28;
        private System.Windows.Forms.CheckBox TVRterminal29;
        private System.Windows.Forms.CheckBox TVRterminal30;
        private System.Windows.Forms.CheckBox TVRterminal31;
        private System.Windows.Forms.CheckBox TVRterminal32;
        private System.Windows.Forms.CheckBox TVRterminal33;
        private System.Windows.Forms.CheckBox TVRterminal34;
        private System.Windows.Forms.CheckBox TVRterminal35;
        private System.Windows.Forms.CheckBox TVRterminal36;
        private System.Windows.Forms.CheckBox TVRterminal37;
        private System.Windows.Forms.CheckBox TVRterminal38;
        private System.Windows.Forms.CheckBox TVRterminal39;
        private System.Windows.Forms.CheckBox TVRterminal40;
        private System.Windows.Forms.Label labelATR;
        private System.Windows.Forms.Button buttonRetrait;
        private System.Windows.Forms.Button buttonDepot;
        private System.Windows.Forms.Button buttonTransfert;
        private System.Windows.Forms.Button buttonVirement;
        private System.Windows.Forms.Button buttonHome;
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Touche0 to Touche9, DoubleZero, Virgule, ToucheStop, ToucheValid and ToucheCorrige make
        /// 15 keypad buttons. Their order of declaration has no effect at run time. Where the typed
        /// digits end up is decided by Choix_transaction, not by which button raised the event.
        /// </summary>
        private System.Windows.Forms.Button Touche1;
        private System.Windows.Forms.Button Touche2;
        private System.Windows.Forms.Button Touche3;
        private System.Windows.Forms.Button Touche4;
        private System.Windows.Forms.Button Touche5;
        private System.Windows.Forms.Button Touche6;
        private System.Windows.Forms.Button Touche7;
        private System.Windows.Forms.Button Touche8;
        private System.Windows.Forms.Button Touche9;
        private System.Windows.Forms.Button Touche0;
        /// <summary>
        /// There are six Add_/Del_ button pairs, for 10000, 5000, 2500, 2000, 1000 and 500, each
        /// amount taken from its field name. The L…_FCFA and LN…_FCFA labels repeat the same six
        /// amounts. No field ties a button to its label, so any count or total shown must be
        /// written explicitly by the code that handles the click.
        /// </summary>
        private System.Windows.Forms.Button Add_10000;
        private System.Windows.Forms.Button Del_10000;
        private System.Windows.Forms.Button Del_5000;
        private System.Windows.Forms.Button Add_5000;
        private System.Windows.Forms.Button Del_2500;
        private System.Windows.Forms.Button Add_2500;
        private System.Windows.Forms.Button Del_2000;
        private System.Windows.Forms.Button Add_2000;
        private System.Windows.Forms.Button Del_1000;
        private System.Windows.Forms.Button Add_1000;
        private System.Windows.Forms.Button Del_500;
        private System.Windows.Forms.Button Add_500;
        private System.Windows.Forms.Button ToucheStop;
        private System.Windows.Forms.Button Virgule;
        private System.Windows.Forms.Button DoubleZero;
        private System.Windows.Forms.Button ToucheValid;
        private System.Windows.Forms.Button ToucheCorrige;
        /// <summary>
        /// The tree, the tab control and its six tab pages are independent references. A page shows
        /// inside tabControlApdu only once it is added to that control's TabPages collection.
        /// </summary>
        private System.Windows.Forms.TreeView TreeView1;
        private System.Windows.Forms.TabControl tabControlApdu;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.TabPage tabPage9;
        private System.Windows.Forms.Label labelP1;
        private System.Windows.Forms.Label labelTag;
        private System.Windows.Forms.Label labelLen;
        private System.Windows.Forms.Label Compte_Crediter;
        private System.Windows.Forms.TextBox Compte_Crediter_box;
        /// <summary>
        /// The two grids are separate controls. Rebinding or clearing one leaves the rows of the
        /// other as they were.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGrid_base;
        private System.Windows.Forms.DataGridView dataGrid_base_charge;
        private System.Windows.Forms.Label labelTotal;
        private System.Windows.Forms.Label labelValueHex;
        private System.Windows.Forms.Label labelValueAscii;
        private System.Windows.Forms.Label labelProtocolT0;
        private System.Windows.Forms.Label Description_T;
        private System.Windows.Forms.Label TVR_T;
        private System.Windows.Forms.Label TAC_T;
        private System.Windows.Forms.Label IAC_T;
        private System.Windows.Forms.Label Denial_I;
        private System.Windows.Forms.Label Default_I;
        private System.Windows.Forms.Label Online_I;
        private System.Windows.Forms.Label Denial_T;
        private System.Windows.Forms.Label Default_T;
        private System.Windows.Forms.Label Online_T;
        /// <summary>
        /// These are five numbered labels, the same count as the CVR1 to CVR5 blocks, the CVM, Cond
        /// and Stop rows, and the 5 × 8 split of each 40-box family.
        /// </summary>
        private System.Windows.Forms.Label Octet1_TVR;
        private System.Windows.Forms.Label Octet2_TVR;
        private System.Windows.Forms.Label Octet3_TVR;
        private System.Windows.Forms.Label Octet4_TVR;
        private System.Windows.Forms.Label Octet5_TVR;
        private System.Windows.Forms.TextBox CompteTextBox;
        private System.Windows.Forms.TextBox Total_billet;
        private System.Windows.Forms.TextBox StepNextTextBox;
        private System.Windows.Forms.TextBox StepNowTextBox;
        private System.Windows.Forms.TextBox TicketTextBox;
        /// <summary>
        /// The five CVM_Description boxes match the five CVM, Cond and Stop fields by suffix, so
        /// index 1 to 5 is valid in all four families.
        /// </summary>
        private System.Windows.Forms.TextBox CVM_Description1;
        private System.Windows.Forms.TextBox CVM_Description2;
        private System.Windows.Forms.TextBox CVM_Description3;
        private System.Windows.Forms.TextBox CVM_Description4;
        private System.Windows.Forms.TextBox CVM_Description5;
        /// <summary>
        /// AUC_Description and AIP_Description each hold 16 boxes, which is 2 × 8. A four-digit hex
        /// value expands to 16 binary digits, one per box.
        /// </summary>
        private System.Windows.Forms.TextBox AUC_Description1;
        private System.Windows.Forms.TextBox AUC_Description2;
        private System.Windows.Forms.TextBox AUC_Description3;
        private System.Windows.Forms.TextBox AUC_Description4;
        private System.Windows.Forms.TextBox AUC_Description5;
        private System.Windows.Forms.TextBox AUC_Description6;
        private System.Windows.Forms.TextBox AUC_Description7;
        private System.Windows.Forms.TextBox AUC_Description8;
        private System.Windows.Forms.TextBox AUC_Description9;
        private System.Windows.Forms.TextBox AUC_Description10;
        private System.Windows.Forms.TextBox AUC_Description11;
        private System.Windows.Forms.TextBox AUC_Description12;
        private System.Windows.Forms.TextBox AUC_Description13;
        private System.Windows.Forms.TextBox AUC_Description14;
        private System.Windows.Forms.TextBox AUC_Description15;
        private System.Windows.Forms.TextBox AUC_Description16;
        private System.Windows.Forms.TextBox AIP_Description1;
        private System.Windows.Forms.TextBox AIP_Description2;
        private System.Windows.Forms.TextBox AIP_Description3;
        private System.Windows.Forms.TextBox AIP_Description4;
        private System.Windows.Forms.TextBox AIP_Description5;
        private System.Windows.Forms.TextBox AIP_Description6;
        private System.Windows.Forms.TextBox AIP_Description7;
        private System.Windows.Forms.TextBox AIP_Description8;
        private System.Windows.Forms.TextBox AIP_Description9;
        private System.Windows.Forms.TextBox AIP_Description10;
        private System.Windows.Forms.TextBox AIP_Description11;
        private System.Windows.Forms.TextBox AIP_Description12;
        private System.Windows.Forms.TextBox AIP_Description13;
        private System.Windows.Forms.TextBox AIP_Description14;
        private System.Windows.Forms.TextBox AIP_Description15;
        private System.Windows.Forms.TextBox AIP_Description16;
        private System.Windows.Forms.TextBox AFL_Description;
        /// <summary>
        /// Description1 to Description40 has the same count and numbering as each check-box family
        /// above, so the suffix N of a check box always has a matching DescriptionN.
        /// </summary>
        private System.Windows.Forms.TextBox Description1;
        private System.Windows.Forms.TextBox Description2;
        private System.Windows.Forms.TextBox Description3;
        private System.Windows.Forms.TextBox Description4;
        private System.Windows.Forms.TextBox Description5;
        private System.Windows.Forms.TextBox Description6;
        private System.Windows.Forms.TextBox Description7;
        private System.Windows.Forms.TextBox Description8;
        private System.Windows.Forms.TextBox Description9;
        private System.Windows.Forms.TextBox Description10;
        private System.Windows.Forms.TextBox Description11;
        private System.Windows.Forms.TextBox Description12;
        private System.Windows.Forms.TextBox Description13;
        private System.Windows.Forms.TextBox Description14;
        private System.Windows.Forms.TextBox Description15;
        private System.Windows.Forms.TextBox Description16;
        private System.Windows.Forms.TextBox Description17;
        private System.Windows.Forms.TextBox Description18;
        private System.Windows.Forms.TextBox Description19;
        private System.Windows.Forms.TextBox Description20;
        private System.Windows.Forms.TextBox Description21;
        private System.Windows.Forms.TextBox Description22;
        private System.Windows.Forms.TextBox Description23;
        private System.Windows.Forms.TextBox Description24;
        private System.Windows.Forms.TextBox Description25;
        private System.Windows.Forms.TextBox Description26;
        private System.Windows.Forms.TextBox Description27;
        private System.Windows.Forms.TextBox Description28;
        private System.Windows.Forms.TextBox Description29;
        private System.Windows.Forms.TextBox Description30;
        private System.Windows.Forms.TextBox Description31;
        private System.Windows.Forms.TextBox Description32;
        private System.Windows.Forms.TextBox Description33;
        private System.Windows.Forms.TextBox Description34;
        private System.Windows.Forms.TextBox Description35;
        private System.Windows.Forms.TextBox Description36;
        private System.Windows.Forms.TextBox Description37;
        private System.Windows.Forms.TextBox Description38;
        private System.Windows.Forms.TextBox Description39;
        private System.Windows.Forms.TextBox Description40;
        /// <summary>
        /// Each CVR block is eight bit boxes plus one box for the whole value. A byte such as 0x05
        /// has only three significant binary digits, 101. Filling all eight boxes therefore needs
        /// the text padded to 00000101, for example with Convert.ToString(value, 2).PadLeft(8,
        /// '0'). Without padding, the leading boxes would get nothing.
        /// </summary>
        private System.Windows.Forms.TextBox CVR1_bit1;
        private System.Windows.Forms.TextBox CVR1_bit2;
        private System.Windows.Forms.TextBox CVR1_bit3;
        private System.Windows.Forms.TextBox CVR1_bit4;
        private System.Windows.Forms.TextBox CVR1_bit5;
        private System.Windows.Forms.TextBox CVR1_bit6;
        private System.Windows.Forms.TextBox CVR1_bit7;
        private System.Windows.Forms.TextBox CVR1_bit8;
        private System.Windows.Forms.TextBox CVR1;
        private System.Windows.Forms.TextBox CVR2_bit1;
        private System.Windows.Forms.TextBox CVR2_bit2;
        private System.Windows.Forms.TextBox CVR2_bit3;
        private System.Windows.Forms.TextBox CVR2_bit4;
        private System.Windows.Forms.TextBox CVR2_bit5;
        private System.Windows.Forms.TextBox CVR2_bit6;
        private System.Windows.Forms.TextBox CVR2_bit7;
        private System.Windows.Forms.TextBox CVR2_bit8;
        private System.Windows.Forms.TextBox CVR2;
        private System.Windows.Forms.TextBox CVR3_bit1;
        private System.Windows.Forms.TextBox CVR3_bit2;
        private System.Windows.Forms.TextBox CVR3_bit3;
        private System.Windows.Forms.TextBox CVR3_bit4;
        private System.Windows.Forms.TextBox CVR3_bit5;
        private System.Windows.Forms.TextBox CVR3_bit6;
        private System.Windows.Forms.TextBox CVR3_bit7;
        private System.Windows.Forms.TextBox CVR3_bit8;
        private System.Windows.Forms.TextBox CVR3;
        private System.Windows.Forms.TextBox CVR4_bit1;
        private System.Windows.Forms.TextBox CVR4_bit2;
        private System.Windows.Forms.TextBox CVR4_bit3;
        private System.Windows.Forms.TextBox CVR4_bit4;
        private System.Windows.Forms.TextBox CVR4_bit5;
        private System.Windows.Forms.TextBox CVR4_bit6;
        private System.Windows.Forms.TextBox CVR4_bit7;
        private System.Windows.Forms.TextBox CVR4_bit8;
        private System.Windows.Forms.TextBox CVR4;
        private System.Windows.Forms.TextBox CVR5_bit1;
        private System.Windows.Forms.TextBox CVR5_bit2;
        private System.Windows.Forms.TextBox CVR5_bit3;
        private System.Windows.Forms.TextBox CVR5_bit4;
        private System.Windows.Forms.TextBox CVR5_bit5;
        private System.Windows.Forms.TextBox CVR5_bit6;
        private System.Windows.Forms.TextBox CVR5_bit7;
        private System.Windows.Forms.TextBox CVR5_bit8;
        private System.Windows.Forms.TextBox CVR5;
        /// <summary>
        /// CVM1 to CVM5 pair with Cond1 to Cond5 by suffix, giving five rows that line up with
        /// Stop1 to Stop5 and the CVM_Description boxes.
        /// </summary>
        private System.Windows.Forms.TextBox CVM1;
        private System.Windows.Forms.TextBox Cond1;
        private System.Windows.Forms.TextBox CVM2;
        private System.Windows.Forms.TextBox Cond2;
        private System.Windows.Forms.TextBox CVM3;
        private System.Windows.Forms.TextBox Cond3;
        private System.Windows.Forms.TextBox CVM4;
        private System.Windows.Forms.TextBox Cond4;
        private System.Windows.Forms.TextBox CVM5;
        private System.Windows.Forms.TextBox Cond5;
        /// <summary>
        /// X_Montant and Y_Montant are plain text boxes. Their Text is never null but may be empty
        /// or non-numeric, so parsing it needs decimal.TryParse or an equivalent.
        /// </summary>
        private System.Windows.Forms.TextBox X_Montant;
        private System.Windows.Forms.TextBox Y_Montant;
        private System.Windows.Forms.Label Lab_Y_Montant;
        private System.Windows.Forms.Label Lab_X_Montant;
        private System.Windows.Forms.Label Stop1;
        private System.Windows.Forms.Label Stop2;
        private System.Windows.Forms.Label Stop3;
        private System.Windows.Forms.Label Stop4;
        private System.Windows.Forms.Label Stop5;
        private System.Windows.Forms.TextBox EcranTextBox;
        /// <summary>
        /// ValueFirst_Generate, Value2_Generate and Value_Server each sit next to a combo box and a
        /// label whose names carry the same stem. The pairing is by name only.
        /// </summary>
        private System.Windows.Forms.TextBox ValueFirst_Generate;
        private System.Windows.Forms.TextBox Value2_Generate;
        private System.Windows.Forms.TextBox Value_Server;
        /// <summary>
        /// There is one text box per command field: Cla, Ins, P1, P2, Lc, Datain and Le. Lc counts
        /// bytes of data, not characters. For example, the text "12 34 56" is 8 characters but 3
        /// bytes, so its Lc is 03.
        /// </summary>
        private System.Windows.Forms.TextBox ClatextBox;
        private System.Windows.Forms.TextBox LetextBox;
        private System.Windows.Forms.TextBox InstextBox;
        private System.Windows.Forms.TextBox P1textBox;
        private System.Windows.Forms.TextBox DataintextBox;
        private System.Windows.Forms.TextBox P2textBox;
        private System.Windows.Forms.TextBox LctextBox;
        private System.Windows.Forms.Label labelLe;
        private System.Windows.Forms.Label labelDatain;
        private System.Windows.Forms.Label labelLc;
        private System.Windows.Forms.Label labelIns;
        private System.Windows.Forms.Label labelP2;
        private System.Windows.Forms.Label labelCla;
        /// <summary>
        /// comboBox1 and the three named combo boxes start with whatever items they are given.
        /// SelectedIndex is −1 while nothing is chosen, so reading SelectedItem then returns null.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.ComboBox comboBox_firstGenerate;
        private System.Windows.Forms.ComboBox comboBox_Serveur;
        private System.Windows.Forms.ComboBox comboBox_SecondGenerate;
        private System.Windows.Forms.Label Heure_reel;
        private System.Windows.Forms.Label label_firstGenerate;
        private System.Windows.Forms.Label label_SecondGenerate;
        private System.Windows.Forms.Label label_Serveur;
        private System.Windows.Forms.Label L10000_FCFA;
        private System.Windows.Forms.Label L5000_FCFA;
        private System.Windows.Forms.Label L2500_FCFA;
        private System.Windows.Forms.Label L2000_FCFA;
        private System.Windows.Forms.Label L1000_FCFA;
        private System.Windows.Forms.Label L500_FCFA;
        private System.Windows.Forms.Label LN10000_FCFA;
        private System.Windows.Forms.Label LN5000_FCFA;
        private System.Windows.Forms.Label LN2500_FCFA;
        private System.Windows.Forms.Label LN2000_FCFA;
        private System.Windows.Forms.Label LN1000_FCFA;
        private System.Windows.Forms.Label LN500_FCFA;
        /// <summary>
        /// The Nom to Remarques labels and _box text boxes make up one record entry view.
        /// TextBox.Text returns an empty string, never null. Checks for missing input therefore
        /// have to test for empty or whitespace text rather than for null.
        /// </summary>
        private System.Windows.Forms.Label Nom;
        private System.Windows.Forms.Label PreNom;
        private System.Windows.Forms.Label Rangement;
        private System.Windows.Forms.Label Quantite;
        private System.Windows.Forms.Label Total;
        private System.Windows.Forms.Label telephone;
        private System.Windows.Forms.Label Date_entree;
        private System.Windows.Forms.Label CODE_BARRE;
        private System.Windows.Forms.TextBox CODE_BARRE_box;
        private System.Windows.Forms.Label Nom_mod;
        private System.Windows.Forms.Label PreNom_mod;
        private System.Windows.Forms.Label Batiment_mod;
        private System.Windows.Forms.Label Profession_mod;
        private System.Windows.Forms.Label Mail_mod;
        private System.Windows.Forms.Label telephone_mod;
        private System.Windows.Forms.Label Emplacement_parking_mod;
        private System.Windows.Forms.TextBox Nom_box;
        private System.Windows.Forms.TextBox PreNom_box;
        private System.Windows.Forms.TextBox Civilite_box;
        private System.Windows.Forms.TextBox Rangement_box;
        private System.Windows.Forms.TextBox Quantite_box;
        private System.Windows.Forms.TextBox Total_box;
        private System.Windows.Forms.TextBox telephone_box;
        private System.Windows.Forms.TextBox Date_entree_box;
        private System.Windows.Forms.TextBox Recherche_box;
        private System.Windows.Forms.Label ETAT_produit;
        private System.Windows.Forms.TextBox ETAT_produit_box;
        private System.Windows.Forms.Label Date_sortie;
        private System.Windows.Forms.TextBox Date_sortie_box;
        private System.Windows.Forms.Label Remarques;
        private System.Windows.Forms.TextBox Remarques_box;
        /// <summary>
        /// The _mod labels and boxes are a second, separate set from the plain _box set. Writing to
        /// Nom_box_mod does not change Nom_box, and the reverse holds too.
        /// </summary>
        private System.Windows.Forms.TextBox Nom_box_mod;
        private System.Windows.Forms.TextBox PreNom_box_mod;
        private System.Windows.Forms.TextBox Civilite_box_mod;
        private System.Windows.Forms.TextBox Batiment_box_mod;
        private System.Windows.Forms.TextBox Profession_box_mod;
        private System.Windows.Forms.TextBox Mail_box_mod;
        private System.Windows.Forms.TextBox telephone_box_mod;
        private System.Windows.Forms.TextBox Emplacement_parking_box_mod;
        /// <summary>
        /// There are two parallel send panels, one with the _mail suffix. Each has its own sender,
        /// recipient and message boxes, its own button, and its own telephone_box_SMS or
        /// telephone_box_MAIL field, so the two panels keep independent text.
        /// </summary>
        private System.Windows.Forms.TextBox Expediteur;
        private System.Windows.Forms.TextBox Destinataire;
        private System.Windows.Forms.TextBox Message_contenu;
        private System.Windows.Forms.Button Envoi_SMS;
        private System.Windows.Forms.TextBox Expediteur_mail;
        private System.Windows.Forms.TextBox Destinataire_mail;
        private System.Windows.Forms.TextBox Message_contenu_mail;
        private System.Windows.Forms.Button Envoi_mail;
        private System.Windows.Forms.Label Expediteur_label;
        private System.Windows.Forms.Label Destinataire_label;
        private System.Windows.Forms.Label Message_label;
        private System.Windows.Forms.Label Expediteur_label_mail;
        private System.Windows.Forms.Label Destinataire_label_mail;
        private System.Windows.Forms.Label Message_label_mail;
        /// <summary>
        /// These are the action buttons for the record view. Choix_recherche is a combo box whose
        /// SelectedIndex is −1 until the user picks an entry, so code reading it must handle that
        /// case.
        /// </summary>
        private System.Windows.Forms.Button Ajout_Resident;
        private System.Windows.Forms.Button Suppression_articles;
        private System.Windows.Forms.Button Recherche_stock;
        private System.Windows.Forms.ComboBox Choix_recherche;
        private System.Windows.Forms.Button Suppression_button;
        private System.Windows.Forms.TextBox Suppression_box;
        private System.Windows.Forms.TextBox Suppression_box_prenom;
        private System.Windows.Forms.Button Rech_Suppression;
        private System.Windows.Forms.Button Rech_ENOI_SMS;
        private System.Windows.Forms.Button Rech_ENOI_MAIL;
        private System.Windows.Forms.TextBox telephone_box_SMS;
        private System.Windows.Forms.TextBox telephone_box_MAIL;
        private System.Windows.Forms.Button Actualisation;
        private System.Windows.Forms.Label CFA_label;
        /// <summary>
        /// creation_carte and the three recette buttons are ordinary buttons. Any report they start
        /// depends on the handler wired to their Click event.
        /// </summary>
        private System.Windows.Forms.Button creation_carte;
        private System.Windows.Forms.Button buton_recette;
        private System.Windows.Forms.Button buton_recette_mensuelle;
        private System.Windows.Forms.Button buton_recette_mensuelle_totale;
        /// <summary>
        /// Budget, monthly purchases and remaining amount are three separate text boxes, and
        /// nothing here links them. If the remaining amount is shown as budget minus purchases, for
        /// example 100000 − 35000 = 65000, the code must rewrite it whenever either input changes.
        /// </summary>
        private System.Windows.Forms.TextBox textbox_buget_mensuel;
        private System.Windows.Forms.Label label_budget_mensuel;
        private System.Windows.Forms.Label label_budget_mensuel_euro;
        private System.Windows.Forms.TextBox achat_mensuel;
        private System.Windows.Forms.Label label_achat_mensuel;
        private System.Windows.Forms.TextBox textbox_montant_restant;
        private System.Windows.Forms.Label label_montant_restant;
        private System.Windows.Forms.TextBox achat_mensuel_histo;
        /// <summary>
        /// There are ten category buttons, from fruit_legume to entretien. affiche_groupe and
        /// affiche_cat display the chosen group and category. mise_a_jour_table and
        /// reinitialiser_courses are separate buttons with no link to the category buttons except
        /// through their handlers.
        /// </summary>
        private System.Windows.Forms.Button fruit_legume;
        private System.Windows.Forms.Button pate_riz;
        private System.Windows.Forms.Button huiles;
        private System.Windows.Forms.Button surgeles;
        private System.Windows.Forms.Button fromage;
        private System.Windows.Forms.Button viande;
        private System.Windows.Forms.Button boisson;
        private System.Windows.Forms.Button pain;
        private System.Windows.Forms.Button divers;
        private System.Windows.Forms.Button entretien;
        private System.Windows.Forms.TextBox affiche_groupe;
        private System.Windows.Forms.ComboBox affiche_cat;
        private System.Windows.Forms.Button mise_a_jour_table;
        private System.Windows.Forms.Button reinitialiser_courses;

        /// <summary>
        /// The key bytes field is private and null until assigned. Its type matches the Key
        /// parameter of pcscAuth. Passing it while still null sends a null pointer to the native
        /// library.
        /// </summary>
        private byte[] keyAuthDesf;
        /// <summary>
        /// Tick_Counter starts at 0 and is a plain int, so repeated increments without a reset
        /// would eventually pass int.MaxValue and wrap to a negative value.
        /// </summary>
        public int Tick_Counter;
        /// <summary>
        /// This flag is an int, not a bool. Because LECTEUR_BLOQUE is 0, the type default, the flag
        /// equals LECTEUR_BLOQUE before any code assigns it.
        /// </summary>
        public int FlagBloqueAcceslecteur;
        /// <summary>
        /// ResponseAPDU and ResponseAPDUNoSpace are independent strings, and setting one does not
        /// update the other. As an example of the spaced and unspaced forms, "AB CD" becomes
        /// "ABCD", 5 characters down to 4. Both start as null, so calling Replace or Length on them
        /// before assignment throws NullReferenceException.
        /// </summary>
        public string ResponseAPDU;
        public string test_Pin;
        /// <summary>
        /// Each Iac_ string has a binaryIac_ partner. Expanding a hex string to binary gives four
        /// digits per hex digit, so a 10-digit value yields 40 binary digits, the size of each
        /// check-box family. Convert.ToString(x, 2) drops leading zeros, so each hex digit must be
        /// padded to four binary digits for the positions to line up.
        /// </summary>
        public string Iac_Default;
        public string Iac_Denial;
        public string Iac_Online;
        /// <summary>
        /// Cvm_list and CVM_Descript are unrelated strings as declared. Both are null until
        /// written.
        /// </summary>
        public string Cvm_list;
        /// <summary>
        /// AUC_HEX/AUC_Bin and AIP_HEX/AIP_Bin follow the same hex-to-binary pairing. Four hex
        /// digits give 16 binary digits, which matches the 16 description boxes each family has.
        /// </summary>
        public string AUC_HEX;
        public string AIP_HEX;
        public string ResponseAPDUNoSpace;
        /// <summary>
        /// CRYPTO defaults to 0, which matches none of ARQC_Crypto, AAC_Crypto or TC_Crypto. A
        /// comparison chain over those three constants therefore finds no match until CRYPTO is
        /// assigned.
        /// </summary>
        public int CRYPTO;
        /// <summary>
        /// TVR_Temp is private while TVR_Total is public. Both start as null and are only kept
        /// consistent by the code that writes them.
        /// </summary>
        private string TVR_Temp;
        /// <summary>
        /// Server_Select is a plain int with a default of 0. Any range it is meant to cover is not
        /// enforced by the declaration.
        /// </summary>
        public int Server_Select;

        /// <summary>
        /// lastApdu is null until a command object is stored in it, so any replay or display of the
        /// last command must check for null first.
        /// </summary>
        private SpringCardPCSC.CAPDU lastApdu;
        /// <summary>
        /// Both arrays have exactly three entries, so any index from 0 to 2 is valid in either one.
        /// The entries are space-separated hex byte strings: five bytes each in pix_values and nine
        /// in atq_values.
        /// </summary>
        private string[] pix_values = new string[] { "A0 00 00 04 62", "A0 00 00 01 54", "A0 00 00 01 52" };
        private string[] atq_values = new string[] { "BF FF 97 81 F0 FE 67 00 C3", "BF FF 97 81 F1 FE 67 00 C2", "BF FF 97 81 F2 FE 67 00 C1" };
        /// <summary>
        /// TVR_Total is public, so any code holding the form can overwrite it directly, with no
        /// change notification.
        /// </summary>
        public string TVR_Total;
        /// <summary>
        /// The tag_ strings are plain public fields that start as null, and nothing here validates
        /// their format or length.
        /// </summary>
        public string tag_AID;
        public string tag_label;
        /// <summary>
        /// date_locale and heure_locale are strings kept separately from the date_transaction
        /// DateTime field. Updating one does not update the others.
        /// </summary>
        public string date_locale;
        public string heure_locale;
        public string tag_PAN;
        public string tag_expiration;
        public string tag_auto;
        public string tag_montant;
        /// <summary>
        /// Code_Pin and test_Pin are separate strings, and Pin_Counter is a separate int starting
        /// at 0. Nothing here bounds the counter.
        /// </summary>
        public string Code_Pin;
        /// <summary>
        /// Each Cdol string has an L_Cdol partner and a _Temp partner. All six start as null, and
        /// the declarations impose no length relation between them.
        /// </summary>
        public string Cdol1;
        public string Cdol2;
        /// <summary>
        /// montant_temp is a string, not a number, so arithmetic on it needs a parse step that
        /// handles null, empty and non-numeric text.
        /// </summary>
        public string montant_temp;

        public string L_Cdol2;
        public string L_Cdol1;
        /// <summary>
        /// CptAID, CptReadRecord and NbFichiersParAID start at 0, so code that uses them as counts
        /// or indexes must set or reset them before each pass.
        /// </summary>
        public int CptAID;
        public int CptReadRecord;
        public int NbFichiersParAID;
        /// <summary>
        /// P2readPSE and CptRecPSE are private ints starting at 0. Any byte-sized value taken from
        /// them needs a cast, which truncates above 255: (byte)260 is 4.
        /// </summary>
        private int P2readPSE;
        private int CptRecPSE;

        /// <summary>
        /// Every keypad handler compares it: NEUTRE sends the digits to the account number,
        /// Virement to the account to credit, any other value to the amount.
        /// </summary>
        public string Choix_transaction = "NEUTRE";
        /// <summary>
        /// The ticket number drawn by RandomNumber; the tickets print its first 10 characters.
        /// </summary>
        public string numero_ticket;
        /// <summary>
        /// choix_de_recherche and choix_categorie default to 0, which is indistinguishable from an
        /// explicit choice of 0.
        /// </summary>
        public int choix_de_recherche;
        public int choix_categorie;
        /// <summary>
        /// increment and Step are plain ints with no bounds. Step starts at 0 on every new form.
        /// </summary>
        public int increment;
        public int Step;
        public int Pin_Counter;
        /// <summary>
        /// ajout_tempo_charge is a public string that starts as null.
        /// </summary>
        public string ajout_tempo_charge;
        /// <summary>
        /// AUC_Bin and AIP_Bin are the binary partners of AUC_HEX and AIP_HEX. A correctly padded
        /// value is 16 characters long.
        /// </summary>
        public string AUC_Bin;
        public string AIP_Bin;
        public string binaryIac_Default;
        public string binaryIac_Denial;
        public string binaryIac_Online;
        public string Cdol1_Temp;
        public string Cdol2_Temp;
        public string CVM_Descript;
        /// <summary>
        /// date_transaction starts as default(DateTime), which equals DateTime.MinValue. A check
        /// against that value is the only way to tell it has not been set.
        /// </summary>
        public DateTime date_transaction;
        /// <summary>
        /// ARQC_Crypto, AAC_Crypto and TC_Crypto take the distinct values 1, 2 and 3.
        /// TICKET_CHOICE_APPROUVED and LECTEUR_NON_BLOQUE are also 1, so an int holding 1 cannot
        /// show which of these constant sets it came from. Each value must only be compared within
        /// its own set.
        /// </summary>
        public const int ARQC_Crypto = 1;
        public const int AAC_Crypto = 2;
        public const int TC_Crypto = 3;
        /// <summary>
        /// TICKET_CHOICE_APPROUVED is a public const like the others, so callers in other
        /// assemblies hold a copy of the value 1 and need rebuilding if it changes.
        /// </summary>
        public const int TICKET_CHOICE_APPROUVED = 1;

        /// <summary>
        /// The reader chosen in ConfigReaderForm, the channel to its card, and the CLA that
        /// changeCla forces on every later APDU (none while ClaForcee is false).
        /// </summary>
        private string Lecteur;
        /// <summary>
        /// The channel is null until a reader is connected, so every card exchange must check it
        /// first.
        /// </summary>
        private SCardChannel Canal;
        /// <summary>
        /// ClaForcee defaults to false, so no CLA is forced until code explicitly sets it.
        /// </summary>
        private bool ClaForcee;
        /// <summary>
        /// ClaValeur defaults to 0 and only means something while ClaForcee is true. The two fields
        /// should therefore be set together.
        /// </summary>
        private byte ClaValeur;
    }
}
