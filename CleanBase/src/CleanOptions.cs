/*
 * A settings panel for a scheduled database-cleanup task, holding every value in one CronArgsTFS
 * object. LoadFromString turns XML into that object, falling back to a new one when
 * deserialization returns null, and pushes each field into the checkboxes, numeric boxes,
 * collection list and client filter. SaveToString copies the controls back and serializes the
 * object. The selected collections are not read at save time: the browse1 handlers keep
 * ListeDesCollection current as rows are ticked, and after each list rebuild they re-tick rows
 * from it. Those handlers and SaveToString use _CronArgsTFS directly, and it stays null until
 * LoadFromString runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ExtractionWindow;
using Filters;
using static Filters.Extractor.Filters;
using RepGestionBase;
using RepGestionBase.Utilitaire.TacheCron;
using TemplateObjet;
using MelnoBex;
using ObnoTor;
using solreVo;
using Listes;
using ObnoTor.VirtualForms;

    namespace CleanBase
    {
        /// <summary>
        /// Options de configuration de la tâche planifiée de nettoyage de la base
        /// </summary>
        public partial class CleanOptions : VUserControl, ICronConfControl
        {
            /// <summary>
            /// Warning balloon that SaveToString attaches to browse1. Every handler closes it and
            /// clears the field, so at most one is open and it goes away once the user touches the
            /// list again.
            /// </summary>
            private VCtrlHotSpot _VCtrlHotSpot1 = null;
            /// <summary>
            /// The settings being edited. It is null until LoadFromString assigns it.
            /// </summary>
            private CronArgsTFS _CronArgsTFS;

            #region Constructeur
            public CleanOptions()
            {
                // The designer code wires the CheckedChanged handlers here and starts each numeric
                // month box disabled.
                InitializeComponent();
            }
            #endregion

            #region Events

            /// <summary>
            /// Demande de validation des bons
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void vBons_CheckedChanged(object sender, EventArgs e)
            {
                // Enables the month box only while its checkbox is ticked. Because LoadFromString
                // sets Checked, a loaded true value fires this and enables the box. A false value
                // fires nothing, and the box stays disabled from the designer.
                vNumericBons.Enabled = vBons.Checked;
            }

            /// <summary>
            /// Demande de validation des comptes / achats
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void vCompteAchat_CheckedChanged(object sender, EventArgs e)
            {
                vNumericCA.Enabled = vCompteAchat.Checked;
            }

            /// <summary>
            /// Construction de la liste des collections
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void browse1_ApresConstructionListe(object sender, EventBrowseArgs e)
            {
                // The list has just been rebuilt, so any warning pointing at it is closed.
                if (_VCtrlHotSpot1 != null)
                    _VCtrlHotSpot1.Close();
                _VCtrlHotSpot1 = null;
                // Each row's reference value (c.no_collection, per the designer settings) is
                // matched against the saved list and sets the checkbox in column 0. Example: saved
                // ["A","C"] with rows A, B, C leaves A and C checked and B unchecked.
                for (int i = 0; i < browse1.Items.Count; i++)
                {
                    string StrTemp = (string)browse1.GetChampDeReference(i);
                    if (_CronArgsTFS.ListeDesCollection.IndexOf(StrTemp) >= 0)
                    {
                        browse1.Items[i].data[0].Check = CheckState.Checked;
                    }
                    else
                    {
                        browse1.Items[i].data[0].Check = CheckState.Unchecked;
                    }
                }
            }

            /// <summary>
            /// Demande de modification de collection
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void browse1_EvCheckBoxChange(object sender, EventArgsCheckBox e)
            {
                // Any change to the ticks dismisses the "no collection" warning.
                if (_VCtrlHotSpot1 != null)
                    _VCtrlHotSpot1.Close();
                _VCtrlHotSpot1 = null;
                // e.Items may hold several rows. Each row is handled on its own, so one event can
                // add some codes and remove others.
                foreach (BListViewItem line in e.Items)
                {
                    var collection = Convert.ToString(browse1.GetChampDeReference(line));
                    // Only Unchecked removes the code. Any other state, including Indeterminate,
                    // adds it.
                    if (line.data[0].Check == CheckState.Unchecked)
                    {
                        if (_CronArgsTFS.ListeDesCollection.IndexOf(collection) >= 0)
                            _CronArgsTFS.ListeDesCollection.Remove(collection);

                    }
                    else
                    {
                        // The IndexOf guard stops a row ticked twice from being stored twice.
                        if (_CronArgsTFS.ListeDesCollection.IndexOf(collection) < 0)
                            _CronArgsTFS.ListeDesCollection.Add(collection);
                    }
                }
            }

            /// <summary>
            /// Demande d'annulation des cartes pré-payées
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void vCheckCarteP_CheckedChanged(object sender, EventArgs e)
            {
                vNumericCP.Enabled = vCheckCarteP.Checked;
            }

            /// <summary>
            /// Demande d'annulation des saisies codes barres
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void vCheckBarre_CheckedChanged(object sender, EventArgs e)
            {
                vNumericSB.Enabled = vCheckBarre.Checked;
            }

            /// <summary>
            /// Demande d'annulation des journaux
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void vCheckJournaux_CheckedChanged(object sender, EventArgs e)
            {
                vNumericJ.Enabled = vCheckJournaux.Checked;
            }

            /// <summary>
            /// Chargement des données depuis une chaine XML
            /// </summary>
            /// <param name="XML"></param>
            public void LoadFromString(string XML)
            {
                // A null result, for example from XML that cannot be read, is replaced by a
                // default object so the assignments below never dereference null.
                _CronArgsTFS = SerializableXml<CronArgsTFS>.LoadFromXML(XML);

                if (_CronArgsTFS == null)
                    _CronArgsTFS = new CronArgsTFS();

                // The checkboxes are set before the numeric values. Their CheckedChanged handlers
                // then enable the matching month boxes, and vArticle's handler enables vReliquat.
                vCheckBoxResync.Checked = _CronArgsTFS.GeneralResyncAfterTraitment;

                vArticle.Checked = _CronArgsTFS.TraitementArticle;
                vBons.Checked = _CronArgsTFS.TraitementBon;
                vClients.Checked = _CronArgsTFS.TraiementClient;
                vCompteAchat.Checked = _CronArgsTFS.TraitmentAchatCompte;
                vPhoto.Checked = _CronArgsTFS.Photo;
                vReliquat.Checked = _CronArgsTFS.RelicatCde;
                vCheckCarteP.Checked = _CronArgsTFS.TraitementCarteP;
                vArt.Checked = _CronArgsTFS.TraitementTableArticle;
                vCheckBarre.Checked = _CronArgsTFS.Barres;
                vCheckJournaux.Checked = _CronArgsTFS.Journaux;
                vNumericSB.ValueInt = _CronArgsTFS.MoisBarres;
                vNumericBons.ValueInt = _CronArgsTFS.MoisBon;
                vNumericCA.ValueInt = _CronArgsTFS.MoisAchatCompte;
                vNumericCP.ValueInt = _CronArgsTFS.MoisCarteP;
                vNumericJ.ValueInt = _CronArgsTFS.MoisJournaux;
                // Runs after _CronArgsTFS is assigned, so the ApresConstructionListe handler it
                // triggers can tick rows from ListeDesCollection.
                browse1.GeneListe();
                //Client
                frontEndFilterComponent1.FilterQuery(Clean.QueryClient);
                frontEndFilterComponent1.XMLFilter = _CronArgsTFS.FiltreXMLClient;
                vCheckHisto.Checked = _CronArgsTFS.Historique;
                vAnnee.ValueInt = _CronArgsTFS.Annee;
            }

            /// <summary>
            /// Save data before the profile is saved
            /// </summary>
            /// <param name="NoProfil"></param>
            public void PostData(string NoProfil)
            {
            }

            /// <summary>
            /// Sauvegarde des données dans une chaine XML
            /// </summary>
            /// <returns></returns>
            public string SaveToString()
            {
                if (_VCtrlHotSpot1 != null)
                    _VCtrlHotSpot1.Close();
                _VCtrlHotSpot1 = null;
                // Article processing with no collection is refused. The method shows a hotspot on
                // browse1 and returns an empty string, copying nothing into _CronArgsTFS. The
                // numeric argument is passed through as given.
                if (vArticle.Checked && _CronArgsTFS.ListeDesCollection.Count == 0)
                {
                    _VCtrlHotSpot1 = new VCtrlHotSpot(browse1, 150994945);
                    return "";
                }
                // From here every control is copied back. ListeDesCollection is not, because the
                // list handlers already keep it in step.
                _CronArgsTFS.GeneralResyncAfterTraitment = vCheckBoxResync.Checked;

                _CronArgsTFS.TraitementArticle = vArticle.Checked;
                _CronArgsTFS.TraitementTableArticle = vArt.Checked;
                _CronArgsTFS.TraitementBon = vBons.Checked;
                _CronArgsTFS.TraiementClient = vClients.Checked;
                _CronArgsTFS.TraitmentAchatCompte = vCompteAchat.Checked;
                _CronArgsTFS.Photo = vPhoto.Checked;
                _CronArgsTFS.RelicatCde = vReliquat.Checked;
                _CronArgsTFS.FiltreXMLClient = frontEndFilterComponent1.XMLFilter;
                _CronArgsTFS.Historique = vCheckHisto.Checked;
                _CronArgsTFS.Annee = vAnnee.ValueInt;
                _CronArgsTFS.Barres = vCheckBarre.Checked;
                _CronArgsTFS.Journaux = vCheckJournaux.Checked;
                _CronArgsTFS.MoisBarres = vNumericSB.ValueInt;
                _CronArgsTFS.MoisBon = vNumericBons.ValueInt;
                _CronArgsTFS.MoisAchatCompte = vNumericCA.ValueInt;
                _CronArgsTFS.MoisCarteP = vNumericCP.ValueInt;
                _CronArgsTFS.MoisJournaux = vNumericJ.ValueInt;
                _CronArgsTFS.TraitementCarteP = vCheckCarteP.Checked;
                // The returned XML is what LoadFromString reads back, so a field written here but
                // not restored there would be lost on reload.
                return _CronArgsTFS.ToXml();
            }

            private void vArticle_CheckedChanged(object sender, EventArgs e)
            {
                // "Keep order leftovers" only makes sense with article processing, so it is greyed
                // out otherwise. Its Checked value is kept, and SaveToString still saves it.
                if (vArticle.Checked)
                {
                    vReliquat.Enabled = true;
                }
                else
                {
                    vReliquat.Enabled = false;
                }
            }
            #endregion
        }
    }
