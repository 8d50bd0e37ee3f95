using System;
using System.Collections.Generic;


namespace Lov_na_kraliky
{
	/// <summary>
	/// Trida Pravidla realizuje tahy podle prvidel hry
	/// </summary>
	/// 
	public class Pravidla
		{
		/// <summary>
		/// Trida Historie umoznuje realizovat funkci "zpet" a "vpred"
		/// </summary>
		public class Historie
		{
            /// <summary>
            /// Odehrane tahy
            /// </summary>
			public Stack<Hraci.Tah> _tahy_zpet = new Stack<Hraci.Tah>();
            /// <summary>
            /// Odehrane tahy zpet
            /// </summary>
            public Stack<Hraci.Tah> _tahy_vpred = new Stack<Hraci.Tah>();

            /// <summary>
            /// Udalost zmeny moznosti tahu vpred
            /// </summary>
            public event EventHandler<EventArgs> Zmena_tahu_vpred_udalost;

            /// <summary>
            /// Udalost zmeny moznosti tahu zpet
            /// </summary>
            public event EventHandler<EventArgs> Zmena_tahu_zpet_udalost;

            /// <summary>
            /// Vyvola zmenu moznosti tahu vpred 
            /// </summary>
            /// <param name="e"></param>
            private void Tah_vpred(EventArgs e)
            {
                // Events with no subscribers are null, so invoking one without this check would
                // throw NullReferenceException.
                if (Zmena_tahu_vpred_udalost != null)
                    Zmena_tahu_vpred_udalost(this, e);
            }

            /// <summary>
            /// Vyvola zmenu moznosti tahu zpet
            /// </summary>
            /// <param name="e"></param>
            private void Tah_zpet(EventArgs e)
            {
                if (Zmena_tahu_zpet_udalost != null)
                    Zmena_tahu_zpet_udalost(this, e);
            }
            /// <summary>
            /// Metoda vola v historii udalost Zmena_tahu_vpred_udalost
            /// </summary>
            public void Tah_vpred_zmenen()
            {
                Tah_vpred(EventArgs.Empty);
            }

            /// <summary>
            /// Metoda vola v historii udalost Zmena_tahu_zpet_udalost
            /// </summary>
            public void Tah_zpet_zmenen()
            {
                Tah_zpet(EventArgs.Empty);
            }

            /// <summary>
            /// Prida tah do historie
            /// </summary>
            /// <param name="tah"></param>
            public void Pridej_tah(Hraci.Tah tah)
            {
                // Recording a move enables undo, so listeners of Zmena_tahu_zpet_udalost are told
                // after the push. The redo stack is left to the caller; Tahni clears it unless the
                // game is paused.
                _tahy_zpet.Push(tah);
                Tah_zpet_zmenen();
            }

            /// <summary>
            /// Vrati tah v historii dozadu
            /// </summary>
            /// <returns></returns>
            public Hraci.Tah Vrat_tah()
            {
                // Undo moves the newest move onto the redo stack and returns it without touching
                // the board, so the caller must reverse it, for example with Proved_tah_zpet.
                // Returns null when there is nothing to undo.
                if (_tahy_zpet.Count > 0)
                {
                    // Both stacks change before either event fires, so handlers already see the
                    // new counts.
                    _tahy_vpred.Push(_tahy_zpet.Pop());
                    Tah_zpet_zmenen();
                    Hraci.Tah tah = _tahy_vpred.Peek();
                    Tah_vpred_zmenen();
                    return tah;

                }
                else
                    return null;
            }

            /// <summary>
            /// Vrati tah v historii dopredu
            /// </summary>
            /// <returns></returns>
            public Hraci.Tah Tah_vpred()
            {
               
                // Redo only pops; the move is not pushed back onto _tahy_zpet here. Replaying it
                // through Tahni pushes it again. Returns null when the redo stack is empty.
                if (_tahy_vpred.Count > 0)
                {
                    Hraci.Tah tah = _tahy_vpred.Pop();
                    Tah_vpred_zmenen();
                    return tah;
                }
                else
                    return null;               
            }

