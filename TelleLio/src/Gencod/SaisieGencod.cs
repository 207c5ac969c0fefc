/*
 * Validates the typed code: empty text passes, otherwise the code with leading zeros stripped must
 * be numeric and carry a correct key before it is stored in Donnee.
 */
using System;
using System.Windows.Forms;
using Listes;
using ObnoTor;
using logger;

namespace TelleLio.Gencod
{
	/// <summary>
	/// Description résumée de SaisieGencod.
	/// </summary>
	public class SaisieGencod:EditBoxSaisie
	{
		#region OnValidate
		public override bool OnValidating()
		{
			if (this.Text == "")
				return true;

			// Leading zeros are dropped, so "0012345" is checked and stored as "12345".
			String acgcod = this.Text.Trim().TrimStart('0');
			if (TemplateObjet.API.Ean13.Numeric(acgcod))
			{
				if (TemplateObjet.API.Ean13.VerificationKey(acgcod))
				{
					Donnee = acgcod;
					return true;
				}
				else
				{
					// The error is given the key computed from every character but the last.
					new VCtrlHotSpot(this._Edit,new UEG_Error(150994960,new object[]{TemplateObjet.API.Ean13.CalCulKey(acgcod.Substring(0, acgcod.Length -1)).ToString()}));
				}
			}
			else
			{
				// Non-numeric input is wiped from the edit box and validation fails.
				this._Edit.Text = "";
			}
			return false;
		}
		#endregion
	}
}
