/*
 * Builds the ordered list of database instructions that merge one customer member into another and
 * returns it rather than applying it. Every row pointing at the duplicate member is moved to the
 * kept one, and rows that would clash are deleted first. Counters and contact fields are merged
 * into the kept rows, and the duplicate's member, address and family rows are deleted or flagged
 * quarantaine. FusionUnClient drives the sequence; UpdateDouble and UpdateCarte handle tables
 * where both members may hold a row for the same key. The ReadSQL* methods run SELECTs at once
 * through SQLDirectReader, each paired with a DatasTraitment handler that leaves its result in the
 * reader's ContextReturnData.
 */
using System;
using System.Collections.Generic;

using GestionBase;

using RepGestionBase;
using RepGestionBase.Replication;

using RepCommon;

using RepGestionSQL;

using TemplateObjet;

namespace norteRo.Metier
{
	public class FusionClient3
	{
		/// <summary>
		/// Instructions come back in the order they must be applied: references are moved before
		/// the duplicate's rows are removed, and an InstMappage entry follows each removal or
		/// quarantine. The SELECTs issued while building run immediately, so they see the database
		/// as it was before any returned instruction is applied.
		/// </summary>
		public Instructions FusionUnClient(ContexteMetier ContexteMetier, Int64 no_membreConserver, Int64 no_membreAFusionner)
		{
			Instructions ListeIns = new Instructions();
			// Merging a member into itself yields an empty list; without this check the later
			// steps would delete or quarantine the very member meant to be kept.
			if (no_membreConserver == no_membreAFusionner) return ListeIns;
			
			// Plain repointing: each table gets one UPDATE moving no_membre from the duplicate's
			// id to the kept one, e.g. _Update("achats", "no_membre", 10, 25) gives every purchase
			// row of member 25 to member 10.
			ListeIns.Add(_Update("achats", "no_membre", no_membreConserver, no_membreAFusionner));
			ListeIns.Add(_Update("compte", "no_membre", no_membreConserver, no_membreAFusionner));
			ListeIns.Add(_Update("bon", "no_membre", no_membreConserver, no_membreAFusionner));
			ListeIns.Add(_Update("si_entcdecli", "no_membre", no_membreConserver, no_membreAFusionner));
			ListeIns.Add(_Update("si_userrating", "no_membre", no_membreConserver, no_membreAFusionner));
			ListeIns.Add(_Update("adresses", "no_membre", no_membreConserver, no_membreAFusionner));
			ListeIns.Add(_Update("cp_carte", "no_membre", no_membreConserver, no_membreAFusionner));

			// In these two tables both members may already hold a row with the same second key, so
			// UpdateDouble drops the duplicate's clashing rows before repointing the rest; cards
			// get the same treatment in UpdateCarte, which also folds each clashing card into the
			// kept card.
			ListeIns.Add(UpdateDouble(ContexteMetier, "climailing", "no_entmail", "membre", no_membreConserver, no_membreAFusionner));
			ListeIns.Add(UpdateDouble(ContexteMetier, "cpt_compte", "compte", "membre", no_membreConserver, no_membreAFusionner));
			ListeIns.Add(UpdateCarte(ContexteMetier, no_membreConserver, no_membreAFusionner));
			// The duplicate's re_client rows are removed, not moved to the kept member.
			ListeIns.Add(_Delete("re_client", "no_membre", no_membreAFusionner));

			// ReadSQLMembre fills ip; it then decides, here and below, whether the duplicate's
			// membre, adresses and familleclient rows are deleted or kept with quarantaine set to
			// 1.
			bool ip = false;
			ListeIns.Add(ReadSQLMembre(ContexteMetier, no_membreConserver, no_membreAFusionner, ref ip));
			
			// Counts the members sharing the duplicate's family, the duplicate included; a count
			// of 1 means that family and its address belong to the duplicate alone and can be
			// merged into the kept member's family.
			Int64 no_familleclientQty = ReadSQL(ContexteMetier, String.Format("SELECT Count(*) FROM membre WHERE no_familleclient IN("+
			                                                                  "SELECT no_familleclient FROM membre WHERE no_membre = {0})"
			                                                                  , no_membreAFusionner));
			// Both family ids are read now, before any returned instruction runs, so they reflect
			// the original rows.
			Int64 no_familleClientConserver = ReadSQL(ContexteMetier, String.Format("SELECT no_familleclient FROM membre WHERE no_membre = {0}"
			                                                                  , no_membreConserver));
			Int64 no_familleClientAFusionner = ReadSQL(ContexteMetier, String.Format("SELECT no_familleclient FROM membre WHERE no_membre = {0}"
			                                                                  , no_membreAFusionner));
			// The family counters are merged whatever no_familleclientQty turns out to be.
			ListeIns.Add(ReadSQLFamille(ContexteMetier, no_familleClientConserver, no_familleClientAFusionner));
			
			
			if (no_familleclientQty == 1) // Attention : le membre doit etre associe a une famille client unique
			{
				
				// Each family points to a single address row through familleclient.no_adresses;
				// these two ids drive the address merge below.
				Int64 no_adressesConserver = ReadSQL(ContexteMetier, String.Format("SELECT no_adresses FROM familleclient WHERE no_familleclient = {0}"
				                                                                  , no_familleClientConserver));
				Int64 no_adressesAFusionner = ReadSQL(ContexteMetier, String.Format("SELECT no_adresses FROM familleclient WHERE no_familleclient = {0}"
				                                                                  , no_familleClientAFusionner));
				
				// Same clash handling as for members, this time on the no_familleclient column.
				ListeIns.Add(UpdateDouble(ContexteMetier, "cpt_compte", "compte", "familleclient", no_familleClientConserver, no_familleClientAFusionner));
				
				// References to the duplicate's address are moved before that address row is
				// deleted or quarantined.
				ListeIns.Add(_Update("si_colis", "no_adresses", no_adressesConserver, no_adressesAFusionner));
				ListeIns.Add(_Update("si_entcde_adr_liv", "no_adresses", no_adressesConserver, no_adressesAFusionner));
				ListeIns.Add(_Update("si_entcdecli", "no_adresses", no_adressesConserver, no_adressesAFusionner));
				ListeIns.Add(ReadSQLAdresses(ContexteMetier, no_adressesConserver, no_adressesAFusionner));

				// With ip set the address row stays, flagged quarantaine = 1; otherwise it is
				// deleted. The old-to-new address mapping is recorded in both cases.
				if (ip) ListeIns.Add(new InstructionUpdate("adresses", new Field[]{new Field("quarantaine", 1)}, no_adressesAFusionner.ToString()));
				else ListeIns.Add(_Delete("adresses", no_adressesAFusionner));
				
				ListeIns.Add(_InsertMappage("adresses", no_adressesConserver, no_adressesAFusionner));
			}
			
			if (ip) ListeIns.Add(new InstructionUpdate("membre", new Field[]{new Field("quarantaine", 1),
			                                                                       new Field("mail", String.Format("{0}@xxx.x", no_membreAFusionner))}, no_membreAFusionner.ToString()));
			else ListeIns.Add(_Delete("membre", no_membreAFusionner));
			
			ListeIns.Add(_InsertMappage("membre", no_membreConserver, no_membreAFusionner));
			
			// The duplicate's family is deleted and mapped only when it had no other member and
			// the duplicate was not quarantined; otherwise it is left in place.
			if (no_familleclientQty == 1 && ! ip)
			{
				ListeIns.Add(_Delete("familleclient", no_familleClientAFusionner));
				ListeIns.Add(_InsertMappage("familleclient", no_familleClientConserver, no_familleClientAFusionner));
			}
			
			return ListeIns;
		}
		
