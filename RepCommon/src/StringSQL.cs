using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Npgsql;
using NetworkLayer.Utilitaires;
using LoadResources;

namespace RepCommon
{
	/// <summary>
	/// Description résumée de StringSQL.
	/// </summary>
	public class StringSQL
	{
		/// <summary>
		/// Constructeur
		/// </summary>
		public StringSQL()
		{}
		/// <summary>
		/// Marker string used in place of SQL NULL; callers must test for this exact text, so it
		/// must never match a real value.
		/// </summary>
		public const string Null = "%nil%";
		/// <summary>
		/// Marker string used in place of the current time; like Null, it must not collide with
		/// real data.
		/// </summary>
		public const string Now = "%now%";
		//-[Public Static]---------------------------------------------------------

		public static string[] SQLAggregatFunc = { "AVG", "COUNT", "MAX", "MIN", "STDDEV", "SUM", "VARIANCE" };

		/// <summary>
		/// Extract table schema from sql conenction
		/// </summary>
		/// <param name="Connector">Abstract connection</param>
		/// <returns>DataTable composed of ColumnName, NumericPrecision, DataType, AllowDBNull, IsKey, IsAutoincrement and Size</returns>
		public static System.Data.DataTable GetSchema(System.Data.IDbConnection Connector)
		{
			// Only DbConnection exposes GetSchema; any other IDbConnection throws instead of
			// returning an empty table.
			if (Connector is DbConnection)
			{
				return (Connector as DbConnection).GetSchema();
			}
			else
			{
				throw new Exception(LoadPack.Translate("Base de données non supportée (GetSchema)"));
			}
		}

		/// <summary>
		/// Extract collection infos from database connection
		/// </summary>
		/// <param name="Connector">Abstract Connection</param>
		/// <param name="Property">Requested Collection Name to retrieve</param>
		/// <returns>The requested DataTable</returns>
		public static System.Data.DataTable GetSchema(System.Data.IDbConnection Connector, string Property)
		{
			if (Connector is DbConnection)
			{
				return (Connector as DbConnection).GetSchema(Property);
			}
			else
			{
				throw new Exception(LoadPack.Translate("Base de données non supportée (GetSchema)"));
			}
		}
 
		/// <summary>
		/// Maps the URL scheme to a database family, case-insensitive and trimmed; an unlisted
		/// scheme yields Unknown rather than throwing.
		/// </summary>
		public static StringSQL.BaseType GetConnectionType(VNWURL Url)
		{
			switch (Url.Protocol.ToLower().Trim())
			{
				case "postgresql":
				case "pgsql":
				case "pgsql-uni":
				case "npgsql":
				case "npgsql-uni":
					return BaseType.PostgreSQL8;
				case "oracle":
					return BaseType.Oracle9;
				case "mssql":
					return BaseType.MSSqlServer;
				case "mysql":
					return BaseType.MySQL5;
				default :
					return BaseType.Unknown;
			}
		}
		
		/// <summary>
		/// Create One of IDbConnection 
		/// </summary>
		/// <param name="Url">URL must begin with postgresql:// or pgsql:// or pgsql-uni:// or npgsql:// or npgsql-uni:// .</param>
		/// <returns>Instance of IDbConnection</returns>
		public static System.Data.IDbConnection CreateConnection(VNWURL Url)
		{	
			// Values are inserted unescaped, so a ';' inside user, password, host or path changes
			// the connection string.
			string conStr = "User Id={0};Password={1};Host={2};Database={3};";
			conStr = String.Format(conStr, Url.User, Url.Password, Url.Host, Url.Path);
			// Port is added only when positive, so zero or negative leaves the provider default.
			if(Url.Port>0)
			{
				conStr += String.Format("Port={0};", Url.Port);
			}
			IDbConnection res = null;
			switch(Url.Protocol.ToLower().Trim())
			{
				case "postgresql" :
				case "pgsql" :
				case "pgsql-uni" :
				case "npgsql" :
				case "npgsql-uni" :
					res = new NpgsqlConnection();
					// Pooling is turned off, so each Open makes a new physical connection;
					// commands time out after 120 seconds. (Npgsql 3+ refuses "preloadreader", whose
					// false was already its old default.)
					conStr += "Pooling=false;;CommandTimeout=120;";
					break;
				default :
					// Only the PostgreSQL schemes can be opened, even though GetConnectionType
					// also recognises other families.
					throw new ArgumentException(LoadPack.StringFormat("Le protocole de base de données «{0}» est inconnu !", Url.Protocol));
			}
			res.ConnectionString = conStr;
			return res;
		}
		
