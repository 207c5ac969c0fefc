/*
 * Dialog that asks for another client of the account and sends a member record to the replicator.
 * Validation checks the chosen client, then starts a background treatment carrying No_Membre and
 * the chosen reference. The treatment reads both client families through a SQL reader, builds the
 * record with ToMembre and sends it, raising an error unless the answer code is 250. The graphic
 * callback marks the dialog OK and closes it.
 */
using System;
using System.Windows.Forms;

using MelnoBex;
using MelnoBex.Templates;
using Filters;

using LienSGBDM;

using Port;

namespace Clients.Carte
{
    public partial class QuelClient : ObnoTor.VForm
    {
        public string No_Membre = "";
        public QuelClient()
        {
            InitializeComponent();
            // Abort is the starting result, so closing the dialog other than through the two
            // buttons reports neither OK nor Cancel.
            this.DialogResult = DialogResult.Abort;
        }

        private void vAnnule_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void vOk_Click(object sender, EventArgs e)
        {
            // Returns with the dialog left open when the typed client fails the existence check.
            if (!avRechFile1.CheckMustExist(true)) return;

            DesignProgress.Traitment T = new DesignProgress.Traitment();
            T.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(Traitment_TraitmentProc);
            T.GraphicProc += new DesignProgress.Traitment.TraitmentEventHandler(Traitment_GraphicProc);

            // Order matters: index 0 is the member number and index 1 the chosen reference, and
            // both handlers below read them by position.
            T.ContextData = new[]
                                {
                                    No_Membre,
                                    avRechFile1.Choix
                                };
            T.BeginExecute(Owner);
        }

        void Traitment_GraphicProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            this.DialogResult = DialogResult.OK;
            Kill();
        }

        void Traitment_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            RepGestionSQL.SQLDirectReader reader = new RepGestionSQL.SQLDirectReader(SGBDM.ListeConnexions);
            reader.ContextData = Source.ContextData;
            reader.RawTraitement += new RepGestionSQL.SQLDirectReader.RawTraitementEventHandler(readall_RawTraitement);
            reader.Execute(Source);

            var l_no_membre = (Source.ContextData as string[])[0];
            var l_no_membre_ref = (Source.ContextData as string[])[1];

            // Index 0 is built from No_Membre and index 1 from the chosen reference, following the
            // order in readall_RawTraitement.
            GestionBase.ClassWrite.TFamilleClient l_cli = (GestionBase.ClassWrite.TFamilleClient)(((object[])reader.ContextReturnDatas)[0]);
            GestionBase.ClassWrite.TFamilleClient l_cli_ref = (GestionBase.ClassWrite.TFamilleClient)(((object[])reader.ContextReturnDatas)[1]);

            RepClient.RepMessage Retour = SGBDM.SendToReplicateur(Source, l_cli.ToMembre(l_no_membre, l_cli_ref));

            // Any answer code other than 250 becomes an exception carrying the replicator message.
            if ((int)Retour.AnswerCode != 250)
                throw new RepGestionBase.RepException(Retour);
        }

        void readall_RawTraitement(RepGestionSQL.SQLDirectReader Reader)
        {
            var l_cli_ref = (Reader.ContextData as string[])[0];
            var l_no_membre = (Reader.ContextData as string[])[1];

            GestionBase.ClassWrite.TFamilleClient CliRef = GestionBase.ClassWrite.TFamilleClient.CreateFamilleClientToMembre(l_cli_ref, Reader);
            GestionBase.ClassWrite.TFamilleClient CliMem = GestionBase.ClassWrite.TFamilleClient.CreateFamilleClientToMembre(l_no_membre, Reader);

            Reader.ContextReturnData = new object[] { CliRef, CliMem };
        }
    }
}
