using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using DesignProgress;
using GestionBase.ClassWrite;
using LienSGBDM;
using LoadResources;
using RepGestionSQL;
using TemplateObjet;

namespace Ventes
{
	// Handlers the sale engine wires and that stood nowhere, written from their wiring.
	public partial class OVentes
	{
		/// <summary>
		/// An edited sale is written: the edit window closes (as OVentes.ValideAt does when
		/// editing); on an error the input is unlocked again.
		/// </summary>
		private void TraitmentFt_TraitmentComplete_Modification(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			if (Error == null)
			{
				this._DebitEncours = null;
				this._Promo.SetDebit(this._DebitEncours);
				this._FenetreVente.GetForm().Close();
			}
			else
			{
				this._VerrouSaisie(false);
			}
		}

		/// <summary>
		/// Internal card typed as payment data: reads the card of that barcode (ContextData:
		/// barcode, payment line).
		/// </summary>
		private void OVentes_TraitmentProc(Traitment Source, ProgressStats Stats)
		{
			SQLDirectReader Reader = new SQLDirectReader(SGBDM.ListeConnexions);
			Reader.RawTraitement += delegate(SQLDirectReader Reader2)
			{
				Reader2.ContextReturnData = TCP_Carte.CreateCP_CarteCode((string)Source.ContextDatas[0], Reader2);
			};
			Reader.Execute(Source);
			Source.ContextReturnData = Reader.ContextReturnData;
		}

		/// <summary>
		/// The card read is attached to the payment line and the sale shown again; an unknown
		/// card is refused and the search box takes the focus.
		/// </summary>
		private void OVentes_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			if (Error != null) return;
			TCP_Carte Carte = Source.ContextReturnData as TCP_Carte;
			TModReg ModReg = (TModReg)Source.ContextDatas[1];
			if (Carte == null || !Carte.ReadOk())
			{
				MessageBox.Show(this._FenetreVente.GetForm(), LoadPack.Translate("Le code de la carte est incorrecte.\nPour sortie de ce champ de saisie taper \"ab\"."), LoadPack.Translate("Erreur de saisie"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				this._FenetreVente.ControlRecherche.Focus();
				return;
			}
			ModReg.SetCP_Carte(Carte);
			AfficheDebit(this._DebitEncours);
		}

		/// <summary>
		/// A scanned article goes into the sale through AjoutArticleCouleur, the completion of
		/// the article lookup (IVentes.ValiderArticle, from OVentes.AddArticle).
		/// </summary>
		internal void AjoutArticle(TarificationArticle Article, LCritmod Critmod, string Code, LectureCodeBarres.QueVeuxTu.TAction Action, int Qte, decimal Pv, object Tag)
		{
			AjoutArticleCouleur Ajout = new AjoutArticleCouleur() { qte = Qte, pv = Pv, pTag = Tag, Owner = this };
			Traitment Lecture = new Traitment();
			Lecture.ContextReturnData = new object[] { Article, Critmod, Code, Action };
			bool ExceptionHandled = false;
			Ajout.MiseAJourAprèsChoixCouleur(Lecture, null, ref ExceptionHandled);
		}

		/// <summary>
		/// Calls a function of the database with the named values as its arguments, in order, and
		/// returns its result.
		/// </summary>
		private object _CallStoreProcedure(string Procedure, IDictionary Options, SQLDirectReader Reader)
		{
			string Arguments = "";
			IDbCommand Cmd = Reader.CreateCommand("");
			int i = 0;
			foreach (DictionaryEntry Option in Options)
			{
				IDbDataParameter Param = Cmd.CreateParameter();
				Param.ParameterName = "p" + i;
				Param.Value = Option.Value ?? DBNull.Value;
				Cmd.Parameters.Add(Param);
				Arguments += (i == 0 ? "" : ", ") + ":p" + i;
				i++;
			}
			Cmd.CommandText = "SELECT " + Procedure + "(" + Arguments + ")";
			try { return Cmd.ExecuteScalar(); }
			finally { Reader.CloseCommand(Cmd); }
		}
	}
}
