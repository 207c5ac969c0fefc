/*
 * Edits one payment card type record in table cp_param. The base class calls CreationTClassWrite
 * or ModificationTClassWrite to get a TCP_Param. DataLoaded then unpacks the record's XML
 * ParamObject into the shared _OptionCP and copies it, with the label, model and store list, into
 * the controls. On save, CheckData validates the input, and Implementation writes the controls
 * back into the same _OptionCP and the record, rebuilds the store rows and reserializes the
 * options. The CheckedChanged and SelectedIndexChanged handlers enable or disable dependent
 * inputs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RepCommon;
using MelnoBex;
using ObnoTor;
using TemplateRecord;
using RepGestionSQL;
using TemplateObjet;
using GestionBase.ClassWrite;
using GestionBase;
using VReport;
using RepGestionBase.Replication;
using GestionBase.Carte;
using LoadResources;

namespace GestionVteBis.Cartepaiement
{
    public partial class ModifTCartePaiement: RecordTClassWrite
    {

        /// <summary>
        /// Record produced by whichever base-class hook ran, creation or modification; both hooks
        /// overwrite it.
        /// </summary>
        TCP_Param _TypeCarte; 
		/// <summary>
		/// Options shared by load and save. A new card type starts from this default instance,
		/// DataLoaded replaces it with the deserialized one, and Implementation mutates it in place
		/// before serializing.
		/// </summary>
		OptionCP _OptionCP = new OptionCP();

		#region Creation de la fenetre
        public ModifTCartePaiement()
        {
            InitializeComponent();

            //Description de l'échéance pour le script;
            vToolTip.SetToolTip(vScriptDate, LoadPack.Translate("<Day> Jour en cours\n<EndDay> Dernier jour du mois en cours\n<Month> Mois en cours\n<Year> Année en cours\n<YearPlus1> Année en cours + 1"));
            // The handlers are called directly because CheckedChanged fires only on a change, so
            // the designer defaults would otherwise keep every dependent control enabled. For
            // example, vBonus starts unchecked, so this disables the bonus dates, percentage and
            // overflow option.
            avComboDateValidite_SelectedIndexChanged(this, EventArgs.Empty);
            vCreat_CheckedChanged(this, EventArgs.Empty);
            vBonus_CheckedChanged(this, EventArgs.Empty);
            vMaxValue_CheckedChanged(this, EventArgs.Empty);
            vRechargeable_CheckedChanged(this, EventArgs.Empty);
			vDefCode_CheckedChanged(this, EventArgs.Empty);
			vPreCode_CheckedChanged(this, EventArgs.Empty);
		}

		#endregion

		protected override string GetSQLTableName()
        {
            return "cp_param";
        }
        protected override TClassWrite CreationTClassWrite()
        {
            _TypeCarte = new TCP_Param();
            return _TypeCarte;
        }
        protected override string GetTitleOnCreate()
        {
            return LoadPack.Translate("Création d'un type de carte de paiement");
        }
        protected override string GetTitleOnUpdate()
        {
            return LoadPack.Translate("Modification d'un type de carte de paiement");
        }
        protected override TClassWrite ModificationTClassWrite(SQLDirectReader LoadingTraitment)
        {
            // _Reference goes through an "as string" cast, so a non-string reference reaches
            // CreateCP_Param as null.
            _TypeCarte = TCP_Param.CreateCP_Param(_Reference as string, LoadingTraitment);
            return _TypeCarte;
        }
        protected override void OnOpeningCreation()
        {
            base.OnOpeningCreation();
            // Pushes the default OptionCP into the controls so a new card type shows those values
            // rather than the designer's.
            _AffectOptionCP();
        }

		protected override bool CheckData()
        {
            // Every rule is evaluated without returning early, so each invalid control gets its
            // own VCtrlHotSpot marker; the result is false if any rule failed.
            bool check = true;
            if (vLibelleCarte.Text == "")
            {
                new VCtrlHotSpot(vLibelleCarte, 150994945);
                check = false;
            }
            // ControlSaisie returning true is treated as an error here, the opposite sense of
            // CheckMustExist below.
            if (avMultiMag1.ControlSaisie(true))
            {
                check = false;
            }
            if (!avModele.CheckMustExist(true))
            {
                check = false;
            }
            // Only the field belonging to the chosen validity mode is required: Fix needs a date
            // script, both relative modes need a day count above zero, and any other mode needs
            // neither.
            switch ((Validite)avComboDateValidite.SelectedItem)
            {
                case Validite.Fix:
                    if (vScriptDate.Text == "")
                    {
                        new VCtrlHotSpot(vScriptDate, 150994945);
                        check = false;
                    }
                    break;
                case Validite.RelativeCreation:
                case Validite.RelativeVente:
                    if (vJours.ValueInt <= 0)
                    {
                        new VCtrlHotSpot(vJours, 150994945);
                        check = false;
                    }
                    break;
            }
            // Order is checked only when both dates are in use; a start on the 10th with an end on
            // the 5th fails. The check runs whether or not vBonus is ticked.
            if (avDateDeb.IsUsed && avDateFin.IsUsed && avDateDeb.Date > avDateFin.Date)
            {
                new VCtrlHotSpot(avDateDeb, 150994952);
                check = false;
            }
            // Percentage and maximum amount must be positive only while their checkbox is ticked;
            // their designer minimum is 0, so an untouched field fails.
            if (vBonus.Checked && vNumericP100.Value <= 0)
            {
                new VCtrlHotSpot(vNumericP100, 150994945);
                check = false;
            }
            if (vMaxValue.Checked && vNumericMontant.Value <= 0)
            {
                new VCtrlHotSpot(vNumericMontant, 150994945);
                check = false;
            }
			// Inverse of the other checks: a format is required when default encoding is off,
			// matching vDefCode_CheckedChanged.
			if ( !vDefCode.Checked && vFormatCode.Text == "")
			{
                new VCtrlHotSpot(vFormatCode, 150994945);
                check = false;
			}
			if ( vPreCode.Checked && vDebutCode.Text == "")
			{
                new VCtrlHotSpot(vDebutCode, 150994945);
                check = false;
			}
            return check;
        }
		
		#region Afficher les informations existantes de la carte
        protected override void DataLoaded(Object LoadedData)
        {
            TCP_Param TypeCarte = (TCP_Param)LoadedData;

			// ParamObject holds the options as XML wrapped in OptionCPXml; the inner OptionCP
			// replaces the field wholesale.
			OptionCPXml xml = SerializableXml<OptionCPXml>.LoadFromXML(TypeCarte.ParamObject);
			_OptionCP = xml.OptionCP;

			// The multi-store control takes plain store numbers, so they are pulled out of the
			// child TCP_Magasin rows.
			List<string> ListMags = new List<string>();
			foreach (TCP_Magasin Mag in TypeCarte.CP_Magasins)
			{
				ListMags.Add(Mag.No_Magasin);
			}
            avMultiMag1.LoadListMags(ListMags);

			avModele.Choix = TypeCarte.No_Critmod;
			vLibelleCarte.Text = TypeCarte.Libelle;
			// Runs last so the option-driven controls are set after the record fields.
			_AffectOptionCP();
        }

		/// <summary>
		/// Mirror of the option block in Implementation; a new OptionCP property needs a line in
		/// both or it will not round-trip.
		/// </summary>
		private void _AffectOptionCP()
		{
            avComboDateValidite.SelectedItem = _OptionCP.TypeValidite; 
            avDateDeb.IsUsed = _OptionCP.ADateDebut;
            avDateFin.IsUsed = _OptionCP.ADateFin;
            avDateDeb.Date = _OptionCP.DateDebut;
            avDateFin.Date = _OptionCP.DateFin;

			vBonus.Checked = _OptionCP.ActiverBonus;	
			vCreat.Checked = _OptionCP.CreerCarte;	
			vDateDeb.Checked = _OptionCP.DemanderDateDeb;	
			vDebordement.Checked = _OptionCP.DebordementPlaton;	
			vJours.ValueInt = _OptionCP.NombreDeJour;	
			vLien.Checked = _OptionCP.LierAvecAcheteur;	
			vMaxValue.Checked = _OptionCP.ValeurMax;	
			vNewValidite.Checked = _OptionCP.RecalculValidite;	
			vNumericMontant.Value = _OptionCP.MaxValue;	
			vNumericP100.Value = _OptionCP.P100;	
			vPrint.Checked = _OptionCP.ImprimeLeCode;	
			vPw.Checked = _OptionCP.DemanderLePW;	
			vRechargeable.Checked = _OptionCP.Rechargeable;	
			vScriptDate.Text = _OptionCP.ScriptDate;	
			vUnique.Checked = _OptionCP.UtilisableUneFois;	
			vZeroPerime.Checked = _OptionCP.ResetMontantSiRechercheDatePerime;
			vText.Text = _OptionCP.TextCarte;
			vDefCode.Checked = _OptionCP.EncodageDefaut;
			vFormatCode.Text = _OptionCP.FormatCode;
			vBarre.Checked = _OptionCP.ForceBarre;
			vPreCode.Checked = _OptionCP.CodePre;
			vDebutCode.Text = _OptionCP.CodeDeReconnaissance;
        }
		#endregion
        #region Modif ou creation d'un type de Carte 

        protected override void Implementation(TClassWrite TModule)
        {
            TCP_Param TypeCarte = (TCP_Param)TModule;

            // SelectedItem is cast to Validite without a null check.
            _OptionCP.TypeValidite = (Validite)avComboDateValidite.SelectedItem;
            _OptionCP.ADateDebut = avDateDeb.IsUsed;
            _OptionCP.ADateFin = avDateFin.IsUsed;
            _OptionCP.DateDebut = avDateDeb.Date;
            _OptionCP.DateFin = avDateFin.Date;

            TypeCarte.No_Critmod = avModele.Choix;
			_OptionCP.ActiverBonus = vBonus.Checked;
			_OptionCP.CreerCarte = vCreat.Checked;
			_OptionCP.DemanderDateDeb = vDateDeb.Checked;
			_OptionCP.DebordementPlaton = vDebordement.Checked;
			_OptionCP.NombreDeJour = vJours.ValueInt;
            TypeCarte.Libelle = vLibelleCarte.Text;
			_OptionCP.LierAvecAcheteur = vLien.Checked;
			_OptionCP.ValeurMax = vMaxValue.Checked;
			_OptionCP.RecalculValidite = vNewValidite.Checked;
			_OptionCP.MaxValue = vNumericMontant.Value;
			_OptionCP.P100 = vNumericP100.Value;
			_OptionCP.ImprimeLeCode = vPrint.Checked;
			_OptionCP.DemanderLePW = vPw.Checked;
			_OptionCP.Rechargeable = vRechargeable.Checked;
			_OptionCP.ScriptDate = vScriptDate.Text;
			_OptionCP.UtilisableUneFois = vUnique.Checked;
			_OptionCP.ResetMontantSiRechercheDatePerime = vZeroPerime.Checked;
			_OptionCP.TextCarte = vText.Text;
			_OptionCP.EncodageDefaut = vDefCode.Checked;
			_OptionCP.FormatCode = vFormatCode.Text;
			_OptionCP.ForceBarre = vBarre.Checked;
			_OptionCP.CodePre = vPreCode.Checked;
			_OptionCP.CodeDeReconnaissance = vDebutCode.Text;

			// Clearing and re-adding means stores unticked in the list are dropped. Each new row
			// is tied to TypeCarte.No_Interne as it stands at this point.
			TypeCarte.CP_Magasins.Clear();
			foreach(string No_Magasin in avMultiMag1.GetListMags())
			{
				TCP_Magasin Magasin = new TCP_Magasin();
				Magasin.No_Magasin = No_Magasin;
				Magasin.No_CP_Param = TypeCarte.No_Interne;
				TypeCarte.CP_Magasins.Add(Magasin);
			}

			// Serialization comes after every option assignment so ParamObject reflects the
			// current input.
			OptionCPXml xml = new OptionCPXml();
			xml.OptionCP = _OptionCP;

			TypeCarte.ParamObject = xml.ToXml();
        }

        /// <summary>
        /// Deletion is delegated entirely to Delete.CP_Param with the reference and quarantine
        /// value.
        /// </summary>
        protected override Instruction InstructionDelete(String reference, String Quarantaine)
        {
            return Delete.CP_Param(reference, Quarantaine);
        }

        #endregion
		
		#region Control de la saisie
        private void vRechargeable_CheckedChanged(object sender, EventArgs e)
        {
            // Renewed validity and zeroing when expired only apply to rechargeable cards, so they
            // stay greyed out otherwise.
            vNewValidite.Enabled = vRechargeable.Checked;
            vZeroPerime.Enabled = vRechargeable.Checked;
        }
        private void vMaxValue_CheckedChanged(object sender, EventArgs e)
        {
            vNumericMontant.Enabled = vMaxValue.Checked;
        }
        private void vBonus_CheckedChanged(object sender, EventArgs e)
        {
            // All bonus parameters, including its date range, follow the bonus checkbox.
            avDateDeb.Enabled = vBonus.Checked;
            avDateFin.Enabled = vBonus.Checked;
            vNumericP100.Enabled = vBonus.Checked;
            vDebordement.Enabled = vBonus.Checked;
        }
        private void vCreat_CheckedChanged(object sender, EventArgs e)
        {
            // Printing and label text only matter for automatically created cards.
            vPrint.Enabled = vCreat.Checked;
            vText.Enabled = vCreat.Checked;
        }

        private void avComboDateValidite_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When nothing is selected, the enabled state of vJours and vScriptDate is left
            // unchanged.
            if (avComboDateValidite.SelectedItem != null)
            {
                // Enables only the input that CheckData requires for the chosen mode. Modes other
                // than Fix and the two relative ones disable both.
                switch ((Validite)avComboDateValidite.SelectedItem)
                {
                    case Validite.Fix:
                        vJours.Enabled = false;
                        vScriptDate.Enabled = true;
                        break;
                    case Validite.RelativeCreation:
                    case Validite.RelativeVente:
                        vJours.Enabled = true;
                        vScriptDate.Enabled = false;
                        break;
                    default:
                        vJours.Enabled = false;
                        vScriptDate.Enabled = false;
                        break;
                }
            }
        }

		private void vDefCode_CheckedChanged(object sender, EventArgs e)
		{
			// The format field is editable only when default encoding is off.
			vFormatCode.Enabled = !vDefCode.Checked;
		}

        private void vPreCode_CheckedChanged(object sender, System.EventArgs e)
        {
            // The recognition prefix is editable only for pre-generated codes, which is when
            // CheckData requires it.
            vDebutCode.Enabled = vPreCode.Checked;
		}
		#endregion

	}
}