		public enum SqlSGBDM
		{
			PostgreSQL = 0
		}

		public enum BaseType
		{
			[System.ComponentModel.Description("PostgreSQL")]PostgreSQL8 = 0,
			[System.ComponentModel.Description("Oracle")]Oracle9,
			[System.ComponentModel.Description("MySQL")]MySQL5,
			[System.ComponentModel.Description("Microsoft SQL Server")]MSSqlServer,
			[System.ComponentModel.Description("Inconnue")]Unknown
		}

		public enum SqlCommonError
		{
			[System.ComponentModel.Description("Erreur SQL non répertoriée !")]NotSpecified = 0,
			InvalidTextRepresentation,
			RestrictViolation,
			[System.ComponentModel.Description("Un champ n'a pas été renseigné !")]NotNullViolation,
			[System.ComponentModel.Description("La clé étrangère n'a pas pu être trouvée !")]ForeignKeyViolation,
			[System.ComponentModel.Description("Cet élément existe déjà dans la base de données. Si l'élément n'est pas dans votre liste, il doit certainement être filtré par vos paramètres de sélection ou en quarantaine.")]UniqueViolation,
			CheckViolation,
			[System.ComponentModel.Description("La table spécifiée n'existe pas !")]UndefinedTable,
			[System.ComponentModel.Description("La colonne spécifiée n'existe pas !")]UndefinedColumn,
			[System.ComponentModel.Description("Annulation par l'utilisateur")]UserCancel,
			[System.ComponentModel.Description("La relation existe déjà")]RelationAlreadyExist,
			RaiseErrorOrWarning
		}
		
		/// <summary>
		/// Only NpgsqlException is recognised; any other DbException throws
		/// NotImplementedException, which RepError passes on to its caller.
		/// </summary>
		public static SqlSGBDM GetSqlSGBDMFromDbException(DbException Exception)
		{
			if (Exception is Npgsql.NpgsqlException)
			{
				return SqlSGBDM.PostgreSQL;
			}
			throw new NotImplementedException(LoadPack.Translate("Le type de bases de données n'est pas géré par cette version de la fonction StringSQL.GetSqlSGBDMFromDbException(DbException) !"));
		}
		
		public static SqlCommonError GetSqlCommonError(IDbConnection SqlConnection, string Errcode)
		{
			if (SqlConnection is Npgsql.NpgsqlConnection)
			{
				return GetSqlCommonError(SqlSGBDM.PostgreSQL, Errcode);
			}
			throw new NotImplementedException(LoadPack.Translate("Le type de bases de données n'est pas géré par cette version de la fonction StringSQL.GetCommonError(DbException, string) !"));
		}
		
		public static SqlCommonError GetSqlCommonError(DbException SqlException)
		{
			string dum = "";
			return GetSqlCommonError(SqlException, out dum);
		}
		
		/// <summary>
		/// ErrCode receives the raw SQLSTATE text, for example "23505", before it is mapped.
		/// </summary>
		public static SqlCommonError GetSqlCommonError(DbException SqlException, out string ErrCode)
		{
			if (SqlException is Npgsql.NpgsqlException)
			{
				ErrCode = (SqlException as Npgsql.PostgresException)?.SqlState;
				return GetSqlCommonError(SqlSGBDM.PostgreSQL, ErrCode);
			}
			throw new NotImplementedException(LoadPack.Translate("Le type de bases de données n'est pas géré par cette version de la fonction StringSQL.GetCommonError(DbException, string) !"));
		}

