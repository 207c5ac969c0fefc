using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LanveTo;
using LoadResources;
using MelnoBex;
using ObnoTor;
using RenraLix;
using RepCommon;

namespace Ventes.Statistiques
{
    /// <summary>
    /// Options of the sales update (ListAction.Maj in Utilitaires): how stock errors are corrected
    /// (ParameCaisse.TOptionAuto), restricted to a sub-family, on returns and lots, the stores
    /// that give stock (in order), and whether the sales days are closed.
    /// </summary>
    public class ControlCorrection : VUserControl
    {
        private AvComboBoxEnum avOption;
        private VCheckBox vRFS;
        private AvRechFile avRFS;
        private VCheckBox vRetour;
        private VCheckBox vLot;
        private VCheckBox vCloture;
        private AvMagOrdre avMagOrdre;

        public ControlCorrection()
        {
            avOption = new AvComboBoxEnum();
            vRFS = new VCheckBox();
            avRFS = new AvRechFile();
            vRetour = new VCheckBox();
            vLot = new VCheckBox();
            vCloture = new VCheckBox();
            avMagOrdre = new AvMagOrdre();
            SuspendLayout();
            avOption.Enumeration = typeof(ParameCaisse.TOptionAuto).AssemblyQualifiedName;
            avOption.Location = new Point(3, 3);
            avOption.Size = new Size(400, 21);
            avOption.SelectedIndexChanged += (s, e) => _Etat();
            vRFS.Text = LoadPack.Translate("Uniquement la sous-famille");
            vRFS.Location = new Point(3, 30);
            vRFS.Size = new Size(180, 17);
            vRFS.CheckedChanged += (s, e) => _Etat();
            avRFS.TableToUse = AvRechFile.table.SousFamille;
            avRFS.Location = new Point(190, 28);
            avRFS.Size = new Size(170, 21);
            vRetour.Text = LoadPack.Translate("Corriger les retours");
            vRetour.Location = new Point(3, 53);
            vRetour.Size = new Size(180, 17);
            vLot.Text = LoadPack.Translate("Corriger les lots");
            vLot.Location = new Point(190, 53);
            vLot.Size = new Size(180, 17);
            avMagOrdre.Location = new Point(3, 76);
            avMagOrdre.Size = new Size(540, 104);
            vCloture.Text = LoadPack.Translate("Clôturer les journées de ventes");
            vCloture.Location = new Point(3, 186);
            vCloture.Size = new Size(300, 17);
            Controls.AddRange(new Control[] { avOption, vRFS, avRFS, vRetour, vLot, avMagOrdre, vCloture });
            Size = new Size(550, 220);
            ResumeLayout(false);
            OptionAuto = ParameCaisse.TOptionAuto.Aucun;
        }

        /// <summary>Chosen correction mode (Aucun: no correction, the other options are off).</summary>
        public ParameCaisse.TOptionAuto OptionAuto
        {
            get { return avOption.SelectedItem == null ? ParameCaisse.TOptionAuto.Aucun : (ParameCaisse.TOptionAuto)avOption.SelectedItem; }
            set { avOption.SelectedItem = value; _Etat(); }
        }

        public string No_Sous_Famille
        {
            get { return avRFS.Choix; }
            set { avRFS.Choix = value; }
        }

        public bool CheckRFS { get { return vRFS.Checked; } set { vRFS.Checked = value; } }
        public bool CheckRetour { get { return vRetour.Checked; } set { vRetour.Checked = value; } }
        public bool CheckLot { get { return vLot.Checked; } set { vLot.Checked = value; } }
        public bool CheckCloture { get { return vCloture.Checked; } set { vCloture.Checked = value; } }

        /// <summary>Stores giving stock for the transfers, in their order, ticked or not.</summary>
        public List<AvMagOrdre.DonneeMag> ListMagasin
        {
            get { return avMagOrdre.ListeMagasin; }
            set { avMagOrdre.ListeMagasin = value; }
        }

        /// <summary>
        /// True when the options are wrong (as the other checks of Utilitaires): a sub-family
        /// restriction without a sub-family.
        /// </summary>
        public bool CheckValidate()
        {
            if (OptionAuto != ParameCaisse.TOptionAuto.Aucun && vRFS.Checked && string.IsNullOrEmpty(avRFS.Choix))
            {
                new VCtrlHotSpot(avRFS, 150994945);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Called when the window closes (Utilitaires_FormClosed): the control opens nothing that
        /// outlives the window, so there is nothing left to close.
        /// </summary>
        public void CloseCheck()
        {
        }

        private void _Etat()
        {
            bool auto = OptionAuto != ParameCaisse.TOptionAuto.Aucun;
            vRFS.Enabled = auto;
            avRFS.Enabled = auto && vRFS.Checked;
            vRetour.Enabled = auto;
            vLot.Enabled = auto;
            avMagOrdre.Enabled = auto;
        }
    }
}
