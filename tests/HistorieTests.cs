/*
 * Tests undo, redo, pause and hints on a live Hra form, driven through menu items and Pomocnik
 * clicks, and also tests the history stacks on their own. Moves alternate between the rabbit side,
 * Hrac1, and the hunter side, Hrac2. Computer moves come only from timer ticks, so the tests wait
 * with Pomocnik.Cekej instead of asserting right after starting them.
 */
using System;
using Xunit;

namespace Lov_na_kraliky.Tests
{
    public class HistorieTests
    {
        [Fact]
        public void Zpet_dvakrat_a_vpred_dvakrat_a_po_obnoveni_tahne_pocitac()
        {
            using (Hra hra = new Hra())
            {
                Pomocnik.Tahni(hra, 1, 1, 2, 1);
                Pomocnik.Tahni(hra, 2, 2, 3, 2);
                // The position after the first rabbit move and the first hunter move, which two
                // undos must restore.
                string pred_dvema = Pomocnik.Pozice(hra.sach);
                Pomocnik.Tahni(hra, 1, 3, 2, 3);
                Pomocnik.Tahni(hra, 3, 2, 4, 2);
                string pozdejsi = Pomocnik.Pozice(hra.sach);

                hra.Zpet.PerformClick();
                hra.Zpet.PerformClick();
                Assert.Equal(pred_dvema, Pomocnik.Pozice(hra.sach));
                // After an undo the game is paused, and both undo and redo are available.
                Assert.True(hra.pravidla.Pozastaveni && hra.Pauza.Checked && hra.Vpred.Enabled && hra.Zpet.Enabled);
                Assert.Same(hra.hraci.Hrac1, hra.pravidla.Hrac_na_tahu);
                // The game is paused, so this click move is ignored and the position stays the
                // same.
                Pomocnik.Tahni(hra, 1, 3, 2, 3);
                Assert.Equal(pred_dvema, Pomocnik.Pozice(hra.sach));

                hra.Vpred.PerformClick();
                hra.Vpred.PerformClick();
                Assert.Equal(pozdejsi, Pomocnik.Pozice(hra.sach));
                Assert.False(hra.Vpred.Enabled);
                // Redo puts both moves back onto the back stack, so it holds four again.
                Assert.Equal(4, hra.historie._tahy_zpet.Count);

                hra.Zpet.PerformClick();
                // After one undo the hunter, Hrac2, is on move. Making it a level 1 computer and
                // unpausing lets the timer play a new move instead of the undone one, which
                // empties the forward stack.
                hra.hraci.Hrac2.PC_hrac = true;
                hra.hraci.Hrac2.Obtiznost = 1;
                hra.Pauza.PerformClick();
                Assert.False(hra.pravidla.Pozastaveni || hra.Pauza.Checked);
                Pomocnik.Cekej(() => hra.historie._tahy_zpet.Count == 4);
                Assert.Equal(0, hra.historie.Pocet_tahu_vpred);
                Assert.False(hra.Vpred.Enabled);
            }
        }

        [Fact]
        public void Pauza_zastavi_dva_pocitace_a_po_obnoveni_hraji_dal()
        {
            using (Hra hra = new Hra())
            {
                // Closes any modal window that appears while the computers play.
                Func<int> zpravy = Pomocnik.Pri_dialogu(okno => okno.Close());
                hra.hraci.Hrac1.PC_hrac = hra.hraci.Hrac2.PC_hrac = true;
                hra.hraci.Hrac1.Obtiznost = hra.hraci.Hrac2.Obtiznost = 1;
                hra.Pauza.PerformClick();
                // Start is called while paused and must not produce a move. The DoEvents loop
                // gives any queued timer tick a chance to fire before the check.
                hra.pravidla.Start();
                Pomocnik.Cekej(() => hra.Stav.Text == "Hra je pozastavena");
                for (int i = 0; i < 20; i++)
                    System.Windows.Forms.Application.DoEvents();
                Assert.Empty(hra.historie._tahy_zpet);
                hra.Pauza.PerformClick();
                // At least two moves after unpausing show that both computers took turns.
                Pomocnik.Cekej(() => hra.historie._tahy_zpet.Count >= 2);
                zpravy();
            }
        }