		/// <summary>
		/// Valorise une liste SQL des éléments demandés {cote='variable' : ' et variable= 'variable'}, {cote=[^'] : ' et variable= variable}
		/// </summary>
		/// <param name="list">Iteration des items</param>
		/// <param name="cote">si vrai les items ajoutés 'item', si faux les items sont ajoutés tels quels item.</param>
		/// <param name="parenthesis">Si vrai la chaine est renvoyée encapsulée avec des parenthèses.</param>
		/// <returns>Une chaine éventuellement parenthésée et valorisée à la liste des items.</returns>
		public static string GenerationIN(IEnumerable<Object> list, bool cote, bool parenthesis)
		{
			StringBuilder ListRes = new StringBuilder();
			foreach (Object s in list)
			{
				// Null items are skipped; with cote false, items are appended verbatim and must
				// already be valid SQL.
				if (s != null)
				{
					ListRes.Append(", ");
					if (cote)
					{
						ListRes.Append("'");
					}
					if (cote)
					{
						ListRes.Append(AddSlash(s.ToString()));
					}
					else
					{
						ListRes.Append(s);
					}
					if (cote)
					{
						ListRes.Append("'");
					}
				}
			}
			if (ListRes.Length > 0)
			{
				// Each item is prefixed with ", ", so the first two characters are dropped: a, b
				// gives "a, b".
				ListRes.Remove(0, 2);
			}
			else
			{
				// An empty input gives "0" so that "IN (0)" stays valid SQL; this assumes 0 is
				// never a real key.
				ListRes.Append("0");
			}
			if (parenthesis)
			{
				ListRes.Insert(0, "(");
				ListRes.Append(")");
			}
			return ListRes.ToString();
		}

		/// <summary>
		/// Valorise une liste SQL du sous-ensemble d'opération.
		/// </summary>
		/// <param name="ListNo_Interne">l'ensemble des no interne ou no op</param>
		/// <returns>Une chaine éventuellement parenthésée et valorisée à la liste des items.</returns>
		static public string GenerationIN(IEnumerable<string> ListNo_Interne)
		{
			StringBuilder ListRes = new StringBuilder();
			
			foreach(string s in ListNo_Interne)
			{
				// Empty and null strings are skipped; the others are inserted unquoted, so they
				// must already be numeric or valid SQL.
				if (s!="" && s!=null)
				{
					ListRes.Append(", ");
					ListRes.Append(s);
				}
			}
			if (ListRes.Length>0)
			{
				ListRes.Remove(0, 2);
				return ListRes.ToString();
			}
			return "0";
		}

		/// <summary>
		/// Valorise une liste SQL du sous-ensemble d'opération.
		/// </summary>
		/// <param name="ListNo_Interne">l'ensemble des no interne ou no op</param>
		/// <returns>Une chaine éventuellement parenthésée et valorisée à la liste des items.</returns>
		static public string GenerationINSansEspace(IEnumerable<string> ListNo_Interne)
		{
			StringBuilder ListRes = new StringBuilder();
			
			foreach(string s in ListNo_Interne)
			{
				if (s!="" && s!=null)
				{
					ListRes.Append(",");
					ListRes.Append(s);
				}
			}
			if (ListRes.Length>0)
			{
				// The separator here is a single comma, so only one leading character is removed:
				// "1,2".
				ListRes.Remove(0, 1);
				return ListRes.ToString();
			}
			return "0";
		}
		/// <summary>
		/// Valorise une liste SQL du sous-ensemble d'opération.
		/// </summary>
		/// <param name="ListNo_Interne">l'ensemble des no interne ou no op</param>
		/// <returns>Une chaine éventuellement parenthésée et valorisée à la liste des items.</returns>
		static public string GenerationIN(IEnumerable<int> ListNo_Interne)
		{
			StringBuilder ListRes = new StringBuilder();
			
			foreach(int s in ListNo_Interne)
			{
				ListRes.Append(", ");
				ListRes.Append(s.ToString());
			}
			if (ListRes.Length>0)
			{
				ListRes.Remove(0, 2);
				return ListRes.ToString();
			}
			return "0";
		}
		/// <summary>
		/// Valorise une liste SQL du sous-ensemble d'opération.
		/// </summary>
		/// <param name="ListNo_Interne">l'ensemble des no interne ou no op</param>
		/// <returns>Une chaine éventuellement parenthésée et valorisée à la liste des items.</returns>
		static public string GenerationINCote(IEnumerable<string> ListNo_Interne)
		{
			StringBuilder ListRes = new StringBuilder();
			foreach(string s in ListNo_Interne)
			{
				// Items are not checked for null; AddSlash on a null item throws.
				ListRes.Append(", '");
				ListRes.Append(AddSlash(s));
				ListRes.Append("'");
			}
			if (ListRes.Length>0)
			{
				ListRes.Remove(0, 2);
				return ListRes.ToString();
			}
			else
			{
				// The empty case is quoted, "'0'", so it still matches a text column.
				return "'0'";
			}
		}
		/// <summary>
		/// Valorise une liste SQL du sous-ensemble d'opération.
		/// </summary>
		/// <param name="ListNo_Interne">l'ensemble des no interne ou no op</param>
		/// <returns>Une chaine éventuellement parenthésée et valorisée à la liste des items.</returns>
		static public string GenerationIN(IEnumerable<Int64> ListNo_Interne)
		{
			StringBuilder ListRes = new StringBuilder();
			
			foreach(Int64 s in ListNo_Interne)
			{
				ListRes.Append(", ");
				ListRes.Append(s.ToString());
			}
			if (ListRes.Length>0)
			{
				ListRes.Remove(0, 2);
				return ListRes.ToString();
			}
			return "0";
		}
		/// <summary>
		/// Valorise une liste SQL du sous-ensemble d'opération.
		/// </summary>
		/// <param name="ListNo_Interne">l'ensemble des no interne ou no op</param>
		/// <returns>Une chaine éventuellement parenthésée et valorisée à la liste des items.</returns>
		static public string GenerationIN(IEnumerable<UInt64> ListNo_Interne)
		{
			StringBuilder ListRes = new StringBuilder();
			
			foreach(UInt64 s in ListNo_Interne)
			{
				ListRes.Append(", ");
				ListRes.Append(s.ToString());
			}
			if (ListRes.Length>0)
			{
				ListRes.Remove(0, 2);
				return ListRes.ToString();
			}
			return "0";
		}

