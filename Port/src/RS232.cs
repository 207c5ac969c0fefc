using System;
using System.IO.Ports;

namespace Port
{
    /// <summary>
    /// Port série sur System.IO.Ports.SerialPort, réglé par les paramètres de TOptionRS232 ; le
    /// délai de TOptionPort (TimeOut) vaut pour les lectures et les écritures.
    /// </summary>
    public class RS232 : IPort
    {
        private readonly SerialPort _SerialPort;

        public RS232(TOptionRS232 Option)
        {
            _SerialPort = new SerialPort(Option.PortName, Option.BaudRate, Option.Parity, Option.DataBits, Option.StopBits);
            _SerialPort.Handshake = Option.Handshake;
            _SerialPort.ReadTimeout = Option.TimeOut;
            _SerialPort.WriteTimeout = Option.TimeOut;
            _SerialPort.PinChanged += new SerialPinChangedEventHandler(_SerialPort_PinChanged);
        }

        /// <summary>
        /// Le port série lui-même, pour les lectures que fait l'appelant (melnoZo CCX).
        /// </summary>
        public SerialPort SerialPort
        {
            get { return _SerialPort; }
        }

        public event EventHandler<PinChangedEventArgs> PinChangedEventHandler;

        private void _SerialPort_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
            if (PinChangedEventHandler != null)
            {
                PinChangedEventHandler(this, new PinChangedEventArgs());
            }
        }

        public bool IsCOM
        {
            get { return true; }
        }

        public bool IsOpen
        {
            get { return _SerialPort.IsOpen; }
        }

        public void Open()
        {
            _SerialPort.Open();
        }

        public void Close()
        {
            _SerialPort.Close();
        }

        public void Write(string Donnee)
        {
            Write(Donnee.ToCharArray());
        }

        /// <summary>
        /// Chaque caractère part comme l'octet de son code, sans l'encodage ASCII de SerialPort
        /// qui remplacerait les codes au-delà de 127.
        /// </summary>
        public void Write(char[] Donnee)
        {
            byte[] Octets = new byte[Donnee.Length];
            for (int i = 0; i < Donnee.Length; i++)
            {
                Octets[i] = (byte)Donnee[i];
            }
            Write(Octets);
        }

        public void Write(byte Donnee)
        {
            Write(new byte[] { Donnee });
        }

        public void Write(byte[] Donnee)
        {
            _SerialPort.Write(Donnee, 0, Donnee.Length);
        }

        public void Flush()
        {
            _SerialPort.BaseStream.Flush();
        }

        /// <summary>
        /// Avec le contrôle de flux matériel, le périphérique occupé retombe sa ligne CTS ; sans
        /// contrôle de flux matériel le port n'est jamais vu occupé.
        /// </summary>
        public bool ControlWrite()
        {
            return (_SerialPort.Handshake == Handshake.RequestToSend || _SerialPort.Handshake == Handshake.RequestToSendXOnXOff)
                && !_SerialPort.CtsHolding;
        }

        public void Timeout(int Delai)
        {
            _SerialPort.ReadTimeout = Delai;
            _SerialPort.WriteTimeout = Delai;
        }

        public byte ReadByte()
        {
            return (byte)_SerialPort.ReadByte();
        }
    }
}
