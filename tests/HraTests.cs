/*
 * Drives the Hra form through program start, mouse clicks, the settings dialog, computer turns and
 * the end of the game. Pomocnik.Pri_dialogu answers modal windows with the given action and
 * returns a function used as a count of them. Positions are compared as strings of rows separated
 * by "|". Computer moves arrive only from timer ticks, so the tests wait for them with
 * Pomocnik.Cekej.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace Lov_na_kraliky.Tests
{
    public class HraTests
    {
        [Fact]
        public void Program_otevre_hru_ve_vychozi_pozici()
        {
            Hra otevrena = null;
            // The timer closes the window once it appears, because Main blocks in Application.Run
            // until the form is closed.
            System.Windows.Forms.Timer casovac = new System.Windows.Forms.Timer { Interval = 50 };
            casovac.Tick += (s, e) =>
            {
                if (Application.OpenForms.Count == 0)
                    return;
                casovac.Stop();
                otevrena = Application.OpenForms[0] as Hra;
                Application.OpenForms[0].Close();
            };
            casovac.Start();
            typeof(Hra).Assembly.EntryPoint.Invoke(null, null);
            casovac.Dispose();

            Assert.NotNull(otevrena);
            Assert.Equal(Pomocnik.Vychozi_pozice, Pomocnik.Pozice(otevrena.sach));
            Assert.Same(otevrena.hraci.Hrac1, otevrena.pravidla.Hrac_na_tahu);
            // The opening prompt has already run, so the game is started and a human is on move.
            Assert.True(otevrena.pravidla.Spusteno && otevrena.pravidla.Clovek);
            Assert.Equal("Na tahu: Kralik, člověk, obtížnost 0", otevrena.Stav.Text);
        }

        [Fact]
        public void Clovek_tahne_dvema_kliky_a_neplatny_tah_zrusi_vyber()
        {
            using (Hra hra = new Hra())
            {
                // The hunter stands at (2, 2) while the rabbits are on move, so this click selects
                // nothing.
                Pomocnik.Klikni(hra, 2, 2);
                Assert.Null(hra.pravidla.tah_cloveka);
                // A move of two rows is rejected, and the selection is cleared anyway.
                Pomocnik.Tahni(hra, 1, 1, 3, 1);
                Assert.False(hra.sach.Vrat_policko(1, 1).Aktivni);
                Assert.Null(hra.pravidla.tah_cloveka);
                Assert.Equal(Pomocnik.Vychozi_pozice, Pomocnik.Pozice(hra.sach));

                Pomocnik.Klikni(hra, 1, 1);
                Assert.True(hra.sach.Vrat_policko(1, 1).Aktivni);
                Pomocnik.Klikni(hra, 2, 1);
                // The second click finishes the move and passes the turn to the hunter.
                Assert.Equal("KKKKK|K.KKK|KKL.K|.....|.....", Pomocnik.Pozice(hra.sach));
                Assert.Same(hra.hraci.Hrac2, hra.pravidla.Hrac_na_tahu);
                Assert.Equal("Na tahu: Lovec, člověk, obtížnost 0", hra.Stav.Text);
            }
        }

        [Fact]
        public void Nastaveni_zmeni_hrace_i_zacinajiciho_a_pocitac_na_tahu_tahne()
        {
            using (Hra hra = new Hra())
            {
                bool volba_zacinajiciho = false;
                Func<int> dialogy = Pomocnik.Pri_dialogu(okno =>
                {
                    Stridani_hracu nastaveni = (Stridani_hracu)okno;
                    // The starting side can still be chosen because no move has been made yet.
                    volba_zacinajiciho = nastaveni.Zacne_lovec_tlacitko.Visible && nastaveni.Clovek2.Checked;
                    nastaveni.Pocitac2.Checked = true;
                    nastaveni.Inteligence2.Value = 2;
                    nastaveni.Zacne_lovec_tlacitko.Checked = true;
                    ((IButtonControl)nastaveni.AcceptButton).PerformClick();
                });
                hra.Nastaveni.PerformClick();
                Assert.Equal(1, dialogy());
                Assert.True(volba_zacinajiciho);
                Assert.True(hra.hraci.Hrac2.PC_hrac);
                Assert.Equal(2, hra.hraci.Hrac2.Obtiznost);
                Assert.Same(hra.hraci.Hrac2, hra.pravidla.Zacinajici_hrac);
                // The hunter is now a computer and starts. After its single timer move, the turn
                // returns to Hrac1.
                Pomocnik.Cekej(() => hra.pravidla.Hrac_na_tahu == hra.hraci.Hrac1);
                Assert.Single(hra.historie._tahy_zpet);

                decimal obtiznost = 0;
                dialogy = Pomocnik.Pri_dialogu(okno =>
                {
                    Stridani_hracu nastaveni = (Stridani_hracu)okno;
                    volba_zacinajiciho = nastaveni.Zacne_lovec_tlacitko.Visible;
                    obtiznost = nastaveni.Pocitac2.Checked ? nastaveni.Inteligence2.Value : 0;
                    nastaveni.Pocitac1.Checked = true;
                    // Cancel leaves Hrac1 human even though its computer box was ticked. This
                    // second dialog also hid the starting-side choice and showed the stored level
                    // 2.
                    nastaveni.CancelButton.PerformClick();
                });
                hra.Nastaveni.PerformClick();
                Assert.Equal(1, dialogy());
                Assert.False(volba_zacinajiciho);
                Assert.Equal(2, obtiznost);
                Assert.False(hra.hraci.Hrac1.PC_hrac);
            }
        }

        [Fact]
        public void Pocitac_odpovi_z_casovace_a_dva_pocitace_hraji_sami()
        {
            using (Hra hra = new Hra())
            {
                Func<int> zpravy = Pomocnik.Pri_dialogu(okno => okno.Close());
                hra.hraci.Hrac2.PC_hrac = true;
                hra.hraci.Hrac2.Obtiznost = 3;
                Pomocnik.Tahni(hra, 1, 1, 2, 1);
                Assert.Same(hra.hraci.Hrac2, hra.pravidla.Hrac_na_tahu);
                Pomocnik.Cekej(() => hra.historie._tahy_zpet.Count == 2);
                // The computer hunter has replied, and exactly one hunter is on the board.
                Assert.Equal(1, hra.sach.Pocet_lovcu);

                hra.hraci.Hrac1.PC_hrac = true;
                hra.hraci.Hrac1.Obtiznost = 1;
                hra.pravidla.Start();
                // Start does not move at once; the count changes only after timer ticks.
                Assert.Equal(2, hra.historie._tahy_zpet.Count);
                // The game may end before six moves are played.
                Pomocnik.Cekej(() => hra.historie._tahy_zpet.Count >= 6 || hra.pravidla.Konec_hry);
                zpravy();
            }
        }

        [Fact]
        public void Pocitac_vybira_jen_z_tahu_s_nejlepsim_ohodnocenim()
        {
            // Na hloubce 2 je tu nejlepší jediný tah lovce; ostatní odpovědi ořízne alfa-beta.
            for (int i = 0; i < 10; i++)
            {
                Hraci hraci = new Hraci();
                hraci.Hrac2.Obtiznost = 2;
                Sachovnice sach = Pomocnik.Rozestav(new Sachovnice(5, 5), "KKKK.|KKKKK|K..KK|...L.|.....");
                // Ten runs, so that a worse move picked only now and then would show up.
                Assert.Equal("d2 -> c3", new Minimax().NejlepsiTah(hraci, new Pravidla(hraci.Hrac2), sach).ToString());
            }
        }

        [Fact]
        public void Skok_lovce_ukonci_hru_a_dalsi_tahy_uz_nejdou()
        {
            using (Hra hra = new Hra())
            {
                Func<int> zpravy = Pomocnik.Pri_dialogu(okno => okno.Close());
                // Exactly one end-of-game message box appears.
                Pomocnik.Tahy_do_skoku_lovce(hra);
                Assert.Equal(1, zpravy());
                Assert.True(hra.pravidla.Konec_hry);
                Assert.Equal("Konec hry. Vyhrál lovec.", hra.Stav.Text);
                string pozice = Pomocnik.Pozice(hra.sach);
                // Clicks after the end of the game are ignored, so the position stays the same.
                Pomocnik.Tahni(hra, 1, 0, 1, 1);
                Assert.Equal(pozice, Pomocnik.Pozice(hra.sach));
            }
        }

        [Fact]
        public void Obkliceny_pocitacovy_lovec_prohraje()
        {
            using (Hra hra = new Hra())
            {
                Func<int> zpravy = Pomocnik.Pri_dialogu(okno => okno.Close());
                // The hunter sits in the top-left corner among rabbits, and Hrac2 is on move as a
                // level 1 computer.
                Pomocnik.Rozestav(hra.sach, "LKKKK|KKKKK|K.K.K|.....|.....");
                hra.hraci.Hrac2.PC_hrac = true;
                hra.hraci.Hrac2.Obtiznost = 1;
                hra.pravidla.Hrac_na_tahu = hra.hraci.Hrac2;
                hra.pravidla.Start();
                // The timer search finds no move, so the tick ends the game with the hunter
                // encircled.
                Pomocnik.Cekej(() => hra.pravidla.Konec_hry);
                Assert.True(hra.pravidla.Obkliceni_lovce);
                Assert.Equal("Konec hry. Vyhráli králíci.", hra.Stav.Text);
                Assert.Equal(1, zpravy());
            }
        }

        [Fact]
        public void Nova_hra_vrati_vychozi_stav()
        {
            using (Hra hra = new Hra())
            {
                Func<int> zpravy = Pomocnik.Pri_dialogu(okno => okno.Close());
                Pomocnik.Tahy_do_skoku_lovce(hra);
                zpravy();
                // A new game after a finished one resets everything, and the next move is recorded
                // normally.
                hra.Nova_hra.PerformClick();
                Assert.Equal(Pomocnik.Vychozi_pozice, Pomocnik.Pozice(hra.sach));
                Assert.Empty(hra.historie._tahy_zpet);
                Assert.False(hra.pravidla.Konec_hry);
                Assert.Same(hra.hraci.Hrac1, hra.pravidla.Hrac_na_tahu);
                Pomocnik.Tahni(hra, 1, 1, 2, 1);
                Assert.Single(hra.historie._tahy_zpet);
            }
        }
    }
}
