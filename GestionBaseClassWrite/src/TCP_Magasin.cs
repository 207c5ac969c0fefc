/*
 * Holds a parameter record whose options are kept as XML text, its list of linked stores, and two
 * plain data holders. OptionCarte and ParamObject stay in step: setting the option serializes it
 * to XML through ParamObject, whose setter parses the text back, and Construction parses it after
 * a read with a fallback to default options. Writing a TCP_Param queues a delete of its existing
 * cp_magasin links when the store list will produce instructions, then the base write. Each
 * TCP_Magasin write queues one link insert built from its two numbers.
 */
using System;
using RepGestionBase.Replication;
using RepGestionBase;
using RepGestionSQL;
using System.Data;
using System.Collections.Generic;
using TemplateObjet;
using RepCommon;

namespace GestionBase.ClassWrite
{
    /// <summary>
    /// The delete of old store links in InstructionWrite is queued only when _I_No_CP_Param is
    /// non-empty, so it starts as an empty string and SetNo_CP_Param fills it.
    /// </summary>
    public class TCP_Param : TClassWrite
    {
        internal String _I_No_CP_Param = "";

        private CP_Magasins _CP_Magasins = new CP_Magasins();

        public CP_Magasins CP_Magasins
        {
            get
            {
                return _CP_Magasins;
            }
        }

        internal String _C_No_Critmod;
        internal String _C_ParamObject;
        internal String _C_Libelle;

        public String No_Critmod
        {
            get
            {
                return _C_No_Critmod;
            }
            set
            {
                // Unlike the key setters in the receipt classes, this keeps the case of the value
                // and does not call ToLower, so a null value is accepted here.
                if (_C_No_Critmod != value)
                {
                    _C_No_Critmod = value;
                    _Modifier = true;
                }
            }
        }
        public String Libelle
        {
            get
            {
                return _C_Libelle;
            }
            set
            {
                if (_C_Libelle != value)
                {
                    _C_Libelle = value;
                    _Modifier = true;
                }
            }
        }

        public String ParamObject
        {
            get
            {
                return _C_ParamObject;
            }
            set
            {
                if (_C_ParamObject != value)
                {
                    _C_ParamObject = value;
                    _Modifier = true;
                    // Invalid XML throws here, after the raw text and _Modifier are already set.
                    _OptionCarte = SerializableXml<OptionCPXml>.LoadFromXML(_C_ParamObject).OptionCP;
                }
            }
        }

        private OptionCP _OptionCarte;
        public OptionCP OptionCarte
        {
            get { return _OptionCarte; }
            // Stored only as XML through ParamObject, so the change is tracked and the option is
            // parsed back from that text.
            set
            {
                OptionCPXml optXml = new OptionCPXml();
                optXml.OptionCP = value;
                ParamObject = optXml.ToXml();
            }
        }

        public TCP_Param()
            : base()
        {
            Jointure = "RIGHT";
        }

        public static TCP_Param CreateCP_Param(String No_CP_Param, SQLDirectReader Source)
        {
            TCP_Param res = new TCP_Param();

            res.Traitment = Source;
            // Single quotes are doubled so the number stays inside the SQL literal, and null reads
            // as an empty number. Example: a'b becomes 'a''b'.
            res.Read("cp_param.no_cp_param= '" + (No_CP_Param ?? "").Replace("'", "''") + "'");
            return res;
        }

        public override Instructions InstructionWrite()
        {
            AutoClean();
            Instructions result = new Instructions();
            // For an existing parameter whose store list will be rewritten, old store links are
            // deleted before the new ones are inserted.
            if (_I_No_CP_Param.Length > 0 && _CP_Magasins.IsCreateInstruction())
                result.Add(new InstDeleteLien("cp_magasin", _I_No_CP_Param, "No_CP_Param"));
            result.Add(base.InstructionWrite());

            return result;
        }

        public void SetNo_CP_Param(String No_CP_Param)
        {
            _I_No_CP_Param = No_CP_Param;
        }

        public override void Construction(IDataReader Reader, HashTableClone ListeChampRequete, List<ITClassWrites> ListSDs)
        {
            base.Construction(Reader, ListeChampRequete, ListSDs);
            // XML that cannot be read is ignored, and default options are used so OptionCarte is
            // never null after a read.
            try
            {
                if (_OptionCarte == null)
                    _OptionCarte = SerializableXml<OptionCPXml>.LoadFromXML(_C_ParamObject).OptionCP;
            }
            catch { }
            if (_OptionCarte == null)
                _OptionCarte = new OptionCP();
        }
    }

    public class CP_Magasins : TClassWrites<TCP_Magasin>
    {
        /// <summary>
        /// Linear scan with ordinal, case-sensitive string equality. It returns false for an empty
        /// collection, and a number differing only in case does not match.
        /// </summary>
        public bool MagasinExist(string No_Magasin)
        {
            foreach (TCP_Magasin mag in this)
            {
                if (mag.No_Magasin == No_Magasin)
                    return true;
            }
            return false;
        }
    }

    public class TCP_Magasin : TClassWrite
    {
        /// <summary>
        /// Both numbers go straight into the link insert, so whatever is in them at write time is
        /// what gets linked.
        /// </summary>
        internal String _C_No_CP_Param = "";
        internal String _I_No_Magasin = "";

        public String No_Magasin
        {
            get
            {
                return _I_No_Magasin;
            }
            set
            {
                if (_I_No_Magasin != value)
                {
                    _I_No_Magasin = value;
                    _Modifier = true;
                }
            }
        }

        public String No_CP_Param
        {
            get
            {
                return _C_No_CP_Param;
            }
            set
            {
                if (_C_No_CP_Param != value)
                {
                    _C_No_CP_Param = value;
                    _Modifier = true;
                }
            }
        }

        /// <summary>
        /// Always queues a link insert, whether or not anything changed; the delete queued in
        /// TCP_Param is what avoids duplicates.
        /// </summary>
        public override Instructions InstructionWrite()
        {
            AutoClean();
            Instructions result = new Instructions();
            // Replaces any earlier _Instruction, so each call builds a new insert rather than
            // reusing the previous one.
            _Instruction = new InstInsLien("cp_magasin",
                new Field[] { new Field("No_CP_Param", _C_No_CP_Param),
                new Field("No_Magasin", _I_No_Magasin) });
            result.Add(_Instruction);
            return result;
        }
    }

    /// <summary>
    /// Plain holder with public fields and no behaviour. No_CP_Carte, Option and ModReg start null,
    /// the other strings start empty, and the two DateTime fields start at DateTime.MinValue.
    /// </summary>
    public class DonneeCarteInterne
    {
        public String No_Membre = "";
        public String MotDePasse = "";
        public String Code = "";
        public DateTime DateDeb;
        public OptionCP Option = null;
        public String No_CP_Carte;
        public String No_CP_Param = "";
        public DateTime Date_Vte;
        public Decimal Montant = 0;
        public TModReg ModReg = null;
    }

    /// <summary>
    /// Typed collection of order details with no behaviour of its own beyond TClassWrites.
    /// </summary>
    public class TDetCdes : TClassWrites<TDetCde>
    {
        public TDetCdes() : base() { }
    }
}
