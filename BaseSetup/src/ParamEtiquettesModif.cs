/*
 * Edits one row of the etiquette table. ReceiptSQLData fills the fields from a row whose columns
 * follow SqlSelect: no_etiquette, libelle, reduction, debut_edition, decalage, xml_def,
 * typeetiquette. The label type then decides which of the three designer buttons are shown and
 * which planche type each one opens. Each button opens an EtiquetteDesigner on the Normal, Solde
 * or Solde2 format held in _Etiquettes, and its callback writes the result back only on OK. Add
 * and Update send the field values together with _Etiquettes serialized to XML.
 */
using System;
using System.Windows.Forms;
using LienSGBDM;
using ObnoTor;
using RepGestionBase;
using logger;
using TemplateRecord;
using LoadResources;
using RepCommon;
using LanveTo;
using GestionBase;
using EditionsSpec.Etiquettes;
using BaseSetup.Etiquettes;
using VReport.Etiquette;
using TemplateObjet;

namespace BaseSetup
{
    public partial class ParamEtiquettesModif : RecordSQLObject
    {
        /// <summary>
        /// Set by the constructor and again by PrepareEtiquette; it is the type that Add and Update
        /// send, so after a load it is the stored type.
        /// </summary>
        private RepCommon.TypeEtiquette _EtiquetteType;
        /// <summary>
        /// Planche types for the three buttons; only Article and Client assign them, so any other
        /// type keeps whatever values they already held.
        /// </summary>
        private PlancheEtiquettes.TypePlanche _PlancheTypeButton1;
        private PlancheEtiquettes.TypePlanche _PlancheTypeButton2;
        private PlancheEtiquettes.TypePlanche _PlancheTypeButton3;

        /// <summary>
        /// Without an argument the form is prepared as an Article label.
        /// </summary>
        public ParamEtiquettesModif()
            : this(TypeEtiquette.Article)
        { }

        /// <summary>
        /// Starts empty so the designer buttons work on a new record; ReceiptSQLData replaces it
        /// when a row is loaded.
        /// </summary>
        private VReport.Etiquette.Etiquettes _Etiquettes = new VReport.Etiquette.Etiquettes();

        public ParamEtiquettesModif(TypeEtiquette EtiquetteType)
        {
            InitializeComponent();
            _EtiquetteType = EtiquetteType;
            // Must come after InitializeComponent, because PrepareEtiquette changes the buttons it
            // creates.
            PrepareEtiquette(EtiquetteType);
        }

        protected override string GetSQLTableName()
        {
            return "etiquette";
        }

