/*
 * Player-setup dialog: each side is set to human or computer, a computer side gets a difficulty
 * from 1 to 3, and a choice of who moves first. OK raises the start-player event when both start
 * buttons are visible, then the settings event, sets Zmena and closes. Storno closes without
 * raising either event. Handlers read the public controls while the form is still open.
 */
using System;
using System.Windows.Forms;

namespace Lov_na_kraliky
{
    partial class Stridani_hracu:Form
    {
        public event EventHandler<EventArgs> Zmena_nastaveni_udalost;
        public event EventHandler<EventArgs> Zmena_nastaveni_zac_hrace_udalost;

        private bool _stridani;
        public bool Stridani
        {
            get { return this._stridani; }
            set { this._stridani = value; }
        }

        private bool _zmena;
        public bool Zmena
        {
            get { return this._zmena; }
            set { this._zmena = value; }
        }

        private void Zmeneno_nastaveni(EventArgs e)
        {
            // Copying the delegate into a local first means a handler unsubscribing between the
            // check and the call can't cause a null call.
            EventHandler<EventArgs> handler = this.Zmena_nastaveni_udalost;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void Zmena_nastaveni()
        {
            this.Zmeneno_nastaveni(EventArgs.Empty);
        }
        private void Zmenen_zac_hrace(EventArgs e)
        {
            EventHandler<EventArgs> handler = this.Zmena_nastaveni_zac_hrace_udalost;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void Zmena_zac_hrace()
        {
            this.Zmenen_zac_hrace(EventArgs.Empty);
        }

        public Stridani_hracu()
        {
            InitializeComponent();
        }

        private void Nastaveni_klik(object sender, EventArgs e)
        {
            if (Zacne_kralik_tlacitko.Visible && Zacne_lovec_tlacitko.Visible)
            {
                Zmena_zac_hrace();
            }
            Zmena_nastaveni();
            // After the dialog closes, the caller can tell an OK close from a Storno close.
            Zmena = true;
            this.Close();
        }

        /// <summary>
        /// Difficulty applies only to a computer player, so it is disabled while Člověk is checked.
        /// </summary>
        private void Clovek2_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton1 = (RadioButton)sender;
            if (radioButton1.Checked == true)
                Inteligence2.Enabled = false;
            else
                Inteligence2.Enabled = true;
        }

        private void Clovek1_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton1 = (RadioButton)sender;
            if (radioButton1.Checked == true)
                Inteligence1.Enabled = false;
            else
                Inteligence1.Enabled = true;
        }
    }
}
