/*
 * A dialog that lets the user pick another profile, reads that profile's rights with a scalar
 * query, and keeps the text in LoadedRights for the caller. OK first checks that the picker holds
 * an existing entry, then starts the query. The query's data handler fills LoadedRights, and its
 * completion handler closes the form only when the query reported no error.
 */
using System;
using LienSGBDM;
using DesignProgress;

namespace BaseSetup.Profils
{
    internal partial class CopyRights : ObnoTor.VForm
    {
        /// <summary>
        /// Droits lus depuis le profil sélectionné
        /// </summary>
        public string LoadedRights = "";

        public CopyRights()
        {
            InitializeComponent();
        }

        private void vButtonTemplateCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void vButtonTemplateOK_Click(object sender, EventArgs e)
        {
            if (this.avRechFile1.CheckMustExist(true))
            {
                // Single quotes in the chosen profile number are doubled so they stay inside the
                // quoted SQL literal; for example, O'X becomes O''X.
                string noProfil = Convert.ToString((object)this.avRechFile1.Choix).Replace("'", "''");
                SQLReader readRights = new SQLReader(RepGestionSQL.TypeQuery.Scalar, string.Format("SELECT rights FROM profil WHERE no_profil = '{0}'", noProfil));
                readRights.Title = LoadResources.LoadPack.Translate("Lecture des droits du profil");
                readRights.DatasTraitment += new SQLReader.DataTraitmentEventHandler(readRights_DatasTraitment);
                readRights.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(readRights_TraitmentComplete);
                // The query runs after this call returns, so LoadedRights is set later, when
                // DatasTraitment fires, not here.
                readRights.BeginExecute(this, new object[0]);
            }
        }

        private void readRights_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // On error the dialog stays open, so the user can choose another profile or cancel.
            if (Error == null)
                this.Close();
        }

        private void readRights_DatasTraitment(SQLReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
        {
            LoadedRights = Convert.ToString(SqlDataResult.ScalarResult);
        }
    }
}
