using System;
using System.Drawing;
using System.Windows.Forms;

namespace Norvelia
{
    /// <summary>
    /// On-screen keyboard for 480x640 screens: its keys type into the text box it was opened
    /// for. Callers set locationX / locationY before opening it with ShowDialog and read
    /// klavyeAcikmi (1 while it is open) so that a second click does not open another.
    /// </summary>
    public partial class frmQwerty480640 : Form
    {
        public static int klavyeAcikmi = 0;
        public static int locationX = 0;
        public static int locationY = 0;
        TextBox hedef;

        public frmQwerty480640(Form owner, TextBox target)
        {
            InitializeComponent();
            this.Owner = owner;
            hedef = target;
            this.Location = new Point(locationX, locationY);
            // One row of keys per line, centred; each key is 40x40.
            string[] satirlar = { "1234567890", "QWERTYUIOPĞÜ", "ASDFGHJKLŞİ", "ZXCVBNMÖÇ.-" };
            for (int s = 0; s < satirlar.Length; s++)
            {
                for (int i = 0; i < satirlar[s].Length; i++)
                {
                    Button tus = new Button();
                    tus.Text = satirlar[s][i].ToString();
                    tus.Location = new Point(2 + i * 40 + (12 - satirlar[s].Length) * 20, 2 + s * 40);
                    tus.Size = new Size(38, 38);
                    tus.Click += new EventHandler(tus_Click);
                    this.Controls.Add(tus);
                }
            }
            klavyeAcikmi = 1;
        }

        private void tus_Click(object sender, EventArgs e)
        {
            hedef.Text += ((Button)sender).Text;
        }

        private void btnBosluk_Click(object sender, EventArgs e)
        {
            hedef.Text += " ";
        }

        private void btnSil_Click(object sender, EventArgs e)
        {
            if (hedef.Text.Length > 0)
                hedef.Text = hedef.Text.Substring(0, hedef.Text.Length - 1);
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmQwerty480640_FormClosed(object sender, FormClosedEventArgs e)
        {
            klavyeAcikmi = 0;
        }
    }
}
