using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

using logger;

using TemplateObjet;
using RepCommon;
using System.Data;
using RepGestionBase.Utilitaire.TacheCron;

namespace obraVel
{
	public class CronArgsVte : SerializableXml<CronArgsVte>
	{
		public bool ModifVte = false;
		public bool SansModifStock = false;
		public bool ForceMAJ = false;
		public bool Suppression = false;
		public bool Archive = false;
		public NetworkLayer.Utilitaires.VNWURL URL = new NetworkLayer.Utilitaires.VNWURL();
		public string EmailAddress = "";
		public List<CronArgsPririfen.MapMagasin> MappingMagasin = new List<CronArgsPririfen.MapMagasin>();
		public string No_Vendeur = "";
		public string No_Sous_Famille = "";
		public string CheminArchive = "";
	}

	public class TachePririfen : CronTacheWithArgs<CronArgsPririfen>
	{
		private string DebutCodeClient = "9999";
		private string DebutCodeGVV = "88";
		private string DebutCodeJL = "325111";

		private Dictionary<string, CronArgsPririfen.MapMagasin> _DicMapp = new Dictionary<string, CronArgsPririfen.MapMagasin>();
		private Dictionary<string, string> _DicLibelle = new Dictionary<string, string>();

		public TachePririfen()
		{
			_DicLibelle.Add("W", "FRAIS DE PORTS");
			_DicLibelle.Add("1", "ESPECE");
			_DicLibelle.Add("2", "CHEQUE BANCAIRE");
			_DicLibelle.Add("3", "CARTE DINERS ET AURORE");
			_DicLibelle.Add("4", "CARTE BANCAIRE");
			_DicLibelle.Add("5", "AMERICAN EXPRESS");
			_DicLibelle.Add("6", "TRAVELLER");
			_DicLibelle.Add("7", "AVOIR");
			_DicLibelle.Add("8", "PAIEMENT DIFFERE");
			_DicLibelle.Add("9", "DEVISE");
			_DicLibelle.Add("A", "CHEQUE CADEAU");
			_DicLibelle.Add("B", "DETAXE, RETOUR TVA");
			_DicLibelle.Add("E", "C. FIDELITE");
			_DicLibelle.Add("F", "REMISE F");
			_DicLibelle.Add("P", "REMISE %");
			_DicLibelle.Add("C", "TIR GROUPE");
			_DicLibelle.Add("I", "ECART DE CONVERSION");
			_DicLibelle.Add("D", "BON DE R");
			_DicLibelle.Add("0", "Non reference");
			_DicLibelle.Add("O", "CHEQUE DIFFERE");
			_DicLibelle.Add("M", "BANCAIRE");
			_DicLibelle.Add("N", "BON D'ACHAT");
			_DicLibelle.Add("R", "Non reference");
			_DicLibelle.Add("Z", "CHEQUES OP. SPECIALES");
			_DicLibelle.Add("G", "ACOMPTE");
			_DicLibelle.Add("H", "DIFFERE");
			_DicLibelle.Add("J", "ESPECES FRANCS");
			_DicLibelle.Add("K", "CHEQUES FRANCS");
			_DicLibelle.Add("L", "C. BLEUES FRANCS");
			_DicLibelle.Add("Q", "CHEQ FID TEMP");
			_DicLibelle.Add("X", "Non reference sans pts");
		}

		private static string EchapperSQL(object valeur)
		{
			return Convert.ToString(valeur).Replace("'", "''");
		}

