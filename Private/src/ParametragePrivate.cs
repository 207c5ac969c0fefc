/*
 * Registers a plugin named "Private" with one barcode-reading entry that wraps PluginCodePrivate.
 * When that entry runs, it reads the search code from the QueVeuxTu context. For a 13-digit
 * numeric code with a valid EAN-13 key, and a client or undetermined action, it looks for a card
 * type whose format prefix matches the code and which is linked to the request's store number. On
 * a match, it opens a client edit window preloaded with the code and card type. When the user
 * validates a record, a client result is added and the completion handler is called. EvPlugIn is
 * raised at the end on every path.
 */
using System;

using System.Windows.Forms;


using PlugIns;
using PlugIns.Addons;
using GestionBase.ClassWrite;
using Ventes;

using TemplateRecord;
using TemplateObjet;

using ObnoTor.VirtualForms;
using Listes;
using Clients;
using LectureCodeBarres;
using ObnoTor;

namespace Private
{
	public class PluginParametrage:Plugin

	{
        public override void SetParamsList(TemplateObjet.ParamsControl.ParamsSet Params)
        {
            base.SetParamsList(Params);
        }

        public override void ApplyParams(TemplateObjet.ParamsControl.ParamsValues Options)
        {
            base.ApplyParams(Options);
        }


        protected    override string        GetSpecificsNeed() 
        { 
            return "Private";
        }

        protected    override int           GetPriority()      
        { 
            return 10000; 
        }

        protected	override string        GetName()         
        { 
            return "Private";
        }

		protected	override PluginEntry[] GetEntries()		
		{
			// A single-entry array: the barcode-reading hook bound to PluginCodePrivate.
			PluginEntry[] A = new PluginEntry [1];

			A[0] = new PluginLectureCode(typeof(PluginCodePrivate));
				
			return A;
		}
	}

    public class PluginCodePrivate : PlugIns.IPluggable
    {
        public PluginCodePrivate()
        {
        }

        #region IPluggable Membres
        LectureCodeBarres.QueVeuxTu _QueVeuxTu;
        

        public void RunPlug(PlugIns.PluginEntry Options, object Param)
        {
            // Param must be a PluginComportementEnvironment whose Context is an object array with
            // the QueVeuxTu at index 0; if not, these casts throw.
            PlugIns.Addons.PluginComportement.PluginComportementEnvironment Environnement = (PlugIns.Addons.PluginComportement.PluginComportementEnvironment)Param;

            _QueVeuxTu = (QueVeuxTu)(((object[])Environnement.Context)[0]);

            String Code = this._QueVeuxTu.ChampRecherche;
            LectureCodeBarres.QueVeuxTu.TAction     Action  = _QueVeuxTu.Action;

            // Three nested checks: length 13, all digits, and a valid EAN-13 check key. For
            // example, a 12-digit code skips the lookup and goes straight to raising EvPlugIn.
            if (Code.Length == 13)
            {
                if (TemplateObjet.API.FormatString.IsNumeric(Code))
                {
                    if (TemplateObjet.API.Ean13.VerificationKey(Code))
                    {
                        if (Action == QueVeuxTu.TAction.Client || Action == QueVeuxTu.TAction.Indeterminer)
                        {
                            //Recherche des cartes qui ont un codebarre d'active
                            String NoTypeCarte = "";

                            // The lock on the shared card type list is held for the whole scan,
                            // including the in-place trimming of FormatCode.
                            lock (Ventes.OVentes.LTypeCartes)
                            {
                                foreach (TTypeCarte OTypeCarte in Ventes.OVentes.LTypeCartes)
                                {
                                    // Only card types with EncodageDefaut off are tested. The
                                    // trimmed FormatCode is stored back, then compared with the
                                    // same number of leading characters of the code. For example,
                                    // format "2501" matches code "2501234567890".
                                    if (!OTypeCarte.OptionCarte.EncodageDefaut)
                                    {
                                        //Supprime les blancs
                                        OTypeCarte.OptionCarte.FormatCode = OTypeCarte.OptionCarte.FormatCode.Trim();
                                        if (OTypeCarte.OptionCarte.FormatCode == Code.Substring(0, OTypeCarte.OptionCarte.FormatCode.Length))
                                        {
                                            // A matching prefix is not enough. The card type also
                                            // needs a CarteMagasin whose No_Magasin equals the
                                            // request's. The first card type that passes both
                                            // checks is used, and the scan stops there.
                                            bool Existe = false;
                                            foreach (TCarteMagasin OCarteMagasin in OTypeCarte.CarteMagasins)
                                            {
                                                if (OCarteMagasin.No_Magasin == this._QueVeuxTu.No_Magasin)
                                                {
                                                    Existe = true;
                                                    break;
                                                }
                                            }

                                            if (Existe)
                                            {
                                                NoTypeCarte = OTypeCarte.No_Interne;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }


                            // An empty NoTypeCarte means no card type matched, so no window opens
                            // and only the event is raised.
                            if (NoTypeCarte != "")
                            {
                                ClientsModif OFormulaireArticle = new ClientsModif();

                                VForm f = OFormulaireArticle.CreateRecordWindow(this._QueVeuxTu.Form);

                                ((Form)f).Owner = this._QueVeuxTu.Form;

                                // Runs when the parent becomes active again after the window. Only
                                // a validated record produces a result: a Client entry whose
                                // No_Membre is the active reference, added to Informations. The
                                // completion handler is then called with Refus false, and its
                                // value after the call is not read.
                                f.ApresParentReactive += delegate(object sender, EventArgs e)
                                {
                                    IBrowseRecordFormTemplate Browse = ((IBrowseRecordFormTemplateContainer)sender).GetContain();
                                    if (Browse.GetIfRecordValidated())
                                    {
                                        QueVeuxTu.RetourClient corOldWithOldId = new QueVeuxTu.RetourClient();
                                        corOldWithOldId.TypeInformation = LectureCodeBarres.QueVeuxTu.TypeInformation.Client;
                                        corOldWithOldId.No_Membre       = Convert.ToString(Browse.GetActiveReference());

                                        _QueVeuxTu.Informations.Add(corOldWithOldId);

                                        if (this._QueVeuxTu.TraitmentCompleteEventHandler != null)
                                        {
                                            bool Refus = false;
                                            this._QueVeuxTu.TraitmentCompleteEventHandler(_QueVeuxTu.Traitment, null, ref Refus);
                                        }
                                    }
                                };

                                ClientsModif mclientsModif = OFormulaireArticle;
                                // Passes the scanned code and the matched card type's No_Interne
                                // to the form as its browse context, before LoadData runs.
                                mclientsModif.SetBrowseContext(new object[] { "2", Code, NoTypeCarte });
                                if (OFormulaireArticle is ClientsModif)
                                {
                                    ClientsModif mClientsModif = OFormulaireArticle as ClientsModif;
                                    mClientsModif.LoadData("");
                                }
                                // NoReturns is set to "Attendre" only when a window was opened; on
                                // every other path it is left as received.
                                Environnement.NoReturns = "Attendre";
                            }
                        }
                    }
                }

            }
            // Raised on every path, whether or not a window was opened.
            if (EvPlugIn != null)
                EvPlugIn(this, EventArgs.Empty);



            

        }


        public event EventHandler EvPlugIn;
        #endregion

    }
}
