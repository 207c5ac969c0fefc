using System;
using System.Collections.Generic;
using GestionBase.ClassWrite;
using System.Windows.Forms;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using Port.Params;
using System.Reflection;

namespace Port
{
    /// <summary>
    /// Base for the print port settings. On its own it has no usable port: CreatePort gives null
    /// and IsParametrage is false, so every print method returns at once. A port type enables
    /// printing by overriding IsParametrage, CreatePort and TypePortParam together.
    /// </summary>
    [Serializable]
    public class TOptionPort : AutoObject
    {
        public int TimeOut = 1000;
        /// <summary>
        /// Type de l'imprimante utilisée TypeDePort
        /// </summary>
        public TypeDePort TypeDePort;

        /// <summary>
        /// Evènement : Subscribe
        /// </summary>
        public event EventHandler ApresParentReactive;
        /// <summary>
        /// Crée le port à partir du paramétrage
        /// </summary>
        /// <returns></returns>
        public virtual IPort CreatePort()
        {
            // Null here. The print methods only call this after IsParametrage is true, so a
            // subclass that enables printing must return a real port.
            return null;
        }
        /// <summary>
        /// Ce port est-il paramétrable et activ
        /// </summary>
        public virtual bool IsParametrage
        {
            get
            {
                // False turns every print method below into a no-op. Overriding this to true
                // without also overriding TypePortParam makes those methods throw.
                return false;
            }
        }

        /// <summary>
        /// retour le tring comprenant le port imprimante et les paramètres associés
        /// </summary>
        /// <returns>string : Port + Param</returns>
        public virtual string ParamToString()
        {
            // The text goes through the translation pack, so the returned string depends on the
            // loaded language.
            return LoadResources.LoadPack.Translate("Aucun paramètre spécifique");
        }

