using System.Windows.Forms;
using System.Drawing;

namespace TemplateObjet.ParamsControl
{
	/// <summary>
	/// Description résumée de ParamsTheme.
	/// </summary>
	public class PreParamsTheme
	{
		//couleurs de base
		public System.Drawing.Color ParamsCouleurText			= SystemColors.WindowText;	//Couleur d'ecriture
		/// <summary>
		/// Colour defaults for the display theme. Many follow SystemColors, so they track the
		/// Windows colour scheme.
		/// </summary>
		public System.Drawing.Color ParamsCouleurTextTotal		= Color.MediumVioletRed;	//Couleur d'ecriture de la ligne total
		/// <summary>
		/// Background of odd rows, used with ParamsCouleurLigne2 for alternating rows when
		/// ParamsUneligneSur2 is true.
		/// </summary>
		public System.Drawing.Color ParamsCouleurLigne1			= Color.FromArgb(220, 232, 255);	//Couleur de fond de la ligne impaire
		public bool ParamsUneligneSur2							= true;						//Une ligne sur 2 de meme couleur
		public System.Drawing.Color ParamsCouleurLigne2			= Color.White;				//Couleur de fond de la ligne pair
		public System.Drawing.Color ParamsCouleurfond1			= SystemColors.Control;		//Couleur de fond
		public bool ParamsDegrade								= true;						//En degrade de couleur
		public System.Drawing.Color ParamsCouleurfond2			= SystemColors.ControlLightLight;	//Couleur de fond dégradé
		public System.Drawing.Color ParamsCouleurSelect			= SystemColors.Highlight;	//Couleur de selection
		public System.Drawing.Color ParamsCouleurGrille			= Color.LightGray;			//Couleur de la grille
		public System.Drawing.Color ParamsCouleurEcriture		= SystemColors.WindowText;	//Couleur d'ecriture de toute les saisies
		public System.Drawing.Color ParamsCouleurSaisie			= SystemColors.WindowText;	//Couleur de la saisie	(inutilisé)

		//menus
		public System.Drawing.Color ParamsCouleurTextMenu		= SystemColors.MenuText;	//Couleur d'ecriture des menus
		public System.Drawing.Color ParamsCouleurFondMenu		= SystemColors.Menu;		//Couleur de fond des menus
		public System.Drawing.Color ParamsCouleurBarMenu		= SystemColors.Highlight;	//Couleur de la barre de menus
		public bool ParamsBar									= true;						//Affichier La barre des menus
		public System.Drawing.Color ParamsCouleurSelecteMenu	= SystemColors.Highlight;	//Couleur de selection des menus
		public System.Drawing.Color ParamsCouleurSeparateur1	= SystemColors.ActiveCaption;	//1ere couleur separateur des menus
		public System.Drawing.Color ParamsCouleurSeparateur2	= SystemColors.Control;		//2eme couleur separateur des menus
		
		//Couleurs d'attirance 1		
		public System.Drawing.Color ParamsCouleurFondTotal		= SystemColors.Window;		//Couleur de fond de la ligne total
																						//inutilisé
		public System.Drawing.Color ParamsCouleurImportant1		= Color.MediumBlue;
		public System.Drawing.Color ParamsCouleurImportant2		= Color.IndianRed;
		public System.Drawing.Color ParamsCouleurImportant3		= Color.MediumAquamarine;
		
		public bool ParamsThemeXp								= true;	//Etat de le fenetre  true: normal, false: marqueur
		/// <summary>
		/// Every font defaults to the same shared Control.DefaultFont instance, not a copy.
		/// </summary>
		public Font ParamsFontEntete							= Control.DefaultFont;		//Font de l'entete
		public Font ParamsFontLigne								= Control.DefaultFont;		//Font des lignes
		public Font ParamsFontMenu								= Control.DefaultFont;		//Fonts des menus
		/// <summary>
		/// This is an alpha level: 0 is fully transparent and 255 is opaque, so 200 is about 78%
		/// opaque.
		/// </summary>
		public int ParamsTransparencyUserAlert					= 200;						//Transparency level of User Alert (0 to 255)
		public Color ParamsCouleurUserAlertTBack				= Color.Crimson;				//User Aalert color title background
		public Color ParamsCouleurUserAlertTitle				= Color.White;				//User Aalert text color title
		/// <summary>
		/// These colours are for the graphics and HTML sheets, separate from the grid colours.
		/// </summary>
		public System.Drawing.Color ParamsCouleurGraphBackground= Color.White;				//Couleur de fond du graphique
		public System.Drawing.Color ParamsCouleurGraphBase		= Color.Moccasin;			//Couleur de la grille de base du graphique
		public System.Drawing.Color ParamsCouleurGraphNiveauZero= Color.SteelBlue;			//Couleur du niveau 0 du graphique
		public System.Drawing.Color ParamsCouleurGraphPans		= Color.Silver;				//Couleur du pans du graphique
		public System.Drawing.Color ParamsCouleurFondTitreHtml	= Color.RoyalBlue;			//Couleur de fond du titre des fiches html
		public System.Drawing.Color ParamsCouleurEcritureTitreHtml= Color.White;			//Couleur d'ecriture du titre des fiches html
		public System.Drawing.Color ParamsCouleurAlert1Html		= Color.OrangeRed;			//Couleur d'ecriture du l'alert 1 des fiches html
		public System.Drawing.Color ParamsCouleurAlert2Html		= Color.Orange;			//Couleur d'ecriture du l'alert 2 des fiches html
		public System.Drawing.Color ParamsCouleurAlert3Html		= Color.Blue;				//Couleur d'ecriture du l'alert 3 des fiches html
		public System.Drawing.Color ParamsCouleurBordureHtml	= Color.Silver;				//Couleur de bordure des fiches html
	}
}
