using System.Windows.Forms;

namespace RainForms
{
    /// <summary>
    /// A borderless form with a drop shadow; the form on top draws its own title bar.
    /// </summary>
    public class ShadowForm : Form
    {
        private const int CS_DROPSHADOW = 0x20000;

        public ShadowForm()
        {
            FormBorderStyle = FormBorderStyle.None;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ClassStyle |= CS_DROPSHADOW;
                return cp;
            }
        }
    }
}
