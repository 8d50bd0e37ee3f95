/*
 * Covers saving games to XML files in the temp folder and loading them back. One test saves a game
 * with an undone move and loads it into a second window. It then compares the position, the side
 * to move, the player settings, the status text and redo. Another test makes both a load and a
 * save fail and checks that each shows a message and the game stays playable. The theory feeds
 * faulty files to Ulozeni_nacteni.Nacti and expects a NacitaciException carrying either a specific
 * message or a given inner exception type.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using Xunit;

namespace Lov_na_kraliky.Tests
{
    public class UlozeniTests
    {
        /// <summary>
        /// Returns a fresh unique path in the temp folder. The content is written only when it is
        /// non-null, so null yields a path with no file behind it.
        /// </summary>
        static string Soubor(string obsah)
        {
            string soubor = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            if (obsah != null)
                File.WriteAllText(soubor, obsah);
            return soubor;
        }

        [Fact]
        public void Ulozena_hra_s_vracenym_tahem_se_nacte_v_novem_okne()
        {
            string soubor = Soubor(null);
            string pozice, pozdejsi;
            using (Hra hra = new Hra())
            {
                Pomocnik.Tahni(hra, 1, 1, 2, 1);
                Pomocnik.Tahni(hra, 2, 2, 3, 2);
                Pomocnik.Tahni(hra, 1, 3, 2, 3);
                // This is the position after the third move, before that move is undone.
                pozdejsi = Pomocnik.Pozice(hra.sach);
                hra.Zpet.PerformClick();
                pozice = Pomocnik.Pozice(hra.sach);
                // Player 2 is made a computer at difficulty 2 before saving, so the load can be
                // checked for those settings.
                hra.hraci.Hrac2.PC_hrac = true;
                hra.hraci.Hrac2.Obtiznost = 2;
                hra.Uloz(soubor);
            }
            using (Hra hra = new Hra())
            {
                hra.Nacti(soubor);
                Assert.Equal(pozice, Pomocnik.Pozice(hra.sach));
                // Moves 1 and 3 belong to the rabbits and move 2 to the hunter. Undoing move 3
                // leaves Hrac1 to move.
                Assert.Same(hra.hraci.Hrac1, hra.pravidla.Hrac_na_tahu);
                Assert.False(hra.hraci.Hrac1.PC_hrac);
                Assert.True(hra.hraci.Hrac2.PC_hrac);
                Assert.Equal(2, hra.hraci.Hrac2.Obtiznost);
                Assert.False(hra.pravidla.Pozastaveni);
                Assert.Equal("Na tahu: Kralik, člověk, obtížnost 0", hra.Stav.Text);
                // Two moves can be undone and one can be redone.
                Assert.True(hra.Zpet.Enabled && hra.Vpred.Enabled);
                // The undo history lists the latest move first.
                Assert.Equal(new[] { hra.hraci.Hrac2, hra.hraci.Hrac1 }, hra.historie._tahy_zpet.Select(tah => tah.Hrac));
                // Redo must restore the undone third move.
                hra.Vpred.PerformClick();
                Assert.Equal(pozdejsi, Pomocnik.Pozice(hra.sach));
            }
            File.Delete(soubor);
        }

        [Fact]
        public void Chyba_nacteni_i_ulozeni_ukaze_zpravu_a_hra_jde_dal()
        {
            using (Hra hra = new Hra())
            {
                // Closes and counts every message box that appears.
                Func<int> zpravy = Pomocnik.Pri_dialogu(okno => okno.Close());
                // Player 1 becomes a computer with difficulty 5, which the theory below shows is
                // rejected.
                string soubor = Soubor(Zacatek.Replace("Clovek", "PC\" Obtiznost=\"5") + "<Historie/></Partie>");
                hra.Nacti(soubor);
                File.Delete(soubor);
                // Soubor(null) creates nothing, so this path lies inside a folder that does not
                // exist and the save fails.
                hra.Uloz(Path.Combine(Soubor(null), "hra.xml"));
                // One message for the failed load and one for the failed save.
                Assert.Equal(2, zpravy());
                // The rejected file must not leave player 1 set as a computer.
                Assert.False(hra.hraci.Hrac1.PC_hrac);
                hra.Pauza.PerformClick();
                Pomocnik.Tahni(hra, 1, 1, 2, 1);
                // After the pause button is clicked, a human move must still pass the turn to
                // Hrac2.
                Assert.Same(hra.hraci.Hrac2, hra.pravidla.Hrac_na_tahu);
            }
        }

        /// <summary>
        /// The shared file start: rabbits begin, player 1 is human and player 2 is a computer at
        /// difficulty 2. Squares are written as a letter and a digit, such as b4.
        /// </summary>
        const string Zacatek = "<Partie><Zacina Hrac=\"Kralik\"/><Hrac1 Druh=\"Clovek\"/><Hrac2 Druh=\"PC\" Obtiznost=\"2\"/>";

        /// <summary>
        /// The cases are an illegal move, an extra element failing the schema, unclosed XML, more
        /// undone moves than recorded moves, a negative undo count, an off-board square, a bad
        /// difficulty, an unknown player kind and an unknown starting side. Null content means the
        /// file is missing.
        /// </summary>
        [Theory]
        [InlineData(Zacatek + "<Historie><Tah Odkud=\"a5\" Kam=\"a1\"/></Historie></Partie>", "Tah 1. a5 -> a1 není platný podle pravidel.", null)]
        [InlineData(Zacatek + "<Historie/><Navic/></Partie>", null, typeof(XmlSchemaValidationException))]
        [InlineData(Zacatek + "<Historie>", null, typeof(XmlException))]
        [InlineData(Zacatek + "<Historie Vracenych=\"2\"><Tah Odkud=\"b4\" Kam=\"b3\"/></Historie></Partie>", "Příliš velký počet vrácených tahů.", null)]
        [InlineData(Zacatek + "<Historie Vracenych=\"-1\"/></Partie>", "Záporný počet vrácených tahů.", null)]
        [InlineData(Zacatek + "<Historie><Tah Odkud=\"f9\" Kam=\"b3\"/></Historie></Partie>", "f9 není platná pozice na šachovnici.", null)]
        [InlineData("<Partie><Zacina Hrac=\"Kralik\"/><Hrac1 Druh=\"PC\" Obtiznost=\"5\"/><Hrac2 Druh=\"Clovek\"/><Historie/></Partie>", "5 je neplatná hodnota obtížnosti počítačového hráče.", null)]
        [InlineData("<Partie><Zacina Hrac=\"Kralik\"/><Hrac1 Druh=\"Robot\"/><Hrac2 Druh=\"Clovek\"/><Historie/></Partie>", "\"Robot\" je neplatná hodnota druhu hráče (PC nebo člověk).", null)]
        [InlineData("<Partie><Zacina Hrac=\"Liska\"/><Hrac1 Druh=\"Clovek\"/><Hrac2 Druh=\"Clovek\"/><Historie/></Partie>", "\"Liska\" není platná hodnota typu hráče (králík nebo lovec).", null)]
        [InlineData(null, null, typeof(FileNotFoundException))]
        public void Nacti_odmitne_chybny_soubor(string obsah, string zprava, Type pricina)
        {
            Sachovnice sach = new Sachovnice(5, 5);
            Hraci hraci = new Hraci();
            Pravidla pravidla = new Pravidla(hraci.Hrac1);
            string soubor = Soubor(obsah);
            NacitaciException vyjimka = Assert.Throws<NacitaciException>(
                () => Ulozeni_nacteni.Nacti(soubor, null, hraci, pravidla, new Pravidla.Historie(), sach));
            File.Delete(soubor);
            // Cases with a message compare the text; the others check only the type of the wrapped
            // cause.
            if (zprava != null)
                Assert.Equal(zprava, vyjimka.Message);
            else
                Assert.IsType(pricina, vyjimka.InnerException);
        }
    }
}
