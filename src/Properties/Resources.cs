using System.Drawing;
using System.IO;

namespace Lov_na_kraliky.Properties
{
    /// <summary>
    /// Zdroje vložené do sestavení: obrázky figurek (jednobarevné zástupné obrázky) a schéma uložené hry
    /// </summary>
    internal static class Resources
    {
        static Stream Zdroj(string nazev)
        {
            return typeof(Resources).Assembly.GetManifestResourceStream(nazev);
        }

        /// <summary>
        /// Obrázek lovce
        /// </summary>
        internal static Image lovec
        {
            get { return Image.FromStream(Zdroj("lovec.png")); }
        }

        /// <summary>
        /// Obrázek králíka
        /// </summary>
        internal static Image králík
        {
            get { return Image.FromStream(Zdroj("kralik.png")); }
        }

        /// <summary>
        /// Schéma XSD souboru s uloženou hrou
        /// </summary>
        internal static string uložená_hra
        {
            get
            {
                using (StreamReader ctenar = new StreamReader(Zdroj("ulozena_hra.xsd")))
                    return ctenar.ReadToEnd();
            }
        }
    }
}
