/*
 * Edits the settings held by the InfoChamp passed to LoadData: an inter-field separator with its
 * column, a list of raw-to-filtered reference pairs, and a list of texts to remove. LoadData fills
 * the two grids with the lists returned by StaticClone and adds a blank row at the end of each.
 * The InfoChamp itself is written only in vOk_Click, after validation succeeds. Editing the last
 * row of either grid adds a new blank row. The two hotspot fields hold validation markers, which
 * vOk_Click and FormClosed both close.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TemplateRecord;
using mellaNia.Common;

namespace Referencier.Parametrages
{
    public partial class FiltreChamp : BrowseForm 
    {
        /// <summary>
        /// Markers placed by vOk_Click on vSepChar and bFiltreSupp. Each one is closed and set to
        /// null before every new check and when the form closes.
        /// </summary>
        private ObnoTor.VCtrlHotSpot _VCtrlHotSpot1;
		private ObnoTor.VCtrlHotSpot _VCtrlHotSpot2;
        /// <summary>
        /// Object received by LoadData. vOk_Click writes the edited values back into it.
        /// </summary>
        private InfoChamp _InfoChamp;
		
        public FiltreChamp()
        {
            InitializeComponent();
		}

		private void vAnnulation_Click(object sender, EventArgs e)
		{
			Close();
		}

        private void vInterChamp_CheckedChanged(object sender, EventArgs e)
        {
            if (vInterChamp.Checked)
            {
                vGroupInterChamp.Enabled = true;
            }
            else
            {
                vGroupInterChamp.Enabled = false;
            }
        }

        private void vFiltre_CheckedChanged(object sender, EventArgs e)
        {
            _Affihage();
        }

		public override void LoadData(object Reference)
		{
			base.LoadData(Reference);

            _InfoChamp = (InfoChamp)Reference;

            bFilter.Liste    = (List<InfoFiltre>)TemplateObjet.AutoObject.StaticClone(_InfoChamp.InfoFiltres);
            bFiltreSupp.Liste = (List<InfoFiltreSupp>)TemplateObjet.AutoObject.StaticClone(_InfoChamp.Supprimers);
            // The blank rows give the user a place to type a new entry. vOk_Click drops any row
            // that is still empty.
            bFilter.Liste.Add(new InfoFiltre());
            bFiltreSupp.Liste.Add(new InfoFiltreSupp());
            vColonne.ValueInt    = _InfoChamp.IChaColonne;
            vSepChar.Text        = _InfoChamp.Caracteres;
            vInterChamp.Checked  = _InfoChamp.InterChamps;
            vFiltre.Checked      = _InfoChamp.Filtre;
            

            bFilter.GeneListeNonThread(); 
            bFiltreSupp.GeneListeNonThread(); 
            _Affihage();
        }

		private void vOk_Click(object sender, EventArgs e)
		{
            if (_VCtrlHotSpot1 != null) _VCtrlHotSpot1.Close();
            _VCtrlHotSpot1 = null;

            if (_VCtrlHotSpot2 != null) _VCtrlHotSpot2.Close();
            _VCtrlHotSpot2 = null;
            bool valeurEstNulle = false;
             
            // Both checks run before the return, so both markers can show at the same time.
            if (vInterChamp.Checked && vSepChar.Text == "")
            {
                _VCtrlHotSpot1 = new ObnoTor.VCtrlHotSpot(vSepChar, 150994945);
                valeurEstNulle = true;
            }
            // The trailing blank row alone does not pass this check. At least one row needs a
            // non-empty Filtre.
            if (vFiltre.Checked && !bFiltreSupp.Liste.Exists(f => f.Filtre != ""))
            {
                _VCtrlHotSpot2 = new ObnoTor.VCtrlHotSpot(bFiltreSupp, 150994945);
                valeurEstNulle = true;
            }
            if (valeurEstNulle) return; 

            _InfoChamp.IChaColonne = vColonne.ValueInt;
            _InfoChamp.Caracteres  = vSepChar.Text;
            _InfoChamp.InterChamps = vInterChamp.Checked;
            _InfoChamp.Filtre      = vFiltre.Checked;
            // Rebuilds the list from the grid rows. A pair is kept only if both fields are filled,
            // so a row with ChampBrut "A" and an empty ChampFiltrer is dropped.
            _InfoChamp.InfoFiltres.Clear();

            foreach (InfoFiltre Ilf in bFilter.Liste)
            {
                if (Ilf.ChampBrut != "" && Ilf.ChampFiltrer != "")
                    _InfoChamp.InfoFiltres.Add(Ilf);
            }
            _InfoChamp.Supprimers.Clear();

            foreach (InfoFiltreSupp Ifs in bFiltreSupp.Liste)
            {
                if(Ifs.Filtre != "")
                    _InfoChamp.Supprimers.Add(Ifs);
            }

			_EngOk = true;
			Close();
		}

        private void FiltreChamp_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_VCtrlHotSpot1 != null) _VCtrlHotSpot1.Close();
            _VCtrlHotSpot1 = null;

            if (_VCtrlHotSpot2 != null) _VCtrlHotSpot2.Close();
            _VCtrlHotSpot2 = null;
        }

        private void bFilter_ValideEdit(object sender, Listes.EventArgsEdit e)
        {
            switch (e.Colonne)
            {
                case 0:
                    // ControlSaisies[0] holds the edited value for either column.
                    bFilter.Liste[e.Ligne].ChampBrut = (string)bFilter.ControlSaisies[0].Donnee;
                    break;
                case 1:
                     bFilter.Liste[e.Ligne].ChampFiltrer = (string)bFilter.ControlSaisies[0].Donnee;

                    // A new row is added only when column 1 of the last row gets a non-empty
                    // value. Filling column 0 alone does not add a row.
                    if (e.Ligne == bFilter.Items.Count - 1 && bFilter.Liste[e.Ligne].ChampFiltrer != "")
                    {
                        bFilter.Liste.Add(new InfoFiltre());
                        bFilter.Items.Add(new Listes.BListViewItem("", "", bFilter.Liste[bFilter.Liste.Count - 1]));
                        bFilter.Invalidate();
                    }
                    break;
            }
        }

        private void bFiltreSupp_ValideEdit(object sender, Listes.EventArgsEdit e)
        {
            bFiltreSupp.Liste[e.Ligne].Filtre = (string)bFiltreSupp.ControlSaisies[0].Donnee;

            // Same growth rule as bFilter: a non-empty entry on the last row adds a blank row to
            // both Liste and Items.
            if (e.Ligne == bFiltreSupp.Items.Count - 1 && bFiltreSupp.Liste[e.Ligne].Filtre != "")
            {
                bFiltreSupp.Liste.Add(new InfoFiltreSupp());
                bFiltreSupp.Items.Add(new Listes.BListViewItem("", "", bFiltreSupp.Liste[bFiltreSupp.Liste.Count - 1]));
                bFiltreSupp.Invalidate();
            }
        }

        private void bFiltreSupp_ApresConstructionListe(object sender, Listes.EventBrowseArgs e)
        {
            // Reapplies the vFiltre state after the list is rebuilt.
            _Affihage();
        }

        /// <summary>
        /// Enables the removal grid and its delete button only while vFiltre is checked.
        /// </summary>
        private void _Affihage()
        {
            if (vFiltre.Checked)
            {
                bFiltreSupp.Enabled = true;
                vSupp1.Enabled = true;
            }
            else
            {
                bFiltreSupp.Enabled = false;
                vSupp1.Enabled = false;
            }
        }

        private void vSupp1_EnabledChanged(object sender, EventArgs e)
        {
            // If vSupp1 becomes enabled while vFiltre is unchecked, this turns it back off.
            if (!vFiltre.Checked && vSupp1.Enabled == true)
                vSupp1.Enabled = false;
        }
        
    }
}
