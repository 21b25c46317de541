/*
 * A digit-only entry box that can be swapped for a read-only label in the same spot. KeyDown
 * classifies each key and sets a flag, and the KeyPress that follows for the same key reads it to
 * cancel the character.
 */
using System.Windows.Forms;

namespace PortFlowMonitor
{   
    public partial class MyTextBoxControl : UserControl
    {
        public MyTextBoxControl()
        {
            InitializeComponent();

   
        }

        private bool isEditable = true;
        public bool IsEditable
        {
            get { return isEditable; }
            set
            {
                isEditable = value;
                if (isEditable)
                {
                    // Both panels sit at (0,0) with the same size, so index 0 brings one to the
                    // front and hides the other.
                    basepanel.Controls.SetChildIndex(textpanel, 0);
                }
                else
                { basepanel.Controls.SetChildIndex(labelpanel, 0);  }
            }
        }

        public void setText(string textValue)
        {
            text_value.Text = textValue;
        }

        public string getText()
        {
            return text_value.Text;
        }

        public void setLabel(string textValue)
        {
            label_value.Text = textValue;
        }

        bool nonNumberEntered = false;

        private void text_value_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Set by text_value_KeyDown for this same keystroke.
            if (nonNumberEntered == true)
            {
                // Stop the character from being entered into the control since it is non-numerical.
                e.Handled = true;
            }
        }

        private void text_value_KeyDown(object sender, KeyEventArgs e)
        {
            nonNumberEntered = false;
            // Top-row and numpad digits and Backspace pass; any other key is flagged.
            if(((e.KeyCode >= Keys.D0) && (e.KeyCode <= Keys.D9)) == false)
            {
                if (((e.KeyCode >= Keys.NumPad0) && (e.KeyCode <= Keys.NumPad9)) == false)
                {
                    if (e.KeyCode != Keys.Back)
                    {
                        nonNumberEntered = true;
                    }
                }
            }

            // Shift alone flags even digits, since Shift+D1 would type a symbol.
            if (Keys.Shift == ModifierKeys)
            { nonNumberEntered = true; }
        }

    }
}
