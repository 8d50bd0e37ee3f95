/*
 * Checks that the evaluation function's per-category breakdown adds up to its total, both when it
 * is called directly for each side and in the minimax tree window shown before the computer moves.
 * The second test drives a real game window. It starts a watcher for other windows, turns the tree
 * display on and makes player 2 a computer. It then plays one human move and waits until two moves
 * are in the history before reading what the watcher recorded.
 */
using System;
using System.Linq;
using Xunit;

namespace Lov_na_kraliky.Tests
{
    public class OhodnoceniTests
    {
        [Fact]
        public void Cleny_ohodnoceni_lovce_i_kraliku_daji_dohromady_vysledek()
        {
            // A mid-game position: the hunter is at (2,2), and (1,1) and (2,3) are empty.
            Sachovnice sach = Pomocnik.Rozestav(new Sachovnice(5, 5), "KKKKK|K.KKK|KKL.K|.....|.....");
            Hraci hraci = new Hraci();
            // The categories dictionary is static, so the assertions inside the loop rely on it
            // reflecting the call just made.
            foreach (Hraci.Hrac hrac in new[] { hraci.Hrac2, hraci.Hrac1 })
            {
                int vysledek = Ohodnoceni.Ohodnocovaci_fce(sach, new Pravidla(hrac));
                Assert.Equal(5, Ohodnoceni.EvaluationCategories.Count);
                Assert.Equal(vysledek, Ohodnoceni.EvaluationCategories.Values.Sum());
            }
            // After the loop the dictionary holds the categories from the Hrac1 call.
            Assert.Contains("Faktor_bezpeci_kraliku", Ohodnoceni.EvaluationCategories.Keys);
        }

        [Fact]
        public void Strom_vypoctu_se_otevre_pred_tahem_pocitace()
        {
            using (Hra hra = new Hra())
            {
                // These are filled in by the watcher callback, which runs on a timer tick while
                // the test waits.
                int potomku = 0;
                bool rozbaleny_koren = false, soucty = true;
                Func<int> okna = Pomocnik.Pri_dialogu(okno =>
                {
                    MinimaxVisualizeForm strom = (MinimaxVisualizeForm)okno;
                    potomku = strom.Tree.Children.Count;
                    // The root must be expanded and every child collapsed.
                    rozbaleny_koren = !strom.Tree.Collapsed && strom.Tree.Children.All(uzel => uzel.Collapsed);
                    foreach (MinimaxVisualizeForm.Node uzel in strom.Tree.Children)
                        soucty &= uzel.EvaluationCategories.Count == 5 && uzel.EvaluationCategories.Values.Sum() == uzel.Evaluation;
                    // The window is closed so that the next tick finds no other window and the
                    // count stays at one.
                    okno.Close();
                });
                hra.Strom_vypoctu.PerformClick();
                Assert.True(hra.minimax.ShowDebugTree && hra.Strom_vypoctu.Checked);
                hra.hraci.Hrac2.PC_hrac = true;
                hra.hraci.Hrac2.Obtiznost = 2;
                Pomocnik.Tahni(hra, 1, 1, 2, 1);
                // Two undo entries mean the human move plus the computer's reply. Cekej pumps
                // messages, so the watcher's timer can tick.
                Pomocnik.Cekej(() => hra.historie._tahy_zpet.Count == 2);
                // Calling okna disposes the timer and returns how many windows it handled.
                Assert.Equal(1, okna());
                Assert.Equal(5, potomku);
                Assert.True(rozbaleny_koren && soucty);
            }
        }
    }
}