		/// <summary>
		/// Formater un code d'erreur SQL
		/// </summary>
		/// <param name="Errcode">Code d'erreur SQL</param>
		/// <returns>le code universel</returns>
		public static SqlCommonError GetSqlCommonError(SqlSGBDM TypeSGBDM, string Errcode)
		{
			// A null code maps to NotSpecified before the database type is checked.
			if (Errcode == null)
			{
				return SqlCommonError.NotSpecified;
			}
			switch (TypeSGBDM)
			{
				case SqlSGBDM.PostgreSQL:
					// Codes are PostgreSQL SQLSTATE values; any code not listed maps to
					// NotSpecified.
					switch (Errcode.ToUpper())
					{
						case "22P02":
							return SqlCommonError.InvalidTextRepresentation;
						case "23001":
							return SqlCommonError.RestrictViolation;
						case "23502":
							return SqlCommonError.NotNullViolation;
						case "23503":
							return SqlCommonError.ForeignKeyViolation;
						case "23505":
							return SqlCommonError.UniqueViolation;
						case "23514":
							return SqlCommonError.CheckViolation;
						case "42P01":
							return SqlCommonError.UndefinedTable;
						case "42P07":
							return SqlCommonError.RelationAlreadyExist;
						case "42703":
							return SqlCommonError.UndefinedColumn;
						case "P0001":
							return SqlCommonError.RaiseErrorOrWarning;
						case "57014":
							return SqlCommonError.UserCancel;
						default:
							return SqlCommonError.NotSpecified;
					}
				default:
					throw new NotImplementedException(LoadPack.Translate("Le type de bases de données n'est pas géré par cette version de la fonction StringSQL.GetCommonError(SqlSGBDM, string) !"));
			}
		}

		/// <summary>
		/// Double les apostrophes
		/// </summary>
		/// <param name="donnee">donnée à traiter</param>
		/// <returns>Résultat</returns>
		public static string AddSlash(string donnee)
		{
			// Doubles single quotes for SQL literals: O'Brien becomes O''Brien. Backslashes are
			// left as they are, and null throws.
			return donnee.Replace("'", "''");
		}
		/// <summary>
		/// Encodes the specified data.
		/// </summary>
		/// <param name="donnee">The data to encode.</param>
		/// <returns>The encoded data</returns>
		public static string EncodeSlash(string donnee)
		{
			// Reversible placeholder for apostrophes; DecoSlash undoes it. Text that already holds
			// the placeholder will not round-trip.
			return donnee.Replace("'", "&~/:60");
		}
		/// <summary>
		/// Analyses the virgule.
		/// </summary>
		/// <param name="AnalyseString">The analyse string.</param>
		/// <returns>The detected position for "virgule".</returns>
		public static int AnalytiqueVirgule(string AnalyseString)
		{
			// Counts commas at parenthesis depth zero: "a, f(b, c), d" gives 2. It returns a
			// count, not a position.
			int res = 0;
			int niveauParentheses = 0;
			for (int i=0; i<AnalyseString.Length; i++)
			{
				if (AnalyseString[i]=='(')
				{
					niveauParentheses++;
				}
				if (AnalyseString[i]==')')
				{
					niveauParentheses--;
				}
				if (AnalyseString[i]== ',' && niveauParentheses == 0)
				{
					res ++;
				}
			}
			return res;
		}
		/// <summary>
		/// Removes the slash.
		/// </summary>
		/// <param name="donnee">The data to decode.</param>
		/// <returns>The decoded data</returns>
		public static string DecoSlash(string donnee)
		{
			return donnee.Replace("&~/:60", "'");
		}

