/* Stands for jQuery UI 1.9m5, which is not in the tree: the plainest working form of the widgets
   that the pages call. Each one keeps the element as the page wrote it; tabs show one panel at a
   time, dialogs show their content. It needs jQuery. */
(function ($) {
    function plain() { return this; }
    $.each(['button', 'buttonset', 'accordion', 'sortable', 'disableSelection', 'datepicker', 'slider',
        'autocomplete', 'combobox', 'tooltip', 'spinner'], function (i, name) {
        if (!$.fn[name]) $.fn[name] = plain;
    });

    $.fn.tabs = function (options) {
        if (typeof options == 'string') return this;
        return this.each(function () {
            var tabs = $(this);
            var links = tabs.children('ul').find('a');
            function show(index) {
                links.each(function (i) {
                    var target = $(this).attr('href');
                    if (target && target.charAt(0) == '#') $(target).toggle(i == index);
                });
            }
            links.click(function () {
                var target = $(this).attr('href');
                if (!target || target.charAt(0) != '#') return true;
                show(links.index(this));
                return false;
            });
            show(options && options.selected > 0 ? options.selected : 0);
        });
    };

    $.fn.dialog = function (options) {
        if (options == 'close') return this.hide();
        if (typeof options == 'string') return this;
        return this.show();
    };
})(jQuery);
