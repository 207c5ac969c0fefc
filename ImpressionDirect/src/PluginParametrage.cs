/*
 * Declares the settings of the direct-printing module and turns the saved values into printing
 * options. SetParamsList builds a tree of categories under the hardware and store nodes. It adds
 * typed parameters with defaults, order values and storage locations, and links dependent
 * parameters to the flags that enable them. ApplyParams reads the same string keys back from a
 * ParamsValues set and copies each value into ParamIDirect.OptionIDirect. The printer type
 * parameter carries AutoConfig, which uses ConverterHashtable to overwrite on-screen controls with
 * a model preset, then rewrites the ticket serial port and decides which other outputs share it.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LoadResources;
using TemplateObjet.ParamsControl;
using Parametrage.Controls;
using Port;
using Parametrage.Controls.Afficheur;

namespace ImpressionDirect
{
	/// <summary>
	/// Overrides four members of PlugIns.Plugin and keeps no fields of its own: every value flows
	/// through the ParamsSet, ParamsValues or control dictionary passed in. The private enums and
	/// ConverterHashtable exist only to serve AutoConfig, which is reached through the delegate
	/// handed to the printer type parameter.
	/// </summary>
	public class PluginParametrage : PlugIns.Plugin
	{
		/// <summary>
		/// This declares every category, option, default and dependency of the direct-printing
		/// module. Category and parameter names are the keys later read by ApplyParams and
		/// AutoConfig, so renaming one here means renaming it there too.
		/// </summary>
		public override void SetParamsList(ParamsSet Params)
		{
			#region parent
			// The parent's parameters are registered first so its categories exist before these
			// are attached.
			base.SetParamsList(Params);
			#endregion

			#region imprimantes de tickets
			// This is the root hardware category. The ticket printer, customer display and label
			// printer categories all hang under "ParamHardware".
			Params.AddCategory(new ParamCategory("", "ParamHardware",
				LoadPack.Translate("Paramétrage du matériel"),
				"paramHardware"));

			// The ticket printer node takes order 0 under hardware, the same index as the Eltron
			// node declared later. Its children use 10 for ports, 30 for characteristics, 40 for
			// widths and 50 for cheque options, so the port settings come first among them.
			Params.AddCategory(new ParamCategory("ParamHardware", "ParamsImprimanteTicket",
				0, LoadPack.Translate("Imprimante ticket"), ""));
			// This category groups the printer type selector and the five TypePort parameters.
			// Only the parameter keys inside it are read back by ApplyParams and AutoConfig; the
			// category key itself is used here only as a parent name.
			Params.AddCategory(new ParamCategory("ParamsImprimanteTicket", "ParamsPortTicket",
				10, LoadPack.Translate("Port de(s) imprimante(s) tickets"), ""));

			// Changing the printer type runs AutoConfig, which overwrites widths, capabilities,
			// cheque positions and the ticket port settings. It starts at NonDefinit, which
			// matches no model case.
			Params.AddParam(new Param("ParamsPortTicket", "ParamsTypedImprimante", 10,
				LoadPack.Translate("Type d'imprimante"), ParamType.AutoParametre,
				TypeImprimantes.NonDefinit, ParamLocation.CurrentMachine,
				LoadPack.Translate("Type d'imprimante utilisée"), new AutoConfigure.FonctionAutoConfigure(AutoConfig)));
			// The numbers 10 to 60 order the entries inside the category: type, ticket, drawer,
			// cheque, facturette, band. They are not the order of declaration.
			Params.AddParam(new Param("ParamsPortTicket", "ParamsITicket", 20,
				LoadPack.Translate("Ticket"), ParamType.TypePort,
				SerialiseurOption.Default, ParamLocation.CurrentMachine,
				LoadPack.Translate("Paramétrage de l'interface de communication avec votre imprimante tickets")));
			// The band port is declared before the other three ports but carries order 60, the
			// last slot. AutoConfig gives it a clone of the ticket port for four-function models
			// and a new TOptionPort for every other model, including an unmatched type.
			Params.AddParam(new Param("ParamsPortTicket", "ParamsIBande", 60,
				LoadPack.Translate("Bandes de caisse"), ParamType.TypePort,
				SerialiseurOption.Default, ParamLocation.CurrentMachine,
				LoadPack.Translate("Paramétrage de l'interface de communication avec votre imprimante bandes de caisse")));
			// The facturette port, at order 50, gets a clone of the ticket port for two- and
			// four-function models and a new TOptionPort for single-function ones. ApplyParams
			// stores its OptionPort in PortFacturette.
			Params.AddParam(new Param("ParamsPortTicket", "ParamsIFacturette", 50,
				LoadPack.Translate("Facturettes"), ParamType.TypePort,
				SerialiseurOption.Default, ParamLocation.CurrentMachine,
				LoadPack.Translate("Paramétrage de l'interface de communication avec votre imprimante facturettes")));
			// The cheque port follows the same rule as the facturette port in AutoConfig: it is
			// cloned from the ticket port for two- and four-function models and replaced by a new
			// TOptionPort otherwise. ApplyParams stores it in PortCheque.
			Params.AddParam(new Param("ParamsPortTicket", "ParamsICheque", 40,
				LoadPack.Translate("Chèques"), ParamType.TypePort,
				SerialiseurOption.Default, ParamLocation.CurrentMachine,
				LoadPack.Translate("Paramétrage de l'interface de communication avec votre imprimante chèques")));
			// The drawer port is the only port in this category that AutoConfig never reads or
			// writes, so it keeps its value whatever printer type is selected. ApplyParams copies
			// its OptionPort to PortTiroir.
			Params.AddParam(new Param("ParamsPortTicket", "ParamsITiroir", 30,
				LoadPack.Translate("Tiroir"), ParamType.TypePort,
				SerialiseurOption.Default, ParamLocation.CurrentMachine,
				LoadPack.Translate("Paramétrage de l'interface de communication avec votre tiroir")));

			// Characteristics hold the code page, the capability flags, the feed, the image width,
			// the print heights and the ratio. Every AutoConfig case rewrites all of them except
			// NewCut, so choosing a listed model discards any hand-edited value here.
			Params.AddCategory(new ParamCategory("ParamsImprimanteTicket", "ParamsImprimanteHard",
				30, LoadPack.Translate("Caractéristiques de l'imprimante"), ""));
			// The six widths are counts of characters per line for fonts A and B on the ticket,
			// the cash band and the facturette. Every AutoConfig case writes all six, and a model
			// without a given output receives 0 for both fonts of it.
			Params.AddCategory(new ParamCategory("ParamsImprimanteTicket", "ParamsImprimanteTaille",
				40, LoadPack.Translate("Largeur en caractères des différentes fonctions"), ""));

			// These defaults (30/40, 30/40, 66/88) equal the Epson930 and Epson950 presets, so a
			// fresh install behaves like those models until a type is chosen.
			Params.AddParam(new Param("ParamsImprimanteTaille", "ParamsLargeurticketA",
				LoadPack.Translate("Ticket police A"), ParamType.Integer, 30, ParamLocation.CurrentMachine,
				LoadPack.Translate("Nombre de caractères par colonne en police A sur la bande ticket")));
			// ApplyParams unboxes each width with an (int) cast into
			// InformationEpson.LargeurTicket, LargeurBande or LargeurFacturette, where PoliceA and
			// PoliceB hold the two fonts. The ticket B width is 40 for the 30-column presets, 56
			// for the 42-column ones and 53 for the single preset at 40.
			Params.AddParam(new Param("ParamsImprimanteTaille", "ParamsLargeurticketB",
				LoadPack.Translate("Ticket police B"), ParamType.Integer, 40, ParamLocation.CurrentMachine,
				LoadPack.Translate("Nombre de caractères par colonne en police B sur la bande ticket")));
			// Band widths stay at 30 and 40 only for Epson930, Epson950, EpsonTM675 and
			// EpsonIRH3000; the other six presets set both to 0.
			Params.AddParam(new Param("ParamsImprimanteTaille", "ParamsLargeurBandeA",
				LoadPack.Translate("Bande police A"), ParamType.Integer, 30, ParamLocation.CurrentMachine,
				LoadPack.Translate("Nombre de caractères par colonne en police A sur la bande caisse")));
			Params.AddParam(new Param("ParamsImprimanteTaille", "ParamsLargeurBandeB",
				LoadPack.Translate("Bande police B"), ParamType.Integer, 40, ParamLocation.CurrentMachine,
				LoadPack.Translate("Nombre de caractères par colonne en police B sur la bande caisse")));
			// Facturette widths come in three preset pairs: 66/88 for Epson930 and Epson950, 45/60
			// for EpsonH6000, EpsonTM675 and EpsonIRH3000, and 48/64 for EpsonTMJ7000. EpsonTM210,
			// EpsonTM210D, EpsonTM88 and SRP350 set both to 0.
			Params.AddParam(new Param("ParamsImprimanteTaille", "ParamsLargeurFacturetteA",
				LoadPack.Translate("Facturette police A"), ParamType.Integer, 66, ParamLocation.CurrentMachine,
				LoadPack.Translate("Nombre de caractères par colonne en police A sur la facturette")));
			Params.AddParam(new Param("ParamsImprimanteTaille", "ParamsLargeurFacturetteB",
				LoadPack.Translate("Facturette police B"), ParamType.Integer, 88, ParamLocation.CurrentMachine,
				LoadPack.Translate("Nombre de caractères par colonne en police B sur la facturette")));

			// The translated text carries the default code page before the first ':', so a
			// translation can change the default as well as the label. For example, "0:…" gives 0.
			// Convert.ToInt32 throws if a translation puts anything non-numeric before the colon.
			string[] Valeurs = LoadPack.Translate("0:Code de page par défaut en fonction de la langue").Split(':');
			// Valeurs here is a local string array holding the pieces of the translated text. Only
			// element 0 is used, so anything after the first colon plays no part in the default.
			// Every AutoConfig case then writes 4, replacing this language-based default as soon
			// as a listed model is chosen.
			Params.AddParam(new Param("ParamsImprimanteHard", "ParamsCodePage",
				LoadPack.Translate("Code de page"), ParamType.Integer, Convert.ToInt32(Valeurs[0]), ParamLocation.CurrentMachine,
				LoadPack.Translate("Code de page utilisé par l'imprimante")));
			// Presets turn accents on for EpsonH6000, EpsonIRH3000, EpsonTM88, SRP350 and
			// EpsonTMJ7000, and off for Epson930, Epson950, EpsonTM210, EpsonTM675 and
			// EpsonTM210D. ApplyParams copies the flag to InformationEpson.SupportAccent.
			Params.AddParam(new Param("ParamsImprimanteHard", "ParamsSupportAccent",
				LoadPack.Translate("Support des accents"), ParamType.Bool, false, ParamLocation.CurrentMachine,
				LoadPack.Translate("Définit si l'imprimante supporte les accents")));
			// Barcode support is set true by EpsonH6000, EpsonIRH3000, EpsonTM88 and EpsonTMJ7000
			// and false by the other six presets. It therefore does not follow the 252-pixel
			// grouping: EpsonTM210D and SRP350 are 252-pixel presets without it.
			Params.AddParam(new Param("ParamsImprimanteHard", "ParamsSupportCodeBarre",
				LoadPack.Translate("Support de l'impression des codes barres"), ParamType.Bool, false, ParamLocation.CurrentMachine,
				LoadPack.Translate("Définit si l'imprimante supporte l'impression des codes barres")));
			// The euro flag is true for EpsonH6000, EpsonTM210, EpsonTM210D, EpsonTM88, SRP350 and
			// EpsonTMJ7000, and false for Epson930, Epson950, EpsonTM675 and EpsonIRH3000.
			Params.AddParam(new Param("ParamsImprimanteHard", "ParamsSupportEuro",
				LoadPack.Translate("Support du symbole €"), ParamType.Bool, false, ParamLocation.CurrentMachine,
				LoadPack.Translate("Définit si l'imprimante supporte le symbole euro")));
			// Unlike the other capability flags, this one is not written inside most preset cases.
			// After an auto-configuration, its value depends only on whether the chosen case sets
			// it.
			Params.AddParam(new Param("ParamsImprimanteHard", "ParamsNewCut",
				LoadPack.Translate("Nouvelle fonction de découpe"), ParamType.Bool, false, ParamLocation.CurrentMachine,
				LoadPack.Translate("Définit si l'imprimante supporte les nouvelles fonction de découpe")));
			// This is the number of line feeds before cutting. Presets range from 2 on the
			// 42-column models to 9 on the older ones.
			Params.AddParam(new Param("ParamsImprimanteHard", "ParamsSautFinTicket",
				LoadPack.Translate("Saut de ligne en fin de ticket"), ParamType.Integer, 9, ParamLocation.CurrentMachine,
				LoadPack.Translate("Définit le nombre de lignes à sauter pour la coupure du ticket")));
			// This is the maximum image width in pixels. Presets use 180, 200 or 252 depending on
			// the model.
			Params.AddParam(new Param("ParamsImprimanteHard", "ParamsLargeurPixel",
				LoadPack.Translate("Largeur maximum des images"), ParamType.Integer, 180, ParamLocation.CurrentMachine,
				LoadPack.Translate("Définit la largeur maximum des images en pixels")));
			// Every preset writes 16 here and 24 for the normal line height, the same as these
			// defaults, so picking any listed model puts both heights back if they were edited.
			// ApplyParams copies them to HauteurLigneLogo and HauteurLigneNormal.
			Params.AddParam(new Param("ParamsImprimanteHard", "ParamsHauteurLigneLogo",
				LoadPack.Translate("Hauteur d'impression de la tête"), ParamType.Integer, 16, ParamLocation.CurrentMachine,
				LoadPack.Translate("Hauteur d'impression de la tête d'écriture de l'imprimante ticket")));
			Params.AddParam(new Param("ParamsImprimanteHard", "ParamsHauteurLigneNormal",
				LoadPack.Translate("Hauteur d'impression normale"), ParamType.Integer, 24, ParamLocation.CurrentMachine,
				LoadPack.Translate("Hauteur d'impression d'une ligne d'écriture de l'imprimante ticket")));
			// This decimal is multiplied against heights and widths. 1 keeps the proportions, and
			// 0.75 is used by the 252-pixel presets.
			Params.AddParam(new Param("ParamsImprimanteHard", "ParamsRapportImpression",
				LoadPack.Translate("Rapport d'impression"), ParamType.Decimal, 1m, ParamLocation.CurrentMachine,
				LoadPack.Translate("Rapport d'impression entre la hauteur et la largeur")));

			// Cheque options sit at order 50, the last child of the ticket printer category. They
			// hold the vertical flag, the five position points and the horizontal line-return
			// count.
			Params.AddCategory(new ParamCategory("ParamsImprimanteTicket", "ParamsCheque",
				50, LoadPack.Translate("Options chèques"), ""));

			// Vertical cheque printing defaults to true, while every AutoConfig preset except
			// EpsonH6000 and EpsonTMJ7000 sets it to false.
			Params.AddParam(new Param("ParamsCheque", "ParamsChequeVertical", 10,
				LoadPack.Translate("Imprimer le chèque en vertical"), ParamType.Bool, true, ParamLocation.CurrentMachine,
				LoadPack.Translate("Imprime le chèque en mode vertical")));

			// The positions category and the gift-cheque category below both use order 50 inside
			// ParamsCheque, the same value ParamsCheque itself has inside its parent. Order values
			// are therefore not unique among siblings.
			Params.AddCategory(new ParamCategory("ParamsCheque", "ParamsPCheque", 50,
				LoadPack.Translate("Position sur le chèque"), ""));

			// Each position is a System.Drawing.Point. ApplyParams unboxes it with a (Point) cast
			// into the matching Ch field, so ParamsChequePOrdre goes to ChOrdre and
			// ParamsChequePVille to ChVille.
			Params.AddParam(new Param("ParamsPCheque", "ParamsChequePOrdre",
				LoadPack.Translate("Ordre"), ParamType.Point, new Point(0, 0), ParamLocation.CurrentMachine,
				LoadPack.Translate("Définit la position de l'ordre du chèque")));
			Params.AddParam(new Param("ParamsPCheque", "ParamsChequePVille",
				LoadPack.Translate("Ville"), ParamType.Point, new Point(0, 0), ParamLocation.CurrentMachine,
				LoadPack.Translate("Définit la position de la ville du chèque")));
			// The two amount positions are separate points. ApplyParams unboxes them into
			// ChMontant1 and ChMontant2.
			Params.AddParam(new Param("ParamsPCheque", "ParamsChequePSomme1",
				LoadPack.Translate("Premier montant"), ParamType.Point, new Point(0, 0), ParamLocation.CurrentMachine,
				LoadPack.Translate("Définit la position du premier montant sur le chèque")));
			Params.AddParam(new Param("ParamsPCheque", "ParamsChequePSomme2",
				LoadPack.Translate("Second montant"), ParamType.Point, new Point(0, 0), ParamLocation.CurrentMachine,
				LoadPack.Translate("Définit la position du second montant sur le chèque")));
			Params.AddParam(new Param("ParamsPCheque", "ParamsChequePDate",
				LoadPack.Translate("Date"), ParamType.Point, new Point(0, 0), ParamLocation.CurrentMachine,
				LoadPack.Translate("Définit la position de la date sur le chèque")));

			// This only concerns horizontal cheques, as the label says. It is not tied by a
			// dependency to the vertical flag.
			Params.AddParam(new Param("ParamsCheque", "ParamsRetourLigne",
				LoadPack.Translate("Lignes de retour"), ParamType.Integer, 0, ParamLocation.CurrentMachine,
				LoadPack.Translate("Définit le nombre de lignes de retour pour l'édition des chèques horizontaux")));

			// The five cheque positions are editable only when vertical printing is on.
			Params.AddDependency(new ParamDependency("ParamsChequePOrdre", "ParamsChequeVertical", true));
			Params.AddDependency(new ParamDependency("ParamsChequePVille", "ParamsChequeVertical", true));
			Params.AddDependency(new ParamDependency("ParamsChequePSomme1", "ParamsChequeVertical", true));
			Params.AddDependency(new ParamDependency("ParamsChequePSomme2", "ParamsChequeVertical", true));
			Params.AddDependency(new ParamDependency("ParamsChequePDate", "ParamsChequeVertical", true));

			// Gift cheque positions are not reset by AutoConfig and keep whatever the user
			// entered.
			Params.AddCategory(new ParamCategory("ParamsCheque", "ParamsBC",
				50, LoadPack.Translate("Position sur les \"chèques cadeaux\""), ""));

			// All twelve gift-cheque points default to (0, 0). ApplyParams copies each into the
			// OptionIDirect field named after its key without the Params prefix, so
			// ParamsBCMontantA goes to BCMontantA.
			Params.AddParam(new Param("ParamsBC", "ParamsBCMontantA",
				LoadPack.Translate("Montant A"), ParamType.Point, new Point(0, 0), ParamLocation.CurrentMachine,
				LoadPack.Translate("Définit la position du montant")));
			Params.AddParam(new Param("ParamsBC", "ParamsBCMontantB",
				LoadPack.Translate("Montant B"), ParamType.Point, new Point(0, 0), ParamLocation.CurrentMachine,
				LoadPack.Translate("Définit la position du montant")));
			Params.AddParam(new Param("ParamsBC", "ParamsBCVille1",
				LoadPack.Translate("Ville A"), ParamType.Point, new Point(0, 0), ParamLocation.CurrentMachine,
				LoadPack.Translate("Définit la position de la ville")));
			Params.AddParam(new Param("ParamsBC", "ParamsBCVille2",
				LoadPack.Translate("Ville B"), ParamType.Point, new Point(0, 0), ParamLocation.CurrentMachine,
				LoadPack.Translate("Définit la position de la ville")));
			Params.AddParam(new Param("ParamsBC", "ParamsBCClient",
				LoadPack.Translate("Nom du client"), ParamType.Point, new Point(0, 0), ParamLocation.CurrentMachine,
				LoadPack.Translate("Définit la position du nom du client")));
			Params.AddParam(new Param("ParamsBC", "ParamsBCCodeClient",
				LoadPack.Translate("Code client"), ParamType.Point, new Point(0, 0), ParamLocation.CurrentMachine,
				LoadPack.Translate("Définit la position du code client")));
			Params.AddParam(new Param("ParamsBC", "ParamsBCCodeBarreClient",
				LoadPack.Translate("Code barres client"), ParamType.Point, new Point(0, 0), ParamLocation.CurrentMachine,
				LoadPack.Translate("Définit la position du code barres client")));
			Params.AddParam(new Param("ParamsBC", "ParamsBCCodeCheque",
				LoadPack.Translate("Code du chèque"), ParamType.Point, new Point(0, 0), ParamLocation.CurrentMachine,
				LoadPack.Translate("Définit la position du code client")));
			Params.AddParam(new Param("ParamsBC", "ParamsBCCodeBarreCheque",
				LoadPack.Translate("Code barres du chèque"), ParamType.Point, new Point(0, 0), ParamLocation.CurrentMachine,
				LoadPack.Translate("Définit la position du code barres")));
			Params.AddParam(new Param("ParamsBC", "ParamsBCDateValidite",
				LoadPack.Translate("Date de validité"), ParamType.Point, new Point(0, 0), ParamLocation.CurrentMachine,
				LoadPack.Translate("Définit la position de la date de validité")));
			Params.AddParam(new Param("ParamsBC", "ParamsBCDateCreation",
				LoadPack.Translate("Date de création"), ParamType.Point, new Point(0, 0), ParamLocation.CurrentMachine,
				LoadPack.Translate("Définit la position de la date de création")));
			Params.AddParam(new Param("ParamsBC", "ParamsBCMagasin",
				LoadPack.Translate("Nom du magasin"), ParamType.Point, new Point(0, 0), ParamLocation.CurrentMachine,
				LoadPack.Translate("Définit la position du nom du magasin")));
			#endregion

			#region imprimantes afficheurs
			// No order index is given here, unlike the ticket and label categories.
			Params.AddCategory(new ParamCategory("ParamHardware", "ParamsAfficheur",
				LoadPack.Translate("Afficheur Client"), ""));

			// The display port is declared with ParamType.TypePort like the ticket ports, not
			// TypePortEltron. AutoConfig never reads or writes it, so changing the printer type
			// leaves the display port as it was. ApplyParams copies its OptionPort to
			// PortAfficheur.
			Params.AddParam(new Param("ParamsAfficheur", "ParamsIAfficheur",
				LoadPack.Translate("Port de l'afficheur client"), ParamType.TypePort,
				SerialiseurOption.Default, ParamLocation.CurrentMachine,
				LoadPack.Translate("Paramétrage de l'interface de communication avec votre afficheur client")));
			// This is true by default: the display is expected to possibly share its port with a
			// ticket printer. ApplyParams stores it as AvecPRN.
			Params.AddParam(new Param("ParamsAfficheur", "ParamsAfficheurAvecImprimante",
				LoadPack.Translate("Imprimante liée"), ParamType.Bool, true, ParamLocation.CurrentMachine,
				LoadPack.Translate("Afficheur fonctionne ou peut fonctionner avec une imprimante ticket sur le même port")));

			// Both display message categories are given without an order index, like their parent
			// ParamsAfficheur.
			Params.AddCategory(new ParamCategory("ParamsAfficheur", "ParamsMessageAttente",
				LoadPack.Translate("Message d'attente"), ""));

			// The display command sets are stored with ParamLocation.CurrentSite, unlike the port,
			// which is per user.
			Params.AddParam(new Param("ParamsMessageAttente", "ParamsAfficheurCommande",
				LoadPack.Translate("Commande d'affichage"), ParamType.Afficheur,
				Commandes.Default(), ParamLocation.CurrentSite,
				LoadPack.Translate("Type d'affichage du text sur les afficheurs")));

			Params.AddCategory(new ParamCategory("ParamsAfficheur", "ParamsMessageFin",
				LoadPack.Translate("Message de fin de débit"), ""));

			// The end-of-sale message uses Commandes.DefaultFin() as its default, where the
			// waiting message uses Commandes.Default(). ApplyParams unboxes both as
			// Parametrage.Controls.Afficheur.Commandes into Commandes and MessageFin.
			Params.AddParam(new Param("ParamsMessageFin", "ParamsAfficheurMessageFinAfficheur",
				LoadPack.Translate("Message de fin de débit"), ParamType.Afficheur,
				Commandes.DefaultFin(), ParamLocation.CurrentSite,
				LoadPack.Translate("Message affiché après la fin d'un débit")));
			#endregion

			#region imprimantes d'étiquettes Eltron ou Zebra
			// Label printers get order 0 under hardware, the same index as the ticket printer
			// category. Their three children, for articles, customers and prepaid cards, also all
			// use 0.
			Params.AddCategory(new ParamCategory("ParamHardware", "ParamsEltron",
				0, LoadPack.Translate("Imprimante Eltron ou Zébra"), ""));

			// This option sits directly in the hardware category, not inside the label printer
			// category declared just above.
			Params.AddParam(new Param("ParamHardware", "VReport_SpeedEtqListing",
				LoadPack.Translate("Impression rapide sur les imprimantes listings"), ParamType.Bool, true,
				ParamLocation.CurrentMachine,
				LoadPack.Translate("Utiliser la technologie d'impression rapide sur les imprimantes de type listing")));

			Params.AddCategory(new ParamCategory("ParamsEltron", "ParamsEltronArticle",
				0, LoadPack.Translate("Imprimante Eltron ou Zébra pour articles"), ""));

			// The article port sits at order 12, between the enable flag at 10 and the gencod flag
			// at 14. Its dependency on ParamsIEltronEtiqueBL is declared with the other article
			// dependencies at the end of this region. ApplyParams copies its OptionPort to
			// PortEltron.
			Params.AddParam(new Param("ParamsEltronArticle", "ParamsIEltron", 12,
				LoadPack.Translate("Port de l'imprimante Eltron pour les étiquettes articles"), ParamType.TypePortEltron,
				SerialiseurOption.Default, ParamLocation.CurrentMachine,
				LoadPack.Translate("Paramétrage de l'interface de communication avec votre imprimante Eltron ou Zébra")));

			// This flag reaches ApplyParams as EltronBon. It is the controlling side of four
			// dependencies: the article port and the unnumbered X, Y and delay.
			Params.AddParam(new Param("ParamsEltronArticle", "ParamsIEltronEtiqueBL", 10,
				LoadPack.Translate("Etiquette bons sur Eltron"), ParamType.Bool, false, ParamLocation.CurrentMachine,
				LoadPack.Translate("Utiliser l'imprimante Eltron pour éditer les étiquettes des bons")));
			// These two are stored with ParamLocation.CurrentBase. The gencod prefix below is only
			// editable when this flag is true.
			Params.AddParam(new Param("ParamsEltronArticle", "ParamsIEltronEtiqueBLActif", 14,
				LoadPack.Translate("Editer le gencod"), ParamType.Bool, false, ParamLocation.CurrentBase,
				LoadPack.Translate("Editer le gencod à la place du code barres normal")));
			// ApplyParams reads this prefix into EltronBonGencod just before it reads the flag
			// above into EltronBonActif.
			Params.AddParam(new Param("ParamsEltronArticle", "ParamsIEltronEtiqueBLGencod", 15,
				LoadPack.Translate("Début du gencod"), ParamType.Text, "", ParamLocation.CurrentBase,
				LoadPack.Translate("Début du gencod a éditer sur l'étiquette Eltron")));
			Params.AddDependency(new ParamDependency("ParamsIEltronEtiqueBLGencod",
				"ParamsIEltronEtiqueBLActif", true));

			// The BL, BL1, BL5 and BL7 groups each keep their own X, Y and delay. ApplyParams maps
			// them to EltronX/Y/Delay with the same suffix.
			Params.AddParam(new Param("ParamsEltronArticle", "ParamsIEltronEtiqueBLX", 30,
				LoadPack.Translate("Position X sur l'Eltron"), ParamType.Integer, 0, ParamLocation.CurrentMachine,
				LoadPack.Translate("Position X sur l'Eltron")));
			Params.AddParam(new Param("ParamsEltronArticle", "ParamsIEltronEtiqueBLY", 35,
				LoadPack.Translate("Position Y sur l'Eltron"), ParamType.Integer, 0, ParamLocation.CurrentMachine,
				LoadPack.Translate("Position Y sur l'Eltron")));
			Params.AddParam(new Param("ParamsEltronArticle", "ParamsIEltronEtiqueBLDelay", 40,
				LoadPack.Translate("Delais entre chaque étiquette (en ms)"), ParamType.Integer, 0, ParamLocation.CurrentMachine,
				LoadPack.Translate("Delais entre chaque étiquette (en ms)")));
			// Order values step by 5 from 30 to 85 across these twelve parameters, so the four
			// groups list as BL, 1, 5 and 7, each as X, Y then delay.
			Params.AddParam(new Param("ParamsEltronArticle", "ParamsIEltronEtiqueBLX1", 45,
				LoadPack.Translate("Position X sur l'Eltron (Etiq 1)"), ParamType.Integer, 0, ParamLocation.CurrentMachine,
				LoadPack.Translate("Position X sur l'Eltron")));
			Params.AddParam(new Param("ParamsEltronArticle", "ParamsIEltronEtiqueBLY1", 50,
				LoadPack.Translate("Position Y sur l'Eltron (Etiq 1)"), ParamType.Integer, 0, ParamLocation.CurrentMachine,
				LoadPack.Translate("Position Y sur l'Eltron")));
			Params.AddParam(new Param("ParamsEltronArticle", "ParamsIEltronEtiqueBLDelay1", 55,
				LoadPack.Translate("Delais entre chaque étiquette (en ms) (Etiq 1)"), ParamType.Integer, 0, ParamLocation.CurrentMachine,
				LoadPack.Translate("Delais entre chaque étiquette (en ms)")));
			Params.AddParam(new Param("ParamsEltronArticle", "ParamsIEltronEtiqueBLX5", 60,
				LoadPack.Translate("Position X sur l'Eltron (Etiq 5)"), ParamType.Integer, 0, ParamLocation.CurrentMachine,
				LoadPack.Translate("Position X sur l'Eltron")));
			Params.AddParam(new Param("ParamsEltronArticle", "ParamsIEltronEtiqueBLY5", 65,
				LoadPack.Translate("Position Y sur l'Eltron (Etiq 5)"), ParamType.Integer, 0, ParamLocation.CurrentMachine,
				LoadPack.Translate("Position Y sur l'Eltron")));
			Params.AddParam(new Param("ParamsEltronArticle", "ParamsIEltronEtiqueBLDelay5", 70,
				LoadPack.Translate("Delais entre chaque étiquette (en ms) (Etiq 5)"), ParamType.Integer, 0, ParamLocation.CurrentMachine,
				LoadPack.Translate("Delais entre chaque étiquette (en ms)")));
			Params.AddParam(new Param("ParamsEltronArticle", "ParamsIEltronEtiqueBLX7", 75,
				LoadPack.Translate("Position X sur l'Eltron (Etiq 7)"), ParamType.Integer, 0, ParamLocation.CurrentMachine,
				LoadPack.Translate("Position X sur l'Eltron")));
			Params.AddParam(new Param("ParamsEltronArticle", "ParamsIEltronEtiqueBLY7", 80,
				LoadPack.Translate("Position Y sur l'Eltron (Etiq 7)"), ParamType.Integer, 0, ParamLocation.CurrentMachine,
				LoadPack.Translate("Position Y sur l'Eltron")));
			Params.AddParam(new Param("ParamsEltronArticle", "ParamsIEltronEtiqueBLDelay7", 85,
				LoadPack.Translate("Delais entre chaque étiquette (en ms) (Etiq 7)"), ParamType.Integer, 0, ParamLocation.CurrentMachine,
				LoadPack.Translate("Delais entre chaque étiquette (en ms)")));

			Params.AddCategory(new ParamCategory("ParamsEltron", "ParamsEltronCli",
				0, LoadPack.Translate("Imprimante Eltron ou Zébra pour clients"), ""));

			// This flag, at order 15, controls the six other parameters in the customer category
			// through the dependencies declared below. ApplyParams copies it to EltronCli.
			Params.AddParam(new Param("ParamsEltronCli", "ParamsIEltronEtiqueCli", 15,
				LoadPack.Translate("Etiquette clients sur Eltron"), ParamType.Bool, false, ParamLocation.CurrentMachine,
				LoadPack.Translate("Utiliser l'imprimante Eltron pour éditer les étiquettes des clients")));
			// The automatic flag is copied to EltronAutoCli. ApplyParams reads it after EltronCli
			// and EltronCarte.
			Params.AddParam(new Param("ParamsEltronCli", "ParamsIEltronEtiqueCliAuto", 17,
				LoadPack.Translate("A la création de chaque client"), ParamType.Bool, false, ParamLocation.CurrentMachine,
				LoadPack.Translate("Utiliser l'imprimante Eltron pour éditer les étiquettes des clients automatiquement à chaque nouveau client")));
			// The customer label port uses TypePortEltron like the article port and reaches
			// ApplyParams as PortEltronCli.
			Params.AddParam(new Param("ParamsEltronCli", "ParamsIEltronCli", 19,
				LoadPack.Translate("Port de l'imprimante Eltron pour les étiquettes clients"), ParamType.TypePortEltron,
				SerialiseurOption.Default, ParamLocation.CurrentMachine,
				LoadPack.Translate("Paramétrage de l'interface de communication avec votre imprimante Eltron ou Zébra")));
			// Customer positions and delay take orders 30, 35 and 40, the same numbers as the
			// article group BL, but they live in their own category. ApplyParams maps them to
			// EltronXCli, EltronYCli and EltronDelayCli.
			Params.AddParam(new Param("ParamsEltronCli", "ParamsIEltronEtiqueBLXCli", 30,
				LoadPack.Translate("Position X sur l'Eltron"), ParamType.Integer, 0, ParamLocation.CurrentMachine,
				LoadPack.Translate("Position X sur l'Eltron")));
			Params.AddParam(new Param("ParamsEltronCli", "ParamsIEltronEtiqueBLYCli", 35,
				LoadPack.Translate("Position Y sur l'Eltron"), ParamType.Integer, 0, ParamLocation.CurrentMachine,
				LoadPack.Translate("Position Y sur l'Eltron")));
			Params.AddParam(new Param("ParamsEltronCli", "ParamsIEltronEtiqueBLDelayCli", 40,
				LoadPack.Translate("Delais entre chaque étiquette (en ms)"), ParamType.Integer, 0, ParamLocation.CurrentMachine,
				LoadPack.Translate("Delais entre chaque étiquette (en ms)")));
			// The allowed label types are 1 or 2 according to the help text. The value is not
			// range-checked here.
			Params.AddParam(new Param("ParamsEltronCli", "ParamsIEltronEtiqueTypeCli", 20,
				LoadPack.Translate("Type d'étiquettes"), ParamType.Integer, 1, ParamLocation.CurrentMachine,
				LoadPack.Translate("Type d'étiquettes clients (1 ou 2)")));

			// The prepaid card category mirrors the customer one: a flag at 15, a TypePortEltron
			// port at 19, and X, Y and delay at 30, 35 and 40.
			Params.AddCategory(new ParamCategory("ParamsEltron", "ParamsEltronCarte",
				0, LoadPack.Translate("Imprimante Eltron ou Zébra pour cartes pré-payées"), ""));

			// ApplyParams copies this flag to EltronCarte. Through the dependencies below, it
			// controls the card port and the card X, Y and delay.
			Params.AddParam(new Param("ParamsEltronCarte", "ParamsIEltronEtiqueCarte", 15,
				LoadPack.Translate("Etiquette cartes pré-payées sur Eltron"), ParamType.Bool, false, ParamLocation.CurrentMachine,
				LoadPack.Translate("Utiliser l'imprimante Eltron pour éditer les étiquettes des cartes pré-payées")));
			// The card port reaches ApplyParams as PortEltronCarte.
			Params.AddParam(new Param("ParamsEltronCarte", "ParamsIEltronCarte", 19,
				LoadPack.Translate("Port de l'imprimante Eltron pour les étiquettes cartes pré-payées"), ParamType.TypePortEltron,
				SerialiseurOption.Default, ParamLocation.CurrentMachine,
				LoadPack.Translate("Paramétrage de l'interface de communication avec votre imprimante Eltron ou Zébra")));
			// These three card values become EltronXCarte, EltronYCarte and EltronDelayCarte, the
			// last assignments before the display commands in ApplyParams.
			Params.AddParam(new Param("ParamsEltronCarte", "ParamsIEltronEtiqueBLXCarte", 30,
				LoadPack.Translate("Position X sur l'Eltron"), ParamType.Integer, 0, ParamLocation.CurrentMachine,
				LoadPack.Translate("Position X sur l'Eltron")));
			Params.AddParam(new Param("ParamsEltronCarte", "ParamsIEltronEtiqueBLYCarte", 35,
				LoadPack.Translate("Position Y sur l'Eltron"), ParamType.Integer, 0, ParamLocation.CurrentMachine,
				LoadPack.Translate("Position Y sur l'Eltron")));
			Params.AddParam(new Param("ParamsEltronCarte", "ParamsIEltronEtiqueBLDelayCarte", 40
,				LoadPack.Translate("Delais entre chaque étiquette (en ms)"), ParamType.Integer, 0, ParamLocation.CurrentMachine,
				LoadPack.Translate("Delais entre chaque étiquette (en ms)")));
			Params.AddParam(new Param("ParamsEltronCli", "ParamsIEltronEtiqueTypeCli", 20,
				LoadPack.Translate("Type d'étiquettes"), ParamType.Integer, 1, ParamLocation.CurrentMachine,
				LoadPack.Translate("Type d'étiquettes clients (1 ou 2)")));

			//dépendances
			
			Params.AddDependency(new ParamDependency("ParamsIEltronEtiqueCliAuto",
				"ParamsIEltronEtiqueCli", true));
			// Each dependency names the dependent parameter first, then the controlling flag, then
			// the flag value that enables it. Every dependency in this method uses true.
			Params.AddDependency(new ParamDependency("ParamsIEltronEtiqueTypeCli",
				"ParamsIEltronEtiqueCli",true));
			Params.AddDependency(new ParamDependency("ParamsIEltronCli",
				"ParamsIEltronEtiqueCli", true));
			Params.AddDependency(new ParamDependency("ParamsIEltronEtiqueBLXCli",
				"ParamsIEltronEtiqueCli", true));
			Params.AddDependency(new ParamDependency("ParamsIEltronEtiqueBLYCli",
				"ParamsIEltronEtiqueCli", true));
			Params.AddDependency(new ParamDependency("ParamsIEltronEtiqueBLDelayCli",
				"ParamsIEltronEtiqueCli", true));
			// The article (BL) settings depend on ParamsIEltronEtiqueBL. The numbered groups 1, 5
			// and 7 have no dependency and stay editable.
			Params.AddDependency(new ParamDependency("ParamsIEltronEtiqueBLX",
				"ParamsIEltronEtiqueBL", true));
			Params.AddDependency(new ParamDependency("ParamsIEltronEtiqueBLY",
				"ParamsIEltronEtiqueBL", true));
			Params.AddDependency(new ParamDependency("ParamsIEltronEtiqueBLDelay",
				"ParamsIEltronEtiqueBL", true));
			// The article port itself is gated by the article flag too, so the Eltron article port
			// can only be edited once bon labels are turned on.
			Params.AddDependency(new ParamDependency("ParamsIEltron",
				"ParamsIEltronEtiqueBL", true));

			Params.AddDependency(new ParamDependency("ParamsIEltronEtiqueTypeCarte",
				"ParamsIEltronEtiqueCarte", true));
			// The prepaid card port is gated by its own flag in the same way.
			Params.AddDependency(new ParamDependency("ParamsIEltronCarte",
				"ParamsIEltronEtiqueCarte", true));
			Params.AddDependency(new ParamDependency("ParamsIEltronEtiqueBLXCarte",
				"ParamsIEltronEtiqueCarte", true));
			Params.AddDependency(new ParamDependency("ParamsIEltronEtiqueBLYCarte",
				"ParamsIEltronEtiqueCarte", true));
			Params.AddDependency(new ParamDependency("ParamsIEltronEtiqueBLDelayCarte",
				"ParamsIEltronEtiqueCarte", true));
			#endregion

			#region magasin
			// The store printing options attach under the "Magasins" category rather than under
			// hardware, and most of them use ParamLocation.CurrentSite.
			Params.AddCategory(new ParamCategory("Magasins", "ParamsMagasinImpressionTicket",
				0, LoadPack.Translate("Options d'impressions sur les imprimantes ticket"), ""));

			// This chooses which article label is printed on ticket lines. The default is
			// CodeModele.
			Params.AddParam(new Param("ParamsMagasinImpressionTicket", "ParamsImpressionArticle",
				LoadPack.Translate("Libellé article"),
				ParamType.Enum, ImpressionArticle.CodeModele,
				ParamLocation.CurrentSite,
				LoadPack.Translate("Détermine le type de libellé utilisé lors de l'impression des tickets définissant un article vendu")));

			// Ticket options live under the store printing category, alongside the prepaid card
			// options and the facturette header, all three at order 0.
			Params.AddCategory(new ParamCategory("ParamsMagasinImpressionTicket", "ParamsMagasinOptionTicket",
				0, LoadPack.Translate("Options sur le ticket"), ""));

			// This is true by default: the store logo is printed over the cut zone to save paper.
			Params.AddParam(new Param("ParamsMagasinOptionTicket", "ParamsEconomique",
				LoadPack.Translate("Logo économique"), ParamType.Bool, true,
				ParamLocation.CurrentSite, LoadPack.Translate("Evite la perte de papier en imprimant le logo du magasin sur les zones de coupe du ticket")));
			Params.AddParam(new Param("ParamsMagasinOptionTicket", "ParamsEditeLogo",
				LoadPack.Translate("Éditer le logo"), ParamType.Bool, true,
				ParamLocation.CurrentSite, LoadPack.Translate("Imprime le logo sur les étiquettes si il est disponible")));
			Params.AddParam(new Param("ParamsMagasinOptionTicket", "ParamsEditeNomMag",
				LoadPack.Translate("Éditer le nom du magasin"), ParamType.Bool, true,
				ParamLocation.CurrentSite, LoadPack.Translate("Imprime le nom du magasin sur les tickets si il est disponible")));
			Params.AddParam(new Param("ParamsMagasinOptionTicket", "ParamsEditeAdresseMag",
				LoadPack.Translate("Éditer l'adresse du magasin"), ParamType.Bool, true,
				ParamLocation.CurrentSite, LoadPack.Translate("Imprime l'adresse du magasin sur les tickets si elle est disponible")));
			// The country is the only ticket header item that defaults to false; the facturette
			// list below makes the same exception.
			Params.AddParam(new Param("ParamsMagasinOptionTicket", "ParamsEditePaysMag",
				LoadPack.Translate("Éditer le pays du magasin"), ParamType.Bool, false,
				ParamLocation.CurrentSite, LoadPack.Translate("Imprime le pays du magasin sur les tickets si il est disponible")));
			Params.AddParam(new Param("ParamsMagasinOptionTicket", "ParamsEditeTelFaxMag",
				LoadPack.Translate("Éditer le téléphone et le fax du magasin"), ParamType.Bool, true,
				ParamLocation.CurrentSite, LoadPack.Translate("Imprime le téléphone et le fax du magasin sur les tickets si ils sont disponibles")));
			Params.AddParam(new Param("ParamsMagasinOptionTicket", "ParamsEditeMailMag",
				LoadPack.Translate("Éditer l'adresse mail du magasin"), ParamType.Bool, true,
				ParamLocation.CurrentSite, LoadPack.Translate("Imprime l'adresse mail du magasin sur les tickets si elle est disponible")));
			Params.AddParam(new Param("ParamsMagasinOptionTicket", "ParamsEditeWebMag",
				LoadPack.Translate("Éditer l'adresse web du magasin"), ParamType.Bool, true,
				ParamLocation.CurrentSite, LoadPack.Translate("Imprime l'adresse web du magasin sur les tickets si elle est disponible")));
			Params.AddParam(new Param("ParamsMagasinOptionTicket", "ParamsEditeCaissier",
				LoadPack.Translate("Éditer le caissier"), ParamType.Bool, true,
				ParamLocation.CurrentSite, LoadPack.Translate("Imprime le nom du caissier à la fin du ticket")));
			Params.AddParam(new Param("ParamsMagasinOptionTicket", "ParamsEditeTVA",
				LoadPack.Translate("Éditer la TVA"), ParamType.Bool, true,
				ParamLocation.CurrentSite, LoadPack.Translate("Imprime la TVA en fin de ticket")));
			Params.AddParam(new Param("ParamsMagasinOptionTicket", "ParamsEditeClient",
				LoadPack.Translate("Éditer les informations clients"), ParamType.Bool, true,
				ParamLocation.CurrentSite, LoadPack.Translate("Imprime les informations clients sur le ticket")));
			// The grouping enum defaults to TypeRegroupementTicket.Aucun, and ApplyParams stores
			// it in TypeRegroupement.
			Params.AddParam(new Param("ParamsMagasinOptionTicket", "ParamsRegroupementTicket",
				LoadPack.Translate("Regrouper les articles par"), ParamType.Enum,
				ImpressionDirect.Ticket.TypeRegroupementTicket.Aucun, ParamLocation.CurrentSite,
				LoadPack.Translate("Regroupe les articles par RFS ou par marque")));
			// Both end messages, for normal tickets and for prepaid card tickets, default to empty
			// text. They go to MessageDeFinDeTicket and MessageDeFinDeTicketCP_Carte.
			Params.AddParam(new Param("ParamsMagasinOptionTicket", "ParamsMessageDeFinDeTicket",
				LoadPack.Translate("Message de fin de ticket"), ParamType.Text, "", ParamLocation.CurrentSite,
				LoadPack.Translate("Message de fin de ticket")));

			Params.AddCategory(new ParamCategory("ParamsMagasinImpressionTicket", "ParamsMagasinCpOption",
				0, LoadPack.Translate("Options sur le ticket de carte prépayée"), ""));

			// The prepaid card options map to EditeTicketCP_Carte, MessageDeFinDeTicketCP_Carte
			// and TitreCP_Carte in ApplyParams.
			Params.AddParam(new Param("ParamsMagasinCpOption", "ParamsEditeTicketCP_Carte",
				LoadPack.Translate("Éditer les informations des cartes prépayées"), ParamType.Bool, true,
				ParamLocation.CurrentSite, LoadPack.Translate("Imprime les informations des cartes prépayées")));
			Params.AddParam(new Param("ParamsMagasinCpOption", "ParamsMessageDeFinDeTicketCP_Carte",
				LoadPack.Translate("Message de fin de ticket"), ParamType.Text, "", ParamLocation.CurrentSite,
				LoadPack.Translate("Message de fin de ticket de carte prépayée")));
			// The title default is a literal, not passed through LoadPack.Translate like the
			// labels around it.
			Params.AddParam(new Param("ParamsMagasinCpOption", "ParamsTitreCP_Carte",
				LoadPack.Translate("Titre du ticket"), ParamType.Text, "TICKET CARTE CADEAU", ParamLocation.CurrentSite,
				LoadPack.Translate("Titre du ticket de carte prépayée")));

			Params.AddCategory(new ParamCategory("ParamsMagasinImpressionTicket", "ParamsMagasinOptionFacturette",
				0, LoadPack.Translate("Entête de la facturette"), ""));

			// This is the number of blank lines before the facturette header. 0 prints from the
			// first line.
			Params.AddParam(new Param("ParamsMagasinOptionFacturette", "ParamsDebutFacturette",
				LoadPack.Translate("Nombre de lignes à sauter"), ParamType.Integer, 0,
				ParamLocation.CurrentSite, LoadPack.Translate("Nombre de lignes à sauter avant l'impression")));
			// Facturette header flags mirror the ticket ones with an F after Edite and map to the
			// EditeF fields. There is no facturette counterpart for the logo, VAT or customer
			// flags.
			Params.AddParam(new Param("ParamsMagasinOptionFacturette", "ParamsEditeFNomMag",
				LoadPack.Translate("Éditer le nom du magasin"), ParamType.Bool, true,
				ParamLocation.CurrentSite, LoadPack.Translate("Imprime le nom du magasin sur les facturettes si il est disponible")));
			Params.AddParam(new Param("ParamsMagasinOptionFacturette", "ParamsEditeFAdresseMag",
				LoadPack.Translate("Éditer l'adresse du magasin"), ParamType.Bool, true,
				ParamLocation.CurrentSite, LoadPack.Translate("Imprime l'adresse du magasin sur les facturettes si elle est disponible")));
			Params.AddParam(new Param("ParamsMagasinOptionFacturette", "ParamsEditeFPaysMag",
				LoadPack.Translate("Éditer le pays du magasin"), ParamType.Bool, false,
				ParamLocation.CurrentSite, LoadPack.Translate("Imprime le pays du magasin sur les facturettes si il est disponible")));
			Params.AddParam(new Param("ParamsMagasinOptionFacturette", "ParamsEditeFTelFaxMag",
				LoadPack.Translate("Éditer le téléphone et le fax du magasin"), ParamType.Bool, true,
				ParamLocation.CurrentSite, LoadPack.Translate("Imprime le téléphone et le fax du magasin sur les facturettes si ils sont disponibles")));
			Params.AddParam(new Param("ParamsMagasinOptionFacturette", "ParamsEditeFMailMag",
				LoadPack.Translate("Éditer l'adresse mail du magasin"), ParamType.Bool, true,
				ParamLocation.CurrentSite, LoadPack.Translate("Imprime l'adresse mail du magasin sur les facturettes si elle est disponible")));
			Params.AddParam(new Param("ParamsMagasinOptionFacturette", "ParamsEditeFWebMag",
				LoadPack.Translate("Éditer l'adresse web du magasin"), ParamType.Bool, true,
				ParamLocation.CurrentSite, LoadPack.Translate("Imprime l'adresse web du magasin sur les facturettes si elle est disponible")));
			Params.AddParam(new Param("ParamsMagasinOptionFacturette", "ParamsEditeFCaissier",
				LoadPack.Translate("Éditer le caissier"), ParamType.Bool, true,
				ParamLocation.CurrentSite, LoadPack.Translate("Imprime le nom du caissier à la fin de la facturette")));
			#endregion

		}

		/// <summary>
		/// This copies the saved values into the static options read by the printing code. Every
		/// cast assumes the value has the type declared in SetParamsList. A key that is absent or
		/// stored with another type throws, and the assignments after it are skipped.
		/// </summary>
		public override void ApplyParams(ParamsValues Options)
		{

			#region parent
			// The parent's options are applied first, so anything it sets can be overridden by the
			// values below.
			base.ApplyParams(Options);
			#endregion

			//ports
			ImpressionDirect.ParamIDirect.OptionIDirect.PortTicket =
				((SerialiseurOption)Options["ParamsITicket"]).OptionPort;
			// Each port setting is held as a SerialiseurOption, and only its OptionPort is kept.
			// The band, cheque and facturette ports read here are the ones AutoConfig may have
			// cloned from the ticket port or replaced with a new TOptionPort.
			ImpressionDirect.ParamIDirect.OptionIDirect.PortBand =
				((SerialiseurOption)Options["ParamsIBande"]).OptionPort;
			ImpressionDirect.ParamIDirect.OptionIDirect.PortTiroir =
				((SerialiseurOption)Options["ParamsITiroir"]).OptionPort;
			ImpressionDirect.ParamIDirect.OptionIDirect.PortCheque =
				((SerialiseurOption)Options["ParamsICheque"]).OptionPort;
			ImpressionDirect.ParamIDirect.OptionIDirect.PortFacturette =
				((SerialiseurOption)Options["ParamsIFacturette"]).OptionPort;
			// The display port is read in this block with the ticket ports, while its AvecPRN flag
			// is read much later, after the gift-cheque points.
			ImpressionDirect.ParamIDirect.OptionIDirect.PortAfficheur =
				((SerialiseurOption)Options["ParamsIAfficheur"]).OptionPort;

			//informations imprimante
			ImpressionDirect.ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceA =
				(int)Options["ParamsLargeurticketA"];
			// The six widths arrive as boxed ints and are split by output and by font: PoliceA and
			// PoliceB under LargeurTicket, LargeurBande and LargeurFacturette.
			ImpressionDirect.ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB =
				(int)Options["ParamsLargeurticketB"];
			ImpressionDirect.ParamIDirect.OptionIDirect.InformationEpson.LargeurBande.PoliceA =
				(int)Options["ParamsLargeurBandeA"];
			ImpressionDirect.ParamIDirect.OptionIDirect.InformationEpson.LargeurBande.PoliceB =
				(int)Options["ParamsLargeurBandeB"];
			ImpressionDirect.ParamIDirect.OptionIDirect.InformationEpson.LargeurFacturette.PoliceA =
				(int)Options["ParamsLargeurFacturetteA"];
			ImpressionDirect.ParamIDirect.OptionIDirect.InformationEpson.LargeurFacturette.PoliceB =
				(int)Options["ParamsLargeurFacturetteB"];

			// The code page and the support flags come from the printer characteristics category,
			// either pre-filled by AutoConfig or edited by the user.
			ImpressionDirect.ParamIDirect.OptionIDirect.InformationEpson.CodePage = (int)Options["ParamsCodePage"];
			// The feed key is ParamsSautFinTicket, but the option it fills is SautFin.
			ImpressionDirect.ParamIDirect.OptionIDirect.InformationEpson.SautFin = (int)Options["ParamsSautFinTicket"];
			ImpressionDirect.ParamIDirect.OptionIDirect.InformationEpson.SupportAccent = (bool)Options["ParamsSupportAccent"];
			ImpressionDirect.ParamIDirect.OptionIDirect.InformationEpson.SupportEuro = (bool)Options["ParamsSupportEuro"];
			ImpressionDirect.ParamIDirect.OptionIDirect.InformationEpson.NewCut = (bool)Options["ParamsNewCut"];
			ImpressionDirect.ParamIDirect.OptionIDirect.InformationEpson.SupportCodeBarre =
				(bool)Options["ParamsSupportCodeBarre"];
			ImpressionDirect.ParamIDirect.OptionIDirect.InformationEpson.LargeurPixel = (int)Options["ParamsLargeurPixel"];
			ImpressionDirect.ParamIDirect.OptionIDirect.InformationEpson.HauteurLigneLogo =
				(int)Options["ParamsHauteurLigneLogo"];
			ImpressionDirect.ParamIDirect.OptionIDirect.InformationEpson.HauteurLigneNormal =
				(int)Options["ParamsHauteurLigneNormal"];
			// RapportImpression is the only decimal here, matching the ParamType.Decimal
			// declaration and its 1m default; the presets write 1.0m or 0.75m.
			ImpressionDirect.ParamIDirect.OptionIDirect.InformationEpson.RapportImpression =
				(decimal)Options["ParamsRapportImpression"];

			//impression ticket
			ImpressionDirect.ParamIDirect.OptionIDirect.ImpressionArticle = (ImpressionArticle)Options["ParamsImpressionArticle"];
			// The store options start here. Each was declared with ParamLocation.CurrentSite, so
			// they follow the site rather than the machine.
			ImpressionDirect.ParamIDirect.OptionIDirect.Economique = (bool)Options["ParamsEconomique"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EditeLogo = (bool)Options["ParamsEditeLogo"];
			// Ticket header flags go to fields with a T after Edite, so ParamsEditeNomMag fills
			// EditeTNomMag. Logo, VAT and customer keep their key names.
			ImpressionDirect.ParamIDirect.OptionIDirect.EditeTNomMag = (bool)Options["ParamsEditeNomMag"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EditeTAdresseMag = (bool)Options["ParamsEditeAdresseMag"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EditeTPaysMag = (bool)Options["ParamsEditePaysMag"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EditeTTelFaxMag = (bool)Options["ParamsEditeTelFaxMag"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EditeTMailMag = (bool)Options["ParamsEditeMailMag"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EditeTWebMag = (bool)Options["ParamsEditeWebMag"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EditeTCaissier = (bool)Options["ParamsEditeCaissier"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EditeTVA = (bool)Options["ParamsEditeTVA"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EditeClient = (bool)Options["ParamsEditeClient"];
			// An empty message is the declared default. It is stored as is, not turned into null.
			ImpressionDirect.ParamIDirect.OptionIDirect.MessageDeFinDeTicket = (string)Options["ParamsMessageDeFinDeTicket"];
			ImpressionDirect.ParamIDirect.OptionIDirect.TypeRegroupement =
				(ImpressionDirect.Ticket.TypeRegroupementTicket)Options["ParamsRegroupementTicket"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EditeTicketCP_Carte =
				(bool)Options["ParamsEditeTicketCP_Carte"];
			ImpressionDirect.ParamIDirect.OptionIDirect.MessageDeFinDeTicketCP_Carte =
				(string)Options["ParamsMessageDeFinDeTicketCP_Carte"];
			ImpressionDirect.ParamIDirect.OptionIDirect.TitreCP_Carte =
				(string)Options["ParamsTitreCP_Carte"];
			// NbLigneDebut takes ParamsDebutFacturette, the number of lines skipped before the
			// facturette header, declared with default 0.
			ImpressionDirect.ParamIDirect.OptionIDirect.NbLigneDebut = (int)Options["ParamsDebutFacturette"];
			// The facturette flags follow in the same order as declared, each ParamsEditeF key
			// going to the EditeF field with the same suffix.
			ImpressionDirect.ParamIDirect.OptionIDirect.EditeFNomMag = (bool)Options["ParamsEditeFNomMag"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EditeFAdresseMag = (bool)Options["ParamsEditeFAdresseMag"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EditeFPaysMag = (bool)Options["ParamsEditeFPaysMag"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EditeFTelFaxMag = (bool)Options["ParamsEditeFTelFaxMag"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EditeFMailMag = (bool)Options["ParamsEditeFMailMag"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EditeFWebMag = (bool)Options["ParamsEditeFWebMag"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EditeFCaissier = (bool)Options["ParamsEditeFCaissier"];


			//Ticket Chèque
			ImpressionDirect.ParamIDirect.OptionIDirect.ChVertical = (bool)Options["ParamsChequeVertical"];
			// Point values are the positions on the cheque. (0, 0) is the default for every model
			// that does not print cheques.
			ImpressionDirect.ParamIDirect.OptionIDirect.ChOrdre = (Point)Options["ParamsChequePOrdre"];
			ImpressionDirect.ParamIDirect.OptionIDirect.ChVille = (Point)Options["ParamsChequePVille"];
			ImpressionDirect.ParamIDirect.OptionIDirect.ChMontant1 = (Point)Options["ParamsChequePSomme1"];
			ImpressionDirect.ParamIDirect.OptionIDirect.ChMontant2 = (Point)Options["ParamsChequePSomme2"];
			ImpressionDirect.ParamIDirect.OptionIDirect.ChDate = (Point)Options["ParamsChequePDate"];
			// ChRetourLigne is the only integer in the cheque block, and every preset resets it to
			// 0.
			ImpressionDirect.ParamIDirect.OptionIDirect.ChRetourLigne = (int)Options["ParamsRetourLigne"];

			//Ticket Chèque cadeau
			ImpressionDirect.ParamIDirect.OptionIDirect.BCMontantA = (Point)Options["ParamsBCMontantA"];
			ImpressionDirect.ParamIDirect.OptionIDirect.BCMontantB = (Point)Options["ParamsBCMontantB"];
			ImpressionDirect.ParamIDirect.OptionIDirect.BCVille1 = (Point)Options["ParamsBCVille1"];
			ImpressionDirect.ParamIDirect.OptionIDirect.BCVille2 = (Point)Options["ParamsBCVille2"];
			ImpressionDirect.ParamIDirect.OptionIDirect.BCClient = (Point)Options["ParamsBCClient"];
			ImpressionDirect.ParamIDirect.OptionIDirect.BCCodeClient = (Point)Options["ParamsBCCodeClient"];
			ImpressionDirect.ParamIDirect.OptionIDirect.BCCodeBarreClient = (Point)Options["ParamsBCCodeBarreClient"];
			ImpressionDirect.ParamIDirect.OptionIDirect.BCCodeCheque = (Point)Options["ParamsBCCodeCheque"];
			ImpressionDirect.ParamIDirect.OptionIDirect.BCCodeBarreCheque = (Point)Options["ParamsBCCodeBarreCheque"];
			ImpressionDirect.ParamIDirect.OptionIDirect.BCDateValidite = (Point)Options["ParamsBCDateValidite"];
			ImpressionDirect.ParamIDirect.OptionIDirect.BCDateCreation = (Point)Options["ParamsBCDateCreation"];
			ImpressionDirect.ParamIDirect.OptionIDirect.BCMagasin = (Point)Options["ParamsBCMagasin"];

			//afficheur
			ImpressionDirect.ParamIDirect.OptionIDirect.AvecPRN = (bool)Options["ParamsAfficheurAvecImprimante"];

			//Etiqueteuse Eltron
			ImpressionDirect.ParamIDirect.OptionIDirect.PortEltron = ((SerialiseurOption)Options["ParamsIEltron"]).OptionPort;
			// The three label ports are unwrapped from SerialiseurOption like the ticket ports:
			// article to PortEltron, customer to PortEltronCli, card to PortEltronCarte.
			ImpressionDirect.ParamIDirect.OptionIDirect.PortEltronCli =
				((SerialiseurOption)Options["ParamsIEltronCli"]).OptionPort;
			ImpressionDirect.ParamIDirect.OptionIDirect.PortEltronCarte =
				((SerialiseurOption)Options["ParamsIEltronCarte"]).OptionPort;
			//Bon
			ImpressionDirect.ParamIDirect.OptionIDirect.EltronBon = (bool)Options["ParamsIEltronEtiqueBL"];
			// SetParamsList declares the gencod prefix and its flag with
			// ParamLocation.CurrentBase. The other label settings use CurrentMachine.
			ImpressionDirect.ParamIDirect.OptionIDirect.EltronBonGencod = (string)Options["ParamsIEltronEtiqueBLGencod"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EltronBonActif = (bool)Options["ParamsIEltronEtiqueBLActif"];

			//clients
			ImpressionDirect.ParamIDirect.OptionIDirect.EltronCli = (bool)Options["ParamsIEltronEtiqueCli"];
			// EltronCarte is read among the customer flags, although its parameter belongs to the
			// prepaid card category.
			ImpressionDirect.ParamIDirect.OptionIDirect.EltronCarte = (bool)Options["ParamsIEltronEtiqueCarte"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EltronAutoCli = (bool)Options["ParamsIEltronEtiqueCliAuto"];

			// Positions and delays are read even when the matching label printer is disabled. The
			// dependencies only grey them out on screen.
			ImpressionDirect.ParamIDirect.OptionIDirect.EltronX = (int)Options["ParamsIEltronEtiqueBLX"];
			// The X and Y values of all four article groups are copied first, then the four
			// delays, then the customer and card groups.
			ImpressionDirect.ParamIDirect.OptionIDirect.EltronY = (int)Options["ParamsIEltronEtiqueBLY"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EltronX1 = (int)Options["ParamsIEltronEtiqueBLX1"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EltronY1 = (int)Options["ParamsIEltronEtiqueBLY1"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EltronX5 = (int)Options["ParamsIEltronEtiqueBLX5"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EltronY5 = (int)Options["ParamsIEltronEtiqueBLY5"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EltronX7 = (int)Options["ParamsIEltronEtiqueBLX7"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EltronY7 = (int)Options["ParamsIEltronEtiqueBLY7"];
			// Delays are in milliseconds between two labels, as declared in the label text. 0
			// means no wait.
			ImpressionDirect.ParamIDirect.OptionIDirect.EltronDelay = (int)Options["ParamsIEltronEtiqueBLDelay"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EltronDelay1 = (int)Options["ParamsIEltronEtiqueBLDelay1"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EltronDelay5 = (int)Options["ParamsIEltronEtiqueBLDelay5"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EltronDelay7 = (int)Options["ParamsIEltronEtiqueBLDelay7"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EltronXCli = (int)Options["ParamsIEltronEtiqueBLXCli"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EltronYCli = (int)Options["ParamsIEltronEtiqueBLYCli"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EltronDelayCli = (int)Options["ParamsIEltronEtiqueBLDelayCli"];
			// EltronTypeCli holds the customer label type, declared with default 1.
			ImpressionDirect.ParamIDirect.OptionIDirect.EltronTypeCli = (int)Options["ParamsIEltronEtiqueTypeCli"];

			ImpressionDirect.ParamIDirect.OptionIDirect.EltronXCarte = (int)Options["ParamsIEltronEtiqueBLXCarte"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EltronYCarte = (int)Options["ParamsIEltronEtiqueBLYCarte"];
			ImpressionDirect.ParamIDirect.OptionIDirect.EltronDelayCarte = (int)Options["ParamsIEltronEtiqueBLDelayCarte"];



			//commandes affichage
			lock (Afficheur.GestionAfficheur.Monitor)
			{
				// Both display command sets are replaced while holding the display monitor. Code
				// that locks the same monitor never sees the new waiting message paired with the
				// old end message.
				ImpressionDirect.ParamIDirect.OptionIDirect.Commandes =
					(Parametrage.Controls.Afficheur.Commandes)Options["ParamsAfficheurCommande"];
				ImpressionDirect.ParamIDirect.OptionIDirect.MessageFin =
					(Parametrage.Controls.Afficheur.Commandes)Options["ParamsAfficheurMessageFinAfficheur"];
			}
		}

		/// <summary>
		/// This is the plugin name used by the plugin host. It matches the namespace, so keep both
		/// in step if either changes.
		/// </summary>
		protected override string GetName()
		{
			return "ImpressionDirect";
		}

		/// <summary>
		/// The plugin exposes no entries; it only contributes parameters.
		/// </summary>
		protected override PlugIns.PluginEntry[] GetEntries()
		{
			// The entry list is an empty array, not null.
			return new PlugIns.PluginEntry[] { };
		}



		/// <summary>
		/// This is the number of printing functions (ticket, band, cheque, facturette) that one
		/// device handles on the ticket port.
		/// </summary>
		enum TypePerif
		{
			/// <summary>
			/// One function is used by EpsonTM210, EpsonTM210D, EpsonTM88 and SRP350, and kept for
			/// an unmatched type. AutoConfig gives the band, cheque and facturette ports a new
			/// TOptionPort each.
			/// </summary>
			OneFonction,
			/// <summary>
			/// Two functions covers EpsonH6000, EpsonTM675, EpsonIRH3000 and EpsonTMJ7000. The band
			/// port gets a new TOptionPort, and the cheque and facturette ports get clones of the
			/// ticket port.
			/// </summary>
			TwoFonction,
			/// <summary>
			/// Four functions covers only Epson930 and Epson950. The band, cheque and facturette
			/// ports each get a clone of the ticket port.
			/// </summary>
			FourFonction
		}

		/// <summary>
		/// This is the baud rate applied to an RS232 ticket port by AutoConfig.
		/// </summary>
		enum TypeSerial
		{
			/// <summary>
			/// 9600 baud is used by Epson930, Epson950, EpsonTM210, EpsonTM675, EpsonIRH3000 and
			/// any unmatched type.
			/// </summary>
			RS9600,
			/// <summary>
			/// 19200 baud is used by EpsonH6000, EpsonTM210D, EpsonTM88, SRP350 and EpsonTMJ7000.
			/// </summary>
			RS19200
		}

		/// <summary>
		/// This is called when the printer type selector changes. It fills the width, capability
		/// and cheque-position controls for the chosen model, then sets the ticket serial port and
		/// decides which other outputs share it.
		/// </summary>
		private void AutoConfig(AutoConfigure AutoConfigure, Dictionary<string, CParam> ListDesControlParametre, ParamsValues Valeurs)
		{
			// These are the fallbacks used when the selected model matches no case:
			// single-function at 9600 baud.
			TypePerif OpenType = TypePerif.OneFonction;
			TypeSerial Serial = TypeSerial.RS9600;
			// Ht keeps the caller's dictionary itself rather than a copy, so every SetParametre
			// below acts on the controls handed in.
			ConverterHashtable Ht = new ConverterHashtable(ListDesControlParametre);

			// This is reset before the model switch, so only models that set it again (EpsonTM210D
			// is not one, EpsonTMJ7000 is) end with the new cut enabled. Picking another model
			// after the TMJ7000 turns it back off.
			Ht.Get("ParamsNewCut").SetParametre = false;

			// There is no default branch. For NonDefinit or any model not listed, widths and
			// capabilities keep their current values. The serial section still runs with the
			// initial RS9600 and OneFonction, so the ticket port is set to 9600 and the band,
			// cheque and facturette ports are emptied.
			switch ((TypeImprimantes)AutoConfigure.SelectedItem)
			{
				#region EPSON930
				// Epson930 and Epson950 write identical values in every field, so the two cases
				// differ only by their enum value.
				case TypeImprimantes.Epson930:
					Ht.Get("ParamsLargeurticketA").SetParametre = 30;
					Ht.Get("ParamsLargeurticketB").SetParametre = 40;
					Ht.Get("ParamsLargeurBandeA").SetParametre = 30;
					Ht.Get("ParamsLargeurBandeB").SetParametre = 40;
					Ht.Get("ParamsLargeurFacturetteA").SetParametre = 66;
					Ht.Get("ParamsLargeurFacturetteB").SetParametre = 88;
					Ht.Get("ParamsCodePage").SetParametre = 4;
					Ht.Get("ParamsSautFinTicket").SetParametre = 9;
					Ht.Get("ParamsSupportAccent").SetParametre = false;
					Ht.Get("ParamsSupportCodeBarre").SetParametre = false;
					Ht.Get("ParamsSupportEuro").SetParametre = false;
					Ht.Get("ParamsLargeurPixel").SetParametre = 180;
					Ht.Get("ParamsHauteurLigneLogo").SetParametre = 16;
					Ht.Get("ParamsHauteurLigneNormal").SetParametre = 24;
					Ht.Get("ParamsRapportImpression").SetParametre = 1.0m;
					Ht.Get("ParamsChequeVertical").SetParametre = false;
					Ht.Get("ParamsChequePOrdre").SetParametre = new Point(0, 0);
					Ht.Get("ParamsChequePVille").SetParametre = new Point(0, 0);
					Ht.Get("ParamsChequePSomme1").SetParametre = new Point(0, 0);
					Ht.Get("ParamsChequePSomme2").SetParametre = new Point(0, 0);
					Ht.Get("ParamsChequePDate").SetParametre = new Point(0, 0);
					Ht.Get("ParamsRetourLigne").SetParametre = 0;
					Serial = TypeSerial.RS9600;
					OpenType = TypePerif.FourFonction;
					break;
				#endregion

				#region EPSON950
				case TypeImprimantes.Epson950:
					Ht.Get("ParamsLargeurticketA").SetParametre = 30;
					Ht.Get("ParamsLargeurticketB").SetParametre = 40;
					Ht.Get("ParamsLargeurBandeA").SetParametre = 30;
					Ht.Get("ParamsLargeurBandeB").SetParametre = 40;
					Ht.Get("ParamsLargeurFacturetteA").SetParametre = 66;
					Ht.Get("ParamsLargeurFacturetteB").SetParametre = 88;
					Ht.Get("ParamsCodePage").SetParametre = 4;
					Ht.Get("ParamsSautFinTicket").SetParametre = 9;
					Ht.Get("ParamsSupportAccent").SetParametre = false;
					Ht.Get("ParamsSupportCodeBarre").SetParametre = false;
					Ht.Get("ParamsSupportEuro").SetParametre = false;
					Ht.Get("ParamsLargeurPixel").SetParametre = 180;
					Ht.Get("ParamsHauteurLigneLogo").SetParametre = 16;
					Ht.Get("ParamsHauteurLigneNormal").SetParametre = 24;
					Ht.Get("ParamsRapportImpression").SetParametre = 1.0m;
					Ht.Get("ParamsChequeVertical").SetParametre = false;
					Ht.Get("ParamsChequePOrdre").SetParametre = new Point(0, 0);
					Ht.Get("ParamsChequePVille").SetParametre = new Point(0, 0);
					Ht.Get("ParamsChequePSomme1").SetParametre = new Point(0, 0);
					Ht.Get("ParamsChequePSomme2").SetParametre = new Point(0, 0);
					Ht.Get("ParamsChequePDate").SetParametre = new Point(0, 0);
					Ht.Get("ParamsRetourLigne").SetParametre = 0;
					Serial = TypeSerial.RS9600;
					OpenType = TypePerif.FourFonction;
					break;
				#endregion

				#region EPSONH6000
				// EpsonH6000 is a 42-column, 252-pixel model with all three capability flags on, a
				// two-line feed and vertical cheques at 19200 baud. It prints facturettes at 45/60
				// but no cash band.
				case TypeImprimantes.EpsonH6000:
					// Police B widths are about 4/3 of police A, since B is the narrower font. For
					// example, 42 gives 56, 45 gives 60, 30 gives 40 and 66 gives 88.
					Ht.Get("ParamsLargeurticketA").SetParametre = 42;
					Ht.Get("ParamsLargeurticketB").SetParametre = 56;
					// A width of 0 marks a function the model does not print, here the cash band.
					// Single-function models also have facturette widths of 0.
					Ht.Get("ParamsLargeurBandeA").SetParametre = 0;
					Ht.Get("ParamsLargeurBandeB").SetParametre = 0;
					Ht.Get("ParamsLargeurFacturetteA").SetParametre = 45;
					Ht.Get("ParamsLargeurFacturetteB").SetParametre = 60;
					Ht.Get("ParamsCodePage").SetParametre = 4;
					Ht.Get("ParamsSautFinTicket").SetParametre = 2;
					Ht.Get("ParamsSupportAccent").SetParametre = true;
					Ht.Get("ParamsSupportCodeBarre").SetParametre = true;
					Ht.Get("ParamsSupportEuro").SetParametre = true;
					Ht.Get("ParamsLargeurPixel").SetParametre = 252;
					Ht.Get("ParamsHauteurLigneLogo").SetParametre = 16;
					Ht.Get("ParamsHauteurLigneNormal").SetParametre = 24;
					// The 252-pixel models use a height/width print ratio of 0.75, while the 180-
					// and 200-pixel models keep 1.0.
					Ht.Get("ParamsRapportImpression").SetParametre = 0.75m;
					Ht.Get("ParamsChequeVertical").SetParametre = true;
					// Non-zero cheque positions are only given to the models that can print
					// cheques. The others reset all five points to (0, 0).
					Ht.Get("ParamsChequePOrdre").SetParametre = new Point(170, 50);
					// The city at (240, 560) and the date at (260, 560) share a Y, as do the order
					// at (170, 50) and the first amount at (150, 50). EpsonIRH3000 and
					// EpsonTMJ7000 write the same five points.
					Ht.Get("ParamsChequePVille").SetParametre = new Point(240, 560);
					Ht.Get("ParamsChequePSomme1").SetParametre = new Point(150, 50);
					Ht.Get("ParamsChequePSomme2").SetParametre = new Point(160, 560);
					Ht.Get("ParamsChequePDate").SetParametre = new Point(260, 560);
					Ht.Get("ParamsRetourLigne").SetParametre = 0;
					Serial = TypeSerial.RS19200;
					OpenType = TypePerif.TwoFonction;
					break;
				#endregion

				#region EPSONTM210
				// EpsonTM210 is the only preset with a 200-pixel image width and a four-line feed.
				// It prints tickets only, at 30/40 columns, and euro support is its one capability
				// flag.
				case TypeImprimantes.EpsonTM210:
					Ht.Get("ParamsLargeurticketA").SetParametre = 30;
					Ht.Get("ParamsLargeurticketB").SetParametre = 40;
					Ht.Get("ParamsLargeurBandeA").SetParametre = 0;
					Ht.Get("ParamsLargeurBandeB").SetParametre = 0;
					Ht.Get("ParamsLargeurFacturetteA").SetParametre = 0;
					Ht.Get("ParamsLargeurFacturetteB").SetParametre = 0;
					Ht.Get("ParamsCodePage").SetParametre = 4;
					Ht.Get("ParamsSautFinTicket").SetParametre = 4;
					Ht.Get("ParamsSupportAccent").SetParametre = false;
					Ht.Get("ParamsSupportCodeBarre").SetParametre = false;
					Ht.Get("ParamsSupportEuro").SetParametre = true;
					Ht.Get("ParamsLargeurPixel").SetParametre = 200;
					Ht.Get("ParamsHauteurLigneLogo").SetParametre = 16;
					Ht.Get("ParamsHauteurLigneNormal").SetParametre = 24;
					Ht.Get("ParamsRapportImpression").SetParametre = 1.0m;
					Ht.Get("ParamsChequeVertical").SetParametre = false;
					Ht.Get("ParamsChequePOrdre").SetParametre = new Point(0, 0);
					Ht.Get("ParamsChequePVille").SetParametre = new Point(0, 0);
					Ht.Get("ParamsChequePSomme1").SetParametre = new Point(0, 0);
					Ht.Get("ParamsChequePSomme2").SetParametre = new Point(0, 0);
					Ht.Get("ParamsChequePDate").SetParametre = new Point(0, 0);
					Ht.Get("ParamsRetourLigne").SetParametre = 0;
					Serial = TypeSerial.RS9600;
					OpenType = TypePerif.OneFonction;
					break;
				#endregion

				#region EPSONTM675
				// EpsonTM675 matches Epson930 in ticket and band widths, feed, image width and
				// flags. It differs in printing facturettes at 45/60 and in sharing only the
				// cheque and facturette ports with the ticket port.
				case TypeImprimantes.EpsonTM675:
					Ht.Get("ParamsLargeurticketA").SetParametre = 30;
					Ht.Get("ParamsLargeurticketB").SetParametre = 40;
					Ht.Get("ParamsLargeurBandeA").SetParametre = 30;
					Ht.Get("ParamsLargeurBandeB").SetParametre = 40;
					Ht.Get("ParamsLargeurFacturetteA").SetParametre = 45;
					Ht.Get("ParamsLargeurFacturetteB").SetParametre = 60;
					Ht.Get("ParamsCodePage").SetParametre = 4;
					Ht.Get("ParamsSautFinTicket").SetParametre = 9;
					Ht.Get("ParamsSupportAccent").SetParametre = false;
					Ht.Get("ParamsSupportEuro").SetParametre = false;
					Ht.Get("ParamsSupportCodeBarre").SetParametre = false;
					Ht.Get("ParamsLargeurPixel").SetParametre = 180;
					Ht.Get("ParamsHauteurLigneLogo").SetParametre = 16;
					Ht.Get("ParamsHauteurLigneNormal").SetParametre = 24;
					Ht.Get("ParamsRapportImpression").SetParametre = 1.0m;
					Ht.Get("ParamsChequeVertical").SetParametre = false;
					Ht.Get("ParamsChequePOrdre").SetParametre = new Point(0, 0);
					Ht.Get("ParamsChequePVille").SetParametre = new Point(0, 0);
					Ht.Get("ParamsChequePSomme1").SetParametre = new Point(0, 0);
					Ht.Get("ParamsChequePSomme2").SetParametre = new Point(0, 0);
					Ht.Get("ParamsChequePDate").SetParametre = new Point(0, 0);
					Ht.Get("ParamsRetourLigne").SetParametre = 0;
					Serial = TypeSerial.RS9600;
					OpenType = TypePerif.TwoFonction;
					break;
				#endregion

				#region EPSONIRH3000
				// EpsonIRH3000 differs from EpsonTM675 only in turning on accents and barcodes and
				// in receiving the cheque positions.
				case TypeImprimantes.EpsonIRH3000:
					Ht.Get("ParamsLargeurticketA").SetParametre = 30;
					Ht.Get("ParamsLargeurticketB").SetParametre = 40;
					Ht.Get("ParamsLargeurBandeA").SetParametre = 30;
					Ht.Get("ParamsLargeurBandeB").SetParametre = 40;
					Ht.Get("ParamsLargeurFacturetteA").SetParametre = 45;
					Ht.Get("ParamsLargeurFacturetteB").SetParametre = 60;
					Ht.Get("ParamsCodePage").SetParametre = 4;
					Ht.Get("ParamsSautFinTicket").SetParametre = 9;
					Ht.Get("ParamsSupportAccent").SetParametre = true;
					Ht.Get("ParamsSupportEuro").SetParametre = false;
					Ht.Get("ParamsSupportCodeBarre").SetParametre = true;
					Ht.Get("ParamsLargeurPixel").SetParametre = 180;
					Ht.Get("ParamsHauteurLigneLogo").SetParametre = 16;
					Ht.Get("ParamsHauteurLigneNormal").SetParametre = 24;
					Ht.Get("ParamsRapportImpression").SetParametre = 1.0m;
					Ht.Get("ParamsChequeVertical").SetParametre = false;
					// This model gets the cheque positions while vertical printing stays false.
					// Because of the dependencies declared in SetParamsList, those positions are
					// hidden until vertical is switched on.
					Ht.Get("ParamsChequePOrdre").SetParametre = new Point(170, 50);
					Ht.Get("ParamsChequePVille").SetParametre = new Point(240, 560);
					Ht.Get("ParamsChequePSomme1").SetParametre = new Point(150, 50);
					Ht.Get("ParamsChequePSomme2").SetParametre = new Point(160, 560);
					Ht.Get("ParamsChequePDate").SetParametre = new Point(260, 560);
					Ht.Get("ParamsRetourLigne").SetParametre = 0;
					Serial = TypeSerial.RS9600;
					OpenType = TypePerif.TwoFonction;
					break;
				#endregion

				#region EPSONTM210D
				// EpsonTM210D, EpsonTM88 and SRP350 are the single-function 42-column presets at
				// 19200 baud. EpsonTM210D has euro only, EpsonTM88 has all three flags, and SRP350
				// has accents and euro.
				case TypeImprimantes.EpsonTM210D:
					Ht.Get("ParamsLargeurticketA").SetParametre = 42;
					Ht.Get("ParamsLargeurticketB").SetParametre = 56;
					Ht.Get("ParamsLargeurBandeA").SetParametre = 0;
					Ht.Get("ParamsLargeurBandeB").SetParametre = 0;
					Ht.Get("ParamsLargeurFacturetteA").SetParametre = 0;
					Ht.Get("ParamsLargeurFacturetteB").SetParametre = 0;
					Ht.Get("ParamsCodePage").SetParametre = 4;
					Ht.Get("ParamsSautFinTicket").SetParametre = 2;
					Ht.Get("ParamsSupportAccent").SetParametre = false;
					Ht.Get("ParamsSupportEuro").SetParametre = true;
					Ht.Get("ParamsSupportCodeBarre").SetParametre = false;
					Ht.Get("ParamsLargeurPixel").SetParametre = 252;
					Ht.Get("ParamsHauteurLigneLogo").SetParametre = 16;
					Ht.Get("ParamsHauteurLigneNormal").SetParametre = 24;
					Ht.Get("ParamsRapportImpression").SetParametre = 0.75m;
					Ht.Get("ParamsChequeVertical").SetParametre = false;
					Ht.Get("ParamsChequePOrdre").SetParametre = new Point(0, 0);
					Ht.Get("ParamsChequePVille").SetParametre = new Point(0, 0);
					Ht.Get("ParamsChequePSomme1").SetParametre = new Point(0, 0);
					Ht.Get("ParamsChequePSomme2").SetParametre = new Point(0, 0);
					Ht.Get("ParamsChequePDate").SetParametre = new Point(0, 0);
					Ht.Get("ParamsRetourLigne").SetParametre = 0;
					Serial = TypeSerial.RS19200;
					OpenType = TypePerif.OneFonction;
					break;
				#endregion

				#region EPSONTM88
				case TypeImprimantes.EpsonTM88:
					Ht.Get("ParamsLargeurticketA").SetParametre = 42;
					Ht.Get("ParamsLargeurticketB").SetParametre = 56;
					Ht.Get("ParamsLargeurBandeA").SetParametre = 0;
					Ht.Get("ParamsLargeurBandeB").SetParametre = 0;
					Ht.Get("ParamsLargeurFacturetteA").SetParametre = 0;
					Ht.Get("ParamsLargeurFacturetteB").SetParametre = 0;
					Ht.Get("ParamsCodePage").SetParametre = 4;
					Ht.Get("ParamsSautFinTicket").SetParametre = 2;
					Ht.Get("ParamsSupportAccent").SetParametre = true;
					Ht.Get("ParamsSupportCodeBarre").SetParametre = true;
					Ht.Get("ParamsSupportEuro").SetParametre = true;
					Ht.Get("ParamsLargeurPixel").SetParametre = 252;
					Ht.Get("ParamsHauteurLigneLogo").SetParametre = 16;
					Ht.Get("ParamsHauteurLigneNormal").SetParametre = 24;
					Ht.Get("ParamsRapportImpression").SetParametre = 0.75m;
					Ht.Get("ParamsChequeVertical").SetParametre = false;
					Ht.Get("ParamsChequePOrdre").SetParametre = new Point(0, 0);
					Ht.Get("ParamsChequePVille").SetParametre = new Point(0, 0);
					Ht.Get("ParamsChequePSomme1").SetParametre = new Point(0, 0);
					Ht.Get("ParamsChequePSomme2").SetParametre = new Point(0, 0);
					Ht.Get("ParamsChequePDate").SetParametre = new Point(0, 0);
					Ht.Get("ParamsRetourLigne").SetParametre = 0;
					Serial = TypeSerial.RS19200;
					OpenType = TypePerif.OneFonction;
					break;
				#endregion

				#region SRP350
				case TypeImprimantes.SRP350:
					Ht.Get("ParamsLargeurticketA").SetParametre = 42;
					Ht.Get("ParamsLargeurticketB").SetParametre = 56;
					Ht.Get("ParamsLargeurBandeA").SetParametre = 0;
					Ht.Get("ParamsLargeurBandeB").SetParametre = 0;
					Ht.Get("ParamsLargeurFacturetteA").SetParametre = 0;
					Ht.Get("ParamsLargeurFacturetteB").SetParametre = 0;
					Ht.Get("ParamsCodePage").SetParametre = 4;
					// SRP350 is the only preset with a three-line feed; EpsonTM210D and EpsonTM88
					// use 2.
					Ht.Get("ParamsSautFinTicket").SetParametre = 3;
					Ht.Get("ParamsSupportAccent").SetParametre = true;
					Ht.Get("ParamsSupportCodeBarre").SetParametre = false;
					Ht.Get("ParamsSupportEuro").SetParametre = true;
					Ht.Get("ParamsLargeurPixel").SetParametre = 252;
					Ht.Get("ParamsHauteurLigneLogo").SetParametre = 16;
					Ht.Get("ParamsHauteurLigneNormal").SetParametre = 24;
					Ht.Get("ParamsRapportImpression").SetParametre = 0.75m;
					Ht.Get("ParamsChequeVertical").SetParametre = false;
					Ht.Get("ParamsChequePOrdre").SetParametre = new Point(0, 0);
					Ht.Get("ParamsChequePVille").SetParametre = new Point(0, 0);
					Ht.Get("ParamsChequePSomme1").SetParametre = new Point(0, 0);
					Ht.Get("ParamsChequePSomme2").SetParametre = new Point(0, 0);
					Ht.Get("ParamsChequePDate").SetParametre = new Point(0, 0);
					Ht.Get("ParamsRetourLigne").SetParametre = 0;
					Serial = TypeSerial.RS19200;
					OpenType = TypePerif.OneFonction;
					break;
				#endregion SRP350

				#region EPSONTMJ7000
				// EpsonTMJ7000 is a 40-column model with facturettes at 48/64, no band, all flags
				// on, a six-line feed and vertical cheques, shared over two functions at 19200
				// baud.
				case TypeImprimantes.EpsonTMJ7000:
					Ht.Get("ParamsLargeurticketA").SetParametre = 40;
					// For example, 40 × 4 / 3 is 53.33, which is kept as 53 for font B.
					Ht.Get("ParamsLargeurticketB").SetParametre = 53;
					Ht.Get("ParamsLargeurBandeA").SetParametre = 0;
					Ht.Get("ParamsLargeurBandeB").SetParametre = 0;
					Ht.Get("ParamsLargeurFacturetteA").SetParametre = 48;
					Ht.Get("ParamsLargeurFacturetteB").SetParametre = 64;
					Ht.Get("ParamsCodePage").SetParametre = 4;
					Ht.Get("ParamsSautFinTicket").SetParametre = 6;
					Ht.Get("ParamsSupportAccent").SetParametre = true;
					Ht.Get("ParamsSupportCodeBarre").SetParametre = true;
					Ht.Get("ParamsSupportEuro").SetParametre = true;
					// This is the only model that enables the new cut. The reset before the switch
					// keeps it off for every other model.
					Ht.Get("ParamsNewCut").SetParametre = true;
					Ht.Get("ParamsLargeurPixel").SetParametre = 252;
					Ht.Get("ParamsHauteurLigneLogo").SetParametre = 16;
					Ht.Get("ParamsHauteurLigneNormal").SetParametre = 24;
					Ht.Get("ParamsRapportImpression").SetParametre = 0.75m;
					Ht.Get("ParamsChequeVertical").SetParametre = true;
					Ht.Get("ParamsChequePOrdre").SetParametre = new Point(170, 50);
					Ht.Get("ParamsChequePVille").SetParametre = new Point(240, 560);
					Ht.Get("ParamsChequePSomme1").SetParametre = new Point(150, 50);
					Ht.Get("ParamsChequePSomme2").SetParametre = new Point(160, 560);
					Ht.Get("ParamsChequePDate").SetParametre = new Point(260, 560);
					Ht.Get("ParamsRetourLigne").SetParametre = 0;
					Serial = TypeSerial.RS19200;
					OpenType = TypePerif.TwoFonction;
					break;
					#endregion
			}

			// The two branches differ only in the BaudRate they write. TypeSerial has only these
			// two members, so one of them always runs.
			switch (Serial)
			{
				case TypeSerial.RS9600:
					// Serial settings are only written when the ticket interface is an RS232 port.
					// For any other port type the ticket interface is left untouched, but the
					// outputs below are still cloned from it.
					if (((SerialiseurOption)Valeurs["ParamsITicket"]).OptionPort is TOptionRS232)
					{
						// The OptionPort is fetched again and cast to TOptionRS232 after the is
						// test has confirmed its type, so this cast cannot fail.
						TOptionRS232 Opt = (TOptionRS232)((SerialiseurOption)Valeurs["ParamsITicket"]).OptionPort;

						// This uses 9600 baud, 8 data bits, no parity, 1 stop bit, XOn/XOff flow
						// control and a 1000 timeout. The 19200 branch differs only in baud rate.
						Opt.BaudRate = 9600;
						Opt.DataBits = 8;
						Opt.Handshake = Handshake.XOnXOff;
						Opt.Parity = Parity.None;
						Opt.StopBits = StopBits.One;
						Opt.TimeOut = 1000;

						// Opt is the port object held in Valeurs, so it is already changed. This
						// pushes the same SerialiseurOption back to the control so the screen
						// shows the new settings.
						Ht.Get("ParamsITicket").SetParametre = ((SerialiseurOption)Valeurs["ParamsITicket"]);
					}
					break;
				case TypeSerial.RS19200:
					// This is the same RS232 test as in the 9600 branch. A ticket port of any
					// other type keeps its baud rate and other settings.
					if (((SerialiseurOption)Valeurs["ParamsITicket"]).OptionPort is TOptionRS232)
					{
						TOptionRS232 Opt = (TOptionRS232)((SerialiseurOption)Valeurs["ParamsITicket"]).OptionPort;

						Opt.BaudRate = 19200;
						Opt.DataBits = 8;
						Opt.Handshake = Handshake.XOnXOff;
						Opt.Parity = Parity.None;
						Opt.StopBits = StopBits.One;
						Opt.TimeOut = 1000;

						Ht.Get("ParamsITicket").SetParametre = ((SerialiseurOption)Valeurs["ParamsITicket"]);
					}
					break;
			}

			// The ticket port is read after the serial switch has rewritten it. The clones below
			// therefore carry the 9600 or 19200 settings just applied, not the ones in place
			// before.
			SerialiseurOption OrigineSO = ((SerialiseurOption)Valeurs["ParamsITicket"]);
			// This decides which other outputs share the ticket printer's port. FourFonction
			// clones it to band, cheque and facturette. TwoFonction clones it to cheque and
			// facturette only. OneFonction gives all three an empty TOptionPort, which discards
			// whatever port they had.
			switch (OpenType)
			{
				// Each output's SerialiseurOption wrapper is kept and only its OptionPort is
				// swapped. The wrapper is then pushed back so the control shows the change.
				case TypePerif.TwoFonction:
					((SerialiseurOption)Valeurs["ParamsIBande"]).OptionPort = new TOptionPort();
					Ht.Get("ParamsIBande").SetParametre = ((SerialiseurOption)Valeurs["ParamsIBande"]);

					((SerialiseurOption)Valeurs["ParamsICheque"]).OptionPort = (TOptionPort)OrigineSO.OptionPort.Clone();
					// The cheque and facturette ports each receive the result of their own Clone()
					// call rather than a reference to OrigineSO.OptionPort itself.
					Ht.Get("ParamsICheque").SetParametre = ((SerialiseurOption)Valeurs["ParamsICheque"]);

					((SerialiseurOption)Valeurs["ParamsIFacturette"]).OptionPort = (TOptionPort)OrigineSO.OptionPort.Clone();
					Ht.Get("ParamsIFacturette").SetParametre = ((SerialiseurOption)Valeurs["ParamsIFacturette"]);
					break;
				// All three outputs are cloned here, each with a separate Clone() call on the same
				// ticket port.
				case TypePerif.FourFonction:
					((SerialiseurOption)Valeurs["ParamsIBande"]).OptionPort = (TOptionPort)OrigineSO.OptionPort.Clone();
					Ht.Get("ParamsIBande").SetParametre = ((SerialiseurOption)Valeurs["ParamsIBande"]);

					((SerialiseurOption)Valeurs["ParamsICheque"]).OptionPort = (TOptionPort)OrigineSO.OptionPort.Clone();
					Ht.Get("ParamsICheque").SetParametre = ((SerialiseurOption)Valeurs["ParamsICheque"]);

					((SerialiseurOption)Valeurs["ParamsIFacturette"]).OptionPort = (TOptionPort)OrigineSO.OptionPort.Clone();
					Ht.Get("ParamsIFacturette").SetParametre = ((SerialiseurOption)Valeurs["ParamsIFacturette"]);
					break;
				case TypePerif.OneFonction:
					((SerialiseurOption)Valeurs["ParamsIBande"]).OptionPort = new TOptionPort();
					Ht.Get("ParamsIBande").SetParametre = ((SerialiseurOption)Valeurs["ParamsIBande"]);

					((SerialiseurOption)Valeurs["ParamsICheque"]).OptionPort = new TOptionPort();
					Ht.Get("ParamsICheque").SetParametre = ((SerialiseurOption)Valeurs["ParamsICheque"]);

					((SerialiseurOption)Valeurs["ParamsIFacturette"]).OptionPort = new TOptionPort();
					Ht.Get("ParamsIFacturette").SetParametre = ((SerialiseurOption)Valeurs["ParamsIFacturette"]);
					break;
			}

			// This runs after every auto-configuration, whichever model was picked, including when
			// no case matched.
			Ticket.TicketEpson.AnnuleBufferEntete();

		}

		#region ConverterHashtable
		/// <summary>
		/// This wraps the control dictionary so that parameters can be fetched by the mixed-case
		/// names used in SetParamsList. SetParametre on the result writes the value into the
		/// on-screen control.
		/// </summary>
		private class ConverterHashtable
		{
			
			/// <summary>
			/// The wrapped dictionary is the caller's own instance. ConverterHashtable adds no
			/// entries and keeps no other state.
			/// </summary>
			Dictionary<string, CParam> _Options;

			public ConverterHashtable(Dictionary<string, CParam> Options)
			{
				_Options = Options;
			}
			/// <summary>
			/// Get returns the CParam for a name. AutoConfig assigns SetParametre on it at once and
			/// never keeps the result.
			/// </summary>
			public CParam Get(string donnee)
			{
				// The lookup lower-cases the key, so the control dictionary must be keyed in lower
				// case. A name that is not present throws KeyNotFoundException, and the rest of
				// AutoConfig is skipped.
				return _Options[donnee.ToLower()];
			}
		}
		#endregion

	}
}
