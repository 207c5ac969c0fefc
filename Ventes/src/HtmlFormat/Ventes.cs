/*
 * Builds HTML body fragments that describe a member and a debit code. HTMLClient.Generation opens
 * one table in a MiniHtmlWriter and adds a row for each field that has a value. Each row's label
 * comes from the Description attribute of an Infoclient value, and its header and cell names come
 * from that value's name. The two LigneTableClient overloads drop empty strings and zero integers.
 * A photo, when present, is inlined as a base64 data URI. HTMLCodeDebit.Generation writes a
 * one-row table whose label depends on whether the debit is pending.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.ComponentModel;

using MethodInvoker		= System.Windows.Forms.MethodInvoker;
using Cursors			= System.Windows.Forms.Cursors;

using GestionBase.ClassWrite;
using LoadResources;
using RepCommon;
using RepGestionBase;
using RepClient;
using VReport;
using TemplateObjet;
using TemplateObjet.API;
#endregion

namespace Ventes.HtmlFormat
{
	#region HTMLClient
	class HTMLClient
	{
		#region types et variables privés
		
		/// <summary>
		/// Each value's Description text is the row label, and its name, prefixed with "th_" for
		/// the header, is passed to Th and Td. The date1 and date2 labels are replaced by user
		/// settings in LigneTableClient.
		/// </summary>
		enum Infoclient
		{
			[Description("Identifiant")]
			identifiant = 0,
			[Description("Adresse")]
			adresse = 1,
			[Description("Téléphone domicile")]
			teld = 2,
			[Description("Téléphone portable")]
			telp = 3,
			[Description("Téléphone bureau")]
			telb = 4,
			[Description("Télécopie")]
			fax = 5,	
			[Description("Adresse électronique")]
			mail = 6,
			[Description("Né(e)")]
			date0 = 7,
			[Description("Événement 1")]
			date1 = 8,
			[Description("Événement 2")]
			date2 = 9,
			[Description("Sexe")]
			sexe = 10,
			[Description("Critère 1")]
			crit1 = 11,
			[Description("Critère 2")]
			crit2 = 12,
			[Description("Critère 3")]
			crit3 = 13,
			[Description("Date de création")]
			datecreate = 14,
			[Description("Mémo")]
			memo = 15,
			[Description("Age")]
			age = 16,
		};

		#endregion
		#region Méthodes internes

		/// <summary>
		/// Adds one style rule to the caller's list that colours the Memo element with the current
		/// user's first alert colour, converted by HTML.CouleurToHtml.
		/// </summary>
		public void AddCSS(List<string> CSS)
		{
			CSS.Add(string.Format("#Memo {{color: {0};}}", HTML.CouleurToHtml(Parametre.CurrentUser.Params.Theme.ParamsCouleurAlert1Html) ));
		}

		// Génération du document html de la clientèle

		public List<string> Generation(LMembre Membre)
		{
			MiniHtmlWriter html = new MiniHtmlWriter();
			
			html.Table();		
			
			// Identifiant

			string Ident = Membre.Ident.ToUpper() + " " + ProcedureFormatage.PMembre(Parametre.CurrentUser.Params, Membre.Nom, Membre.Prenom);
			// The uppercased identifier is joined to the formatted name with a space, and Trim
			// drops that space when one side is empty. If both are empty the result is "", so the
			// row is skipped.
			this.LigneTableClient(html, Infoclient.identifiant , EncodeHtml(Ident.Trim()));
			
			// Photo

			if (Membre.SequencePhoto.ListeSequencePhotos.Count > 0)
			{
				string Titre = "Photo";

				html.Tr();
				html.Th("th_" + Titre);
				html.AddBody(Titre);
				html.ThFin();
				html.AddBody("<td class=\"Image\"><img src = \"data:image/png;base64,");
				Image lgImg = StringSQL.ImgFromSQL( Membre.SequencePhoto.ListeSequencePhotos[0].Photo.Data);
				Bitmap res = RepGestionBase.Utilitaire.IMessage.MetierMsgAttachement.RetailImg(lgImg, 200);
				MemoryStream ms = new MemoryStream();
				ImageFormat imf = ImageFormat.Jpeg;
				// JPEG is the default output format. GIF, PNG and icon sources keep their own
				// format, so a PNG photo stays PNG while a BMP becomes JPEG.
				if (lgImg.RawFormat.Guid == ImageFormat.Gif.Guid 
					|| lgImg.RawFormat.Guid == ImageFormat.Png.Guid
					|| lgImg.RawFormat.Guid == ImageFormat.Icon.Guid)
				{
					imf = lgImg.RawFormat;
				}
				res.Save(ms, imf);
				byte[] buffer = ms.ToArray();
				string base64String = Convert.ToBase64String(buffer);
				// The base64 text is written in 80-character pieces, and Math.Min keeps the last
				// Substring in range. For example, 170 characters give pieces of 80, 80 and 10.
				for (int i = 0; i < base64String.Length; i = i + 80)
				{
					html.AddBody(base64String.Substring(i, Math.Min(80, base64String.Length - i)));

				}
				// Closes the img attribute and fixes the displayed size at 200 by 200 pixels.
				html.AddBody("\" align=\"left\" style=\"height: 200px; width: 200px\"></td>");
				
				html.TrFin();
			}
			// Adresse

			html.Tr();
			// The address row is written directly rather than through LigneTableClient, so it is
			// always present and holds several lines through AddBodyLn.
			html.Th("th_" + HTMLClient.Infoclient.adresse.ToString());
			html.AddBody(EnumDescription.ReturnDescription(HTMLClient.Infoclient.adresse));
			html.ThFin();
			html.Td(HTMLClient.Infoclient.adresse.ToString());
			html.AddBodyLn(EncodeHtml(Membre.FamilleClient.Adresses.Adresse1));
			html.AddBodyLn(EncodeHtml(Membre.FamilleClient.Adresses.Adresse2));
			html.AddBodyLn(EncodeHtml(Membre.FamilleClient.Adresses.Adresse3));
			html.AddBodyLn(EncodeHtml(String.Format("{0} {1}", Membre.FamilleClient.Adresses.Code_Postal, Membre.FamilleClient.Adresses.Ville.Style()))); 
			html.AddBodyLn(EncodeHtml(string.Format("{0} {1}", Membre.FamilleClient.Adresses.Pays.Pays.Style(), Membre.FamilleClient.Adresses.Pays.Province.Style())));
			html.TdFin();
			
			// Telephone domicile, portable, bureau

			this.LigneTableClient(html, Infoclient.teld , EncodeHtml(Membre.FamilleClient.Adresses.Tel1));
			// The mobile row shows Membre.Tel1, the office row Membre.Tel2, and the home row the
			// family address's Tel1.
			this.LigneTableClient(html, Infoclient.telp , EncodeHtml(Membre.Tel1));
			this.LigneTableClient(html, Infoclient.telb , EncodeHtml(Membre.Tel2));
			this.LigneTableClient(html, Infoclient.fax , EncodeHtml(Membre.FamilleClient.Adresses.Fax));
			this.LigneTableClient(html, Infoclient.mail , EncodeHtml(Membre.Mail.Style()));			
			
			// Date Né(e), Date evenement 1, Date evenement 2
			
			int jJ1, jJ2, jJ3, mM1, mM2, mM3, aA1, aA2, aA3;

			jJ1 = Membre.JJ1; mM1 = Membre.MM1; aA1 = Membre.AA1;
			// A date row appears when any of its parts is non-zero, written as unpadded
			// day/month/year, for example 5/3/1980.
			if (jJ1 != 0 || mM1 != 0 || aA1 != 0)
			{
				this.LigneTableClient(html, Infoclient.date0, LoadPack.StringFormat("{0}/{1}/{2}", jJ1, mM1, aA1));
			}
			// The age is computed even without a birth date, and the int overload shows it only
			// when CalculAge returns non-zero.
			int iAge = FormatDate.CalculAge(jJ1, mM1, aA1);
			this.LigneTableClient(html, Infoclient.age, iAge);

			jJ2 = Membre.JJ2; mM2 = Membre.MM2; aA2 = Membre.AA2;
			if (jJ2 != 0 || mM2 != 0 || aA2 != 0)
			{
				this.LigneTableClient(html, Infoclient.date1, LoadPack.StringFormat("{0}/{1}/{2}", jJ2, mM2, aA2));
			}
			jJ3 = Membre.JJ3; mM3 = Membre.MM3; aA3 = Membre.AA3;
			if (jJ3 != 0 || mM3 != 0 || aA3 != 0)
			{
				this.LigneTableClient(html, Infoclient.date2, LoadPack.StringFormat("{0}/{1}/{2}", jJ3, mM3, aA3));
			}
			this.LigneTableClient(html, Infoclient.sexe , EnumDescription.ReturnDescription(Membre.Sexe));
			this.LigneTableClient(html, Infoclient.crit1 , Membre.Crit1);
			this.LigneTableClient(html, Infoclient.crit2 , Membre.Crit2);
			this.LigneTableClient(html, Infoclient.crit3 , Membre.Crit3);

			// Date création

			this.LigneTableClient(html, Infoclient.datecreate,string.Format("{0:D}",Membre.FamilleClient.Date_Create));

			// Memo

			this.LigneTableClient(html, Infoclient.memo, EncodeHtml(Membre.Memo).Replace("\n", "<br>"));

			html.TrFin();
			html.TableFin();

			// Returns the lines accumulated by the writer.
			return html.GenerationBody();
		}
		// Encodage html d'un texte

		private static string EncodeHtml(string texte)
		{
			// WebUtility.HtmlEncode escapes characters such as <, >, & and quotes so that member
			// data cannot change the markup.
			return System.Net.WebUtility.HtmlEncode(texte);
		}
		// Ligne table client string

		void LigneTableClient(MiniHtmlWriter html, Infoclient Titre, string	donnee)
		{
			// Only the exact empty string skips the row; whitespace-only values are still written.
			if (donnee != "")
			{
				html.Tr();
				html.Th("th_" + Titre.ToString());
				// The two event rows take their labels from the current user's EvtClient1 and
				// EvtClient2 settings instead of the enum descriptions.
				if (Titre == Infoclient.date1)
				{
					html.AddBody(Parametre.CurrentUser.Params.Comportement.EvtClient1.Style());
				}
				else if (Titre == Infoclient.date2)
				{
					html.AddBody(Parametre.CurrentUser.Params.Comportement.EvtClient2.Style());
				}
				else
				{
					html.AddBody(EnumDescription.ReturnDescription(Titre));
				}
				html.ThFin();
				html.Td(Titre.ToString());
				html.AddBody(donnee);
				html.TdFin();
				html.TrFin();
			}
		}
		// Ligne table client int

		void LigneTableClient(MiniHtmlWriter html, Infoclient Titre, int donnee)
		{
			// Zero means no value and skips the row, while negative numbers are written.
			if (donnee != 0)
			{
				html.Tr();
				html.Th("th_" + Titre.ToString());
				html.AddBody(EnumDescription.ReturnDescription(Titre));
				html.ThFin();
				html.Td(Titre.ToString());
				html.AddBody(donnee.ToString());
				html.TdFin();
				html.TrFin();
			}
		}
		#endregion

	}
	#endregion 
	#region HTMLCodeDebit
	class HTMLCodeDebit
	{
		#region types et variables privés
		enum eCodeDebit
		{
			[Description("Débit actuellement affiché")]
			CodeDebit = 0,
			[Description("Débit en attente")]
			EnAttente = 1,
		}
		#endregion
		#region Méthodes internes
		/// <summary>
		/// EnAttente only changes the label text; the header and cell names stay CodeDebit in both
		/// cases, and the code is formatted by ProcedureFormatage.PCode.
		/// </summary>
		public List<string> Generation(long CodeCaisse,bool EnAttente)
		{
			MiniHtmlWriter html = new MiniHtmlWriter();
			html.Table();

			//caisse
			html.Tr();
			html.Th("th_" + eCodeDebit.CodeDebit.ToString());
			if (EnAttente)
			{
				html.AddBody(EnumDescription.ReturnDescription(eCodeDebit.EnAttente));
			}
			else
			{
				html.AddBody(EnumDescription.ReturnDescription(eCodeDebit.CodeDebit));
			}
			html.ThFin();
			html.Td(eCodeDebit.CodeDebit.ToString());
			html.AddBody(ProcedureFormatage.PCode(Parametre.CurrentUser.Params, CodeCaisse));
			html.TdFin();
			html.TrFin();

			html.TableFin();

			return html.GenerationBody(); 
		}
		#endregion
	}
	#endregion
}