		/// <summary>
		/// Formatte le string d'affichage pour un champ date
		/// </summary>
		/// <param name="date">donnée à traiter</param>
		/// <returns>Résultat</returns>
		public static string FormatSQLDate(DateTime date)
		{
			string res = Null;
			// ISO form yyyy-MM-dd with zero padding, for example 2024-03-05, independent of the
			// current culture.
			res = String.Format("{0:0000}-{1:00}-{2:00}",date.Year, date.Month, date.Day);
			return res;
		}
		/// <summary>
		/// Formatte le string d'affichage pour un champ date
		/// </summary>
		/// <param name="date">donnée à traiter</param>
		/// <returns>Résultat</returns>
		public static string FormatSQLTime(DateTime date)
		{
			string res = Null;
			res = String.Format("{0:00}:{1:00}:{2:00}",date.Hour, date.Minute, date.Second);
			return res;
		}
		/// <summary>
		/// Formatte le string d'affichage pour un champ date
		/// </summary>
		/// <param name="Time">donnée à traiter</param>
		/// <returns>Résultat</returns>
		public static string FormatSQLTime(TimeSpan Time)
		{
			DateTime date = DateTime.Today;
			date = date.Add(Time);
			string res = Null;
			res = String.Format("{0:00}:{1:00}:{2:00}",date.Hour, date.Minute, date.Second);
			return res;
		}

		/// <summary>
		/// Formatte le string d'affichage pour un champ date heure
		/// </summary>
		/// <param name="date">donnée à traiter</param>
		/// <returns>Résultat</returns>
		public static string FormatSQLDateTime(DateTime date)
		{
			string res = Null;
			res = FormatSQLDate(date) + " " + FormatSQLTime(date);
			return res;
		}

		public static string FormatSQLUDateTime(DateTime date)
		{
			// Converts local time to UTC before formatting; FromSQLUDateTime does the reverse.
			return FormatSQLDateTime(date.ToUniversalTime());
		}

		public static DateTime FromSQLDateTime(String SqlResult)
		{
			// An empty string gives DateTime.MinValue; null is not caught by this test and goes to
			// Convert.ToDateTime.
			if (SqlResult != "")
			{
				// Parsed with the current culture, so it relies on the ISO form written by
				// FormatSQLDateTime.
				return Convert.ToDateTime(SqlResult);
			}
			return new DateTime();
		}

		public static DateTime FromSQLUDateTime(String SqlResult)
		{
			return FromSQLDateTime(SqlResult).ToLocalTime();
		}

		public static Int64 ToTimeStamp(DateTime date_time_convert)
		{
			DateTime wt = new DateTime(1970, 1, 1, 0, 0, 0, 0);
			// Unix seconds; the fraction is truncated toward zero by the cast.
			return (Int64)((date_time_convert.ToUniversalTime() - wt).TotalSeconds);
		}
		
