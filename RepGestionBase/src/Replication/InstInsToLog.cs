/*
 * Writes one detlog row under a logapplicatif header shared by all rows with the same log type,
 * store, till, date, NUR and licence. The header number is looked up in a static cache, then in
 * the database; if both fail, a new header is inserted. The cache and the whole write run under
 * _Mutex, the same lock ClearBuffer takes. Before the row is written, linked InstLog instructions
 * supply extra lines and the highest severity, which raises the header's flag when needed. For
 * debit messages, linked instructions also fill debit numbers and codes into the serialized
 * message.
 */
using RepCommon;
using RepGestionBase.Utilitaire;
using RepGestionBase.Utilitaire.MessageLog;
using RepGestionSQL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Xml.Serialization;
using LoadResources;
using logger;
using TemplateObjet;

namespace RepGestionBase.Replication
{
	public class InstInsToLog : InstructionInsert
	{
		[XmlAttribute("Date")]
		public DateTime Date = DateTime.MinValue;
		[XmlAttribute("No_Magasin")]
		public string No_Magasin = "";
		[XmlAttribute("Caisse")]
		public int Caisse = -1;
		[XmlAttribute("TypeLog")]
		public TypeLogApplicatif TypeLogApplicatif;
		/// <summary>
		/// Highest severity taken from linked InstLog writers by Logger; it starts at the enum's
		/// default value.
		/// </summary>
		private Typeligne _Typeligne;

		/// <summary>
		/// Maps the header key to { header number as string, flag level as Typeligne }. It is
		/// static, so all instances in the process share it.
		/// </summary>
		static private Dictionary<string, object[]> _ListLog = new Dictionary<string, object[]>();
		[NonSerialized]
		[XmlIgnore]
		public LigneWriters LigneWriters = new LigneWriters();

