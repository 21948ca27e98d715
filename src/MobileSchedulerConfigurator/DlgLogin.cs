/*
 * Login dialog. OK rejects an empty entry, then checks the text with CheckPassword, and closes
 * with DialogResult.OK only on a match. The Cancel button closes with Cancel. DlgPswChange reuses
 * CheckPassword to verify the current password.
 */
using System;
using System.Windows.Forms;

using ABS.WAPRO.IntegrationLibrary;
using ALTETOR_VerDataCon;
using Microsoft.Win32;
using MineLix;

namespace MobileSchedulerConfigurator
{
    /// <summary>
    /// Logowanie do konfiguratora hasłem zapisanym w rejestrze
    /// </summary>
    public class DlgLogin : DevExpress.XtraEditors.XtraForm
    {
        private Label _lblPassword;
        private TextBox _txtPassword;
        private Button _btnOK;
        private Button _btnCancel;

        public DlgLogin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sprawdza hasło z hasłem konfiguratora zapisanym (zaszyfrowanym) w gałęzi Data
        /// </summary>
        public static bool CheckPassword(string password)
        {
            // Supplies the key and IV that were used to encrypt the stored password.
            RegData data = new RegData("Data");
            RegistryKey registry = RegConnection.OpenRegistry("Data", false, false);
            // When the value is missing or is not binary, the as cast yields null and the check
            // fails.
            byte[] value = registry.GetValue("Password") as byte[];
            registry.Close();

            // Short-circuiting skips decryption when no password is stored. The comparison is
            // exact and case-sensitive.
            return value != null && VerDataCon.GetUnCryptData(value, data.GetKey(), data.GetKeySec()) == password;
        }

        private void _btnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(_txtPassword.Text))
            {
                MessageWindow.Show("Logowanie", "Wprowadź hasło.", MessageBoxButtons.OK, MessageBoxIcon.Warning, this);
                return;
            }

            if (!CheckPassword(_txtPassword.Text))
            {
                MessageWindow.Show("Logowanie", "Nieprawidłowe hasło.", MessageBoxButtons.OK, MessageBoxIcon.Error, this);
                _txtPassword.SelectAll();
                _txtPassword.Focus();
                return;
            }

            // Setting DialogResult closes the modal form.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this._lblPassword = new System.Windows.Forms.Label();
            this._txtPassword = new System.Windows.Forms.TextBox();
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _lblPassword
            // 
            this._lblPassword.AutoSize = true;
            this._lblPassword.Location = new System.Drawing.Point(12, 19);
            this._lblPassword.Name = "_lblPassword";
            this._lblPassword.Text = "Hasło:";
            // 
            // _txtPassword
            // 
            this._txtPassword.Location = new System.Drawing.Point(80, 16);
            this._txtPassword.Name = "_txtPassword";
            this._txtPassword.Size = new System.Drawing.Size(200, 22);
            this._txtPassword.TabIndex = 0;
            this._txtPassword.UseSystemPasswordChar = true;
            // 
            // _btnOK
            // 
            this._btnOK.Location = new System.Drawing.Point(124, 52);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(75, 24);
            this._btnOK.TabIndex = 1;
            this._btnOK.Text = "OK";
            this._btnOK.UseVisualStyleBackColor = true;
            this._btnOK.Click += new System.EventHandler(this._btnOK_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(205, 52);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 24);
            this._btnCancel.TabIndex = 2;
            this._btnCancel.Text = "Anuluj";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // DlgLogin
            // 
            this.AcceptButton = this._btnOK;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(296, 90);
            this.Controls.Add(this._lblPassword);
            this.Controls.Add(this._txtPassword);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._btnCancel);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WAPRO Mobile Konfigurator integracji - logowanie";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
