using System;
using LoadResources;

namespace TemplateObjet.API
{
	/// <summary>
	/// Permet de parser des chaines de caractères en date.
	/// </summary>
	public class FormatDate
	{

		#region Flags Public

		/// <summary>
		/// Flag values are single bits so several days combine with |; RetourJourOk tests each day
		/// against its own bit.
		/// </summary>
		[Flags]
		public enum JourBase : int
		{
			Dimanche	=	1,
			Lundi		=	2,
			Mardi		=	4,
			Mercredi	=	8,
			Jeudi		=	16,
			Vendredi	=	32,
			Samedi		=	64,
			// no day known (022 InfosMagasin's default before a row is read)
			Inconnu		=	0
		}

		#endregion

		#region Constantes

		public const string Day = "<Day>";
		public const string EndDay = "<EndDay>";
		public const string Year = "<Year>";
		public const string YearPlus1 = "<YearPlus1>";
		public const string Month = "<Month>";

		#endregion

		/// <summary>
		/// Every character must sort before "a" once lowered, so digits and separators pass and
		/// letters fail; an empty string returns true.
		/// </summary>
		public static bool IsPossibleDate(string pdate)
		{
			foreach (char c in pdate)
			{
				if (c.ToString().ToLower().CompareTo("a") >= 0)
				{
					return false;
				}
			}
			return true;
		}


		/// <summary>
		/// permet de formater une chaine de caractère en date.
		/// </summary>
		/// <param name="pdate">texte representatif d'une date sous le format francais</param>
		/// <returns>une date</returns>
		public static DateTime GetDate(string pdate)
		{
			// Stays at DateTime.MinValue only until the switch; every path either reassigns it or
			// throws.
			DateTime d = new DateTime();
			// decompriser le format de date
			string[] parFormat = LoadResources.LoadPack.CurrentCulture.DateTimeFormat.ShortDatePattern.Split(LoadResources.LoadPack.CurrentCulture.DateTimeFormat.DateSeparator.ToCharArray(), 3);
			// decodage de la date
			string[] par = pdate.Trim().Split(new char[]{',',' ','/','\\',':','.',';'}, 3);
			string date = "";
			for (int i = 0; i < par.Length; i++)
			{
				// Each odd-length piece gets a leading zero so every field is two or four digits:
				// "1/3/2024" becomes "01"+"03"+"2024" = "01032024".
				if ((par[i].Length & 1) == 1)
				{
					par[i] = "0" + par[i];
				}
				date += par[i];
			}
			try
			{
				// Total length after padding decides the layout; any length not listed is handed
				// to Convert.ToDateTime unchanged.
				switch (date.Length)
				{
					case 2:
						// Two digits means only a day, taken in the current month and year; a day
						// past the end of the month throws.
						d = new DateTime(DateTime.Now.Year, DateTime.Now.Month, (int)Convert.ToByte(date));
						date = d.ToShortDateString();
						break;
						//format JJMM, on recupere le format choisi de date
					case 4:
						byte o = 0;
						byte p = 0;
						// The first letter of the culture's short date pattern decides whether the
						// four digits are read as MMDD or DDMM.
						for (int j = 0; j < parFormat.Length; j++)
						{
							if (parFormat[j].ToUpper()[0] == 'M')
							{
								o = Convert.ToByte(date.Substring(0, 2));
								p = Convert.ToByte(date.Substring(2, 2));
								break;
							}
							if (parFormat[j].ToUpper()[0] == 'D')
							{
								o = Convert.ToByte(date.Substring(2, 2));
								p = Convert.ToByte(date.Substring(0, 2));
								break;
							}
						}
						// If the pattern starts with neither M nor D, o and p stay 0 and this
						// constructor throws.
						d = new DateTime(DateTime.Now.Year, o, p);
						date = d.ToShortDateString();
						break;
					case 6:
						// Six digits are re-split as two/two/two with the culture separator, and
						// the two-digit year is left to Convert.ToDateTime.
						date = date.Substring(0, 2) + LoadResources.LoadPack.CurrentCulture.DateTimeFormat.DateSeparator + date.Substring(2, 2) + LoadResources.LoadPack.CurrentCulture.DateTimeFormat.DateSeparator + date.Substring(4, 2);
						break;
					case 8:
						date = date.Substring(0, 2) + LoadResources.LoadPack.CurrentCulture.DateTimeFormat.DateSeparator + date.Substring(2, 2) + LoadResources.LoadPack.CurrentCulture.DateTimeFormat.DateSeparator + date.Substring(4, 4);
						break;
				}
				d = Convert.ToDateTime(date);
				return d;
			}
			catch (Exception e)
			{
				// The exception is rethrown to the caller; nothing is swallowed here.
				throw e;
			}
		}


