using System;

namespace Lov_na_kraliky
{
    /// <summary>
    /// Chyba při ukládání hry
    /// </summary>
    public class UkladaciException : Exception
    {
        public UkladaciException(string zprava, Exception vnitrni)
            : base(zprava, vnitrni)
        {
        }
    }
}