		/// <summary>
		/// Moves rows of tableDouble from no_&lt;tableFusion&gt; = no_AFusionner to no_Conserver,
		/// first deleting the duplicate's rows whose RefKey value is duplicated across the two
		/// owners, so the final update cannot leave the kept owner with two rows for the same
		/// RefKey. With no clashes the list holds only that update.
		/// </summary>
		Instructions UpdateDouble(ContexteMetier ContexteMetier, String tableDouble, String RefKey, String tableFusion, Int64 no_Conserver, Int64 no_AFusionner)
		{
			Instructions ListeIns = new Instructions();
			// Replace fills the table and column names before Format binds {0} and {1}; e.g.
			// ("climailing", "no_entmail", "membre", 10, 25) gives SELECT no_entmail, Count(*)
			// FROM climailing WHERE no_membre = 10 or no_membre = 25 GROUP BY no_entmail HAVING
			// Count(*) > 1, and ReadSQLliste keeps only column 0, the shared key value.
			List<Int64> DoublonsList = ReadSQLliste(ContexteMetier, String.Format(("SELECT RefKey, Count(*) FROM tableDouble " +
			                                                                      "WHERE no_tableFusion = {0} or  no_tableFusion = {1} " +
			                                                                      "GROUP BY RefKey HAVING Count(*) > 1")
			                                                                      .Replace("tableFusion", tableFusion)
			                                                                      .Replace("tableDouble", tableDouble)
			                                                                      .Replace("RefKey", RefKey), no_Conserver, no_AFusionner));
			foreach (Int64 val in DoublonsList)
			{
				// Only the duplicate's row for that key value is deleted; the kept owner's row
				// stays.
				ListeIns.Add(_Delete(tableDouble, "no_" + tableFusion, RefKey, no_AFusionner, val));
			}
			// Placed after the deletes, so repointing the remaining rows creates no pair with the
			// same key.
			ListeIns.Add(_Update(tableDouble, "no_" + tableFusion, no_Conserver, no_AFusionner));
			return ListeIns;
		}
		
