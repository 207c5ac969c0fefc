/*
 * Edits one tax group row of groupe_taxe through a single label field. The overrides supply the
 * table name, window titles and replication priority, check that the label is filled, and turn the
 * label into add, update or delete instructions.
 */
namespace BaseSetup
{
    using ObnoTor;
    using Browse;
    using GestionBase;
    using LienSGBDM.UIs;
    using LoadResources;
    using System;
    using System.Windows.Forms;
    using RepCommon.Constantes;
    using RepGestionBase.Replication;
    using TemplateRecord;
    using MelnoBex;

    public partial class ParamGroupe_TaxeModif : RecordSQLObject
    {
        public ParamGroupe_TaxeModif()
        {
            this.InitializeComponent();
        }

        protected override void OnOpeningCreation()
        {
            base.OnOpeningCreation();
        }

        protected override string GetSQLTableName()
        {
            return "groupe_taxe";
        }

        protected override string GetTitleOnCreate()
        {
            return LoadPack.Translate("Création d'un groupe de taxe");
        }

        protected override string GetTitleOnUpdate()
        {
            return LoadPack.Translate("Création d'un groupe de taxe");
        }

        protected override RepPriorities GetOpPriority()
        {
            return RepPriorities.High;
        }

        protected override void ReceiptSQLData(string[] SqlData)
        {
            base.ReceiptSQLData(SqlData);
            // SqlSelect reads gt.no_groupe_taxe then gt.libelle, so SqlData[1] is the label; it is
            // appended to the group box caption, e.g. "Groupe taxe TVA".
            this.vGroupMain.Text = this.vGroupMain.Text + " " + SqlData[1];
            this.vTextBoxLibelle.Text = SqlData[1];
        }

        protected override bool CheckData()
        {
            Boolean result = true;

            // Validation fails only on an empty label; whitespace-only text passes, and the hot
            // spot marks the text box.
            if (this.vTextBoxLibelle.Text == "")
            {
                new VCtrlHotSpot(vTextBoxLibelle, 150994945);
                result = false;
            }

            return result;
        }

        protected override Instruction InstructionAdd()
        {
            return Add.Groupe_Taxe(vTextBoxLibelle.Text);
        }

        protected override Instruction InstructionUpdate(string reference)
        {
            return GestionBase.Update.Groupe_Taxe(vTextBoxLibelle.Text, reference);
        }

        protected override Instruction InstructionDelete(string reference, string Quarantaine)
        {
            // The row reference and the Quarantaine value are passed to the delete instruction
            // unchanged.
            return Delete.Groupe_Taxe(reference, Quarantaine);
        }
    }
}