		/// <summary>
		/// permet de formater une chaine de caractère en heure.
		/// </summary>
		/// <param name="ptime">texte representatif d'une heure</param>
		/// <returns>une heure</returns>
		public static DateTime GetTime(string ptime)
		{
			// decompriser le format de date
			string[] parFormat = LoadResources.LoadPack.CurrentCulture.DateTimeFormat.ShortDatePattern.Split(LoadResources.LoadPack.CurrentCulture.DateTimeFormat.DateSeparator.ToCharArray(), 3);
			// decodage de la date
			string[] par = ptime.Split(new char[]{',',' ','/','\\',':','.',';'}, 3);
			// Uses the same padding as GetDate: "9:5" becomes "09"+"05" = "0905", which is 09:05
			// today.
			string time = "";
			for (int i = 0; i < par.Length; i++)
			{
				if ((par[i].Length & 1) == 1)
				{
					par[i] = "0" + par[i];
				}
				time += par[i];
			}
			try
			{
				switch (time.Length)
				{
					case 2:
						return new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, (int)Convert.ToByte(time), 0, 0);
					case 4:
						return new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, (int)Convert.ToByte(time.Substring(0, 2)), (int)Convert.ToByte(time.Substring(2, 2)), 0);
					case 6:
						return new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, (int)Convert.ToByte(time.Substring(0, 2)), (int)Convert.ToByte(time.Substring(2, 2)), (int)Convert.ToByte(time.Substring(4, 2)));
					// Unrecognised lengths, including empty input, silently give the current
					// moment instead of throwing.
					default:
						return DateTime.Now;
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}



		/// <summary>
		/// Calcul l'age d'une personne en fonction de sa date de naissance.
		/// </summary>
		/// <param name="Jour">Jour de naissance</param>
		/// <param name="Mois">Mois de naissance</param>
		/// <param name="Annee">Année de naissance</param>
		/// <returns>L'age (sous forme d'un entier)</returns>
		public static int CalculAge(int Jour, int Mois, int Annee)
		{		
			int Age = 0;
			Age = DateTime.Now.Year - Annee;
			// Age drops by one until the birthday has passed this year; born 15/06/2000, checked
			// 01/03/2024 gives 24-1 = 23.
			if (DateTime.Now.Month < Mois || (DateTime.Now.Month == Mois && DateTime.Now.Day < Jour))
				Age--;
			// Results of 999 or more, for example when the year is 0, are reported as 0.
			if (Age >= 999) 
				Age = 0;
			return Age;
		}

		/// <summary>
		/// Transforme une date à partir d'un script en date du jour.
		/// </summary>
		/// <param name="Script"></param>
		/// <returns></returns>
		public static DateTime ScriptDate(string Script)
		{
			return ScriptDate(DateTime.Now, Script); 
		}

		/// <summary>
		/// Transforme une date à partir d'un script en une certaine date.
		/// Script:
		/// JJ/MM/AAAA
		/// MM/AAAA
		/// ActualDay   <Day> = Jour, <EndDay> = Dernier Jour du mois
		/// ActualMonth <Month>
		/// ActualYear  <Year> = Année en cours, <YearPlus1> = année en cours + 1
		/// </summary>
		/// <param name="Date"></param>
		/// <param name="Script"></param>
		/// <returns></returns>
		public static DateTime ScriptDate(DateTime Date, string Script)
		{
			try
			{
				// Items are split on any of / - ; : and case 3 rebuilds the string with '/' only.
				string[] Items = Script.Split('/', '-', ';', ':');

				switch (Items.Length)
				{
					// A lone item is taken as the month: "<Month>" becomes
					// "<EndDay>/<Month>/<Year>".
					case 1:
						Script = "<EndDay>/" + Script + "/<Year>";
						// Case 3 re-splits Script, so Script must be rewritten before this jump.
						goto case 3;
					case 2:
						Script = "<EndDay>/" + Items[0] + "/" + Items[1];
						goto case 3;
					case 3:
						// A fourth or later item is ignored; only indexes 0 to 2 are read.
						Items = Script.Split('/', '-', ';', ':');

						// Month and year are resolved first because <EndDay> needs both numbers to
						// compute DaysInMonth.
						if (Items[1].ToLower() == FormatDate.Month.ToLower()) Items[1] = Date.Month.ToString();
						if (Items[2].ToLower() == FormatDate.Year.ToLower()) Items[2] = Date.Year.ToString();
						else if (Items[2].ToLower() == FormatDate.YearPlus1.ToLower()) Items[2] = (Date.Year + 1).ToString();
						if (Items[0].ToLower() == FormatDate.Day.ToLower()) Items[0] = Date.Day.ToString();
						else if (Items[0].ToLower() == FormatDate.EndDay.ToLower()) Items[0] = DateTime.DaysInMonth(Convert.ToInt32(Items[2]), Convert.ToInt32(Items[1])).ToString();

						// GetDate re-parses the result; the day/month order then depends on the
						// current culture's pattern.
						return GetDate(Items[0] + "/" + Items[1] + "/" + Items[2]);
				}
			}
			catch
			{ }

			// Any failure and any item count above 3 return MinValue rather than throwing.
			return DateTime.MinValue;
		}