		public static DateTime FromTimeStamp(Int64 timeStamp)
		{		        
			DateTime wt = new DateTime(1970, 1, 1, 0, 0, 0, 0);
			// The epoch is of unspecified kind; ToLocalTime treats it as UTC when converting.
			wt = wt.AddSeconds(timeStamp);
			return wt.ToLocalTime();
		}
		/// <summary>
		/// Formatage en chaine de caractères standard SQL des double
		/// </summary>
		/// <param name="nombre">Le nombre à formater en chaine de caractères</param>
		/// <returns>Une chaine de caractères du nombre passé en paramètre</returns>
		public static string FormatSQLDouble(double nombre)
		{
			// en-GB uses '.' as the decimal separator, as SQL literals require, whatever the
			// user's culture.
			IFormatProvider culture = new CultureInfo("en-GB", true);
			return nombre.ToString(culture);
		}
		/// <summary>
		/// Converti un réel sql au format 
		/// </summary>
		/// <param name="NombreSQL">le réel au format SQL</param>
		/// <returns>le double</returns>
		public static double SQLToDouble(string NombreSQL)
		{
			IFormatProvider culture = new CultureInfo("en-GB", true);
			return Convert.ToDouble(NombreSQL, culture);
		}
		/// <summary>
		/// Formatage en chaine de caractères standard SQL des decimal
		/// </summary>
		/// <param name="nombre">Le nombre à formater en chaine de caractères</param>
		/// <returns>Une chaine de caractères du nombre passé en paramètre</returns>
		public static string FormatSQLDecimal(decimal nombre)
		{
			IFormatProvider culture = new CultureInfo("en-GB", true);
			return nombre.ToString(culture);
		}
		/// <summary>
		/// Converti un décimal sql au format 
		/// </summary>
		/// <param name="NombreSQL">le décimal au format SQL</param>
		/// <returns>le décimal</returns>
		public static decimal SQLToDecimal(string NombreSQL)
		{
			IFormatProvider culture = new CultureInfo("en-GB", true);
			return Convert.ToDecimal(NombreSQL, culture);
		}


		//Pour les images
		/// <summary>
		/// Décode une image provenant de la base de données en SQL.
		/// </summary>
		/// <param name="SQLEncoding">La conversion SQL à décoder.</param>
		/// <returns>Les donnnées codées en SQL.</returns>
		public static Image ImgFromSQL(string SQLEncoding)
		{
			//Check if exists
			if ((SQLEncoding == "") || (SQLEncoding == null))
			{
				return null;
			}
			// Decodes from Base64; invalid text throws FormatException.
			using (MemoryStream ms = new MemoryStream(System.Convert.FromBase64String(SQLEncoding)))
			{
				using (Image ret = System.Drawing.Image.FromStream(ms))
				{
					//Pas de sauvegarde de resolution dans la base de données
					Bitmap Res = new Bitmap(ret.Width, ret.Height);
					// Keeps the DPI so DrawImageUnscaled draws at the same physical size without
					// rescaling.
					// Mono's GDI+ reads 0 dpi from an image that carries none (Windows reads 96),
					// which SetResolution refuses: such an image keeps the bitmap's own.
					if (ret.HorizontalResolution > 0 && ret.VerticalResolution > 0)
						Res.SetResolution(ret.HorizontalResolution, ret.VerticalResolution);
					using (Graphics GImage = Graphics.FromImage(Res))
					{
						GImage.DrawImageUnscaled(ret, new Point(0,0));
					}
					return Res;
				}
			}
		}

		/// <summary>
		/// Formates the NoInterne.
		/// </summary>
		/// <param name="No_Interne">The NoInterne.</param>
		/// <returns>The format NoInterne</returns>
		public static string FormatNoInterne(string No_Interne)
		{
			string RefNoInterne = No_Interne;
			if (RefNoInterne == "")
				return "";

			// Packs two fields into one value: the low 14 bits (0 to 16383) and the rest shifted
			// right. For example 16385 gives "1-000001". Non-numeric text throws.
			Int64 NoInterAConvert = Convert.ToInt64(RefNoInterne);
			return String.Format("{0}-{1:000000}", NoInterAConvert & 0x3fff, NoInterAConvert >> 14);
		}
		/// <summary>
		/// Imgs to SQL.
		/// </summary>
		/// <param name="ImgToEncode">The image to encode.</param>
		/// <returns>The encoded image</returns>
		public static string ImgToSQL(Image ImgToEncode)
		{
			if (ImgToEncode == null)
			{
				return "";
			}
			System.Drawing.Imaging.ImageFormat Format = System.Drawing.Imaging.ImageFormat.Jpeg;
			// GIF, PNG and icon keep their format, which preserves transparency; every other
			// format is saved as JPEG.
			if (ImgToEncode.RawFormat.Guid == System.Drawing.Imaging.ImageFormat.Gif.Guid || ImgToEncode.RawFormat.Guid == System.Drawing.Imaging.ImageFormat.Png.Guid || ImgToEncode.RawFormat.Guid == System.Drawing.Imaging.ImageFormat.Icon.Guid)
				Format = ImgToEncode.RawFormat;
			return ImgToSQL(ImgToEncode, Format);
		}

