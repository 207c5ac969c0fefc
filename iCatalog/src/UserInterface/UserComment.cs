/*
 * Edits one customer review stored in si_userrating as a record form. The constructor lays out a
 * label for the author and rating, a title box, a multi-line text box and a published check box.
 * SqlSelect fetches the review row together with the author's name, and ReceiptSQLData copies its
 * columns into the controls by position. InstructionUpdate writes the three editable values back
 * for the given reference, and InstructionDelete turns removal into a quarantine instruction on
 * the same table.
 */
using System;
using System.Windows.Forms;
using MelnoBex;
using LoadResources;
using RepGestionBase.Replication;

namespace iCatalog
{
    /// <summary>
    /// Fiche d'un avis client (TypeFormSaisie de la liste ListeUserRating, "Modération des avis
    /// clients") : l'avis laissé sur le site (si_userrating : titre, texte, note) est relu,
    /// corrigé au besoin et publié ou retiré du site (published).
    /// </summary>
    public class UserComment : TemplateRecord.RecordSQLObject
    {
        /// <summary>
        /// Read-only line, filled on load with the author's surname, first name and rating; no
        /// input control is tied to it and nothing from it is written back.
        /// </summary>
        private VLabel vLabelClient;
        private VLabel vLabelLibelle;
        private VTextBox vTextBoxLibelle;
        private VLabel vLabelAvis;
        private VTextBox vTextBoxAvis;
        private VCheckBox vCheckBoxPublie;

        public UserComment()
        {
            vLabelClient = new VLabel();
            vLabelLibelle = new VLabel();
            vTextBoxLibelle = new VTextBox();
            vLabelAvis = new VLabel();
            vTextBoxAvis = new VTextBox();
            vCheckBoxPublie = new VCheckBox();
            SuspendLayout();
            vLabelClient.Location = new System.Drawing.Point(8, 8);
            vLabelClient.Size = new System.Drawing.Size(400, 17);
            vLabelLibelle.Location = new System.Drawing.Point(8, 34);
            vLabelLibelle.Size = new System.Drawing.Size(80, 17);
            vLabelLibelle.Text = "Titre :";
            vTextBoxLibelle.Location = new System.Drawing.Point(90, 31);
            vTextBoxLibelle.Name = "vTextBoxLibelle";
            vTextBoxLibelle.Size = new System.Drawing.Size(318, 20);
            vLabelAvis.Location = new System.Drawing.Point(8, 60);
            vLabelAvis.Size = new System.Drawing.Size(80, 17);
            vLabelAvis.Text = "Avis :";
            vTextBoxAvis.Location = new System.Drawing.Point(90, 57);
            vTextBoxAvis.Multiline = true;
            vTextBoxAvis.Name = "vTextBoxAvis";
            vTextBoxAvis.Size = new System.Drawing.Size(318, 120);
            vCheckBoxPublie.Location = new System.Drawing.Point(90, 183);
            vCheckBoxPublie.Name = "vCheckBoxPublie";
            vCheckBoxPublie.Size = new System.Drawing.Size(318, 20);
            vCheckBoxPublie.Text = "Avis publié sur le site";
            Controls.Add(vLabelClient);
            Controls.Add(vLabelLibelle);
            Controls.Add(vTextBoxLibelle);
            Controls.Add(vLabelAvis);
            Controls.Add(vTextBoxAvis);
            Controls.Add(vCheckBoxPublie);
            IdTable = "no_si_userrating";
            Name = "UserComment";
            Size = new System.Drawing.Size(420, 215);
            // The column order here fixes the indexes that ReceiptSQLData reads: 0 title, 1 text,
            // 2 published, 3 rate, 4 surname, 5 first name. The LEFT JOIN keeps reviews that have
            // no matching membre row.
            SqlSelect = "ur.libelle, ur.avis, ur.published, ur.rate, membre.nom, membre.prenom FROM si_userrating AS ur LEFT JOIN membre ON (membre.no_membre = ur.no_membre)";
            ResumeLayout(false);
        }

        /// <summary>
        /// Same table name as the one that InstructionUpdate and InstructionDelete write to.
        /// </summary>
        protected override string GetSQLTableName()
        {
            return "si_userrating";
        }

        protected override string GetTitleOnUpdate()
        {
            return LoadPack.Translate("Modération d'un avis client");
        }

        /// <summary>
        /// Calls the base first, then fills each control from the SqlSelect column at its fixed
        /// index.
        /// </summary>
        protected override void ReceiptSQLData(string[] SqlDatas)
        {
            base.ReceiptSQLData(SqlDatas);
            vTextBoxLibelle.Text = SqlDatas[0];
            vTextBoxAvis.Text = SqlDatas[1];
            // Any nonzero published value ticks the box; a non-numeric value makes Convert.ToInt32
            // throw.
            vCheckBoxPublie.Checked = Convert.ToInt32(SqlDatas[2]) != 0;
            // La note est enregistrée telle que le site l'envoie (077 SOAPRequestUserRating).
            vLabelClient.Text = LoadPack.StringFormat("{0} {1} : {2}", SqlDatas[4], SqlDatas[5], SqlDatas[3]);
        }

        /// <summary>
        /// Writes only the title, the text and the published flag, so the rating and the member
        /// stay as stored; the check box becomes 1 or 0 through Convert.ToInt32(bool).
        /// </summary>
        protected override Instruction InstructionUpdate(string reference)
        {
            return new InstructionUpdate("si_userrating", new Field[] {
                new Field("libelle", vTextBoxLibelle.Text),
                new Field("avis", vTextBoxAvis.Text),
                new Field("published", Convert.ToInt32(vCheckBoxPublie.Checked)) }, reference);
        }

        protected override Instruction InstructionDelete(string reference, string Quarantaine)
        {
            // Comme les autres fiches : "0" met l'avis en quarantaine, sinon il est supprimé.
            return new InstructionQuarantaine("si_userrating", reference, Quarantaine != "0" ? RepCommon.TypeQuarantaine.RAF : RepCommon.TypeQuarantaine.Enable);
        }
    }
}
