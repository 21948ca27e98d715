// Zamiennik (stand-in) formularza XtraForm z biblioteki DevExpress, której nie udostępnia żaden rejestr pakietów.
// Zawiera tylko to, czego używa MainWindow: wygląd (kolor tła) i ikonę okna, przeniesione na zwykły Form.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        private readonly AppearanceObject _appearance = new AppearanceObject();
        private readonly FormIconOptions _iconOptions;

        public XtraForm()
        {
            _iconOptions = new FormIconOptions(this);
        }

        public AppearanceObject Appearance
        {
            get { return _appearance; }
        }

        public FormIconOptions IconOptions
        {
            get { return _iconOptions; }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            if (_appearance.Options.UseBackColor)
            {
                this.BackColor = _appearance.BackColor;
            }
            base.OnHandleCreated(e);
        }
    }

    public class AppearanceObject
    {
        private readonly AppearanceOptions _options = new AppearanceOptions();

        /// <summary>
        /// Unlike DevExpress, setting this leaves UseBackColor off, and the form reads it only at
        /// handle creation.
        /// </summary>
        public Color BackColor { get; set; }

        public AppearanceOptions Options
        {
            get { return _options; }
        }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }

        public bool UseFont { get; set; }
    }

    public class FormIconOptions
    {
        private readonly Form _form;

        public FormIconOptions(Form form)
        {
            _form = form;
        }

        public Icon Icon
        {
            get { return _form.Icon; }
            set { _form.Icon = value; }
        }

        /// <summary>
        /// Only stored; DevExpress shows it as the form icon.
        /// </summary>
        public Image Image { get; set; }
    }
}
