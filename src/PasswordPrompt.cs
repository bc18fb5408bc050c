using System.Windows.Forms;

namespace RainDoll
{
    /// <summary>
    /// Asks for the encryption key; the key is set only when the dialog closes with OK.
    /// </summary>
    public partial class PasswordPrompt : Form
    {
        public PasswordPrompt()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The key that was typed
        /// </summary>
        public string Password
        {
            get { return passwordBox.Text; }
        }
    }
}
