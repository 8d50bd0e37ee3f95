/*
 * Loads and saves a game as XML. Loading first resets the history and the board. It then reads the
 * whole file, validated against a schema built into the application, collecting player kinds,
 * difficulties, the starting player, the number of undone moves and the move list. Only after that
 * are the moves replayed through the normal rules, and the last Vracenych of them are undone
 * through the history. Saving writes the same layout: Zacina, Hrac1, Hrac2 and Historie with Tah
 * children. IO, access and XML errors are rethrown as NacitaciException or UkladaciException.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Text.RegularExpressions;

namespace Lov_na_kraliky
{
	internal static class Ulozeni_nacteni
	{
		#region Nahraj hru
		public static void Nacti(String soubor, Hra hra, Hraci hraci, Pravidla pravidla, Pravidla.Historie historie, Sachovnice sach)
		{
			/*Tahy, které jsou v budoucnosti od právě nahrané pozice*/
			pravidla.Pozastaveni = true;
			// Moves are only collected while the file is read and are applied after the reader is
			// closed.
			System.Collections.Generic.List<Hraci.Tah> pozdejsi_tahy = new System.Collections.Generic.List<Hraci.Tah>();
			/*Počet tahů, o kolik je pozice starší než budoucnost*/
			int budouci_tahy = 0;
			#region Nahraní obsahu XML
			Ctenar_sablony ctenar_sablon = new Ctenar_sablony();
			{
				try
				{
					/*Objekt nastavení - parsuje XML a přitom vykazuje chyby,
					 * ignoruje komentáře a bílé znaky*/
					XmlReaderSettings ctenar_nastaveni =
					new XmlReaderSettings();
					// External resolution is switched off. With schema validation and no event
					// handler set, any validation error throws XmlSchemaValidationException, which
					// is caught below.
					ctenar_nastaveni.IgnoreComments = ctenar_nastaveni.IgnoreWhitespace = true;
					ctenar_nastaveni.XmlResolver = null;
					ctenar_nastaveni.ValidationType = ValidationType.Schema;
					ctenar_nastaveni.ValidationFlags |=
						XmlSchemaValidationFlags.ProcessInlineSchema;
					// The schema comes from the embedded resource read by Ctenar_sablony, which is
					// disposed in finally.
					ctenar_nastaveni.Schemas.Add(null, ctenar_sablon.Ctenar);

					//Otevřeme číst soubor XML
					using XmlReader ctenar = XmlReader.Create(soubor, ctenar_nastaveni);
					/*Počítadlo všech tahů*/
					int celkovy_pocet_tahu = 0;
					/*Každý cyklus přečte jeden XML element, porovná jeho s reálnými daty*/
					historie._tahy_zpet.Clear();
					// History and board are reset before any element is read, so the replay below
					// starts from the initial position.
					historie._tahy_vpred.Clear();
					sach.Vychozi_sachovnice();
					pravidla.Pauza_prehravani = false;
					do {
						//Přečteme blok XML dokumentu
						if (ctenar.Read() == false) break; //Konec XML dokumnetu
						#region Načtení hráčů
						// For a PC player the difficulty is read. For a human only the PC flag is
						// cleared and the old difficulty stays.
						if (ctenar.NodeType == XmlNodeType.Element && ctenar.Name == "Hrac1"){
							if (Precti_druh(ctenar.GetAttribute("Druh")) == true) {
								hraci.Hrac1.Obtiznost = Precti_obtiznost(ctenar.GetAttribute("Obtiznost"));
								hraci.Hrac1.PC_hrac = true;
							} else {
								hraci.Hrac1.PC_hrac = false;
							}
						} else if (ctenar.NodeType == XmlNodeType.Element && ctenar.Name == "Hrac2")
						{
							if (Precti_druh(ctenar.GetAttribute("Druh")) == true) {
								hraci.Hrac2.Obtiznost = Precti_obtiznost(ctenar.GetAttribute("Obtiznost"));
								hraci.Hrac2.PC_hrac = true;
							} else {
								hraci.Hrac2.PC_hrac = false;
							}
						}

						#endregion
						#region Popis historie tahu
						else if (ctenar.NodeType == XmlNodeType.Element && ctenar.Name == "Historie")
						{
							/*Vracene tahy nejsou pocitany jako normalni tahy - nemeni
							 * krok tahu, v rade tahu se niche neprepocitaji, pouze se
							 * zvysi pocet budoucich tahu, tudiz se prepocitavaji tahy v
							 * historii, ktere uz jsou zamique*/
							string budouci_tahy_text = ctenar.GetAttribute("Vracenych");
							// The attribute is optional and budouci_tahy stays 0 without it; text
							// that is not a number is rejected.
							if (budouci_tahy_text != null)
							{
								//Prevod normalniho tahu na budouci tah
								if (!Int32.TryParse(budouci_tahy_text, out budouci_tahy))
									throw new NacitaciException("Neplatný počet vrácených tahů.");
							}
						}
						#endregion
						#region Analýza tahů
						else if (ctenar.NodeType == XmlNodeType.Element && ctenar.Name == "Tah")
						{
							Sachovnice.Policko odkud = Precti_pozici(sach,ctenar.GetAttribute("Odkud"));
							Sachovnice.Policko kam = Precti_pozici(sach,ctenar.GetAttribute("Kam"));
							
							/*Kontrola hracu*/
							Hraci.Hrac hrac = pravidla.Zacinajici_hrac;
							// Moves alternate starting with Zacinajici_hrac, so even indexes
							// belong to the starter and odd ones to the opponent. Because the
							// starter is read as each Tah is parsed, Zacina has to come before the
							// moves; Uloz writes it first.
							if ((celkovy_pocet_tahu++ % 2 != 0)){
								hrac = hraci.Vrat_protihrace(pravidla.Zacinajici_hrac);
							}
							
							/*Jednotlive tahy v XML*/
							pozdejsi_tahy.Add(new Hraci.Tah(odkud, kam,hrac));
						}
						else if (ctenar.NodeType == XmlNodeType.Element && ctenar.Name == "Zacina")
						{
							// "Kralik" makes Hrac1 the starter and "Lovec" makes Hrac2 the
							// starter; this also sets the player on move.
							if (Precti_typ(ctenar.GetAttribute("Hrac")))
								{pravidla.Hrac_na_tahu = pravidla.Zacinajici_hrac = hraci.Hrac1; }
							else {pravidla.Hrac_na_tahu = pravidla.Zacinajici_hrac = hraci.Hrac2;}
						}
						#endregion
						#region Ostatní
					} while (true);
					ctenar.Close();
					#endregion
					#endregion
				}
				#region Nacteni chyby s neplatnosti daného souboru
				catch (IOException vyjimka) { throw new NacitaciException(vyjimka.Message, vyjimka); }
				catch (UnauthorizedAccessException vyjimka) {throw new NacitaciException(vyjimka.Message,vyjimka); }
				catch (XmlException vyjimka) { throw new NacitaciException(vyjimka.Message,vyjimka);}
				catch (XmlSchemaValidationException vyjimka) {throw new NacitaciException(vyjimka.Message,vyjimka); }
				#endregion
				#region Vlákno aplikace
				finally
				{
					//Ctenar uz nema pouziti
					ctenar_sablon.Dispose();
				}
			}
			#endregion
			/*Prehrani tahu*/
			for (int i = 0; i < pozdejsi_tahy.Count; i++)
			{
				// Each move is checked against the board as it stands after the earlier moves; the
				// error message counts moves from 1.
				if (!pravidla.Zkontrolat_tah(pozdejsi_tahy[i], sach, hraci, pravidla))
				{
					throw new NacitaciException(String.Format("Tah {0}. {1} není platný podle pravidel.",
					                                          i + 1,pozdejsi_tahy[i]));
				}
				pravidla.Tahni(sach,hraci, pozdejsi_tahy[i], hra, historie);
			}
			/*Vracení tahů*/
			if (budouci_tahy < 0) throw new NacitaciException("Záporný počet vrácených tahů.");//Kontrola
			//Reverzni tahy po jakych budou nasledovat nove tahy
			for (int i = 0; i < budouci_tahy; i++)
			{
				/*Tah ktery je v historii bezprostrvedne predchazi pro >0*/
				Hraci.Tah vraceny_tah = historie.Vrat_tah();
				// A null from Vrat_tah means the history has run out before Vracenych undos were
				// done.
				if (vraceny_tah != null)
				{
					/*Jestliže v historii existují známé tahy, vrátí je*/
					vraceny_tah.Proved_tah_zpet(sach, pravidla);
					/*Zpět zneume v hře zůstat*/
					pravidla.Stridani_hracu(hraci);
					// A position reached by undoing is no longer finished, so the end flag is
					// cleared.
					if (pravidla.Konec_hry) pravidla.Konec_hry = false;
				}
				else
				{
					throw new NacitaciException("Příliš velký počet vrácených tahů.");
				}
			}
			pravidla.Pozastaveni = false;
			// Pozastaveni is lifted first, and the game is started only if the loaded position is
			// not already over.
			if (!pravidla.Konec_hry) pravidla.Start();
		}
		#endregion
		
		#region Zprovoznění čtecí logiky
		/// <summary>
		/// Čte statickou vestavěnou šablonu pro porovnání načítaného XML na chyby
		/// </summary>
		class Ctenar_sablony : IDisposable
		{
			System.IO.TextReader _Data;
			System.Xml.XmlReader _Ctenar;
			
			public Ctenar_sablony() {
				// The template string resource is wrapped in a StringReader, which the XmlReader
				// reads from.
				Data = new System.IO.StringReader(Properties.Resources.uložená_hra);
				Ctenar = System.Xml.XmlReader.Create(Data);
			}
			
			/*Data šablony uložená jako pole*/
			System.IO.TextReader Data { get{return _Data;} set{_Data=value;}}
			/*XML čtenář pro statickou šablonu*/
			public System.Xml.XmlReader Ctenar { get{return _Ctenar;} private set{_Ctenar=value;}}
			/// <summary>
			/// Closes the XML reader before disposing the text it reads.
			/// </summary>
			public void Dispose() {
				Ctenar.Close();
				Data.Dispose();
			}
		}
		#endregion
		
		#region Přečtení XML obsahu
		/// <summary>
		/// Vstupy XML obsahu jsou již zaručeny platnost. Zde ale neni kontrola
		/// pozice králíků a jejich lichého počtu.
		/// </summary>
		static readonly Regex Pozice_Regex = new Regex("[abcde][1-5]");
		/// <summary>
		/// Accepts exactly "PC" or "Clovek"; anything else, including a missing attribute, throws.
		/// </summary>
		static Boolean Precti_druh(String hodnota)
		{
			if (hodnota == "PC") return true;
			else if (hodnota == "Clovek") return false;
			
			throw new
				NacitaciException(String.Format("\"{0}\""
				                                + " je neplatná hodnota druhu hráče (PC nebo člověk).",
				                                hodnota));
		}
		static Sachovnice.Policko Precti_pozici(Sachovnice sach, string hodnota)
		{
			// Expects a letter a–e followed by a digit 1–5. Example: "b4" gives Y from
			// Vrat_souradnici("b") and X = 5−4 = 1, so rank 5 maps to X=0 and rank 1 to X=4.
			if (Pozice_Regex.IsMatch(hodnota) == false)
			{
				throw new
					NacitaciException(String.Format("{0} není platná pozice na šachovnici.", hodnota));
			}
			int osaY = Sachovnice.Vrat_souradnici(hodnota.Substring(0,1));
			int osaX = 5 - Int32.Parse(hodnota.Substring(1 ,1));
			return sach.Vrat_policko(osaX,osaY);
		}
		/// <summary>
		/// Maps "Kralik" to true and "Lovec" to false; any other value throws.
		/// </summary>
		static Boolean Precti_typ(string hodnota)
		{
			if (hodnota == "Kralik") return true;
			else if  (hodnota == "Lovec") return false;
			throw new
				NacitaciException(String.Format("\"{0}\"" + 
				                                " není platná hodnota typu hráče (králík nebo lovec).",
				                                hodnota));
		}
		
		static Int32 Precti_obtiznost(String hodnota)
		{
			Int32 obtiznost = Int32.Parse(hodnota);
			// A difficulty of 0 or above 3 is rejected.
			if (obtiznost == 0 || obtiznost > 3)
			{
				throw new
					NacitaciException(String.Format("{0}"
					                                + " je neplatná hodnota obtížnosti počítačového hráče.",
					                                obtiznost));
			}
			return obtiznost;
		}
		#endregion
		
		#region Uložení hry
		public static void Uloz(String soubor, Pravidla pravidla,
		                        Pravidla.Historie historie, Hraci hraci)
		{
			try
			{
				XmlWriterSettings nastaveni = new XmlWriterSettings();
				nastaveni.Indent = true;
				
				using XmlWriter psac = XmlWriter.Create(soubor,nastaveni);
				psac.WriteStartElement("Partie");
				/* Kdo zacina */
				psac.WriteStartElement("Zacina");
				// The starter's Typ is written here, which Precti_typ reads back on load.
				psac.WriteAttributeString("Hrac", pravidla.Zacinajici_hrac.Typ);
				psac.WriteEndElement();
				
				/* Prvni hrac */
				psac.WriteStartElement("Hrac1");
				psac.WriteAttributeString("Druh", hraci.Hrac1.PC_hrac ? "PC" : "Clovek");
				if (hraci.Hrac1.PC_hrac)
					psac.WriteAttributeString("Obtiznost",
					                          hraci.Hrac1.Obtiznost.ToString());
				psac.WriteEndElement();
				/* Druhy hrac */
				psac.WriteStartElement("Hrac2");
				psac.WriteAttributeString("Druh", hraci.Hrac2.PC_hrac ? "PC" : "Clovek");
				if (hraci.Hrac2.PC_hrac)
					psac.WriteAttributeString("Obtiznost",
					                          hraci.Hrac2.Obtiznost.ToString());
				psac.WriteEndElement();
				/*Hromadný výpis tahů*/
				System.Collections.Generic.List<Hraci.Tah> tahy =
					new System.Collections.Generic.List<Hraci.Tah>(historie._tahy_zpet);
				// The back history is reversed before the forward moves are appended. Nacti
				// replays the Tah elements in file order and then undoes the last Vracenych of
				// them, so the undone moves have to come at the end.
				tahy.Reverse();
				tahy.AddRange(historie._tahy_vpred);
				psac.WriteStartElement("Historie");
				// Omitted when nothing has been undone; Nacti then treats the count as 0.
				if (historie.Pocet_tahu_vpred > 0)
					psac.WriteAttributeString("Vracenych",historie.Pocet_tahu_vpred.ToString());
				foreach (Hraci.Tah tah in tahy)
				{
					psac.WriteStartElement("Tah");
					psac.WriteAttributeString("Odkud", tah.Odkud.ToString());
					psac.WriteAttributeString("Kam", tah.Kam.ToString());
					psac.WriteEndElement();
				}
				psac.WriteEndElement();
				psac.WriteEndElement();
				psac.Close();
			}
			#region Chyby
			catch (IOException vyjimka) { throw new UkladaciException(vyjimka.Message, vyjimka); }
			catch (UnauthorizedAccessException vyjimka) { throw new UkladaciException(vyjimka.Message, vyjimka); }
			#endregion
		}
		#endregion
	}
}
