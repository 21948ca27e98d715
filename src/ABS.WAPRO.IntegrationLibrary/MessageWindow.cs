/*
 * Modal message dialog used in place of MessageBox. The static Show overloads create the window,
 * set its icon, text and buttons, then call the instance Show. That method sizes the form around
 * the wrapped text and returns the DialogResult of the button that closed it. YesNo yields two
 * buttons, and every other MessageBoxButtons value yields a single OK. The using block disposes
 * the window once ShowDialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ABS.WAPRO.IntegrationLibrary
{
    /// <summary>
    /// Okno komunikatu z ikoną, treścią i dowolnymi przyciskami
    /// </summary>
    public class MessageWindow : Form
    {
        private PictureBox _pictureIcon;
        private Label _lblMessage;
        private FlowLayoutPanel _panelButtons;

        public MessageWindow()
        {
            InitializeComponent();
        }

        public static DialogResult Show(string caption, string text, MessageBoxIcon icon)
        {
            // Passing a null owner makes the window center on the screen.
            return Show(caption, text, MessageBoxButtons.OK, icon, null);
        }

        public static DialogResult Show(string caption, string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(caption, text, buttons, icon, null);
        }

        public static DialogResult Show(string caption, string text, MessageBoxButtons buttons, MessageBoxIcon icon, IWin32Window owner)
        {
            using (MessageWindow messageWindow = new MessageWindow())
            {
                messageWindow.SetIcon(icon);
                messageWindow.AddMessage(text);
                if (buttons == MessageBoxButtons.YesNo)
                {
                    // No is added first, and the right-to-left flow puts it rightmost with Yes to
                    // its left. Being first, No also becomes the AcceptButton, so Enter answers
                    // No.
                    messageWindow.AddButton("Nie", DialogResult.No);
                    messageWindow.AddButton("Tak", DialogResult.Yes);
                }
                else
                {
                    messageWindow.AddButton("OK", DialogResult.OK);
                }
                return messageWindow.Show(caption, owner);
            }
        }

        public void SetIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error:
                    _pictureIcon.Image = SystemIcons.Error.ToBitmap();
                    break;
                case MessageBoxIcon.Warning:
                    _pictureIcon.Image = SystemIcons.Warning.ToBitmap();
                    break;
                case MessageBoxIcon.Question:
                    _pictureIcon.Image = SystemIcons.Question.ToBitmap();
                    break;
                case MessageBoxIcon.Information:
                    _pictureIcon.Image = SystemIcons.Information.ToBitmap();
                    break;
                default:
                    // None, and any icon value not listed above, leaves the icon area empty.
                    _pictureIcon.Image = null;
                    break;
            }
        }

        public void AddMessage(string message)
        {
            _lblMessage.Text = message;
        }

        /// <summary>
        /// Dodaje przycisk; kolejne przyciski układane są od prawej do lewej
        /// </summary>
        public void AddButton(string text, DialogResult result)
        {
            Button button = new Button();
            button.Size = new Size(80, 25);
            button.Text = text;
            button.DialogResult = result;
            button.UseVisualStyleBackColor = true;
            _panelButtons.Controls.Add(button);
            // Only the first button added becomes the AcceptButton.
            if (_panelButtons.Controls.Count == 1)
            {
                this.AcceptButton = button;
            }
        }

        public DialogResult Show(string caption, IWin32Window owner)
        {
            this.Text = caption;
            // Text wraps at 400 pixels wide and grows downward. The label starts at x = 60, so
            // 400-pixel-wide text gives a client width of 60 + 400 + 16 = 476.
            _lblMessage.Size = TextRenderer.MeasureText(_lblMessage.Text, _lblMessage.Font, new Size(400, 0), TextFormatFlags.WordBreak);
            // The height is the lower of the label or icon bottoms plus 16, plus the 44-pixel
            // button panel. One short line gives 48 + 16 + 44 = 108, and MinimumSize can still
            // enlarge the form.
            this.ClientSize = new Size(_lblMessage.Right + 16, Math.Max(_lblMessage.Bottom, _pictureIcon.Bottom) + 16 + _panelButtons.Height);
            if (owner == null)
            {
                // With no owner, the CenterParent position set in the designer is replaced by
                // centering on the screen.
                this.StartPosition = FormStartPosition.CenterScreen;
                return ShowDialog();
            }
            return ShowDialog(owner);
        }

        private void InitializeComponent()
        {
            this._pictureIcon = new System.Windows.Forms.PictureBox();
            this._lblMessage = new System.Windows.Forms.Label();
            this._panelButtons = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this._pictureIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // _pictureIcon
            // 
            this._pictureIcon.Location = new System.Drawing.Point(16, 16);
            this._pictureIcon.Name = "_pictureIcon";
            this._pictureIcon.Size = new System.Drawing.Size(32, 32);
            this._pictureIcon.TabStop = false;
            // 
            // _lblMessage
            // 
            this._lblMessage.Location = new System.Drawing.Point(60, 16);
            this._lblMessage.Name = "_lblMessage";
            // 
            // _panelButtons
            // 
            this._panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._panelButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this._panelButtons.Name = "_panelButtons";
            this._panelButtons.Size = new System.Drawing.Size(300, 44);
            this._panelButtons.Padding = new System.Windows.Forms.Padding(8);
            // 
            // MessageWindow
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._pictureIcon);
            this.Controls.Add(this._lblMessage);
            this.Controls.Add(this._panelButtons);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 140);
            this.Name = "MessageWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this._pictureIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
