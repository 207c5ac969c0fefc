/*
 * Turns an exception into a serializable error record that flags database errors, maps them to a
 * common SQL error category and renders them as an indented, translated text report. The
 * constructor fills the record from the first DbException in the inner-exception chain, or from
 * the outer exception if the chain has none. It then links one nested RepError per exception in
 * the chain, starting again from the outer exception. GetFormated walks that InnerError chain
 * recursively.
 */
using System;
using TemplateObjet;
using LoadResources;

namespace RepCommon
{
	public class RepError : SerializableXml<RepError>
	{
		public bool BaseError = false;
		/// <summary>
		/// Stays NotSpecified unless FillErrorWithException finds a DbException.
		/// </summary>
		public StringSQL.SqlCommonError BaseTypeError = StringSQL.SqlCommonError.NotSpecified;
		public string BaseStringError
		{
			get
			{
				return EnumDescription.ReturnDescription(BaseTypeError);
			}
		}
		public RepError InnerError;
		
		public string BaseTypeRawError = "";
		
		public string BaseStringRawError = "";

		public string CallStack = "";
		
		public StringSQL.SqlSGBDM TypeSGBDM;
		
		public RepError()
		{ }

		public RepError(Exception e)
		{
			Exception E = e;
			//remontte à la base
			while (E != null)
			{
				if (E is System.Data.Common.DbException)
				{
					break;
				}
				E = E.InnerException;
			}
			
			// When the chain has no DbException, the loop ends with E null, so the outer exception
			// is used instead.
			if (E == null)
			{
				E = e;
			}
			FillErrorWithException(this, E);
			
			//InnerException
			RepError TRaC = this;
			E = e;
			while (E != null)
			{
				// The first nested error repeats the outer exception, so the chain holds every
				// exception, including the one this record was filled from.
				TRaC.InnerError = new RepError();
				TRaC = TRaC.InnerError;
				FillErrorWithException(TRaC, E);
				E = E.InnerException;
			}
		}
		
		static private void FillErrorWithException(RepError RepError, Exception e)
		{
			if (e is System.Data.Common.DbException)
			{
				RepError.BaseError = true;
				// For Npgsql, a null SqlState leaves BaseTypeRawError null and maps to
				// NotSpecified.
				RepError.BaseTypeError = StringSQL.GetSqlCommonError(e as System.Data.Common.DbException, out RepError.BaseTypeRawError);
				RepError.BaseStringRawError = e.Message;
				RepError.CallStack = e.StackTrace;
				RepError.TypeSGBDM = StringSQL.GetSqlSGBDMFromDbException(e as System.Data.Common.DbException);
			}
			else
			{
				// TypeSGBDM is not set here and keeps its previous value.
				RepError.BaseError = false;
				RepError.BaseTypeError = StringSQL.SqlCommonError.NotSpecified;
				RepError.BaseTypeRawError = "";
				RepError.BaseStringRawError = e.Message;
				RepError.CallStack = e.StackTrace;
			}
		}
		
		public string GetFormated(string StartOfEachLine)
		{
			System.Text.StringBuilder Res = new System.Text.StringBuilder();
			Res.Append(StartOfEachLine);
			Res.Append(LoadPack.Translate("Type d'erreur : "));
			if (BaseError)
			{
				Res.AppendLine(LoadPack.Translate("Erreur de base de données"));
				Res.Append(StartOfEachLine);
				Res.AppendLine(LoadPack.StringFormat("Erreur SQL : {0}", BaseTypeRawError));
				Res.Append(StartOfEachLine);
				Res.AppendLine(LoadPack.StringFormat("Erreur SQL identifiée : {0}", BaseTypeError.ToString()));
				Res.Append(StartOfEachLine);
				Res.AppendLine(LoadPack.StringFormat("Sur SGBD de type : {0}", TemplateObjet.EnumDescription.ReturnDescription(TypeSGBDM)));
				Res.Append(StartOfEachLine);
				Res.AppendLine(LoadPack.StringFormat("Libellé complet : {0}", BaseStringRawError));
			}
			else
			{
				Res.AppendLine(LoadPack.Translate("Erreur standard"));
				Res.Append(StartOfEachLine);
				Res.AppendLine(LoadPack.StringFormat("Libellé : {0}", BaseStringRawError));
			}
			// Continuation lines of the stack trace are padded by the label's length, so they line
			// up under its first line.
			string StartCallStack = StartOfEachLine;
			string CallStackChannel = LoadPack.Translate("Pile d'appel : ");
			for (int i = 0 ; i < CallStackChannel.Length ; i++)
			{
				StartCallStack += ' ';
			}
			Res.Append(StartOfEachLine);
			Res.Append(CallStackChannel);
			// CallStack may be null for an exception that was never thrown; it is then treated as
			// empty.
			Res.AppendLine((CallStack ?? "").Replace("\n", "\n"+StartCallStack));
			if (InnerError != null)
			{
				Res.Append(StartOfEachLine);
				Res.AppendLine(LoadPack.Translate("Générée depuis : "));
				// Each nesting level adds two spaces of indent.
				Res.AppendLine(InnerError.GetFormated(StartOfEachLine+"  "));
			}
			return Res.ToString();
		}
	}
}
