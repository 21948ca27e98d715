/*
 * Changes the login password. The current password must pass DlgLogin.CheckPassword, and the new
 * one must be non-empty and equal to its repeat. The new password is then encrypted with the Data
 * key and IV and written to the same registry value that CheckPassword reads.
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
    /// Zmiana hasła konfiguratora
    /// </summary>
    public class DlgPswChange : DevExpress.XtraEditors.XtraForm
    {
        private Label _lblOldPassword;
        private Label _lblNewPassword;
        private Label _lblRepeatPassword;
        private TextBox _txtOldPassword;
        private TextBox _txtNewPassword;
        private TextBox _txtRepeatPassword;
        private Button _btnOK;
        private Button _btnCancel;

        public DlgPswChange()
        {
            InitializeComponent();
        }

        private void _btnOK_Click(object sender, EventArgs e)
        {
            string message = null;
            // The checks run in this order, and only the first failure is reported.
            if (!DlgLogin.CheckPassword(_txtOldPassword.Text))
                message = "Nieprawidłowe obecne hasło.";
            else if (string.IsNullOrEmpty(_txtNewPassword.Text))
                message = "Wprowadź nowe hasło.";
            else if (_txtNewPassword.Text != _txtRepeatPassword.Text)
                message = "Nowe hasło i jego powtórzenie są różne.";

            if (message != null)
            {
                MessageWindow.Show("Zmiana hasła", message, MessageBoxButtons.OK, MessageBoxIcon.Warning, this);
                return;
            }

            RegData data = new RegData("Data");
            // The value is written as Binary because CheckPassword reads it with an as byte[]
            // cast, which gives null for any other value kind.
            RegConnection.SaveToRegistry("Data", "Password",
                VerDataCon.SetCryptData(_txtNewPassword.Text, data.GetKey(), data.GetKeySec()), RegistryValueKind.Binary);
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this._lblOldPassword = new System.Windows.Forms.Label();
            this._lblNewPassword = new System.Windows.Forms.Label();
            this._lblRepeatPassword = new System.Windows.Forms.Label();
            this._txtOldPassword = new System.Windows.Forms.TextBox();
            this._txtNewPassword = new System.Windows.Forms.TextBox();
            this._txtRepeatPassword = new System.Windows.Forms.TextBox();
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _lblOldPassword
            // 
            this._lblOldPassword.AutoSize = true;
            this._lblOldPassword.Location = new System.Drawing.Point(12, 19);
            this._lblOldPassword.Name = "_lblOldPassword";
            this._lblOldPassword.Text = "Obecne hasło:";
            // 
            // _lblNewPassword
            // 
            this._lblNewPassword.AutoSize = true;
            this._lblNewPassword.Location = new System.Drawing.Point(12, 47);
            this._lblNewPassword.Name = "_lblNewPassword";
            this._lblNewPassword.Text = "Nowe hasło:";
            // 
            // _lblRepeatPassword
            // 
            this._lblRepeatPassword.AutoSize = true;
            this._lblRepeatPassword.Location = new System.Drawing.Point(12, 75);
            this._lblRepeatPassword.Name = "_lblRepeatPassword";
            this._lblRepeatPassword.Text = "Powtórz hasło:";
            // 
            // _txtOldPassword
            // 
            this._txtOldPassword.Location = new System.Drawing.Point(120, 16);
            this._txtOldPassword.Name = "_txtOldPassword";
            this._txtOldPassword.Size = new System.Drawing.Size(180, 22);
            this._txtOldPassword.TabIndex = 0;
            this._txtOldPassword.UseSystemPasswordChar = true;
            // 
            // _txtNewPassword
            // 
            this._txtNewPassword.Location = new System.Drawing.Point(120, 44);
            this._txtNewPassword.Name = "_txtNewPassword";
            this._txtNewPassword.Size = new System.Drawing.Size(180, 22);
            this._txtNewPassword.TabIndex = 1;
            this._txtNewPassword.UseSystemPasswordChar = true;
            // 
            // _txtRepeatPassword
            // 
            this._txtRepeatPassword.Location = new System.Drawing.Point(120, 72);
            this._txtRepeatPassword.Name = "_txtRepeatPassword";
            this._txtRepeatPassword.Size = new System.Drawing.Size(180, 22);
            this._txtRepeatPassword.TabIndex = 2;
            this._txtRepeatPassword.UseSystemPasswordChar = true;
            // 
            // _btnOK
            // 
            this._btnOK.Location = new System.Drawing.Point(144, 108);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(75, 24);
            this._btnOK.TabIndex = 3;
            this._btnOK.Text = "OK";
            this._btnOK.UseVisualStyleBackColor = true;
            this._btnOK.Click += new System.EventHandler(this._btnOK_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(225, 108);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 24);
            this._btnCancel.TabIndex = 4;
            this._btnCancel.Text = "Anuluj";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // DlgPswChange
            // 
            this.AcceptButton = this._btnOK;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(316, 146);
            this.Controls.Add(this._lblOldPassword);
            this.Controls.Add(this._lblNewPassword);
            this.Controls.Add(this._lblRepeatPassword);
            this.Controls.Add(this._txtOldPassword);
            this.Controls.Add(this._txtNewPassword);
            this.Controls.Add(this._txtRepeatPassword);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._btnCancel);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgPswChange";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zmiana hasła";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
