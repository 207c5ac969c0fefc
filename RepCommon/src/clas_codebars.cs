using System;

namespace RepCommon
{
    /// <summary>
    /// Classe recensant les 'tags' utilisés pour coder les codes barres des cartes, des bons et des articles.
    /// Par cohérence avec le fonctionnement du webService cette classe contitent des tags et non des instructions :
    /// Les UI souhaitant parser le contenu de ces tags se voient mettre a dispo les fonctions necessaire dans la classe CodeBars
    /// </summary>
    public class CodageCodeBar
    {
        /// <summary>
        /// Identifiant original.
        /// Avec la norme GS1 (75% des cas), cela revient à : 
        /// [0-2] Code nationalité (29=Cartes, 28=Bons cadeaux)
        /// [3-8] Identifiant sur 6 chiffres
        /// [9-10] Code indicateur de année
        /// </summary>
        public const string BaliseId = "<id>";
        /// <summary>
        /// Le code Key est un code de 6 caractères à utilisé en cas de manipulation trop lourde pour
        /// envoyer le Code Barres d'origine.
        /// </summary>
        public const string BaliseKey = "<key>";
        /// <summary>
        /// Le code SKEY est un code de sécurité envoyé par le serveur et mettant à jour toutes les
        /// secondes à base du numéro d'origine et du tampon de l'heure serveur en cours.
        /// Le cas d'utilisation est le suivant :
        /// Les borneurs affichent un code barres contenant un identifiant (BaliseId) et un SKEY.
        /// Une caisse peut répondre seroinement à un test de débit associé à un code barres si elle peut
        /// lire un SKEY correspondant au borne en cour (+/- 5 secondes).
        /// 
        /// En cas d'émission par borneur, la borne de grand écran assure ce rôle, il suffit que le code
        /// scanné soit visible sur les grand écrans pour que la caisse accepte le débit.
        /// Chaque borneur consulte la BDD afin de connaître l'Etat associé au code barres, si le résultat
        /// est conforme le code est soumis à la caisse, cela permet d'éviter les test de débit.
        /// 
        /// Chaque borne peut générer un SKEY en local
        /// </summary>
        public const string BaliseKeySecurite = "<skey>";

        /// <summary>
        /// Carte
        /// </summary>
        public const string Carte = "29" + BaliseId + "______" + BaliseKey;
        /// <summary>
        /// Bon cadeau
        /// </summary>
        public const string Bon = "28" + BaliseId + "______" + BaliseKey;
        /// <summary>
        /// Article magasin normal
        /// </summary>
        public const string Article = "00" + BaliseId + "______" + BaliseKey;
        /// <summary>
        /// Article euro code barres standard industriel
        /// </summary>
        public const string Gencod = "20" + BaliseId + "______" + BaliseKey;
        /// <summary>
        /// Carte cardeaux non encodée.
        /// </summary>
        public const string CarteCardeaux = "27" + BaliseId + "______" + BaliseKey;
    }

	/// <summary>
	/// Check-digit helpers and encoding of a code into characters for a barcode font.
	/// </summary>
	public class CodeBars
	{
		/// <summary>
		/// Returns the check digit as a character, or char 0 when Ean is not a number. Ean is padded
		/// with zeros to 12 digits; digits at even positions weigh 1 and digits at odd positions
		/// weigh 3. The key is (10 - sum mod 10) mod 10. For example, "400638133393" gives 20 and
		/// 23*3 = 69, so the total is 89 and the key is '1'.
		/// </summary>
		public static char Cle(string Ean)
		{
			char cle = (char)0;

			try
			{
				//'Complete Ean sur 12 posiitions
				string chiffres = Convert.ToDecimal(Ean).ToString("000000000000");
				
				int total = 0;
				int position;
				// Le total des impairs
				for (position = 0; position < chiffres.Length; position += 2)
				{
					total = total + (chiffres[position] - '0');
				}
				// Les pair*3  (commence à 1)
				for (position = 1; position < chiffres.Length; position += 2)
				{
					total = total + ((chiffres[position] - '0') * 3);
				}

				// Calc + cle =  total MOD 10, 
				int chiffreCle = 10 - (total % 10);
				// A total that is a multiple of 10 gives key 0, not 10.
				if (chiffreCle == 10) 
					chiffreCle = 0;

				// Transformation
				cle = (char)(chiffreCle + '0');
			}
			catch
			{
				// Erreur de convertion
				cle = (char)0;
			}
			return cle;
		}

		public static bool VerifCle(string Ean)
		{
			// The last character is the key and is compared with the key computed on the
			// characters before it.
			if (Ean[Ean.Length - 1] == Cle(Ean.Substring(0,Ean.Length-1)))
				return true;
			else
				return false;
		}

		/// <summary>
		/// Returns an empty string when no key can be computed, never a code without its key.
		/// </summary>
		private static string CodeBarsAvecCle(string EanSansCle)
		{
			char cle = Cle(EanSansCle);
			if (cle != (char)0)
				return EanSansCle + cle;
			else
				return "";
		}