		#region Constructeurs
		public InstInsToLog()
		{
		}
		public InstInsToLog(DateTime Date, string No_Magasin, int Caisse, TypeLogApplicatif TypeLogApplicatif, params Field[] Fields)
			: base("detlog", Fields)
		{
			this.Date = Date;
			this.No_Magasin = No_Magasin;
			this.Caisse = Caisse;
			this.TypeLogApplicatif = TypeLogApplicatif;
		}
		#endregion
		#region Fonctions principales
		protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
		{

			_InitEnvironement(Operation);
			string noLog = null;

			Typeligne currentLevel = Typeligne.Information;
			_Mutex.WaitOne();	//Thread Locker
			try
			{
				// Clearing the whole cache past 1000 keys bounds its size; dropped headers are
				// found again by the SELECT below.
				if (_ListLog.Count > 1000)	// security
					_ListLog.Clear();

				// Key order is NUR, licence ID, log type, store and till, then year, month and day
				// appended with no separator between them.
				string CleDate = string.Format("{6}-{7}-{0}-{1}-{2}-{3}{4}{5}", (int)this.TypeLogApplicatif, No_Magasin, Caisse,
					Date.Year, Date.Month, Date.Day, NUR, Operation._Environment.Daemon.Licence.LicenceID);
				if (_ListLog.ContainsKey(CleDate))
				{
					object[] result = _ListLog[CleDate];
					noLog = (string)result[0];
					currentLevel = (Typeligne)result[1];
				}
				else
				{
					System.Data.IDbCommand myCommand = _Operation._SqlConnection.CreateCommand();
					myCommand.CommandText = string.Format(
						"SELECT no_logapplicatif, flag FROM logapplicatif WHERE date = '{0}' AND no_magasin = '{1}' AND caisse = '{2}' AND type = '{3}'",
						StringSQL.FormatSQLDate(Date), (No_Magasin ?? "").Replace("'", "''"), Caisse, (int)TypeLogApplicatif);
					IDataReader reader = null;
					try
					{
						reader = myCommand.ExecuteReader();
						// Only the first matching header is used, and the loop breaks after
						// caching it. When no row matches, noLog stays null and a header is
						// created below.
						while (reader.Read())
						{
							noLog = Convert.ToString(reader.GetValue(0)); // the number is a bigint column
							currentLevel = (Typeligne)reader.GetInt32(1);

							_ListLog.Add(CleDate, new object[] { noLog, currentLevel });
							break;
						}
					}
					catch (Exception ex)
					{
						throw new UEG_Exception(ex, 0x1000038, myCommand.CommandText);
					}
					finally
					{
						if (reader != null) reader.Close();
						reader = null;
					}
				}
				if (noLog == null)
				{
					InstructionInsert newLog = new InstructionInsert("logapplicatif",
						new Field("No_Magasin", this.No_Magasin),
						new Field("DateTime", this._Fields.ReturnObject("DateTime").Value),
						new Field("type", ((int)this.TypeLogApplicatif).ToString()),
						new Field("titre", LoadResources.LoadPack.Translate("Journal automatique")),
						new Field("date", StringSQL.FormatSQLDate(this.Date)),
						new Field("caisse", this.Caisse.ToString())
					);
					try
					{
						newLog._WriteSql(Operation, Version, NoReturns);
						// The new header's number is read back from NoReturns, where newLog's
						// write recorded it, and is cached with the level still at Information.
						noLog = NoReturns.ReturnNo_Interne("logapplicatif");
						_ListLog.Add(CleDate, new object[] { noLog, currentLevel });
					}
					catch (Exception ex)
					{
						throw new UEG_Exception(ex, 0x1000039);
					}
				}
				_Fields.Add(new Field("no_logapplicatif", noLog));

				TypeMessage msgtype = (TypeMessage)Convert.ToInt32(this._Fields.ReturnObject("TypeMessage").Value);
				switch (msgtype)
				{
					case TypeMessage.Debit:
						// Update des infos pour le log

						MsgSerialliseur msgSerialiseur = (MsgSerialliseur)TemplateObjet.SerializableXml<MsgSerialliseur>.LoadFromXML(this._Fields.ReturnObject("message").Value);

						MsgDebit msgDebit = (MsgDebit)msgSerialiseur.Msg;
						// The message is reserialized only when there are links; with none, the
						// stored message is left as it was.
						if (this.Liens.Count != 0)
						{
							foreach (uint idLignelog in this.Liens)
							{
								Instruction lignelog = _RechIdInst(idLignelog);
								if (lignelog != null)
								{
									try
									{
										// A ligvte link gives the debit number. A code link gives
										// the code of the voucher whose IdInstruction matches that
										// link, and the break after it ends the walk over the
										// links.
										if (lignelog.Table == "ligvte" && !(lignelog is InstMajClient))
										{//comme on utilise une instruction generique 
											msgDebit.N_Debit = Convert.ToInt64(((InstructionIU)lignelog).Fields.ReturnObject("N_DEBIT").Value);
										}
										else if (lignelog.Table == "code")
										{ // c'est un code bon d'emit
											foreach (MsgDebit.MsgReg msgReg in msgDebit.MsgRegs)
											{
												if (msgReg.MsgBonEmit != null && msgReg.MsgBonEmit.IdInstruction == idLignelog)
												{
													msgReg.MsgBonEmit.Code = Convert.ToString(((InstructionIU)lignelog).Fields.ReturnObject("code").Value);
													break;
												}
											}
											break;
										}
									}
									catch
									{

									}
								}
							}
							this._Fields.Add(new Field("message", msgSerialiseur.ToXml()));
						}
						break;
				}


				Logger();
				// Compares enum values. When this write's level is above the cached flag, the
				// cached array entry is changed in place and the header's flag column is updated,
				// so the flag only rises.
				if (currentLevel < this._Typeligne)
				{
					object[] result = _ListLog[CleDate];
					result[1] = this._Typeligne;
					InstructionUpdate iUpdateLog = new InstructionUpdate("logapplicatif", new Field[] { new Field("flag", ((int)this._Typeligne).ToString()) }, noLog);
					iUpdateLog._WriteSql(Operation, Version, NoReturns);
				}
				// The row itself is written only after no_logapplicatif and the updated message
				// are in _Fields.
				base._WriteSql(Operation, Version, NoReturns);
				if (this.LigneWriters.Count > 0)
				{
					foreach (LigneWriter lw in this.LigneWriters)
					{
						InstructionInsert iInsertLigne = new InstructionInsert("detlog",
							new Field("no_logapplicatif", noLog),
							new Field("DateTime", StringSQL.FormatSQLDateTime(lw.DateTime)),
							new Field("message", TemplateObjet.SerializableXml.StringXML(lw.Donnees)),
							new Field("type", (int)lw.Typeligne),
							new Field("RefSolution", lw.RefSolution),
							new Field("typemessage", (int)lw.TypeMessage)
						);
						iInsertLigne._WriteSql(Operation, Version, NoReturns);
					}
				}
				TypeInstruction = TypeInstruction.Replicateur;
			}
			finally
			{
				_Mutex.ReleaseMutex();	//End Thread Locker
			}
		}
		/// <summary>
		/// Copies every line from each linked InstLog writer into LigneWriters and raises
		/// _Typeligne to the highest NiveauErreur seen.
		/// </summary>
		protected virtual void Logger()
		{
			if (this.Liens.Count != 0)
			{
				foreach (uint idInst in this.Liens)
				{
					Instruction inst = _RechIdInst(idInst);
					if (inst != null && inst is InstLog && ((InstLog)inst).LogWriter != null)
					{
						foreach (LigneWriter lw in ((InstLog)inst).LogWriter.LigneWriters)
						{
							if (this._Typeligne < ((InstLog)inst).LogWriter.NiveauErreur) 
								this._Typeligne = ((InstLog)inst).LogWriter.NiveauErreur;
							LigneWriters.Add(lw);
						}
					}
				}
			}
		}
		#endregion
		#region Fonctions de maintenance
		/// <summary>
		/// Empties the header cache under the same lock as _WriteSql, so the next write reads
		/// headers from the database again.
		/// </summary>
		static public void ClearBuffer()
		{
			_Mutex.WaitOne();	//Thread Locker
			try
			{
				_ListLog.Clear();
			}
			finally
			{
				_Mutex.ReleaseMutex();	//End Thread Locker
			}
		}
		#endregion
	}
}
