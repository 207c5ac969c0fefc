/*
 * Edits one entremisebanque row through the RecordSQLObject lifecycle. InitializeComponent binds
 * the form to the table and its SqlSelect, ReceiptSQLData fills the controls from a read row, and
 * CheckData validates. _Champs feeds the same field list to both insert and update, while deletion
 * is delegated to GestionBase.Delete. A list of remisebanque numbers passed as browse context is
 * kept in _NoRemiseBanques. After the write, each of those lines is pointed at the active
 * reference in one replicated batch, and then the list is cleared.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using LienSGBDM;
using LienSGBDM.UIs;
using LoadResources;
using MelnoBex;
using ObnoTor;
using RepGestionBase;
using RepGestionBase.Replication;
using TemplateRecord;
using DesignProgress;

namespace GestionVte.RemiseBanque
{
    /// <summary>
    /// Fiche d'une remise en banque (entremisebanque) : libellé, date et code de remise. Ouverte
    /// par la liste des remises (ParamRemiseBanque, TypeFormSaisie) et, en création, par la saisie
    /// des remises (SaisieRemiseBanque) avec pour contexte les numéros des lignes remisebanque
    /// saisies : une fois l'entête créée, ces lignes lui sont rattachées (no_entremisebanque).
    /// </summary>
    public class ParamRemiseBanqueModif : RecordSQLObject
    {
        private VGroupBox vGroupBox1;
        private VLabel vLabelLibelle;
        private SchemaTextBox vLibelle;
        private VLabel vLabelDate;
        private AvDateNull vDate;
        private VLabel vLabelCode;
        private SchemaTextBox vCodeRemise;
        private VLabel vLabelCompte;
        /// <summary>
        /// Bank account picker bound to the CompteBanque table; its Choix carries the
        /// no_comptebanque value both read and written.
        /// </summary>
        private RenraLix.AvRechFile avCompte;

        /// <summary>Lignes remisebanque à rattacher à la remise créée.</summary>
        private List<string> _NoRemiseBanques = new List<string>();

        public ParamRemiseBanqueModif()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The column order in SqlSelect must match the indexes ReceiptSQLData reads: 0 libelle, 1
        /// date, 2 code_remise, 3 no_comptebanque. The date and account controls have no Champs
        /// binding and are filled by hand.
        /// </summary>
        private void InitializeComponent()
        {
            this.vGroupBox1 = new VGroupBox();
            this.vLabelLibelle = new VLabel();
            this.vLibelle = new SchemaTextBox();
            this.vLabelDate = new VLabel();
            this.vDate = new AvDateNull();
            this.vLabelCode = new VLabel();
            this.vCodeRemise = new SchemaTextBox();
            this.vLabelCompte = new VLabel();
            this.avCompte = new RenraLix.AvRechFile();
            this.vGroupBox1.SuspendLayout();
            base.SuspendLayout();
            this.vGroupBox1.BackColor = Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vLabelLibelle);
            this.vGroupBox1.Controls.Add(this.vLibelle);
            this.vGroupBox1.Controls.Add(this.vLabelDate);
            this.vGroupBox1.Controls.Add(this.vDate);
            this.vGroupBox1.Controls.Add(this.vLabelCode);
            this.vGroupBox1.Controls.Add(this.vCodeRemise);
            this.vGroupBox1.Controls.Add(this.vLabelCompte);
            this.vGroupBox1.Controls.Add(this.avCompte);
            this.vGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new Size(324, 138);
            this.vGroupBox1.Text = "Remise en banque";
            this.vLabelLibelle.Location = new Point(6, 20);
            this.vLabelLibelle.Name = "vLabelLibelle";
            this.vLabelLibelle.Size = new Size(120, 16);
            this.vLabelLibelle.Text = "&Libellé";
            this.vLibelle.Champs = "libelle";
            this.vLibelle.FileSchema = this.TableSchema;
            this.vLibelle.Location = new Point(130, 19);
            this.vLibelle.Name = "vLibelle";
            this.vLibelle.Size = new Size(180, 20);
            this.vLibelle.TabIndex = 1;
            this.vLabelDate.Location = new Point(6, 48);
            this.vLabelDate.Name = "vLabelDate";
            this.vLabelDate.Size = new Size(120, 16);
            this.vLabelDate.Text = "&Date";
            this.vDate.Location = new Point(130, 46);
            this.vDate.Name = "vDate";
            this.vDate.Size = new Size(180, 20);
            this.vDate.TabIndex = 3;
            this.vLabelCode.Location = new Point(6, 76);
            this.vLabelCode.Name = "vLabelCode";
            this.vLabelCode.Size = new Size(120, 16);
            this.vLabelCode.Text = "&Code de remise";
            this.vCodeRemise.Champs = "code_remise";
            this.vCodeRemise.FileSchema = this.TableSchema;
            this.vCodeRemise.Location = new Point(130, 74);
            this.vCodeRemise.Name = "vCodeRemise";
            this.vCodeRemise.Size = new Size(180, 20);
            this.vCodeRemise.TabIndex = 5;
            this.vLabelCompte.Location = new Point(6, 104);
            this.vLabelCompte.Name = "vLabelCompte";
            this.vLabelCompte.Size = new Size(120, 16);
            this.vLabelCompte.Text = "C&ompte bancaire";
            this.avCompte.Location = new Point(130, 102);
            this.avCompte.Name = "avCompte";
            this.avCompte.Size = new Size(180, 21);
            this.avCompte.TabIndex = 7;
            this.avCompte.TableToUse = RenraLix.AvRechFile.table.CompteBanque;
            base.Controls.Add(this.vGroupBox1);
            base.IdTable = "no_entremisebanque";
            base.Name = "ParamRemiseBanqueModif";
            base.Size = new Size(324, 138);
            base.SqlSelect = "libelle, date, code_remise, no_comptebanque FROM entremisebanque";
            this.vGroupBox1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Context: the list of remisebanque numbers read back by SaisieRemiseBanque.
        /// </summary>
        public override void SetBrowseContext(object Data)
        {
            base.SetBrowseContext(Data);
            // Any other context type leaves the current list untouched, so an earlier list remains
            // until OnDataWrited clears it.
            if (Data is List<string>)
                _NoRemiseBanques = (List<string>)Data;
        }

        protected override string GetSQLTableName()
        {
            return "entremisebanque";
        }

        protected override string GetTitleOnCreate()
        {
            return LoadPack.Translate("Création d'une remise en banque");
        }

        protected override string GetTitleOnUpdate()
        {
            return LoadPack.Translate("Mise à jour d'une remise en banque");
        }

        protected override void OnOpeningCreation()
        {
            base.OnOpeningCreation();
            // Creation starts with the date switched on and set to today, whereas a read row with
            // no date switches it off.
            vDate.IsUsed = true;
            vDate.Date = DateTime.Today;
        }

        /// <summary>
        /// SqlData follows SqlSelect: libelle, date, code_remise, no_comptebanque.
        /// </summary>
        protected override void ReceiptSQLData(string[] SqlData)
        {
            base.ReceiptSQLData(SqlData);
            vLibelle.Text = SqlData[0];
            // Null and empty both mean no date, and the control is then left unused so that
            // _Champs sends the nil marker.
            if (SqlData[1] == null || SqlData[1] == "")
                vDate.IsUsed = false;
            else
            {
                vDate.IsUsed = true;
                vDate.Date = RepCommon.StringSQL.FromSQLDateTime(SqlData[1]);
            }
            vCodeRemise.Text = SqlData[2];
            avCompte.Choix = SqlData[3];
        }

        protected override bool CheckData()
        {
            // Failures are collected instead of returning at the first, so an empty label and a
            // bad account are both flagged in one pass.
            bool Valider = true;
            if (vLibelle.Text == "")
            {
                new VCtrlHotSpot(vLibelle, TypeErros.ChampVide);
                Valider = false;
            }
            // The deposit slip (075 RemiseEnBanque) reads the deposit's bank account.
            if (!avCompte.CheckMustExist(true))
                Valider = false;
            return Valider;
        }

        private Fields _Champs()
        {
            Fields fields = new Fields();
            // Label and code are lowercased before storage, so "Caisse A" is written as "caisse
            // a"; the account value is stored as picked.
            fields.Add(new Field("libelle", vLibelle.Text.ToLower()));
            // An unused date is still sent, as "%nil%", so the date field is present in every
            // insert and update.
            if (vDate.IsUsed)
                fields.Add(new Field("date", vDate.Date));
            else
                fields.Add(new Field("date", "%nil%"));
            fields.Add(new Field("code_remise", vCodeRemise.Text.ToLower()));
            fields.Add(new Field("no_comptebanque", avCompte.Choix));
            return fields;
        }

        protected override Instruction InstructionAdd()
        {
            return new InstructionInsert("entremisebanque", _Champs());
        }

        protected override Instruction InstructionUpdate(string reference)
        {
            return new InstructionUpdate("entremisebanque", _Champs(), reference);
        }

        protected override Instruction InstructionDelete(string reference, string Quarantaine)
        {
            // The quarantine argument is passed through unchanged to the shared delete builder.
            return GestionBase.Delete.EntRemiseBanque(reference, Quarantaine);
        }

        /// <summary>
        /// Once the deposit exists, the deposit lines of the context are attached to it.
        /// </summary>
        protected override void OnDataWrited(Traitment WritingTraitment)
        {
            base.OnDataWrited(WritingTraitment);
            // With no attached lines, for instance when the form is opened from the list, the
            // write ends here.
            if (_NoRemiseBanques.Count == 0)
                return;
            Instructions Ins = new Instructions();
            // GetActiveReference gives the key of the header just written, and it becomes the
            // no_entremisebanque value of each line.
            string No_EntRemiseBanque = Convert.ToString(GetActiveReference());
            foreach (string No_RemiseBanque in _NoRemiseBanques)
                Ins.Add(new InstructionUpdate("remisebanque", new Fields() { new Field("no_entremisebanque", No_EntRemiseBanque) }, No_RemiseBanque));
            // All line updates go in one batch under the same traitment as the header write. A
            // non-OK answer throws RepException before Clear, so the lines stay pending.
            RepClient.RepMessage Rep = SGBDM.SendToReplicateur(WritingTraitment, Ins);
            if (Rep.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                throw new RepException(Rep);
            // Clearing stops a later save from the same form from sending the lines again.
            _NoRemiseBanques.Clear();
        }
    }
}
