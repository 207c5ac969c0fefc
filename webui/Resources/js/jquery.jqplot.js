/* Stands for jqPlot, which is not in the tree: the plainest working chart. $.jqplot(id, series,
   options) writes into the element the title and, for each series, a table of its points
   (label, value). The renderers that the pages name stand as plain markers. It needs jQuery. */
(function ($) {
    $.jqplot = function (id, series, options) {
        var html = '';
        if (options && options.title) html += "<div class='jqplot-title'>" + options.title + '</div>';
        $.each(series || [], function (i, points) {
            html += "<table class='jqplot-table'>";
            $.each(points, function (j, point) { html += '<tr><td>' + point[0] + '</td><td>' + point[1] + '</td></tr>'; });
            html += '</table>';
        });
        $('#' + id).html(html);
    };
    $.each(['BarRenderer', 'LineRenderer', 'PieRenderer', 'DonutRenderer', 'CanvasAxisTickRenderer', 'CanvasAxisLabelRenderer'], function (i, name) {
        $.jqplot[name] = function () { };
    });
})(jQuery);
