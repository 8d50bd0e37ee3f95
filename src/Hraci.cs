using System;

namespace Lov_na_kraliky
{
	/// <summary>
	/// Třída Hraci se stará o objekty hráčů
	/// </summary>
	/// 
	/// 
	public class Hraci
    {
        /// <summary>
        /// Trída Tah je jeden tah uskutečněný na šachovnici
        /// </summary>
        public class Tah
        {
            private Sachovnice.Policko _odkud;
            /// <summary>
            /// Odkud
            /// </summary>
            public Sachovnice.Policko Odkud
            {
                get { return this._odkud; }
                set { this._odkud = value; }
            }

            Sachovnice.Policko _kam;
            /// <summary>
            /// Kam
            /// </summary>
            public Sachovnice.Policko Kam
            {
                get { return this._kam; }
                set { this._kam = value; }
            }

            private Hraci.Hrac _hrac;

            /// <summary>
            /// Hrac
            /// </summary>
            public Hraci.Hrac Hrac
            {
                get { return this._hrac; }
                set { this._hrac = value; }
            }

            bool _typ;

            /// <summary>
            /// Navratova hodnota textove reprezentace tahu
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                return string.Format("{0} -> {1}", this.Odkud, this.Kam);
            }

            /// <summary>
            /// Konstruktor pro tah
            /// </summary>
            /// <param name="odkud">Odkud</param>
            /// <param name="kam">Kam</param>
            /// <param name="hrac">Hrac (kralik/lovec)</param>
            public Tah(Sachovnice.Policko odkud, Sachovnice.Policko kam, Hraci.Hrac hrac)
            {
                // The move keeps references to the squares, so applying it changes those squares
                // directly.
                this._odkud = odkud;
                this._kam = kam;
                this._hrac = hrac;
            }

            /// <summary>
            /// Konstruktor pro tah
            /// </summary>
            /// <param name="tah">Jiz existujici tah</param>
            public Tah(Hraci.Tah tah, Sachovnice sachovnice)
                :this(sachovnice.Vrat_policko(tah.Odkud.X, tah.Odkud.Y), sachovnice.Vrat_policko(tah.Kam.X, tah.Kam.Y), tah.Hrac)
            {
                
            }

            /// <summary>
            /// Provede tah
            /// </summary>
            public void Proved_tah(Pravidla pravidla, Sachovnice sach)
            {
                // The piece moves before the capture test. A null source piece throws
                // NullReferenceException at the Typ check.
                this.Kam.Figura = this.Odkud.Figura;
                this.Odkud.Figura = null;
                if (this.Kam.Figura.Typ == "Lovec")
                {
                    // A move longer than one square on either axis is a jump, and the jumped
                    // square lies one step from the source toward the target. Example:
                    // (2,2)->(0,2) gives an offset of (2,0), reduced to (1,0), so (1,2) is
                    // cleared.
                    int posun_x = this.Odkud.X - this.Kam.X;
                    int posun_y = this.Odkud.Y - this.Kam.Y;
                    if (Math.Abs(posun_x) > 1 || Math.Abs(posun_y) > 1)
                    {
                        if (Math.Abs(posun_x) > 1)
                        {
                            posun_x = Math.Sign(posun_x);
                        }
                        if (Math.Abs(posun_y) > 1)
                        {
                            posun_y = Math.Sign(posun_y);
                        }

                        Sachovnice.Policko policko = sach.Vrat_policko(Odkud.X - posun_x, Odkud.Y - posun_y);
                        policko.Figura = null;
                        // A single capture ends the game.
                        pravidla.Konec_hry = true;
                    }
                    
                }
                else
                {                  
                    // A rabbit move overwrites Konec_hry with the result of the rabbit win check.
                    pravidla.Konec_hry = pravidla.Kontrola_vyhry_kraliku(sach);

                }
                // Both squares lose their selection whatever the move was.
                this._kam.Aktivni = this._odkud.Aktivni = false;
            }

            /// <summary>
            /// Provede tah zpet
            /// </summary>
            public void Proved_tah_zpet(Sachovnice sach, Pravidla pravidla)
            {
                // Reverses Proved_tah. The piece returns to the source, and a jumped rabbit is
                // recreated as a new Figurka. Konec_hry is not touched here.
                this.Odkud.Figura = this.Kam.Figura;
                this.Kam.Figura = null;
                if (this.Odkud.Figura.Typ == "Lovec")
                {
                    int posun_x = this.Odkud.X - this.Kam.X;
                    int posun_y = this.Odkud.Y - this.Kam.Y;
                    if (Math.Abs(posun_x) > 1 || Math.Abs(posun_y) > 1)
                    {
                        if (Math.Abs(posun_x) > 1)
                        {
                            posun_x = Math.Sign(posun_x);
                        }
                        if (Math.Abs(posun_y) > 1)
                        {
                            posun_y = Math.Sign(posun_y);
                        }

                        Sachovnice.Policko policko = sach.Vrat_policko(Odkud.X - posun_x, Odkud.Y - posun_y);
                        policko.Figura = new Sachovnice.Policko.Figurka(1);
                    }

                }
                
                this._kam.Aktivni = this._odkud.Aktivni = false;
            }
        }

        
        /// <summary>
        /// Trída Hrac je virutální hráč, který je na tahu/neni na tahu, je jedno zda je to člověk nebo PC
        /// </summary>
        /// 
        public class Hrac
        {
            private int _obtiznost;
            private string _typ;

