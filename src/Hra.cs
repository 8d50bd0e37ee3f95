/*
 * Runs the game window. The constructor wires the rule object's events to handlers that prompt the
 * side on move, refresh the status bar and react to the end of the game, and then calls
 * pravidla.Start. A human moves with two mouse clicks that pravidla.Zkontrolat_tah checks. A
 * computer move is searched by minimax on a Timer tick, so the board repaints first. Board,
 * players, rules, history and minimax are fields shared with the menu handlers, which pause the
 * game before undo and redo and call Start again after settings or a pause toggle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lov_na_kraliky
{
    /// <summary>
    /// Hlavní okno hry: šachovnice, menu a stavový řádek
    /// </summary>
    public partial class Hra : Form
    {
        /// <summary>
        /// Okraj kolem šachovnice a poloměr kliknutí kolem průsečíku čar
        /// </summary>
        const int Okraj = 40;
        /// <summary>
        /// The picture box is 440 pixels, so intersections are 90 pixels apart and the ±25 click
        /// boxes around them never overlap.
        /// </summary>
        const int Polomer = 25;

        /// <summary>
        /// Five points per side, which matches the fixed division by four in Bod_policka.
        /// </summary>
        internal Sachovnice sach = new Sachovnice(5, 5);
        internal Hraci hraci = new Hraci();
        /// <summary>
        /// Created in the constructor from hraci.Hrac1, the side that is on move when the window
        /// opens.
        /// </summary>
        internal Pravidla pravidla;
        internal Pravidla.Historie historie = new Pravidla.Historie();
        internal Minimax minimax = new Minimax();

        readonly Image lovec = Properties.Resources.lovec;
        readonly Image kralik = Properties.Resources.králík;

        public Hra()
        {
            // Runs first because the handlers below and Zmena_zobrazeni use the controls it
            // creates.
            InitializeComponent();
            pravidla = new Pravidla(hraci.Hrac1);
            pravidla.Vyzva_k_tahu_udalost += Vyzva_k_tahu;
            pravidla.Dokonceni_tahu_udalost += Dokonceni_tahu;
            pravidla.Zmena_stavu_udalost += Zmena_zobrazeni;
            pravidla.Pozastaveni_udalost += Zmena_zobrazeni;
            pravidla.Zmena_konce_hry_udalost += Konec_hry;
            historie.Zmena_tahu_zpet_udalost += Zmena_historie;
            historie.Zmena_tahu_vpred_udalost += Zmena_historie;
            // The handlers are attached above before Start, so any prompt that Start raises
            // already reaches this form.
            pravidla.Start();
        }

        /// <summary>
        /// Hráč na tahu je vyzván: člověk kliká na šachovnici, za počítač se táhne z časovače
        /// </summary>
        private void Vyzva_k_tahu(object sender, EventArgs e)
        {
            // A half-finished human selection from the previous turn is dropped, and its orange
            // highlight is removed.
            if (pravidla.tah_cloveka != null)
                pravidla.tah_cloveka.Odkud.Aktivni = false;
            pravidla.tah_cloveka = null;
            pravidla.Clovek = !pravidla.Hrac_na_tahu.PC_hrac;
            // The computer does not move inside this event; the 300 ms timer first lets the
            // message loop repaint the last move.
            if (!pravidla.Clovek)
                Casovac_PC.Start();
            Napovez();
        }

        /// <summary>
        /// Je-li zapnuta nápověda a na tahu člověk, spočítá mu doporučený tah
        /// </summary>
        void Napovez()
        {
            // The hint is searched at depth 3. If any of the four conditions is false, the hint is
            // cleared, so an old suggestion is not shown.
            pravidla.Napovezeny_tah = pravidla.Napoveda && pravidla.Clovek && !pravidla.Pozastaveni && !pravidla.Konec_hry
                ? minimax.Napoveda(hraci, sach, pravidla, 3, historie) : null;
            Zmena_zobrazeni(this, EventArgs.Empty);
        }

        private void Dokonceni_tahu(object sender, EventArgs e)
        {
            // The hint belonged to the position before this move.
            pravidla.Napovezeny_tah = null;
            Zmena_zobrazeni(sender, e);
        }

        private void Zmena_historie(object sender, EventArgs e)
        {
            // After two moves and one undo, for example, both menu items are enabled.
            Zpet.Enabled = historie._tahy_zpet.Count > 0;
            Vpred.Enabled = historie.Pocet_tahu_vpred > 0;
        }

        /// <summary>
        /// Tah počítače, spuštěný až ze smyčky zpráv, aby se šachovnice mezi tahy překreslila
        /// </summary>
        internal void Casovac_PC_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first, so each prompt yields at most one computer move. The
            // checks after it catch a pause, a switch to a human player or the end of the game
            // during the wait.
            Casovac_PC.Stop();
            if (pravidla.Clovek || pravidla.Pozastaveni || pravidla.Konec_hry)
                return;
            Hraci.Tah tah;
            // The hourglass is shown only while the search runs.
            using (new Hourglass())
                tah = minimax.NejlepsiTah(hraci, pravidla, sach);
            if (tah != null)
            {
                Tahni(tah);
                return;
            }
            // Hráč na tahu nemá žádný platný tah
            pravidla.Obkliceni_lovce = pravidla.Hrac_na_tahu.Typ == "Lovec";
            pravidla.Konec_hry = true;
            pravidla.Nastal_konec_hry();
        }

        void Tahni(Hraci.Tah tah)
        {
            // This form is passed in, and the move is recorded in historie. The end-of-game notice
            // is raised here only if this move finished the game.
            pravidla.Tahni(sach, hraci, tah, this, historie);
            if (pravidla.Konec_hry)
                pravidla.Nastal_konec_hry();
        }

        string Vitez()
        {
            // Any result other than a hunter win is worded as a win for the rabbits.
            return pravidla.Kontrola_vyhry_lovce(sach) ? "Vyhrál lovec." : "Vyhráli králíci.";
        }

        private void Konec_hry(object sender, EventArgs e)
        {
            // The status bar is updated before the modal message box, so the final text shows
            // behind it.
            Zmena_zobrazeni(sender, e);
            MessageBox.Show(this, Vitez(), "Konec hry");
        }

        private void Zmena_zobrazeni(object sender, EventArgs e)
        {
            // Precedence: end of game, then pause, then the side on move. The hint suffix is added
            // in every case while a hint is set.
            if (pravidla.Konec_hry)
                Stav.Text = "Konec hry. " + Vitez();
            else if (pravidla.Pozastaveni)
                Stav.Text = "Hra je pozastavena";
            else
                Stav.Text = "Na tahu: " + pravidla.Hrac_na_tahu;
            if (pravidla.Napovezeny_tah != null)
                Stav.Text += ", nápověda: " + pravidla.Napovezeny_tah;
            Pauza.Checked = pravidla.Pozastaveni;
            Napoveda.Checked = pravidla.Napoveda;
            Strom_vypoctu.Checked = minimax.ShowDebugTree;
            // Invalidating schedules Plocha_Paint, so circles and pieces follow the new state.
            Plocha.Invalidate();
        }

        Rectangle Obdelnik_sachovnice()
        {
            // With the 440x440 picture box, this is a 360x360 square at (40, 40).
            return new Rectangle(Okraj, Okraj, Plocha.ClientSize.Width - 2 * Okraj, Plocha.ClientSize.Height - 2 * Okraj);
        }

        /// <summary>
        /// Průsečík čar pro políčko v řádku x a sloupci y
        /// </summary>
        internal Point Bod_policka(int x, int y)
        {
            Rectangle rect = Obdelnik_sachovnice();
            // x is the row and moves the point down; y is the column and moves it right. For
            // example, x = 2 and y = 1 give (40 + 90, 40 + 180) = (130, 220). The integer division
            // runs before the multiply, giving a spacing of 360 / 4 = 90.
            return new Point(rect.Left + rect.Width / 4 * y, rect.Top + rect.Height / 4 * x);
        }

        private void Plocha_Paint(object sender, PaintEventArgs e)
        {
            MinimaxVisualizeForm.DrawChessboard(e.Graphics, Obdelnik_sachovnice());
            Hraci.Tah napoveda = pravidla.Napovezeny_tah;
            for (int x = 0; x < sach.Pocet_policek_x; x++)
            {
                for (int y = 0; y < sach.Pocet_policek_y; y++)
                {
                    Sachovnice.Policko policko = sach.Vrat_policko(x, y);
                    Point bod = Bod_policka(x, y);
                    // Orange marks a selected origin; lime green marks the hint's origin and
                    // target. A selected square is drawn orange even if it is also part of the
                    // hint.
                    if (policko.Aktivni || (napoveda != null && (policko == napoveda.Odkud || policko == napoveda.Kam)))
                        e.Graphics.DrawEllipse(new Pen(policko.Aktivni ? Color.Orange : Color.LimeGreen, 3), bod.X - Polomer, bod.Y - Polomer, 2 * Polomer, 2 * Polomer);
                    if (policko.Figura != null)
                    {
                        Image obrazek = policko.Figura.Typ == "Lovec" ? lovec : kralik;
                        // The image keeps its own size and is centred on the intersection.
                        e.Graphics.DrawImage(obrazek, bod.X - obrazek.Width / 2, bod.Y - obrazek.Height / 2, obrazek.Width, obrazek.Height);
                    }
                }
            }
        }

        /// <summary>
        /// Tah člověka: první klik vybere jeho figurku, druhý určí cíl
        /// </summary>
        internal void Plocha_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicks count only on a human turn in a running, unpaused game.
            if (!pravidla.Clovek || pravidla.Pozastaveni || pravidla.Konec_hry)
                return;
            Sachovnice.Policko policko = null;
            for (int x = 0; x < sach.Pocet_policek_x; x++)
                for (int y = 0; y < sach.Pocet_policek_y; y++)
                {
                    Point bod = Bod_policka(x, y);
                    // A hit is the square of ±Polomer around an intersection. Clicks between
                    // intersections leave policko null and are ignored.
                    if (Math.Abs(bod.X - e.X) <= Polomer && Math.Abs(bod.Y - e.Y) <= Polomer)
                        policko = sach.Vrat_policko(x, y);
                }
            if (policko == null)
                return;
            if (pravidla.tah_cloveka == null)
            {
                // The first click must land on a piece of the side on move. For example, if the
                // rabbit side clicks the hunter, nothing is selected.
                if (policko.Figura == null || policko.Figura.Typ != pravidla.Hrac_na_tahu.Typ)
                    return;
                policko.Aktivni = true;
                // The target stays null until the second click.
                pravidla.tah_cloveka = new Hraci.Tah(policko, null, pravidla.Hrac_na_tahu);
            }
            else
            {
                // The second click always ends the selection, whether or not the move is valid.
                Hraci.Tah tah = new Hraci.Tah(pravidla.tah_cloveka.Odkud, policko, pravidla.Hrac_na_tahu);
                pravidla.tah_cloveka = null;
                tah.Odkud.Aktivni = false;
                // Only a move that Zkontrolat_tah accepts is played; a rejected one leaves the
                // board unchanged.
                if (pravidla.Zkontrolat_tah(tah, sach, hraci, pravidla))
                    Tahni(tah);
            }
            Plocha.Invalidate();
        }

        private void Nova_hra_Click(object sender, EventArgs e)
        {
            sach.Vychozi_sachovnice();
            // The stacks are cleared directly, so their change notifications are raised by hand to
            // disable Zpet and Vpred.
            historie._tahy_zpet.Clear();
            historie._tahy_vpred.Clear();
            historie.Tah_zpet_zmenen();
            historie.Tah_vpred_zmenen();
            pravidla.Obkliceni_lovce = false;
            pravidla.Konec_hry = false;
            pravidla.Pozastaveni = false;
            pravidla.Zmena_pozastaveni();
            // The side chosen in the settings dialog starts, and Start prompts it.
            pravidla.Hrac_na_tahu = pravidla.Zacinajici_hrac;
            pravidla.Start();
        }

        private void Nastaveni_Click(object sender, EventArgs e)
        {
            // A new dialog is made on each call, so the handlers attached to it below live only as
            // long as the dialog.
            using (Stridani_hracu nastaveni = new Stridani_hracu())
            {
                (hraci.Hrac1.PC_hrac ? nastaveni.Pocitac1 : nastaveni.Clovek1).Checked = true;
                (hraci.Hrac2.PC_hrac ? nastaveni.Pocitac2 : nastaveni.Clovek2).Checked = true;
                if (hraci.Hrac1.PC_hrac)
                    nastaveni.Inteligence1.Value = hraci.Hrac1.Obtiznost;
                if (hraci.Hrac2.PC_hrac)
                    nastaveni.Inteligence2.Value = hraci.Hrac2.Obtiznost;
                (pravidla.Zacinajici_hrac == hraci.Hrac1 ? nastaveni.Zacne_kralik_tlacitko : nastaveni.Zacne_lovec_tlacitko).Checked = true;
                // Začínajícího hráče lze zvolit, jen dokud se netáhlo
                nastaveni.Zacne_kralik_tlacitko.Visible = nastaveni.Zacne_lovec_tlacitko.Visible = nastaveni.PopiskaZacinajiciHrac.Visible =
                    historie._tahy_zpet.Count == 0 && historie.Pocet_tahu_vpred == 0;
                nastaveni.Zmena_nastaveni_zac_hrace_udalost += Zmena_zacinajiciho_hrace;
                nastaveni.Zmena_nastaveni_udalost += Zmena_nastaveni;
                nastaveni.ShowDialog(this);
                // Start runs only when the dialog reports a change, so a computer that is now on
                // move begins its turn.
                if (nastaveni.Zmena)
                    pravidla.Start();
                Zmena_zobrazeni(sender, e);
            }
        }

        private void Zmena_zacinajiciho_hrace(object sender, EventArgs e)
        {
            Stridani_hracu nastaveni = (Stridani_hracu)sender;
            // The rabbit button picks Hrac1, and the other button picks Hrac2. The choice also
            // becomes the side on move; the dialog offers it only before any move has been made.
            pravidla.Zacinajici_hrac = pravidla.Hrac_na_tahu = nastaveni.Zacne_kralik_tlacitko.Checked ? hraci.Hrac1 : hraci.Hrac2;
        }

        private void Zmena_nastaveni(object sender, EventArgs e)
        {
            Stridani_hracu nastaveni = (Stridani_hracu)sender;
            hraci.Hrac1.PC_hrac = nastaveni.Pocitac1.Checked;
            hraci.Hrac1.Obtiznost = (int)nastaveni.Inteligence1.Value;
            hraci.Hrac2.PC_hrac = nastaveni.Pocitac2.Checked;
            hraci.Hrac2.Obtiznost = (int)nastaveni.Inteligence2.Value;
            // Hraji_2_PC is true only when both sides are computers.
            pravidla.Hraji_2_PC = hraci.Hrac1.PC_hrac && hraci.Hrac2.PC_hrac;
        }

        void Pozastav()
        {
            // Casovac_PC_Tick, Plocha_MouseClick and Napovez all do nothing while this is set.
            pravidla.Pozastaveni = true;
            pravidla.Zmena_pozastaveni();
        }

        /// <summary>
        /// Vrátí poslední tah stejně jako načtení hry; hra zůstane pozastavena
        /// </summary>
        private void Zpet_Click(object sender, EventArgs e)
        {
            // Pausing first stops a pending computer tick from playing right after the undo.
            Pozastav();
            // Vrat_tah returns null on an empty history. Zpet is enabled only while the back stack
            // has moves.
            historie.Vrat_tah().Proved_tah_zpet(sach, pravidla);
            pravidla.Stridani_hracu(hraci);
            // Undoing the last move of a finished game reopens the game.
            pravidla.Konec_hry = false;
            pravidla.Konec_tahu();
        }

        /// <summary>
        /// Zopakuje vrácený tah; v pozastavené hře zůstanou další tahy vpřed zachovány
        /// </summary>
        private void Vpred_Click(object sender, EventArgs e)
        {
            Pozastav();
            // The move is replayed through the normal move path, so it is recorded again and can
            // end the game again.
            Tahni(historie.Tah_vpred());
        }

        private void Pauza_Click(object sender, EventArgs e)
        {
            // Start runs after every toggle, so a computer on move resumes once the game is
            // unpaused. While paused, its tick returns at once.
            pravidla.Pozastaveni = !pravidla.Pozastaveni;
            pravidla.Zmena_pozastaveni();
            pravidla.Start();
        }

        private void Napoveda_Click(object sender, EventArgs e)
        {
            pravidla.Napoveda = !pravidla.Napoveda;
            Napovez();
        }

        private void Strom_vypoctu_Click(object sender, EventArgs e)
        {
            minimax.ShowDebugTree = !minimax.ShowDebugTree;
            Zmena_zobrazeni(sender, e);
        }

        private void Ulozit_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = Filtr_souboru;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    Uloz(dialog.FileName);
            }
        }

        private void Nacist_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = Filtr_souboru;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    Nacti(dialog.FileName);
            }
        }

        /// <summary>
        /// Both file dialogs use this filter.
        /// </summary>
        const string Filtr_souboru = "Uložená hra (*.xml)|*.xml";

        internal void Uloz(string soubor)
        {
            try
            {
                // Only UkladaciException is shown to the user; any other exception leaves this
                // method.
                Ulozeni_nacteni.Uloz(soubor, pravidla, historie, hraci);
            }
            catch (UkladaciException vyjimka)
            {
                MessageBox.Show(this, vyjimka.Message, "Uložení hry");
            }
        }

        /// <summary>
        /// Načte hru; když se to nepovede, zůstane hra pozastavená, jak ji načítání nechalo
        /// </summary>
        internal void Nacti(string soubor)
        {
            try
            {
                // The loader gets this form and all the shared game state.
                Ulozeni_nacteni.Nacti(soubor, this, hraci, pravidla, historie, sach);
            }
            catch (NacitaciException vyjimka)
            {
                MessageBox.Show(this, vyjimka.Message, "Načtení hry");
            }
            // Runs after both success and failure, so the menu items and status match whatever
            // state loading left behind.
            Zmena_historie(this, EventArgs.Empty);
            Zmena_zobrazeni(this, EventArgs.Empty);
        }

        private void Konec_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
