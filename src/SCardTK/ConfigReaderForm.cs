/*
 * Lets the user pick a smart card reader from SCARD.Readers, then restores and saves that choice
 * under a fixed registry key in the local machine hive. The constructor fills the list and selects
 * the first entry. ReadRegister then switches to a stored reader if that reader is still listed,
 * and sets the auto-connect flag. OK hands the chosen name to the calling form through SetReader
 * and writes the settings back. If the form was built closable, closing it any other way also
 * closes the calling form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
using SpringCardPCSC;

namespace SCardTK
{
    public partial class ConfigReaderForm : Form
    {
        public PBCARDForm parentWnd;
        public string ReaderName = "";
        /// <summary>
        /// When true, dismissing this form without OK closes the parent window too.
        /// </summary>
        private bool canClose = true;
        /// <summary>
        /// Set only when an AutoConnect value exists in the registry. It seeds the checkbox.
        /// </summary>
        public bool connect = false;

        public ConfigReaderForm(PBCARDForm CallingWindow, bool Closable)
        {
            InitializeComponent();

            canClose = Closable;
            // Makes OK set DialogResult, so FormClosing can tell a confirmed close from a
            // dismissal.
            buttonOK.DialogResult = DialogResult.OK;
            for (int n = 0; n < SCARD.Readers.Length; n++)
                this.ReadercomboBox.Items.Add(SCARD.Readers[n]);

            if (ReadercomboBox.Items.Count > 0)
            {
                ReadercomboBox.SelectedIndex = 0;
            }
            // Runs after the list is filled, because a stored reader is selected only when it
            // matches an item already present.
            ReadRegister();
            checkBoxAuto.Checked = connect;
            parentWnd = CallingWindow;
        }


        private void ReaderComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also fired by the programmatic selections in the constructor and in reload, which
            // keeps ReaderName in step with the list.
            this.ReaderName = this.ReadercomboBox.SelectedItem.ToString();
        }

        public void ReadRegister()
        {
            try
            {
                // If the key does not exist, OpenSubKey returns null and the next line throws. The
                // empty catch then leaves the first-reader defaults in place.
                RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Pro-Active\\SCardTK");
                string[] names = key.GetValueNames();
                foreach (string n in names)
                {
                    if (n.Contains("Reader"))
                    {
                        if (this.ReadercomboBox.Items.Contains(key.GetValue(n)))
                        {
                            ReadercomboBox.SelectedItem = key.GetValue(n);
                            ReaderName = key.GetValue(n).ToString();
                        }
                    }
                    // Only the presence of this value matters and its contents are never read.
                    // That is why RegisterConfig deletes it rather than storing 0.
                    if (n.Contains("AutoConnect"))
                    {
                        connect = true;
                    }

                }
                key.Close();
            }
            catch (Exception) { }
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            parentWnd.SetReader(this.ReaderName);
            RegisterConfig();
            this.Close();
            this.Dispose();
        }

        private void buttonReload_Click(object sender, EventArgs e)
        {
            this.ReadercomboBox.Items.Clear();
            for (int n = 0; n < SCARD.Readers.Length; n++)
                this.ReadercomboBox.Items.Add(SCARD.Readers[n]);
            // Goes back to the first reader. A choice restored from the registry is not reapplied.
            if (ReadercomboBox.Items.Count > 0) ReadercomboBox.SelectedIndex = 0;
        }

        private void RegisterConfig()
        {
            try
            {
                RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Pro-Active\\SCardTK");
                key.SetValue("Reader", ReaderName);
                if (checkBoxAuto.Checked)
                    key.SetValue("AutoConnect", 1);
                else
                    key.DeleteValue("AutoConnect", false);
                key.Close();
            }
            catch (Exception) { }
        }

        private void ConfigReaderForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With canClose false, this form closes on its own and leaves the parent open.
            if (DialogResult != DialogResult.OK && canClose)
            {
                this.parentWnd.Close();
                this.parentWnd.Dispose();
            }
        }
    }
}
