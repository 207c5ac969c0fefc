/*
 * Asks the replication service for updates, then downloads them and may install them. Each step is
 * a Traitment: its TraitmentProc sends a query and stores the RepMessage in ContextReturnData, and
 * its TraitmentComplete casts that message back and updates vPanelWaiter1. The chain is: Shown
 * starts the search. An OK answer on a master service reveals the choices and the validate button.
 * Clicking validate starts the "DOWNLOAD" request, and an OK download with vRadioButton2 checked
 * starts the "INSTALL" request. Update descriptions parsed from the search answer are kept in a
 * field for the information window.
 */
using System;
using System.Windows.Forms;

using MelnoBex;
using LoadResources;

using ObnoTor;

using TemplateObjet;
using DesignProgress;
using LienSGBDM;
using NetworkLayer;
using NetworkLayer.Comm;
using RepClient;
using RepGestionBase;
using Rensaren.Utilitaires;
using RepCodeAnswer = RepClient.RepMessaging.RepProtocol;

namespace Rensaren.GestionConnexions
{
    public partial class SearchUpdates:VForm
    {
        /// <summary>
        /// Stays null unless an OK search answer deserializes to a non-null value; the information
        /// button is shown only when it is set.
        /// </summary>
        private RepClient.RepMessaging.RensarenUpdatesDescriptions _UpdateDesc;

        public SearchUpdates()
        {
            this.InitializeComponent();
            // Hidden until SearchUpdates_Shown's search completes with a parsable description.
            this.vButtonMajSee.Visible = false;
            // The search starts on Shown, so BeginExecute(this) runs once the dialog is on screen.
            this.Shown+=new EventHandler(SearchUpdates_Shown);
        }

        private void vButtonTemplate1_Click(object sender,EventArgs e)
        {
            this.Close();
        }

        private void SearchUpdates_Shown(object sender,EventArgs e)
        {
            // vPanelWaiter1 and vGroupBox1 share the same location and size (16,80 and 344x201),
            // so the handlers keep only one of them visible at a time.
            this.vPanelWaiter1.Title=LoadResources.LoadPack.Translate("Recherche des mises à jour disponibles, merci de bien vouloir patienter quelques instants...");
            this.vPanelWaiter1.Visible=true;
            this.vPanelWaiter1.ShowProgress=true;

            Traitment Trait=new Traitment();
            Trait.Title=LoadResources.LoadPack.Translate("Recherche de mises à jour...");
            // The search gets 30*1000 = 30000, while download and install each get 120*1000 =
            // 120000.
            Trait.QuietTime=30*1000;
            Trait.TraitmentComplete+=new Traitment.TraitmentCompleteEventHandler(SearchForUpdate_TraitmentComplete);
            Trait.TraitmentProc+=new Traitment.TraitmentEventHandler(SearchForUpdate_TraitmentProc);

            Trait.BeginExecute(this);
        }

        private void SearchForUpdate_TraitmentProc(Traitment Source,ProgressStats Stats)
        {
            // The search query carries no argument; the cast in SearchForUpdate_TraitmentComplete
            // expects this value to be a RepMessage.
            Source.ContextReturnData=SGBDM.Replicateur.Send(Source,VNWPacket.BuildQuery("SEARCHFORUPDATE"));
        }

        /// <summary>
        /// When Error is not null nothing is done, so the panel keeps its waiting title and
        /// ExceptionHandled is left unchanged.
        /// </summary>
        private void SearchForUpdate_TraitmentComplete(Traitment Source,Exception Error,ref bool ExceptionHandled)
        {
            //On a une erreur dans le traitement ?
            if(Error == null)
            {
                RepMessage _Res=(RepMessage)Source.ContextReturnData;
                this.vPanelWaiter1.ShowProgress=false;
                //Mises à jour disponibles
                if(_Res.AnswerCode == RepCodeAnswer.OK)
                {
                    try
                    {
                        // On OK, StrErr carries the XML of the update descriptions. A parse
                        // exception is swallowed, so a bad description only leaves the information
                        // button hidden and the search result is still shown.
                        this._UpdateDesc=SerializableXml<RepClient.RepMessaging.RensarenUpdatesDescriptions>.LoadFromXML(_Res.StrErr);
                        if(this._UpdateDesc != null)
                            this.vButtonMajSee.Visible=true;
                    }
                    catch
                    {
                    }

                    // Only a master replication service gets the download choices. A null
                    // CurrentService is treated like a non-master, which only receives a message
                    // pointing to the supervising service.
                    if(SGBDM.Replicateur.CurrentService != null && SGBDM.Replicateur.CurrentService.IsMasterRep)
                    {
                        this.vPanelWaiter1.Visible=false;
                        this.vPanelWaiter1.Title="";
                        this.vGroupBox1.Visible=true;
                        this.vButtonUpdate.Visible=true;
                    }
                    else
                        this.vPanelWaiter1.Title=LoadResources.LoadPack.Translate("Des mises à jour sont disponibles pour votre produit. Connectez-vous sur votre service de réplication superviseur et lancez à nouveau cette commande pour les obtenir...");
                }
                //aucune maj trouvée
                else if(_Res.AnswerCode == RepCodeAnswer.NoMajFound)
                    this.vPanelWaiter1.Title=LoadResources.LoadPack.Translate("Votre produit est déjà à jour : il ne nécessite pas de mises à jour ou bien aucune mise à jour n'a été trouvée !");
                else//Erreur !
                {
                    this.vPanelWaiter1.Title=LoadResources.LoadPack.Translate("La recherche s'est terminée avec une erreur !");
                    // Any answer code other than OK or NoMajFound is logged as a RepException
                    // built from the answer.
                    logger.RensarenLogs.logs.AddError(new RepException(_Res));

                }
            }
        }