        /// <summary>
        /// Affiche les paramètres du port imprimante
        /// </summary>
        /// <param name="Parent">Form :Représente le parent modal</param>
        public virtual void Param(Form Parent)
        {
        }
        /// <summary>
        /// Evénement raise du parent
        /// </summary>
        protected void OnApresParentReactive()
        {
            // Raised with this option object as sender and no extra data. Nothing happens when
            // there are no subscribers.
            if (ApresParentReactive != null)
            {
                ApresParentReactive(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Impression d'un ticket
        /// </summary>
        /// <param name="LigVte">Nouvelle vente</param>
        /// <param name="OptionVente">Paramètre</param>
        /// <param name="Source">Zone de notifiaction dans la barre d'état</param>
        public virtual void PrintTicket(TLigVte LigVte, OptionVente OptionVente, ProgressTraitment Source)
        {
            // An unconfigured port prints nothing and reports no error. This guard also stops the
            // base TypePortParam, which throws, from being read.
            if (!IsParametrage) return;
            // The handler type name comes from the shared table, indexed by this port's kind.
            // Type.GetType returns null for a name it cannot resolve, and CreateInstance then
            // throws. The created type must implement IEditPort, or the cast fails.
            IEditPort Pr = (IEditPort)Activator.CreateInstance(Type.GetType(ParamPort.OptionPort.Assembly[(int)TypePortParam].Ticket));
            // Each call builds a new handler and a new port, and nothing is reused between jobs.
            // The port is set before Print runs.
            Pr.Port = CreatePort();
            // Source is stored on the handler and also passed as the first argument to Print.
            Pr.Source = Source;
            Pr.Print(Source, LigVte, OptionVente);
        }

        /// <summary>
        /// Impression d'un ticket une carte prépayée
        /// </summary>
        /// <param name="CP_Carte"></param>
        /// <param name="LigVte"></param>
        /// <param name="OptionVente"></param>
        /// <param name="Source"></param>
        public virtual void TicketCartePrePayer(TCP_Carte CP_Carte, TLigVte LigVte, OptionVente OptionVente, ProgressTraitment Source)
        {
            if (!IsParametrage) return;
            IEditPort Pr = (IEditPort)Activator.CreateInstance(Type.GetType(ParamPort.OptionPort.Assembly[(int)TypePortParam].TicketCartePrePayer));
            Pr.Port = CreatePort();
            Pr.Source = Source;
            Pr.Print(Source, CP_Carte, LigVte, OptionVente);
        }
		
        /// <summary>
        /// Impression d'un bande de caisse
        /// </summary>
        /// <param name="LigVte">Nouvelle vente</param>
		/// <param name="OptionVente">Paramètres liés aux ventes</param>
        /// <param name="Source">Zone de notifiaction dans la barre d'état</param>
        public virtual void PrintBandeCaisse(TLigVte LigVte, OptionVente OptionVente, ProgressTraitment Source)
        {
            if (!IsParametrage) return;
            IEditPort Pr = (IEditPort)Activator.CreateInstance(Type.GetType(ParamPort.OptionPort.Assembly[(int)TypePortParam].BandCaisse));
            Pr.Port = CreatePort();
            Pr.Source = Source;
            Pr.Print(Source, LigVte, OptionVente);
        }

        /// <summary>
        /// Impression des chèques de banque
        /// </summary>
        /// <param name="OptionCheque">Paramétrage d'un chèque</param>
        /// <param name="Source">Zone de notifiaction dans la barre d'état</param>
        public virtual void PrintCheque(OptionCheque OptionCheque, ProgressTraitment Source)
        {
            if (!IsParametrage) return;
            IEditPort Pr = (IEditPort)Activator.CreateInstance(Type.GetType(ParamPort.OptionPort.Assembly[(int)TypePortParam].Cheque));
            Pr.Port = CreatePort();
            Pr.Source = Source;
            Pr.Print(Source, OptionCheque);
        }

        /// <summary>
        /// Impression d'un facturette
        /// </summary>
        /// <param name="LigVte">Nouvelle vente</param>
		/// <param name="OptionVente">Paramètres liés aux ventes</param>
        /// <param name="Source">Zone de notifiaction dans la barre d'état</param>
        public virtual void PrintFacturette(TLigVte LigVte, OptionVente OptionVente, ProgressTraitment Source)
        {
            if (!IsParametrage) return;
            IEditPort Pr = (IEditPort)Activator.CreateInstance(Type.GetType(ParamPort.OptionPort.Assembly[(int)TypePortParam].Facturette));
            Pr.Port = CreatePort();
            Pr.Source = Source;
            Pr.Print(Source, LigVte, OptionVente);
        }
        /// <summary>
        /// Impression des Z de caisse
        /// </summary>
        /// <param name="DateDeb">Jour de début de la pèriode a étudier </param>
        /// <param name="DateFin">Jour de fin de la pèriode a étudier </param>
        /// <param name="ListMags">Ou trouve t'on les magasins</param>
        /// <param name="TouteCaisse">Yatil toutes les caisses ?</param>
        /// <param name="CaisseDeb">Code de la 1er caisse</param>
        /// <param name="CaisseFin">Code de la derniere caisse</param>
        /// <param name="RemiseBanque">Faire les remises de banque ?</param>
        /// <param name="Bons">Bons a traiter ?</param>
        /// <param name="Source">Zone de notifiaction dans la barre d'état</param>
        public virtual void PrintZ(DateTime DateDeb, DateTime DateFin, List<string> ListMags, bool TouteCaisse, int CaisseDeb, int CaisseFin, bool RemiseBanque, bool Bons,
            ProgressTraitment Source)
        {
            if (!IsParametrage) return;
            // The period, shop list, till range and the two flags reach the handler in exactly
            // this order.
            IEditPort Pr = (IEditPort)Activator.CreateInstance(Type.GetType(ParamPort.OptionPort.Assembly[(int)this.TypePortParam].Z));
            Pr.Port = CreatePort();
            Pr.Source = Source;
            Pr.Print(Source, DateDeb, DateFin, ListMags, TouteCaisse, CaisseDeb, CaisseFin, RemiseBanque, Bons);
        }

        /// <summary>
        /// Ouvrir le tiroir
        /// </summary>
        /// <param name="Source">Zone de notifiaction dans la barre d'état</param>
        public virtual void OpenTiroir(ProgressTraitment Source)
        {
            if (!IsParametrage) return;
            IEditPort Pr = (IEditPort)Activator.CreateInstance(Type.GetType(ParamPort.OptionPort.Assembly[(int)this.TypePortParam].Tiroir));
            Pr.Port = CreatePort();
            Pr.Source = Source;
            // Opening the drawer sends no job data; only Source and a null follow.
            Pr.Print(Source, null);
        }
        /// <summary>
        /// Message vide tiroir
        /// </summary>
        /// <param name="Source">Zone de notifiaction dans la barre d'état</param>
        public virtual void PrintMessageTiroir(ProgressTraitment Source)
        {
            if (!IsParametrage) return;
            IEditPort Pr = (IEditPort)Activator.CreateInstance(Type.GetType(ParamPort.OptionPort.Assembly[(int)this.TypePortParam].MessageTiroir));
            Pr.Port = CreatePort();
            Pr.Source = Source;
            Pr.Print(Source, null);
        }
        /// <summary>
        /// Impression d'un fond de caisse
        /// </summary>
        /// <param name="Montant">Montant du fond de caisse (Réel)</param>
        /// <param name="Ancien">Montant du fond de caisse actuel</param>
        /// <param name="Monnaies">Ancien</param>
		/// <param name="OptionVente">Paramètres liés aux ventes</param>
        /// <param name="Source">Zone de notifiaction dans la barre d'état</param>
        public virtual void PrintFondCaisse(Decimal Montant, Decimal Ancien, String Monnaies, OptionVente OptionVente, ProgressTraitment Source)
        {
            if (!IsParametrage) return;
            IEditPort Pr = (IEditPort)Activator.CreateInstance(Type.GetType(ParamPort.OptionPort.Assembly[(int)this.TypePortParam].FondCaisse));
            Pr.Port = CreatePort();
            Pr.Source = Source;
            Pr.Print(Source, Montant, Ancien, Monnaies, OptionVente);
        }

        /// <summary>
        /// Impression de la remise en banque
        /// </summary>
        /// <param name="Montant">Montant du fond de caisse (Réel)</param>
        /// <param name="Ancien">Montant du fond de caisse actuel</param>
        /// <param name="Monnaies">Ancien</param>
		/// <param name="OptionVente">Paramètres liés aux ventes</param>
        /// <param name="Source">Zone de notifiaction dans la barre d'état</param>
        public virtual void PrintRemiseBanque(Decimal Montant, Decimal Ancien, String Monnaies, OptionVente OptionVente, ProgressTraitment Source)
        {
            if (!IsParametrage) return;
            IEditPort Pr = (IEditPort)Activator.CreateInstance(Type.GetType(ParamPort.OptionPort.Assembly[(int)TypePortParam].RemiseBanque));
            Pr.Port = CreatePort();
            Pr.Source = Source;
            Pr.Print(Source, Montant, Ancien, Monnaies, OptionVente);
        }

        /// <summary>
        /// Début d'un ticket
        /// </summary>
        /// <param name="Source">Zone de notifiaction dans la barre d'état</param>
        public virtual void DebutTicket(ProgressTraitment Source)
        {
            if (!IsParametrage) return;
            IEditPort Pr = (IEditPort)Activator.CreateInstance(Type.GetType(ParamPort.OptionPort.Assembly[(int)this.TypePortParam].DebutTicket));
            Pr.Port = CreatePort();
            Pr.Source = Source;
            // An empty argument array is sent, so the start-of-ticket job carries no data beyond
            // Source.
            Pr.Print(Source, new Object[] {});
        }
        /// <summary>
        /// Edition aveugle
        /// </summary>
        /// <param name="Montant">Montant du fond de caisse (Réel)</param>
        /// <param name="Ancien">Montant du fond de caisse actuel</param>
        /// <param name="Monnaies">Ancien</param>
		/// <param name="OptionVente">Paramètres liés aux ventes</param>
        /// <param name="Source">Zone de notifiaction dans la barre d'état</param>
        public virtual void PrintAveugle(Decimal Montant, Decimal Ancien, String reglement, String Monnaies, OptionVente OptionVente, ProgressTraitment Source)
        {
            if (!IsParametrage) return;
            IEditPort Pr = (IEditPort)Activator.CreateInstance(Type.GetType(ParamPort.OptionPort.Assembly[(int)TypePortParam].Aveugle));
            Pr.Port = CreatePort();
            Pr.Source = Source;
            Pr.Print(Source, Montant, Ancien, reglement, Monnaies, OptionVente);
        }
        /// <summary>
        ///  Edition du Bon
        /// </summary>
        /// <param name="Bon">Bon impacté</param>
        /// <param name="Membre">Membre contenant les infos clients</param>
        /// <param name="OptionsBon">Option du bon</param>
		/// <param name="OptionVente">Paramètres liés aux ventes</param>
        /// <param name="Source">Zone de notifiaction dans la barre d'état</param>
        public virtual void PrintBon(TBon Bon, TMembre Membre, TemplateObjet.ParamsControl.TypeParametre.OptionsBon OptionsBon, OptionVente OptionVente, ProgressTraitment Source)
        {
            if (!IsParametrage) return;
            IEditPort Pr = (IEditPort)Activator.CreateInstance(Type.GetType(ParamPort.OptionPort.Assembly[(int)TypePortParam].Bon));
            Pr.Port = CreatePort();
            Pr.Source = Source;
            Pr.Print(Source, Bon, Membre, OptionsBon, OptionVente);
        }

        /// <summary>
        /// Edition du Bon de Coupon Différé
        /// </summary>
        /// <param name="ModReg">ModReg</param>
        /// <param name="OptionVente">Paramètres liés aux ventes</param>
        /// <param name="Source">Zone de notifiaction dans la barre d'état</param>
        public virtual void PrintBonCD(TModReg ModReg, OptionVente OptionVente, ProgressTraitment Source)
        {
            if (!IsParametrage) return;
            IEditPort Pr = (IEditPort)Activator.CreateInstance(Type.GetType(ParamPort.OptionPort.Assembly[(int)TypePortParam].BonCD));
            Pr.Port = CreatePort();
            Pr.Source = Source;
            Pr.Print(Source, ModReg, OptionVente);
        }
        /// <summary>
        /// Edition de la saisie code à barre
        /// </summary>        
        /// <param name="Source">Zone de notification</param>
        /// <param name="Params">Param de l'edition</param>
        public virtual void PrintSaisieBarre(ProgressTraitment Source, OptionSaisieBarre Params)
        {
            if (!IsParametrage) return;
            IEditPort Pr = (IEditPort)Activator.CreateInstance(Type.GetType(ParamPort.OptionPort.Assembly[(int)this.TypePortParam].EditSaisieBarre));
            Pr.Port = CreatePort();
            Pr.Source = Source;
            Pr.Print(Source, Params);
        }

        /// <summary>
        /// Impression d'étiquettes bons
        /// </summary>
        /// <param name="OptionsBons">Option de l'edition</param>
        /// <param name="Source">Zone de notifiaction dans la barre d'état</param>
        public virtual void PrintEtiquetteBon(OptionBons OptionsBons, ProgressTraitment Source)
        {
            if (!IsParametrage) return;
            IEditPort Pr = (IEditPort)Activator.CreateInstance(Type.GetType(ParamPort.OptionPort.Assembly[(int)this.TypePortParam].EtiquetteBons));
            Pr.Port = CreatePort();
            Pr.Source = Source;
            Pr.Print(Source, OptionsBons);
        }

        /// <summary>
        /// Impression d'une etiquette client ou carte
        /// </summary>
        /// <param name="OptionClients">Option de l'edition</param>
        /// <param name="Source">Zone de notifiaction dans la barre d'état</param>
        public virtual void PrintEtiquetteClient(OptionClients OptionClients, ProgressTraitment Source)
        {
            if (!IsParametrage) return;
            IEditPort Pr = (IEditPort)Activator.CreateInstance(Type.GetType(ParamPort.OptionPort.Assembly[(int)this.TypePortParam].EtiquetteClient));
            Pr.Port = CreatePort();
            Pr.Source = Source;
            Pr.Print(Source, OptionClients);
        }

        /// <summary>
        /// Impression d'une etiquette carte
        /// </summary>
        /// <param name="No_CP_Carte">N° de la carte cadeau interne</param>
        /// <param name="Source">Zone de notifiaction dans la barre d'état</param>
        public virtual void PrintEtiquetteCarteInterne(String No_CP_Carte, ProgressTraitment Source)
        {
            if (!IsParametrage) return;
            IEditPort Pr = (IEditPort)Activator.CreateInstance(Type.GetType(ParamPort.OptionPort.Assembly[(int)this.TypePortParam].EtiquetteCarteInterne));
            Pr.Port = CreatePort();
            Pr.Source = Source;
            Pr.Print(Source, No_CP_Carte);
        }
        /// <summary>
        /// Impression du statistique des ventes
        /// </summary>
        /// <param name="DateDeb">Date de début</param>
        /// <param name="DateFin">Date de fin</param>
        /// <param name="ListMags">List des codes mags</param>
        /// <param name="TouteCaisse">Vrai si toutes les caisses</param>
        /// <param name="CaisseDeb">Code de la 1er caisse</param>
        /// <param name="CaisseFin">Code de la derniere caisse</param>
        /// <param name="EditLibelle">Edition du libellé</param>
        /// <param name="FiltreH">Heure utilisée en filtre</param>
        /// <param name="HeureDeb">Heure de début</param>
        /// <param name="HeureFin">Heure de fin</param>
        /// <param name="FiltreD">Code utilisé en filtre</param>
        /// <param name="CodeDeb">Code Article début ou N° ticket début</param>
        /// <param name="CodeFin">Code Article fin ou N° ticket fin</param>
        /// <param name="Source">Zone de notifiaction dans la barre d'état</param>
        public virtual void EditionDesVente(DateTime DateDeb, DateTime DateFin, List<String> ListMags, bool TouteCaisse, int CaisseDeb, int CaisseFin,
                                            bool EditLibelle, bool FiltreH, DateTime HeureDeb, DateTime HeureFin, bool FiltreD,
                                            long CodeDeb, long CodeFin,
			                                ProgressTraitment Source)
        {
            if (!IsParametrage) return;
            IEditPort Pr = (IEditPort)Activator.CreateInstance(Type.GetType(ParamPort.OptionPort.Assembly[(int)this.TypePortParam].EditionDesVente));
            Pr.Port = CreatePort();
            Pr.Source = Source;
            // Dates, shops, till range, label flag, hour filter and code filter reach the handler
            // in exactly this order. Moving a parameter here means changing the handler to match.
            Pr.Print(Source, DateDeb, DateFin, ListMags, TouteCaisse, CaisseDeb, CaisseFin, EditLibelle, FiltreH, HeureDeb, HeureFin,
                     FiltreD, CodeDeb, CodeFin);
        }
        
        /// <summary>
        /// Message défectueur
        /// </summary>
        /// <param name="Message">Message à afficher</param>
        /// <param name="Code">Code paramétré</param>
        /// <param name="Source">Zone de notifiaction dans la barre d'état</param>
        public virtual void MessageDefectueur(String Message, String Code, ProgressTraitment Source)
        {
            if (!IsParametrage) return;
            IEditPort Pr = (IEditPort)Activator.CreateInstance(Type.GetType(ParamPort.OptionPort.Assembly[(int)this.TypePortParam].MessageDefectueux));
            Pr.Port = CreatePort();
            Pr.Source = Source;
            Pr.Print(Source, Message, Code);
        }
        /// <summary>
        /// Test de l'imprimante ticket
        /// </summary>
        /// <param name="Source">Zone de notifiaction dans la barre d'état</param>
        public virtual void TestImpressionTicket(ProgressTraitment Source)
        {
            if (!IsParametrage) return;
            IEditPort Pr = (IEditPort)Activator.CreateInstance(Type.GetType(ParamPort.OptionPort.Assembly[(int)this.TypePortParam].TestImpressionTicket));
            Pr.Port = CreatePort();
            Pr.Source = Source;
            // The test page takes no data, only an empty argument array.
            Pr.Print(Source, new Object[] { });
        }

        /// <summary>
        /// Test de l'imprimante
        /// </summary>
        /// <param name="Source">Zone de notifiaction dans la barre d'état</param>
        public virtual void TestImpressionEltron(ProgressTraitment Source)
        {
            if (!IsParametrage) return;
            IEditPort Pr = (IEditPort)Activator.CreateInstance(Type.GetType(ParamPort.OptionPort.Assembly[(int)this.TypePortParam].TestImpressionEltron));
            Pr.Port = CreatePort();
            Pr.Source = Source;
            Pr.Print(Source, new Object[] { });
        }

        /// <summary>
        /// Var pour éditer le champs dans le cadre SaisieEtiquette
        /// </summary>
        public virtual TypePortParam TypePortParam
        {
            get
            {
                // The base class has no port kind. This is reached only from print methods after
                // IsParametrage has passed, so any subclass that returns true there must override
                // this.
                throw new Exception(LoadResources.LoadPack.Translate("Vous devez implémenter TypePortParam"));
            }
        }
    }
}