		protected override void Run(ProgressTraitment CronTraitment, IDbConnection SqlConnection, RepGestionBase.Utilitaire.TacheCron.CronTache.CronTacheRunOutArgs OutArgs)
		{
			OutArgs.IsError = false;
			List<string> ListFileName = new List<string>();

			try
			{
				List<string> ListFileNameReceiver = new List<string>();

				// Duplicate store numbers in the mapping are dropped silently; the first entry
				// wins.
				_DicMapp.Clear();
				foreach (var mapp in _Configuration.MappingMagasin)
				{
					try
					{
						_DicMapp.Add(mapp.No_Magasin, mapp);
					}
					catch
					{;}
				}

				if (_Configuration.ExportArticle)
				{
					StringBuilder StringArticleSQLReader = new StringBuilder();
					StringArticleSQLReader.Append("SELECT MIN(COALESCE(c2.code, '9999999999999')), MIN(COALESCE(c1.code, '9999999999999')), m.code_modele, m.libelle, c.libelle, sf.libelle, lt.libelle, n1.libelle, n2.libelle, n3.libelle, a.pa, pt.pv, ma.nom ");
					StringArticleSQLReader.Append("FROM article AS a ");
					StringArticleSQLReader.AppendFormat("LEFT JOIN prix_tarification AS pt ON(pt.no_article = a.no_article AND pt.no_tarification = '{0}') ", EchapperSQL(Environment.UserParams.Comportement.TarificationDefaut));
					StringArticleSQLReader.Append("LEFT JOIN critmod AS c ON(c.no_critmod = a.no_critmod) ");
					StringArticleSQLReader.Append("LEFT JOIN niveau1 AS n1 ON(c.no_niveau1 = n1.no_niveau1) ");
					StringArticleSQLReader.Append("LEFT JOIN niveau2 AS n2 ON(c.no_niveau2 = n2.no_niveau2) ");
					StringArticleSQLReader.Append("LEFT JOIN niveau3 AS n3 ON(c.no_niveau3 = n3.no_niveau3) ");
					StringArticleSQLReader.Append("LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) ");
					StringArticleSQLReader.Append("LEFT JOIN sous_famille AS sf ON(sf.no_sous_famille = m.no_sous_famille) ");
					StringArticleSQLReader.Append("LEFT JOIN marque AS ma ON(ma.no_marque = m.no_marque) ");
					StringArticleSQLReader.Append("LEFT JOIN libtaille AS lt ON(lt.no_libtaille = a.no_libtaille) ");
					StringArticleSQLReader.Append("LEFT JOIN critcode AS cc ON(a.no_critmod = cc.no_critmod AND a.no_libtaille = cc.no_libtaille) ");
					StringArticleSQLReader.AppendFormat("LEFT JOIN code AS c1 ON(cc.no_code = c1.no_code AND c1.type = '{0}') ", 0);
					StringArticleSQLReader.AppendFormat("LEFT JOIN code AS c2 ON(cc.no_code = c2.no_code AND c2.type = '{0}') ", 1);
					StringArticleSQLReader.AppendFormat("WHERE a.no_magasin IN({0}) AND m.no_marque IN(SELECT no_marque FROM lienfourmarque WHERE no_fournisseur = '{1}') ", StringSQL.GenerationIN(_Configuration.ListeMagasin), EchapperSQL(_Configuration.No_Fournisseur));
					StringArticleSQLReader.Append("GROUP BY m.code_modele, m.libelle, c.libelle, sf.libelle, lt.libelle, n1.libelle, n2.libelle, n3.libelle, a.pa, pt.pv, ma.nom, lt.ordre ");
					StringArticleSQLReader.Append("ORDER BY m.code_modele, n1.libelle, n2.libelle, n3.libelle, lt.ordre");

					RepGestionSQL.SQLDirectReader readArticle = new RepGestionSQL.SQLDirectReader(SqlConnection, StringArticleSQLReader.ToString());
					readArticle.DatasTraitment += new RepGestionSQL.SQLDirectReader.DataTraitmentEventHandler(readArticle_DatasTraitment);
					readArticle.Execute(CronTraitment);
					ListFileName.Add((string)readArticle.ContextReturnData);
					ListFileNameReceiver.Add(string.Format("Article{0:yyyyMMdd}.Txt", DateTime.Now));
				}

				if (_Configuration.ExportMagasin)
				{
					StringBuilder StringMagasinSQLReader = new StringBuilder();
					StringMagasinSQLReader.AppendFormat("SELECT m.nom, m.no_magasin FROM magasin AS m WHERE m.no_magasin IN({0})", StringSQL.GenerationIN(_Configuration.ListeMagasin));

					RepGestionSQL.SQLDirectReader readMagasin = new RepGestionSQL.SQLDirectReader(SqlConnection, StringMagasinSQLReader.ToString());
					readMagasin.DatasTraitment += new RepGestionSQL.SQLDirectReader.DataTraitmentEventHandler(readMagasin_DatasTraitment);
					readMagasin.Execute(CronTraitment);
					ListFileName.Add((string)readMagasin.ContextReturnData);
					ListFileNameReceiver.Add(string.Format("Magasin{0:yyyyMMdd}.Txt", DateTime.Now));
				}

				if (_Configuration.ExportVente)
				{
					DateTime dateDebut = DateTime.Now;
					if (_Configuration.Date.ToLower() != "<today>" && _Configuration.Date != "")
					{
						dateDebut = TemplateObjet.API.FormatDate.GetDate(_Configuration.Date);
					}
					StringBuilder SQLReader;
					RepGestionSQL.SQLDirectReader readVente;

					foreach (var magasin in _Configuration.ListeMagasin)
					{
						// Only ListeMagasin is iterated here, so a listed store with no mapping
						// entry throws KeyNotFoundException; a mapping that isn't exactly 5
						// characters aborts the whole run. The 5-character rule also guards the
						// Substring(3, 2) used for each ticket line.
						if(_DicMapp[magasin].Mapping.Length != 5)
						{
							throw new UEG_Exception(16777343, new object[] { LoadResources.LoadPack.Translate("Le mappage des magasins est incorrecte") });
						}

						SQLReader = new StringBuilder();
						SQLReader.Append("(");
						SQLReader.Append("SELECT 'a' As typ, e.no_magasin, e.date_vte, e.caisse, l.n_debit AS n_debit, v.code_vendeur, ");
						SQLReader.AppendFormat("COALESCE((SELECT MIN(co.code) FROM code AS co LEFT JOIN codecarte AS cca ON(co.no_code = cca.no_code) LEFT JOIN carte AS ct ON(ct.no_carte = cca.no_carte) WHERE SUBSTRING(co.code FROM 1 FOR 4) = '{0}' AND ct.no_membre = ca.no_membre), ''), ", DebutCodeClient);
						SQLReader.Append("COALESCE(");
						SQLReader.AppendFormat("(SELECT MAX(co.code) FROM code AS co LEFT JOIN critcode AS cc ON(cc.no_code = co.no_code) WHERE co.type = 1 AND SUBSTRING(co.code FROM 1 FOR 6) = '{0}' AND cc.no_critmod = a.no_critmod AND cc.no_libtaille = a.no_libtaille) ", DebutCodeJL);
						SQLReader.Append(", ");
						SQLReader.AppendFormat("(SELECT MAX(co.code) FROM code AS co LEFT JOIN critcode AS cc ON(cc.no_code = co.no_code) WHERE co.type = 1 AND SUBSTRING(co.code FROM 1 FOR 2) = '{0}' AND cc.no_critmod = a.no_critmod AND cc.no_libtaille = a.no_libtaille) ", DebutCodeGVV);
						SQLReader.Append("),");
						// n_debit packs two numbers: the low 14 bits (mask 16383) and the rest
						// above bit 14. id is 0 when the low bits match those of the sale header,
						// so those rows sort ahead of the others for the same till.
						SQLReader.Append("d.pvt, rf.code_rfs,  d.heure, d.qt_vte, d.pv, '', d.no_detvte AS no, (CASE WHEN (n_debit & 16383) = (e.no_entvte & 16383) THEN 0 ELSE n_debit & 16383 END) AS id ");
						SQLReader.Append("FROM detvte AS d ");
						SQLReader.Append("LEFT JOIN ligvte AS l ON(l.no_ligvte = d.no_ligvte) ");
						SQLReader.Append("LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) ");
						SQLReader.Append("LEFT JOIN article AS a ON(d.no_article = a.no_article) ");
						SQLReader.Append("LEFT JOIN critmod AS c ON(c.no_critmod = a.no_critmod) ");
						SQLReader.AppendFormat("LEFT JOIN modele AS m ON(m.no_modele = c.no_modele AND m.no_marque IN(SELECT no_marque FROM lienfourmarque WHERE no_fournisseur = '{0}')) ", EchapperSQL(_Configuration.No_Fournisseur));
						SQLReader.Append("LEFT JOIN vendeur AS v  ON(v.no_vendeur = l.no_vendeur) ");
						SQLReader.Append("LEFT JOIN carte AS ca ON(ca.no_carte = l.no_carte) ");
						SQLReader.Append("LEFT JOIN sous_famille AS rf ON(rf.no_sous_famille = d.no_sous_famille) ");
						SQLReader.AppendFormat("WHERE e.no_magasin = '{0}' AND e.date_vte <= '{1}' AND e.date_vte >= date '{1}' - interval '{2} day' AND d.quarantaine = 0 ", EchapperSQL(magasin), StringSQL.FormatSQLDate(dateDebut), _Configuration.NbJours);
						// Branch 'a' (item lines) and branch 'b' (payment lines) must return the
						// same column count and types, because readVente_DatasTraitment reads both
						// by ordinal. Column 9 is the barcode in 'a' and the payment code in 'b'.
						SQLReader.Append("UNION ALL ");
						SQLReader.Append("SELECT 'b' As typ, e.no_magasin, e.date_vte, e.caisse, l.n_debit AS n_debit, v.code_vendeur, ");
						SQLReader.AppendFormat("COALESCE((SELECT MIN(co.code) FROM code AS co LEFT JOIN codecarte AS cca ON(co.no_code = cca.no_code) LEFT JOIN carte AS ct ON(ct.no_carte = cca.no_carte) WHERE SUBSTRING(co.code FROM 1 FOR 4) = '{0}' AND ct.no_membre = ca.no_membre), ''), ", DebutCodeClient);
						SQLReader.Append("r.libellecourt, m.rg, r.type_reg, '1900-01-01 00:00:00', 0 , 0, bc.code, m.no_modreg AS no, (CASE WHEN (n_debit & 16383) = (e.no_entvte & 16383) THEN 0 ELSE n_debit & 16383 END) AS id  ");
						SQLReader.Append("FROM modreg AS m ");
						SQLReader.Append("LEFT JOIN ligvte AS l ON(l.no_ligvte = m.no_ligvte) ");
						SQLReader.Append("LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) ");
						SQLReader.Append("LEFT JOIN reglement AS r ON(r.no_reglement = m.no_reglement) ");
						SQLReader.Append("LEFT JOIN vendeur AS v  ON(v.no_vendeur = l.no_vendeur) ");
						SQLReader.Append("LEFT JOIN carte AS ca ON(ca.no_carte = l.no_carte) ");
						SQLReader.AppendFormat("LEFT JOIN bon AS b ON(b.no_bon = m.no_bon AND b.type_bon = {0}) ", 1);
						SQLReader.AppendFormat("LEFT JOIN code AS bc ON(bc.no_code = b.no_code) ");
						SQLReader.AppendFormat("WHERE e.no_magasin = '{0}' AND e.date_vte <= '{1}' AND e.date_vte >= date '{1}' - interval '{2} day' AND m.quarantaine = 0 ", EchapperSQL(magasin), StringSQL.FormatSQLDate(dateDebut), _Configuration.NbJours);
						SQLReader.Append(") ");
						// Sorting by typ after n_debit puts each ticket's item rows ahead of its
						// payment rows. The writer relies on this order to detect ticket
						// boundaries and to build the header once per ticket. The two extra format
						// arguments are not used by the string.
						SQLReader.AppendFormat("ORDER BY  no_magasin, date_vte, caisse, id, n_debit, typ, no ", 16383, 14);

						readVente = new RepGestionSQL.SQLDirectReader(SqlConnection, SQLReader.ToString());
						readVente.DatasTraitment += new RepGestionSQL.SQLDirectReader.DataTraitmentEventHandler(readVente_DatasTraitment);
						readVente.Execute(CronTraitment);
						ListFileName.Add((string)readVente.ContextReturnData);
						ListFileNameReceiver.Add(string.Format("VTEFID{1}{0:yyyyMMdd}.Txt", DateTime.Now, _DicMapp[magasin].Mapping));
					}
				}


				StringBuilder mailContenu = new StringBuilder();
				mailContenu.AppendLine("<p class=\"hello\">");
				mailContenu.AppendLine(LoadResources.LoadPack.Translate("Bonjour,"));
				mailContenu.AppendLine("</p>");
				mailContenu.AppendLine("<p>");
				mailContenu.AppendLine(LoadResources.LoadPack.StringFormat("Vous recevez ce message car vous êtes marqué comme étant le destinataire d'une tâche automatisée {0} consistant à produire un export de données.", LoadResources.LoadPack.ProductName));
				mailContenu.AppendLine("</p>");
				mailContenu.AppendLine("<p>");
				mailContenu.AppendLine(LoadResources.LoadPack.Translate("Cette exportation étant terminée, vous en trouverez, jointe à ce message électronique, une copie au format CSV."));
				mailContenu.AppendLine("</p>");
				mailContenu.AppendLine("<p class=\"sign\">");
				mailContenu.AppendLine(LoadResources.LoadPack.Translate("Le robot de tâches automatisées."));
				mailContenu.AppendLine("</p>");

				string name = _Configuration.EmailSubject;
				if (name == string.Empty)
				{
					name = LoadResources.LoadPack.Translate("Exportation de données Rensaren terminée");
				}
				// Files are attached under the names in ListFileNameReceiver, matched by position
				// with ListFileName, so both lists must be filled in the same order.
				SendFiles(CronTraitment, SqlConnection, _Configuration.URL, _Configuration.EmailAddress, NoProfil, "", name, mailContenu.ToString(), ListFileName.ToArray(), ListFileNameReceiver.ToArray(), true, true);

			}
			finally
			{
				// Temporary files are deleted even when the query or the send fails. A file
				// created before an exception inside a reader is not yet in the list and is not
				// removed here.
				foreach (string File in ListFileName)
				{
					System.IO.File.Delete(File);
				}
			}

		}

