/*
 * Closes a sales day once the user confirms, by optionally going through a cash bank-deposit
 * window and then, inside a background Traitment, running the database control, flagging the
 * entvte row as closed and printing the reports chosen in ParamVente. Control goes from Run either
 * straight to _SuiteApresRemiseBanque or, when GestionRemiseBanque is on, through
 * VBVerrou.Autorisation with _ActionFondCaisse as its action. That action opens a deposit window
 * whose ApresParentReactive event leads back to _SuiteApresRemiseBanque. Run stores the form and
 * sale info that every later step reads, so it has to be the entry point.
 */
namespace Ventes.GestionVente {
   using ObnoTor;
   using DesignProgress;
   using EditionsSpec.Brouillard;
   using EditionsSpec.FeuilleJournee;
   using Filters;
   using ImpressionDirect;
   using LienSGBDM;
   using LanveTo;
   using Impressions = LienSGBDM.Impressions;
   using LoadResources;
   using Parametre;
   using quaveZa;
   using RepClient;
   using RepGestionBase;
   using RepGestionBase.Replication;
   using RepGestionBase.Utilitaire;
   using RepGestionBase.Utilitaire.MessageLog;
   using RepGestionBase.Utilitaire.TacheCron;
   using RepGestionSQL;
   using System;
   using System.Collections.Generic;
   using System.Windows.Forms;
   using TemplateObjet;
   using VReport;

   public class FinJournee {

      #region Membres

      /// <summary>
      /// Set only in Run and read by every later step.
      /// </summary>
      private InfoVente _InfoVente;
      private VForm _vForm;
      // Mot de passe de connection du client qui va entrer au niveau de la saisie du fond de caisse (fond de caisse modifiable et non identique de la ventes -> demande un autorisation de l'utilisateur)
      private MsgLogin _MsgLogin = new MsgLogin ();

      #endregion

      #region Constructeurs

      public FinJournee () {
      }

      #endregion

      #region Méthodes

      public void Run ( VForm vForm,InfoVente InfoVente ) {
         this._vForm=vForm;
         this._InfoVente=InfoVente;
         // The default button is Cancel, so pressing Enter does not close the day, and on Cancel
         // nothing at all happens.
         if ( MessageBox.Show (vForm,LoadPack.Translate ( "Après \"la fin de journée\" la journée de ventes ne sera plus modifiable par un poste caisse!\nVoulez-vous continuer?" ),LoadPack.Translate ( "Attention" ),MessageBoxButtons.OKCancel,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button2 )==DialogResult.OK ) {
            if ( ParamVente.OptionVente.GestionRemiseBanque ) {
               // The shared _MsgLogin is passed here and later handed to the deposit window's
               // browse context, so that window receives the same login object used by this
               // authorisation.
               VBVerrou.Autorisation ( JaldaNex.CSTRights.Modif_Fond_Caisse,JaldaNex.CSTRights.Question_Fond_Caisse,vForm,this._MsgLogin,this._ActionFondCaisse );

            } else {
               _SuiteApresRemiseBanque ();
            }

         }
      }

      private void _ActionFondCaisse ( params Object[] Parametre ) {
         // EnAveugle false opens RemiseBanque and true opens RBAvengle. Both branches wire the
         // window the same way.
         if ( !ParamVente.OptionVente.EnAveugle ) {//Remise en banque caisse favorise                  
            RemiseBanque win = new RemiseBanque ();
            VForm vForm = win.CreateRecordWindow ( this._vForm );
            vForm.Owner = this._vForm;
            // This subscription is what continues the day-end once the deposit window is done.
            // Without it, the day would never be closed after a deposit.
            vForm.ApresParentReactive += new EventHandler ( this.Window_ApresParentReactive );
            win.SetBrowseContext ( new object[] {this._InfoVente,this._MsgLogin} );
            win.LoadData ( _InfoVente.No_EntVte );
         } else {// Remise en banque aveugle
            RBAvengle win = new RBAvengle ();
            VForm vForm = win.CreateRecordWindow ( this._vForm );
            vForm.Owner = this._vForm;
            vForm.ApresParentReactive += new EventHandler ( this.Window_ApresParentReactive );
            win.SetBrowseContext ( new object[] {this._InfoVente,this._MsgLogin} );
            win.LoadData ( _InfoVente.No_EntVte );
         }
      }


      /// <summary>
      /// A Cancel result on the deposit window stops the day-end, while any other result continues
      /// it.
      /// </summary>
      private void Window_ApresParentReactive ( object sender,EventArgs e ) {
         // Gestion de la Remise en banque des espèces 
         if ( ( (VForm)sender ).DialogResult!=System.Windows.Forms.DialogResult.Cancel ) {
            _SuiteApresRemiseBanque ();
         }
      }


