/*
 * Applies one set of changes to every client that matches a data filter, after the user ticks
 * which fields to change. Ticking a box calls _Check, which enables the paired editor. On OK,
 * ValideSaisie checks the input and marks bad fields with hotspots. vOk_Click then packs every
 * value into one object array for a background Traitment. enregistrement_TraitmentProc reads that
 * array back by position, loads the matching clients, builds one batch of replication instructions
 * plus a log text for each client, and sends them in groups of ten. The array order in vOk_Click
 * must match the indices read in enregistrement_TraitmentProc, and the _lib fields set during
 * validation are read later during processing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;

namespace Clients.Masse
{
    public partial class ModificationMassif : ObnoTor.VForm
    {
        /// <summary>
        /// Hotspot markers placed on invalid inputs by ValideSaisie: this one is for the filter
        /// button, and each of the others below is for one field or the operator combo. All of them
        /// are closed and set back to null at the start of every validation and again when the form
        /// closes, so a marker never outlives the input it points at.
        /// </summary>
        private ObnoTor.VCtrlHotSpot _VCtrlHotSpot = null;
        private ObnoTor.VCtrlHotSpot _VCtrlHotSpotCrit1 = null;
        private ObnoTor.VCtrlHotSpot _VCtrlHotSpotCrit2 = null;
        private ObnoTor.VCtrlHotSpot _VCtrlHotSpotCrit3 = null;
        private ObnoTor.VCtrlHotSpot _VCtrlHotSpotCP = null;
        private ObnoTor.VCtrlHotSpot _VCtrlHotSpotVille = null;
        private ObnoTor.VCtrlHotSpot _VCtrlHotSpotIdent = null;
        private ObnoTor.VCtrlHotSpot _VCtrlHotSpotOpeCarte = null;
        /// <summary>
        /// Display text of the entries chosen in the list-backed lookups, captured by ValideSaisie
        /// once CheckMustExist passes. The processing step uses these labels only in log messages,
        /// while the value written to the database is the lookup's Choix key.
        /// </summary>
        private string _libCarte = "";
        private string _libTarif = "";
        private string _libMagasin = "";
        private string _libPays = "";
        private string _libSecteurCom = "";
        /// <summary>
        /// Card type key copied here by enregistrement_TraitmentProc before the discount reader
        /// runs, because readerRemiseCartes_RawTraitement receives only the reader and reads the
        /// type from this field.
        /// </summary>
        private string _no_typeCarte = "";
        private Dictionary<String, decimal> _typecarteRemise = new Dictionary<String, decimal>();
        /// <summary>
        /// Default discount percentage written as p_rem on every card whose type changes.
        /// readerRemiseCartes_RawTraitement sets it, and it is 0 when the new card type is not a
        /// discount card.
        /// </summary>
        private decimal _PourcentageDefaut = 0;

        public ModificationMassif()
        {
            // _Check must run after InitializeComponent so that every editor starts disabled to
            // match its unticked checkbox, and so that the operator panel starts hidden.
            InitializeComponent();
            _Check();
            // The red warning label is rebuilt from four translated sentences, each ending in a
            // newline, so each shows on its own line inside the fixed-size label.
            vLabel1.Text = LoadResources.LoadPack.Translate("Attention la modification du type de carte des clients remettra à zéro toutes les informations associées à la carte !\n"); ;
            vLabel1.Text += LoadResources.LoadPack.Translate("Si vous utilisez l'opérateur '-' pour les informations de la carte, les valeurs obtenues peuvent être négatives !\n");
            vLabel1.Text += LoadResources.LoadPack.Translate("Si vous n'êtes pas sûr de ce que vous faites passez en mode isolation avant d'effectuer ces modifications.\n");
            vLabel1.Text += LoadResources.LoadPack.Translate("Les modifications réalisées seront irréversibles !");
            // The designer creates the five numeric counters with Visible set to false; they are
            // shown here, and _Check then controls only whether they are enabled.
            avRControlNumeriqueNArt.Visible = true;
            avRControlNumeriqueMontantCadeaux.Visible = true;
            avRControlNumeriqueNPassage.Visible = true;
            avRControlNumeriqueNPoints.Visible = true;
            avRControlNumeriqueTotalVente.Visible = true;
            // The aliases m, ac and ad in this FROM clause must match the ones in the query built
            // in enregistrement_TraitmentProc, because the filter's SQLFilter text is pasted after
            // that query's WHERE.
            frontEndFilterComponent1.FilterQuery("FROM membre AS m LEFT JOIN familleclient AS ac ON (m.no_familleclient = ac.no_familleclient) LEFT JOIN adresses AS ad ON (ac.no_adresses = ad.no_adresses)");
            this.EvPlugIn += ModificationMassif_EvPlugIn;
        }

        /// <summary>
        /// When a plug-in opens the form, ParamPlug is an object array. Element 0 gives the list
        /// type and element 1 gives a filter component. Only a client-list caller replaces the
        /// button's filter with its own, so the change targets the caller's current selection. Any
        /// other type keeps the form's own filter. Element 2 is used later, in
        /// enregistrement_TraitmentComplete.
        /// </summary>
        void ModificationMassif_EvPlugIn(object sender, EventArgs e)
        {
            if (ParamPlug != null)
            {
                Object[] tab = (Object[])ParamPlug;
                if ((PlugIns.PluginSelectList.TypeParam)tab[0] != PlugIns.PluginSelectList.TypeParam.ListClient)
                    return;
                filtreBouton1.FilterComponent = (Filters.FilterComponent)tab[1];
            }
        }

        /// <summary>
        /// Closing without saving. FormClosed then releases any hotspots that are still open.
        /// </summary>
        private void vAnnuler_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Keeps each editor's enabled state tied to its checkbox: lookups, anniversary date
        /// pickers and numeric card counters. The operator panel is shown only while at least one
        /// of the five card counters is ticked, because only those values take the '=', '-' or '+'
        /// operator.
        /// </summary>
        private void _Check()
        {
            avRechCrit1.Enabled = vCheckCrit1.Checked;
            avRechCrit2.Enabled = vCheckCrit2.Checked;
            avRechCrit3.Enabled = vCheckCrit3.Checked;
            avRechTypeCarte.Enabled = vCheckTypeCarte.Checked;
            avRechIdentifiant.Enabled = vCheckIdent.Checked;
            avRechTarification.Enabled = vCheckTarification.Checked;
            avRechVille.Enabled = vCheckVilles.Checked;
            avRechCodePostal.Enabled = vCheckCodePostal.Checked;
            avRecherchePays.Enabled = vCheckBoxPays.Checked;
            avRechMagasin.Enabled = vCheckMagasin.Checked;
            avRechercheSecteurCom.Enabled = vCheckBoxSecteurCom.Checked;

            vDateTimeDateAnniv2.Enabled = vCheckBoxDateAnniv2.Checked;
            vDateTimeDateAnniv3.Enabled = vCheckBoxDateAnniv3.Checked;

            avRControlNumeriqueNArt.Enabled = vCheckBoxNArt.Checked;
            avRControlNumeriqueNPassage.Enabled = vCheckBoxNPassage.Checked;
            avRControlNumeriqueNPoints.Enabled = vCheckBoxNPoint.Checked;
            avRControlNumeriqueTotalVente.Enabled = vCheckBoxTotalVente.Checked;
            avRControlNumeriqueMontantCadeaux.Enabled = vCheckBoxMontantCadeaux.Checked;

            vPanelOpeCarte.Visible = vCheckBoxNArt.Checked ||  vCheckBoxNPassage.Checked || vCheckBoxNPoint.Checked || vCheckBoxTotalVente.Checked ||  vCheckBoxMontantCadeaux.Checked;
        }

        /// <summary>
        /// Shared CheckedChanged handler wired in the designer to every modification checkbox, so
        /// any tick or untick recomputes the whole enabled and visible state.
        /// </summary>
        private void vCheckCollection_CheckedChanged(object sender, EventArgs e)
        {
            _Check();
        }

        /// <summary>
        /// Returns true when the input is invalid, so a false result is what lets vOk_Click go on.
        /// The hotspots from the previous attempt are closed first, so only fields that are still
        /// wrong stay marked.
        /// </summary>
        private bool ValideSaisie()
        {
            if (_VCtrlHotSpot != null)
                _VCtrlHotSpot.Close();
            if (_VCtrlHotSpotCrit1 != null)
                _VCtrlHotSpotCrit1.Close();
            if (_VCtrlHotSpotCrit2 != null)
                _VCtrlHotSpotCrit2.Close();
            if (_VCtrlHotSpotCrit3 != null)
                _VCtrlHotSpotCrit3.Close();
            if (_VCtrlHotSpotVille != null)
                _VCtrlHotSpotVille.Close();
            if (_VCtrlHotSpotCP != null)
                _VCtrlHotSpotCP.Close();
            if (_VCtrlHotSpotIdent != null)
                _VCtrlHotSpotIdent.Close();
            if (_VCtrlHotSpotOpeCarte != null)
                _VCtrlHotSpotOpeCarte.Close();
            
            // Clearing the fields after Close lets the null checks above, and those in FormClosed,
            // skip markers that are already closed.
            _VCtrlHotSpot = null;
            _VCtrlHotSpotCrit1 = null;
            _VCtrlHotSpotCrit2 = null;
            _VCtrlHotSpotCrit3 = null;
            _VCtrlHotSpotVille = null;
            _VCtrlHotSpotCP = null;
            _VCtrlHotSpotIdent = null;
            _VCtrlHotSpotOpeCarte = null;

            Int32 nInt;
            bool isError = false;
            // The three criteria must hold integer text. For example, "12" passes and "abc" gets a
            // hotspot with one code, while an empty box gets a hotspot with the other code.
            if (vCheckCrit1.Checked)
            {
                if (avRechCrit1.Text != "")
                    if(Int32.TryParse(avRechCrit1.Text, out nInt))
                    {
                        // When the user typed a value instead of picking it from the list, Choix
                        // is empty. The typed text is then copied into Choix, because vOk_Click
                        // sends Choix, not Text.
                        if (avRechCrit1.Choix == "")
                            avRechCrit1.Choix = avRechCrit1.Text;
                    }
                    else
                    {
                        _VCtrlHotSpotCrit1 = new ObnoTor.VCtrlHotSpot(avRechCrit1, 150994946);
                        isError = true;
                    }
                else
                {
                    _VCtrlHotSpotCrit1 = new ObnoTor.VCtrlHotSpot(avRechCrit1, 150994945);
                    isError = true;
                }
            }
            if (vCheckCrit2.Checked)
            {
                if (avRechCrit2.Text != "")
                    if (Int32.TryParse(avRechCrit2.Text, out nInt))
                    {
                        if (avRechCrit2.Choix == "")
                            avRechCrit2.Choix = avRechCrit2.Text;
                    }
                    else
                    {
                        _VCtrlHotSpotCrit2 = new ObnoTor.VCtrlHotSpot(avRechCrit2, 150994946);
                        isError = true;
                    }
                else
                {
                    _VCtrlHotSpotCrit2 = new ObnoTor.VCtrlHotSpot(avRechCrit2, 150994945);
                    isError = true;
                }
            }
            if (vCheckCrit3.Checked)
            {
                if (avRechCrit3.Text != "")
                    if (Int32.TryParse(avRechCrit3.Text, out nInt))
                    {
                        if (avRechCrit3.Choix == "")
                            avRechCrit3.Choix = avRechCrit3.Text;
                    }
                    else
                    {
                        _VCtrlHotSpotCrit3 = new ObnoTor.VCtrlHotSpot(avRechCrit3, 150994946);
                        isError = true;
                    }
                else
                {
                    _VCtrlHotSpotCrit3 = new ObnoTor.VCtrlHotSpot(avRechCrit3, 150994945);
                    isError = true;
                }
            }
            // Identifier, city and postal code accept any non-empty text. There is no numeric
            // check, but the same Text-to-Choix copy lets free typing stand in for a list pick.
            if (vCheckIdent.Checked)
            {
                if (avRechIdentifiant.Text != "")
                {
                    if (avRechIdentifiant.Choix == "")
                        avRechIdentifiant.Choix = avRechIdentifiant.Text;
                }
                else
                {
                    _VCtrlHotSpotIdent = new ObnoTor.VCtrlHotSpot(avRechIdentifiant, 150994945);
                    isError = true;
                }
            }
            if (vCheckVilles.Checked)
            {
                if (avRechVille.Text != "")
                {
                    if (avRechVille.Choix == "")
                        avRechVille.Choix = avRechVille.Text;
                }
                else
                {
                    _VCtrlHotSpotVille = new ObnoTor.VCtrlHotSpot(avRechVille, 150994945);
                    isError = true;
                }
            }
            if (vCheckCodePostal.Checked)
            {
                if (avRechCodePostal.Text != "")
                {
                    if (avRechCodePostal.Choix == "")
                        avRechCodePostal.Choix = avRechCodePostal.Text;
                }
                else
                {
                    _VCtrlHotSpotCP = new ObnoTor.VCtrlHotSpot(avRechCodePostal, 150994945);
                    isError = true;
                }
            }
            // List-backed lookups are checked with CheckMustExist(true) rather than a hotspot. On
            // success their visible text is kept in a _lib field for the log message.
            if (vCheckTypeCarte.Checked)
            {
                if (!avRechTypeCarte.CheckMustExist(true))
                    isError = true;
                else
                    _libCarte = avRechTypeCarte.Text;
            }
            if (vCheckTarification.Checked)
            {
                if (!avRechTarification.CheckMustExist(true))
                    isError = true;
                else
                    _libTarif = avRechTarification.Text;
            }
            if (vCheckMagasin.Checked)
            {
                if (!avRechMagasin.CheckMustExist(true))
                    isError = true;
                else
                    _libMagasin = avRechMagasin.Text;
            }
            if (vCheckBoxPays.Checked)
            {
                if (!avRecherchePays.CheckMustExist(true))
                    isError = true;
                else
                    _libPays = avRecherchePays.Text;
            }

            if (vCheckBoxSecteurCom.Checked)
            {
                if (!avRechercheSecteurCom.CheckMustExist(true))
                    isError = true;
                else
                    _libSecteurCom = avRechercheSecteurCom.Text;
            }

            // An operator is required whenever a card counter is ticked; a SelectedIndex below 0
            // means none was picked from the '=', '-', '+' list.
            if ((vCheckBoxMontantCadeaux.Checked || vCheckBoxNArt.Checked || vCheckBoxNPassage.Checked || vCheckBoxNPoint.Checked || vCheckBoxTotalVente.Checked) && vComboBoxOperateurCarte.SelectedIndex < 0)
            {
                isError = true;
                _VCtrlHotSpotOpeCarte = new ObnoTor.VCtrlHotSpot(vComboBoxOperateurCarte, 150994945);
            }
            // At least one modification must be ticked. This case raises an error but creates no
            // hotspot.
            if (!vCheckCrit1.Checked &&
                !vCheckCrit2.Checked &&
                !vCheckCrit3.Checked &&
                !vCheckTypeCarte.Checked &&
                !vCheckIdent.Checked &&
                !vCheckTarification.Checked &&
                !vCheckVilles.Checked &&
                !vCheckVilles.Checked &&
                !vCheckCodePostal.Checked &&
                !vCheckMagasin.Checked &&
                !vCheckBoxDateAnniv2.Checked &&
                !vCheckBoxDateAnniv3.Checked &&
                !vCheckBoxMDP.Checked &&
                !vCheckBoxMontantCadeaux.Checked &&
                !vCheckBoxNArt.Checked &&
                !vCheckBoxNPassage.Checked &&
                !vCheckBoxNPoint.Checked &&
                !vCheckBoxPays.Checked &&
                !vCheckBoxSecteurCom.Checked &&
                !vCheckBoxTotalVente.Checked &&
                !vCheckDateValidite.Checked
                )
                isError = true;
            // A filter must be defined, because its SQL becomes the WHERE clause that selects
            // which clients are changed.
            if (!filtreBouton1.IsFiltre)
            {
                _VCtrlHotSpot = new ObnoTor.VCtrlHotSpot(filtreBouton1, 150994945);
                isError = true;
            }
            return isError;
        }

        private void vOk_Click(object sender, EventArgs e)
        {
            // An invalid input leaves the dialog open with its markers shown; nothing is queued.
            if (ValideSaisie())
                return;

            // A single progress step is declared here; enregistrement_TraitmentProc later resizes
            // step 0 to the number of instructions before sending.
            DesignProgress.Traitment traitement = new DesignProgress.Traitment();
            traitement.Stats.AddStep(new TemplateObjet.ProgressStep(LoadResources.LoadPack.Translate("Modification des modèles"), LoadResources.LoadPack.Translate("Traitement des données")));
            traitement.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(enregistrement_TraitmentProc);
            traitement.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(enregistrement_TraitmentComplete);
            // The layout of the array is the contract with enregistrement_TraitmentProc. Indices 0
            // to 35 hold eighteen pairs of (ticked, value). Index 36 holds the operator text, 37
            // the password reset flag, 38 the filter SQL, 39 the validity-date checkbox, and 40
            // and 41 the date control's IsUsed flag and its Date. Dates are passed through .Date,
            // so their time part is dropped, and the counters are passed as strings.
            traitement.BeginExecute(this, new object[] { vCheckCrit1.Checked, avRechCrit1.Choix, 
                                                                vCheckCrit2.Checked, avRechCrit2.Choix,
                                                                vCheckCrit3.Checked, avRechCrit3.Choix,
                                                                vCheckTypeCarte.Checked, avRechTypeCarte.Choix,
                                                                vCheckIdent.Checked, avRechIdentifiant.Choix,
                                                                vCheckTarification.Checked, avRechTarification.Choix,
                                                                vCheckVilles.Checked, avRechVille.Choix,
                                                                vCheckCodePostal.Checked, avRechCodePostal.Choix,
                                                                vCheckMagasin.Checked, avRechMagasin.Choix,
                                                                vCheckBoxPays.Checked, avRecherchePays.Choix,
                                                                vCheckBoxSecteurCom.Checked, avRechercheSecteurCom.Choix,
                                                                vCheckBoxDateAnniv2.Checked, vDateTimeDateAnniv2.Value.Date,
                                                                vCheckBoxDateAnniv3.Checked, vDateTimeDateAnniv3.Value.Date,
                                                                vCheckBoxNArt.Checked, avRControlNumeriqueNArt.Donnee.ToString(),
                                                                vCheckBoxNPoint.Checked, avRControlNumeriqueNPoints.Donnee.ToString(),
                                                                vCheckBoxNPassage.Checked, avRControlNumeriqueNPassage.Donnee.ToString(),
                                                                vCheckBoxTotalVente.Checked, avRControlNumeriqueTotalVente.Donnee.ToString(),
                                                                vCheckBoxMontantCadeaux.Checked, avRControlNumeriqueMontantCadeaux.Donnee.ToString(),
                                                                vComboBoxOperateurCarte.Text,
                                                                vCheckBoxMDP.Checked,
                                                                filtreBouton1.FilterComponent.SQLFilter,
                                                                vCheckDateValidite.Checked,
                                                                avDateNull1.IsUsed, avDateNull1.Date
                                                        });
        }

        /// <summary>
        /// Runs when the background work ends. Only a run without error shows the message,
        /// refreshes the caller's list and closes the form. After an error the dialog stays open,
        /// and ExceptionHandled is left as it was.
        /// </summary>
        void enregistrement_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                MessageBox.Show(this, LoadResources.LoadPack.Translate("Traitement terminé"), LoadResources.LoadPack.Translate("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (ParamPlug != null)
                {
                    Object[] tab = (Object[])ParamPlug;
                    // The caller's list is refreshed only when the plug-in array has a non-null
                    // third element, so a form opened without a list simply closes.
                    if (tab.Length >= 3)
                        if (tab[2] != null)
                        {
                            Listes.ListeAvecBouton liste = (Listes.ListeAvecBouton)tab[2];
                            liste.GeneListe();
                        }
                }
                this.Close();
            }
        }

        /// <summary>
        /// The background worker. It unpacks the values from Source.ContextDatas by position and
        /// reads every matching client. For each client it appends updates to one shared
        /// instruction list and one log line. It then adds the log write and, after a card type
        /// change, the discount updates, and sends everything in groups of ten. The whole body runs
        /// under a lock on the form.
        /// </summary>
        void enregistrement_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            lock (this)
            {
                bool modifCrit1 = (bool)((Object[])Source.ContextDatas)[0];
                string newCrit1 = (string)((Object[])Source.ContextDatas)[1];
                bool modifCrit2 = (bool)((Object[])Source.ContextDatas)[2];
                string newCrit2 = (string)((Object[])Source.ContextDatas)[3];
                bool modifCrit3 = (bool)((Object[])Source.ContextDatas)[4];
                string newCrit3 = (string)((Object[])Source.ContextDatas)[5];
                bool modifCarte = (bool)((Object[])Source.ContextDatas)[6];
                string newTypeCarte = (string)((Object[])Source.ContextDatas)[7];
                bool modifIdent = (bool)((Object[])Source.ContextDatas)[8];
                string newIdent = (string)((Object[])Source.ContextDatas)[9];
                bool modifTarif = (bool)((Object[])Source.ContextDatas)[10];
                string newTarif = (string)((Object[])Source.ContextDatas)[11];
                bool modifVille = (bool)((Object[])Source.ContextDatas)[12];
                string newVille = (string)((Object[])Source.ContextDatas)[13];
                bool modifCP = (bool)((Object[])Source.ContextDatas)[14];
                string newCP = (string)((Object[])Source.ContextDatas)[15];
                bool modifMagasin = (bool)((Object[])Source.ContextDatas)[16];
                string newMagasin = (string)((Object[])Source.ContextDatas)[17];
                bool modifPays = (bool)((Object[])Source.ContextDatas)[18];
                string newPays = (string)((Object[])Source.ContextDatas)[19];
                bool modifSecteurCom = (bool)((Object[])Source.ContextDatas)[20];
                string newSecteurCom = (string)((Object[])Source.ContextDatas)[21];
                bool modifDateAnniv2 = (bool)((Object[])Source.ContextDatas)[22];
                DateTime newDateAnniv2 = (DateTime)((Object[])Source.ContextDatas)[23];
                bool modifDateAnniv3 = (bool)((Object[])Source.ContextDatas)[24];
                DateTime newDateAnniv3 = (DateTime)((Object[])Source.ContextDatas)[25];
                bool modifNArt = (bool)((Object[])Source.ContextDatas)[26];
                string newNArt = (string)((Object[])Source.ContextDatas)[27];
                bool modifNPoint = (bool)((Object[])Source.ContextDatas)[28];
                string newNPoint = (string)((Object[])Source.ContextDatas)[29];
                bool modifNPassage = (bool)((Object[])Source.ContextDatas)[30];
                string newNPassage = (string)((Object[])Source.ContextDatas)[31];
                bool modifTotalVente = (bool)((Object[])Source.ContextDatas)[32];
                string newTotalVente = (string)((Object[])Source.ContextDatas)[33];
                bool modifMontantCadeaux = (bool)((Object[])Source.ContextDatas)[34];
                string newMontantCadeaux = (string)((Object[])Source.ContextDatas)[35];
                string operateurCadeaux = (string)((Object[])Source.ContextDatas)[36];
                // For '+' or '-', the sign is put in front of each counter string. For example,
                // operator '-' with 5 articles gives "-5", and '+' gives "+5". For '=' or an empty
                // operator, the values stay bare. The sign is added to all five counters even when
                // they are not ticked, but only ticked ones are written.
                if(operateurCadeaux != "=" && operateurCadeaux != "")
                {
                    newNArt = operateurCadeaux+newNArt;
                    newNPassage = operateurCadeaux + newNPassage;
                    newNPoint = operateurCadeaux + newNPoint;
                    newTotalVente = operateurCadeaux + newTotalVente;
                    newMontantCadeaux = operateurCadeaux + newMontantCadeaux;
                }
                // Stored before the discount reader runs, because readerRemiseCartes_RawTraitement
                // reads the type from this field and not from the array.
                _no_typeCarte = newTypeCarte;
                bool modifMDP = (bool)((Object[])Source.ContextDatas)[37];
                string newWhere = (string)((Object[])Source.ContextDatas)[38];
                bool enableDateValiditee = (bool)((Object[])Source.ContextDatas)[39];
                bool saisieDateValiditee = (bool)((Object[])Source.ContextDatas)[40];
                DateTime dateValidite = (DateTime)((Object[])Source.ContextDatas)[41];
                RepGestionBase.Utilitaire.LogWriter log = new RepGestionBase.Utilitaire.LogWriter(LoadResources.LoadPack.Translate("Résultat de traitement"), RepGestionBase.Utilitaire.TypeLogApplicatif.ModifMassClient);
                RepGestionBase.Replication.Instructions instructions = new RepGestionBase.Replication.Instructions();
                StringBuilder requete = new StringBuilder();
                List<CarteATraiter> aTraiter = new List<CarteATraiter>();
                // The selected columns, positions 0 to 21, must stay in the order that
                // readClient_DatasTraitment reads them. The LEFT JOIN on carte returns one row per
                // card of each member, so a member with two cards yields two Membre entries, and
                // the member-level updates are repeated for each.
                requete.Append("SELECT m.no_membre, ac.no_familleclient, ad.no_adresses, m.crit1, m.crit2, m.crit3, m.ident, tf.libelle, tc.libelle, ad.ville, ");
                requete.Append("ad.code_postal, mag.nom, m.nom, m.prenom, c.no_carte, pa.pays, sc.libelle, c.n_article, c.n_point, c.n_passage, c.total_vente, ");
                requete.Append("c.montant_cadeaux FROM membre as m ");
                requete.Append("LEFT JOIN familleclient AS ac ON (m.no_familleclient = ac.no_familleclient) ");
                requete.Append("LEFT JOIN secteurcom AS sc ON (ac.no_secteurcom = sc.no_secteurcom) ");
                requete.Append("LEFT JOIN adresses AS ad ON (ac.no_adresses = ad.no_adresses) LEFT JOIN pays as pa ON (ad.no_pays = pa.no_pays) ");
                requete.Append("LEFT JOIN tarification as tf ON (tf.no_tarification = m.no_tarification) ");
                requete.Append("LEFT JOIN carte as c ON (c.no_membre = m.no_membre) LEFT JOIN typecarte as tc ON (tc.no_typecarte=c.no_typecarte) ");
                // The filter SQL from index 38 is appended as-is after WHERE, using the aliases
                // that the constructor gave to the filter component.
                requete.Append("LEFT JOIN magasin as mag ON (ac.no_magasin = mag.no_magasin) WHERE " + newWhere);
                RepGestionSQL.SQLDirectReader readClients = new RepGestionSQL.SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, requete.ToString());
                readClients.DatasTraitment += readClient_DatasTraitment;
                readClients.Execute(Source);
                // readClient_DatasTraitment fills this list through ContextReturnData while
                // Execute runs.
                List<Membre> liClient = (List<Membre>)readClients.ContextReturnData;
                foreach (Membre aux in liClient)
                {
                    // Checking for cancellation once per client lets the user stop between
                    // clients; instructions already built are not sent until the loop finishes.
                    Source.CancelCheck();
                    StringBuilder mod = new StringBuilder();
                    mod.Append(LoadResources.LoadPack.Translate("Modification du client " + TemplateObjet.API.FormatString.Style(aux.nom) + " " +
                        TemplateObjet.API.FormatString.StylePrenom(aux.prenom) + " : </br>")
                    );

                    // Member-table changes are gathered into one field list, so a client gets at
                    // most one update on membre, and none when no member field was ticked.
                    RepGestionBase.Replication.Fields fieldMbr = new RepGestionBase.Replication.Fields();
                    if (modifCrit1)
                    {
                        mod.Append(LoadResources.LoadPack.Translate("Modification du critère 1 de " + aux.crit1 + " vers " + newCrit1 + ".</br>"));
                        fieldMbr.Add(new RepGestionBase.Replication.Field("crit1", newCrit1));
                    }
                    if (modifCrit2)
                    {
                        mod.Append(LoadResources.LoadPack.Translate("Modification du critère 2 de " + aux.crit2 + " vers " + newCrit2 + ".</br>"));

                        fieldMbr.Add(new RepGestionBase.Replication.Field("crit2", newCrit2));
                    }
                    if (modifCrit3)
                    {
                        mod.Append(LoadResources.LoadPack.Translate("Modification du critère 3 de " + aux.crit3 + " vers " + newCrit3 + ".</br>"));

                        fieldMbr.Add(new RepGestionBase.Replication.Field("crit3", newCrit3));
                    }
                    if (modifIdent)
                    {
                        mod.Append(LoadResources.LoadPack.Translate("Modification de l'identifiant de " + aux.ident + " vers " + newIdent + ".</br>"));

                        fieldMbr.Add(new RepGestionBase.Replication.Field("ident", newIdent));
                    }
                    if (modifTarif)
                    {
                        // The log shows the old and new tarification labels (_libTarif comes from
                        // validation), while the stored value is the tarification key newTarif.
                        mod.Append(LoadResources.LoadPack.Translate("Modification de la tarification de " + aux.libelleTarif + " vers " + _libTarif + ".</br>"));

                        fieldMbr.Add(new RepGestionBase.Replication.Field("no_tarification", newTarif));
                    }
                    if (modifDateAnniv2)
                    {
                        mod.Append(LoadResources.LoadPack.Translate("Modification de la date anniversaire 2 vers " + newDateAnniv2.Date.ToString("dd/MM/yyyy") + ".</br>"));
                        // The anniversary date is stored split into day, month and year columns.
                        // For example, 07/03/1990 gives jj2 = 7, mm2 = 3 and aa2 = 1990.
                        fieldMbr.Add(new RepGestionBase.Replication.Field("jj2", newDateAnniv2.Date.Day));
                        fieldMbr.Add(new RepGestionBase.Replication.Field("mm2", newDateAnniv2.Date.Month));
                        fieldMbr.Add(new RepGestionBase.Replication.Field("aa2", newDateAnniv2.Date.Year));
                    }
                    if (modifDateAnniv3)
                    {
                        mod.Append(LoadResources.LoadPack.Translate("Modification de la date anniversaire 3 vers " + newDateAnniv3.Date.ToString("dd/MM/yyyy") + ".</br>"));
                        fieldMbr.Add(new RepGestionBase.Replication.Field("jj3", newDateAnniv3.Date.Day));
                        fieldMbr.Add(new RepGestionBase.Replication.Field("mm3", newDateAnniv3.Date.Month));
                        fieldMbr.Add(new RepGestionBase.Replication.Field("aa3", newDateAnniv3.Date.Year));
                    }
                    if (modifMDP)
                    {
                        mod.Append(LoadResources.LoadPack.Translate("Réinitialisation du mot de passe internet.</br>"));
                        // Resetting the internet password writes a null string into motdepasse.
                        fieldMbr.Add(new RepGestionBase.Replication.Field("motdepasse", (string)null));
                    }
                    if (fieldMbr.Count > 0)
                    {
                        RepGestionBase.Replication.InstructionUpdate msgModClient = new RepGestionBase.Replication.InstructionUpdate("membre", fieldMbr.ToArray(), aux.no_membre);
                        instructions.Add(msgModClient);
                    }

                    // A type change updates every card of the member, by the condition
                    // no_membre=…, and records this row's card in aTraiter so that its discount
                    // percentage can be reset after the loop.
                    if (modifCarte)
                    {
                        mod.Append(LoadResources.LoadPack.Translate("Modification de la carte de " + aux.libelleCarte + " vers " + _libCarte + ".</br>"));
                        CarteATraiter carteATraiter = new CarteATraiter();
                        carteATraiter.no_carte = aux.no_carte;
                        carteATraiter.no_typecarte = newTypeCarte;
                        aTraiter.Add(carteATraiter);
                        RepGestionBase.Replication.InstructionUpdateWithCondition msgModCarte = new RepGestionBase.Replication.InstructionUpdateWithCondition("carte", new RepGestionBase.Replication.Field[] {new RepGestionBase.Replication.Field("no_typecarte",newTypeCarte)}, "no_membre="+aux.no_membre);
                        instructions.Add(msgModCarte);
                    }

                    RepGestionBase.Replication.Fields fieldCarte = new RepGestionBase.Replication.Fields();
                    if (modifNArt)
                    {
                        // With '+' or '-', the message reads as an addition and shows the signed
                        // value, for example "Ajout de -5 articles". With '=', it shows the old
                        // value read from the query and the new value.
                        if (operateurCadeaux != "=")
                            mod.Append(LoadResources.LoadPack.Translate("Ajout de " + newNArt + " articles à la carte.</br>"));
                        else
                            mod.Append(LoadResources.LoadPack.Translate("Modification du nombre d'articles de la carte de " + aux.nArt + " vers " + newNArt + ".</br>"));
                        fieldCarte.Add(new RepGestionBase.Replication.Field("n_article", newNArt));
                    }
                    if (modifNPoint)
                    {
                        if (operateurCadeaux != "=")
                            mod.Append(LoadResources.LoadPack.Translate("Ajout de " + newNPoint + " points à la carte.</br>"));
                        else
                            mod.Append(LoadResources.LoadPack.Translate("Modification du nombre de points de la carte de " + aux.nPoints + " vers " + newNPoint + ".</br>"));
                        fieldCarte.Add(new RepGestionBase.Replication.Field("n_point", newNPoint));
                    }
                    if (modifNPassage)
                    {
                        if (operateurCadeaux != "=")
                            mod.Append(LoadResources.LoadPack.Translate("Ajout de " + newNPassage + " au nombre de passages de la carte.</br>"));
                        else
                            mod.Append(LoadResources.LoadPack.Translate("Modification du nombre de passages de la carte de " + aux.nPassage + " vers " + newNPassage + ".</br>"));
                        fieldCarte.Add(new RepGestionBase.Replication.Field("n_passage", newNPassage));
                    }
                    if (modifTotalVente)
                    {
                        if(operateurCadeaux != "=")
                            mod.Append(LoadResources.LoadPack.Translate("Ajout de " + newTotalVente + " au total des ventes de la carte.</br>"));
                        else
                            mod.Append(LoadResources.LoadPack.Translate("Modification du total des ventes de la carte de " + aux.totalVentes + " vers " + newTotalVente + ".</br>"));
                        fieldCarte.Add(new RepGestionBase.Replication.Field("vente", newTotalVente));
                    }
                    if (modifMontantCadeaux)
                    {
                        if (operateurCadeaux != "=")
                            mod.Append(LoadResources.LoadPack.Translate("Ajout de " + newMontantCadeaux + " au montant des cadeaux de la carte.</br>"));
                        else
                            mod.Append(LoadResources.LoadPack.Translate("Modification du montant des cadeaux de la carte de " + aux.montantCadeaux + " vers " + newMontantCadeaux + ".</br>"));
                        fieldCarte.Add(new RepGestionBase.Replication.Field("montant_cadeaux", newMontantCadeaux));
                    }

                    // When the validity box is ticked, a chosen date is written to date_validite.
                    // When the date control is unused, the marker "%nil%" is written instead, and
                    // the message says the date is removed. Both updates are keyed by this row's
                    // card number.
                    if(enableDateValiditee)
                    {
                        if(saisieDateValiditee)
                        {
                            mod.Append(LoadResources.LoadPack.StringFormat("Modification la date de validitée au {0:d}.</br>", new object[] { dateValidite }));
                            RepGestionBase.Replication.InstructionUpdate msgModDateValidite = new RepGestionBase.Replication.InstructionUpdate("carte", new RepGestionBase.Replication.Field[] { new RepGestionBase.Replication.Field("date_validite", dateValidite) }, aux.no_carte);
                            instructions.Add(msgModDateValidite);
                        }
                        else
                        {
                            mod.Append(LoadResources.LoadPack.StringFormat("Supprime la date de validitée.</br>", new object[] { dateValidite }));
                            RepGestionBase.Replication.InstructionUpdate msgModDateValidite = new RepGestionBase.Replication.InstructionUpdate("carte", new RepGestionBase.Replication.Field[] { new RepGestionBase.Replication.Field("date_validite", "%nil%") }, aux.no_carte);
                            instructions.Add(msgModDateValidite);
                        }
                    }

                    // All counter changes go into one InstMaj on this card. The boolean argument
                    // is true only for '=', and false for '+' and '-', whose values carry the sign
                    // added above.
                    if (fieldCarte.Count > 0)
                    {
                        RepGestionBase.Replication.InstMaj msgModdCarte = null;
                        if(operateurCadeaux != "=")
                            msgModdCarte = new RepGestionBase.Replication.InstMaj("carte", aux.no_carte, false, fieldCarte.ToArray());
                        else
                            msgModdCarte = new RepGestionBase.Replication.InstMaj("carte", aux.no_carte, true, fieldCarte.ToArray());
                        instructions.Add(msgModdCarte);
                    }


                    // City, postal code and country belong to the address row, so they are grouped
                    // into one update keyed by the client's no_adresses.
                    if (modifVille || modifCP || modifPays)
                    {
                        RepGestionBase.Replication.Fields fieldAdr = new RepGestionBase.Replication.Fields();
                        if (modifVille)
                        {
                            mod.Append(LoadResources.LoadPack.Translate("Modification de la ville de " + aux.ville + " vers " + newVille + ".</br>"));

                            fieldAdr.Add(new RepGestionBase.Replication.Field("ville", newVille));
                        }
                        if (modifCP)
                        {
                            mod.Append(LoadResources.LoadPack.Translate("Modification du code postal de " + aux.cp + " vers " + newCP + ".</br>"));

                            fieldAdr.Add(new RepGestionBase.Replication.Field("code_postal", newCP));
                        }
                        if (modifPays)
                        {
                            // As with tarification, the log uses the country label from
                            // validation, and the field stores the country key.
                            mod.Append(LoadResources.LoadPack.Translate("Modification du pays de " + aux.pays + " vers " + _libPays + ".</br>"));

                            fieldAdr.Add(new RepGestionBase.Replication.Field("no_pays", newPays));
                        }
                        
                        RepGestionBase.Replication.InstructionUpdate msgModAdr = new RepGestionBase.Replication.InstructionUpdate("adresses", fieldAdr, aux.no_adresses);
                        instructions.Add(msgModAdr);               
                    }

                    // Store and sales sector live on the familleclient row, so both go into a
                    // single update keyed by no_familleclient.
                    if (modifMagasin || modifSecteurCom)
                    {
                        RepGestionBase.Replication.Fields fieldFamClient = new RepGestionBase.Replication.Fields();
                        if (modifMagasin)
                        {
                            mod.Append(LoadResources.LoadPack.Translate("Modification du magasin de " + aux.magasin + " vers " + _libMagasin + ".</br>"));

                            fieldFamClient.Add(new RepGestionBase.Replication.Field("no_magasin", newMagasin));
                        }
                        if (modifSecteurCom)
                        {
                            mod.Append(LoadResources.LoadPack.Translate("Modification du secteur commercial de " + aux.secteurCom + " vers " + _libSecteurCom + ".</br>"));

                            fieldFamClient.Add(new RepGestionBase.Replication.Field("no_secteurcom", newSecteurCom));
                        }

                        RepGestionBase.Replication.InstructionUpdate msgModFamClient = new RepGestionBase.Replication.InstructionUpdate("familleclient", fieldFamClient.ToArray(), aux.no_familleclient);
                        instructions.Add(msgModFamClient);                        
                    }

                    // One log entry per client, holding every change message built above for that
                    // client.
                    log.Add(mod.ToString());                                       
                }
                // The log's write instructions are appended after all client updates, so they are
                // sent in the same batches.
                instructions.Add(log.InstructionsWrite());


                // The discount reader runs once, whatever the number of clients. Its handler sets
                // _PourcentageDefaut for the new card type, and every card collected in aTraiter
                // then gets that same p_rem. These updates come after the type changes in sending
                // order.
                if (modifCarte)
                {
                    RepGestionSQL.SQLDirectReader readerRemiseCartes = new RepGestionSQL.SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);
                    readerRemiseCartes.RawTraitement += readerRemiseCartes_RawTraitement;
                    readerRemiseCartes.Execute(Source);

                    foreach (CarteATraiter aux in aTraiter)
                    {
                        RepGestionBase.Replication.Fields fieldCarte = new RepGestionBase.Replication.Fields();
                        fieldCarte.Add(new RepGestionBase.Replication.Field("p_rem", _PourcentageDefaut));
                        RepGestionBase.Replication.InstructionUpdate msgModCarte = new RepGestionBase.Replication.InstructionUpdate("carte", fieldCarte, aux.no_carte);
                        instructions.Add(msgModCarte);
                    }
                }

                // Instructions are sent in groups of ten. For example, 23 instructions go out as
                // 10, 10 and then 3, and the progress counter reads 10, 20 and then 23, against a
                // step sized with instructions.Count.
                RepGestionBase.Replication.Instructions groupInstructions = new RepGestionBase.Replication.Instructions();
                Source.Stats.ChangeToStep(0, instructions.Count);
                Source.Stats.CurrentNbMade = 0;
                foreach (RepGestionBase.Replication.Instruction aux in instructions)
                {
                    groupInstructions.Add(aux);
                    if (groupInstructions.Count >= 10)
                    {
                        LienSGBDM.SGBDM.SendToReplicateur(Source, groupInstructions);
                        Source.Stats.CurrentNbMade += 10;
                        groupInstructions.Clear();
                    }
                }
                if (groupInstructions.Count > 0)
                {
                    LienSGBDM.SGBDM.SendToReplicateur(Source, groupInstructions);
                    Source.Stats.CurrentNbMade += groupInstructions.Count;
                }
            }
        }

        /// <summary>
        /// Builds the card type object for _no_typeCarte from the reader. A discount card's default
        /// percentage becomes _PourcentageDefaut; any other kind of card gives 0.
        /// </summary>
        private void readerRemiseCartes_RawTraitement(RepGestionSQL.SQLDirectReader Reader)
        {
            GestionBase.ClassWrite.TTypeCarte tarifE = GestionBase.ClassWrite.TTypeCarte.CreateTypeCarte(_no_typeCarte, Reader);
            if (tarifE.OptionCarte.ActionCarte == GestionBase.Carte.TypeCarte.CarteRemise)
            {
                GestionBase.Carte.TRemise remise = (GestionBase.Carte.TRemise)tarifE.OptionCarte;
                _PourcentageDefaut = remise.PourcentageDefaut;
            }
            else
                _PourcentageDefaut = new decimal(0);
        }

        /// <summary>
        /// Turns every result row into a Membre by column position, matching the SELECT order in
        /// enregistrement_TraitmentProc. It checks for cancellation on each row and returns the
        /// list through ContextReturnData, which the caller casts back to List&lt;Membre&gt;.
        /// </summary>
        void readClient_DatasTraitment(RepGestionSQL.SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
        {
            List<Membre> liRes = new List<Membre>();
            while (SqlDataResult.DataReader.Read())
            {
                Membre curClient = new Membre();
                curClient.no_membre = SqlDataResult.DataReader.GetString(0);
                curClient.no_familleclient = SqlDataResult.DataReader.GetString(1);
                curClient.no_adresses = SqlDataResult.DataReader.GetString(2);
                curClient.crit1 = SqlDataResult.DataReader.GetString(3);
                curClient.crit2 = SqlDataResult.DataReader.GetString(4);
                curClient.crit3 = SqlDataResult.DataReader.GetString(5);
                curClient.ident = SqlDataResult.DataReader.GetString(6);
                curClient.libelleTarif = SqlDataResult.DataReader.GetString(7);
                curClient.libelleCarte = SqlDataResult.DataReader.GetString(8);
                curClient.ville = SqlDataResult.DataReader.GetString(9);
                curClient.cp = SqlDataResult.DataReader.GetString(10);
                curClient.magasin = SqlDataResult.DataReader.GetString(11);
                curClient.nom = SqlDataResult.DataReader.GetString(12);
                curClient.prenom = SqlDataResult.DataReader.GetString(13);
                curClient.no_carte = SqlDataResult.DataReader.GetString(14);
                curClient.pays = SqlDataResult.DataReader.GetString(15);
                curClient.secteurCom = SqlDataResult.DataReader.GetString(16);
                curClient.nArt = SqlDataResult.DataReader.GetString(17);
                curClient.nPoints = SqlDataResult.DataReader.GetString(18);
                curClient.nPassage = SqlDataResult.DataReader.GetString(19);
                curClient.totalVentes = SqlDataResult.DataReader.GetString(20);
                curClient.montantCadeaux = SqlDataResult.DataReader.GetString(21);
                Reader.CancelCheck();
                liRes.Add(curClient);
            }
            Reader.ContextReturnData = liRes;
        }

        /// <summary>
        /// Closes any hotspot left from the last validation so that no marker stays on screen after
        /// the dialog is gone, then clears the fields.
        /// </summary>
        private void ModificationMassif_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_VCtrlHotSpot != null)
                _VCtrlHotSpot.Close();
            if (_VCtrlHotSpotCrit1 != null)
                _VCtrlHotSpotCrit1.Close();
            if (_VCtrlHotSpotCrit2 != null)
                _VCtrlHotSpotCrit2.Close();
            if (_VCtrlHotSpotCrit3 != null)
                _VCtrlHotSpotCrit3.Close();
            if (_VCtrlHotSpotCP != null)
                _VCtrlHotSpotCP.Close();
            if (_VCtrlHotSpotVille != null)
                _VCtrlHotSpotVille.Close();
            if (_VCtrlHotSpotIdent != null)
                _VCtrlHotSpotIdent.Close();
            if (_VCtrlHotSpotOpeCarte != null)
                _VCtrlHotSpotOpeCarte.Close();

            _VCtrlHotSpot = null;
            _VCtrlHotSpotCrit1 = null;
            _VCtrlHotSpotCrit2 = null;
            _VCtrlHotSpotCrit3 = null;
            _VCtrlHotSpotCP = null;
            _VCtrlHotSpotVille = null;
            _VCtrlHotSpotIdent = null;
            _VCtrlHotSpotOpeCarte = null;
        }

        /// <summary>
        /// Snapshot of one result row, all kept as strings. Its keys (membre, famille client,
        /// adresses, carte) target the updates, and its other values give the "from" side of each
        /// log message.
        /// </summary>
        private class Membre
        {
            public string no_membre = "";
            public string no_familleclient = "";
            public string no_adresses = "";
            public string no_carte = "";
            public string crit1 = "";
            public string crit2 = "";
            public string crit3 = "";
            public string ident = "";
            public string libelleTarif = "";
            public string libelleCarte = "";
            public string ville = "";
            public string cp = "";
            public string pays = "";
            public string magasin = "";
            public string nom = "";
            public string prenom = "";
            public string secteurCom = "";
            public string nArt = "";
            public string nPoints = "";
            public string nPassage = "";
            public string totalVentes = "";
            public string montantCadeaux = "";
        }

        /// <summary>
        /// A card whose type is being changed, collected during the client loop; the discount step
        /// afterwards updates p_rem by its no_carte.
        /// </summary>
        private class CarteATraiter
        {
            public string no_carte = "";
            public string no_typecarte = "";
        }
    }
}
