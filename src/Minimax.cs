/*
 * Picks a computer move by building a tree of positions rooted at a copy of the board and
 * searching it with a negamax-style alpha-beta recursion that is as deep as the moving player's
 * difficulty. The root's children are created in the Uzel constructor. Deeper children are created
 * only as MinMax reaches them. Every node's result is stored in Ohodnoceni, and NejlepsiTah then
 * picks, at random, one root child whose stored score matches the search result. A single Pravidla
 * copy is shared by the whole search, and MinMax toggles its player on move on entry and back
 * again before each return.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Lov_na_kraliky
{
	internal class Minimax
	{
		
		#region Vlastnosti
		/// <summary>
		/// Backing field for ShowDebugTree; when it is true, NejlepsiTah shows the finished search
		/// tree in a modal window before choosing a move.
		/// </summary>
		bool _ShowDebugTree;
		public bool ShowDebugTree { get { return _ShowDebugTree; } set { _ShowDebugTree = value; } }
		#endregion
		
		#region Nejlepší tah
		/// <summary>
		/// Nejlepší další tah.
		/// </summary>
		public Hraci.Tah NejlepsiTah(Hraci hraci, Pravidla pravidla_partie, Sachovnice sach )
		{
			//Postup hráče, který je na tahu
			Pravidla kopie_pravidel = new Pravidla(pravidla_partie.Hrac_na_tahu);
			
			//Kořen stromu možných tahů
			Minimax.Uzel koren = new Minimax.Uzel(sach,hraci,kopie_pravidel);
			
			#region Obtížnost (hloubka tahu)
			//Obtížnost počítačového hráče
			int obtiznost = kopie_pravidel.Hrac_na_tahu.Obtiznost;
			#endregion
			
			#region Výpočet optimálního tahu
			// Beta starts at Int32.MaxValue, so no cutoff can happen at the root. At depth 1 the
			// root returns the largest leaf evaluation unchanged. At greater depths it returns the
			// largest negated child score, so negating it again gives the value stored in a
			// child's Ohodnoceni, which the comparison below needs.
			int max_eval = MinMax(koren, obtiznost, obtiznost, -Int32.MaxValue, Int32.MaxValue, kopie_pravidel, hraci);
			//Minimalizace hodnoty na uzlech pro nejlepší hru za protivníka
			if(obtiznost > 1) max_eval = -max_eval;
			#endregion
			
			#region Strom výpočtu
			if (ShowDebugTree)
				using (MinimaxVisualizeForm strom = new MinimaxVisualizeForm(koren))
					strom.ShowDialog();
			#endregion
			
			#region Nalezení nejlepšího tahu
			// A root without children means the player on move has no valid move, and the caller
			// gets null.
			if (koren.potomci.Count == 0) return null;
			List<Hraci.Tah> moznyTah = new List<Hraci.Tah>();
			  for (int j = 0; j < koren.potomci.Count; j++)
			  {
			  	// Several children can share the best score, so all of them are collected as
			  	// equally good moves.
			  	if (koren.potomci[j].Ohodnoceni == max_eval)
			  	{ moznyTah.Add(new Hraci.Tah(koren.potomci[j].Tah, sach)); }
			  }
			  if (moznyTah.Count == 0)
			  {
			  	throw new InvalidOperationException("Tah vybraný minimaxem nebyl nalezen.");
			  }
			  if (moznyTah.Count == 1) return moznyTah[0];
			  
			  // Ties are broken at random, so the same position can produce different moves.
			  Random generator = new Random();
			  return moznyTah[generator.Next(moznyTah.Count)];
			#endregion
		}
		#endregion
		
		/// <summary>
		/// Hint for the player on move: that player's difficulty is replaced by uroven for a single
		/// search and then set back.
		/// </summary>
		public Hraci.Tah Napoveda(Hraci hraci, Sachovnice sach, Pravidla pravidla, int uroven, Pravidla.Historie historie)
		{
			Hraci.Hrac hrac = pravidla.Hrac_na_tahu;
			int Vychozi_obtiznost = hrac.Obtiznost;
			hrac.Obtiznost = uroven;
			Hraci.Tah vysledek = NejlepsiTah(hraci, pravidla, sach);
			hrac.Obtiznost = Vychozi_obtiznost;
			return vysledek;
			
		}

		#region minmax(alfa-beta)
		/// <summary>
		/// Player on move is toggled at entry and toggled back on every return path, so the caller
		/// sees the same player after the call; at depth 0 the leaf is scored for the toggled
		/// player.
		/// </summary>
		int MinMax(Minimax.Uzel uzel, int max_hloubka, int hloubka, int alfa, int beta, Pravidla pravidla, Hraci hraci)
		{
			pravidla.Stridani_hracu(hraci);

			if (hloubka == 0)
			{
				int evaluace = Ohodnoceni.Ohodnocovaci_fce(uzel.Sach,pravidla);
				uzel.Ohodnoceni = evaluace;
				pravidla.Stridani_hracu(hraci);
				return evaluace;
			}
			// The passed alfa is replaced, so each node starts its maximum from -Int32.MaxValue;
			// only beta from the parent can cut the loop short.
			alfa = -Int32.MaxValue;

			int hodnota;
			bool vyhra_l, vyhra_k;
			foreach (Minimax.Uzel potomek in uzel.potomci)
			{
				// Children are generated only while more than one level remains and neither side
				// has won. A won position at depth above 0 therefore loops over no children and
				// returns -Int32.MaxValue, which its parent negates to Int32.MaxValue.
				vyhra_k = pravidla.Kontrola_vyhry_kraliku(potomek.Sach);
				vyhra_l = pravidla.Kontrola_vyhry_lovce(potomek.Sach);
				if (hloubka > 1 && !vyhra_k && !vyhra_l)
				{
					potomek.PridejPotomky(potomek.Sach, hraci,pravidla);
				}
				// The window is swapped and negated for the opponent's level.
				hodnota = MinMax(potomek, max_hloubka, hloubka - 1, -beta, -alfa, pravidla, hraci);

				//pro strom s vetsi hloubkou
				if (hloubka > 1) hodnota = -hodnota;

				// On a cutoff, the node stores the score that exceeded beta but returns beta
				// itself.
				if (hodnota > alfa)
				{
					alfa = hodnota;
					//beta orez
					if (hodnota > beta)
					{
						uzel.Ohodnoceni = alfa;
						pravidla.Stridani_hracu(hraci);
						return beta;
					}
				}
			}

			// The stored value is read by NejlepsiTah at the root and shown by the debug tree.
			uzel.Ohodnoceni = alfa;
			pravidla.Stridani_hracu(hraci);

			return alfa;
		}
		#endregion
		
		#region Uzel - obsahuje podřazené tahy
		/// <summary>
		/// Uzel ve stromu herních možností
		/// </summary>
		public class Uzel
		{
			
			#region Pravidla partie
			Pravidla _pravidla;
			public Pravidla Pravidla
			{ get { return _pravidla; } set { _pravidla = value; } }
			#endregion
			
			#region Šachovnice
			Sachovnice _sach;
			public Sachovnice Sach
			{ get { return _sach; } set { _sach = value; } }
			#endregion
			
			#region Minimax - ohodnocení uzlu
			Int32 _ohodnoceni;
			public Int32 Ohodnoceni { get { return _ohodnoceni; } set { _ohodnoceni = value; } }
			#endregion
			
			#region Právě hraný tah
			Hraci.Tah _tah;
			public Hraci.Tah Tah { get { return _tah; } set { _tah = value; } }
			#endregion
			
			#region Generátor tahů
			Generator_tahu generator = new Generator_tahu();
			#endregion
			
			#region Hráči
			public Hraci hraci;
			#endregion
			
			#region Číslo hráče
			public Int32 hrac;
			#endregion
			
			#region Potomci uzlu
			
			public List<Minimax.Uzel> potomci = new List<Uzel>();
			#endregion
			
			#region Konstruktor uzlu
			public Uzel(Pravidla pravidla)
			{
				_pravidla = new Pravidla(pravidla.Hrac_na_tahu);
			}
			
			/// <summary>
			/// Children are generated with the caller's rules object, not with the copy, and any
			/// Konec_hry flag left set on it afterwards is cleared.
			/// </summary>
			public Uzel(Sachovnice sachovnice, Hraci hraci, Pravidla pravidla)
			{
				_pravidla = new Pravidla(pravidla);
				_sach = new Sachovnice(sachovnice);
				this.hrac = pravidla.Hrac_na_tahu.Poradove_cislo;
			
				//Přidání uzlů pro každý tah

				PridejPotomky(sachovnice, hraci, pravidla);
				if(pravidla.Konec_hry)
					pravidla.Konec_hry = false;
			}
			#endregion
			
			/// <summary>
			/// Přidá potomky uzlu pro každý platný tah hráče na tahu
			/// </summary>
			public void PridejPotomky(Sachovnice sach, Hraci hraci, Pravidla pravidla)
			{
				List<Hraci.Tah> tahy;  //tahy figury
				// Works on a copy, so the passed board is untouched; each accepted move also gets
				// its own fresh copy below.
				Sachovnice Pomoc_sach = new Sachovnice(sach);
				for (Int32 X_Osa = 0; X_Osa < Pomoc_sach.Pocet_policek_x; X_Osa++)
				{
					for ( Int32 Y_Osa = 0; Y_Osa < Pomoc_sach.Pocet_policek_y; Y_Osa++)
					{
						#region Možné tahy
						//Pokud hraje hrac na tahu - vezme tahy hrace, vyjde z cyklu poté co projed všechny figury
						if(Pomoc_sach.Vrat_policko(X_Osa , Y_Osa).Figura != null &&
						   Pomoc_sach.Vrat_policko(X_Osa ,Y_Osa).Figura.Typ == pravidla.Hrac_na_tahu.Typ)
						{
							generator.Pol = Pomoc_sach.Vrat_policko(X_Osa , Y_Osa);
							tahy = new List<Hraci.Tah>(generator.Vrat_tahy(Pomoc_sach, pravidla.Hrac_na_tahu));
							#endregion
							
							#region Vytvoření tahů
							foreach (Hraci.Tah tah in tahy)
							{
								Sachovnice sachovnice = new Sachovnice(Pomoc_sach);
								Hraci.Tah tah_na_kopii = new Hraci.Tah(tah, sachovnice);
								// Only moves that Zkontrolat_tah accepts are applied to the copy
								// and become children.
								if (pravidla.Zkontrolat_tah(tah_na_kopii, sachovnice, hraci, pravidla))
								{
									tah_na_kopii.Proved_tah(pravidla, sachovnice);
									
									Uzel novyPotomek = new Uzel(pravidla);
									novyPotomek.Tah = tah;
									novyPotomek.Sach = sachovnice;
									novyPotomek.hraci = hraci;
									// After the move the opponent is on turn, so the child records
									// the opponent's number.
									novyPotomek.hrac = pravidla.Hrac_na_tahu.Vrat_cislo_protihrace();

									potomci.Add(novyPotomek);
								}
							}
						}
							#endregion
					}
				}
			}
			/// <summary>
			/// Výpis uzlu popisující jeho hodnoty 
			/// </summary>
			/// <returns>Text popisující pozici v propojení tahů v uzlu</returns>
			public override string ToString()
			{
				return string.Format("{0}, {1}",
				                                Tah.ToString(),
				                                this.Ohodnoceni);
			}
		}
		#endregion
	}
	//Konec třídy Minimax()
}
