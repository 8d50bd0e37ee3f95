/*
 * Scores a position on a 5×5 board of one Lovec and several Kralik pieces. The score is taken from
 * the side of the player on move and is used at the leaves of the Minimax search. The hunter
 * branch adds rewards for contact, jump threats and captures, and subtracts the rabbits' position
 * value and any rabbit win. The rabbit branch adds the position value and a win bonus, and
 * subtracts penalties for open jump lines, jump threats and lost rabbits. Each term is also stored
 * in EvaluationCategories under its method name; the dictionary is cleared at every call, so it
 * only ever holds the most recent breakdown.
 */
using System;
using System.Collections.Generic;
namespace Lov_na_kraliky
{
	internal static class Ohodnoceni
	{
		#region Slovník hodnotících parametrů
		/// <summary>
		/// Shared static breakdown keyed by term name, overwritten by every call of
		/// Ohodnocovaci_fce.
		/// </summary>
		public static Dictionary<string,int>EvaluationCategories = new Dictionary<string,int>(5);
		#endregion
		
		#region Ohodnocení pozice šachovnice
		/// <summary>
		/// Ohodnoceni konkrétní pozice v závislosti na počtu kroků v algoritmu MinMax
		/// </summary>
		public static int Ohodnocovaci_fce(Sachovnice sach, Pravidla pravidla)
		{
			int vysledek = 0;
			EvaluationCategories.Clear();
			if (pravidla.Hrac_na_tahu.Typ == "Lovec")
			{
				// The midgame table is used until ten rabbits stand on the squares counted by
				// Pocet_umistenych_kraliku; from then on the endgame table is used.
				if (Pocet_umistenych_kraliku(sach) < 10)
					vysledek += Zapis(nameof(Pozice_kraliku), -Pozice_kraliku(sach));
				else vysledek += Zapis(nameof(Pozice_kraliku_koncovka), -Pozice_kraliku_koncovka(sach));
				
				// Najdi_lovce is called again for each term. If no hunter is found, it returns the
				// last square it scanned rather than null.
				vysledek += Zapis(nameof(Kontakt_s_Kralikama), Kontakt_s_Kralikama(Najdi_lovce(sach),sach));
				vysledek += Zapis(nameof(Napadeni_kralika), Napadeni_kralika(Najdi_lovce(sach),sach));
				vysledek += Zapis(nameof(Preskoceni_kralika), Preskoceni_kralika(sach));
				vysledek += Zapis(nameof(Vyhra_kraliku), -Vyhra_kraliku(sach, pravidla));
			}
			else
			{
				if (Pocet_umistenych_kraliku(sach) < 10)
					vysledek += Zapis(nameof(Pozice_kraliku), Pozice_kraliku(sach));
				else vysledek += Zapis(nameof(Pozice_kraliku_koncovka), Pozice_kraliku_koncovka(sach));
				
				vysledek += Zapis(nameof(Faktor_bezpeci_kraliku), Faktor_bezpeci_kraliku(sach));
				vysledek += Zapis(nameof(Napadeni_lovcem), Napadeni_lovcem(sach));
				vysledek += Zapis(nameof(Ztrata_Kralika), Ztrata_Kralika(sach));
				vysledek += Zapis(nameof(Vyhra_kraliku), Vyhra_kraliku(sach, pravidla));
			}
			
			return vysledek;
		}
		
		/// <summary>
		/// Zapíše člen ohodnocení do EvaluationCategories pod jménem jeho metody
		/// </summary>
		static int Zapis(string kategorie, int hodnota)
		{
			EvaluationCategories[kategorie] = hodnota;
			return hodnota;
		}
		#endregion
		
		#region Umístění lovce
		/// <summary>
		/// Vrací souřadnice lovce
		/// </summary>
		public static Sachovnice.Policko Najdi_lovce(Sachovnice sach)
		{
			Sachovnice.Policko pol = null;
			for (Int32 X_Osa = 0; X_Osa < sach.Pocet_policek_x ; X_Osa++){
				for (Int32 Y_Osa = 0; Y_Osa < sach.Pocet_policek_y ; Y_Osa++){
					pol =  sach.Vrat_policko(X_Osa ,Y_Osa);
					if (pol.Figura != null && pol.Figura.Typ == "Lovec")
						return pol;
				}
			}
			return pol;
		}
		#endregion
		