            /// <summary>
            /// Vrati pocet tahu v historii dopredu
            /// </summary>
            public int Pocet_tahu_vpred
            {
                get
                {
                    return _tahy_vpred.Count;
                }
            }
        }

        /// <summary>
        /// Udalost vyzvani hrace k tahu
        /// </summary>
        public event EventHandler<EventArgs> Vyzva_k_tahu_udalost;
        /// <summary>
        /// Udalost nastane po dokonceni tahu
        /// </summary>
        public event EventHandler<EventArgs> Dokonceni_tahu_udalost;

        /// <summary>
        /// Udalost nastane po zmene pozastaveni
        /// </summary>
        public event EventHandler<EventArgs> Pozastaveni_udalost;

        /// <summary>
        /// Udalost nastane po zmene konce hry
        /// </summary>
        public event EventHandler<EventArgs> Zmena_konce_hry_udalost;

        /// <summary>
        /// Udalost nasane po zmene stavu
        /// </summary>
        public event EventHandler<EventArgs> Zmena_stavu_udalost;

        /// <summary>
        /// Metoda vyvola udalost zmeny stavu
        /// </summary>
        /// <param name="e"></param>
        private void Zmena_stavu(EventArgs e)
        {
            if (Zmena_stavu_udalost != null)
                Zmena_stavu_udalost(this, e);
        }

        /// <summary>
        /// Metoda vyvola udalost zmeny konce hry
        /// </summary>
        /// <param name="e"></param>
        private void Zmena_konce_hry(EventArgs e)
        {
            if (Zmena_konce_hry_udalost != null)
                Zmena_konce_hry_udalost(this, e);
        }

        /// <summary>
        /// Metoda vyvola udalost dokonceni tahu
        /// </summary>
        /// <param name="e"></param>
        private void Tah_dokoncen(EventArgs e)
        {
            if (Dokonceni_tahu_udalost != null)
                Dokonceni_tahu_udalost(this, e);
        }

        /// <summary>
        /// Metoda vyvola udalost vyzvej hrace
        /// </summary>
        /// <param name="e"></param>
        private void Vyzvi_hrace(EventArgs e)
        {
            if (Vyzva_k_tahu_udalost != null)
                Vyzva_k_tahu_udalost(this, e);
        }

        /// <summary>
        /// Metoda vyvola udalost pozastaz hru
        /// </summary>
        /// <param name="e"></param>
        private void Pozastavena_hra(EventArgs e)
        {
            if (Pozastaveni_udalost != null)
                Pozastaveni_udalost(this, e);
        }

        bool _konec_hry;
        bool _pozastaveni;
        bool _Spusteno;
        bool _pauza_prehravani;

        /// <summary>
        /// Pauza prehravani
        /// </summary>
        public bool Pauza_prehravani
        {
            get { return _pauza_prehravani; }
            set { _pauza_prehravani = value; }
        }

        public Hraci.Tah tah_cloveka;           //promena na ulozeni tahu mezi zmackni_ctvrec a tlacitkem na mys

        bool _hraji_2_PC;

        /// <summary>
        /// Hraji 2 pocitace
        /// </summary>
        public bool Hraji_2_PC
        {
            get { return _hraji_2_PC; }
            set { _hraji_2_PC = value; }
        }

        /// <summary>
        /// Je hra spustena
        /// </summary>
        public bool Spusteno
        {
            get { return _Spusteno; }
        }

        /// <summary>
        /// Je hra pozastavena
        /// </summary>
        public bool Pozastaveni
        {
            get { return _pozastaveni; }
            set { _pozastaveni = value; Zmenen_stav(); }
        }

        Hraci.Hrac _zacinajici_hrac;

        /// <summary>
        /// Hrac, ktery zacina
        /// </summary>
        public Hraci.Hrac Zacinajici_hrac
        {
            get { return _zacinajici_hrac; }
            set { _zacinajici_hrac = value; }
        }

        Hraci.Tah _napovezeny_tah;

        /// <summary>
        /// Doporuceny tah v napovede
        /// </summary>
        public Hraci.Tah Napovezeny_tah
        {
            get { return _napovezeny_tah; }
            set { _napovezeny_tah = value; }
        }

