/*
 * Reads a collector file's header to fill read-only fields, then sets the file type from the file
 * name. The header gives a date, a label and a store on its first three lines. Up to two more
 * lines follow, chosen by the name's first three characters. Any failure comes out as one
 * exception that names the file and keeps the original as inner exception.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace SolveRio 
{
	/// <summary>
	/// Classes des entêtes des fichiers collecteur
	/// </summary>
	public class toEntete
	{
		readonly public WMTypeFile Type;
		readonly public string Filename="";
		readonly public DateTime Date= DateTime.Now;
		readonly public string Libelle="";
		readonly public string Magasin="";
		readonly public string Fournisseur="";
		readonly public string Vendeur="";
		readonly public bool AllMags;
		readonly public bool PSoldes;
		

		/// <summary>
		/// Being private, it keeps outside code from creating a header without reading a file.
		/// </summary>
		private  toEntete()
		{
		}

		/// <summary>
		/// *Constructeur*
		/// Lecture de l'entête
		/// </summary>
		/// <param name="RemoteFilename">Nom complet du fichier (avec chemin)</param>
		public toEntete(string RemoteFilename)
		{
			try
			{

				this.Filename = RemoteFilename;	// nom compelt 
				string filename=Path.GetFileName(RemoteFilename);	// nom du fichier
				
				// Lecture du header du fichier (type, date, libellé)
				string decodetype = filename.Substring(0,3);
				TextReader tr=new StreamReader(filename);
				try	
				{
					// The date is parsed with the invariant culture, so the header format does not
					// depend on the machine's regional settings.
					this.Date = Convert.ToDateTime(tr.ReadLine(), System.Globalization.CultureInfo.InvariantCulture);
					this.Libelle=tr.ReadLine();
					this.Magasin=tr.ReadLine(); 

					// The first three characters of the name are compared case-sensitively, so
					// "RFOUR-12.SPE" gives "RFO" and reads a supplier line. Other prefixes such as
					// "INV" or "TRA" read no extra lines.
					switch (decodetype)
					{
						case "CHP":	// chp
							this.AllMags= Convert.ToBoolean(tr.ReadLine());	
							this.PSoldes= Convert.ToBoolean(tr.ReadLine());
							break; 
						case "REC":		// rec
						case "RFO": // retours frs
							this.Fournisseur=tr.ReadLine(); break;
						case "VEN":		// vente
							this.Vendeur=tr.ReadLine(); break;
					}
				}
				finally	{tr.Close();}

				// Recherche du type cohérent avec l'extension (label du type)
				bool RecherchefileTypeFound=false;
				// The pattern is anchored at both ends, so at most one match exists. Its type
				// group is the letters before the first hyphen, and the name must end in SPE or
				// SPEX.
				Regex r=new Regex(@"^(?<type>[A-Za-z]+)\-(.*).SPE([X]{0,1})$");
				foreach (Match m in r.Matches(filename))
				{
					switch (m.Groups["type"].Value.ToUpper())
					{
						case "INV" : 
							this.Type = WMTypeFile.Inventaire;				
							RecherchefileTypeFound=true;	
							break;

						case "TRANSF" : 
							this.Type = WMTypeFile.Transfert;
							RecherchefileTypeFound=true;
							break;

						case "REC" : 
							this.Type = WMTypeFile.Reception;
							RecherchefileTypeFound=true;	
							break;

						case "RFOUR" : 
							Type = WMTypeFile.RetourFournisseur;
							RecherchefileTypeFound=true;	
							break;

						case "VENTE" : 
							this.Type = WMTypeFile.Vente;
							RecherchefileTypeFound=true;	
							break;

						case "CHP" : 
							this.Type = WMTypeFile.ChgPrix;
							RecherchefileTypeFound=true;	
							break;
					}
				}
				
				// A name that does not match, or whose prefix is not listed above, ends here and
				// leaves Type unset.
				if (RecherchefileTypeFound==false)
				{
					throw new Exception(LoadResources.LoadPack.Translate("Fichier non reconnu (type inconnu)"));
				}
			}
			catch(Exception ex)
			{
				// This also wraps the unknown-type exception thrown just above.
				throw (new Exception(string.Format("Err. Lecture entête du fichier «{0}» : ({1})",this.Filename,ex.Message),ex));
			}
		}
		public override string ToString()
		{
			return string.Format("{0} - {1}",this.Date,this.Libelle);
		}

	}
}
