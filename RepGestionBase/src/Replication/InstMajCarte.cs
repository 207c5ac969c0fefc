/*
 * Applies one set of figures to the carte row found by its no_carte field. The period counters
 * (articles, passages, sales, gift amount, points) are added to the row, and the totals are also
 * added. date_passage is set to the latest sale date for the card, leaving out one sale line. When
 * ModifDateValidite is set, date_validite is also rewritten, and Reset can make the period
 * counters replace the stored values instead of adding to them. Every value arrives as an XML
 * attribute, and any failure is raised again as a UEG_Exception that carries the last query built.
 */
using System;
using LoadResources;
using RepCommon;
using RepGestionBase.Replication;
using RepGestionBase.Utilitaire;
using RepGestionSQL;
using System.Data;
using logger;
using System.Xml.Serialization;
using TemplateObjet;

namespace RepGestionBase.Replication
{
    public class InstMajCarte : InstructionIU, InstLog
    {
        /// <summary>
        /// The log writer is not written to the XML form of the instruction.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        private LogWriter _LogWriter;
        /// <summary>
        /// Period counters: added to the card, or written over the stored values when a reset
        /// applies.
        /// </summary>
        private int _N_Passage;
        private int _N_Point;
        private int _N_Article;
        private decimal _Vente;
        /// <summary>
        /// Running totals: always added, never reset.
        /// </summary>
        private int _TotalPassage;
        private int _TotalArticle;
        private decimal _TotalVente;
        private decimal _MontantCadeaux;
        /// <summary>
        /// Used only when both ModifDateValidite and IsDateFix are set.
        /// </summary>
        private DateTime _DateFix = DateTime.MinValue;
        private bool _ModifDateValidite;
        private int _NBJour;
        /// <summary>
        /// Sale line left out of both MAX(date_vte) lookups. It defaults to "0".
        /// </summary>
        private string _No_LigVteExcud = "0";
        private DateTime _Date_Vte = DateTime.MinValue;
        private bool _IsDateFix;
        /// <summary>
        /// Read and then overwritten by _WriteSql, so after a call it holds the outcome of the
        /// expiry check, not the value that was sent.
        /// </summary>
        private bool _Reset;

        [XmlIgnore]
        public LogWriter LogWriter
        {
            get
            {
                return _LogWriter;
            }
            set
            {
                _LogWriter = value;
            }
        }

        [XmlAttribute("DateVte")]
        public DateTime Date_Vte
        {
            get
            {
                return _Date_Vte;
            }
            set
            {
                _Date_Vte = value;
            }
        }

        [XmlAttribute("Reset")]
        public bool Reset
        {
            get
            {
                return _Reset;
            }
            set
            {
                _Reset = value;
            }
        }

        [XmlAttribute("IsDateFix")]
        public bool IsDateFix
        {
            get
            {
                return _IsDateFix;
            }
            set
            {
                _IsDateFix = value;
            }
        }

        [XmlAttribute("DateFix")]
        public DateTime DateFix
        {
            get
            {
                return _DateFix;
            }
            set
            {
                _DateFix = value;
            }
        }

        [XmlAttribute("No_LigExcud")]
        public string No_LigVteExcud
        {
            get
            {
                return _No_LigVteExcud;
            }
            set
            {
                _No_LigVteExcud = value;
            }
        }

        [XmlAttribute("NbJour")]
        public int NBJour
        {
            get
            {
                return _NBJour;
            }
            set
            {
                _NBJour = value;
            }
        }

        /// <summary>
        /// The XML attribute name is spelled differently from the property. Renaming it changes the
        /// serialized form that other replicators read.
        /// </summary>
        [XmlAttribute("MofifDate")]
        public bool ModifDateValidite
        {
            get
            {
                return _ModifDateValidite;
            }
            set
            {
                _ModifDateValidite = value;
            }
        }

        [XmlAttribute("MCadeaux")]
        public decimal MontantCadeaux
        {
            get
            {
                return _MontantCadeaux;
            }
            set
            {
                _MontantCadeaux = value;
            }
        }

        [XmlAttribute("TVente")]
        public decimal TotalVente
        {
            get
            {
                return _TotalVente;
            }
            set
            {
                _TotalVente = value;
            }
        }

        [XmlAttribute("TArticle")]
        public int TotalArticle
        {
            get
            {
                return _TotalArticle;
            }
            set
            {
                _TotalArticle = value;
            }
        }

        [XmlAttribute("TPassage")]
        public int TotalPassage
        {
            get
            {
                return _TotalPassage;
            }
            set
            {
                _TotalPassage = value;
            }
        }

        [XmlAttribute("Vente")]
        public decimal Vente
        {
            get
            {
                return _Vente;
            }
            set
            {
                _Vente = value;
            }
        }
        [XmlAttribute("N_Article")]
        public int N_Article
        {
            get
            {
                return _N_Article;
            }
            set
            {
                _N_Article = value;
            }
        }
        [XmlAttribute("N_Point")]
        public int N_Point
        {
            get
            {
                return _N_Point;
            }
            set
            {
                _N_Point = value;
            }
        }
        [XmlAttribute("N_Passage")]
        public int N_Passage
        {
            get
            {
                return _N_Passage;
            }
            set
            {
                _N_Passage = value;
            }
        }

        /// <summary>
        /// Used for XML deserialization; it sets only the table, and the fields come from the
        /// serialized data.
        /// </summary>
        public InstMajCarte()
        {
            _Table = "carte";
        }