        private void vButtonUpdate_Click(object sender,EventArgs e)
        {
            // The radio buttons are hidden but keep their state, which
            // DownloadUpdate_TraitmentComplete reads once the download finishes.
            this.vButtonUpdate.Visible=false;
            this.vGroupBox1.Visible=false;

            this.vPanelWaiter1.Visible=true;
            this.vPanelWaiter1.ShowProgress=true;
            this.vPanelWaiter1.Title=LoadResources.LoadPack.Translate("Téléchargement des mises à jour en cours...");


            Traitment Trait=new Traitment();
            Trait.Title=LoadResources.LoadPack.Translate("Téléchargement des mises à jour...");
            Trait.QuietTime=120*1000;
            Trait.TraitmentProc+=new Traitment.TraitmentEventHandler(DownloadUpdate_TraitmentProc);
            Trait.TraitmentComplete+=new Traitment.TraitmentCompleteEventHandler(DownloadUpdate_TraitmentComplete);
            

            Trait.BeginExecute(this);
        }

        private void DownloadUpdate_TraitmentProc(Traitment Source,ProgressStats Stats)
        {
            // Same query as the search, with "DOWNLOAD" added as argument.
            Source.ContextReturnData=SGBDM.Replicateur.Send(Source,VNWPacket.BuildQuery("SEARCHFORUPDATE","DOWNLOAD"));
        }

        private void DownloadUpdate_TraitmentComplete(Traitment Source,Exception Error,ref bool ExceptionHandled)
        {
            //On a une erreur dans le traitement ?
            if(Error == null)
            {
                RepMessage _Res=(RepMessage)Source.ContextReturnData;
                //Téléchargement OK
                if(_Res.AnswerCode == RepCodeAnswer.OK)
                {
                    // vRadioButton2 starts checked from the designer, so installing right after
                    // download is the default. Choosing vRadioButton1 stops after the download and
                    // leaves installation to the next restart of the replication service.
                    if(this.vRadioButton2.Checked)
                    {
                        this.vPanelWaiter1.Title=LoadResources.LoadPack.Translate("Installation des mises à jour, vous allez être déconnecté !");
                        // The install Traitment is started from inside the download completion
                        // handler, so installation only begins after an OK download answer.
                        // ShowProgress is left on.
                        Traitment Trait=new Traitment();
                        Trait.Title=LoadResources.LoadPack.Translate("Installation des mises à jour...");
                        Trait.QuietTime=120*1000;
                        Trait.TraitmentProc+=new Traitment.TraitmentEventHandler(InstallUpdate_TraitmentProc);
                        Trait.TraitmentComplete+=new Traitment.TraitmentCompleteEventHandler(InstallUpdate_TraitmentComplete);


                        Trait.BeginExecute(this);
                    }
                    else
                    {
                        this.vPanelWaiter1.ShowProgress=false;
                        this.vPanelWaiter1.Title=LoadResources.LoadPack.Translate("Les mises à jour ont été téléchargées, elles seront installées lors du prochain redémarrage de votre service de réplication...");
                    }
                }
                //aucune maj trouvée
                else if(_Res.AnswerCode == RepCodeAnswer.NoMajFound)
                    this.vPanelWaiter1.Title=LoadResources.LoadPack.Translate("Votre produit est déjà à jour : il ne nécessite pas de mises à jour ou bien aucune mise à jour n'a été trouvée !");
                else//Erreur !
                {
                    this.vPanelWaiter1.Title=LoadResources.LoadPack.Translate("Il s'est produit une erreur lors du téléchargement !");
                    logger.RensarenLogs.logs.AddError(new RepException(_Res));

                }
            }
        }

        private void InstallUpdate_TraitmentProc(Traitment Source,ProgressStats Stats)
        {
            // Same query with "INSTALL" as argument.
            Source.ContextReturnData=SGBDM.Replicateur.Send(Source,VNWPacket.BuildQuery("SEARCHFORUPDATE","INSTALL"));
        }

        private void InstallUpdate_TraitmentComplete(Traitment Source,Exception Error,ref bool ExceptionHandled)
        {
            //On a une erreur dans le traitement ?
            if(Error == null)
            {
                // On OK nothing is changed, so the panel keeps the install title and its progress
                // display.
                RepMessage _Res=(RepMessage)Source.ContextReturnData;
                //Installation OK
                if(_Res.AnswerCode == RepCodeAnswer.OK)
                {
                }
                else//Erreur !
                {
                    // On failure, progress stops, an error title is shown and the answer is
                    // logged.
                    this.vPanelWaiter1.ShowProgress=false;
                    this.vPanelWaiter1.Title=LoadResources.LoadPack.Translate("Il s'est produit une erreur lors du téléchargement !");
                    logger.RensarenLogs.logs.AddError(new RepException(_Res));
                }
            }
        }

        private void vButtonMajSee_Click(object sender,EventArgs e)
        {
            // The window is owned by this dialog and receives _UpdateDesc, which is non-null
            // whenever this button is visible.
            UpdateSeeDescription See=new UpdateSeeDescription();
            See.Owner=this;
            See.ShowUpdates(this._UpdateDesc);
            See.ShowOwned();
        }
    }
}