        bool _napoveda;

        /// <summary>
        /// Zda je zapnuta napoveda
        /// </summary>
        public bool Napoveda
        {
            get { return _napoveda; }
            set { _napoveda = value; }
        }

        bool _clovek;
        /// <summary>
        /// Zda hraje clovek v danem kole
        /// </summary>
        public bool Clovek
        {
            get { return _clovek; }
            set { _clovek = value; }
        }

        bool _obkliceniLovce = false;

        /// <summary>
        /// Zda nastalo obkliceni lovce
        /// </summary>
        public bool Obkliceni_lovce
        {
            get { return _obkliceniLovce; }
            set { _obkliceniLovce = value; }
        }

        /// <summary>
        /// Zda nastal konec hry
        /// </summary>
        public bool Konec_hry
        {
            get{return this._konec_hry;}
            set
            {
                // Ending the game clears the pause through the Pozastaveni setter, which raises
                // Zmena_stavu_udalost itself. The event is then raised once more below.
                this._konec_hry = value;
                if (_konec_hry)
                    {Pozastaveni = false;}
                Zmenen_stav();
            }
        }

        Hraci.Hrac _Hrac_na_tahu;

        /// <summary>
        /// Hrac, ktery je na tahu
        /// </summary>
        public Hraci.Hrac Hrac_na_tahu
        {
            get { return this._Hrac_na_tahu; }
            set { this._Hrac_na_tahu = value; }
        }

        /// <summary>
        /// Konstruktor pro Pravidla
        /// </summary>
        /// <param name="hrac_na_tahu">Hrac, ktery je na tahu</param>
        public Pravidla(Hraci.Hrac hrac_na_tahu)
        {
            this._Hrac_na_tahu = this._zacinajici_hrac = hrac_na_tahu;
        }

        /// <summary>
        /// Konstruktor pro Pravidla
        /// </summary>
        /// <param name="pravidla">Jiz existujici objekt Pravidla</param>
        public Pravidla(Pravidla pravidla)
        {
            // Copies only the end flag, the current player and the human flag. The player object
            // is shared, not copied. Pause, start, hint and starting-player state stay at their
            // defaults.
            this._konec_hry = pravidla.Konec_hry;
            this._Hrac_na_tahu = pravidla.Hrac_na_tahu;
            this._clovek = pravidla.Clovek;
        }

