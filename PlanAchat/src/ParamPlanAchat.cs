/*
 * Edits one entplan row. ReceiptSQLData spreads the selected columns over the controls, and
 * _Champs gathers them back into fields for insert and update. Each level is stored as one
 * integer: _CocheNiveau turns it into check marks and _Niveau rebuilds it as a bitwise OR of the
 * checked items. The product filter is stored as the XML text held by frontPlan.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GestionBase;
using LienSGBDM.UIs;
using LoadResources;
using MelnoBex;
using ObnoTor;
using RenraLix;
using RepCommon;
using RepGestionBase.Replication;
using TemplateRecord;

namespace PlanAchat
{
    /// <summary>
    /// Header of a purchase plan (table entplan), opened by the PlanDAchat list through its
    /// TypeFormSaisie: label, collection planned and collection of reference, the detail and
    /// entry levels (ElementDeSaisie flags read by SaisiePLan, InfoPlan and the server's
    /// InstPlantAchat) and the product filter (filtrexml, on modele m, critmod c, article a).
    /// A new plan is a draft (maj 0); SaisieAuto and the server move it on.
    /// </summary>
    public class ParamPlanAchat : RecordSQLObject
    {
        private VGroupBox vGroupMain;
        private VLabel vLabelLibelle;
        private SchemaTextBox vTextBoxLibelle;
        private VLabel vLabelCollection;
        private AvCollection avCollection;
        private VLabel vLabelCollectionRef;
        private AvCollection avCollectionRef;
        private VLabel vLabelDetail;
        private VCheckedListBox vNiveauDetail;
        private VLabel vLabelSaisie;
        private VCheckedListBox vNiveauSaisie;
        private ExtractionWindow.FiltersControl vFiltre;
        private ExtractionWindow.FrontEndFilterComponent frontPlan;

        public ParamPlanAchat()
        {
            InitializeComponent();
            // Both level lists get the same items in the same enum order. Aucun is left out
            // because, as a zero flag, checking it would add nothing to the OR in _Niveau.
            foreach (ElementDeSaisie Element in Enum.GetValues(typeof(ElementDeSaisie)))
            {
                if (Element == ElementDeSaisie.Aucun)
                    continue;
                vNiveauDetail.Items.Add(Element);
                vNiveauSaisie.Items.Add(Element);
            }
            // Gives the filter component the tables and the aliases m, c and a that filtrexml is
            // written against.
            this.frontPlan.FilterQuery("FROM modele AS m, critmod AS c, article AS a");
        }

        private void InitializeComponent()
        {
            this.vGroupMain = new VGroupBox();
            this.vLabelLibelle = new VLabel();
            this.vTextBoxLibelle = new SchemaTextBox();
            this.vLabelCollection = new VLabel();
            this.avCollection = new AvCollection();
            this.vLabelCollectionRef = new VLabel();
            this.avCollectionRef = new AvCollection();
            this.vLabelDetail = new VLabel();
            this.vNiveauDetail = new VCheckedListBox();
            this.vLabelSaisie = new VLabel();
            this.vNiveauSaisie = new VCheckedListBox();
            this.vFiltre = new ExtractionWindow.FiltersControl();
            this.frontPlan = new ExtractionWindow.FrontEndFilterComponent();
            this.vGroupMain.SuspendLayout();
            base.SuspendLayout();
            this.vGroupMain.BackColor = Color.Transparent;
            this.vGroupMain.Controls.Add(this.vLabelLibelle);
            this.vGroupMain.Controls.Add(this.vTextBoxLibelle);
            this.vGroupMain.Controls.Add(this.vLabelCollection);
            this.vGroupMain.Controls.Add(this.avCollection);
            this.vGroupMain.Controls.Add(this.vLabelCollectionRef);
            this.vGroupMain.Controls.Add(this.avCollectionRef);
            this.vGroupMain.Controls.Add(this.vLabelDetail);
            this.vGroupMain.Controls.Add(this.vNiveauDetail);
            this.vGroupMain.Controls.Add(this.vLabelSaisie);
            this.vGroupMain.Controls.Add(this.vNiveauSaisie);
            this.vGroupMain.Location = new Point(0, 0);
            this.vGroupMain.Name = "vGroupMain";
            this.vGroupMain.Size = new Size(420, 250);
            this.vGroupMain.TabIndex = 0;
            this.vGroupMain.TabStop = false;
            this.vGroupMain.Text = "Plan d'achats";
            this.vLabelLibelle.Location = new Point(6, 20);
            this.vLabelLibelle.Name = "vLabelLibelle";
            this.vLabelLibelle.Size = new Size(130, 16);
            this.vLabelLibelle.Text = "&Libellé";
            this.vTextBoxLibelle.Champs = "libelle";
            this.vTextBoxLibelle.FileSchema = this.TableSchema;
            this.vTextBoxLibelle.Location = new Point(140, 19);
            this.vTextBoxLibelle.Name = "vTextBoxLibelle";
            this.vTextBoxLibelle.Size = new Size(270, 20);
            this.vTextBoxLibelle.TabIndex = 1;
            this.vLabelCollection.Location = new Point(6, 47);
            this.vLabelCollection.Name = "vLabelCollection";
            this.vLabelCollection.Size = new Size(130, 16);
            this.vLabelCollection.Text = "&Collection";
            this.avCollection.HideCheckBox = true;
            this.avCollection.Location = new Point(140, 45);
            this.avCollection.Name = "avCollection";
            this.avCollection.Size = new Size(270, 21);
            this.avCollection.TabIndex = 3;
            this.vLabelCollectionRef.Location = new Point(6, 74);
            this.vLabelCollectionRef.Name = "vLabelCollectionRef";
            this.vLabelCollectionRef.Size = new Size(130, 16);
            this.vLabelCollectionRef.Text = "Collection de &référence";
            this.avCollectionRef.HideCheckBox = true;
            this.avCollectionRef.Location = new Point(140, 72);
            this.avCollectionRef.Name = "avCollectionRef";
            this.avCollectionRef.Size = new Size(270, 21);
            this.avCollectionRef.TabIndex = 5;
            this.vLabelDetail.Location = new Point(6, 100);
            this.vLabelDetail.Name = "vLabelDetail";
            this.vLabelDetail.Size = new Size(200, 16);
            this.vLabelDetail.Text = "Niveau de &détail";
            this.vNiveauDetail.CheckOnClick = true;
            this.vNiveauDetail.Location = new Point(6, 118);
            this.vNiveauDetail.Name = "vNiveauDetail";
            this.vNiveauDetail.Size = new Size(200, 124);
            this.vNiveauDetail.TabIndex = 7;
            this.vLabelSaisie.Location = new Point(212, 100);
            this.vLabelSaisie.Name = "vLabelSaisie";
            this.vLabelSaisie.Size = new Size(200, 16);
            this.vLabelSaisie.Text = "Niveau de &saisie";
            this.vNiveauSaisie.CheckOnClick = true;
            this.vNiveauSaisie.Location = new Point(212, 118);
            this.vNiveauSaisie.Name = "vNiveauSaisie";
            this.vNiveauSaisie.Size = new Size(200, 124);
            this.vNiveauSaisie.TabIndex = 9;
            this.vFiltre.ExtractComponent = this.frontPlan;
            this.vFiltre.Location = new Point(0, 256);
            this.vFiltre.Name = "vFiltre";
            this.vFiltre.QuarantaineDisabled = true;
            this.vFiltre.Size = new Size(420, 205);
            this.vFiltre.TabIndex = 10;
            this.frontPlan.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.No;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.Controls.Add(this.vGroupMain);
            base.Controls.Add(this.vFiltre);
            base.IdTable = "no_entplan";
            base.Name = "ParamPlanAchat";
            base.Size = new Size(420, 461);
            base.SqlSelect = "no_entplan, libelle, no_collection, no_collectionref, niveaudetail, niveausaisie, filtrexml FROM entplan";
            this.vGroupMain.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        protected override string GetSQLTableName()
        {
            return "entplan";
        }

        protected override void ReceiptSQLData(string[] SqlData)
        {
            base.ReceiptSQLData(SqlData);
            // SqlData follows the SqlSelect column order.
            this.vTextBoxLibelle.Text = SqlData[1];
            this.avCollection.Choix = SqlData[2];
            this.avCollectionRef.Choix = SqlData[3];
            _CocheNiveau(this.vNiveauDetail, (ElementDeSaisie)Convert.ToInt32(SqlData[4]));
            _CocheNiveau(this.vNiveauSaisie, (ElementDeSaisie)Convert.ToInt32(SqlData[5]));
            // A null filtrexml becomes an empty string.
            this.frontPlan.XMLFilter = SqlData[6] ?? "";
        }

        private static void _CocheNiveau(CheckedListBox Liste, ElementDeSaisie Niveau)
        {
            // An item is checked only when all of its flags are set in Niveau. With Niveau 3,
            // items of value 1 and 2 are checked and an item of 4 is not.
            for (int i = 0; i < Liste.Items.Count; i++)
            {
                ElementDeSaisie Element = (ElementDeSaisie)Liste.Items[i];
                Liste.SetItemChecked(i, (Niveau & Element) == Element);
            }
        }

        private static ElementDeSaisie _Niveau(CheckedListBox Liste)
        {
            // With nothing checked, the result stays Aucun.
            ElementDeSaisie Niveau = ElementDeSaisie.Aucun;
            foreach (object Element in Liste.CheckedItems)
                Niveau |= (ElementDeSaisie)Element;
            return Niveau;
        }

        protected override RepCommon.Constantes.RepPriorities GetOpPriority()
        {
            return RepCommon.Constantes.RepPriorities.High;
        }

        protected override bool CheckData()
        {
            // Both checks always run, so both controls can be marked in the same pass. The
            // collection of reference is not required.
            bool result = true;
            if (this.vTextBoxLibelle.Text == "")
            {
                new VCtrlHotSpot(this.vTextBoxLibelle, 150994945);
                result = false;
            }
            // An empty choice or -1 counts as no collection chosen.
            if (this.avCollection.Choix == "" || this.avCollection.Choix == "-1")
            {
                new VCtrlHotSpot(this.avCollection, 150994945);
                result = false;
            }
            return result;
        }

        protected override string GetTitleOnCreate()
        {
            return LoadPack.Translate("Création d'un plan d'achats");
        }

        protected override string GetTitleOnUpdate()
        {
            return LoadPack.Translate("Mise à jour d'un plan d'achats");
        }

        /// <summary>
        /// Shared by insert and update, so both write the same six columns.
        /// </summary>
        private Field[] _Champs()
        {
            return new Field[] {
                new Field("libelle", this.vTextBoxLibelle.Text),
                new Field("no_collection", this.avCollection.Choix),
                new Field("no_collectionref", this.avCollectionRef.Choix),
                new Field("niveaudetail", (int)_Niveau(this.vNiveauDetail)),
                new Field("niveausaisie", (int)_Niveau(this.vNiveauSaisie)),
                new Field("filtrexml", this.frontPlan.XMLFilter)
            };
        }

        protected override Instruction InstructionAdd()
        {
            Fields Champs = new Fields();
            foreach (Field Champ in _Champs())
                Champs.Add(Champ);
            // Only creation sets maj. An update leaves the stored state unchanged.
            Champs.Add(new Field("maj", 0));
            return new InstructionInsert("entplan", Champs);
        }

        protected override Instruction InstructionUpdate(string reference)
        {
            return new RepGestionBase.Replication.InstructionUpdate("entplan", _Champs(), reference);
        }

        protected override Instruction InstructionDelete(string reference, string Quarantaine)
        {
            return Delete.EntPlan(reference, Quarantaine);
        }
    }
}