		public static SizeF ImgScale(SizeF ImgSize, SizeF MaxSize)
		{
			// Scales to fit inside MaxSize while keeping the aspect ratio. A zero height gives an
			// infinite ratio and an unusable result.
			float R = ((float)ImgSize.Width) / ((float)ImgSize.Height);
			float w;
			float h;
			// For a landscape image, fit the width first and clamp to height if it overflows. A
			// 200x100 image into 50x50 gives 50x25.
			if (R > 1)
			{
				w = MaxSize.Width;
				h = w / R;
				if (h > MaxSize.Height)
				{
					h = MaxSize.Height;
					w = h * R;
				}
			}
			else
			{
				h = MaxSize.Height;
				w = h * R;
				if (w > MaxSize.Width)
				{
					w = MaxSize.Width;
					h = w / R;
				}
			}
			return new SizeF(w, h);
		}

		public static Size ImgScale(Size ImgSize, Size MaxSize)
		{
			float R = ((float)ImgSize.Width) / ((float)ImgSize.Height);
			float w;
			float h;
			if (R > 1)
			{
				w = MaxSize.Width;
				h = w / R;
				if (h > MaxSize.Height)
				{
					h = MaxSize.Height;
					w = h * R;
				}
			}
			else
			{
				h = MaxSize.Height;
				w = h * R;
				if (w > MaxSize.Width)
				{
					w = MaxSize.Width;
					h = w / R;
				}
			}
			// Rounded to the nearest pixel, so the ratio can drift by one pixel.
			return new Size((int)Math.Round(w), (int)Math.Round(h));
		}

		/// <summary>
		/// Décode une image provenant de la base de données en SQL.
		/// </summary>
		/// <param name="SQLEncoding">La conversion SQL à décoder.</param>
		/// <returns>Les donnnées codées en SQL.</returns>
		public static Image ImgFromSQL(string SQLEncoding, ref SizeF MaxSize)
		{
			Image Res = ImgFromSQL(SQLEncoding);
			// A null or undecodable image leaves MaxSize unchanged instead of throwing.
			try
			{
				MaxSize = ImgScale(Res.Size, MaxSize);
			}
			catch
			{ }
			return Res;
		}

		/// <summary>
		/// Code une image en SQL.
		/// </summary>
		/// <param name="ImgToEncode">La conversion SQL à encoder.</param>
		/// <returns>Les donnnées encodée en SQL.</returns>
		public static string ImgToSQL(Image ImgToEncode, System.Drawing.Imaging.ImageFormat Format)
		{
			string str_image = "";
			MemoryStream ms = new MemoryStream();
			try
			{
				ImgToEncode.Save(ms,Format);
				str_image = Convert.ToBase64String(ms.ToArray());
			}
			finally
			{
				ms.Close();
			}
			return str_image;
		}

		//Pour les numéros de téléphone
		public static string PhoneNumberToSQL(string PhoneNumber)
		{
			string Result = "";
			// Phone keypad mapping turns letters into digits; all other characters except digits
			// are dropped.
			for (int i=0; i<PhoneNumber.Length; i++)
			{
				char a = PhoneNumber[i];
				switch (a)
				{
					case 'A': case 'B': case 'C':
					case 'a': case 'b': case 'c':
						a = '2';
						break;
					case 'D': case 'E': case 'F':
					case 'd': case 'e': case 'f':
						a = '3';
						break;
					case 'G': case 'H': case 'I':
					case 'g': case 'h': case 'i':
						a = '4';
						break;
					case 'J': case 'K': case 'L':
					case 'j': case 'k': case 'l':
						a = '5';
						break;
					case 'M': case 'N': case 'O':
					case 'm': case 'n': case 'o':
						a = '6';
						break;
					case 'P': case 'Q': case 'R': case 'S':
					case 'p': case 'q': case 'r': case 's':
						a = '7';
						break;
					case 'T': case 'U': case 'V':
					case 't': case 'u': case 'v':
						a = '8';
						break;
					case 'W': case 'X': case 'Y': case 'Z':
					case 'w': case 'x': case 'y': case 'z':
						a = '9';
						break;
				}
				if (a >= '0' && a <= '9')
					Result += a;
			}
			// A leading '+' is added if the input holds any of these characters anywhere, not only
			// at the start.
			foreach (char c in new char[] {'+', '(', '{', '['})
			{
				if (PhoneNumber.IndexOf(c) > -1)
				{
					Result = '+' + Result;
					break;
				}
			}

			return Result;
		}