            /// <summary>
            /// Typ hrace (Kralik/Lovec)
            /// </summary>
            public string Typ
            {
                get { return _typ; }
                set { _typ = value; }
            }
            private int _poradove_cislo;

            /// <summary>
            /// Poradove cislo hrace (1 nebo 2)
            /// </summary>
            public int Poradove_cislo
            {
                get { return _poradove_cislo; }
                set { _poradove_cislo = value; }
            }

            private bool _PC_hrac;

            /// <summary>
            /// Zda je hrac v PC
            /// </summary>
            public bool PC_hrac
            {
                get { return _PC_hrac; }
                set { _PC_hrac = value; }
            }

            /// <summary>
            /// Obtiznost hraciho PC
            /// </summary>
            public int Obtiznost
            {
                get { return _obtiznost; }
                set { _obtiznost = value; }
            }

            /// <summary>
            /// Konstruktor pro hrace
            /// </summary>
            /// <param name="kralik">Zda se jedna o hrace - kralika</param>
            public Hrac(bool kralik)
            {
                if (kralik == false)
                    this._typ = "Lovec";
                else
                    this._typ = "Kralik";
            }

            /// <summary>
            /// Konstruktor pro hrace
            /// </summary>
            public Hrac()
            {
            }

            /// <summary>
            /// Konstruktor pro hrace
            /// </summary>
            /// <param name="kralik">Zda se jedna o hrace - kralika</param>
            /// <param name="obt">Obtiznost hrace - PC</param>
            public Hrac(bool kralik, int obt)
            {
                if (kralik == false)
                    this._typ = "Lovec";
                else
                    this._typ = "Kralik";
                // This constructor always marks the player as computer-controlled, whereas
                // Hrac(bool) leaves PC_hrac false.
                this.PC_hrac = true;
                this._obtiznost = obt;

            }

            /// <summary>
            /// Vrací číslo protihráče k tomuto hráči
            /// </summary>
            /// <returns></returns>
            public int Vrat_cislo_protihrace()
            {
                // Any number other than 1, including the unset default 0, maps to 1.
                if (this._poradove_cislo == 1)
                    return 2;
                return 1;
            }

            /// <summary>
            /// Navratova hodnota stringove reprezentace hrace
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                return string.Format("{0}, {1}, obtížnost {2}", this.Typ, this.PC_hrac ? "PC" : "člověk" , this.Obtiznost);
            }
        }

        Hraci.Hrac[] hraci;

        Hraci.Hrac _hrac1;
        /// <summary>
        /// Hrac 1
        /// </summary>
        public Hraci.Hrac Hrac1
        {
            get { return _hrac1; }
            set { _hrac1 = value; }
        }

        Hraci.Hrac _hrac2;
        /// <summary>
        /// Hrac 2
        /// </summary>
        public Hraci.Hrac Hrac2
        {
            get { return _hrac2; }
            set { _hrac2 = value; }
        }

        /// <summary>
        /// Konstruktor pro hrace
        /// </summary>
        public Hraci()
        {
            // Index 0 holds Hrac2 and index 1 holds Hrac1. Player 1 plays the rabbits and player 2
            // the hunter, and neither is marked as PC here.
            hraci = new Hrac[2];
            hraci[0] = this._hrac2 = new Hrac();
            hraci[1] = this._hrac1 = new Hrac();
            this._hrac1.Poradove_cislo = 1;
            this._hrac2.Poradove_cislo = 2;
            this._hrac1.Typ = "Kralik";
            this._hrac2.Typ = "Lovec";
        }

        /// <summary>
        /// Vrátí hráče oponentního k danému hráči
        /// </summary>
        /// <param name="hrac">Hráč, ke kterému chci znát oponenta</param>
        /// <returns>Protihráč</returns>
        public Hraci.Hrac Vrat_protihrace(Hraci.Hrac hrac)
        {
            if (hrac.Vrat_cislo_protihrace() == 1)
                return this.Hrac1;
            return this.Hrac2;
        }
	}
}
