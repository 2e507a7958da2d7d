/*
 * Lists each byte value from 0x00 to 0xFF as a CLA choice. On OK it hands the selected text to the
 * parent's changeCla.
 */
using System;
using System.Windows.Forms;

namespace SCardTK
{
    public partial class ForceClaForm : Form
    {
        string Cla = "";
        PBCARDForm parent = null;

        public ForceClaForm(PBCARDForm parentFrm)
        {
            InitializeComponent();
            this.parent = parentFrm;
            // Items read like "0x0A", and changeCla receives that string rather than a number.
            for (int i = 0; i < 256; i++)
                comboBoxCla.Items.Add(string.Format("0x{0:X02}", i));
        }

        private void comboBoxCla_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cla = comboBoxCla.SelectedItem.ToString();
        }

        private void butSetCla_Click(object sender, EventArgs e)
        {
            // Cla stays empty until an item is picked, so OK without a selection only closes the
            // form.
            if (Cla != "")
                parent.changeCla(Cla);
            this.Close();
            this.Dispose();
        }
    }
}
