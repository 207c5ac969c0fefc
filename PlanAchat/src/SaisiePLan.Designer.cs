namespace PlanAchat {
    partial class SaisiePLan {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private MelnoBex.VTabControl vTabControl1;
        private MelnoBex.VTabPage vTabPage1;
        private MelnoBex.Templates.VButtonTemplate vAnnuler;
        private MelnoBex.Templates.VButtonTemplate vOk;
        private MelnoBex.VSplitContainer vSplitContainer1;
        private MelnoBex.VSplitContainer vSplitContainer2;
        private Listes.BListView bListInfo1;
        private Browse.BrowseColumnHeader bArbre;
        private MelnoBex.VSplitContainer vSplitContainer3;
        private Listes.BListView bListDonnee;
        private Listes.BColumnHeader bStat;
        private Listes.BColumnHeader bPa;
        private Listes.BColumnHeader bQte;
        private Listes.BColumnHeader bPaMoy;
        private Listes.BListView bListInfo2;
        private Listes.BColumnHeader bCa;
        private Listes.BColumnHeader bRemise;
        private Listes.BColumnHeader bSolde;
        private Listes.BColumnHeader bMarge;
        private Listes.BColumnHeader bCde;
        private Listes.BColumnHeader bRec;
        private Listes.BColumnHeader bStock;
        private Listes.BColumnHeader bPMarge;
        private Listes.BColumnHeader bPRemise;
        private Listes.BColumnHeader bPSolde;
        private Listes.BColumnHeader bIndice;
        private Listes.BColumnHeader bRotation;
        private Listes.BColumnHeader bPGeneral;
        private Listes.BColumnHeader bPVariation;
        private BrowseRetract bFamille;
        private BrowseRetract bRayon;
        private BrowseRetract bN4;
        private BrowseRetract bN3;
        private BrowseRetract bN2;
        private BrowseRetract bN1;
        private BrowseRetract bCat4;
        private BrowseRetract bCat3;
        private BrowseRetract bCat2;
        private BrowseRetract bCat1;
        private BrowseRetract bMagasin;
        private BrowseRetract bMarque;
        private BrowseRetract bRfs;
        private Browse.BrowseColumnHeader cMarque;
        private Browse.BrowseColumnHeader cRfs;
        private Browse.BrowseColumnHeader cN2;
        private Browse.BrowseColumnHeader cN1;
        private Browse.BrowseColumnHeader cCat4;
        private Browse.BrowseColumnHeader cCat1;
        private Browse.BrowseColumnHeader cMagasin;
        private Browse.BrowseColumnHeader cN4;
        private Browse.BrowseColumnHeader cN3;
        private Browse.BrowseColumnHeader cCat2;
        private Browse.BrowseColumnHeader cCat3;
        private Browse.BrowseColumnHeader cFamille;
        private Browse.BrowseColumnHeader cRayon;
        private MelnoBex.VButton vBAuto;
        private Listes.BStyle bStyle1;
        private Listes.BStyle bStyle2;
        private Listes.BStyle bStyle3;
        private Listes.BStyle bStyle4;
        private Listes.BStyle bStyle5;
        private MelnoBex.VSplitContainer vSplitContainer4;
        private Listes.BListView bListDonneeT;
        private Listes.BColumnHeader bStatT;
        private Listes.BColumnHeader bPaT;
        private Listes.BColumnHeader bQteT;
        private Listes.BColumnHeader bPaMoyT;
        private MelnoBex.VTabControl vTabControl3;
        private MelnoBex.VTabControl vTabControl2;
        private MelnoBex.VTabPage vTabPage2;
        private MelnoBex.VTabPage vTabPage3;
        private MelnoBex.VTabControl vTabControl4;
        private MelnoBex.VTabPage vTabPage4;
        private GraphStat.Statistique statGraph1;
        private MelnoBex.BoutonSansFocus vUp;
        private MelnoBex.BoutonSansFocus vDown;
        private MelnoBex.VButton vSuivant;
        private MelnoBex.VButton vPrecedent;
    }
}