		#region Přítomnost lovce v okolí králíka
		/// <summary>
		/// Zkouma pritomnost lovce v okoli 1x1, cim je lovec blize ke kraliku tim je vyssi penalta vuci lovci.
		/// </summary>
		/// <param name="lovec">policko na kterem se nachazi lovec - pouzito polickové funkce sachovnice</param>
		static int Kontakt_s_Kralikama(Sachovnice.Policko lovec, Sachovnice sach)
		{
			int vysledek = 0;
			Sachovnice.Policko temppol = null;
			// The 3×3 window around the hunter is clamped to indices 0..4, so it only fits a 5×5
			// board.
			int rozsah_xo = (lovec.X - 1 > 0) ? lovec.X - 1 : 0;
			int rozsah_xh = (lovec.X + 1 < 4) ? lovec.X + 1 : 4;
			int rozsah_yo = (lovec.Y - 1 > 0) ? lovec.Y - 1 : 0;
			int rozsah_yh = (lovec.Y + 1 < 4) ? lovec.Y + 1 : 4;
			int barva = (lovec.X+lovec.Y)%2;
			
			for (int X_Osa = rozsah_xo; X_Osa <= rozsah_xh; X_Osa++)
			{
				for (int Y_Osa = rozsah_yo; Y_Osa <= rozsah_yh; Y_Osa++)
				{
					temppol = sach.Vrat_policko(X_Osa , Y_Osa);
					// Example: the hunter on (1,1), an even square, with one rabbit in the window
					// gives 30, then doubled to 60. The same rabbit next to a hunter on (2,2)
					// gives 30×3 = 90.
					if (barva == 0)
					{
						if (temppol.Figura != null && temppol.Figura.Typ == "Kralik")
						{
							vysledek += 30;
						}
					}
					else
					{
						if (temppol.Figura != null && temppol.Figura.Typ == "Kralik")
						{
							if ((temppol.X+temppol.Y)%2 == 0) vysledek += 30;
							else vysledek += 15;
						}
					}
				}
			}
			if (lovec.X == 2 && lovec.Y == 2) vysledek *= 3;
			else
			{
				if (barva == 0) vysledek *= 2;
			}
			return vysledek;
		}
		#endregion
		
		#region Napadání králíků z více stran
		/// <summary>
		/// Zkouma, zda muze lovec v okoli 1x1 preskocit kralika na volne policko.
		/// </summary>
		/// <param name="lovec">policko na kterem se nachazi lovec - pouzito polickové funkce sachovnice</param>
		static int Napadeni_kralika(Sachovnice.Policko lovec, Sachovnice sach)
		{
			int vysledek = 0;
			Sachovnice.Policko temppol = null;
			int rozsah_xo = (lovec.X - 1 > 0) ? lovec.X - 1 : 0;
			int rozsah_xh = (lovec.X + 1 < 4) ? lovec.X + 1 : 4;
			int rozsah_yo = (lovec.Y - 1 > 0) ? lovec.Y - 1 : 0;
			int rozsah_yh = (lovec.Y + 1 < 4) ? lovec.Y + 1 : 4;
			int barva = (lovec.X+lovec.Y)%2;
			for (int X_Osa = rozsah_xo; X_Osa <= rozsah_xh; X_Osa++)
			{
				for (int Y_Osa = rozsah_yo; Y_Osa <= rozsah_yh; Y_Osa++)
				{
					temppol = sach.Vrat_policko(X_Osa , Y_Osa);
					if (temppol.Figura != null && temppol.Figura.Typ == "Kralik")
					{
						// A rabbit is skipped only when both the hunter and the rabbit stand on
						// odd squares.
						if (barva != 1 || (temppol.X+temppol.Y)%2 != 1)
						{
							// Each axis of the landing square is the hunter's coordinate moved two
							// steps past the rabbit, or left unchanged if they are equal. Example:
							// hunter (2,2), rabbit (1,1) lands on (0,0), which scores 700 if it is
							// empty and even. Rabbit (3,2) lands on (4,2), which scores 400.
							int tempX = lovec.X - temppol.X;
							int tempY = lovec.Y - temppol.Y;
							if (tempX < 0) tempX = lovec.X + 2;
							else if (tempX == 0) tempX = lovec.X;
							else tempX = lovec.X - 2;
							if (tempY < 0) tempY = lovec.Y + 2;
							else if (tempY == 0) tempY = lovec.Y;
							else tempY = lovec.Y - 2;
							if (tempY >= 0 && tempX >= 0 && tempY <= 4 && tempX <= 4)
							{
								temppol = sach.Vrat_policko(tempX , tempY);
								if (temppol.Figura == null)
								{
									if ((barva == 0 && (temppol.X+temppol.Y)%2 == 0) ||
									    (barva == 1 && (temppol.X+temppol.Y)%2 == 1))
									{
										// Landings with a lower X than the hunter are worth 700
										// and all others 400.
										if (tempX < lovec.X)
										{
											vysledek +=700;
										}
										else
										{
											vysledek +=400;
										}
									}
								}
							}
						}
					}
				}
			}
			return vysledek;
		}
		#endregion
		
