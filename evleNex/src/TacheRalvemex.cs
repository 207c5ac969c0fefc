/*
 * Exports articles, store orders, transfers and customer orders from the database into fixed-width
 * text files, mails the files as attachments and writes progress back through replication. Run
 * handles each export that the configuration enables, one after the other. For each one it draws
 * the next file number with ReturnCptFile and runs a query through an SQLDirectReader. The
 * reader's callback writes a header line, the record lines and a counting trailer to a temporary
 * file, then stores the number with SauveCptFile. The three order-style exports also queue a tag
 * update for each header whose tag is empty, and send these through SendToReplicateur once the
 * file is closed. At the end SendFiles mails all the files together, and a finally block deletes
 * the temporary copies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Text;

using RepGestionSQL;
using LoadResources;
using RepCommon.Constantes;
using NetworkLayer;
using NetworkLayer.Comm;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionBase.Utilitaire.TacheCron;
using RepClient;
using TemplateObjet;
using TemplateObjet.API;

namespace evleNex
{
	/// <summary>
	/// Cron task that takes its settings from _Configuration: four flags choose which files Run
	/// produces, and the store, site, day window, company code and transport settings feed the
	/// queries and the records.
	/// </summary>
	public class TacheRalvemex : RepGestionBase.Utilitaire.TacheCron.CronTacheWithArgs<CronArgsRalvemex>
	{
		/// <summary>
		/// Two-character prefix compared with the first two characters of each code in the barcode
		/// subqueries. All four queries require barre.code IS NOT NULL, so an article without such
		/// a code never appears in any export.
		/// </summary>
		private string DebutCode = "88";
		private Dictionary<string,string> _DicLibelle = new System.Collections.Generic.Dictionary<string,string>();
		
		public TacheRalvemex () : base()
		{
		}
		
		/// <summary>
		/// Runs the enabled exports in a fixed order (articles, orders, transfers, customer
		/// orders), then mails every file produced in one message. ListTmpFile and ListFileJoin
		/// grow in step, so the Nth temporary path is attached under the Nth file name.
		/// </summary>
		protected override void Run(TemplateObjet.ProgressTraitment CronTraitment, System.Data.IDbConnection SqlConnection, RepGestionBase.Utilitaire.TacheCron.CronTache.CronTacheRunOutArgs OutArgs)
		{
            OutArgs.IsError = false;
            // Declared before the try so that the finally block can delete every temporary file
            // listed so far, even when an export or the mail throws.
            List<string> ListTmpFile = new List<string>();
            try
            {
            	List<string> ListFileJoin = new List<string>();
            	
            	
                //article
                if (_Configuration.ExportArticle)
            	{
                	//On recupere le compteur 
					int cptfile = ReturnCptFile("ralvemexcptarticle",SqlConnection,CronTraitment);

					// Article query returns one row per article of the configured store that has a
					// barcode with the DebutCode prefix. The subquery keeps the first aggregated
					// code per criteria and size pair, so an article with several matching codes
					// still yields a single row.
					StringBuilder Lequel = new StringBuilder();
                    Lequel.Append("SELECT ");
                    Lequel.Append("barre.code, ");
                    // Column order matters: the reader takes the barcode at index 0, the model
                    // code at 1, the niveau2 label at 2, the size label at 3, the model label at
                    // 4, the categorie4 label at 5 and the categorie3 label at 6.
                    Lequel.Append("m.code_modele, n2.libelle, lt.libelle, m.libelle, ");
                    Lequel.Append("c4.libelle, ");
                    Lequel.Append("c3.libelle ");
                    Lequel.Append("FROM article AS art ");
                    Lequel.Append("LEFT JOIN critmod as cm ON (art.no_critmod = cm.no_critmod) ");
                    Lequel.Append("LEFT JOIN niveau2 as n2 ON (n2.no_niveau2 = cm.no_niveau2) ");
                    Lequel.Append("LEFT JOIN modele AS m ON (m.no_modele = cm.no_modele) ");
                    Lequel.Append("LEFT JOIN categorie3 as c3 ON (c3.no_categorie3 = m.no_categorie3) ");
                    Lequel.Append("LEFT JOIN categorie4 as c4 ON (c4.no_categorie4 = m.no_categorie4) ");
                    Lequel.Append("LEFT JOIN libtaille as lt ON (lt.no_libtaille = art.no_libtaille) ");
                    Lequel.Append("LEFT JOIN (");
                    // The codes are cast to a character(30) array and element 1 is taken, which is
                    // the first element because PostgreSQL arrays are one-based.
                    Lequel.Append("SELECT  (array_accum(c.code) :: character(30)[])[1] as code, cc.no_critmod, cc.no_libtaille ");
                    Lequel.Append("FROM code AS c ");
                    Lequel.Append("LEFT JOIN critcode cc ON (c.no_code = cc.no_code) ");
                    Lequel.AppendFormat("WHERE c.type = 1 AND substr(c.code, 1, 2) = '{0}' ", DebutCode);
                    Lequel.Append("GROUP BY cc.no_critmod, cc.no_libtaille");
                    Lequel.Append(") AS barre ON(barre.no_libtaille = art.no_libtaille AND barre.no_critmod = art.no_critmod) ");
                    // The store number is inserted as quoted text. The barre.code IS NOT NULL
                    // filter makes the LEFT JOIN to barre behave like an inner join.
                    Lequel.AppendFormat("WHERE art.no_magasin = '{0}' AND barre.code IS NOT NULL", this._Configuration.No_Magasin);

                    //Nous lanceon sla recherche des donnees
                    string tmpFilename = ((VNWDaemon)Environment.Daemon).GetNewTmpFilename();
				    // The file name comes from the counter as six zero-padded digits: counter 42
				    // gives DA000042. That name goes into the header line and is attached as
				    // DA000042.Txt.
				    string NomFile= string.Format("DA{0:000000}",cptfile);
            		SQLDirectReader SqlReader = new SQLDirectReader(SqlConnection,Lequel.ToString());
		            // The callback runs inside SqlReader.Execute and does all the work for this
		            // export: it writes the file, closes the reader, then stores the counter. If
		            // writing throws, SauveCptFile is skipped, so the next run reuses the same
		            // number.
		            SqlReader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		            {
						// Creates or overwrites the temporary file in ASCII. The .NET ASCII
						// encoder writes any non-ASCII character, such as an accented letter, as
						// '?'.
						StreamWriter Writer = new StreamWriter(tmpFilename,false,Encoding.ASCII);
						try
						{
							// Captured once so that the header and the trailer carry the same
							// 14-digit timestamp: year, month, day, hour, minute, second.
							DateTime Maintenant = DateTime.Now; 
							
							// Starts at 2 to count the header and trailer lines, and each record
							// line adds one. The trailer therefore holds the file's total line
							// count: 3 articles give 2 + 3 × 2 = 8.
							int CptArt = 2;
							
							//Entête
							StringBuilder LaReponse = new StringBuilder();
							LaReponse.Append("D");
							// Record type D, followed by the file name padded to 20 characters.
							LaReponse.Append(NomFile.PadRight(20));
							LaReponse.AppendFormat("{0:0000}{1:00}{2:00}{3:00}{4:00}{5:00}",Maintenant.Year,Maintenant.Month,Maintenant.Day,Maintenant.Hour,Maintenant.Minute,Maintenant.Second);
							Writer.WriteLine(LaReponse.ToString());
							
							
							while (SqlDataResult.DataReader.Read())
			    			{
			    				Reader.CancelCheck();
			    				
			    				//on recupere ce qu'on a 
			    				string Barre = SqlDataResult.DataReader.GetString(0);
			                  	string Ref = SqlDataResult.DataReader.GetString(1);
			                  	string FamilleCHF = SqlDataResult.DataReader.GetString(2);
			                  	string Nom = SqlDataResult.DataReader.GetString(4);
			                  	string Libelle = SqlDataResult.DataReader.GetString(3);
			                  	string Descriptif = SqlDataResult.DataReader.GetString(5);
			                  	string CoteRalvemex = SqlDataResult.DataReader.GetString(6);
			                  	
			                  	//on extrait le poids et les dim
			                  	int Poids = ReturnNum(CoteRalvemex);
			                  	
			                  	// Dimensions default to 0 when the categorie4 label has fewer
			                  	// parts. The weight above is the leading number of the categorie3
			                  	// label.
			                  	int Long = 0;
			                  	int Larg = 0;
			                  	int Haut = 0;
			                  	
			                  	// Splits on x or X and takes width, length and height in that
			                  	// order: "30x20x10" gives Larg 30, Long 20 and Haut 10, while
			                  	// "30x20" leaves Haut at 0. Split never returns an empty array, so
			                  	// index 0 always exists.
			                  	string [] tmp = Descriptif.Split(new char[]{'x','X'});
			                  	if (tmp.Length > 0)
			                  		Larg = ReturnNum(tmp[0]);
			                  	if (tmp.Length > 1)
			                  		Long = ReturnNum(tmp[1]);
			                  	if (tmp.Length > 2)
			                  		Haut = ReturnNum(tmp[2]);
			                  	
			                  	
			                  	//on ecrit la ligne
			                  	StringBuilder tmpS = new StringBuilder();
		               			// RAE record: RAE, M, the company code in 5, the barcode in 16, a
		               			// reference from FormatString.SansChaineVide over model code,
		               			// niveau2 label and size label in 35, the model label in 70, then
		               			// three blank 70-character fields.
		               			tmpS.Append("RAE");
			               		tmpS.Append("M");
			               		tmpS.Append(_PadRight(this._Configuration.CodeSociete,5));
			               		tmpS.Append(_PadRight(Barre,16));
			               		tmpS.Append(_PadRight(FormatString.SansChaineVide(Ref,FamilleCHF,Libelle),35));
			               		tmpS.Append(_PadRight(Nom,70));
			               		tmpS.Append("".PadRight(70));
			               		tmpS.Append("".PadRight(70));
			               		tmpS.Append("".PadRight(70));
			               		// Fixed one-character flags and zero-filled numeric fields whose
			               		// values do not depend on the row.
			               		tmpS.Append("1");
								tmpS.Append("0");
								tmpS.Append("0");
								tmpS.Append("0");
								tmpS.Append("0");
								tmpS.Append("1");
								tmpS.Append("0");
								tmpS.Append("A");
								tmpS.Append("0".PadLeft(5,'0'));
								tmpS.Append("0".PadLeft(10,'0'));
								// Dimensions and weight become 9-character zero-padded integers.
								// PadLeft pads the text as it is, so a ReturnNum result of -5
								// gives 0000000-5.
								tmpS.Append(Larg.ToString().PadLeft(9,'0'));
								tmpS.Append(Long.ToString().PadLeft(9,'0'));
								tmpS.Append(Haut.ToString().PadLeft(9,'0'));
								tmpS.Append("0".PadLeft(9,'0'));
								tmpS.Append(Poids.ToString().PadLeft(9,'0'));
			                  	
								tmpS.Append("".PadLeft(15));
								tmpS.Append("".PadLeft(15));
								tmpS.Append("".PadLeft(15));
								tmpS.Append("".PadLeft(60));
								// Every record line ends with X, and WriteLine then adds the line
								// break.
								tmpS.Append("X");
								
								Writer.WriteLine(tmpS.ToString());
								CptArt++;
								
								tmpS = new StringBuilder();
								// RAB record for the same article: the barcode fills both the
								// 16-character field and the 35-character field, followed by 30
								// blanks.
								tmpS.Append("RAB");
			               		tmpS.Append("M");
			               		tmpS.Append(_PadRight(this._Configuration.CodeSociete,5));
			               		tmpS.Append(_PadRight(Barre,16));
			               		tmpS.Append(_PadRight(Barre,35));
			               		tmpS.Append("".PadLeft(30));
			               		tmpS.Append("X");

			               		Writer.WriteLine(tmpS.ToString());
			               		CptArt++;
							}
							
							//total
							StringBuilder Total = new StringBuilder();
							Total.Append("F");
							// Trailer F: the line count as nine digits, then the same timestamp as
							// the header.
							Total.Append(string.Format("{0:000000000}",CptArt));
							Total.AppendFormat("{0:0000}{1:00}{2:00}{3:00}{4:00}{5:00}",Maintenant.Year,Maintenant.Month,Maintenant.Day,Maintenant.Hour,Maintenant.Minute,Maintenant.Second);
							Writer.WriteLine(Total.ToString());
						}
						finally
						{
							// Closing in finally releases the file even when a read or write
							// throws. The exception then propagates past SauveCptFile, so no
							// counter is saved for this run.
							Writer.Close();
						}
                        
                        //on sauve le cpt
                        SqlDataResult.DataReader.Close(); // the reader is read through: closed before the writes below (one command at a time on the connection)
                        SauveCptFile(cptfile,"ralvemexcptarticle",SqlConnection,CronTraitment);
		            };
                    // Execute runs the query and invokes the callback above. The temporary file is
                    // listed for attachment only after Execute returns.
                    SqlReader.Execute(CronTraitment);
            		
                  	ListTmpFile.Add(tmpFilename);
                  	// The attachment name is the file name with .Txt appended.
                  	ListFileJoin.Add(NomFile + ".Txt");
            	}
            	
            	
            	
            	//Export des commandes
            	if (_Configuration.ExportCde)
            	{
            		//On recupere le compteur 
					int cptfile = ReturnCptFile("ralvemexcptcde",SqlConnection,CronTraitment);
            		
            		//on extrait les nombres  
					StringBuilder Lequel = new StringBuilder();
                    // Order query: one row per order detail of the configured store, carrying the
                    // quantity still open (ordered minus delivered minus cancelled). The callback
                    // reads the barcode, header number, the line's earliest delivery date, line
                    // number, quantity and tag by index, in that order.
                    Lequel.Append("SELECT ");
                    Lequel.Append("barre.code, e.no_entcde, min(l.date_liv), l.no_ligcde, d.qt_cde - d.qt_liv - d.qt_ann, e.tag  ");
                    Lequel.Append("FROM detcde AS d ");
                    Lequel.Append("LEFT JOIN ligcde AS l ON(l.no_ligcde = d.no_ligcde) ");
                    Lequel.Append("LEFT JOIN entcde AS e ON(l.no_entcde = e.no_entcde) ");
                    Lequel.Append("LEFT JOIN article AS a ON(a.no_article = d.no_article) ");
                    Lequel.Append("LEFT JOIN critmod as cm ON (a.no_critmod = cm.no_critmod) ");
                    Lequel.Append("LEFT JOIN (");
                    Lequel.Append("SELECT  (array_accum(c.code) :: character(30)[])[1] as code, cc.no_critmod, cc.no_libtaille ");
                    Lequel.Append("FROM code AS c ");
                    Lequel.Append("LEFT JOIN critcode cc ON (c.no_code = cc.no_code) ");
                    Lequel.AppendFormat("WHERE c.type = 1 AND substr(c.code, 1, 2) = '{0}' ", DebutCode);
                    Lequel.Append("GROUP BY cc.no_critmod, cc.no_libtaille");
                    Lequel.Append(") AS barre ON(barre.no_libtaille = a.no_libtaille AND barre.no_critmod = a.no_critmod) ");
                    // Keeps headers with maj = 2 whose two low bits of flag_type are 0 or 1:
                    // flag_type 5 gives 1 and passes, 6 gives 2 and is dropped. A header must also
                    // be dated at least NJour days after now or still have an empty tag: with
                    // NJour 3, a header dated two days ahead passes only while untagged.
                    Lequel.AppendFormat("WHERE e.no_magasin = '{0}' AND barre.code IS NOT NULL AND maj = 2 AND ((flag_type & 3) = 0 OR (flag_type & 3) = 1) and (e.date_ent - interval '{1} day' >= now() OR e.tag = '') ", this._Configuration.No_Magasin, this._Configuration.NJour);
                    // Grouping by d.no_detcde keeps one row per detail while min(l.date_liv) is
                    // taken per group. The ORDER BY brings all rows of one order together, which
                    // the header detection in the callback relies on.
                    Lequel.Append("GROUP BY barre.code, e.no_entcde, l.no_ligcde, d.qt_cde - d.qt_liv - d.qt_ann, d.no_detcde, e.tag ");
                    Lequel.Append("ORDER BY e.no_entcde, l.no_ligcde, d.no_detcde ");

                    //Nous lanceon sla recherche des donnees
                    string tmpFilename = ((VNWDaemon)Environment.Daemon).GetNewTmpFilename();
				    // DR file numbers come from their own counter key, ralvemexcptcde.
				    string NomFile= string.Format("DR{0:000000}",cptfile);
				    // Collects one tag update per untagged order header while the file is written.
				    // They are sent only after the reader is closed and the counter is stored.
				    Instructions Ins = new Instructions();
            		SQLDirectReader SqlReader = new SQLDirectReader(SqlConnection,Lequel.ToString());
		            // Same callback shape as the article export, with two-level records and tag
		            // updates added at the end.
		            SqlReader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		            {
						StreamWriter Writer = new StreamWriter(tmpFilename,false,Encoding.ASCII);
						try
						{
							DateTime Maintenant = DateTime.Now; 
							
							int CptArt = 2;
							
							//Entête
							StringBuilder LaReponse = new StringBuilder();
							LaReponse.Append("D");
							LaReponse.Append(NomFile.PadRight(20));
							LaReponse.AppendFormat("{0:0000}{1:00}{2:00}{3:00}{4:00}{5:00}",Maintenant.Year,Maintenant.Month,Maintenant.Day,Maintenant.Hour,Maintenant.Minute,Maintenant.Second);
							Writer.WriteLine(LaReponse.ToString());
							
							// Holds the number of the last order whose header was written. Rows
							// arrive sorted by order, so a change of number means a new order
							// starts.
							string DerNo = "";//no_entcde
							while (SqlDataResult.DataReader.Read())
			    			{
			    				Reader.CancelCheck();
			    				
			    				
			    				//on recupere ce qu'on a 
			    				string Barre = SqlDataResult.DataReader.GetString(0);
			                  	string NoCode = SqlDataResult.DataReader.GetString(1);
			                  	// Order and line numbers get a C prefix: header 123 becomes C123,
			                  	// and the tag stored back is its lower-case form, c123.
			                  	string No = "C" + NoCode;
			                  	DateTime DateLi= SqlDataResult.DataReader.GetDateTime(2);
			                  	string Ligne = "C" + SqlDataResult.DataReader.GetString(3);
			                  	int qte = SqlDataResult.DataReader.GetInt32(4);
			                  	
			                  	string Tag = SqlDataResult.DataReader.GetString(5);
			                  	
			                  	//validation
			                  	StringBuilder tmpS = null;
			                  	//Entête
					            if (DerNo != No)
					            {
					            // RPE header record, written once per order: company code, RCP,
					            // order number in 20, a blank, two blank 13-character fields, the
					            // first row's delivery date as eight digits, then 100 blanks.
					            tmpS = new StringBuilder();
								tmpS.Append("RPE");
								tmpS.Append(_PadRight(this._Configuration.CodeSociete,5));
								tmpS.Append("RCP");
			               		tmpS.Append(_PadRight(No,20));
			               		tmpS.Append(" ");
			               		tmpS.Append("".PadRight(13));
			               		tmpS.Append("".PadRight(13));
			               		tmpS.AppendFormat("{0:0000}{1:00}{2:00}",DateLi.Year,DateLi.Month,DateLi.Day);
			               		tmpS.Append("".PadLeft(100));
								tmpS.Append("X");
								Writer.WriteLine(tmpS.ToString());
								CptArt++;
								DerNo = No;
								
								//on met à jour le tag
						        if (Tag == "")
						        {
						        	// Queues an update only for an empty tag, so a header is
						        	// tagged at most once. Once tagged, it is exported again only
						        	// while its date stays at least NJour days ahead.
						        	Ins.Add(new InstructionUpdate("entcde",new Field[]{new Field("tag",No.ToLower())},NoCode));
						        }
					            }
			               		//commande
								tmpS = new StringBuilder();
								// RPL record, one per detail row: company code, RCP, order number,
								// line number, barcode, STD, then the quantity and three zero
								// fields.
								tmpS.Append("RPL");
								tmpS.Append(_PadRight(this._Configuration.CodeSociete,5));
								tmpS.Append("RCP");
			               		tmpS.Append(_PadRight(No,20));
			               		tmpS.Append(_PadRight(Ligne,20));
			               		tmpS.Append(_PadRight(Barre,16));
			               		tmpS.Append("STD");
			               		// Quantity in 9 characters: 5 gives 000000005, -5 gives -00000005
			               		// and 0 gives 000000000. The three sections cover positive,
			               		// negative and zero values.
			               		tmpS.Append(string.Format("{0:000000000;-00000000;000000000}",qte));
			               		tmpS.Append("0".PadLeft(9,'0'));
			               		tmpS.Append("0".PadLeft(9,'0'));
			               		tmpS.Append("0".PadLeft(9,'0'));
			               		tmpS.Append("".PadLeft(30));
			               		tmpS.Append("".PadLeft(30));
								tmpS.Append("X");
								Writer.WriteLine(tmpS.ToString());
								CptArt++;
							}
							
							//total
							StringBuilder Total = new StringBuilder();
							Total.Append("F");
							Total.Append(string.Format("{0:000000000}",CptArt));
							Total.AppendFormat("{0:0000}{1:00}{2:00}{3:00}{4:00}{5:00}",Maintenant.Year,Maintenant.Month,Maintenant.Day,Maintenant.Hour,Maintenant.Minute,Maintenant.Second);
							Writer.WriteLine(Total.ToString());
						}
						finally
						{
							Writer.Close();
						}
                        
                        //on sauve le cpt
                        SqlDataResult.DataReader.Close(); // the reader is read through: closed before the writes below (one command at a time on the connection)
                        SauveCptFile(cptfile,"ralvemexcptcde",SqlConnection,CronTraitment);
                        
                        //on fait les tags
				        Instructions InsTmp = new Instructions();
					    foreach(Instruction ins in Ins)
						{
							InsTmp.Add(ins);
					        if (InsTmp.Count > 40)
					        {
						        SendToReplicateur(CronTraitment,InsTmp,SqlConnection,RepPriorities.High);
						        InsTmp.Clear();
					        }
						}
						if (InsTmp.Count>0)
						{
						    SendToReplicateur(CronTraitment,InsTmp,SqlConnection,RepPriorities.High);
						    InsTmp.Clear();
						}
		            };
                    SqlReader.Execute(CronTraitment);
            		
                  	ListTmpFile.Add(tmpFilename);
                  	ListFileJoin.Add(NomFile + ".Txt");
            	}
            	
            	
            	//Export des transferts fournisseurs
            	if (_Configuration.ExportTranfert)
            	{
            		//On recupere le compteur 
					int cptfile = ReturnCptFile("ralvemexcpttra",SqlConnection,CronTraitment);
            		
            		//on extrait les nombres  
					StringBuilder Lequel = new StringBuilder();
                    // Transfer query: one row per transfer detail whose no_articled article
                    // belongs to the configured store, with quantity qt_d minus qt_a. Company
                    // name, address, phone, mail, store code and country come from the store of
                    // the no_articlec article. The reader takes columns 0 to 20 by index.
                    Lequel.Append("SELECT ");
                    Lequel.Append("barre.code, e.no_enttra, min(l.date_tra), l.no_ligtra, d.qt_d - d.qt_a, ");
                    Lequel.Append("s.nom, ma.adresse1, ma.adresse2, ma.adresse3, ma.code_postal, ma.ville, ma.tel1, ma.mail1,  ");
                    Lequel.Append("e.libelle, l.code_ligne, mo.code_modele, n2.libelle,lt.libelle, ma.code_magasin, e.tag, p.codeiso ");
                    Lequel.Append("FROM dettra AS d ");
                    Lequel.Append("LEFT JOIN ligtra AS l ON(l.no_ligtra = d.no_ligtra) ");
                    Lequel.Append("LEFT JOIN enttra AS e ON(l.no_enttra = e.no_enttra) ");
                    Lequel.Append("LEFT JOIN article AS a ON(a.no_article = d.no_articled) ");
                    Lequel.Append("LEFT JOIN libtaille AS lt ON(a.no_libtaille = lt.no_libtaille) ");
                    Lequel.Append("LEFT JOIN article AS ac ON(ac.no_article = d.no_articlec) ");
                    Lequel.Append("LEFT JOIN critmod AS cm ON (a.no_critmod = cm.no_critmod) ");
                    Lequel.Append("LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = cm.no_niveau2) ");
                    Lequel.Append("LEFT JOIN modele AS mo ON (mo.no_modele = cm.no_modele) ");
                    Lequel.Append("LEFT JOIN magasin AS ma ON (ac.no_magasin = ma.no_magasin) ");
                    Lequel.Append("LEFT JOIN pays AS p ON (p.no_pays = ma.no_pays) ");
                    Lequel.Append("LEFT JOIN societe AS s ON (s.no_societe = ma.no_societe) ");
                    Lequel.Append("LEFT JOIN (");
                    Lequel.Append("SELECT  (array_accum(c.code) :: character(30)[])[1] as code, cc.no_critmod, cc.no_libtaille ");
                    Lequel.Append("FROM code AS c ");
                    Lequel.Append("LEFT JOIN critcode cc ON (c.no_code = cc.no_code) ");
                    Lequel.AppendFormat("WHERE c.type = 1 AND substr(c.code, 1, 2) = '{0}' ", DebutCode);
                    Lequel.Append("GROUP BY cc.no_critmod, cc.no_libtaille");
                    Lequel.Append(") AS barre ON(barre.no_libtaille = a.no_libtaille AND barre.no_critmod = a.no_critmod) ");
                    // Skips headers with maj -1 and cancelled headers, and applies the same
                    // NJour-or-untagged rule as the order export.
                    Lequel.AppendFormat("WHERE a.no_magasin = '{0}' AND barre.code IS NOT NULL AND e.maj <> -1 AND annulation = false and (e.date_ent - interval '{1} day' >= now() OR e.tag = '') ", this._Configuration.No_Magasin, this._Configuration.NJour);
                    Lequel.Append("GROUP BY barre.code, e.no_enttra, l.no_ligtra, d.qt_d, d.qt_a, s.nom, ma.adresse1, ma.adresse2, ma.adresse3, ma.code_postal, ma.ville, ma.tel1, ma.mail1, e.libelle, l.code_ligne, mo.code_modele, n2.libelle,lt.libelle, d.no_dettra, ma.code_magasin, e.tag, p.codeiso ");
                    Lequel.Append("ORDER BY e.no_enttra, l.no_ligtra, d.no_dettra ");

                    //Nous lanceon sla recherche des donnees
                    string tmpFilename = ((VNWDaemon)Environment.Daemon).GetNewTmpFilename();
				    // DO file numbers come from ralvemexcpttra, a counter shared with the customer
				    // order export.
				    string NomFile= string.Format("DO{0:000000}",cptfile);
				    Instructions Ins = new Instructions();
            		SQLDirectReader SqlReader = new SQLDirectReader(SqlConnection,Lequel.ToString());
		            SqlReader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		            {
						StreamWriter Writer = new StreamWriter(tmpFilename,false,Encoding.ASCII);
						try
						{
							DateTime Maintenant = DateTime.Now; 
							
							int CptArt = 2;
							
							//Entête
							StringBuilder LaReponse = new StringBuilder();
							LaReponse.Append("D");
							LaReponse.Append(NomFile.PadRight(20));
							LaReponse.AppendFormat("{0:0000}{1:00}{2:00}{3:00}{4:00}{5:00}",Maintenant.Year,Maintenant.Month,Maintenant.Day,Maintenant.Hour,Maintenant.Minute,Maintenant.Second);
							Writer.WriteLine(LaReponse.ToString());
							
							// Same role as in the order export: a change of transfer number starts
							// a new OPE/OPC header pair.
							string DerNo = "";//no_entcde
							while (SqlDataResult.DataReader.Read())
			    			{
			    				Reader.CancelCheck();
			    				
			    				
			    				//on recupere ce qu'on a 
			    				string Barre = SqlDataResult.DataReader.GetString(0);
			                  	string NoCode = SqlDataResult.DataReader.GetString(1);
			                  	// Transfer numbers get a T prefix, and the tag stored back is the
			                  	// lower-case form, such as t45 for header 45.
			                  	string No = "T" + NoCode;
			                  	DateTime DateLi= SqlDataResult.DataReader.GetDateTime(2);
			                  	string Ligne = "T" + SqlDataResult.DataReader.GetString(3);
			                  	int qte = SqlDataResult.DataReader.GetInt32(4);
			                  	string Nom = SqlDataResult.DataReader.GetString(5);
			                  	string Ad1 = SqlDataResult.DataReader.GetString(6);
			                  	string Ad2 = SqlDataResult.DataReader.GetString(7);
			                  	string Ad3 = SqlDataResult.DataReader.GetString(8);
			                  	string Cp = SqlDataResult.DataReader.GetString(9);
			                  	string Ville = SqlDataResult.DataReader.GetString(10);
			                  	
			                  	string Tel1 = SqlDataResult.DataReader.GetString(11);
			                  	string Mail1 = SqlDataResult.DataReader.GetString(12);
			                  	
			                  	string Libelle = SqlDataResult.DataReader.GetString(13);
			                  	// Line code is read as a 64-bit integer; only its value shifted
			                  	// right by 14 bits is written below.
			                  	long CodeLigne = SqlDataResult.DataReader.GetInt64(14);
			                  	string LigAfiche = SqlDataResult.DataReader.GetString(15);
			                  	string coleur = SqlDataResult.DataReader.GetString(16);
			                  	string size = SqlDataResult.DataReader.GetString(17);
			                  	
			                  	string CodeMag = SqlDataResult.DataReader.GetString(18);
			                  	
			                  	string Tag = SqlDataResult.DataReader.GetString(19);
			                  	
			                  	string tmpt = SqlDataResult.DataReader.GetString(20);
			                  	// Takes the second part of the country code when split on '-'.
			                  	// That part is appended to the header without padding.
			                  	string strIso = tmpt.Split(new char[]{'-'})[1];
			                  	
			                  	//validation
			                  	StringBuilder tmpS = null;
			                  	//Entête
					            if (DerNo != No)
					            {
					            // OPE header record, written once per transfer: company code,
					            // transfer number, 13 blanks, the store code in 13, then name,
					            // three address lines, a blank field, postal code in 9 and city,
					            // each padded or cut to width by _PadRight.
					            tmpS = new StringBuilder();
					            tmpS.Append("OPE");
					            tmpS.Append(_PadRight(this._Configuration.CodeSociete,5));
					            tmpS.Append(_PadRight(No,20));
					            tmpS.Append("".PadRight(13));
					            tmpS.Append(_PadRight(CodeMag,13));
					            tmpS.Append(_PadRight(Nom,35));
					            tmpS.Append(_PadRight(Ad1,35));
					            tmpS.Append(_PadRight(Ad2,35));
					            tmpS.Append(_PadRight(Ad3,35));
					            tmpS.Append("".PadRight(35));
					            tmpS.Append(_PadRight(Cp,9));
					            tmpS.Append(_PadRight(Ville,35));
					            // Appended without padding, so its length decides where every
					            // later field of this line starts.
					            tmpS.Append(strIso);
					            tmpS.Append(_PadRight(Tel1,20));
					            tmpS.Append(_PadRight(Mail1,60));
					            // The configured transport code is padded to 13 characters but not
					            // cut, unlike the fields that go through _PadRight.
					            tmpS.Append(_Configuration.CodeTransport.PadRight(13));
					            tmpS.Append("".PadRight(13));
					            tmpS.AppendFormat("{0:0000}{1:00}{2:00}",DateLi.Year,DateLi.Month,DateLi.Day);
					            tmpS.Append("".PadRight(20));
					            tmpS.Append("1");
					            tmpS.Append("0".PadRight(9,'0'));
					            tmpS.Append("EUR");
					            tmpS.Append("FR ");
					            tmpS.Append("1");
					            tmpS.Append("0".PadRight(9,'0'));
					            tmpS.Append("".PadRight(15));
					            tmpS.Append("".PadLeft(85));
								tmpS.Append("X");
					            Writer.WriteLine(tmpS.ToString());
								CptArt++;
								DerNo = No;
								
								//on met à jour le tag
						        if (Tag == "")
						        {
						        	Ins.Add(new InstructionUpdate("enttra",new Field[]{new Field("tag",No.ToLower())},NoCode));
						        }
					        
					        
					            // An OPC record follows each OPE header and carries the transfer
					            // label in 70 characters.
					            tmpS = new StringBuilder();
					            tmpS.Append("OPC");
					            tmpS.Append(_PadRight(this._Configuration.CodeSociete,5));
					            tmpS.Append(_PadRight(No,20));
					            tmpS.Append("LIV");
			               		tmpS.Append(_PadRight(Libelle,70));
								tmpS.Append("X");
					            Writer.WriteLine(tmpS.ToString());
								CptArt++;
					            }
					        
			               		//commande
					            tmpS = new StringBuilder();
					            // OPL record per detail row: the line code shifted right by 14
					            // bits as 7 digits (49152 gives 0000003), the barcode, 15 blanks,
					            // the quantity in the order export's 9-character form, then the
					            // T-prefixed line number.
					            tmpS.Append("OPL");
					            tmpS.Append(_PadRight(this._Configuration.CodeSociete,5));
					            tmpS.Append(_PadRight(No,20));
					            tmpS.Append((CodeLigne >> 14).ToString().PadLeft(7,'0'));
					            tmpS.Append(_PadRight(Barre,16));
					            tmpS.Append("".PadLeft(15));
					            tmpS.Append(string.Format("{0:000000000;-00000000;000000000}",qte));
					            tmpS.Append(_PadRight(Ligne,20));
					            tmpS.Append("".PadLeft(30));
								tmpS.Append("X");
					            Writer.WriteLine(tmpS.ToString());
								CptArt++;


					            tmpS = new StringBuilder();
					            // OLC record for the same row: FormatString.SansChaineVide over
					            // model code, niveau2 label and size label, in 70 characters.
					            tmpS.Append("OLC");
					            tmpS.Append(_PadRight(this._Configuration.CodeSociete,5));
					            tmpS.Append(_PadRight(No,20));
					            tmpS.Append((CodeLigne >> 14).ToString().PadLeft(7,'0'));
					            tmpS.Append("LIV");
			               		tmpS.Append(_PadRight(FormatString.SansChaineVide(LigAfiche,coleur,size),70));
								tmpS.Append("X");
					            Writer.WriteLine(tmpS.ToString());
								CptArt++;
							}
							
							//total
							StringBuilder Total = new StringBuilder();
							Total.Append("F");
							Total.Append(string.Format("{0:000000000}",CptArt));
							Total.AppendFormat("{0:0000}{1:00}{2:00}{3:00}{4:00}{5:00}",Maintenant.Year,Maintenant.Month,Maintenant.Day,Maintenant.Hour,Maintenant.Minute,Maintenant.Second);
							Writer.WriteLine(Total.ToString());
						}
						finally
						{
							Writer.Close();
						}
                        
                        //on sauve le cpt
                        SqlDataResult.DataReader.Close(); // the reader is read through: closed before the writes below (one command at a time on the connection)
                        SauveCptFile(cptfile,"ralvemexcpttra",SqlConnection,CronTraitment);
                        
                        //on fait les tags
				        Instructions InsTmp = new Instructions();
					    // Same batching as the order export: more than 40 queued updates trigger a
					    // send, and the remainder goes after the loop.
					    foreach(Instruction ins in Ins)
						{
							InsTmp.Add(ins);
					        if (InsTmp.Count > 40)
					        {
						        SendToReplicateur(CronTraitment,InsTmp,SqlConnection,RepPriorities.High);
						        InsTmp.Clear();
					        }
						}
						if (InsTmp.Count>0)
						{
						    SendToReplicateur(CronTraitment,InsTmp,SqlConnection,RepPriorities.High);
						    InsTmp.Clear();
						}
		            };
                    SqlReader.Execute(CronTraitment);
            		
                  	ListTmpFile.Add(tmpFilename);
                  	ListFileJoin.Add(NomFile + ".Txt");
            	}
            	
            	//Export des commandes clients
            	if (_Configuration.ExportCdeClient)
            	{
            		//On recupere le compteur 
					int cptfile = ReturnCptFile("ralvemexcpttra",SqlConnection,CronTraitment);
            		
            		//on extrait les nombres  
					StringBuilder Lequel = new StringBuilder();
                    // Customer order query for the configured site. It returns quantity ordered
                    // minus cancelled, the member's names and mail, the delivery address from the
                    // order and the phone of the member's client family address. It also returns
                    // an empty column at index 13 that keeps the indexes aligned with the transfer
                    // export, plus carrier, relay reference, tag, country code and card codes.
                    Lequel.Append("SELECT ");
                    Lequel.Append("barre.code, e.no_si_entcdecli, e.date_cde, l.no_si_ligcdecli, d.qte_cde - d.qte_annul, ");
                    Lequel.Append("me.nom, ad.adresse1, ad.adresse2, ad.adresse3, ad.code_postal, ad.ville, ad2.tel1, me.mail,  ");
                    Lequel.Append("'', l.codeligne, mo.code_modele, n2.libelle,lt.libelle, cd.codes, me.prenom, e.no_si_transporteur, e.refrelais, e.tag, p.codeiso ");
                    Lequel.Append("FROM si_detcdecli AS d ");
                    Lequel.Append("LEFT JOIN si_ligcdecli AS l ON(l.no_si_ligcdecli = d.no_si_ligcdecli) ");
                    Lequel.Append("LEFT JOIN si_entcdecli AS e ON(l.no_si_entcdecli = e.no_si_entcdecli) ");
                    Lequel.Append("LEFT JOIN article AS a ON(a.no_article = d.no_article) ");
                    Lequel.Append("LEFT JOIN libtaille AS lt ON(a.no_libtaille = lt.no_libtaille) ");
                    Lequel.Append("LEFT JOIN critmod AS cm ON (a.no_critmod = cm.no_critmod) ");
                    Lequel.Append("LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = cm.no_niveau2) ");
                    Lequel.Append("LEFT JOIN modele AS mo ON (mo.no_modele = cm.no_modele) ");
                    
                    Lequel.Append("LEFT JOIN adresses AS ad ON (ad.no_adresses = e.no_adresses) ");
                    Lequel.Append("LEFT JOIN pays AS p ON (ad.no_pays = p.no_pays) ");
                    Lequel.Append("LEFT JOIN membre AS me ON (me.no_membre = e.no_membre) ");
                    Lequel.Append("LEFT JOIN familleclient AS fc ON (me.no_familleclient = fc.no_familleclient) ");
                    Lequel.Append("LEFT JOIN adresses AS ad2 ON (ad2.no_adresses = fc.no_adresses) ");
                    
                    Lequel.Append("LEFT JOIN (");
                    Lequel.Append("SELECT (array_accum(c.code) :: character(30)[])[1] as code, cc.no_critmod, cc.no_libtaille ");
                    Lequel.Append("FROM code AS c ");
                    Lequel.Append("LEFT JOIN critcode cc ON (c.no_code = cc.no_code) ");
                    Lequel.AppendFormat("WHERE c.type = 1 AND substr(c.code, 1, 2) = '{0}' ", DebutCode);
                    Lequel.Append("GROUP BY cc.no_critmod, cc.no_libtaille");
                    Lequel.Append(") AS barre ON(barre.no_libtaille = a.no_libtaille AND barre.no_critmod = a.no_critmod) ");
                    // Gathers each member's card codes into one array, trimmed of spaces and using
                    // '0' for a card without a code; this array is column 18.
                    Lequel.Append("LEFT JOIN(SELECT c.no_membre, array_accum(trim(both from COALESCE(co.code, '0'))) AS codes ");
                    Lequel.Append("FROM carte AS c ");
                    Lequel.Append("LEFT JOIN codecarte AS cc ON(c.no_carte = cc.no_carte) ");
                    Lequel.Append("LEFT JOIN code AS co ON(cc.no_code = co.no_code) ");
                    Lequel.Append("GROUP BY c.no_membre ");
                    Lequel.Append(") AS cd ON(cd.no_membre = me.no_membre) ");
					
                    // Site number and NJour are inserted as text. Orders in state 50, and those
                    // whose typecommande is not 0, are left out.
                    Lequel.AppendFormat("WHERE e.no_si_site = '{0}' AND barre.code IS NOT NULL  AND e.etat <> {1} AND e.typecommande = 0 and (e.date_cde - interval '{2} day' >= now() OR e.tag = '') ", this._Configuration.No_Si_Site,50,this._Configuration.NJour);
                    // Without a GROUP BY each detail row comes out once. Sorting by order header
                    // keeps an order's lines together for the header detection.
                    Lequel.Append("ORDER BY e.no_si_entcdecli, l.no_si_ligcdecli, d.no_si_detcdecli ");

                    //Nous lanceon sla recherche des donnees
                    string tmpFilename = ((VNWDaemon)Environment.Daemon).GetNewTmpFilename();
				    // Customer orders share the transfers' DO counter. When both are exported in one
				    // run, the transfer part has saved its number by now, so this file takes the next.
				    string NomFile= string.Format("DO{0:000000}",cptfile);
				    Instructions Ins = new Instructions();
            		SQLDirectReader SqlReader = new SQLDirectReader(SqlConnection,Lequel.ToString());
		            SqlReader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		            {
						StreamWriter Writer = new StreamWriter(tmpFilename,false,Encoding.ASCII);
						try
						{
							DateTime Maintenant = DateTime.Now; 
							
							int CptArt = 2;
							
							//Entête
							StringBuilder LaReponse = new StringBuilder();
							LaReponse.Append("D");
							LaReponse.Append(NomFile.PadRight(20));
							LaReponse.AppendFormat("{0:0000}{1:00}{2:00}{3:00}{4:00}{5:00}",Maintenant.Year,Maintenant.Month,Maintenant.Day,Maintenant.Hour,Maintenant.Minute,Maintenant.Second);
							Writer.WriteLine(LaReponse.ToString());
							
							string DerNo = "";//no_entcde
							
							//on initilaize le dico des codes transports
							Dictionary<string,string> _DicCodeTrans = new System.Collections.Generic.Dictionary<string,string>();
							foreach(CronArgsRalvemex.CodeTransPort tmpTrans in _Configuration.CodeTransPorts)
							{
								if (!_DicCodeTrans.ContainsKey(tmpTrans.No_Transporteur))
								{
									_DicCodeTrans.Add(tmpTrans.No_Transporteur,tmpTrans.Code);
								}
							}
							
							while (SqlDataResult.DataReader.Read())
			    			{
			    				Reader.CancelCheck();
			    				
			    				
			    				//on recupere ce qu'on a 
			    				string Barre = SqlDataResult.DataReader.GetString(0);
			                  	string NoCode = SqlDataResult.DataReader.GetString(1);
			                  	// Customer orders use a CC prefix for order and line numbers, so
			                  	// the stored tag is cc followed by the order number.
			                  	string No = "CC" + NoCode;
			                  	DateTime DateLi= SqlDataResult.DataReader.GetDateTime(2);
			                  	string Ligne = "CC" + SqlDataResult.DataReader.GetString(3);
			                  	int qte = SqlDataResult.DataReader.GetInt32(4);
			                  	string Nom = SqlDataResult.DataReader.GetString(5);
			                  	string Ad1 = SqlDataResult.DataReader.GetString(6);
			                  	string Ad2 = SqlDataResult.DataReader.GetString(7);
			                  	string Ad3 = SqlDataResult.DataReader.GetString(8);
			                  	string Cp = SqlDataResult.DataReader.GetString(9);
			                  	string Ville = SqlDataResult.DataReader.GetString(10);
			                  	
			                  	string Tel1 = SqlDataResult.DataReader.GetString(11);
			                  	string Mail1 = SqlDataResult.DataReader.GetString(12);
			                  	
			                  	string Libelle = SqlDataResult.DataReader.GetString(13);
			                  	long CodeLigne = SqlDataResult.DataReader.GetInt64(14);
			                  	string LigAfiche = SqlDataResult.DataReader.GetString(15);
			                  	string coleur = SqlDataResult.DataReader.GetString(16);
			                  	string size = SqlDataResult.DataReader.GetString(17);
			                  	
			                  	// The cards come back as a PostgreSQL text array. A member with no
			                  	// card row gives NULL here, read as a single empty card.
			                  	string []cartes = SqlDataResult.DataReader.GetValue(18) as string [] ?? new string []{""};
			                  	
			                  	string Prenom = SqlDataResult.DataReader.GetString(19);
			                  	string NoTrans = SqlDataResult.DataReader.GetString(20);
			                  	string RefRelais = SqlDataResult.DataReader.GetString(21);
			                  	
			                  	string Tag = SqlDataResult.DataReader.GetString(22);
			                  	
			                  	string tmpt = SqlDataResult.DataReader.GetString(23);
			                  	// Same split as in the transfer export; a value with no '-' (or no
			                  	// country) gives "". The value is read, but the header line below
			                  	// writes a fixed "FR" in its place.
			                  	string strIso = (tmpt + "-").Split(new char[]{'-'})[1];
			                  	
			                  	
			                  	//on detemrine le mode de transport
			                  	string strTransport = "";
			                  	// An order whose carrier is missing from the map gets a blank
			                  	// 13-character transport field.
			                  	if (_DicCodeTrans.ContainsKey(NoTrans))
			                  		strTransport = _DicCodeTrans[NoTrans];
			                  	
			                  	//on recupere la carte
			                  	string Prenom2 = FormatString.StylePrenom(Prenom) + " " + Nom.ToUpper();
			                  	
			                  	// The first card is the default; a member with no card gets a
			                  	// blank card field.
			                  	string Carte = cartes[0];
			                  	// Picks the first card whose code, left-padded with zeros to 13
			                  	// characters, starts with 099. A 12-digit code starting 99 matches
			                  	// after padding, a 7-digit code becomes 000… and does not, and a
			                  	// code of 13 or more characters is checked on its own first three.
			                  	foreach(string tmpC in cartes)
			                  	{
			                  		if (tmpC.PadLeft(13,'0').Substring(0,3) == "099")
			                  		{
			                  			Carte = tmpC;
			                  			break;
			                  		}
			                  	}
			                  	//validation
			                  	StringBuilder tmpS = null;
			                  	//Entête
					            if (DerNo != No)
					            {
					            tmpS = new StringBuilder();
					            tmpS.Append("OPE");
					            tmpS.Append(_PadRight(this._Configuration.CodeSociete,5));
					            tmpS.Append(_PadRight(No,20));
					            tmpS.Append("".PadRight(13));
					            // The customer's card takes the place the transfer header uses for
					            // the store code.
					            tmpS.Append(_PadRight(Carte,13));
					            tmpS.Append(_PadRight(Prenom2,35));
					            tmpS.Append(_PadRight(Ad1,35));
					            tmpS.Append(_PadRight(Ad2,35));
					            tmpS.Append(_PadRight(Ad3,35));
					            tmpS.Append("".PadRight(35));
					            tmpS.Append(_PadRight(Cp,9));
					            tmpS.Append(_PadRight(Ville,35));
					            tmpS.Append("FR");
					            tmpS.Append(_PadRight(Tel1,20));
					            tmpS.Append(_PadRight(Mail1,60));
					            tmpS.Append(strTransport.PadRight(13));
					            // Relay reference is padded but not cut, so a value longer than 13
					            // characters makes the line longer.
					            tmpS.Append(RefRelais.PadRight(13));
					            tmpS.AppendFormat("{0:0000}{1:00}{2:00}",DateLi.Year,DateLi.Month,DateLi.Day);
					            tmpS.Append("".PadRight(20));
					            tmpS.Append("1");
					            tmpS.Append("0".PadRight(9,'0'));
					            tmpS.Append("EUR");
					            tmpS.Append("FR ");
					            tmpS.Append("1");
					            tmpS.Append("0".PadRight(9,'0'));
					            tmpS.Append("".PadRight(15));
					            tmpS.Append("".PadLeft(85));
								tmpS.Append("X");
					            Writer.WriteLine(tmpS.ToString());
								CptArt++;
								DerNo = No;
								
								//on met à jour le tag
						        if (Tag == "")
						        {
						        	Ins.Add(new InstructionUpdate("si_entcdecli",new Field[]{new Field("tag",No.ToLower())},NoCode));
						        }
					        
					        
					            // Column 13 is the query's empty string, so this OPC label is 70
					            // blanks.
					            tmpS = new StringBuilder();
					            tmpS.Append("OPC");
					            tmpS.Append(_PadRight(this._Configuration.CodeSociete,5));
					            tmpS.Append(_PadRight(No,20));
					            tmpS.Append("LIV");
			               		tmpS.Append(_PadRight(Libelle,70));
								tmpS.Append("X");
					            Writer.WriteLine(tmpS.ToString());
								CptArt++;
					            }
					        
			               		//commande
					            tmpS = new StringBuilder();
					            // Line records use the transfer layout with CC-prefixed numbers
					            // and the same 14-bit shift of the line code.
					            tmpS.Append("OPL");
					            tmpS.Append(_PadRight(this._Configuration.CodeSociete,5));
					            tmpS.Append(_PadRight(No,20));
					            tmpS.Append((CodeLigne >> 14).ToString().PadLeft(7,'0'));
					            tmpS.Append(_PadRight(Barre,16));
					            tmpS.Append("".PadLeft(15));
					            tmpS.Append(string.Format("{0:000000000;-00000000;000000000}",qte));
					            tmpS.Append(_PadRight(Ligne,20));
					            tmpS.Append("".PadLeft(30));
								tmpS.Append("X");
					            Writer.WriteLine(tmpS.ToString());
								CptArt++;


					            tmpS = new StringBuilder();
					            tmpS.Append("OLC");
					            tmpS.Append(_PadRight(this._Configuration.CodeSociete,5));
					            tmpS.Append(_PadRight(No,20));
					            tmpS.Append((CodeLigne >> 14).ToString().PadLeft(7,'0'));
					            tmpS.Append("LIV");
			               		tmpS.Append(_PadRight(FormatString.SansChaineVide(LigAfiche,coleur,size),70));
								tmpS.Append("X");
					            Writer.WriteLine(tmpS.ToString());
								CptArt++;
							}
							
							//total
							StringBuilder Total = new StringBuilder();
							Total.Append("F");
							Total.Append(string.Format("{0:000000000}",CptArt));
							Total.AppendFormat("{0:0000}{1:00}{2:00}{3:00}{4:00}{5:00}",Maintenant.Year,Maintenant.Month,Maintenant.Day,Maintenant.Hour,Maintenant.Minute,Maintenant.Second);
							Writer.WriteLine(Total.ToString());
						}
						finally
						{
							Writer.Close();
						}
                        
                        //on sauve le cpt
                        SqlDataResult.DataReader.Close(); // the reader is read through: closed before the writes below (one command at a time on the connection)
                        SauveCptFile(cptfile,"ralvemexcpttra",SqlConnection,CronTraitment);
                        
                        //on fait les tags
				        Instructions InsTmp = new Instructions();
					    // Same batching of tag updates, sent after this export's counter is
					    // stored.
					    foreach(Instruction ins in Ins)
						{
							InsTmp.Add(ins);
					        if (InsTmp.Count > 40)
					        {
						        SendToReplicateur(CronTraitment,InsTmp,SqlConnection,RepPriorities.High);
						        InsTmp.Clear();
					        }
						}
						if (InsTmp.Count>0)
						{
						    SendToReplicateur(CronTraitment,InsTmp,SqlConnection,RepPriorities.High);
						    InsTmp.Clear();
						}
		            };
                    SqlReader.Execute(CronTraitment);
            		
                  	ListTmpFile.Add(tmpFilename);
                  	ListFileJoin.Add(NomFile + ".Txt");
            	}
            	
            	
            	//on genere le mail
            	StringBuilder Corps = new StringBuilder();
                // Mail body in HTML, with each piece of text translated through LoadPack. The same
                // body is sent whichever exports ran.
                Corps.AppendLine("<p class=\"hello\">");
                Corps.AppendLine(LoadPack.Translate("Bonjour,"));
                Corps.AppendLine("</p>");

                Corps.AppendLine("<p>");
                Corps.AppendLine(LoadPack.StringFormat("Vous recevez ce message car vous êtes marqué comme étant le destinataire d'une tâche automatisée {0} consistant à produire un export de données.",LoadPack.ProductName));
                Corps.AppendLine("</p>");
                Corps.AppendLine("<p>");
                Corps.AppendLine(LoadPack.Translate("Cette exportation étant terminée, vous en trouverez, jointe à ce message électronique, une copie au format CSV."));
                Corps.AppendLine("</p>");

                Corps.AppendLine("<p class=\"sign\">");
                Corps.AppendLine(LoadPack.Translate("Le robot de tâches automatisées."));
                Corps.AppendLine("</p>");
                
                string TitreMail = _Configuration.EmailSubject;
                // Only an exact empty string switches to the translated default subject.
                if (TitreMail==string.Empty)
                	TitreMail = LoadPack.Translate(@"Exportation de données Rensaren terminée");
                
                // Sends the temporary files to the configured URL and address, attached under the
                // names in ListFileJoin. With no export enabled, both arrays are empty.
                SendFiles(CronTraitment, SqlConnection
			    ,_Configuration.URL, _Configuration.EmailAddress, NoProfil
			    ,"", TitreMail, Corps.ToString(),ListTmpFile.ToArray(),ListFileJoin.ToArray(),true,false);
            }
            finally
            {
            	foreach(string tmp in ListTmpFile)
            	{
            		// Deletes each listed temporary file whether or not the mail went out. A file
            		// is listed only after its export's Execute has returned.
            		File.Delete(tmp);
            	}
            }
		}
		
		#region Utils Export
		/// <summary>
		/// Reads the leading number of a text: digits and '-' are kept, spaces are skipped, and the
		/// first other character ends the scan. " 12 cm" gives 12, "1 5kg" gives 15, "kg" gives an
		/// empty string and so 0, and "12-3" fails conversion and also gives 0.
		/// </summary>
		private int ReturnNum(string donnee)
		{
			string ChaineResult="";
    		foreach(char c in donnee)
    		{
        		if ((c >='0' && c<='9') || c == '-')
        		{
        			ChaineResult += c;
        		} 
            	else 
        		{
            		if (c != ' ')
                		break; 
        		}
    		}
    		
    		//on met a jour le code
			int Result;
    		try
    		{
    			// Convert.ToInt32 throws on an empty or malformed string and on values outside the
    			// int range; the catch turns each of these cases into 0.
    			Result = Convert.ToInt32(ChaineResult);
    		}
    		catch
    		{
    			Result = 0;
    		}
    		
    		return Result;
		}
		
		#region Réplication
		/// <summary>
        /// Envoie des instructions au Replicateur.
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Instructions">Instructions</param>
        /// <returns></returns>
        private NoReturns SendToReplicateur(ProgressTraitment Source, Instructions Instructions, IDbConnection SqlConnection, RepCommon.Constantes.RepPriorities RepPriorities)
        {
            NoReturns r;
            
            // Wraps the instructions in one replication Operation at the given priority and
            // processes it right away with this environment and connection. No caller in this
            // class uses the returned value.
            RepGestionBase.Replication.Operation Op = new RepGestionBase.Replication.Operation();
            Op.Priority = RepPriorities;
            
			Op.Instructions.Add(Instructions);
            r = Op.TraitementOperation(Source, Environment,SqlConnection);

            return r;
        }
        /// <summary>
        /// Envoie des instructions au Replicateur.
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Instruction">Instruction</param>
        /// <returns></returns>
        private NoReturns SendToReplicateur(ProgressTraitment Source, Instruction Instruction, IDbConnection SqlConnection, RepCommon.Constantes.RepPriorities RepPriorities)
        {
            NoReturns r;
            
            // Single-instruction form, used by SauveCptFile to store a counter.
            RepGestionBase.Replication.Operation Op = new RepGestionBase.Replication.Operation();
            Op.Priority = RepPriorities;
            
			Op.Instructions.Add(Instruction);
            r = Op.TraitementOperation(Source, Environment,SqlConnection);

            return r;
        }
        #endregion
		
		/// <summary>
		/// Lit te prochain numéro de fichier dans la base
		/// </summary>
		/// <param name="SqlConnection"></param>
		/// <param name="variable"></param>
		/// <returns></returns>
		private int ReturnCptFile(string Variable,IDbConnection SqlConnection, ProgressTraitment Source)
		{
			SQLDirectReader r;
            int cptfile=0;

            // Reads the stored value for the params_base key. A missing row, or a value that does
            // not convert to an integer, leaves cptfile at 0.
            r = new SQLDirectReader(SqlConnection,string.Format("SELECT params_value FROM params_base WHERE params_key ='{0}'",Variable));
            r.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                if (SqlDataResult.DataReader.Read())
                {
                    try
                    {
                        cptfile= Convert.ToInt32(SqlDataResult.DataReader.GetString(0));
                    }
                    catch{}
                }
            };
            r.Execute(Source);
            
            // The next number is the stored one plus one, kept within 1 to 999999. Stored 41 gives
            // 42, stored 999999 gives 1000000 and wraps to 1, and no row gives 1. Nothing is
            // written here; SauveCptFile stores the number once the file is done.
            cptfile += 1;
            if (cptfile < 1 ||cptfile > 999999)
            	cptfile =1;
            return cptfile;
		}

		/// <summary>
		/// Mise àjour du compteur à la valeur indiqué dans la base
		/// </summary>
		/// <param name="CptFile"></param>
		/// <param name="SqlConnection"></param>
		/// <param name="Variable"></param>
		/// <returns></returns>
		private void SauveCptFile(int CptFile,string Variable, IDbConnection SqlConnection, ProgressTraitment Source)
		{
			InstInsToUpdate r;
			// Builds a params_base row keyed by the counter name with the new value and sends it
			// through SendToReplicateur at low priority.
			r = new InstInsToUpdate("params_base",new Field[]{new Field("params_key",Variable), new Field("params_value",CptFile)});
            
			SendToReplicateur(Source,r,SqlConnection,RepPriorities.Low);
		}
		
		private string _PadRight(string Donnee, int Taille)
		{
			// Pads with spaces, then cuts to exactly Taille characters: ("ABC", 5) gives "ABC  "
			// and ("ABCDEFG", 5) gives "ABCDE". This keeps each fixed-width field at its declared
			// size.
			return Donnee.PadRight(Taille).Substring(0,Taille);
		}

		#endregion
	}
}
