using System;
using System.Collections.Generic;
using System.Text;

#if Framework20
using System.Collections.Generic;
#else
#endif
using System.IO.Ports;

namespace TemplateObjet.API
{
	public class UtilPlus
	{
        #region Transformation
        /// <summary>
        /// Converti un byte sous forme d'une chaine de deux caractères en hexa majuscule.
        /// </summary>
        /// <param name="hex">Le byte à convertir.</param>
        /// <returns>chaine de caractère</returns>
        /// <example>
        /// <code>
        /// byte b = 30;
        /// string s = ToHexa2(b);
        /// </code>
        /// <b>s</b> contient "1E".
        /// </example>
        public static string ToHexa2(byte hex)
        {
            string resultat = "";
            for (int i = 0; i < 2; i++)
            {
                byte digit = (byte)(hex & 0x0F);
                if (digit >= 0x00 && digit <= 0x09)
                    resultat = (char)(digit + 0x30) + resultat;
                else
                    resultat = (char)(digit + 0x37) + resultat;
                hex >>= 4;
            }
            return resultat;
        }

        /// <summary>
        /// Calcul la valeur décimal d'un nombre en hexadécimal
        /// </summary>
        /// <param name="Hex">Le nombre hexadéciaml</param>
        /// <returns>Valeur décimale</returns>
        public static int ToStringHexa(string Hex)
        {
            int Valeur = 0;
            Hex = Hex.ToUpper();

            for (int i = 0; i < Hex.Length; i++)
            {
                Valeur <<= 4;
                switch (Hex[i])
                {
                    case '0': break;
                    case '1': Valeur += 0x01; break;
                    case '2': Valeur += 0x02; break;
                    case '3': Valeur += 0x03; break;
                    case '4': Valeur += 0x04; break;
                    case '5': Valeur += 0x05; break;
                    case '6': Valeur += 0x06; break;
                    case '7': Valeur += 0x07; break;
                    case '8': Valeur += 0x08; break;
                    case '9': Valeur += 0x09; break;
                    case 'A': Valeur += 0x0A; break;
                    case 'B': Valeur += 0x0B; break;
                    case 'C': Valeur += 0x0C; break;
                    case 'D': Valeur += 0x0D; break;
                    case 'E': Valeur += 0x0E; break;
                    case 'F': Valeur += 0x0F; break;
                    default: return 0;
                }
            }
            return Valeur;
        }
        #endregion

        /// <summary>
		/// Check the Checksum of a commande (Balance)
		/// </summary>
		/// <param name="Info">La commande</param>
		/// <returns>Correctness of the checksum</returns>
		public static bool CheckSum(List<byte> Info)
		{
			if (Info.Count < 2)
				return false;
			uint Sum = 0;
			int i;
			for (i=0; i<Info.Count-2; i++)
				Sum+=Info[i];

			byte Low  = (byte)(Sum&0xFF);
			byte High = (byte)((Sum>>8)&0xFF);
			if (Low==0x0D) Low++;
			if (High==0x0D) High++;
			return ( (Low==Info[Info.Count-2]) && (High==Info[Info.Count-1]) );
		}

        /// <summary>
        /// Check the Checksum of a commande (Balance)
        /// </summary>
        /// <param name="Info">La commande</param>
        /// <returns>Correctness of the checksum</returns>
        public static bool CheckSum8(List<byte> Info)
        {
            if (Info.Count <= 2)
                return false;

            int Sum = 0;
            for (int i = 0; i < Info.Count - 2; i++)
                Sum += Info[i];

            string s = UtilPlus.ToHexa2((byte)(Sum & 0xFF));

            return (s[0] == Info[Info.Count - 2]) && (s[1] == Info[Info.Count - 1]) ;
        }

        /// <summary>
        /// Calcul la somme des caractères de la chaine (le résultat est limité à 8 bit)
        /// </summary>
        /// <param name="Chaine">La chaine à checksummer</param>
        /// <returns>byte</returns>
        public static byte CheckSum8(string Chaine)
        {
            int Sum = 0;
            for (int i = 0; i < Chaine.Length; i++)
                Sum += Chaine[i];
            return (byte)(Sum & 0xFF);
        }

        /// <summary>
        /// Lis le buffer des données d'entrée d'un COM et le transforme en List&lt;byte>
        /// </summary>
        /// <param name="Port">Le port de comm</param>
        /// <param name="Char">Le caractère qui fait office de fin de buffer.</param>
        /// <returns>List&lt;byte></returns>
		public static List<byte> ReadTo(SerialPort Port, int Char)
		{
			List<byte> ListeB = new List<byte>();
            byte Data = 0x00;
			do
			{
				Data = (byte)Port.ReadByte();
				if (Data!=Char) ListeB.Add(Data);
			}
			while (Data!=Char);
			return ListeB;
        }

        /// <summary>
        /// Converti une List&lt;byte> en chaine accentué.
        /// </summary>
        /// <param name="ListeB">La liste de byte</param>
        /// <returns>La chaine</returns>
		public static string ConvertChaine(List<byte> ListeB)
		{
            if (ListeB.Count < 3)
                return "";

			ListeB.RemoveAt(0);                             //On vire la commande
			ListeB.RemoveRange(ListeB.Count - 2, 2);        //On vire les checksums
			System.Text.Encoding ascii = System.Text.Encoding.GetEncoding("iso-8859-1");
			string ChaineCar="";
			foreach (char c in ascii.GetChars(ListeB.ToArray()))
			{
				if (c == (byte)0)
					break;
                ChaineCar += c;
			}
			return ChaineCar;
        }

        /// <summary>
        /// Converti une List&lt;byte> en chaine accentué.
        /// </summary>
        /// <param name="ListeB">La liste de byte</param>
        /// <returns>La chaine</returns>
        public static string ConvertChaineCommande(List<byte> ListeB)
        {
            System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
            string ChaineCar = "";
            foreach (char c in ascii.GetChars(ListeB.ToArray()))
            {
                if (c == (byte)0)
                    break;
                ChaineCar += c;
            }
            return ChaineCar;
		}
	}
}
