/*
 * Lists how ticket lines can be grouped: not at all, by RFS, or by Marque.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using GestionBase.ClassWrite;
using RepGestionBase;
using RepCommon;
using TemplateObjet.API;
using System.Security;
using Parametre;
using ImpressionDirect.Facturette;

namespace ImpressionDirect.Ticket{
	#region Enum
	public enum TypeRegroupementTicket
	{
		Aucun = 0,
		RFS = 1,
		Marque = 2
	}
	#endregion
}
