/*
 * Keeps the per-profile priorities of stores as senders (E) and receivers (R) for stock
 * management, serialized to XML through the base class. LoadAllMags reads every store not in
 * quarantine together with its priority row. It places each store in the sender dictionary, the
 * receiver dictionary or both, keyed by store code, according to the profile's sender and receiver
 * store lists. A store loaded in both roles is the same Magasin object in both dictionaries.
 * MergePrio copies saved priorities and flags onto matching stores. UpdatePrioMagE and
 * UpdatePrioMagR move one store and shift the store that held its new rank.
 * GetSavePrioriteMagsInstructions writes one row per changed store, holding both priorities.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TemplateObjet;
using RepGestionBase;
using RepGestionSQL;
using InfosReaders;
using TemplateObjet.ParamsControl;
using LienSGBDM;
using RepGestionBase.Replication;


namespace norteRo.StockMini
{
	/// <summary>
	/// Classe de gestion des priorités des magasins pour la gestion de stock
	/// </summary>
	public class ManagePrioMag : SerializableXml<ManagePrioMag>
	{
        /// <summary>
        /// Holds sending stores keyed by Code_Magasin; _MagasinsR below does the same for receiving
        /// stores.
        /// </summary>
        private Dictionary<string, Magasin> _MagasinsE = new Dictionary<string, Magasin>();
        private Dictionary<string, Magasin> _MagasinsR = new Dictionary<string, Magasin>();

        /// <summary>
        /// The dictionaries are skipped by XmlSerializer, which does not handle Dictionary. They
        /// are serialized through the array properties below instead.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, Magasin> MagasinsE
        {
            get { return _MagasinsE; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, Magasin> MagasinsR
        {
            get { return _MagasinsR; }
        }
        /// <summary>
        /// The getter copies the dictionary values into a new array. The setter, used on
        /// deserialization, clears the dictionary and rebuilds it keyed by code; two stores with
        /// the same code make Add throw.
        /// </summary>
        public Magasin[] MagasinsEArray
        {
            get 
            {
                Magasin[] arr = new Magasin[_MagasinsE.Count];
                _MagasinsE.Values.CopyTo(arr,0);
                return arr;
            }
            set 
            {
                _MagasinsE.Clear();
                foreach(Magasin mag in value)
                {
                    _MagasinsE.Add(mag.Code_Magasin,mag);
                }
            }
        }
        public Magasin[] MagasinsRArray
        {
            get 
            {
                Magasin[] arr = new Magasin[_MagasinsR.Count];
                _MagasinsR.Values.CopyTo(arr, 0);
                return arr;
            }
            set 
            {
                _MagasinsR.Clear();
                foreach (Magasin mag in value)
                {
                    _MagasinsR.Add(mag.Code_Magasin, mag);
                }
            }
        }

		public void LoadAllMags(ProgressTraitment LoadingTraitment, ParamsValues UserParams, string XMLSessionFilters, ISqlConnectionsPool SqlPool)
		{
            // Both dictionaries are cleared so that a reload replaces the stores instead of adding
            // to them.
            _MagasinsE.Clear();
			_MagasinsR.Clear();
			
			//SQL Construction
			StringBuilder SqlReqComplete = new StringBuilder();
			SqlReqComplete.Append("SELECT m.no_magasin AS m_no_mag, m.nom AS m_nom, m.code_magasin AS m_code_mag, m.ville AS m_ville, s.nom AS s_nom, ");
			SqlReqComplete.Append("p.no_priomagasin AS p_no_priomagasin, p.prioemetteur AS p_prio_emetteur, p.priorecepteur AS p_prio_recepteur, p.flag AS p_prio_flag ");
			SqlReqComplete.Append("FROM magasin AS m LEFT JOIN societe AS s ON (s.no_societe = m.no_societe) "); //affichage nom cial
			// Stores in quarantine are left out. The profile number is inlined with its single
			// quotes doubled, and a null profile becomes an empty string.
			SqlReqComplete.AppendFormat("LEFT JOIN priomagasin AS p ON (p.no_magasin = m.no_magasin AND no_profil = '{0}') WHERE m.quarantaine = 0", (UserParams.No_Profil ?? "").Replace("'", "''"));

            // Execution
			SQLDirectReader readerMagasins = new SQLDirectReader(SqlPool, SqlReqComplete.ToString());

            readerMagasins.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
			{
                // Tracks store numbers already read, so that only the first row for a store is
                // used even if the join returns several.
                List<string> TEMP_Magasins = new List<string>();
				while (SqlDataResult.DataReader.Read())
				{
					Reader.CancelCheck();

                    string noMag = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("m_no_mag"));
                    if (!TEMP_Magasins.Contains(noMag))
                    {
                        TEMP_Magasins.Add(noMag);

                        // The flag column packs two booleans. Bit 1 marks the store as active as a
                        // sender and bit 2 as active as a receiver, so a flag of 3 means both.
                        Magasin mag = new Magasin(noMag
                                                    , SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("m_code_mag"))
                                                    , SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("m_nom"))
                                                    , SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("s_nom"))
                                                    , SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("m_ville"))
                                                    , SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("p_no_priomagasin"))
                                                    , SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("p_prio_emetteur"))
                                                    , SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("p_prio_recepteur"))
                                                    , ((SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("p_prio_flag")) & 1) == 1)
                                                    , ((SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("p_prio_flag")) & 2) == 2)
                                                    ); 


                        // The store goes into the sender dictionary only if the profile's sender
                        // list knows its number. The receiver test below is independent, so one
                        // object can land in both dictionaries.
                        if (InfosMagasins.CreateFromProfilEmetteurOnly(SGBDM.Magasins).GetByNo(mag.No_Magasin) != null)
                        {
                            // On a duplicate store code, the first store read keeps the slot.
                            if (!_MagasinsE.ContainsKey(mag.Code_Magasin))
                            {
                                _MagasinsE.Add(mag.Code_Magasin,mag);
                            }

                        }
                        if (InfosMagasins.CreateFromProfilRecepteurOnly(SGBDM.Magasins).GetByNo(mag.No_Magasin) != null)
						{
                            if (!_MagasinsR.ContainsKey(mag.Code_Magasin))
                            {
                                _MagasinsR.Add(mag.Code_Magasin,mag);
                            }
                        }
                    }
				}
			};
            readerMagasins.Execute(LoadingTraitment);
				
		}

        public void MergePrio(ManagePrioMag OldPriorities)
        {
            List<Magasin> mags = new List<Magasin>(MagasinsE.Values);
            foreach(Magasin mag1 in mags)
            {
                foreach (Magasin mag2 in OldPriorities.MagasinsE.Values)
                {
                    // A saved store matches only when both its number and its code equal the
                    // loaded store's.
                    if (mag2.No_Magasin == mag1.No_Magasin && mag2.Code_Magasin == mag1.Code_Magasin)
                    {
                        if (_MagasinsE.ContainsKey(mag1.Code_Magasin))
                        {
                            // LoadFromParam copies all four values. A store present in both roles
                            // is therefore updated from its sender match and again from its
                            // receiver match.
                            LoadFromParam(MagasinsE[mag1.Code_Magasin], mag2);
                            break;
                        }
                    }
                }
            }
            mags.Sort(Magasin.SortByPrioriteE);

            List<Magasin> magsR = new List<Magasin>(MagasinsR.Values);
            magsR.Sort(Magasin.SortByPrioriteR);
            foreach (Magasin mag1 in magsR)
            {
                foreach (Magasin mag2 in OldPriorities.MagasinsR.Values)
                {
                    if (mag2.No_Magasin == mag1.No_Magasin && mag2.Code_Magasin == mag1.Code_Magasin)
                    {
                        if (_MagasinsR.ContainsKey(mag1.Code_Magasin))
                        {
                            LoadFromParam(MagasinsR[mag1.Code_Magasin], mag2);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites both priorities and both active flags of the current store with the saved
        /// ones.
        /// </summary>
        private void LoadFromParam(Magasin currentMag, Magasin loadedParams)
        {
            currentMag.PrioriteE = loadedParams.PrioriteE;
            currentMag.PrioriteR = loadedParams.PrioriteR;
            currentMag.ActifE = loadedParams.ActifE;
            currentMag.ActifR = loadedParams.ActifR;
        }

        /// <summary>
        /// Met à jour (dans la collection de magasins) la priorité d'émission d'un magasin
        /// </summary>
        /// <param name="magRef">magasin à bouger</param>
        /// <param name="pos">+1 magasin+importants, -1 magasin- importants</param>
        public void UpdatePrioMagE(Magasin magRef, int pos)
        {
            // Sender moves stop below 0 and at the sender count. With 4 senders, a store at 4
            // cannot move up.
            if ((magRef.PrioriteE == 0 && pos < 0) || (magRef.PrioriteE == _MagasinsE.Count && pos > 0))
            {
                return;
            }

            // Swaps with the neighbour. If A has 1 and B has 2, moving A by +1 gives A 2 and
            // lowers B to 1; only the first other store found at the new rank is shifted.
            magRef.PrioriteE += pos;

            if (pos > 0)
            {
                foreach (Magasin mag in this._MagasinsE.Values)
                {
                    if (mag.PrioriteE == magRef.PrioriteE && !object.ReferenceEquals(mag, magRef))
                    {
                        mag.PrioriteE--;
                        break;
                    }
                }
            }
            else if (pos < 0)
            {
                foreach (Magasin mag in this._MagasinsE.Values)
                {
                    if (mag.PrioriteE == magRef.PrioriteE && !object.ReferenceEquals(mag, magRef))
                    {
                        mag.PrioriteE++;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Met à jour (dans la collection de magasins) la priorité de réception d'un magasin
        /// </summary>
        /// <param name="magRef">magasin à bouger</param>
        /// <param name="pos">+1 magasin+importants, -1 magasin- importants</param>
        public void UpdatePrioMagR(Magasin magRef, int pos)
        {
            // Receiver moves stop below 0 and at the receiver count minus one. With 4 receivers,
            // the range is 0 to 3.
            if ((magRef.PrioriteR == 0 && pos < 0) || (magRef.PrioriteR == _MagasinsR.Count-1 && pos > 0))
            {
                return;
            }

            magRef.PrioriteR += pos;

            if (pos > 0)
            {
                foreach (Magasin mag in this._MagasinsR.Values)
                {
                    if (mag.PrioriteR == magRef.PrioriteR && !object.ReferenceEquals(mag, magRef))
                    {
                        mag.PrioriteR--;
                        break;
                    }
                }
            }
            else if (pos < 0)
            {
                foreach (Magasin mag in this._MagasinsR.Values)
                {
                    if (mag.PrioriteR == magRef.PrioriteR && !object.ReferenceEquals(mag, magRef))
                    {
                        mag.PrioriteR++;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Retourne les instructions de sauvegarde des priorités magasins
        /// </summary>
        public Instructions GetSavePrioriteMagsInstructions(ProgressTraitment LoadingTraitment, ParamsValues UserParams)
        {
            Instructions Instructions = new Instructions();
            // Sending and receiving stores are each walked once, since the row written holds
            // both priorities.
            List<Magasin> magsToSave = new List<Magasin>(this._MagasinsE.Values);
            // A store present in both dictionaries as the same object is added only once.
            foreach (Magasin magR in this._MagasinsR.Values)
            {
                if (!magsToSave.Contains(magR))
                {
                    magsToSave.Add(magR);
                }
            }
            foreach (Magasin mag in magsToSave)
            {
                // Only stores whose priorities or active flags differ from their original values
                // produce an instruction.
                if (mag.PrioriteR_Orig != mag.PrioriteR || mag.PrioriteE_Orig != mag.PrioriteE || mag.ActifE != mag.ActifE_Orig || mag.ActifR != mag.ActifR_Orig)
                {
                    // The flag is encoded with the same bits that LoadAllMags decodes: 1 when
                    // active as a sender, plus 2 when active as a receiver.
                    Field[] Fields = new Field[] {
							new Field("no_profil", UserParams.No_Profil),
							new Field("no_magasin", mag.No_Magasin),
							new Field("prioemetteur", mag.PrioriteE),
                            new Field("priorecepteur", mag.PrioriteR),
							new Field("flag", (mag.ActifE ? 1 : 0) + (mag.ActifR ? 2 : 0))
					};
                    // A known priomagasin row number leads to an update; otherwise an
                    // InstInsToUpdate is added for the priomagasin table.
                    if (mag.No_PrioMag != null)
                    {
                        Instructions.Add(new InstructionUpdate("priomagasin", Fields, mag.No_PrioMag));
                    }
                    else
                    {
                        Instructions.Add(new InstInsToUpdate("priomagasin", Fields));
                    }
                }
            }
            return Instructions;
        }
	}
}