		/// <summary>
		/// Merges the two members' cards: for each card type held twice, the duplicate's card is
		/// folded into the kept card and removed; cards of other types are then handed to the kept
		/// member unchanged.
		/// </summary>
		Instructions UpdateCarte(ContexteMetier ContexteMetier, Int64 no_membreConserver, Int64 no_membreAFusionner)
		{
			Instructions ListeIns = new Instructions();
			// Lists card types appearing more than once across the two members; e.g. member 10
			// holding types 1 and 2 and member 25 holding types 2 and 3 gives only type 2.
			List<Int64> DoublonsList = ReadSQLliste(ContexteMetier, String.Format("SELECT no_typecarte, Count(*) FROM carte " +
			                                                                      "WHERE no_membre = {0} or  no_membre = {1} " +
			                                                                      "GROUP BY no_typecarte HAVING Count(*) > 1", no_membreConserver, no_membreAFusionner));
			foreach (Int64 val in DoublonsList)
			{
				// ReadSQL keeps the last row it reads, so if a member holds several cards of this
				// type only one card number is used.
				Int64 no_carteConserver = ReadSQL(ContexteMetier, String.Format("SELECT no_carte FROM carte WHERE " +
				                                                                "no_membre = {0} and no_typecarte = {1}", no_membreConserver, val));
				Int64 no_carteAFusionner = ReadSQL(ContexteMetier, String.Format("SELECT no_carte FROM carte WHERE " +
				                                                                 "no_membre = {0} and no_typecarte = {1}", no_membreAFusionner, val));
				
				// Lines referencing the duplicate card are moved to the kept card before that card
				// is deleted; ReadSQLCarte's update then carries its counters and dates into the
				// kept card.
				ListeIns.Add(_Update("codecarte", "no_carte", no_carteConserver, no_carteAFusionner));
				ListeIns.Add(_Update("ligvte", "no_carte", no_carteConserver, no_carteAFusionner));
				ListeIns.Add(ReadSQLCarte(ContexteMetier, no_carteConserver, no_carteAFusionner));
				// Deletes by member and type, so every card of that type held by the duplicate
				// goes.
				ListeIns.Add(_Delete("carte", "no_membre", "no_typecarte", no_membreAFusionner, val));
				ListeIns.Add(_InsertMappage("carte", no_carteConserver, no_carteAFusionner));
			}
			
			// With the clashing cards gone, the duplicate's remaining cards simply change owner.
			ListeIns.Add(_Update("carte", "no_membre", no_membreConserver, no_membreAFusionner));
			return ListeIns;
		}
		
		
		
		
		/// <summary>
		/// Runs a query whose first column is an integer and returns the value from the last row
		/// read, as the handler overwrites ContextReturnData on every row.
		/// </summary>
		Int64 ReadSQL(ContexteMetier ContexteMetier, string Query)
		{
			SQLDirectReader sqlreader = new SQLDirectReader(ContexteMetier.Pool, Query);
			sqlreader.DatasTraitment += read_DatasTraitment;
			sqlreader.Execute(ContexteMetier.ProgressTraitment);
			return (Int64)sqlreader.ContextReturnData;
		}
		