		#region Počet králíků na šachovnici
		/// <summary>
		/// Jestli uz lovec preskocil kralika - na sachovnici zbylo mene nez 12 kraliku
		/// </summary>
		static int Preskoceni_kralika(Sachovnice sach)
		{
			// Flat bonus once fewer than 12 rabbits remain, whatever the number lost.
			if (sach.Pocet_kraliku < 12) return 100000;
			return 0;
		}
		#endregion
		
		#region Pozice králíků
		/// <summary>
		/// Ohodnoceni pozic králíků v závislosti na pokročilosti hry
		/// </summary>
		static int Pozice_kraliku(Sachovnice sach)
		{
			int vysledek = 0;
			Sachovnice.Policko temppol = null;
			int index = 0;
			// Indexed as X×5+Y, because the outer loop runs over X. Values rise with X, from about
			// 300 on row 0 to about 1150 on row 4, so rabbits further along X score more.
			int[] hodnoty = {350,300,250,300,350,
				450,400,350,400,450,
				650,550,450,550,650,
				900,850,800,850,900,
				1200,1150,1100,1150,1200};
			for (Int32 X_Osa = 0; X_Osa < sach.Pocet_policek_x ; X_Osa++){
				for (Int32 Y_Osa = 0; Y_Osa < sach.Pocet_policek_y ; Y_Osa++){
					temppol =  sach.Vrat_policko(X_Osa ,Y_Osa);
					if (temppol.Figura != null && temppol.Figura.Typ == "Kralik")
					{
						vysledek += hodnoty[index];
					}
					index++;
				}
			}
			return vysledek;
		}
		#endregion
		
		#region Pozice králíků v koncovce hry
		/// <summary>
		/// Ohodnoceni pozic králíků v závislosti na pokročilosti hry
		/// </summary>
		static int Pozice_kraliku_koncovka(Sachovnice sach)
		{
			int vysledek = 0;
			Sachovnice.Policko temppol = null;
			int index = 0;
			// Same traversal as the midgame table. The edge squares of row 2 rise to 1000, and
			// every square of row 4 is worth 1200.
			int[] hodnoty = {350,280,250,280,350,
				450,400,350,400,450,
				1000,550,450,550,1000,
				1100,1050,1000,1050,1100,
				1200,1200,1200,1200,1200};
			for (Int32 X_Osa = 0; X_Osa < sach.Pocet_policek_x ; X_Osa++){
				for (Int32 Y_Osa = 0; Y_Osa < sach.Pocet_policek_y ; Y_Osa++){
					temppol =  sach.Vrat_policko(X_Osa ,Y_Osa);
					if (temppol.Figura != null && temppol.Figura.Typ == "Kralik")
					{
						vysledek += hodnoty[index];
					}
					index++;
				}
			}
			return vysledek;
		}
		#endregion
		
