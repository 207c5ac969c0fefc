using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace Port
{
    /// <summary>
    /// Classe qui contient la configuration des ports.
    /// </summary>
    public class ParamPort
    {
        /// <summary>
        /// Paramétrage d'un type de port.
        /// </summary>
        public AssemblyPort[] Assembly = new AssemblyPort[Enum.GetValues(typeof(TypePortParam)).Length];

        /// <summary>
        /// Shared instance, built when the type is first used, so the default plug-ins are already
        /// filled in.
        /// </summary>
        static public ParamPort OptionPort = new ParamPort();

        public ParamPort()
        {
            // Every slot must exist before _DefautPlug writes into it. Indexing by (int)TypePort
            // assumes the TypePortParam values run from 0 to count - 1.
            for (int i = 0; i < Assembly.Length; i++)
            {
                Assembly[i] = new AssemblyPort();
            }
            // Every port type receives the same default plug-ins.
            foreach (TypePortParam Type in Enum.GetValues(typeof(TypePortParam)))
            {
                _DefautPlug(Type);
            }
            
        }
        /// <summary>
        /// Defini le type des fonctions pour un type de port
        /// </summary>
        /// <remarks>
        /// Je perd la sauvegarde des anciens paramétre
        /// </remarks>
        /// <param name="TypePort"></param>
        private void _DefautPlug(TypePortParam TypePort)
        {                                    
            // Each value is a type name followed by its assembly name ("Namespace.Type,Assembly").
            // Calling this again overwrites whatever was set for that port type.
            Assembly[(int)TypePort].Ticket = "ImpressionDirect.Ticket.TicketEpson,ImpressionDirect";
            Assembly[(int)TypePort].BandCaisse = "ImpressionDirect.BandeCaisse.BandeCaisseEpson,ImpressionDirect";
            Assembly[(int)TypePort].Tiroir = "ImpressionDirect.Tiroir.TiroirEpson,ImpressionDirect";
            Assembly[(int)TypePort].Cheque = "ImpressionDirect.Cheque.ChequeEpson,ImpressionDirect";
            Assembly[(int)TypePort].Facturette = "ImpressionDirect.Facturette.FacturetteEpson,ImpressionDirect";
            Assembly[(int)TypePort].Z = "ImpressionDirect.Z.ZEpson,ImpressionDirect";
            Assembly[(int)TypePort].MessageTiroir = "ImpressionDirect.BandeCaisse.MessageTiroirEpson,ImpressionDirect";
            Assembly[(int)TypePort].FondCaisse = "ImpressionDirect.BandeCaisse.MessageFondCaisseEpson,ImpressionDirect";
            Assembly[(int)TypePort].RemiseBanque = "ImpressionDirect.BandeCaisse.MessageRemiseBanqueEpson,ImpressionDirect";
            Assembly[(int)TypePort].Aveugle = "ImpressionDirect.BandeCaisse.MessageRBAveugle,ImpressionDirect";            
            Assembly[(int)TypePort].DebutTicket = "ImpressionDirect.Ticket.DebutTicket,ImpressionDirect";
            Assembly[(int)TypePort].Bon = "ImpressionDirect.Ticket.PBon,ImpressionDirect";
            Assembly[(int)TypePort].BonCD = "ImpressionDirect.Ticket.PBonCD,ImpressionDirect";            
            Assembly[(int)TypePort].EditSaisieBarre = "ImpressionDirect.SaisieBar.EditSaisieBarre,ImpressionDirect";
            Assembly[(int)TypePort].EtiquetteBons = "ImpressionDirect.Eltron.EltronBon, ImpressionDirect";
            Assembly[(int)TypePort].EtiquetteClient = "ImpressionDirect.Eltron.EltronCli, ImpressionDirect";
            Assembly[(int)TypePort].EtiquetteCarteInterne= "ImpressionDirect.Eltron.EltronCarteInterne, ImpressionDirect";
            Assembly[(int)TypePort].EditionDesVente = "ImpressionDirect.Edition.EditionDesVente, ImpressionDirect";
            Assembly[(int)TypePort].MessageDefectueux = "ImpressionDirect.Edition.EMessageDefectueux, ImpressionDirect";
            Assembly[(int)TypePort].TestImpressionTicket = "ImpressionDirect.Ticket.TestImpressionTicket, ImpressionDirect";
            Assembly[(int)TypePort].TestImpressionEltron = "ImpressionDirect.Eltron.TestImpressionEltron, ImpressionDirect";
            Assembly[(int)TypePort].TicketCartePrePayer = "ImpressionDirect.Ticket.TicketCartePrePayer, ImpressionDirect";
        }        
    }
    /// <summary>
    /// One plug-in type name per print job. Each field is empty until ParamPort fills it with its
    /// defaults.
    /// </summary>
    public class AssemblyPort
    {
        /// <summary>
        /// Quelle Dll pour l'impression.
        /// </summary>
        /// <remarks>
        /// Par défaut, Ticket en mode Epson
        /// </remarks>
        public string Ticket = "";
        /// <summary>
        /// Quelle Dll pour l'impression d'une bande de caisse
        /// </summary>
        public string BandCaisse = "";
        /// <summary>
        /// Quelle Dll pour l'impression sur le tiroir caisse.
        /// </summary>
        public string Tiroir = "";
        /// <summary>
        /// Quelle Dll pour l'impression d'un chèque
        /// </summary>
        public string Cheque = "";
        /// <summary>
        /// Quelle Dll pour l'impression d'une facturette Z.
        /// </summary>
        public string Facturette = "";
        /// <summary>
        /// Quelle Dll pour l'impression d'un bon Z.
        /// </summary>
        public string Z = "";
        /// <summary>
        /// Quelle Dll pour l'impression d'un message sur le tiroir caisse.
        /// </summary>
        public string MessageTiroir = "";
        /// <summary>
        /// Quelle Dll pour l'impression du message Fond Caisse sur le tiroir caisse.
        /// </summary>
        public string FondCaisse = "";
        /// <summary>
        /// Quelle Dll pour l'impression du message Remise Banque sur le tiroir caisse.
        /// </summary>
        public string RemiseBanque = "";
        /// <summary>
        /// Quelle Dll pour l'impression du message au verso du tiroir caisse.
        /// </summary>
        public string Aveugle = "";
        /// <summary>
        /// Quelle plugin pour dans le début d'un ticket.
        /// </summary>
        public string DebutTicket = "";
        /// <summary>
        /// Quelle Plugin pour l'impression des bons.
        /// </summary>
        public string Bon = "";
        /// <summary>
        /// Quelle plugin pour l'impression des bons cadeaux.
        /// </summary>
        public string BonCD = "";        
        /// <summary>
        /// Edition de saisie barre
        /// </summary>
        public string EditSaisieBarre = "";
                /// <summary>
        /// Etiquettes de code barres pour les bons résultant de la commande (messages pour bons concernant des produits 
        /// mis en trop court stock)
        /// </summary>
        public string EtiquetteBons = "";
        /// <summary>
        /// Etiquettes de code barres pour les cartes fidelite (avantages promotionnels automatiques dont la génération de SaisieCarteInterne)
        /// </summary>
        public string EtiquetteClient = "";
        /// <summary>
        /// Etiquettes de code barres pour les cartes privilege (avantages de type carte interne donc SaisieCarte)
        /// </summary>
        public string EtiquetteCarteInterne = "";
        /// <summary>
        /// These fields have no summary; they hold type names in the same format as the others and
        /// are empty by default.
        /// </summary>
        public string EditionDesVente = "";
        public string MessageDefectueux = "";
        public string TestImpressionTicket = "";
        public string TestImpressionEltron = "";
        public string TicketCartePrePayer = "";
        
    }

    /// <summary>
    /// Object d'initialisation pour l'impression de clients.
    /// </summary>
    /// <remarks>
    /// TrieCodePostal permet la selection des clients par code postal
    /// </remarks>
    public class OptionClients
    {
        public bool TrieCodePostal = false;
        public string IN_No_Carte = "";
        /// <summary>
        /// Quantity defaults to 1.
        /// </summary>
        public int Qte = 1;

        #region Constructeurs
        public OptionClients()
        {
        }
        /// <summary>
        /// Depending on the constructor, IN_No_Carte holds either the value passed in or a whole
        /// SELECT statement.
        /// </summary>
        public OptionClients(string IN_No_Carte) : this()
        {
            this.IN_No_Carte = IN_No_Carte;            
        }
        public OptionClients(Filters.FilterComponent FilterComponent, bool TrieCodePostal) : this()
        {
            // The filter text is appended verbatim as the WHERE clause of the member query. An
            // empty filter selects every member.
            string Filter = FilterComponent.SQLFilter;            
            StringBuilder SQl = new StringBuilder();
            // Returns one card per member. array_accum gathers that member's card numbers in the
            // subquery's order, and [1] keeps the first, since PostgreSQL arrays start at 1.
            SQl.Append("SELECT (array_accum(tmp.no_carte) :: bigint[])[1] ");
            SQl.Append("FROM");
            SQl.Append("(");
                SQl.Append("SELECT c.no_carte, no_membre ");
                SQl.Append("FROM carte AS c ");
                // Only cards with quarantaine = 0 are kept.
                SQl.Append("WHERE c.quarantaine = 0 AND c.no_membre IN((");
                SQl.Append("SELECT no_membre FROM membre");
                    if (Filter != "")
                    {
                        SQl.Append(" WHERE ");
                        SQl.Append(Filter);
                    }
                SQl.Append(")) ");
                // The earliest validity date comes first, then the earliest issue. A card without
                // a validity date sorts after every dated card of the same member.
                SQl.Append("ORDER BY no_membre, COALESCE(c.date_validite, '3999-12-31') ASC,  c.date_emit");
            SQl.Append(") AS tmp ");
        SQl.Append("GROUP BY tmp.no_membre");            
            IN_No_Carte = SQl.ToString();
        }
        #endregion
    }
    /// <summary>
    /// Classe qui encapsule la sérialisation des options.
    /// </summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(Port.TOptionRS232))]
    [System.Xml.Serialization.XmlInclude(typeof(Port.TOptionUSB))]
    [System.Xml.Serialization.XmlInclude(typeof(Port.TOptionLPT))]
    [System.ComponentModel.TypeConverter(typeof(TemplateObjet.ParamsControl.TypeParametre.TypeConverterXml<SerialiseurOption>))]
    public class SerialiseurOption : TemplateObjet.SerializableXml<SerialiseurOption>
    {        
        #region Paramètres
        /// <summary>
        /// Null by default. The XmlInclude attributes let the serializer read and write the RS232,
        /// USB and LPT subclasses through this base-typed field.
        /// </summary>
        public TOptionPort OptionPort = null;        
        #endregion

        #region Constructeurs
        public SerialiseurOption()
        {
        }
        public SerialiseurOption(TOptionPort OptionPort)
        {
            this.OptionPort = OptionPort;
        }

        /// <summary>
        /// Returns a new object on each call, so a caller can change it without affecting other
        /// callers.
        /// </summary>
        public static SerialiseurOption Default
        {
            get { return new SerialiseurOption(new TOptionPort()) ; }
        }

        /// <summary>
        /// Card-terminal default: COM4, 9600 baud, 7 data bits, even parity, 1 stop bit, no
        /// handshake. A new object is returned on each call.
        /// </summary>
        public static SerialiseurOption DefaultTPE
        {
            get { 
                TOptionRS232 Options = new TOptionRS232();
                Options.BaudRate = 9600;
                Options.DataBits = 7;
                Options.Handshake = System.IO.Ports.Handshake.None;
                Options.Parity = System.IO.Ports.Parity.Even;
                Options.PortName = "COM4";
                Options.StopBits = System.IO.Ports.StopBits.One;
                return new SerialiseurOption(Options);
            }
        }
        #endregion
    }
    /// <summary>
    /// Gère les option pour un port RS232
    /// </summary>
    [System.Serializable]
    public class TOptionRS232 : TOptionPort 
    {
        #region Param:Public:get/set
        /// <summary>
        /// Nom du port
        /// </summary>
        public string PortName = "COM1";
        /// <summary>
        /// Baud Rate.
        /// </summary>
        public int BaudRate = 9600;
        /// <summary>
        /// Parité.
        /// </summary>
        public System.IO.Ports.Parity Parity;
        /// <summary>
        /// Nombre de données par trame.
        /// </summary>
        public int DataBits = 8;
        /// <summary>
        /// Nombre de bit de stop.
        /// </summary>
        public System.IO.Ports.StopBits StopBits = System.IO.Ports.StopBits.One;
        /// <summary>
        /// Flux des données.
        /// </summary>
        public System.IO.Ports.Handshake Handshake;
        #endregion
        #region Ctor
        /// <summary>
        /// Parity and Handshake keep their zero values, Parity.None and Handshake.None, unless set.
        /// </summary>
        public TOptionRS232() : base()
        {
            TypeDePort = TypeDePort.RS232;
        }
        #endregion
        #region Methodes Publics TOptionPort
        public override IPort CreatePort()
        {
            return new RS232(this);
        }
        /// <summary>
        /// Always true for RS232, since Param opens a settings dialog.
        /// </summary>
        public override bool IsParametrage
        {
            get { return true; }
        }
        public override string ParamToString()
        {
            // TimeOut comes from the base TOptionPort.
            return LoadResources.LoadPack.StringFormat("Port {0} Baud {1} Parité {2} Bits {3} BitStop {4} Flux {5} TimeOut {6}",
                PortName, BaudRate, Parity, DataBits, StopBits, Handshake,TimeOut);
        }
        public override void Param(Form Parent)
        {            
            SaisieParamRS232 Saisie = new SaisieParamRS232(this);
            // Relays the dialog's ApresParentReactive event through the base class, so listeners
            // on this option are told when the parent becomes active again.
            Saisie.ApresParentReactive += new EventHandler(s_ApresParentReactive);
            Saisie.ShowOwned(Parent);
        }

        void s_ApresParentReactive(object sender, EventArgs e)
        {
            base.OnApresParentReactive();
        }
        #endregion
        public override TypePortParam TypePortParam
        {
            get { return TypePortParam.rs232; }
        }
    }
    /// <summary>
    /// Option d'impression des bons de commande internes
    /// </summary>
    public class OptionBons
    {        
        /// <summary>
        /// Quantity defaults to 0, and Ligne stays null until assigned.
        /// </summary>
        public int Qte = 0;        
        public System.Collections.Generic.List<string> Ligne;

        public List<EditionsSpec.Etiquettes.InfoEtiquetteEltron> EtiquetteDataLoaded;
        public EditionsSpec.Etiquettes.SortEtiquettesStock[] SortEtiquettesStock;
        public RepCommon.TypeBon TypeBon;
        public bool Intercalaire;
        /// <summary>
        /// Créée une instance de la classe OptionBons pour génération à partir d'un travail impression préparé
        /// </summary>
        /// <param name="Travail"></param>
        /// <returns></returns>
        public static OptionBons CreateFromTravailImpressionPreparee(EditionsSpec.TravailPrepare.TravailImpressionPreparee Travail)
        {
            // Copies only EltronData and TypeBon. SortEtiquettesStock stays null, Intercalaire
            // stays false and the filters stay empty.
            OptionBons options = new OptionBons();
            options.EtiquetteDataLoaded = Travail.EltronData;
            options.TypeBon = Travail.TypeBon;
            return options;
        }
        public static OptionBons CreateFromConfigurationPlanche(EditionsSpec.Etiquettes.ConfigurationPlanche Planche)
        {
            OptionBons options = new OptionBons();
            options.SortEtiquettesStock = Planche.SortingStock;
            options.TypeBon = Planche.TypeBon;
            options.XmlFilter = Planche.XMLFilter;
            // True when the Intercalaire flag is set in CalculOptions. The bit test still works
            // when other flags are combined with it.
            options.Intercalaire = (Planche.CalculOptions & RepCommon.PlancheEtiquettesOptions.EtiquetteSeparation) != 0;
            return options;
        }
        /// <summary>
        /// These strings default to empty, not null.
        /// </summary>
        public string No_Etiquette = "";
        public string NoFiltreMarque = "";
        public string XmlFilter = ""; 
    }

}