		/// <summary>
		/// Checks for cancellation between rows and stores column 0 read as Int64.
		/// </summary>
		void read_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			while(SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();
				Reader.ContextReturnData = SqlDataResult.DataReader.GetInt64(0);
			}
		}

		/// <summary>
		/// Returns column 0 of every row as a list of Int64.
		/// </summary>
		List<Int64> ReadSQLliste(ContexteMetier ContexteMetier, string Query)
		{
			SQLDirectReader sqlreader = new SQLDirectReader(ContexteMetier.Pool, Query);
			sqlreader.DatasTraitment += readliste_DatasTraitment;
			sqlreader.Execute(ContexteMetier.ProgressTraitment);
			return (List<long>)sqlreader.ContextReturnData;
		}
		
		/// <summary>
		/// A new list is assigned after the loop, so a query with no rows still yields an empty
		/// list.
		/// </summary>
		void readliste_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			List<Int64> sss = new List<long>();
			while(SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();
				sss.Add(SqlDataResult.DataReader.GetInt64(0));
			}
			Reader.ContextReturnData = sss;
		}
		

		/// <summary>
		/// Reads the duplicate card's row ({0}) and builds an update of the kept card ({1}):
		/// counters come from the duplicate card wrapped in UField, date_passage and date_validite
		/// take the later value of the two cards through GREATEST, date_emit the earlier through
		/// LEAST. The kept id passed to Execute becomes the updated row's key; if the duplicate
		/// card row is missing the result is null.
		/// </summary>
		Instruction ReadSQLCarte(ContexteMetier ContexteMetier, Int64 no_carteConserver, Int64 no_carteAFusionner)
		{
			SQLDirectReader sqlreader = new SQLDirectReader(ContexteMetier.Pool, String.Format("SELECT n_article, vente, n_passage, montant_cadeaux, total_vente, total_article, total_passage, n_point, " +
			                                                                 " GREATEST (date_passage, (SELECT date_passage FROM carte WHERE no_carte = {1})), " +
			                                                                 " LEAST (date_emit, (SELECT date_emit FROM carte WHERE no_carte = {1})), "+
			                                                                 " GREATEST (date_validite, (SELECT date_validite FROM carte WHERE no_carte = {1})), '{2}' "+
			                                                                 "FROM carte WHERE no_carte = {0}", no_carteAFusionner, no_carteConserver, "%nil%"));
			
			sqlreader.DatasTraitment += readCarte_DatasTraitment;
			sqlreader.Execute(ContexteMetier.ProgressTraitment, no_carteConserver);
			return (Instruction)sqlreader.ContextReturnData;
		}
		
		void readCarte_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			// ContextDatas carries the extra argument given to Execute; index 0 is the kept card
			// id.
			Int64 noconserver = (Int64)(Reader.ContextDatas as Object[])[0];
			
			Instruction ss = null;
			while(SqlDataResult.DataReader.Read())
			{
				// date_validite (column 10) may be NULL; the field then gets the string "%nil%"
				// rather than a date.
				Field v = new Field("date_validite", "%nil%");
				if (! SqlDataResult.DataReader.IsDBNull(10)) v = new Field("date_validite", SqlDataResult.DataReader.GetDateTime(10));
				
				Reader.CancelCheck();
				ss = new InstructionUpdate("carte", new Field[] {new UField("n_article", SqlDataResult.DataReader.GetInt32(0)),
				                                                 new UField("vente", SqlDataResult.DataReader.GetDecimal(1)),
				                                                 new UField("n_passage", SqlDataResult.DataReader.GetInt32(2)),
				                                                 new UField("montant_cadeaux", SqlDataResult.DataReader.GetDecimal(3)),
				                                                 new UField("total_vente", SqlDataResult.DataReader.GetDecimal(4)),
				                                                 new UField("total_article", SqlDataResult.DataReader.GetInt32(5)),
				                                                 new UField("total_passage", SqlDataResult.DataReader.GetInt32(6)),
				                                                 new UField("n_point", SqlDataResult.DataReader.GetInt32(7)),
				                                                 new Field("date_passage", SqlDataResult.DataReader.GetDateTime(8)),
				                                                 new Field("date_emit", SqlDataResult.DataReader.GetDateTime(9)),
				                                                 v}, noconserver.ToString());
			}
			Reader.ContextReturnData = ss;
		}

		
		
		/// <summary>
		/// Reads the duplicate's row but prefers the kept member's value wherever it is non-empty
		/// or non-zero; the totals are the duplicate's, to be combined through UField. ips is set
		/// when the duplicate has a password.
		/// </summary>
		Instruction ReadSQLMembre(ContexteMetier ContexteMetier, Int64 no_membreConserver, Int64 no_membreAFusionner, ref bool ips)
		{
			// readMembre_DatasTraitment reads by position: 0 tel1, 1 to 6 the totals, 7 tel2, 8
			// mail, 9 memo, 10 and 24 motdepasse, 11 no_sequencephoto, 12 to 23 jj/mm/aa/crit, 25
			// the duplicate's own motdepasse. Text columns fall back to the duplicate on '',
			// numeric ones on 0, no_sequencephoto only on NULL; e.g. kept tel1 '' and duplicate
			// tel1 'abc' gives 'abc'.
			SQLDirectReader sqlreader = new SQLDirectReader(ContexteMetier.Pool, String.Format(@"SELECT COALESCE (NULLIF((SELECT tel1 FROM membre WHERE no_membre = {1}), ''), tel1), 
  totalavoir, totalcredit, totalarrhes, totalacompte, totalboncad, totalchcad, COALESCE (NULLIF((SELECT tel2 FROM membre WHERE no_membre = {1}), ''), tel2), 
 COALESCE (NULLIF((SELECT mail FROM membre WHERE no_membre = {1}), ''), mail), COALESCE (NULLIF((SELECT memo FROM membre WHERE no_membre = {1}), ''), memo), 
COALESCE (NULLIF((SELECT motdepasse FROM membre WHERE no_membre = {1}), ''), motdepasse), COALESCE ((SELECT no_sequencephoto FROM membre WHERE no_membre = {1}), no_sequencephoto) , 
COALESCE (NULLIF((SELECT jj1 FROM membre WHERE no_membre = {1}), 0), jj1), COALESCE (NULLIF((SELECT jj2 FROM membre WHERE no_membre = {1}), 0), jj2), 
COALESCE (NULLIF((SELECT jj3 FROM membre WHERE no_membre = {1}), 0), jj3), COALESCE (NULLIF((SELECT mm1 FROM membre WHERE no_membre = {1}), 0), mm1), 
COALESCE (NULLIF((SELECT mm2 FROM membre WHERE no_membre = {1}), 0), mm2), COALESCE (NULLIF((SELECT mm3 FROM membre WHERE no_membre = {1}), 0), mm3), 
COALESCE (NULLIF((SELECT aa1 FROM membre WHERE no_membre = {1}), 0), aa1), COALESCE (NULLIF((SELECT aa2 FROM membre WHERE no_membre = {1}), 0), aa2), 
COALESCE (NULLIF((SELECT aa3 FROM membre WHERE no_membre = {1}), 0), aa3), COALESCE (NULLIF((SELECT crit1 FROM membre WHERE no_membre = {1}), 0), crit1), 
COALESCE (NULLIF((SELECT crit2 FROM membre WHERE no_membre = {1}), 0), crit2), COALESCE (NULLIF((SELECT crit3 FROM membre WHERE no_membre = {1}), 0), crit3), 
COALESCE (NULLIF((SELECT motdepasse FROM membre WHERE no_membre = {1}), ''), motdepasse),  motdepasse FROM membre WHERE no_membre = {0} "
		                                                                           , no_membreAFusionner, no_membreConserver, "%nil%"));
			
			sqlreader.DatasTraitment += readMembre_DatasTraitment;
			sqlreader.Execute(ContexteMetier.ProgressTraitment, no_membreConserver);
			// The handler leaves a two-element array: the update instruction first, the password
			// flag second.
			Object[] retour = (Object[])sqlreader.ContextReturnDatas;
			ips = (bool)retour[1];
			return (Instruction)retour[0];
		}
		
		/// <summary>
		/// Builds the kept member's update from the row read and sets ip when column 25 is
		/// non-empty; with no row, ss stays null and ip stays false.
		/// </summary>
		void readMembre_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			Int64 noconserver = (Int64)(Reader.ContextDatas as Object[])[0];
			
			Instruction ss = null;
			bool ip = false;
			while(SqlDataResult.DataReader.Read())
			{
				// no_sequencephoto may be NULL; it is then sent as the string "%nil%".
				Field v = new Field("no_sequencephoto", "%nil%");
				if (! SqlDataResult.DataReader.IsDBNull(11)) v = new Field("no_sequencephoto", SqlDataResult.DataReader.GetString(11));
				
				Reader.CancelCheck();
				ss = new InstructionUpdate("membre", new Field[] {new Field("tel1", SqlDataResult.DataReader.GetString(0)),
				                                                 new UField("totalavoir", SqlDataResult.DataReader.GetDecimal(1)),
				                                                 new UField("totalcredit", SqlDataResult.DataReader.GetDecimal(2)),
				                                                 new UField("totalarrhes", SqlDataResult.DataReader.GetDecimal(3)),
				                                                 new UField("totalacompte", SqlDataResult.DataReader.GetDecimal(4)),
				                                                 new UField("totalboncad", SqlDataResult.DataReader.GetDecimal(5)),
				                                                 new UField("totalchcad", SqlDataResult.DataReader.GetDecimal(6)),
				                                                 new Field("tel2", SqlDataResult.DataReader.GetString(7)),
				                                                 new Field("mail", SqlDataResult.DataReader.GetString(8)),
				                                                 new Field("memo", SqlDataResult.DataReader.GetString(9)),
				                                                 new Field("motdepasse", SqlDataResult.DataReader.GetString(10)),
				                                                 v,
				                                                 new Field("jj1", SqlDataResult.DataReader.GetString(12)),
				                                                 new Field("jj2", SqlDataResult.DataReader.GetString(13)),
				                                                 new Field("jj3", SqlDataResult.DataReader.GetString(14)),
				                                                 new Field("mm1", SqlDataResult.DataReader.GetString(15)),
				                                                 new Field("mm2", SqlDataResult.DataReader.GetString(16)),
				                                                 new Field("mm3", SqlDataResult.DataReader.GetString(17)),
				                                                 new Field("aa1", SqlDataResult.DataReader.GetString(18)),
				                                                 new Field("aa2", SqlDataResult.DataReader.GetString(19)),
				                                                 new Field("aa3", SqlDataResult.DataReader.GetString(20)),
				                                                 new Field("crit1", SqlDataResult.DataReader.GetString(21)),
				                                                 new Field("crit2", SqlDataResult.DataReader.GetString(22)),
				                                                 new Field("crit3", SqlDataResult.DataReader.GetString(23)),
				                                                 new Field("motdepasse", SqlDataResult.DataReader.GetString(24))}, noconserver.ToString());
				ip = (SqlDataResult.DataReader.GetString(25) != "");
			}
			Reader.ContextReturnData = new Object[] {ss, ip};
		}

		
		/// <summary>
		/// Update of the kept family: the earlier date_create of the two families and the duplicate
		/// family's six totals wrapped in UField; null if the duplicate family row is not found.
		/// </summary>
		Instruction ReadSQLFamille(ContexteMetier ContexteMetier, Int64 no_familleClientConserver, Int64 no_familleClientAFusionner)
		{
			SQLDirectReader sqlreader = new SQLDirectReader(ContexteMetier.Pool, String.Format(@"SELECT LEAST (date_create, (SELECT date_create FROM familleclient WHERE no_familleclient = {1})), 
  totalavoir, totalcredit, totalarrhes, totalacompte, totalboncad, totalchcad FROM familleclient WHERE no_familleclient = {0}", no_familleClientAFusionner, no_familleClientConserver));
			
			sqlreader.DatasTraitment += readFamille_DatasTraitment;
			sqlreader.Execute(ContexteMetier.ProgressTraitment, no_familleClientConserver);
			return (Instruction)sqlreader.ContextReturnData;
		}
		
		void readFamille_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			Int64 noconserver = (Int64)(Reader.ContextDatas as Object[])[0];
			
			Instruction ss = null;
			while(SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();
				ss = new InstructionUpdate("familleclient", new Field[] {new Field("date_create", SqlDataResult.DataReader.GetDateTime(0)),
				                                                         new UField("totalavoir", SqlDataResult.DataReader.GetDecimal(1)),
				                                                         new UField("totalcredit", SqlDataResult.DataReader.GetDecimal(2)),
				                                                         new UField("totalarrhes", SqlDataResult.DataReader.GetDecimal(3)),
				                                                         new UField("totalacompte", SqlDataResult.DataReader.GetDecimal(4)),
				                                                         new UField("totalboncad", SqlDataResult.DataReader.GetDecimal(5)),
				                                                         new UField("totalchcad", SqlDataResult.DataReader.GetDecimal(6))}, noconserver.ToString());
			}
			Reader.ContextReturnData = ss;
		}
		
		/// <summary>
		/// tel1 and fax prefer the kept address when non-empty. The five address lines are chosen
		/// as a block, all from the kept address when its adresse1 is non-empty, otherwise all from
		/// the duplicate; e.g. kept adresse1 '' with ville 'X' still takes the duplicate's ville,
		/// so lines of two addresses are never mixed.
		/// </summary>
		Instruction ReadSQLAdresses(ContexteMetier ContexteMetier, Int64 no_AdressesConserver, Int64 no_AdressestAFusionner)
		{
			SQLDirectReader sqlreader = new SQLDirectReader(ContexteMetier.Pool, String.Format(@"SELECT COALESCE (NULLIF((SELECT tel1 FROM adresses WHERE no_adresses = {1}), ''),   tel1), 
  COALESCE (NULLIF((SELECT fax FROM adresses WHERE no_adresses = {1}), ''),    fax), CASE WHEN (SELECT adresse1 FROM adresses WHERE no_adresses = {1}) <> '' THEN 
 (SELECT adresse1 FROM adresses WHERE no_adresses = {1}) ELSE adresse1 END, CASE WHEN (SELECT adresse1 FROM adresses WHERE no_adresses = {1}) <> '' THEN 
(SELECT adresse2 FROM adresses WHERE no_adresses = {1}) ELSE adresse2 END, CASE WHEN (SELECT adresse1 FROM adresses WHERE no_adresses = {1}) <> '' THEN 
(SELECT adresse3 FROM adresses WHERE no_adresses = {1}) ELSE adresse3 END, CASE WHEN (SELECT adresse1 FROM adresses WHERE no_adresses = {1}) <> '' THEN 
(SELECT code_postal FROM adresses WHERE no_adresses = {1}) ELSE code_postal END, CASE WHEN (SELECT adresse1 FROM adresses WHERE no_adresses = {1}) <> '' THEN
 (SELECT ville FROM adresses WHERE no_adresses = {1}) ELSE ville END  FROM adresses WHERE no_adresses = {0} "
		                                                                           , no_AdressestAFusionner, no_AdressesConserver));
			
			sqlreader.DatasTraitment += readAdresses_DatasTraitment;
			sqlreader.Execute(ContexteMetier.ProgressTraitment, no_AdressesConserver);
			return (Instruction)sqlreader.ContextReturnData;
		}
		
		/// <summary>
		/// Every column is read as a string, and the update targets the kept address id taken from
		/// ContextDatas[0].
		/// </summary>
		void readAdresses_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			Int64 noconserver = (Int64)(Reader.ContextDatas as Object[])[0];
			
			Instruction ss = null;
			while(SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();
				ss = new InstructionUpdate("adresses", new Field[] {new Field("tel1", SqlDataResult.DataReader.GetString(0)),
				                                                 new Field("fax", SqlDataResult.DataReader.GetString(1)),
				                                                 new Field("adresse1", SqlDataResult.DataReader.GetString(2)),
				                                                 new Field("adresse2", SqlDataResult.DataReader.GetString(3)),
				                                                 new Field("adresse3", SqlDataResult.DataReader.GetString(4)),
				                                                 new Field("code_postal", SqlDataResult.DataReader.GetString(5)),
				                                                 new Field("ville", SqlDataResult.DataReader.GetString(6))}, noconserver.ToString());
			}
			Reader.ContextReturnData = ss;
		}
		
		
		/// <summary>
		/// Builds UPDATE Table SET No_Nom = NewNo WHERE No_Nom = {0}, with {0} bound to OldNo
		/// through a Field; e.g. ("bon", "no_membre", 10, 25) moves the rows of 25 to 10. These
		/// helpers set Erreur to false on each instruction they build.
		/// </summary>
		Instruction _Update(String Table, String No_Nom, Int64 NewNo, Int64 OldNo)
		{
			return new InstructionUpdateWithCondition(Table, new Field[]{new Field(No_Nom, NewNo)}, No_Nom + " = " + "{0}", new Field[]{new Field(No_Nom, OldNo)}){Erreur = false};
		}
		
		/// <summary>
		/// Records, for Table, the old id as vno_interne and the id it was merged into as
		/// rno_interne.
		/// </summary>
		Instruction _InsertMappage(String Table, Int64 NewNo, Int64 OldNo)
		{
			return new InstMappage(new Field[]{new Field("vno_interne", OldNo), new Field("rno_interne", NewNo), new Field("nomtable", Table)});
		}
		/// <summary>
		/// Deletes the single row whose key is OldNo.
		/// </summary>
		Instruction _Delete(String Table, Int64 OldNo)
		{
			return new InstructionDelete(Table, OldNo.ToString()){Erreur = false};
		}
		/// <summary>
		/// Deletes every row whose No_Nom equals OldNo.
		/// </summary>
		Instruction _Delete(String Table, String No_Nom, Int64 OldNo)
		{
			return new InstructionDeleteWithCondition(Table, No_Nom + " = " + "{0}", new Field[]{new Field(No_Nom, OldNo)}){Erreur = false};
		}
		
		/// <summary>
		/// Deletes rows matching both columns: {0} binds OldNo to No_Nom1 and {1} binds Ref to
		/// No_Nom2.
		/// </summary>
		Instruction _Delete(String Table, String No_Nom1, String No_Nom2, Int64 OldNo, Int64 Ref)
		{
			return new InstructionDeleteWithCondition(Table,No_Nom1 + " = " + "{0}" + " AND " + No_Nom2 + " = " + "{1}", new Field[]{new Field(No_Nom1, OldNo), new Field(No_Nom2, Ref)}){Erreur = false};
		}
	}
}
