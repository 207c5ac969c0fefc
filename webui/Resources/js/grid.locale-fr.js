/* Stands for jqGrid's French texts, which are not in the tree. */
jQuery.jgrid = jQuery.jgrid || {};
jQuery.jgrid.defaults = { recordtext: 'Enregistrements {0} - {1} sur {2}', emptyrecords: 'Aucun enregistrement', loadtext: 'Chargement...', pgtext: 'Page {0} sur {1}' };
