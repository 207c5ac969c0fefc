/* Stands for the jDiaporama slide show plug-in, which is not in the tree: the photos stay shown
   one after the other, as the page writes them. */
(function ($) {
    $.fn.jDiaporama = function () { return this; };
})(jQuery);
