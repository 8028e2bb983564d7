/*
 * Scales a form's controls to its current client size. _get_initial_size records the client size
 * and every control's bounds and font size, nested ones included, and _resize recomputes each
 * control from those recorded values. Since scaling always starts from the recorded state,
 * repeated resizes do not pile up rounding.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Norvelia
{
    /// <summary>
    /// Formun ilk boyutuna göre kontrollerin yerini, boyunu ve yazı büyüklüğünü küçük ekrana
    /// oranlar.
    /// </summary>
    public class clsResize
    {
        private readonly Form form;
        private SizeF ilkFormBoyutu;
        private readonly Dictionary<Control, Rectangle> ilkYerler = new Dictionary<Control, Rectangle>();
        private readonly Dictionary<Control, float> ilkYaziBoylari = new Dictionary<Control, float>();

        public clsResize(Form form)
        {
            this.form = form;
        }

        public void _get_initial_size()
        {
            // Must run once the form has its designed layout; until it does the size is zero and
            // _resize does nothing.
            ilkFormBoyutu = form.ClientSize;
            ilkYerler.Clear();
            ilkYaziBoylari.Clear();
            kontrolleriKaydet(form.Controls);
        }

        private void kontrolleriKaydet(Control.ControlCollection kontroller)
        {
            foreach (Control kontrol in kontroller)
            {
                ilkYerler[kontrol] = kontrol.Bounds;
                ilkYaziBoylari[kontrol] = kontrol.Font.Size;
                // Recursion also records the children of containers; controls added after this
                // call are not scaled.
                kontrolleriKaydet(kontrol.Controls);
            }
        }

        public void _resize()
        {
            if (ilkFormBoyutu.Width == 0 || ilkFormBoyutu.Height == 0)
                return;
            // ClientSize is int and ilkFormBoyutu float, so the ratio stays fractional: 640 / 800
            // = 0.8.
            float oranX = form.ClientSize.Width / ilkFormBoyutu.Width;
            float oranY = form.ClientSize.Height / ilkFormBoyutu.Height;
            foreach (KeyValuePair<Control, Rectangle> yer in ilkYerler)
            {
                Rectangle r = yer.Value;
                // With 0.8 both ways, (100,50,200,30) becomes (80,40,160,24); the casts truncate.
                yer.Key.Bounds = new Rectangle((int)(r.X * oranX), (int)(r.Y * oranY), (int)(r.Width * oranX), (int)(r.Height * oranY));
                // The smaller ratio keeps text fitting both ways: at 0.8 wide and 0.9 high a
                // 10-point font becomes 8. A size of zero would make the Font constructor throw,
                // hence the check.
                float yaziBoyu = ilkYaziBoylari[yer.Key] * System.Math.Min(oranX, oranY);
                if (yaziBoyu > 0)
                    yer.Key.Font = new Font(yer.Key.Font.FontFamily, yaziBoyu, yer.Key.Font.Style);
            }
        }
    }
}