		#region Faktor bezpečnosti králíků
		/// <summary>
		/// Ohodnoceni pritomnosti kralika v cili lovci mezi obema kraliky
		/// </summary>
		static int Faktor_bezpeci_kraliku(Sachovnice sach)
		{
			int vysledek = 0;
			
			for (Int32 X_Osa = 0; X_Osa < sach.Pocet_policek_x; X_Osa++)
			{
				for (Int32 Y_Osa = 0; Y_Osa < sach.Pocet_policek_y; Y_Osa++)
				{
					Sachovnice.Policko pol1 = sach.Vrat_policko(X_Osa,Y_Osa);
					if (pol1.Figura != null && pol1.Figura.Typ != "Lovec"){
						//Procházení okolí vybraného políčka
						for (int sousedX = X_Osa-1; sousedX <= X_Osa+1; sousedX++){
							for (int sousedY = Y_Osa-1; sousedY <= Y_Osa+1; sousedY++){
								// Each neighbour that is empty or holds the hunter is mirrored
								// across the piece; if the mirrored square is on the board and
								// empty, the pair counts as an open jump line. An open line is
								// therefore found from both of its ends.
								if (!(X_Osa == sousedX && Y_Osa == sousedY))
								{
									int barva = (X_Osa+Y_Osa)%2;
									if (sousedX >= 0 && sousedX < 5 && sousedY >= 0 && sousedY < 5)
									{
										Sachovnice.Policko polt = sach.Vrat_policko(sousedX,sousedY);
										if (polt.Figura == null || polt.Figura.Typ == "Lovec")
										{
											int cilY = pol1.Y + (pol1.Y - polt.Y);
											int cilX = pol1.X + (pol1.X - polt.X);
											if (cilY >= 0 && cilY < 5 && cilX >= 0 && cilX < 5)
											{
												Sachovnice.Policko pol = sach.Vrat_policko(cilX,cilY);
												if (pol.Figura == null)
												{
													// On an odd square only orthogonal neighbours have
													// even parity, so only orthogonal lines are
													// penalised there. Example: a lone rabbit on (2,2)
													// with all eight neighbours empty gives −160.
													if (barva == 0) vysledek -= 20; //kralik v cili je bezpecny, penta ke skore lovce;
													else
													{
														if ((polt.X+polt.Y)%2 == 0) vysledek -= 20; //kralik v cili je bezpecny, penta ke skore lovce
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return vysledek;
		}
		#endregion
		
		#region Napadení lovcem
		/// <summary>
		/// Zisk bodu tahem
		/// </summary>
		static int Napadeni_lovcem(Sachovnice sach)
		{
			int hodnota = Napadeni_kralika(Najdi_lovce(sach),sach);
			int faktor = 400;
			int sloz = 0;
			// Counts how many times the threat value can be divided by 400. Example: 700 → 1 and
			// stops, so sloz is 1 and the result is −100000. 1100 → 2 also stops after one
			// division.
			while(hodnota >= faktor)
			{
				hodnota = hodnota/faktor;
				sloz++;
			}
			if (sloz == 0) return 0;
			if (sloz == 1) return -100000;
			return (-100000*sloz);
		}
		#endregion
		
		#region Ztráta králíka
		/// <summary>
		/// Odebrani bodu tahem
		/// </summary>
		static int Ztrata_Kralika(Sachovnice sach)
		{
			// Preskoceni_kralika returns 0 or 100000, so this gives 0 or −100000.
			int hodnota = Preskoceni_kralika(sach);
			int zaklad = 100000;
			int sloz = hodnota/zaklad;
			return (-100000*sloz);
		}
		#endregion
		
		#region Výhra králíků
		static int Vyhra_kraliku(Sachovnice sach, Pravidla pravidla)
		{
			// The hunter branch negates this, so a rabbit win counts against the hunter.
			if (pravidla.Kontrola_vyhry_kraliku(sach)) return 100000;
			return 0;
		}
		#endregion
		
		#region Počet umístěných králíků
		/// <summary>
		/// Koliko kraljika je u trenutnom stanju igre za lovca
		/// </summary>
		static int Pocet_umistenych_kraliku(Sachovnice sach)
		{
			int pocet = 0;
			// Counts rabbits on (2,0) and (2,4) plus every rabbit in rows X=3 and X=4. The caller
			// compares the count with 10.
			if(sach.Vrat_policko(2, 0).Figura != null && sach.Vrat_policko(2, 0).Figura.Typ == "Kralik") pocet ++;
			if(sach.Vrat_policko(2, 4).Figura != null && sach.Vrat_policko(2, 4).Figura.Typ == "Kralik") pocet ++;
			
			for (Int32 X_Osa = 3; X_Osa < sach.Pocet_policek_x ; X_Osa++)
			{
				for (Int32 Y_Osa = 0; Y_Osa < sach.Pocet_policek_y ; Y_Osa++)
				{
					if(sach.Vrat_policko(X_Osa, Y_Osa).Figura != null && sach.Vrat_policko(X_Osa, Y_Osa).Figura.Typ == "Kralik")
					{
						pocet ++;
					}
				}
			}

			return pocet;
		}
		#endregion
	}
}
