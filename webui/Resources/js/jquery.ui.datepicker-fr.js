/* Stands for the French settings of the jQuery UI date picker, which are not in the tree: the
   names of the months and days in French, kept for the date picker. */
jQuery.datepickerFr = {
    monthNames: ['janvier', 'février', 'mars', 'avril', 'mai', 'juin', 'juillet', 'août', 'septembre', 'octobre', 'novembre', 'décembre'],
    dayNames: ['dimanche', 'lundi', 'mardi', 'mercredi', 'jeudi', 'vendredi', 'samedi'],
    dateFormat: 'dd/mm/yy',
    firstDay: 1
};