		/// <summary>
		/// Retourne la premeire date du mois qui contient le jour passé en paramètre.
		/// </summary>
		/// <param name="Date"></param>
		/// <returns></returns>
		public static DateTime PremierJourDuMois(DateTime Date)
		{
			return new DateTime(Date.Year, Date.Month, 1);
		}

		/// <summary>
		/// Retourne la dernière date du mois qui contient le jour passé en paramètre.
		/// </summary>
		/// <param name="Date"></param>
		/// <returns></returns>
		public static DateTime DernierJourDuMois(DateTime Date)
		{
			DateTime fin = new DateTime(Date.Year, Date.Month, 1);
			fin = fin.AddMonths(1);
			// First of the next month minus one day also covers February in leap years.
			fin = fin.AddDays(-1);
			return fin;
		}

		/// <summary>
		/// Retourne la premiere date de l'annee precedente ayant le meme jour de la semaine que la date 
		/// passee en parametre.
		/// </summary>
		/// <param name="Date"></param>
		/// <returns></returns>
		public static DateTime MemeJourAnn_1(DateTime Date)
		{
			// Stepping starts one year back and moves forward, so the result is the first matching
			// weekday from the day after, at most seven days on.
			DateTime Retour = Date.AddYears(-1);
			do
			{
				Retour = Retour.AddDays(1);
			} while (Retour.DayOfWeek !=  Date.DayOfWeek);
			return Retour;
		}

		/// <summary>
		/// Retourne la premiere date de l'annee suivante ayant le meme jour de la semaine que la date 
		/// passee en parametre.
		/// </summary>
		/// <param name="Date"></param>
		/// <returns></returns>
		public static DateTime MemeJourAnnP1(DateTime Date)
		{
			// Mirror of MemeJourAnn_1: goes back from one year ahead, up to seven days.
			DateTime Retour = Date.AddYears(1);
			do
			{
				Retour = Retour.AddDays(-1);
			} while (Retour.DayOfWeek !=  Date.DayOfWeek);
			return Retour;
		}


		/// <summary>
		/// Retourne la date la plus petite.
		/// </summary>
		/// <param name="Dates">Liste de dates</param>
		/// <returns>La date la plus petite.</returns>
		public static DateTime Min(params DateTime[] Dates)
		{
			// With no arguments the result is MaxValue.
			DateTime Min = DateTime.MaxValue;
			foreach (DateTime Date in Dates)
			{
				if (Date < Min) Min = Date;
			}
			return Min;
		}

		/// <summary>
		/// Retourne la date la plus grande.
		/// </summary>
		/// <param name="Dates">Liste de dates</param>
		/// <returns></returns>
		public static DateTime Max(params DateTime[] Dates)
		{
			// With no arguments the result is MinValue.
			DateTime Max = DateTime.MinValue;
			foreach (DateTime Date in Dates)
			{
				if (Date > Max) Max = Date;
			}
			return Max;
		}


		/// <summary>
		/// Indique si une date est valide en fonction du flag passer en paramètre.
		/// </summary>
		/// <param name="Jours">Flags des JourBase à vérifier.</param>
		/// <param name="Date">Date.</param>
		/// <returns></returns>
		public static bool RetourJourOk(int Jours, DateTime Date)
		{
			bool RetJour = false;

			switch(Date.DayOfWeek)
			{
				case DayOfWeek.Sunday:
					if ((Jours & (int)JourBase.Dimanche) != 0) RetJour = true;
					break;
				case DayOfWeek.Monday:
					if ((Jours & (int)JourBase.Lundi) != 0) RetJour = true;
					break;
				case DayOfWeek.Tuesday:
					if ((Jours & (int)JourBase.Mardi) != 0) RetJour = true;
					break;
				case DayOfWeek.Wednesday:
					if ((Jours & (int)JourBase.Mercredi) != 0) RetJour = true;
					break;
				case DayOfWeek.Thursday:
					if ((Jours & (int)JourBase.Jeudi) != 0) RetJour = true;
					break;
				case DayOfWeek.Friday:
					if ((Jours & (int)JourBase.Vendredi) != 0) RetJour = true;
					break;
				case DayOfWeek.Saturday:
					if ((Jours & (int)JourBase.Samedi) != 0) RetJour = true;
					break;
			}
			
			return RetJour;
		}

	}
}
