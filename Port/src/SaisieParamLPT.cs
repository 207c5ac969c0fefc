/*
 * Dialog for choosing the parallel port name stored in a TOptionLPT. The combo box holds a
 * translated "Aucun" entry, then each of LPT1 to LPT8 that the port probe does not report as
 * absent. The option constructor preselects the stored name and falls back to entry 0 when that
 * name is not listed. Valider writes the choice back into the same option object; Annuler closes
 * without writing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObnoTor;

namespace Port
{
    public partial class SaisieParamLPT : VForm
    {
        #region Constructeurs
        public SaisieParamLPT()
        {
            InitializeComponent();
            //Initialise le combobox.            
            vComboBox1.Items.Add(LoadResources.LoadPack.Translate("Aucun"));
            foreach (string Nom in ListePortLPT())
            {
                vComboBox1.Items.Add(Nom);
            }
        }
        /// <summary>
        /// Use this constructor whenever Valider can be clicked, because vOk_Click writes through
        /// _OptionLPT, which only this constructor sets.
        /// </summary>
        public SaisieParamLPT(TOptionLPT OptionLPT) : this()
        {
            _OptionLPT = OptionLPT;
            vComboBox1.SelectedItem = _OptionLPT.PortName;           
            // A stored name missing from the list cannot be selected, so a stored "LPT3" that is
            // absent on this machine shows "Aucun".
            if ((string)vComboBox1.SelectedItem != _OptionLPT.PortName)
            {
                vComboBox1.SelectedIndex = 0;
            }
        }
        #endregion
        TOptionLPT _OptionLPT;
        #region Gestion Bouton
        private void vAnnule_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        
        public static List<string> ListePortLPT()
        {          
            List<string> Liste = new List<string>();

            for (int i = 1; i <= 8; i++)
            {
                // Each exception from the probe is swallowed, so a failing port only drops that
                // one name from the list.
                try
                {
                    if (OpenPort.xPort.IsPortAvailable(string.Format("LPT{0}", i)) != OpenPort.xPort.PortStatus.absent)
                    {
                        Liste.Add(string.Format("LPT{0}", i));
                    }
                }
                catch { }
            }
            return Liste;
        }

        private void vOk_Click(object sender, EventArgs e)
        {
            // Stores the selected text as is; choosing entry 0 ("Aucun") stores an empty port
            // name.
            _OptionLPT.PortName = vComboBox1.SelectedIndex <= 0 ? string.Empty : (string)vComboBox1.SelectedItem;
            this.Close();
        }
        #endregion
    }
}
