using System;
using System.Collections.Generic;
using System.Text;

#if Framework20
using System.Collections.Generic;
#else
#endif

namespace TemplateObjet.API
{
	/// <summary>
	/// Description résumée de FormatString.
	/// </summary>
	public static class FormatString
	{
		//--------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Met le style des proper noum  en minuscule avec la première lettre en Maj possible pour des prénoms
		/// </summary>
		/// <param name="s">La chaine à transformé</param>
		/// <returns>La chaine transformée</returns>
		/// <example>aDrIen Le vert   Pierre-Marie Des bonNes id-ées -> Adrien Le Vert   Pierre-Marie Des Bonnes Id-Ées</example>
		public static string StylePrenom(string s)
		{
			if (s == null) return "";

			bool Maj = true;
			string r = "";
			char c;
			string ch = s.ToLower();
			for (int i = 0; i < ch.Length; i++)
			{
				c = ch[i];
				if (c != ' ' && Maj != false)
				{
					r += Convert.ToString(c).ToUpper();
					Maj = false;
				}
				else
				{
					r += c;
				}
				if (c == '-' || c == ' ' || c == ',' || c == '.') Maj = true;
			}
			return r;
		}

        /// <summary>
        /// Met le style de la première lettre en Maj
        /// </summary>
        /// <param name="s">La chaine à changer</param>
        /// <returns>La chaine Style</returns>
        public static string Style(this string s)
        {
            if (s == null) return "";
            if (s.Length > 0)
                s = Char.ToUpper(s[0]) + s.ToLower().Substring(1);
            return s;
        }

        /// <summary>
        /// Découpe un texte en lignes non vides
        /// </summary>
        /// <param name="Text">Le texte à découper</param>
        /// <returns>Les lignes</returns>
        public static string[] TransformIntoLines(string Text)
        {
            List<string> Lignes = new List<string>();
            foreach (string Ligne in Text.Split('\n', '\r'))
            {
                if (Ligne != "")
                    Lignes.Add(Ligne);
            }
            return Lignes.ToArray();
        }

        /// <summary>
        /// Concatène les éléments non vides avec un séparateur
        /// </summary>
        /// <param name="Separateur">Le séparateur</param>
        /// <param name="Elements">Les éléments</param>
        /// <returns>La liste sous forme de chaine</returns>
        public static string Liste(string Separateur, params object[] Elements)
        {
            if (Elements == null) return "";

            StringBuilder Builder = new StringBuilder();
            string Texte;
            foreach (object Element in Elements)
            {
                if (Element != null)
                {
                    Texte = Convert.ToString(Element);
                    if (Texte != "")
                    {
                        Builder.Append(Separateur);
                        Builder.Append(Texte);
                    }
                }
            }
            if (Builder.Length > 0)
                return Builder.ToString(Separateur.Length, Builder.Length - Separateur.Length);
            return Builder.ToString();
        }

		//--------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Test si la chaine est transformable en Double.
		/// </summary>
		/// <param name="s">La chaine à tester</param>
		/// <returns>Retourne true si le test est affirmatif.</returns>
        public static bool IsNumeric(this string s)
		{
			try
			{
				Convert.ToDouble(s);
				return true;
			}
			catch {}
			return false;
        }

        /// <summary>
        /// Test si la chaine est transformable en Int64.
        /// </summary>
        /// <param name="s">La chaine à tester</param>
        /// <returns>Retourne true si le test est affirmatif.</returns>
        public static bool IsInt64(string s)
        {
            try
            {
                Convert.ToInt64(s);
                return true;
            }
            catch { }
            return false;
        }

		//--------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Centre le chaine donnée dans une tableau de taille fixe
		/// </summary>
		/// <param name="donnee">La donnée à centrer</param>
		/// <param name="taille">La taille</param>
		/// <returns>La donnée centrée</returns>
		public static string Centre(string donnee, int taille)
		{
			if (donnee.Length > taille) return donnee.PadRight(taille);
			return donnee.PadLeft((taille - donnee.Length) / 2 + donnee.Length).PadRight(taille);
		}

		//--------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Supprime les chaines vides dans une liste de données
		/// </summary>
		/// <param name="donnees">Les données à tester</param>
		/// <returns>les données densifiées</returns>
        public static string SansChaineVide(params string[] donnees)
		{
			string res = "";
			foreach (string r in donnees)
			{
				string t = r.Trim();
				if (t.Length > 0)
				{
					res = res + t + " ";
				}
			}
			return res.Trim();
        }

