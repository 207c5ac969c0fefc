/*
 * Fills six drop-down lists from a TOptionRS232 and selects each stored value. Valider writes
 * every selection straight back into that same object, which the caller passed in and still holds,
 * then closes the form. Annuler closes without writing anything.
 */
using System;
using System.IO.Ports;
using ObnoTor;

namespace Port
{
    /// <summary>
    /// Fenêtre des paramètres d'un port série (TOptionRS232) : nom du port, vitesse, parité, bits
    /// de données, bits de stop et contrôle de flux. Valider les écrit dans les paramètres.
    /// </summary>
    public partial class SaisieParamRS232 : VForm
    {
        TOptionRS232 _OptionRS232;

        public SaisieParamRS232(TOptionRS232 OptionRS232)
        {
            InitializeComponent();
            _OptionRS232 = OptionRS232;

            // Les ports série de la machine, plus celui des paramètres s'il n'y est pas.
            foreach (string Nom in SerialPort.GetPortNames())
            {
                vComboPort.Items.Add(Nom);
            }
            // A stored port that is missing from the machine is still added. Without it,
            // SelectedItem would stay null and Valider would write a null port name.
            if (!vComboPort.Items.Contains(_OptionRS232.PortName))
            {
                vComboPort.Items.Add(_OptionRS232.PortName);
            }
            vComboPort.SelectedItem = _OptionRS232.PortName;

            foreach (int Vitesse in new int[] { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 })
            {
                vComboVitesse.Items.Add(Vitesse);
            }
            // A stored rate outside the list (for example 14400) is added after 115200 so that it
            // stays selected. Otherwise vOk_Click would unbox a null SelectedItem.
            if (!vComboVitesse.Items.Contains(_OptionRS232.BaudRate))
            {
                vComboVitesse.Items.Add(_OptionRS232.BaudRate);
            }
            vComboVitesse.SelectedItem = _OptionRS232.BaudRate;

            foreach (Parity Parite in Enum.GetValues(typeof(Parity)))
            {
                vComboParite.Items.Add(Parite);
            }
            vComboParite.SelectedItem = _OptionRS232.Parity;

            foreach (int Bits in new int[] { 5, 6, 7, 8 })
            {
                vComboBits.Items.Add(Bits);
            }
            vComboBits.SelectedItem = _OptionRS232.DataBits;

            // StopBits.None n'est pas accepté par un port série.
            foreach (StopBits Stop in new StopBits[] { StopBits.One, StopBits.OnePointFive, StopBits.Two })
            {
                vComboStop.Items.Add(Stop);
            }
            vComboStop.SelectedItem = _OptionRS232.StopBits;

            foreach (Handshake Flux in Enum.GetValues(typeof(Handshake)))
            {
                vComboFlux.Items.Add(Flux);
            }
            vComboFlux.SelectedItem = _OptionRS232.Handshake;
        }

        /// <summary>
        /// _OptionRS232 is left untouched, so the previous settings stay in force.
        /// </summary>
        private void vAnnule_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void vOk_Click(object sender, EventArgs e)
        {
            // Each cast must match the type of the items added in the constructor: string for the
            // port, boxed int for speed and bits, enum values for the rest. Changing one side
            // means changing the other.
            _OptionRS232.PortName = (string)vComboPort.SelectedItem;
            _OptionRS232.BaudRate = (int)vComboVitesse.SelectedItem;
            _OptionRS232.Parity = (Parity)vComboParite.SelectedItem;
            _OptionRS232.DataBits = (int)vComboBits.SelectedItem;
            _OptionRS232.StopBits = (StopBits)vComboStop.SelectedItem;
            _OptionRS232.Handshake = (Handshake)vComboFlux.SelectedItem;
            this.Close();
        }
    }
}
