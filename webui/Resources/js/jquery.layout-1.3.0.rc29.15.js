/* Stands for the jQuery layout plug-in (1.3.0 rc29.15), which is not in the tree: the page keeps
   the plain flow of its panels (north, center) that the style sheet gives it. */
(function ($) {
    $.fn.layout = function () {
        return {
            allowOverflow: function (pane) { $('.ui-layout-' + pane).css('overflow', 'visible'); },
            resetOverflow: function (elt) { $(elt).css('overflow', ''); }
        };
    };
})(jQuery);