        public static StringBuilder SansChaineVide(StringBuilder Builder,string Addon)
        {
            StringBuilder Res;
            if (Builder == null)
                Res = new StringBuilder();
            else
                Res = Builder;

            string t = Addon.Trim();
            if (t != "")
            {
                if (Builder != null)
                    Res.Append(" ");
                Res.Append(Addon);
            }
            return Res;
        }

        /// <summary>
        /// Supprime les chaines vides dans une liste de données
        /// </summary>
        /// <param name="donnees">Les données à tester</param>
        /// <returns>les données densifiées</returns>
        public static string SansChaineVide(List<string> donnees)
        {
            string res = "";
            foreach (string r in donnees)
            {
                string t = r.Trim();
                if (t.Length > 0)
                {
                    res = res + t + " ";
                }
            }
            return res.Trim();
		}

		//--------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Formate un code barre EAN pour être lisibe
		/// </summary>
		/// <param name="Code">Le code barre à formater</param>
		/// <returns>Le code formaté</returns>
		public static string FormatageCodeBarre(string Code)
		{
			string Result="";
			Code = Code.Trim().TrimStart('0');

			if (IsNumeric(Code))
			{
				int Cpt=0;
				for (int i=Code.Length-1; i>=0; i--)
				{
					Cpt++;
					if (Cpt%3==0)
						Result = " " + Code[i] + Result;
					else
						Result = Code[i] + Result;
				}
			}
			else
			{
				Result = Code;
			}
			return Result.Trim();
		}

        public static string SuppressionEspace(string donnee)
		{
            string[] s = donnee.Trim().Split(' ');
			string r="";
			foreach (string t in s)
			{
				r+=t;
			}
			return r;
		}

        public static string FiltreEtCommercial(string Donnee)
        {
            string[] s = Donnee.Trim().Split('&');
            string r = "";
            foreach (string t in s)
            {
                r += t;
            }
            return r;
        }

		public static string Dossier(string Donnee)
		{
			return Donnee.Replace("\\", "\\\\"); 
		}

        public static string TruncateWithGlyph(string donnee, int size)
        {
            if (donnee.Length <= size) { return donnee; }

            return donnee.Substring(0, size - 1) + "…";
        }

        public static string Transform2HTML(string Source)
        {
            return "<p>" + Source.Replace("\r", "").Replace("\n\n", "</p><p>").Replace("\n", "<br/>") + "</p>";
        }

        /// <summary>
        /// Tronque une chaine pour avoir une taille maxi
        /// </summary>
        /// <param name="Donnee">La chaine a transformer.</param>
        /// <param name="Max">La taille maxi.</param>
        /// <returns>La nouvelle chaine</returns>
        public static string Max(string Donnee, int Max)
        {
            return Donnee.PadRight(Max).Substring(0, Max);
        }

        /// <summary>
        /// Tronque une chaine pour avoir une taille fix
        /// </summary>
        /// <param name="Donnee">La chaine a transformer.</param>
        /// <param name="Taille">La taille en caractère.</param>
        /// <returns>La nouvelle chaine</returns>
        public static string PadRight(string Donnee, int Taille)
        {
            return Donnee.PadRight(Taille).Substring(0, Taille);
        }

        /// <summary>
        /// Tronque une chaine pour avoir une taille fix, et ajoute des espace à gauche si besoin.
        /// </summary>
        /// <param name="Donnee">La chaine a transformer.</param>
        /// <param name="Taille">La taille en caractère.</param>
        /// <returns>La nouvelle chaine</returns>
        public static string PadLeft(string Donnee, int Taille)
        {
            return Donnee.PadLeft(Taille).Substring(0, Taille);
        }

        /// <summary>
        /// Garde les derniers caractères d'une chaine.
        /// </summary>
        /// <param name="Donnne">La chaine a transformer.</param>
        /// <param name="Taille">Le nombre de caractères gardés.</param>
        /// <returns>La nouvelle chaine</returns>
        public static string TruncRight(string Donnne, int Taille)
        {
            return Donnne.Substring(Math.Max(0, Donnne.Length - Taille), Math.Min(Taille, Donnne.Length));
        }
    }
}