        public InstMajCarte(string No_Carte)
            : base("carte", new Field[] { new Field("no_carte", No_Carte) })
        {
        }
        // Log pour erreurs de types Warning
        private void LogWarning(string msg)
        {
            // The writer is created on first use, so a deserialized instruction with no writer can
            // still log.
            if (_LogWriter == null)
                _LogWriter = new LogWriter();
            _LogWriter.Add(msg, Typeligne.Warning);
        }
        // Log pour erreurs de types Erreurs
        private void LogErreur(string msg)
        {
            if (_LogWriter == null)
                _LogWriter = new LogWriter();
            _LogWriter.Add(msg, Typeligne.Erreur);
        }

        protected internal override string _SqlQuery()
        {

            throw new Exception("The method or operation is not implemented.");

        }

        protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
        {
            // Declared outside the try so the catch can report whichever query was being run.
            string Req="";
            try
            {
                // Must run before the fields or _Operation are used.
                _InitEnvironement(Operation);
                NoReturn LogResult = new NoReturn(this, Table);

                // Runs before no_carte is read, so the key used below already reflects the
                // numbering change.
                _ChangeNumeroKey();
                string carte = _Fields.ValeurChamp("no_carte");
                if (carte != null)
                    carte = StringSQL.AddSlash(carte);
                string ligVteExclue = No_LigVteExcud == null ? null : StringSQL.AddSlash(No_LigVteExcud);

                string DateValidite = "";
                // Additive form, for example N_Article = 2 gives n_article = n_article + '2'.
                // Decimals go through FormatSQLDecimal and integers are written as they are.
                string ReqValCarte = string.Format("n_article = n_article + '{0}', n_passage = n_passage + '{1}', vente = vente + '{2}', montant_cadeaux = montant_cadeaux + '{3}', n_point = n_point + '{4}'" ,
                    _N_Article, _N_Passage, StringSQL.FormatSQLDecimal(_Vente),StringSQL.FormatSQLDecimal(_MontantCadeaux) , _N_Point );
                if (_ModifDateValidite)
                {
                    if (IsDateFix)
                        DateValidite = string.Format(" ,date_validite = '{0}'", StringSQL.FormatSQLDate(_DateFix));
                    else
                        DateValidite = string.Format(" ,date_validite = COALESCE((SELECT MAX(e.date_vte) FROM entvte AS e LEFT JOIN ligvte AS l ON(l.no_entvte = e.no_entvte) WHERE l.no_carte = '{0}' AND l.no_ligvte <> '{1}'), date_emit) + {2}"
                            , carte, ligVteExclue, NBJour);


                    // The reset is checked only inside the ModifDateValidite branch; otherwise
                    // Reset has no effect.
                    if (_Reset)
                    {

                        IDbCommand cmd = _Operation._SqlConnection.CreateCommand();

                         // The query yields true while the card is still valid on the sale date,
                         // or when date_validite is null.
                         Req = string.Format("SELECT COALESCE(date_validite >= '{1}', true) FROM carte WHERE no_carte = '{0}'",
                          carte, StringSQL.FormatSQLDate(_Date_Vte));
                        cmd.CommandText = Req;
                        // The result is inverted. An expired card (validity before Date_Vte) sets
                        // _Reset to true, and a valid one sets it to false. With no matching row,
                        // ExecuteScalar returns null, which Convert.ToBoolean turns into false, so
                        // _Reset becomes true.
                        _Reset = !Convert.ToBoolean(cmd.ExecuteScalar());
                    }

                    // On reset the period counters are set to the sent values instead of being
                    // added. The totals below stay additive in every case.
                    if (_Reset)
                        ReqValCarte = string.Format("n_article = '{0}', n_passage = '{1}', vente = '{2}', montant_cadeaux = '{3}', n_point = '{4}'", _N_Article, _N_Passage, StringSQL.FormatSQLDecimal(_Vente), StringSQL.FormatSQLDecimal(_MontantCadeaux), _N_Point);
                }



                // DateValidite is placed at {5}, just before WHERE, and is either empty or begins
                // with its own comma. date_passage becomes null when the card has no other sale
                // line.
                Req = string.Format("UPDATE carte SET {1}, total_vente = total_vente + '{2}', total_article = total_article + '{3}', total_passage = total_passage + '{4}', date_passage = (SELECT MAX(e.date_vte) FROM entvte AS e LEFT JOIN ligvte AS l ON(l.no_entvte = e.no_entvte) WHERE l.no_carte = '{0}'  AND l.no_ligvte <> '{6}'){5} WHERE no_carte = '{0}'",
                   carte, ReqValCarte,
                   StringSQL.FormatSQLDecimal(_TotalVente), _TotalArticle, _TotalPassage,
                   DateValidite,ligVteExclue);

                IDbCommand Command = _Operation._SqlConnection.CreateCommand();
                Command.CommandText = Req;
                Command.ExecuteNonQuery();

                // Marked as applied once the update has run.
                TypeInstruction = TypeInstruction.Replicateur;

                NoReturns.Add(LogResult);
            }
            catch (Exception e)
            {
                // Every error, including those from _InitEnvironement, is wrapped with the query
                // text. Req is still empty if the failure happened before any query was built.
                throw new UEG_Exception(e, CodeErreurSQL.NoUpdate,Req);
            }
        }

    }
  

}