        /// <summary>
        /// Shows one button for each name in the type's attribute, up to three, and translates its
        /// caption. For example, two names make buttons 1 and 2 visible and leave button 3 hidden;
        /// names beyond the third are ignored.
        /// </summary>
        protected void PrepareEtiquette(TypeEtiquette typeEtiquette)
        {
            try
            {
                // The ResumeLayout in the finally block keeps layout from staying suspended if the
                // attribute lookup throws.
                this.SuspendLayout();
                _EtiquetteType = typeEtiquette;
                // Cache les boutons inutiles
                buttonEtq1.Visible = false;
                buttonEtq3.Visible = false;
                buttonEtq2.Visible = false;
                // Application de l'attribut
                EtiquetteTypeAttribute myAttr = EtiquetteTypeAttribute.ReturnAttribute(_EtiquetteType);
                // affichage des boutons
                if (myAttr.EtiqNames.Length > 0)
                {
                    buttonEtq1.Visible = true;
                    buttonEtq1.Text = LoadResources.LoadPack.Translate(myAttr.EtiqNames[0]);
                }
                if (myAttr.EtiqNames.Length > 1)
                {
                    buttonEtq2.Visible = true;
                    buttonEtq2.Text = LoadResources.LoadPack.Translate(myAttr.EtiqNames[1]);
                }
                if (myAttr.EtiqNames.Length > 2)
                {
                    buttonEtq3.Visible = true;
                    buttonEtq3.Text = LoadResources.LoadPack.Translate(myAttr.EtiqNames[2]);
                }

                // Article gives the normal button the Article planche and both sale buttons the
                // Solde planche; Client uses Client for the first two buttons and Mailing for the
                // third.
                switch (typeEtiquette)
                {
                    case TypeEtiquette.Article:
                        _PlancheTypeButton1 = PlancheEtiquettes.TypePlanche.Article;
                        _PlancheTypeButton2 = PlancheEtiquettes.TypePlanche.Solde;
                        _PlancheTypeButton3 = PlancheEtiquettes.TypePlanche.Solde;
                        break;
                    case TypeEtiquette.Client:
                        _PlancheTypeButton1 = PlancheEtiquettes.TypePlanche.Client;
                        _PlancheTypeButton2 = PlancheEtiquettes.TypePlanche.Client;
                        _PlancheTypeButton3 = PlancheEtiquettes.TypePlanche.Mailing;
                        break;
                }
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Indices follow the SqlSelect column order: 1 libelle, 2 reduction, 3 debut_edition, 4
        /// decalage, 5 xml_def, 6 typeetiquette.
        /// </summary>
        protected override void ReceiptSQLData(string[] SqlData)
        {
            base.ReceiptSQLData(SqlData);
            // Gestion de l'affichage du titre.
            vGroupMain.Text += " " + SqlData[1];
            vTextBoxLibelle.Text = SqlData[1];
            vNumericUpDownReduc.Value = System.Convert.ToDecimal(SqlData[2]);
            vNumericUpDownDebEdition.Value = System.Convert.ToDecimal(SqlData[3]);
            vNumericUpDownDecalage.Value = System.Convert.ToDecimal(SqlData[4]);
            // An empty xml_def gives a fresh, empty set of formats. XML that fails to load returns
            // null and raises the coded exception instead of keeping a null collection.
            string sd = SqlData[5];
            if (sd.Length > 0)
            {
                _Etiquettes = SerializableXml<VReport.Etiquette.Etiquettes>.LoadFromXML(sd);
                if (_Etiquettes == null)
                    throw new UEG_Exception(0x020000A1, new object[0]);
            }
            else
            {
                _Etiquettes = new VReport.Etiquette.Etiquettes();
            }
            // Re-runs the button setup with the type stored in the row, which overrides the type
            // passed to the constructor.
            PrepareEtiquette((TypeEtiquette)Convert.ToInt32(SqlData[6]));
        }

        /// <summary>
        /// The only rule is a non-empty libelle; when it is empty, VCtrlHotSpot marks the text box
        /// with the message code and the save is refused.
        /// </summary>
        protected override bool CheckData()
        {
            bool _Result = true;
            if (vTextBoxLibelle.Text == "") 
            {
                new VCtrlHotSpot(vTextBoxLibelle, 0x09000001);
                _Result = false;
            }
            return _Result;
        }

        protected override RepGestionBase.Replication.Instruction InstructionAdd()
        {
            // The numeric fields are sent through ValueDouble, not the decimal Value.
            return Add.Etiquette(vTextBoxLibelle.Text, vNumericUpDownReduc.ValueDouble, vNumericUpDownDebEdition.ValueDouble, vNumericUpDownDecalage.ValueDouble, _Etiquettes.ToXml(), _EtiquetteType);
        }

        protected override RepGestionBase.Replication.Instruction InstructionUpdate(string reference)
        {
            return GestionBase.Update.Etiquette(vTextBoxLibelle.Text, vNumericUpDownReduc.ValueDouble, vNumericUpDownDebEdition.ValueDouble, vNumericUpDownDecalage.ValueDouble, _Etiquettes.ToXml(), _EtiquetteType, reference);
        }

        protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine)
        {
            return Delete.Etiquette(reference, Quarantaine);
        }

        protected override string GetTitleOnCreate()
        {
            return LoadResources.LoadPack.Translate("Création d'une étiquette");
        }

        protected override string GetTitleOnUpdate()
        {
            return LoadResources.LoadPack.Translate("Mise à jour d'une étiquette");
        }

        /// <summary>
        /// If the Solde format has no fields, the designer opens on the Normal format, but its
        /// result is still stored as Solde, so Normal itself is left unchanged.
        /// </summary>
        private void buttonEtq2_Click(object sender, EventArgs e)
        {
            EtiquetteDesigner myEtqDesigner = new EtiquetteDesigner(_PlancheTypeButton2);
            if (_Etiquettes.Solde.Fields.Length == 0)
            {
                // C'est vide, recopie de l'étiquette normal, pour un meilleur départ.
                myEtqDesigner.LoadFormat(_Etiquettes.Normal);
            }
            else
            {
                myEtqDesigner.LoadFormat(_Etiquettes.Solde);
            }
            // A new designer is created on each click, so each handler is attached to a single
            // instance.
            myEtqDesigner.ApresParentReactive += new EventHandler(etiq_designer_ApresParentReactive);
            // The dialog is not modal here; its result arrives through ApresParentReactive rather
            // than as a return value.
            myEtqDesigner.ShowOwned(this.FindForm());
        }

        private void etiq_designer_ApresParentReactive(object sender, EventArgs e)
        {
            // Any result other than OK leaves the stored format as it was.
            if (((EtiquetteDesigner)sender).DialogResult == DialogResult.OK)
            {
                _Etiquettes.Solde = ((EtiquetteDesigner)sender).FormatEtiquette;
            }
        }

        private void buttonEtq1_Click(object sender, EventArgs e)
        {
            EtiquetteDesigner myEtqDesigner = new EtiquetteDesigner(_PlancheTypeButton1);
            myEtqDesigner.LoadFormat(_Etiquettes.Normal);
            myEtqDesigner.ApresParentReactive += new EventHandler(etiq_designer_ApresParentReactive_normal);
            myEtqDesigner.ShowOwned(this.FindForm());
        }
        private void etiq_designer_ApresParentReactive_normal(object sender, EventArgs e)
        {
            if (((EtiquetteDesigner)sender).DialogResult == DialogResult.OK)
            {
                _Etiquettes.Normal = ((EtiquetteDesigner)sender).FormatEtiquette;
            }
        }

        private void buttonEtq3_Click(object sender, EventArgs e)
        {
            EtiquetteDesigner myEtqDesigner = new EtiquetteDesigner(_PlancheTypeButton3);
            // The starting point falls back from Solde2 to Solde to Normal. For example, an empty
            // Solde2 with a filled Solde opens on Solde, and the result is written only to Solde2.
            if (_Etiquettes.Solde2.Fields.Length == 0)
            {
                if (_Etiquettes.Solde.Fields.Length == 0)
                {
                    // C'est vide, recopie de l'étiquette normal, pour un meilleur départ.
                    myEtqDesigner.LoadFormat(_Etiquettes.Normal);
                }
                else
                {
                    myEtqDesigner.LoadFormat(_Etiquettes.Solde);
                }
            }
            else
            {
                myEtqDesigner.LoadFormat(_Etiquettes.Solde2);
            }
            myEtqDesigner.ApresParentReactive += new EventHandler(etiq_designer_ApresParentReactive_2mSolde);
            myEtqDesigner.ShowOwned(this.FindForm());
        }

        private void etiq_designer_ApresParentReactive_2mSolde(object sender, EventArgs e)
        {
            if (((EtiquetteDesigner)sender).DialogResult == DialogResult.OK)
            {
                _Etiquettes.Solde2 = ((EtiquetteDesigner)sender).FormatEtiquette;
            }
        }

        /// <summary>
        /// Always uses the Client planche on the Normal format and shares the normal callback, so
        /// OK overwrites Normal.
        /// </summary>
        private void vButtonClient_Click(object sender, EventArgs e)
        {
            EtiquetteDesigner myEtqDesigner = new EtiquetteDesigner(PlancheEtiquettes.TypePlanche.Client);
            myEtqDesigner.LoadFormat(_Etiquettes.Normal);
            myEtqDesigner.ApresParentReactive += new EventHandler(etiq_designer_ApresParentReactive_normal);
            myEtqDesigner.ShowOwned(this.FindForm());
        }
    }
}
