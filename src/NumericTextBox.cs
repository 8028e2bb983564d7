/*
 * A text box for signed numbers with a comma decimal separator. Key presses are filtered as they
 * are typed, and every text change strips dots from both sides of the comma. Leaving the control
 * puts zero in an empty integer part.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Norvelia
{
    class NumericTextBox : System.Windows.Forms.TextBox
    {
        /// <summary>
        /// Only this character is accepted as the decimal separator, and dots are removed as
        /// grouping marks.
        /// </summary>
        private const char DecimalChar = ',';
        public NumericTextBox()
        {
            Text = "0";
            this.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        }

        protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
        {
            if (Char.IsControl(e.KeyChar))
            {
                // Character 22 is Ctrl+V, so keyboard paste is swallowed while other control keys
                // such as Backspace still pass.
                if ((char)22 == e.KeyChar)
                {
                    e.Handled = true;
                }
            }
            else if (Char.IsDigit(e.KeyChar))
            {
            }
            else if ('-' == e.KeyChar)
            {
                // Minus toggles a leading sign instead of being inserted. The caret keeps its
                // distance from the end, so in "12|3" it stays before the 3 in "-123".
                int PosFromEnd = this.TextLength - this.SelectionStart;
                e.Handled = true;
                if (this.Text.Length > 0)
                {
                    if (this.Text[0] == '-')
                        this.Text = this.Text.Substring(1);
                    else
                        this.Text = '-' + this.Text;
                }
                else
                    this.Text = '-'.ToString();

                this.SelectionStart = Math.Max(0, this.Text.Length - PosFromEnd);
            }
            else if (DecimalChar == e.KeyChar)
            {
                // A second comma is rejected, which keeps at most one separator.
                if (this.Text.Contains(DecimalChar.ToString()))
                    e.Handled = true;
            }
            else
                e.Handled = true;

            base.OnKeyPress(e);
        }

        protected override void OnLeave(EventArgs e)
        {

            int PosFromEnd = this.TextLength - this.SelectionStart;

            string[] Texts = this.Text.Split(new char[] { DecimalChar}); 

            if (Texts.Length > 0)
            {
                // Example: ",5" becomes "0,5" and "1.000,5" becomes "1000,5".
                Texts[0] = Texts[0].Replace(".", "");
                int len = Texts[0].Length;
                if (len == 0) Texts[0] = "0";
            }

            // Only the first two comma-separated parts are rejoined.
            this.Text = Texts.Length==0?"":Texts[0] + (Texts.Length > 1 ? DecimalChar + Texts[1] : "");

            base.OnLeave(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            int PosFromEnd = this.TextLength - this.SelectionStart;

            string[] Texts = this.Text.Split(new char[] { DecimalChar });

            if (Texts.Length > 0)
            {
                Texts[0] = Texts[0].Replace(".", "");
                int len = Texts[0].Length;
                if (len == 0) Texts[0] = "";
            }
            if (Texts.Length > 1)
            {
                // Example: "1.2,3.4" becomes "12,34".
                Texts[1] = Texts[1].Replace(".", "");
            }
            this.Text = Texts.Length == 0 ? "" : Texts[0] + (Texts.Length > 1 ? DecimalChar + Texts[1] : "");

            base.OnTextChanged(e);
        }
    }
}
