/* Stands for jqGrid, which is not in the tree: the plainest working grid. It asks its url for one
   page of rows as the server answers it (/iw/submit: {total, page, records, rows: [{id, cell}]},
   with the arguments rows, page, sidx, sord), shows them in the table, selects a row on a click
   and calls ondblClickRow on a double click; the pager has previous/next and the buttons added.
   It needs jQuery. */
(function ($) {
    function load(table) {
        var p = table.data('jqGrid');
        $.getJSON(p.url, { rows: p.rowNum, page: p.page, sidx: p.sortname, sord: p.sortorder, filters: '' }, function (data) {
            var html = '<tr>';
            $.each(p.colNames, function (i, name) { html += '<th>' + name + '</th>'; });
            html += '</tr>';
            $.each(data.rows || [], function (i, row) {
                html += "<tr id='" + row.id + "'>";
                $.each(row.cell, function (j, cell) { html += '<td>' + (cell == null ? '' : cell) + '</td>'; });
                html += '</tr>';
            });
            table.addClass('ui-jqgrid-btable').html(html);
            p.total = parseInt(data.total, 10) || 1;
            p.selrow = null;
            table.find('tr[id]').click(function () {
                table.find('tr').removeClass('ui-state-highlight');
                $(this).addClass('ui-state-highlight');
                p.selrow = this.id;
            }).dblclick(function (e) {
                if (p.ondblClickRow) p.ondblClickRow.call(table[0], this.id, 0, 0, e);
            });
        });
    }

    $.fn.jqGrid = function (options) {
        var table = this;
        if (options === undefined) return this;
        if (options == 'navButtonAdd') {
            var button = arguments[2];
            $("<button type='button' class='ui-button'></button>").text(button.caption).attr('title', button.title)
                .click(function () { button.onClickButton.call(table[0]); }).appendTo($(arguments[1]));
            return this;
        }
        if (typeof options == 'string') return this;
        var p = $.extend({ rowNum: 10, page: 1, sortorder: 'asc' }, options);
        this.data('jqGrid', p);
        if (p.pager) {
            var pager = $(p.pager).addClass('ui-jqgrid-pager');
            $("<button type='button' class='ui-button'>&lt;</button>").click(function () { if (p.page > 1) { p.page--; load(table); } }).appendTo(pager);
            $("<button type='button' class='ui-button'>&gt;</button>").click(function () { if (p.page < p.total) { p.page++; load(table); } }).appendTo(pager);
        }
        load(this);
        return this;
    };

    $.fn.getGridParam = function (name) {
        var p = this.data('jqGrid') || {};
        if (name == 'selarrrow') return p.selrow ? [p.selrow] : [];
        return p[name];
    };

    $.fn.navGrid = function () { return this; };
})(jQuery);
