/*
 * Checks move validation, hunter captures and win detection in Pravidla on boards built from
 * position strings. Each case creates fresh Hraci and Pravidla. The later tests call Tahni
 * directly with an empty Historie, then inspect Konec_hry, the resulting position and whether the
 * next-turn event fired.
 */
using Xunit;

namespace Lov_na_kraliky.Tests
{
    public class PravidlaTests
    {
        static Hraci.Tah Tah(Sachovnice sach, int x1, int y1, int x2, int y2, Hraci.Hrac hrac)
        {
            return new Hraci.Tah(sach.Vrat_policko(x1, y1), sach.Vrat_policko(x2, y2), hrac);
        }

        /// <summary>
        /// In these cases an "even" square is one where x+y is even: (3,1) gives 4 and allows a
        /// diagonal, while (1,0) gives 1 and (1,2) gives 3, which refuse it.
        /// </summary>
        [Theory]
        [InlineData(".....|.....|....L|.K...|.....", 3, 1, 4, 1, true)]   // králík rovně
        [InlineData(".....|.....|....L|.K...|.....", 3, 1, 2, 2, true)]   // králík šikmo ze sudého políčka
        [InlineData(".....|K....|....L|.....|.....", 1, 0, 2, 1, false)]  // šikmo mezi lichými políčky
        [InlineData(".....|.....|....L|.K...|.....", 3, 1, 1, 1, false)]  // o dvě políčka
        [InlineData(".....|.....|....L|.K...|.K...", 3, 1, 4, 1, false)]  // na obsazené políčko
        [InlineData(".....|..K..|..L..|.....|.....", 2, 2, 3, 2, true)]   // lovec o krok
        [InlineData(".....|..K..|..L..|.....|.....", 2, 2, 0, 2, true)]   // lovec přeskočí králíka
        [InlineData(".....|.....|..L..|.....|.....", 2, 2, 0, 2, false)]  // skok přes prázdné políčko
        [InlineData(".....|..L..|...K.|.....|.....", 1, 2, 3, 4, false)]  // šikmý skok z lichého políčka
        [InlineData(".....|.....|..L..|.....|.....", 2, 2, 4, 3, false)]  // jiný posun
        public void Zkontrolat_tah_pousti_jen_tahy_podle_pravidel(string pozice, int x1, int y1, int x2, int y2, bool platny)
        {
            Sachovnice sach = Pomocnik.Rozestav(new Sachovnice(5, 5), pozice);
            Hraci hraci = new Hraci();
            // The side is picked from the piece on the start square, the hunter for Hrac2 and a
            // rabbit for Hrac1, so every case must start on an occupied square.
            Hraci.Hrac hrac = sach.Vrat_policko(x1, y1).Figura.Typ == "Lovec" ? hraci.Hrac2 : hraci.Hrac1;
            Pravidla pravidla = new Pravidla(hrac);
            // The same Pravidla instance is both the receiver and an argument.
            Assert.Equal(platny, pravidla.Zkontrolat_tah(Tah(sach, x1, y1, x2, y2, hrac), sach, hraci, pravidla));
        }

        [Fact]
        public void Figurkou_protihrace_tahnout_nelze()
        {
            Sachovnice sach = new Sachovnice(5, 5);
            Hraci hraci = new Hraci();
            Pravidla pravidla = new Pravidla(hraci.Hrac2);
            // Hrac2 tries to move from (1,1) on a board that was never arranged; the test expects
            // a refusal.
            Assert.False(pravidla.Zkontrolat_tah(Tah(sach, 1, 1, 2, 1, hraci.Hrac2), sach, hraci, pravidla));
        }

        [Fact]
        public void Skok_lovce_vezme_kralika_a_ukonci_hru()
        {
            // The hunter at (2,2) jumps over the only rabbit at (1,2) and lands on (0,2).
            Sachovnice sach = Pomocnik.Rozestav(new Sachovnice(5, 5), ".....|..K..|..L..|.....|.....");
            Hraci hraci = new Hraci();
            Pravidla pravidla = new Pravidla(hraci.Hrac2);
            pravidla.Tahni(sach, hraci, Tah(sach, 2, 2, 0, 2, hraci.Hrac2), null, new Pravidla.Historie());
            // The rabbit is removed and the hunter sits in row 0, column 2. With no rabbits left,
            // both the end flag and the hunter-win check must be set.
            Assert.Equal("..L..|.....|.....|.....|.....", Pomocnik.Pozice(sach));
            Assert.True(pravidla.Konec_hry);
            Assert.True(pravidla.Kontrola_vyhry_lovce(sach));
        }

        /// <summary>
        /// The true case fills rows 3 and 4 plus (2,0) and (2,4). The second case has a rabbit on
        /// (1,4) instead of (2,4). The third leaves (4,2) empty.
        /// </summary>
        [Theory]
        [InlineData("L....|.....|K...K|KKKKK|KKKKK", true)]
        [InlineData("L....|....K|K....|KKKKK|KKKKK", false)]
        [InlineData("L....|..K..|K...K|KKKKK|KK.KK", false)]
        public void Kralici_vyhraji_az_zaplni_cil(string pozice, bool vyhra)
        {
            Sachovnice sach = Pomocnik.Rozestav(new Sachovnice(5, 5), pozice);
            Assert.Equal(vyhra, new Pravidla(new Hraci().Hrac1).Kontrola_vyhry_kraliku(sach));
        }

        [Fact]
        public void Tah_kralika_do_cile_ukonci_hru_bez_vyzvy_lovce()
        {
            // This equals the second win-check position. Moving (1,4) to (2,4) turns it into the
            // winning one.
            Sachovnice sach = Pomocnik.Rozestav(new Sachovnice(5, 5), "L....|....K|K....|KKKKK|KKKKK");
            Hraci hraci = new Hraci();
            Pravidla pravidla = new Pravidla(hraci.Hrac1);
            bool vyzva = false;
            pravidla.Vyzva_k_tahu_udalost += (s, e) => vyzva = true;
            pravidla.Tahni(sach, hraci, Tah(sach, 1, 4, 2, 4, hraci.Hrac1), null, new Pravidla.Historie());
            Assert.True(pravidla.Konec_hry);
            // After a winning move the next-turn event must not be raised.
            Assert.False(vyzva);
        }
    }
}
