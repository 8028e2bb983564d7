/*
 * Polls every 100 ms on the UI thread, so it keeps running inside modal dialogs: error screens are
 * logged with their static message and SQL and closed, and message boxes get Cevap as their
 * result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Norvelia.Tests
{
    /// <summary>
    /// Answers message boxes and closes error screens that would block a form test, recording
    /// what they said.
    /// </summary>
    public sealed class KutuBekcisi : IDisposable
    {
        private readonly Timer bekci = new Timer { Interval = 100 };
        public readonly List<string> Hatalar = new List<string>();
        public readonly List<string> Mesajlar = new List<string>();
        public DialogResult Cevap = DialogResult.OK;

        public KutuBekcisi()
        {
            bekci.Tick += delegate
            {
                // A copy of OpenForms is walked because closing a form changes the collection.
                foreach (Form acik in Application.OpenForms.Cast<Form>().ToList())
                    if (acik is frmException)
                    {
                        Hatalar.Add(frmException.hataMesaji + " | " + frmException.sql);
                        acik.Close();
                    }
                    else if (acik.GetType().Name.Contains("MessageBox"))
                    {
                        Mesajlar.Add(string.Join(" ", acik.Controls.Cast<Control>().Select(c => c.Text)) + acik.Text);
                        // Setting DialogResult ends the modal box with Cevap, which a test may
                        // change before an action.
                        acik.DialogResult = Cevap;
                    }
            };
            bekci.Start();
        }

        public void Dispose()
        {
            bekci.Dispose();
        }
    }
}