		/// <summary>
		///     Formate un code pour les code barres 
		///		Marche pour ean13 et ean8 en principe avec cle >=3 chars
		/// </summary>                    
		public static string Format(string Ean)
		{
			string tmpString = "";
			//'Les premiers caractères 
			byte[,] tmpAutocid = new byte[10, 7];
			tmpAutocid[0, 0] = 35;
			tmpAutocid[1, 0] = 36;
			tmpAutocid[2, 0] = 37;
			tmpAutocid[3, 0] = 38;
			tmpAutocid[4, 0] = 39;
			tmpAutocid[5, 0] = 40;
			tmpAutocid[6, 0] = 41;
			tmpAutocid[7, 0] = 42;
			tmpAutocid[8, 0] = 43;
			tmpAutocid[9, 0] = 44;

			tmpAutocid[0, 1] = 48;
			tmpAutocid[0, 2] = 48;
			tmpAutocid[0, 3] = 48;
			tmpAutocid[0, 4] = 48;
			tmpAutocid[0, 5] = 48;
			tmpAutocid[0, 6] = 48;
			tmpAutocid[1, 1] = 48;
			tmpAutocid[1, 2] = 48;
			tmpAutocid[1, 3] = 65;
			tmpAutocid[1, 4] = 48;
			tmpAutocid[1, 5] = 65;
			tmpAutocid[1, 6] = 65;
			tmpAutocid[2, 1] = 48;
			tmpAutocid[2, 2] = 48;
			tmpAutocid[2, 3] = 65;
			tmpAutocid[2, 4] = 65;
			tmpAutocid[2, 5] = 48;
			tmpAutocid[2, 6] = 65;
			tmpAutocid[3, 1] = 48;
			tmpAutocid[3, 2] = 48;
			tmpAutocid[3, 3] = 65;
			tmpAutocid[3, 4] = 65;
			tmpAutocid[3, 5] = 65;
			tmpAutocid[3, 6] = 48;
			tmpAutocid[4, 1] = 48;
			tmpAutocid[4, 2] = 65;
			tmpAutocid[4, 3] = 48;
			tmpAutocid[4, 4] = 48;
			tmpAutocid[4, 5] = 65;
			tmpAutocid[4, 6] = 65;
			tmpAutocid[5, 1] = 48;
			tmpAutocid[5, 2] = 65;
			tmpAutocid[5, 3] = 65;
			tmpAutocid[5, 4] = 48;
			tmpAutocid[5, 5] = 48;
			tmpAutocid[5, 6] = 65;
			tmpAutocid[6, 1] = 48;
			tmpAutocid[6, 2] = 65;
			tmpAutocid[6, 3] = 65;
			tmpAutocid[6, 4] = 65;
			tmpAutocid[6, 5] = 48;
			tmpAutocid[6, 6] = 48;
			tmpAutocid[7, 1] = 48;
			tmpAutocid[7, 2] = 65;
			tmpAutocid[7, 3] = 48;
			tmpAutocid[7, 4] = 65;
			tmpAutocid[7, 5] = 48;
			tmpAutocid[7, 6] = 65;
			tmpAutocid[8, 1] = 48;
			tmpAutocid[8, 2] = 65;
			tmpAutocid[8, 3] = 48;
			tmpAutocid[8, 4] = 65;
			tmpAutocid[8, 5] = 65;
			tmpAutocid[8, 6] = 48;
			tmpAutocid[9, 1] = 48;
			tmpAutocid[9, 2] = 65;
			tmpAutocid[9, 3] = 65;
			tmpAutocid[9, 4] = 48;
			tmpAutocid[9, 5] = 65;
			tmpAutocid[9, 6] = 48;

			try
			{
				// 'Mise en forme sur 13 caracteres
				string tmpEan13 = Convert.ToInt64(Ean).ToString("g13");
				char[] tmpTabCar = new char[16];

				// On place le champ gene grace au premier caractere
				int ind = tmpEan13[1] - '0';
				tmpTabCar[0] = (char)tmpAutocid[ind, 0];
				// le !
				tmpTabCar[1] = (char)33;

				// Each character is the table entry for its column plus the value of the digit at
				// that position.
				tmpTabCar[2] = (char)((int)tmpAutocid[ind, 1] + (tmpEan13[1] - '0'));
				tmpTabCar[3] = (char)((int)tmpAutocid[ind, 2] + (tmpEan13[2] - '0'));
				tmpTabCar[4] = (char)((int)tmpAutocid[ind, 3] + (tmpEan13[3] - '0'));
				tmpTabCar[5] = (char)((int)tmpAutocid[ind, 4] + (tmpEan13[4] - '0'));
				tmpTabCar[6] = (char)((int)tmpAutocid[ind, 5] + (tmpEan13[5] - '0'));
				tmpTabCar[7] = (char)((int)tmpAutocid[ind, 6] + (tmpEan13[6] - '0'));

				// le caractere de séparation
				tmpTabCar[8] = (char)45; // '-'
				// Positions 7 to 12 are offset from 'a' and do not depend on the table.
				tmpTabCar[9] = (char)((int)'a' + (tmpEan13[7] - '0'));
				tmpTabCar[10] = (char)((int)'a' + (tmpEan13[8] - '0'));
				tmpTabCar[11] = (char)((int)'a' + (tmpEan13[9] - '0'));
				tmpTabCar[12] = (char)((int)'a' + (tmpEan13[10] - '0'));
				tmpTabCar[13] = (char)((int)'a' + (tmpEan13[11] - '0'));
				tmpTabCar[14] = (char)((int)'a' + (tmpEan13[12] - '0'));
				// Le caractere final d'arret
				tmpTabCar[15] = (char)33;

				// Transformation en chaîne
				for (int i = 0; i < tmpTabCar.Length; i++)
				{
					tmpString = tmpString + tmpTabCar[i];
				}
			}
			catch
			{
				tmpString = "";
			}

			return tmpString;
		}
	}
}
