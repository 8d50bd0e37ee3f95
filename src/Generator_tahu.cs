using System.Collections.Generic;

namespace Lov_na_kraliky
{
    public class Generator_tahu
    {
        //List, do kterého se ukládají všechny tahy, které aktivní figurka může udělat
        private List<Hraci.Tah> tahy = new List<Hraci.Tah>();

        //  Zpřístupnění atributu
        public List<Lov_na_kraliky.Hraci.Tah> Tahy
        {
            get { return tahy; }
            set { tahy = value; }
        }

        //Pole na kterém je figurka postavena
        private Sachovnice.Policko _pol;
        public Sachovnice.Policko Pol
        {
            /*  Setter: Vyprázdní kolekci tahy
                        Nastaví vybrané pole jako aktivní
            */
            set { tahy.Clear(); this._pol = value; }
            get { return this._pol; }
        }

        /// <summary>
        /// Pol must be set first. The list is cleared only when Pol is set, so calling this again
        /// for the same tile appends the moves a second time. The same list instance is returned,
        /// or null for an empty tile.
        /// </summary>
        public List<Lov_na_kraliky.Hraci.Tah> Vrat_tahy(Sachovnice sachovnice, Hraci.Hrac hrac)
        {
            if (_pol.Figura != null)
            {
                //Podle typu figurky se rozhodne, jestli je figurka Kralík nebo Lovec.
                if (_pol.Figura.Typ == "Kralik")
                {
                    Vrat_tahy_kralik(sachovnice, hrac);
                    return tahy;
                }
                else
                {
                    // Any type other than "Kralik" gets the hunter's moves.
                    Vrat_tahy_lovec(sachovnice, hrac);
                    return tahy;
                }
            }
            return null;

        }

        private void Vrat_tahy_kralik(Sachovnice sachovnice, Hraci.Hrac hrac)
        {
            /* 
               Cykly postupně procházejí políčka v okolí aktivní figurky.
               Pro každé políčko, které leží na šachovnici a není výchozí, se metodou Vrat_policko
               získá cílové políčko, vytvoří se tah a přidá se do kolekce tahy.
            */
            for (int x = _pol.X - 1; x < _pol.X + 2; x++)
            {
                for (int y = _pol.Y - 1; y < _pol.Y + 2; y++)
                {
                    // Targets are checked only against the board size, not for occupancy. A piece
                    // in a corner gets 3 moves, one in the middle gets 8.
                    if (x >= 0 && y >= 0 && x < sachovnice.Pocet_policek_x && y < sachovnice.Pocet_policek_y)
                        if (x != _pol.X || y != _pol.Y) 
                        {
                            tahy.Add(new Hraci.Tah(_pol, sachovnice.Vrat_policko(x, y), hrac));
                        }
                }
            }
        }        

        private void Vrat_tahy_lovec(Sachovnice sachovnice, Hraci.Hrac hrac)
        {
            //  Tahy o dvě políčka; metodu volám jen když aktivní figurka je Lovec, ten navíc může táhnout jako Kralik

            for (int x = _pol.X - 2; x < _pol.X + 3; x = x + 2)
            {
                // With a step of 2 the offsets are -2, 0 and +2, giving up to 8 straight and
                // diagonal jumps; the tile jumped over is not checked.
                for (int y = _pol.Y - 2; y < _pol.Y + 3; y = y + 2)
                {
                    if (x >= 0 && y >= 0 && x < sachovnice.Pocet_policek_x && y < sachovnice.Pocet_policek_y)
                        if (x != _pol.X || y != _pol.Y)
                        {
                            tahy.Add(new Hraci.Tah(_pol, sachovnice.Vrat_policko(x, y), hrac));
                        }
                }
            }
            // Single steps are added after the jumps, so a hunter can have up to 16 moves.
            Vrat_tahy_kralik(sachovnice, hrac);
        }
    }
}
