using System.Diagnostics;


namespace Lov_na_kraliky
{
	/// <summary>
	/// Trida Sachovnice slouzi jako hraci herni pole
	/// </summary>
	/// 
	
	public class Sachovnice
    {
        /// <summary>
        /// Třída Policko reprezentuje jednotlivé prvky na šachovnici
        /// </summary>
        /// 
        [DebuggerDisplay("{Typ}")]
        public class Policko
        {
            /// <summary>
            /// Trida Figurka
            /// </summary>
            public class Figurka
            {
                private string _typ;

                /// <summary>
                /// Konstruktor pro figurku
                /// </summary>
                /// <param name="typ">Typ figurky (0-Lovec, 1-Kralik)</param>
                public Figurka(int typ)
                {
                    // 0 means a hunter; any other value, not only 1, gives a rabbit.
                    if (typ == 0)
                        this._typ = "Lovec";
                    else
                        this._typ = "Kralik";
                }

                /// <summary>
                /// Typ figurky
                /// </summary>
                public string Typ
                {
                    get { return this._typ; }
                    set { this._typ = value; }
                }

                /// <summary>
                /// Navratova hodnota stringovou reprezentaci figurky
                /// </summary>
                /// <returns></returns>
                public override string ToString()
                {
                    return "";
                }
            }

            private int _radek;
            private int _sloupec;

            private bool oznaceno;

            /// <summary>
            /// Zda je soucet souradnic policka sudy
            /// </summary>
            public bool Sude
            {
                get { return sude; }
            }

            private bool sude;
            /// <summary>
            /// Zda je policko aktivni
            /// </summary>
            public bool Aktivni
            {
                get { return this.oznaceno; }
                set { this.oznaceno = value;  }
            }

            /// <summary>
            /// Sloupec policka
            /// </summary>
            public int Y
            {
                get { return _sloupec; }
                set { this._sloupec = value; }
            }

            /// <summary>
            /// Radek pole
            /// </summary>
            public int X
            {
                get { return this._radek; }
                set { this._radek = value; }
            }

            private Figurka _figurka;

            /// <summary>
            /// Figurka na policku
            /// </summary>
            public Figurka Figura
            {
                get { return this._figurka; }
                set { this._figurka = value; }
            }

            /// <summary>
            /// Konstruktor pro pole
            /// </summary>
            /// <param name="x">Cislo radku</param>
            /// <param name="y">Cislo sloupce</param>
            public Policko(int x, int y)
            {
                this._radek = x;
                this._sloupec = y;
                // An even X+Y marks the squares that also have diagonal links, and the move rules
                // in Pravidla read this flag. It is set only here, so it does not follow later
                // changes to X or Y.
                if ((x + y) % 2 == 0)
                    this.sude = true;
            }

            /// <summary>
            /// Nazvy policek
            /// </summary>
            public static readonly string[] Pismena = { "a", "b", "c", "d", "e" };

            /// <summary>
            /// Navratova hodnota stringovou reprezentaci figurky
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // The rank printed is 5 - X, and Y picks the column letter. Example: (0,0) gives
                // a5 and (4,2) gives c1. A Y outside 0-4 throws IndexOutOfRangeException.
                return string.Format("{0}{1}{2}", Pismena[this.Y], 5 - this.X, this.Figura);
            }
        }

        Sachovnice.Policko[,] sachovnice;
        private int _pocet_policek_x;
        private int _pocet_policek_y;

        private int _pocet_lovcu = 0;
        /// <summary>
        /// Pocet lovců
        /// </summary>
        public int Pocet_lovcu
        {
            get
            {
                Aktualizace_poctu_figurek();
                return _pocet_lovcu;
            }
        }

        private int _pocet_kraliku;

        /// <summary>
        /// Pocet kraliky
        /// </summary>
        public int Pocet_kraliku
        {
            get
            {
                Aktualizace_poctu_figurek();
                return _pocet_kraliku;
            }
        }

        /// <summary>
        /// Pocet policek x
        /// </summary>
        public int Pocet_policek_x
        {
            get { return this._pocet_policek_x; }
        }

        /// <summary>
        /// Pocet policek y
        /// </summary>
        public int Pocet_policek_y
        {
            get { return this._pocet_policek_y; }
        }

        /// <summary>
        /// Konstruktor pro hraci herni pole
        /// </summary>
        /// <param name="x">Pocet policek v ose x</param>
        /// <param name="y">Pocet policek v ose y</param>
        public Sachovnice(int x, int y)
        {
            this.sachovnice = new Policko[x, y];
            this._pocet_policek_x = x;
            this._pocet_policek_y = y;
            for (int j = 0; j < this.Pocet_policek_y; j++)
            {
                for (int i = 0; i < this.Pocet_policek_x; i++)
                {
                    this.sachovnice[i, j] = new Policko(i, j);
                }
            }
            // Start places pieces at fixed coordinates up to index 4 on both axes, so it needs a
            // board of at least 5x5.
            Start();
            Aktualizace_poctu_figurek();
        }