		//Pour les requête spécifiques à la langue choisie
		public static string[] LangSqlFieldTriggers = {"libelle", "description"};
		public static string LangTransformField(CultureInfo Culture, string Field)
		{
			//Test langue
			string lang = Culture.TwoLetterISOLanguageName;
			// French is the base language, so fields keep their names; other languages use
			// suffixed columns such as libelle_en.
			if (lang == "fr")
			{
				return Field;
			}
			string LowField = Field.ToLower();
			
			foreach (string variable in LangSqlFieldTriggers)
			{
				if (LowField == variable)
				{
					// The lowercased name is returned, so the case of the input is lost in the
					// suffixed column.
					return LowField + "_" + lang;
				}
			}
			if (LowField.StartsWith("loc_"))
			{
				return LowField + '_' + lang;
			}
			return Field;
		}

		/// <summary>
		/// Les couleurs TRES utilisées par internet en seashell et </script> et tout et tout
		/// </summary>
		/// <param name="rgb">Couleur .net classique TResql</param>
		/// <returns>La couleur html au format "#FFFFFF" </returns>
		public static string getHTMLColorCode(Color rgb)
		{
			// Lowercase hex with alpha dropped: Color.Red gives "#ff0000".
			return ("#" + String.Format("{0,2:X2}", (rgb.R)) + String.Format("{0,2:X2}", (rgb.G)) + String.Format("{0,2:X2}", (rgb.B))).ToLower();
		} 
		/// <summary>
		/// Couleur HTML accepté par .net
		/// Dans les cas où la couleur ne peut être convertie une ArgumentException est levée
		/// </summary>
		/// <param name="CodeRGB">Code couleur HTML</param>
		/// <returns>Couleur .Net</returns>
		public static Color FromHTMLColorCode(string CodeRGB)
		{
			Color TRisk = Color.Black;
			try 
			{ 
				// Expects "#RRGGBB"; any shorter string or non-hex digit becomes
				// ArgumentException, and alpha is always 255.
				TRisk = Color.FromArgb(Convert.ToInt32(CodeRGB.Substring(1, 2), 16),
					Convert.ToInt32(CodeRGB.Substring(3, 2), 16),
					Convert.ToInt32(CodeRGB.Substring(5, 2), 16));
			}
			catch 
			{throw new ArgumentException();}
			return TRisk;
		}

		/// <summary>
		/// Computes the flag TRA.
		/// Pour implem du No Que Le Partage peut faire et autoriser
		/// </summary>
		/// <param name="optra">The optra.</param>
		/// <param name="typetra">The typetra.</param>
		/// <returns>New Flag Tra</returns>
		public static int ComputeFlagTra(OpTra optra, TypeTra typetra)
		{
			// Low byte holds optra and the next byte holds typetra; values over 255 spill into the
			// next byte. The masks have no effect because res starts at 0.
			int res = 0;
			res &= ~(int)0xFF;
			res += (int)optra;
			res &= ~(0xFF << 8);
			res += ((int)typetra << 8);
			return res;
		}


		/// <summary>
		/// Jour
		/// </summary>
		/// <param name="j">The j.</param>
		/// <returns>Text of day</returns>
		public static string Jour(int j)
		{
			// 0 is Sunday, matching DayOfWeek; out-of-range values give an empty string.
			switch (j)
			{
				case 0:
					return LoadPack.Translate("Dimanche");
				case 1:
					return LoadPack.Translate("Lundi");
				case 2:
					return LoadPack.Translate("Mardi");
				case 3:
					return LoadPack.Translate("Mercredi");
				case 4:
					return LoadPack.Translate("Jeudi");
				case 5:
					return LoadPack.Translate("Vendredi");
				case 6:
					return LoadPack.Translate("Samedi");
				default:
					return "";
			}
		}
	}
}