      private void _SuiteApresRemiseBanque () {
         // Contrôle 
         List<string> listmag = new List<string> ();
         // The list holds only the current store, and the Z ticket and both report filters are
         // limited to it.
         listmag.Add ( this._InfoVente.No_Magasin );
         Traitment TraitmentControl = new Traitment ();
         // These steps run in order inside the Traitment. The control query must finish before the
         // update so that controle holds its result.
         TraitmentControl.TraitmentProc += delegate ( Traitment Source,ProgressStats Stats ) {
            string SqlControl = string.Format ( "SELECT controlevente({0})",this._InfoVente.No_EntVte );
            SQLDirectReader control = new SQLDirectReader ( LienSGBDM.SGBDM.ListeConnexions,SqlControl );
            // If the query returns no row, controle stays empty. If it returns several rows, the
            // last one wins.
            string controle = "";
            control.DatasTraitment += delegate ( SQLDirectReader Reader,SQLReaderResult SqlDataResult ) {
               while ( SqlDataResult.DataReader.Read () ) {
                  controle=SqlDataResult.DataReader.GetString ( 0 );
               }
            };
            control.Execute ( Source );
            // Marks sale header No_EntVte as closed (findejournee = true) and stores the control
            // string with it.
            InstructionUpdate iU = new InstructionUpdate ( "entvte",new Field[] {new Field ( "findejournee",true ),
                  new Field ( "controle",controle )},_InfoVente.No_EntVte );
            // The update is routed through the replicator to this store only. A non-OK answer
            // throws RepException, which skips every print below and reaches TraitmentComplete as
            // Error.
            RepMessage r = LienSGBDM.SGBDM.SendToReplicateur ( Source,iU,new string[] {this._InfoVente.No_Magasin} );
            if ( r.AnswerCode!=RepClient.RepMessaging.RepProtocol.OK ) {
               throw new RepException ( r );
            }

            // Start and end dates are both Date_Vte and both cashbox bounds are Caisse, so the Z
            // covers one day and one cashbox.
            if ( ParamVente.OptionVente.SortieZ ) {
               // Edition du Z
               ParamIDirect.OptionIDirect.PortTicket.PrintZ ( _InfoVente.Date_Vte,_InfoVente.Date_Vte,listmag,false,
                  _InfoVente.Caisse,_InfoVente.Caisse,ParamVente.OptionVente.SortieBanque,ParamVente.OptionVente.Bons,Source );
            }

            if ( ParamVente.OptionVente.SortieBouillard ) {
               // Edition du brouillard
               BrouillardCaisse fj = new BrouillardCaisse ( CurrentUser.Params );
               // Starts with no options, and each enabled setting ORs in its flag. For example,
               // Detailcaisse and ZA4 alone give Details|ZA4.
               CronArgsBrouillard.BrouillardOptions Concert = CronArgsBrouillard.BrouillardOptions.Rien;


               // detail caisse
               if ( ParamVente.OptionVente.Detailcaisse ) {
                  Concert|=CronArgsBrouillard.BrouillardOptions.Details;
               }

               // Detail client
               if ( ParamVente.OptionVente.ClientBrouillard ) {
                  Concert|=CronArgsBrouillard.BrouillardOptions.Client;
               }

               // Detail Za4
               if ( ParamVente.OptionVente.ZA4 ) {
                  Concert|=CronArgsBrouillard.BrouillardOptions.ZA4;
               }

               // Detail Vendeur
               if ( ParamVente.OptionVente.DetailVendeur ) {
                  Concert|=CronArgsBrouillard.BrouillardOptions.Vendeurs;
               }

               // Edition Comptable
               if ( ParamVente.OptionVente.DocComptable ) {
                  Concert|=CronArgsBrouillard.BrouillardOptions.Comptable;
               }
               fj.BrouillardOptions= Concert;
               // Same single-day, single-cashbox, single-store range as the Z ticket.
               fj.Filters= FilterComponent.CreateForEntvte ( LienSGBDM.SGBDM.ListeConnexions,CurrentUser.Params,
                             _InfoVente.Date_Vte,_InfoVente.Date_Vte,false,
                             _InfoVente.Caisse,_InfoVente.Caisse,listmag );
               // The preview is built on the application's main window, not on _vForm.
               Impressions.VReporter.BuildAndPreview ( (VForm)ObnoTor.WindowsManager.Manager.MainWindow,fj,LoadPack.CurrentCulture );
            }// fin du brouillard 

            if ( ParamVente.OptionVente.SortieFeuilleJournee ) {
               // Edition de la feuille de journée
               FeuilleJournee fj = new FeuilleJournee ( CurrentUser.Params );
               // Uses the same filter range as the draft report.
               fj.Filter = FilterComponent.CreateForEntvte ( LienSGBDM.SGBDM.ListeConnexions,Parametre.CurrentUser.Params,
                  _InfoVente.Date_Vte,_InfoVente.Date_Vte,false,
                  _InfoVente.Caisse,_InfoVente.Caisse,listmag );
               Impressions.VReporter.BuildAndPreview ( (VForm)ObnoTor.WindowsManager.Manager.MainWindow,fj,LoadPack.CurrentCulture );
            } // fin de la  feuille de journée 
         };
         // The form is killed only when no error occurred. After an exception, such as a
         // replicator refusal, it stays open.
         TraitmentControl.TraitmentComplete += delegate ( Traitment Source,Exception Error,ref bool ExceptionHandled ) {
            if ( Error==null ) {
               _vForm.Kill ();
            }
         };
         // Starts the work asynchronously with _vForm as owner. Run returns before the control and
         // prints have finished.
         TraitmentControl.BeginExecute ( this._vForm );
      }
      #endregion
   }
}
