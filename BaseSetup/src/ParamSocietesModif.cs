/*
 * Edits one row of the societe table in a record form whose base class calls these hooks. On
 * creation the country is preset and the cheque-payee lock is opened; for an existing row
 * ReceiptSQLData copies the positional SqlData array into the controls. CheckData tells whether
 * the fields are acceptable, and the three Instruction methods turn the controls back into add,
 * update or delete instructions. _OldOrdre is recorded while loading, so InstructionUpdate can
 * attach a log entry whenever the cheque payee has changed.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Browse;
using GestionBase;
using LoadResources;
using Parametre;
using RepCommon;
using RepCommon.Constantes;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionBase.Utilitaire;
using RepGestionBase.Utilitaire.MessageLog;
using TemplateObjet;
using MelnoBex;
using ObnoTor;

namespace BaseSetup {
    public partial class ParamSocietesModif : TemplateRecord.RecordSQLObject
    {
        /// <summary>
        /// Payee text as loaded by ReceiptSQLData; InstructionUpdate compares the current text
        /// against it to detect a change.
        /// </summary>
        private string _OldOrdre = "";

        public ParamSocietesModif()
        {
            this.InitializeComponent();
        }

        protected override string GetSQLTableName() { return "societe"; }

        protected override RepPriorities GetOpPriority() { return RepPriorities.Medium; }

        protected override void OnOpeningCreation()
        {
            // The user's default country is set before base.OnOpeningCreation runs.
            avPays1.Choix = CurrentUser.Params.Comportement.PaysDefaut;

            base.OnOpeningCreation();
            // On creation the lock that the designer ties to schemaTextOrdre and the
            // Modif_OrdreCheque right is switched off, shown as open and disabled.
            vbVerrou1.Verification = false;
            vbVerrou1.Checked = true;
            vbVerrou1.Enabled = false;
        }

        protected override string GetTitleOnCreate() { return "Création d'une société".Translate(); }

        protected override string GetTitleOnUpdate() { return "Modification d'une société".Translate(); }

        protected override void ReceiptSQLData( string[] SqlData )
        {
            base.ReceiptSQLData( SqlData );
            // The trailing index comments count from 2, so SqlData[k] is the column noted as Index
            // k+2; for example SqlData[1] is NOM, which is appended to the group title here.
            vGroupMain.Text += " " + SqlData[1];
            avPays1.Choix = SqlData[ 0 ];                                 // Index 2 : PAYS 
            vTextBoxRaisonSociale.Text = SqlData[ 1 ];                    // Index 3 : NOM
            vTextBoxAdr1.Text = SqlData[ 2 ];                             // Index 4 : ADRESSE1
            vTextBoxAdr2.Text = SqlData[ 3 ];                             // Index 5 : ADRESSE2
            vTextBoxAdr3.Text = SqlData[ 4 ];                             // Index 6 : ADRESSE3
            vTextBoxCP.Text = SqlData[ 5 ];                               // Index 7 : CODE_POSTAL
            vTextBoxVille.Text = SqlData[ 6 ];                            // Index 8 : VILLE
            avPhoneTel.Number = SqlData[ 7 ];                             // Index 9 : TEL
            avPhoneFax.Number = SqlData[ 8 ];                             // Index 10 : FAX
            // If SqlData[9] cannot be converted to a date, the end-of-year date falls back to the
            // current date and time instead of aborting the load.
            try //Index 11 DATE D'EXE
            {
                avDateFinEx.Date = Convert.ToDateTime( SqlData[ 9 ] );    
            } 
            catch
            {
                avDateFinEx.Date = DateTime.Now;
            }
            vTextBoxSiret.Text = SqlData[ 10 ];                             // Index 12 : SIRET
            schemaTextOrdre.Text = SqlData[ 11 ];                           // Index 13 : ORDRECHEQUE
            _OldOrdre = SqlData[ 11 ];                                      //conservation de l'ancien ordre des chéques
            // Unlike the date, this conversion is not guarded, so a non-numeric value throws here.
            diaporama1.NoDiaporama = Convert.ToInt64( SqlData[ 12 ] );            // Index 14 : NO_DIAPORAMA
            schemaTextBoxEmail.Text = SqlData[ 13 ];                        // Index 15 : MAIL1
            schemaTextBoxSiteInternet.Text = SqlData[ 14 ];                 //Index 16 : WEB1
        }

        protected override bool CheckData()
        {
            bool result = true;
            // An empty name marks the field with a hotspot, but the country check still runs, so
            // both problems can be flagged in one pass.
            if (vTextBoxRaisonSociale.Text == "")
            {
                new VCtrlHotSpot( vTextBoxRaisonSociale, 150994945 );
                result = false;
            }
            if ( !avPays1.CheckMustExist( true ) ) {
                result = false;
            }
            return result;
        }

        protected override Instruction InstructionAdd()
        {
            // Arguments follow the same order as the loaded columns, with the slideshow number
            // turned back into a string last.
            return GestionBase.Add.Societe( avPays1.Choix, vTextBoxRaisonSociale.Text, vTextBoxAdr1.Text, vTextBoxAdr2.Text, vTextBoxAdr3.Text, vTextBoxCP.Text, 
                vTextBoxVille.Text, avPhoneTel.Number, avPhoneFax.Number, avDateFinEx.Date, vTextBoxSiret.Text, 
                schemaTextOrdre.Text, schemaTextBoxEmail.Text, schemaTextBoxSiteInternet.Text, Convert.ToString( diaporama1.NoDiaporama ) );
        }

        protected override Instruction InstructionUpdate( string reference )
        {
            Instruction pInstruction = GestionBase.Update.Societe( avPays1.Choix, vTextBoxRaisonSociale.Text, vTextBoxAdr1.Text, vTextBoxAdr2.Text, vTextBoxAdr3.Text, 
                vTextBoxCP.Text, vTextBoxVille.Text, avPhoneTel.Number, avPhoneFax.Number, avDateFinEx.Date, vTextBoxSiret.Text, 
                schemaTextOrdre.Text, schemaTextBoxEmail.Text, schemaTextBoxSiteInternet.Text, Convert.ToString( diaporama1.NoDiaporama ), reference );
            
            // For example, a payee changed from "Dupont" to "Durand" adds a log insert carrying
            // old and new payee, company reference and name. It is appended to the update's own
            // instruction list.
            if ( _OldOrdre != schemaTextOrdre.Text )
            {
                var msg = new RepGestionBase.Utilitaire.MessageLog.MsgLogin.MsgOrdre { NewOrdre = schemaTextOrdre.Text, No_Societe = reference, OldOrdre = _OldOrdre, RaisonSociale = vTextBoxRaisonSociale.Text};
                // The message must be stored on vbVerrou1.MsgLogin before it is serialised to XML
                // for the Message field.
                vbVerrou1.MsgLogin.Msg = msg;
                var log = new InstInsToLog(DateTime.Today, LienSGBDM.SGBDM.Replicateur.CurrentToken.NoMagasin, LienSGBDM.SGBDM.Replicateur.CurrentToken.CodeCaisse, TypeLogApplicatif.Login,
                    new Field("Datetime", StringSQL.FormatSQLDateTime(DateTime.UtcNow)), new Field("type", "0" ), new Field("TypeMessage", "2" ),
                    new Field( "Message", new MsgSerialliseur( vbVerrou1.MsgLogin ).ToXml()) );

                pInstruction.Instructions.Add( log );
            }
            return pInstruction;
        }

        protected override Instruction InstructionDelete( string reference, string Quarantaine )
        {
            // The quarantine argument is passed through unchanged.
            return GestionBase.Delete.Societe( reference, Quarantaine );
        }
    }
}