        [Fact]
        public void Napoveda_ukaze_platny_tah_kralikovi_i_lovci()
        {
            using (Hra hra = new Hra())
            {
                hra.Napoveda.PerformClick();
                Hraci.Tah napoveda = hra.pravidla.Napovezeny_tah;
                Assert.True(hra.pravidla.Zkontrolat_tah(napoveda, hra.sach, hra.hraci, hra.pravidla));
                // The status text joins the side on move and the hint.
                Assert.Equal("Na tahu: Kralik, člověk, obtížnost 0, nápověda: " + napoveda, hra.Stav.Text);

                Pomocnik.Tahni(hra, napoveda.Odkud.X, napoveda.Odkud.Y, napoveda.Kam.X, napoveda.Kam.Y);
                napoveda = hra.pravidla.Napovezeny_tah;
                // Once the rabbit has played the hint, a new hint is computed for the hunter.
                Assert.Equal("Lovec", napoveda.Odkud.Figura.Typ);
                Assert.True(hra.pravidla.Zkontrolat_tah(napoveda, hra.sach, hra.hraci, hra.pravidla));

                hra.Napoveda.PerformClick();
                Assert.Null(hra.pravidla.Napovezeny_tah);
            }
        }

        [Fact]
        public void Prazdna_historie_nic_nevraci()
        {
            Pravidla.Historie historie = new Pravidla.Historie();
            Assert.Null(historie.Vrat_tah());
            Assert.Null(historie.Tah_vpred());
        }

        [Fact]
        public void Novy_tah_po_vraceni_zahodi_tahy_vpred_jen_mimo_pauzu()
        {
            Sachovnice sach = new Sachovnice(5, 5);
            Hraci hraci = new Hraci();
            Pravidla pravidla = new Pravidla(hraci.Hrac1);
            Pravidla.Historie historie = new Pravidla.Historie();
            // There is no form here, so null is passed as the window argument.
            pravidla.Tahni(sach, hraci, new Hraci.Tah(sach.Vrat_policko(1, 1), sach.Vrat_policko(2, 1), hraci.Hrac1), null, historie);
            pravidla.Tahni(sach, hraci, new Hraci.Tah(sach.Vrat_policko(2, 2), sach.Vrat_policko(3, 2), hraci.Hrac2), null, historie);

            // While paused, replaying keeps the remaining forward moves. After an undo, a redo,
            // two undos and one redo, one move is still forward.
            pravidla.Pozastaveni = true;
            Hraci.Tah vraceny = historie.Vrat_tah();
            vraceny.Proved_tah_zpet(sach, pravidla);
            pravidla.Stridani_hracu(hraci);
            pravidla.Tahni(sach, hraci, historie.Tah_vpred(), null, historie);
            historie.Vrat_tah().Proved_tah_zpet(sach, pravidla);
            pravidla.Stridani_hracu(hraci);
            historie.Vrat_tah().Proved_tah_zpet(sach, pravidla);
            pravidla.Stridani_hracu(hraci);
            pravidla.Tahni(sach, hraci, historie.Tah_vpred(), null, historie);
            Assert.Equal(1, historie.Pocet_tahu_vpred);

            pravidla.Pozastaveni = false;
            // Unpaused, a new hunter move drops the forward move, leaving the two played moves on
            // the back stack.
            pravidla.Tahni(sach, hraci, new Hraci.Tah(sach.Vrat_policko(2, 2), sach.Vrat_policko(2, 3), hraci.Hrac2), null, historie);
            Assert.Equal(0, historie.Pocet_tahu_vpred);
            Assert.Equal(2, historie._tahy_zpet.Count);
        }
    }
}
