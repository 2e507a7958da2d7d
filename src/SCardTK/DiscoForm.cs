/*
 * Offers four disconnect modes as radio buttons. On OK it passes the checked mode's name as a
 * string to the parent form's SCardTkDisconnect. Cancel closes the form without calling it.
 */
using System;
using System.Windows.Forms;

namespace SCardTK
{
    public partial class DiscoForm : Form
    {
        PBCARDForm parent = null;

        public DiscoForm(PBCARDForm ParentFrm)
        {
            InitializeComponent();
            this.parent = ParentFrm;
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            // The buttons share one container and RESET starts checked, so a single call is made.
            if (choiceEJECT.Checked) parent.SCardTkDisconnect("EJECT");
            if (choiceLEAVE.Checked) parent.SCardTkDisconnect("LEAVE");
            if (choiceRESET.Checked) parent.SCardTkDisconnect("RESET");
            if (choiceUNPOWER.Checked) parent.SCardTkDisconnect("UNPOWER");
            this.Close();
            this.Dispose();
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            this.Close();
            this.Dispose();
        }
    }
}
