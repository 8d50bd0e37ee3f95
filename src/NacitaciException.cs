/*
 * Exception for errors while loading a saved game, carrying a message and, optionally, its cause.
 */
using System;

namespace Lov_na_kraliky
{
    /// <summary>
    /// Chyba při načítání uložené hry
    /// </summary>
    public class NacitaciException : Exception
    {
        public NacitaciException(string zprava)
            : base(zprava)
        {
        }

        public NacitaciException(string zprava, Exception vnitrni)
            : base(zprava, vnitrni)
        {
        }
    }
}
