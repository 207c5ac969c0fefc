/*
 * Models a card row (TCarte) and its typed collection (TCartes) for the write layer. Every column
 * setter sets the inherited _Modifier flag only when the value really changes. CreateCarte(string,
 * SQLDirectReader) reads the card by number, then runs a second query whose result handler fills
 * Symbole from the monnaies of the shops linked to the card type. InstructionWrite returns, in
 * order, an optional delete of existing codecarte links, the instructions of each attached code,
 * and the card's own instructions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RepGestionSQL;
using RepCommon;
using RepGestionBase.Replication;

namespace GestionBase.ClassWrite
{
    /// <summary>
    /// Typed collection of TCarte; all its behaviour comes from the generic TClassWrites base.
    /// </summary>
    public class TCartes : TClassWrites<TCarte>
    {
        public TCartes()
        {
        }
    }

    public class TCarte : TClassWrite
    {
        /// <summary>
        /// Empty until the card has a stored number; InstructionWrite emits the codecarte delete
        /// only when this is non-empty.
        /// </summary>
        internal string _I_No_Carte = "";
        /// <summary>
        /// Starts as the "%nil%" marker rather than an empty string, the same default the foreign
        /// keys of TCpt_LienComptaRFS use.
        /// </summary>
        internal string _C_No_Membre = "%nil%";
        internal string _C_No_TypeCarte;
        internal DateTime _C_Date_Validite;
        internal int _C_N_Article;
        internal decimal _C_Vente;
        internal int _C_N_Passage;
        internal decimal _C_Montant_Cadeaux;
        internal decimal _C_Total_Vente;
        internal int _C_Total_Article;
        internal int _C_Total_Passage;
        internal int _C_N_Point;
        internal DateTime _C_Date_Passage;
        internal DateTime _C_Date_Emit;
        internal decimal _C_P_Rem;
        internal int _C_Flag;

        /// <summary>
        /// Code entries belonging to this card; CreateCarte() seeds one empty TCodeCarte, and
        /// InstructionWrite writes each entry ahead of the card.
        /// </summary>
        internal TCodeCartes _CodeCartes = new TCodeCartes();

        /// <summary>
        /// Set only by read_DatasTraitment, so it stays empty for cards built by the constructor or
        /// by the parameterless CreateCarte.
        /// </summary>
        private string _Symbole = "";

        public string Symbole
        {
            get
            {
                return _Symbole;
            }
        }

        public TCodeCartes CodeCartes
        {
            get
            {
                return _CodeCartes;
            }
        }
        public string No_Membre
        {
            get
            {
                return this._C_No_Membre;
            }
            set
            {
                // Every column setter below follows this pattern: assigning the current value
                // leaves _Modifier untouched, so re-setting a loaded value does not mark the card
                // modified.
                if (this._C_No_Membre != value)
                {
                    this._C_No_Membre = value;
                    this._Modifier = true;
                }
            }
        }
        public string No_TypeCarte
        {
            get
            {
                return this._C_No_TypeCarte;
            }
            set
            {
                if (this._C_No_TypeCarte != value)
                {
                    this._C_No_TypeCarte = value;
                    this._Modifier = true;
                }
            }
        }
        public DateTime Date_Validite
        {
            get
            {
                return this._C_Date_Validite;
            }
            set
            {
                if (this._C_Date_Validite != value)
                {
                    this._C_Date_Validite = value;
                    this._Modifier = true;
                }
            }
        }
        public int N_Article
        {
            get
            {
                return this._C_N_Article;
            }
            set
            {
                if (this._C_N_Article != value)
                {
                    this._C_N_Article = value;
                    this._Modifier = true;
                }
            }
        }
        public decimal Vente
        {
            get
            {
                return this._C_Vente;
            }
            set
            {
                if (this._C_Vente != value)
                {
                    this._C_Vente = value;
                    this._Modifier = true;
                }
            }
        }
        public int N_Passage
        {
            get
            {
                return this._C_N_Passage;
            }
            set
            {
                if (this._C_N_Passage != value)
                {
                    this._C_N_Passage = value;
                    this._Modifier = true;
                }
            }
        }
        public decimal Montant_Cadeaux
        {
            get
            {
                return this._C_Montant_Cadeaux;
            }
            set
            {
                if (this._C_Montant_Cadeaux != value)
                {
                    this._C_Montant_Cadeaux = value;
                    this._Modifier = true;
                }
            }
        }
        public decimal Total_Vente
        {
            get
            {
                return this._C_Total_Vente;
            }
            set
            {
                if (this._C_Total_Vente != value)
                {
                    this._C_Total_Vente = value;
                    this._Modifier = true;
                }
            }
        }
        public int Total_Article
        {
            get
            {
                return this._C_Total_Article;
            }
            set
            {
                if (this._C_Total_Article != value)
                {
                    this._C_Total_Article = value;
                    this._Modifier = true;
                }
            }
        }
        public int Total_Passage
        {
            get
            {
                return this._C_Total_Passage;
            }
            set
            {
                if (this._C_Total_Passage != value)
                {
                    this._C_Total_Passage = value;
                    this._Modifier = true;
                }
            }
        }
        public int N_Point
        {
            get
            {
                return this._C_N_Point;
            }
            set
            {
                if (this._C_N_Point != value)
                {
                    this._C_N_Point = value;
                    this._Modifier = true;
                }
            }
        }
        public DateTime Date_Passage
        {
            get
            {
                return this._C_Date_Passage;
            }
            set
            {
                if (this._C_Date_Passage != value)
                {
                    this._C_Date_Passage = value;
                    this._Modifier = true;
                }
            }
        }
        public DateTime Date_Emit
        {
            get
            {
                return this._C_Date_Emit;
            }
            set
            {
                if (this._C_Date_Emit != value)
                {
                    this._C_Date_Emit = value;
                    this._Modifier = true;
                }
            }
        }
        public decimal P_Rem
        {
            get
            {
                return this._C_P_Rem;
            }
            set
            {
                if (this._C_P_Rem != value)
                {
                    this._C_P_Rem = value;
                    this._Modifier = true;
                }
            }
        }
        public int Flag
        {
            get
            {
                return this._C_Flag;
            }
            set
            {
                if (this._C_Flag != value)
                {
                    this._C_Flag = value;
                    this._Modifier = true;
                }
            }
        }
        /// <summary>
        /// Bit 0 of Flag. For example, Flag 6 (110) reads false. Setting true computes (6 &amp; -2)
        /// + 1 = 7, and setting false on 7 gives 7 &amp; -2 = 6; the other bits are unchanged.
        /// </summary>
        public bool Default
        {
            get
            {
                return ((this._C_Flag & 1) == 1 ? true : false);
            }
            set
            {
                if (value)
                {
                    // Goes through the Flag property, not the field, so _Modifier is set only if
                    // the bit changes; Flag 5 set to true stays 5.
                    this.Flag = (this._C_Flag & -2) + 1;
                }
                else
                {
                    this.Flag = this._C_Flag & -2;
                }
            }
        }
        public TCarte()
        {
            Jointure = "RIGHT";
        }

        /// <summary>
        /// Builds a new, unsaved card with one empty code entry already attached.
        /// </summary>
        public static TCarte CreateCarte()
        {
            TCarte Carte = new TCarte();
            Carte.CodeCartes.Add(new TCodeCarte());
            return Carte;
        }

        /// <summary>
        /// Reads a card by number through the given reader, then resolves Symbole with a second
        /// query on the same connection. Symbole stays empty if that query returns no row.
        /// </summary>
        public static TCarte CreateCarte(string No_Carte, SQLDirectReader Source)
        {
            TCarte Carte = new TCarte();
            Carte.Traitment = Source;
            // Null becomes an empty string, and single quotes are doubled so the number can sit
            // inside the quoted SQL literal.
            Carte.Read("carte.no_carte = '" + (No_Carte ?? "").Replace("'", "''") + "'");
            // Goes from the card type to cartemagasin, then to the shops and their monnaies;
            // DISTINCT merges shops that share one currency.
            SQLDirectReader reader = new SQLDirectReader(Source.SQLConnection, string.Format("SELECT DISTINCT mon.symbole FROM monnaies AS mon LEFT JOIN magasin AS m ON(m.no_monnaies = mon.no_monnaies) LEFT JOIN cartemagasin AS ca ON(ca.no_magasin = m.no_magasin) WHERE ca.no_typecarte = '{0}'", (Carte.No_TypeCarte ?? "").Replace("'", "''")));
            // The handler is static, so the card travels as the context array and is read back
            // from element 0 in read_DatasTraitment.
            reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(read_DatasTraitment);
            reader.Execute(Source, new object[]{Carte});
            return Carte;
        }

        /// <summary>
        /// Casts ContextDatas back to the object[] built in CreateCarte and copies column 0 of the
        /// first row, if there is one, into _Symbole; any further rows are ignored.
        /// </summary>
        private static void read_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            TCarte Carte = ((TCarte)((object[])Reader.ContextDatas)[0]);
            if(SqlDataResult.DataReader.Read())
            {
                Carte._Symbole = SqlDataResult.DataReader.GetString(0);
            }
        }

        /// <summary>
        /// The delete of the stored codecarte rows comes before the code instructions that write
        /// them again, and the card's own instruction is appended last.
        /// </summary>
        public override Instructions InstructionWrite()
        {
            AutoClean();
            Instructions List = new Instructions(); 
            // Only a card that already has a number, and whose code collection reports pending
            // work, gets its codecarte links deleted by No_Carte.
            if(_I_No_Carte.Length != 0 && _CodeCartes.IsCreateInstruction()) {
                List.Add(new InstDeleteLien("codecarte", _I_No_Carte, "No_Carte"));
            }
            // Each code entry is written here, whether or not the collection reported a change.
            foreach(TCodeCarte CodeCarte in _CodeCartes) {
                List.Add(CodeCarte._Code.InstructionWrite());
            }
            List.Add(base.InstructionWrite());
            return List;
        }
    }

}