        /// <summary>
        /// Ověří aktuální počet figurek na šachovnici podle pravidel
        /// </summary>
        /// <returns>Počet figurek odpovídá pravidlu</returns>
        public bool Spravny_pocet_figurek(Sachovnice sach)
        {
            // Scans a fixed 5x5 area, and any piece whose Typ is not Lovec counts as a rabbit.
            // Only the starting count of 12 rabbits and 1 hunter passes, so after any capture this
            // returns false.
            int kralici = 0; int lovci = 0;
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    Sachovnice.Policko policko = sach.Vrat_policko(i, j);
                    if(policko.Figura!=null)
                    {
                        if (policko.Figura.Typ == "Lovec")
                            lovci++;
                        else
                            kralici++;
                    }
                }
            }
            if (kralici == 12 && lovci == 1)
                return true;
            return false;
        }

        /// <summary>
        /// Přepne aktuálního hráče
        /// </summary>
        public void Stridani_hracu(Hraci hraci)
        {
            // Compares by reference. Any player other than Hrac1, including null, hands the turn
            // to Hrac1.
            if (Hrac_na_tahu == hraci.Hrac1)
                _Hrac_na_tahu = hraci.Hrac2;
            else
                _Hrac_na_tahu = hraci.Hrac1;
        }

        /// <summary>
        /// Ověří zda je tah proveden správně
        /// </summary>
        /// <returns></returns>
        public bool Zkontrolat_tah(Hraci.Tah tah, Sachovnice sach, Hraci hraci, Lov_na_kraliky.Pravidla pravidla)
        {
            // The source must hold a piece and the target must be empty. The piece must also
            // belong to the player on turn in the pravidla argument, not in this instance.
            // Anything else is rejected.
            if (tah.Odkud.Figura != null && tah.Kam.Figura == null)
            {
                if (tah.Odkud.Figura.Typ == "Kralik" && pravidla.Hrac_na_tahu.Typ == "Kralik")
                {
                    return Kontrola_tahu_kralika(tah, hraci, pravidla, sach);
                }
                else if (tah.Odkud.Figura.Typ == "Lovec" && pravidla.Hrac_na_tahu.Typ == "Lovec")
                {
                    return Kontrola_tahu_lovce(tah, sach, hraci, pravidla);
                }
            }
            return false;
        }

        /// <summary>
        /// Zkontroluje tah kralika
        /// </summary>
        /// <returns></returns>
        private bool Kontrola_tahu_kralika(Hraci.Tah tah, Hraci hraci, Lov_na_kraliky.Pravidla pravidla, Sachovnice sach)
        {
            // A rabbit step is one square in any of the eight directions. A diagonal step keeps
            // the parity of X+Y, and an orthogonal step always touches one even square. Rejecting
            // two odd squares therefore forbids diagonals between odd squares only. Example:
            // (1,1)->(2,2) passes, but (0,1)->(1,2) fails.
            if (tah.Odkud != tah.Kam)
            {
                if (tah.Odkud.Sude == false && tah.Kam.Sude == false)
                    return false;
                int posun_x = Math.Abs(tah.Odkud.X - tah.Kam.X);
                int posun_y = Math.Abs(tah.Odkud.Y - tah.Kam.Y);
                if (posun_x == 1 || posun_x == 0)
                {
                    if (posun_y == 0 || posun_y == 1)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Zkontroluje tah lovce
        /// </summary>
        /// <returns></returns>
        private bool Kontrola_tahu_lovce(Hraci.Tah tah, Sachovnice sach, Hraci hraci, Lov_na_kraliky.Pravidla pravidla)
        {
            if (tah.Odkud != tah.Kam)
            {
                // A jump covers two squares on each axis it moves along and zero on the other. A
                // diagonal jump is allowed only from an even square.
                int x = tah.Odkud.X - tah.Kam.X;
                int y = tah.Odkud.Y - tah.Kam.Y;
                if (x == 2 || x == 0 || x == -2)
                {
                    if(y==2 || y==0 || y==-2)
                    {
                        if ((tah.Odkud.Sude == true && tah.Kam.Sude == false) || (tah.Odkud.Sude == false && tah.Kam.Sude == true) ||
                            (tah.Odkud.Sude == false && Math.Abs(x) == 2 && Math.Abs(y) == 2))
                            return false;
                        // Reduces the offset to a unit direction; the jumped square is one step
                        // from the source. Example: (2,2)->(0,4) gives x=2, y=-2, so the direction
                        // is (1,-1) and the middle square is (1,3).
                        if (x > 0)
                            x = 1;
                        else if (x < 0)
                            x = -1;
                        if (y > 0)
                            y = 1;
                        else if (y < 0)
                            y = -1;
                        Sachovnice.Policko policko = sach.Vrat_policko(tah.Odkud.X - x, tah.Odkud.Y - y);
                        // A jump needs a rabbit on the middle square. Zkontrolat_tah has already
                        // checked that the landing square is empty.
                        if (policko.Figura != null && (policko.Figura.Typ == "Kralik"))
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                }
                // Any other displacement is judged as an ordinary one-square step.
                return Kontrola_tahu_kralika(tah, hraci, pravidla, sach);

            }
            return false;
        }

        /// <summary>
        /// Zda kralici vyhrali
        /// </summary>
        /// <param name="sach"></param>
        /// <returns></returns>
        public bool Kontrola_vyhry_kraliku(Sachovnice sach)
        {
            int pocet = 0;
            // Rabbits win only when they hold both (2,0) and (2,4) and fill rows 3 and 4: 2 + 10 =
            // 12 rabbits.
            if (sach.Vrat_policko(2, 0).Figura != null && sach.Vrat_policko(2, 0).Figura.Typ == "Kralik" && sach.Vrat_policko(2, 4).Figura != null && sach.Vrat_policko(2, 4).Figura.Typ == "Kralik")
            {
                for (int i = 3; i < sach.Pocet_policek_x; i++)
                {
                    for (int j = 0; j < sach.Pocet_policek_y; j++)
                    {
                        // The break stops counting a row at its first non-rabbit, so any gap keeps
                        // the total below 10.
                        if (sach.Vrat_policko(i, j).Figura != null && (sach.Vrat_policko(i, j).Figura.Typ == "Kralik"))
                            pocet++;
                        else
                            break;
                    }
                }
                if (pocet == 10)
                {
                    // Sets the field directly, so no state event fires here. A false result leaves
                    // _konec_hry unchanged.
                    _konec_hry = true;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Kontrola zda vyhral lovec
        /// </summary>
        /// <param name="sach"></param>
        /// <returns></returns>
        public bool Kontrola_vyhry_lovce(Sachovnice sach)
        {
            // Any rabbit count other than the starting 12 means a capture has happened, and one
            // capture wins for the hunter. Pocet_kraliku recounts the board on every read.
            if (sach.Pocet_kraliku == 12)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Funkce tahni provede tah + zapise tah do historie provede ostatni vypocty jako ubrani figurky, ziskani poradi atd
        /// </summary>
        /// <param name="sach"> objekt sachovnice </param>
        /// <param name="hraci"> aktuální aktulani hraci </param>
        /// <param name="tah"> proveden tah(start,cil) </param>
        /// <param name="hra"> hra </param>
        /// <param name="historie"> historie tahu </param>
        public void Tahni(Sachovnice sach, Hraci hraci, Hraci.Tah tah, Hra hra, Pravidla.Historie historie)
        {
            // The source square's piece is refreshed from sach at the same coordinates before the
            // move is applied.
            tah.Odkud.Figura = sach.Vrat_policko(tah.Odkud.X, tah.Odkud.Y).Figura;
            // The move is recorded before it is applied. Proved_tah may itself set Konec_hry when
            // the hunter jumps.
            historie.Pridej_tah(tah);
            tah.Proved_tah(this, sach);
            // While paused, moves replayed from the redo stack must not wipe out the moves still
            // ahead. Outside a pause, a new move discards them.
            if (!Pozastaveni)
                historie._tahy_vpred.Clear();
            historie.Tah_vpred_zmenen();
            if (Kontrola_vyhry_kraliku(sach))
                Konec_hry = true;
            // The turn passes even when the game has just ended, and this happens before
            // Dokonceni_tahu_udalost fires.
            Stridani_hracu(hraci);
            Konec_tahu();
            // The next player is prompted only while the game is neither paused nor over. Start
            // can prompt again later.
            if (!Konec_hry && !_pozastaveni)
                Vyzvi_hrace(EventArgs.Empty);
        }

        /// <summary>
        /// Zapnuti hry
        /// </summary>
        public void Start()
        {
            // The game is marked as running even when it is paused or over; only the prompt is
            // withheld in that case.
            _Spusteno = true;
            if (!Pozastaveni && !Konec_hry)
                Vyzvi_hrace(EventArgs.Empty);
        }


        /// <summary>
        /// Volani udalosti Tah_dokoncen
        /// </summary>
        public void Konec_tahu()
        {
            Tah_dokoncen(EventArgs.Empty);
        }

        /// <summary>
        /// Volani udalosti Pozastaveni_udalost
        /// </summary>
        public void Zmena_pozastaveni()
        {
            Pozastavena_hra(EventArgs.Empty);
        }

        /// <summary>
        /// Volani udalosti Zmena_konce_hry_udalost
        /// </summary>
        public void Nastal_konec_hry()
        {
            Zmena_konce_hry(EventArgs.Empty);
        }

        /// <summary>
        /// Volani udalosti Zmena_stavu_udalost
        /// </summary>
        public void  Zmenen_stav()
        {
            Zmena_stavu(EventArgs.Empty);
        }
	}
}
