/*
 * Shows rayons, families and sub-families as a checkbox tree, and reads or sets which sub-families
 * are checked. The list is built on load or on demand. When a build ends,
 * browse_ApresConstructionListe reapplies the stored selection through _ForceRFS and then sets
 * _LecteurUneFois; GetSousFamille and SetListSousFamille wait for that flag before touching items.
 * ParamRFS_TreeFormat turns each query row into the three tree levels. ControlSaisie shows a
 * hotspot when nothing is checked, and it stays until a checkbox changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObnoTor;
using ObnoTor.VirtualForms;
using MelnoBex;
using Listes;
using LoadResources;

namespace LanveTo {
    public partial class AvRfsListe : VUserControl {
        public AvRfsListe() {
            InitializeComponent();
            // Set after InitializeComponent, since browse is created there.
            browse.TreeFormat = new TTreeFormat(this.ParamRFS_TreeFormat);
        }
        
        /// <summary>
        /// Sub-family texts to check; it starts empty, so a first build leaves every sub-family
        /// unchecked.
        /// </summary>
        private List<string> _SousFamille = new List<string>();
        private bool _LecteurUneFois = false;
        public List<string> GetSousFamille() {
            if ( this._LecteurUneFois == false )
                this.browse.GeneListe();

            // Sleeps and pumps messages until browse_ApresConstructionListe has run, so the
            // build's completion can be delivered while this call waits.
            while ( this._LecteurUneFois == false ) {
                System.Threading.Thread.Sleep(10);
                Application.DoEvents();
            }
            // Returns a new list on each call; the stored selection field is left unchanged.
            List<string> _SousFamille = new List<string>();
            if ( this.browse.Items.Count > 0 ) {
                foreach ( BListViewItem item in this.browse.Items.ListTree ) {
                    // Only level 3, the sub-families, is read; checked rayon or family rows are
                    // ignored.
                    if (item.NiveauAbs == 3 && item.data[0].Check == CheckState.Checked) {
                        _SousFamille.Add(item.data[1].Text);
                    }
                }
            }
            return _SousFamille;
        }

        public void SetListSousFamille(List<string> SousFamilles) {
            if ( this._LecteurUneFois == false )
                this.browse.GeneListe();

            while ( this._LecteurUneFois == false ) {
                System.Threading.Thread.Sleep(10);
                Application.DoEvents();
            }
            // The caller's list is kept by reference and reused on every later rebuild.
            this._SousFamille = SousFamilles;

            this._ForceRFS();
        }

        private void browse_EventAvantGesliste(object sender, EventArgs e) {
            this.browse.ActiveLimite = false;
        }

        /// <summary>
        /// Champ follows the ChampSQL order: code/label pairs at 0-5, rayon and family numbers at
        /// 6-7, and quarantine at 8-9. Each level shows the upper-cased code and the label with
        /// only its first letter capitalised, e.g. "ab" and "FRUITS FRAIS" give "AB Fruits frais".
        /// A level with an empty code keeps a null display entry and its default reference and
        /// quarantine.
        /// </summary>
        object[] ParamRFS_TreeFormat(object sender, object[] Champ, out object[] Reftree, out object[] Quarantaine) {
            string[] Affichage = new string[3];
            string[] RefTreev = new string[3];
            RefTreev[0] = "";
            RefTreev[1] = "";
            RefTreev[2] = "";
            // The sub-family level never leaves these defaults: reference "" and quarantine "0".
            Quarantaine = new string[3];
            Quarantaine[0] = "0";
            Quarantaine[1] = "0";
            Quarantaine[2] = "0";
            string libelle;
            if (Champ[0].ToString().Length > 0) {

                libelle = Champ[1].ToString().ToLower();
                if (libelle.Length > 0) {
                    libelle = libelle[0].ToString().ToUpper() + libelle.Substring(1);
                }
                Affichage[0] = Champ[0].ToString().ToUpper() + " " + libelle;
                if (Champ[6].ToString().Length > 0) {
                    RefTreev[0] = Champ[6].ToString();
                }

                //quarantaine du rayon
                if ( Champ[8].ToString().Length > 0 ) {
                    Quarantaine[0] = Champ[8].ToString();
                }
            }
            if (Champ[2].ToString().Length > 0) {
                libelle = Champ[3].ToString().ToLower();
                if (libelle.Length > 0) {
                    libelle = libelle[0].ToString().ToUpper() + libelle.Substring(1);
                }
                Affichage[1] = Champ[2].ToString().ToUpper() + " " + libelle;
                if (Champ[7].ToString().Length > 0) {
                    RefTreev[1] = Champ[7].ToString();
                }

                //quarantaine de la famille
                if ( Champ[9].ToString().Length > 0 ) {
                    Quarantaine[1] = Champ[9].ToString();
                }
                
            }
            if (Champ[4].ToString().Length > 0) {
                libelle = Champ[5].ToString().ToLower();
                if (libelle.Length > 0) {
                    libelle = libelle[0].ToString().ToUpper() + libelle.Substring(1);
                }
                Affichage[2] = Champ[4].ToString().ToUpper() + " " + libelle;
            }
            Reftree = RefTreev;
            return Affichage;
        }

        private void browse_ApresConstructionListe(object sender, EventBrowseArgs e) {
            // Checks are applied before the flag is set, so a waiting reader sees the stored
            // selection.
            this._ForceRFS();
            this._LecteurUneFois = true;
        }

        private void _ForceRFS() {
            //gère le check des sous-familles et rafraîchit la liste
            if ( this.browse.Items.Count > 0 ) {
                foreach ( BListViewItem item in this.browse.Items.ListTree ) {
                    if ( item.NiveauAbs == 3 ) {
                        if ( this._SousFamille.IndexOf(item.data[1].Text) >= 0 ) {
                            item.data[0].Check = System.Windows.Forms.CheckState.Checked;
                        }
                        else {
                            item.data[0].Check = System.Windows.Forms.CheckState.Unchecked;
                        }
                    }
                }
            }
            // Self-assignment runs the Items setter again, which performs the refresh.
            this.browse.Items = this.browse.Items;
        }

        VCtrlHotSpot _VCtrlHotSpot;
        /// <summary>
        /// Returns true when validation fails because no sub-family is checked; the previous
        /// hotspot is closed first, so at most one is open.
        /// </summary>
        public bool ControlSaisie() {
            if (this._VCtrlHotSpot != null ) {
                this._VCtrlHotSpot.Close();
                this._VCtrlHotSpot = null;
            }
            if ( this.GetSousFamille().Count == 0 ) {
                this._VCtrlHotSpot = new VCtrlHotSpot(this, 150994985);
                return true;
            }
            return false;
        }
        private void browse_EvCheckBoxChange(object sender, EventArgsCheckBox e) {
            if (this._VCtrlHotSpot != null) {
                this._VCtrlHotSpot.Close();
                this._VCtrlHotSpot = null;
            }
        }

        private void AvRfsListe_Load(object sender, EventArgs e) {
            this.browse.GeneListe();
        }

    }
}
