using System;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lov_na_kraliky.Tests
{
    /// <summary>
    /// Klikání do hlavního okna, obsluha modálních oken a čekání na smyčku zpráv
    /// </summary>
    static class Pomocnik
    {
        public static void Klikni(Hra hra, int x, int y)
        {
            System.Drawing.Point bod = hra.Bod_policka(x, y);
            hra.Plocha_MouseClick(hra, new MouseEventArgs(MouseButtons.Left, 1, bod.X, bod.Y, 0));
        }

        /// <summary>
        /// Táhne člověk dvěma kliky
        /// </summary>
        public static void Tahni(Hra hra, int x1, int y1, int x2, int y2)
        {
            Klikni(hra, x1, y1);
            Klikni(hra, x2, y2);
        }

        /// <summary>
        /// Čtyři tahy dvou lidí; poslední je skok lovce přes králíka, který hru ukončí
        /// </summary>
        public static void Tahy_do_skoku_lovce(Hra hra)
        {
            Tahni(hra, 1, 1, 2, 1);
            Tahni(hra, 2, 2, 1, 1);
            Tahni(hra, 2, 4, 3, 4);
            Tahni(hra, 1, 1, 3, 1);
        }

        /// <summary>
        /// Až se otevře jiné okno než Hra (dialog, zpráva), provede s ním akci; vrací počet obsloužených oken
        /// </summary>
        public static Func<int> Pri_dialogu(Action<Form> akce)
        {
            int pocet = 0;
            System.Windows.Forms.Timer casovac = new System.Windows.Forms.Timer { Interval = 50 };
            casovac.Tick += (s, e) =>
            {
                foreach (Form okno in Application.OpenForms)
                    if (!(okno is Hra) && okno.Visible)
                    {
                        pocet++;
                        akce(okno);
                        return;
                    }
            };
            casovac.Start();
            return () => { casovac.Dispose(); return pocet; };
        }

        public static void Cekej(Func<bool> podminka)
        {
            DateTime konec = DateTime.Now.AddSeconds(20);
            while (!podminka())
            {
                Assert.True(DateTime.Now < konec, "Čekání vypršelo.");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Rozestavení jako řetězec řádků: K králík, L lovec, . prázdné
        /// </summary>
        public static string Pozice(Sachovnice sach)
        {
            string vysledek = "";
            for (int x = 0; x < 5; x++)
            {
                for (int y = 0; y < 5; y++)
                {
                    Sachovnice.Policko.Figurka figurka = sach.Vrat_policko(x, y).Figura;
                    vysledek += figurka == null ? "." : figurka.Typ.Substring(0, 1);
                }
                vysledek += x < 4 ? "|" : "";
            }
            return vysledek;
        }

        /// <summary>
        /// Rozestaví figurky na šachovnici podle řetězce ve tvaru, jaký vrací Pozice
        /// </summary>
        public static Sachovnice Rozestav(Sachovnice sach, string pozice)
        {
            string[] radky = pozice.Split('|');
            for (int x = 0; x < 5; x++)
                for (int y = 0; y < 5; y++)
                    sach.Vrat_policko(x, y).Figura = radky[x][y] == '.' ? null : new Sachovnice.Policko.Figurka(radky[x][y] == 'L' ? 0 : 1);
            return sach;
        }

        public const string Vychozi_pozice = "KKKKK|KKKKK|K.L.K|.....|.....";
    }
}