        /// <summary>
        /// Konstruktor pro hraci herni pole
        /// </summary>
        /// <param name="sach">Objekt sachovnice, ktery se chce zkopirovat</param>
        public Sachovnice(Sachovnice sach)
        {
            // Deep copy: every square and every piece is new, so moves tried on the copy leave the
            // original board untouched. Aktivni is not carried over.
            this.sachovnice = new Policko[sach.Pocet_policek_x, sach.Pocet_policek_y];
            this._pocet_policek_x = sach.Pocet_policek_x;
            this._pocet_policek_y = sach.Pocet_policek_y;
            for (int i = 0; i < this._pocet_policek_x; i++)
            {
                for (int j = 0; j < this.Pocet_policek_y; j++)
                {
                    Policko policko = new Policko(i, j);
                    if (sach.Vrat_policko(i, j).Figura != null)
                    {
                        int cislo = 1;
                        if (sach.Vrat_policko(i, j).Figura.Typ == "Lovec")
                            cislo = 0;
                        policko.Figura = new Policko.Figurka(cislo);
                    }
                    this.sachovnice[i, j] = policko;
                }
            }
        }

        /// <summary>
        /// Inicializace sachovnice
        /// </summary>
        private void Start()
        {
            int i;
            // Rows 0 and 1 get ten rabbits, and row 2 gets the hunter in the centre with rabbits
            // on both ends. That is 12 rabbits and 1 hunter, the count Spravny_pocet_figurek
            // expects.
            for (i = 0; i < 2; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    Pridej_figurku(i, j, new Policko.Figurka(1));
                }
            }
            Policko.Figurka fig1 = new Policko.Figurka(0);
            Policko.Figurka fig2 = new Policko.Figurka(1);
            Pridej_figurku(2, 2, fig1);
            Pridej_figurku(2, 0, fig2);
            Pridej_figurku(2, 4, fig2);
        }

        /// <summary>
        /// Zjistí počet hráčových figurek na šachovnici a nastaví vnitřní stav
        /// </summary>
        private void Aktualizace_poctu_figurek()
        {
            // Counts are rebuilt from scratch on every read of Pocet_lovcu or Pocet_kraliku, so
            // they always match the current board.
            _pocet_kraliku = 0;
            _pocet_lovcu = 0;
            for (int i = 0; i < this.Pocet_policek_x; i++)
            {
                for (int j = 0; j < this.Pocet_policek_y; j++)
                {
                    if (sachovnice[i, j].Figura != null)
                    {
                        if (sachovnice[i, j].Figura.Typ == "Lovec")
                            _pocet_lovcu++;
                        else
                            _pocet_kraliku++;
                    }
                }
            }
        }

        /// <summary>
        /// Vrati policko na sachovnici
        /// </summary>
        /// <param name="x"> poradi v ose x</param>
        /// <param name="y"> poradi v ose y</param>
        /// <returns>Vrati dane policko</returns>
        public Policko Vrat_policko(int x, int y)
        {
            // There is no bounds check; coordinates outside the array throw
            // IndexOutOfRangeException.
            return sachovnice[x, y];
        }

        /// <summary>
        /// Prida figurku na sachovnici na dane policko
        /// </summary>
        /// <param name="x"> poradi v ose x</param>
        /// <param name="y"> poradi v ose y</param>
        /// <param name="f">Figurka</param>
        public void Pridej_figurku(int x, int y, Policko.Figurka f)
        {
            this.sachovnice[x, y].Figura = f;
        }

        /// <summary>
        /// Pro souradnice upravi co se zobrazi u policka na sachovnici
        /// </summary>
        /// <param name="a">Souradnice jako pismeno</param>
        /// <returns>Vrati interni reprezentaci</returns>
        public static int Vrat_souradnici(string a)
        {
            // This is the inverse of Policko.Pismena. Anything else, including uppercase letters
            // or null, yields -1.
            switch (a)
            {
                case("a"): //0
                    return 0;
                   
                case ("b"): //1
                    return 1;
                case ("c"): //2
                    return 2;
                case ("d"): //3
                    return 3;
                case("e"): //4
                    return 4;
                
            }
            return -1;
        }

        /// <summary>
        /// Vrati sachovnice na pocatecni podobu
        /// </summary>
        public void Vychozi_sachovnice()
        {
            // All pieces are removed first so that Start lays out a fresh set wherever the pieces
            // stood.
            for (int i = 0; i < this.Pocet_policek_x; i++)
            {
                for (int j = 0; j < this.Pocet_policek_y; j++)
                {
                    if (this.Vrat_policko(i, j).Figura != null)
                    {
                        this.Vrat_policko(i, j).Figura = null;
                    }
                }
            }
            this.Start();
        }
	}
}