		/// <summary>
		/// Writes one fixed-width line per item or payment, each opening with the 'Z' ticket header
		/// and closing with the split n_debit and a 'Z'. A balance line is appended when the ticket
		/// number changes or when the till, day or store changes.
		/// </summary>
		private void readVente_DatasTraitment(RepGestionSQL.SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
		{
			string filename = Environment.Daemon.GetNewTmpFilename();
			StreamWriter sw = new StreamWriter(filename, false, System.Text.Encoding.ASCII);
			try
			{
				int entreeCounter = 0;
				DateTime dateVente = DateTime.MinValue;
				// -1 forces the first row to count as a change of till and so reset the state.
				int caisseEnCours = -1;
				string magasinEncours = "";
				long id_entvteEncours = 0;
				long id_entvte_TC = 0;
				DateTime DefaultDateTime = DateTime.MinValue;
				decimal solde = 0;
				string debutChaine = "";
				bool modereglement = false;
				int ligne = 0;
				string test = "";
				string test2 = "";

				while (SqlDataResult.DataReader.Read())
				{
					Reader.CancelCheck();
					string noMagasin = SqlDataResult.DataReader.GetString(1);
					if (_DicMapp.ContainsKey(noMagasin))
					{
						string typ = SqlDataResult.DataReader.GetString(0);
						DateTime dateV = SqlDataResult.DataReader.GetDateTime(2);
						int caisse = SqlDataResult.DataReader.GetInt32(3);
						Int64 n_debit = SqlDataResult.DataReader.GetInt64(4);
						int ventendeur = SqlDataResult.DataReader.GetInt32(5);
						string codeVendeur = SqlDataResult.DataReader.GetString(6);
						string noTicket = SqlDataResult.DataReader.GetString(14);
						
						// When the day, till or store changes, the ticket still open is closed
						// before the state is reset. The time falls back to 09:00 until an item
						// row brings the real time.
						if (dateVente != dateV || caisseEnCours != caisse || magasinEncours != noMagasin)
						{
							dateVente = dateV;
							caisseEnCours = caisse;
							magasinEncours = noMagasin;
							if (id_entvteEncours != n_debit && debutChaine != "")
							{
								_fin(solde, modereglement, debutChaine, sw, id_entvteEncours);
							}
							entreeCounter = 0;
							id_entvteEncours = 0;
							id_entvte_TC = 0;
							solde = 0;
							debutChaine = "";
							modereglement = false;
							DefaultDateTime = new DateTime(dateV.Year, dateV.Month, dateV.Day, 9, 0, 0);
						}
						else if (id_entvteEncours != n_debit && debutChaine != "")//si ouverture d'un nouveau ticket dans la même caisse cela arrete le traitement du ticket en cours puis reprend le ticket suivant dans la boucle suivante.
						{
							_fin(solde, modereglement, debutChaine, sw, id_entvteEncours);
							solde = 0;
							debutChaine = "";
							modereglement = false;
						}
						id_entvteEncours = n_debit;

						// Only the first item row of a ticket sets the header time, because later
						// rows of the same ticket reuse debutChaine.
						if (typ == "a" && id_entvte_TC != n_debit)
						{
							DefaultDateTime = SqlDataResult.DataReader.GetDateTime(10);
							id_entvte_TC = n_debit;
						}

						StringBuilder sbd = new StringBuilder();
						// The header is built once per ticket. entreeCounter stays at 0, so the
						// counter field is always "0000".
						if (debutChaine == "")
						{
							sbd.Append("Z");
							sbd.Append(" ");
							sbd.Append(_DicMapp[noMagasin].Mapping.Substring(3, 2));
							// Fields are kept at a fixed width by modulo: till 12 gives "2",
							// salesperson 123 gives "23".
							sbd.AppendFormat("{0:0}", caisse % 10);
							sbd.Append(" ");
							sbd.AppendFormat("{0:0000}", entreeCounter % 10000);
							sbd.Append("  ");
							sbd.AppendFormat("{0:00}{1:00}", dateV.Month, dateV.Day);
							sbd.AppendFormat("{0:00}{1:00}", DefaultDateTime.Hour, DefaultDateTime.Minute);
							sbd.AppendFormat("{0:00}", ventendeur % 100);
							sbd.Append(codeVendeur.PadLeft(13, '0').Substring(0, 13));
							debutChaine = sbd.ToString();
						}
						else
						{
							sbd.Append(debutChaine);
						}

						switch (typ)
						{
							case "a":
								// Consecutive rows with the same detail number are duplicates
								// caused by the joins; only the first is kept. The check compares
								// only against the previous row.
								if (test == noTicket)//test pour garder 1 seule vente chargée pour chaque detVte en cas promo multiple 
								{
									continue;
								}
								test = noTicket;
								string ean = "".PadLeft(13, '0');
								if (!SqlDataResult.DataReader.IsDBNull(7))
								{
									ean = SqlDataResult.DataReader.GetString(7).PadLeft(13, '0');
								}
								else
								{
									if (!SqlDataResult.DataReader.IsDBNull(9))
									{
										ean = "$" + SqlDataResult.DataReader.GetString(9);
									}
								}

								decimal pu = SqlDataResult.DataReader.GetDecimal(8);
								int qt = SqlDataResult.DataReader.GetInt32(11);
								decimal pvt = SqlDataResult.DataReader.GetDecimal(12);

								sbd.Append(ean.PadRight(13).Substring(0, 13));
								// The quantity is always 5 characters wide: 3 gives "00003" and -3
								// gives "-0003".
								sbd.AppendFormat("{0:00000;-0000;00000}", qt % 10000);
								// The amount is in cents and unsigned: 12.50 gives "00001250". The
								// sign of the line is carried only by the quantity.
								sbd.AppendFormat("{0:00000000}", Math.Abs(pvt * 100) % 100000000);
								sbd.Append("".PadLeft(13));
								sbd.Append(" ");
								sbd.Append(" ");

								// solde adds up the item totals less the column-8 value of each
								// line. A non-zero remainder becomes an extra "RE" payment line in
								// _fin.
								solde += qt * pvt - pu;
								break;
							case "b":
								if (test2 == noTicket)//test pour ne charger qu'une fois chaque moyen de reglement
								{
									continue;
								}
								test2 = noTicket;
								modereglement = true;
								string magasin = SqlDataResult.DataReader.GetString(9);
								string reglement = _ReturnLibelle(_ReturnTypeRef(magasin));
								decimal pu1 = SqlDataResult.DataReader.GetDecimal(8);
								// A zero-amount payment still marks the ticket as paid, because
								// modereglement is set above this check, but it writes no line.
								if(pu1 == 0)
								{
									continue;
								}
								string dlr = "0";
								if(!SqlDataResult.DataReader.IsDBNull(13))
								{
									dlr = SqlDataResult.DataReader.GetString(13).Trim();
								}

								sbd.Append(reglement.Substring(0, Math.Min(reglement.Length, 13)).PadRight(13));
								sbd.Append("00000");
								// Cents modulo 10^7 with an explicit sign: -4.20 gives "-0000420".
								sbd.AppendFormat("{0:00000000;-0000000;00000000}", (pu1 * 100) % 10000000);
								sbd.Append(dlr.PadLeft(13, '0'));
								sbd.Append(" ");
								sbd.Append(_ReturnTypeRef(magasin));
								break;
						}
						sbd.Append("".PadLeft(5));
						sbd.AppendFormat("{0:0000}", (n_debit & 16383) % 10000);
						sbd.AppendFormat("{0:000000}", (n_debit >> 14) % 1000000);
						sbd.Append("Z");

						ligne++;
						sw.WriteLine(sbd.ToString());
					}
				}
				
				// The last ticket is closed only if at least one line was written, which keeps an
				// empty file empty.
				if(ligne != 0)
				{
					_fin(solde, modereglement, debutChaine, sw, id_entvteEncours);
				}
			}
			finally
			{
				sw.Close();
			}

			Reader.ContextReturnData = filename;
		
		}

		/// <summary>
		/// Closes a ticket. A non-zero balance writes a "RE" adjustment line. A zero balance with
		/// no payment line writes a zero-amount cash line, so every ticket ends with at least one
		/// payment record.
		/// </summary>
		private void _fin(decimal solde, bool test, string debutChaine, StreamWriter flux, Int64 Debit)
		{
			if (solde != 0)
			{
				StringBuilder sbd = new StringBuilder();
				sbd.Append(debutChaine);
				sbd.Append(_ReturnLibelle(_ReturnTypeRef("RE")).PadRight(13).Substring(0, 13));
				sbd.Append("00000");
				sbd.AppendFormat("{0:00000000;-0000000;00000000}", (solde * 100) % 10000000);
				sbd.Append("0".PadLeft(13, '0'));
				sbd.Append(" ");
				sbd.Append(_ReturnTypeRef("RE"));

				sbd.Append("".PadLeft(5));
				sbd.AppendFormat("{0:0000}", (Debit & 16383) % 10000);
				sbd.AppendFormat("{0:000000}", (Debit >> 14) % 1000000);
				sbd.Append("Z");

				flux.WriteLine(sbd.ToString());
			}
			else//remboursementEspece
			{
				if(test == false)
				{
					StringBuilder sbd1 = new StringBuilder();
					sbd1.Append(debutChaine);
					sbd1.Append(_ReturnLibelle(_ReturnTypeRef("ES")).PadRight(13).Substring(0, 13));
					sbd1.Append("00000");
					sbd1.Append("00000000");
					sbd1.Append("0".PadLeft(13, '0'));
					sbd1.Append(" ");
					sbd1.Append(_ReturnTypeRef("ES"));
					sbd1.Append("".PadLeft(5));
					sbd1.AppendFormat("{0:0000}", (Debit & 16383) % 10000);
					sbd1.AppendFormat("{0:000000}", (Debit >> 14) % 1000000);
					sbd1.Append("Z");

					flux.WriteLine(sbd1.ToString());
				}
			}
		}

		/// <summary>
		/// Maps an internal payment code to the one-character partner code. Unknown codes become
		/// "0", which _ReturnLibelle labels "Non reference".
		/// </summary>
		private string _ReturnTypeRef(string Reg)
		{
			switch (Reg.ToUpper())
			{

				case "ES":
					return "1";
				case "CH":
					return "2";
				case "CC":
					return "4";
				case "EA":
				case "RA":
					return "7";
				case "E0":
				case "E1":
				case "E2":
				case "E3":
				case "E4":
				case "E5":
				case "E6":
				case "E7":
				case "E8":
				case "E9":
					return "9";
				case "DE":
				case "D0":
				case "D1":
				case "D2":
				case "D3":
				case "D4":
				case "D5":
				case "D6":
				case "D7":
				case "D8":
				case "D9":
					return "B";
				case "RB":
					return "E";
				case "EB":
					return "A";
				case "RF":
				case "RE":
					return "F";
				case "CD":
					return "O";
				case "EC":
				case "RC":
					return "G";
				default:
					return "0";
			}
		}

		/// <summary>
		/// The lookup is case-insensitive, and unknown codes fall back to the "0" label, so it
		/// never throws for a missing key.
		/// </summary>
		private string _ReturnLibelle(string code)
		{
			if (_DicLibelle.ContainsKey(code.ToUpper()))
			{
				return _DicLibelle[code.ToUpper()];
			}
			else
			{
				return _DicLibelle["0"];
			}
		}

		private void readMagasin_DatasTraitment(RepGestionSQL.SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
		{
			string filename = Environment.Daemon.GetNewTmpFilename();
			StreamWriter sw = new StreamWriter(filename, false, System.Text.Encoding.ASCII);
			try
			{
				while (SqlDataResult.DataReader.Read())
				{
					Reader.CancelCheck();
					string magasin = SqlDataResult.DataReader.GetString(1);
					if (_DicMapp.ContainsKey(magasin))
					{
						sw.WriteLine(string.Format("{0};{1}", _DicMapp[magasin].Mapping, SqlDataResult.DataReader.GetString(0)));
					}

				}
			}
			finally
			{
				sw.Close();
			}

			Reader.ContextReturnData = filename;
		}

		private void readArticle_DatasTraitment(RepGestionSQL.SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
		{
			string filename = Environment.Daemon.GetNewTmpFilename();
			StreamWriter sw = new StreamWriter(filename, false, System.Text.Encoding.ASCII);
			try
			{
				while (SqlDataResult.DataReader.Read())
				{
					Reader.CancelCheck();
					string codeBarre = SqlDataResult.DataReader.GetString(0);
					// '9999999999999' is the sentinel the query's COALESCE uses for a missing
					// code. Type 1 is tried first, then type 0, then the field is left empty.
					if (codeBarre == "9999999999999")
					{
						codeBarre = SqlDataResult.DataReader.GetString(1);
						if (codeBarre == "9999999999999")
						{
							codeBarre = "";
						}
					}
					StringBuilder sbd = new StringBuilder();
					sbd.Append(codeBarre.Trim());//codes bares
					sbd.Append(";");
					sbd.Append(SqlDataResult.DataReader.GetString(2));//codes modele article
					sbd.Append(";");
					sbd.Append(SqlDataResult.DataReader.GetString(3));//libellés modèle article
					sbd.Append(";");
					sbd.Append(SqlDataResult.DataReader.GetString(4));//couleurs articlE
					sbd.Append(";");
					sbd.Append(SqlDataResult.DataReader.GetString(5));//sousFamille libelle
					sbd.Append(";");
					sbd.Append(SqlDataResult.DataReader.GetString(6));//tailles articles
					sbd.Append(";");
					sbd.Append(SqlDataResult.DataReader.GetString(7));//Rayon
					sbd.Append(";");
					sbd.Append(SqlDataResult.DataReader.GetString(8));//n2
					sbd.Append(";");
					sbd.Append(SqlDataResult.DataReader.GetString(9));//n3
					sbd.Append(";");
					// Prices are exported as whole cents: 19.99 gives 1999. A NULL price (no row
					// for the default tariff) makes GetDecimal throw.
					sbd.Append(Convert.ToInt32(SqlDataResult.DataReader.GetDecimal(10) * 100).ToString());
					sbd.Append(";");
					sbd.Append(Convert.ToInt32(SqlDataResult.DataReader.GetDecimal(11) * 100).ToString());
					sbd.Append(";");
					// Column 12 is the brand name and is written twice, filling both the supplier
					// and brand fields.
					sbd.Append(SqlDataResult.DataReader.GetString(12));//fournisseur
					sbd.Append(";");
					sbd.Append(SqlDataResult.DataReader.GetString(12));//marque
					sw.WriteLine(sbd.ToString());
				}
			}
			finally
			{
				sw.Close();
			}

			Reader.ContextReturnData = filename;
		}
	}
}
