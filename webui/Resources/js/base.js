/* Stands for the web interface's own script (base.js), which is not in the tree: the plainest
   working form of the functions that the pages written by the widgets call. It needs jQuery.
   Routes of the server (036 IWHttpServer): /login, /iw/workspace, /iw/content, /iw/submit,
   /iw/close. */

/* Arguments of a request ("a=1&b=2" or an object) as a query string. */
function iwArgs(args) {
    if (!args) return '';
    if (typeof args == 'string') return args.replace(/^[?&]+/, '');
    return $.param(args);
}

/* The workspace manager's tabs: a link and a panel per workspace. */
function iwShowWorkspace(id, title, html) {
    var manager = $('#WWorkspaceManager');
    if (manager.length == 0) {
        $('#mainPanel').html("<div class='WWorkspaceManager' id='WWorkspaceManager'><ul></ul></div>");
        manager = $('#WWorkspaceManager');
    }
    var panel = $('#' + id);
    if (panel.length == 0) {
        manager.children('ul').append("<li><a href='#" + id + "'>" + title + "</a></li>");
        manager.append("<div id='" + id + "'></div>");
        panel = $('#' + id);
    }
    manager.children('div').hide();
    panel.html(html).show();
}

/* Opens the entry's form (its type name) in a new workspace; "/" goes back to the home page. */
function loadWorkspace(type, args) {
    if (type == '/') { window.location = '/'; return; }
    $.get('/iw/workspace?type=' + encodeURIComponent(type) + '&' + iwArgs(args), function (html) {
        var wsArgs = $.parseJSON($('<div>' + html + '</div>').find('span.args:first').text() || '{}');
        iwShowWorkspace(wsArgs.Id || ('ws' + type), wsArgs.Title || type, html);
    });
}

/* The current workspace, if any. */
function iwCurrentWorkspace() {
    return $('#WWorkspaceManager').children('div:visible').attr('id');
}

/* Opens a form in the current workspace (the form before it stays behind, see getBack). */
function loadForm(type, id) {
    var ws = iwCurrentWorkspace();
    var url = '/iw/content?type=' + encodeURIComponent(type) + (id != null ? '&id=' + encodeURIComponent(id) : '') + (ws ? '&ws=' + ws : '');
    $.get(url, function (html) {
        if (ws) { $('#' + ws).children('.WForm').hide(); $('#' + ws).append(html); }
        else $('#mainPanel').html(html);
    });
}

/* Loads an element into the element whose id is given. */
function loadIn(type, where, args) {
    $.get('/iw/content?type=' + encodeURIComponent(type) + '&' + iwArgs(args), function (html) { $('#' + where).html(html); });
}

/* Shows a form in a window (dialog) of the page. */
function showForm(modal, type, args) {
    $.get('/iw/content?type=' + encodeURIComponent(type) + '&' + iwArgs(args), function (html) {
        $("<div class='iwDialog'></div>").html(html).appendTo('body').dialog({ modal: modal });
    });
}

/* Shows a form in the side tool box. */
function loadInToolBox(type, args) {
    loadIn(type, 'right-outer', args);
}

/* The values of the fields of a form. */
function iwValues(form) {
    var values = {};
    $('#' + form).find('input, select, textarea').each(function () {
        var field = $(this);
        if (!this.id) return;
        if ((field.attr('type') == 'checkbox' || field.attr('type') == 'radio') && !this.checked) return;
        values[this.id] = field.val();
    });
    return values;
}

/* Sends the form to its element (/iw/submit) and shows what it answers in its place. */
function submit(form) {
    var values = iwValues(form);
    values.id = form;
    $.get('/iw/submit?' + $.param(values), function (html) { $('#' + form).replaceWith(html); });
}

/* Login: the password's MD5, salted with the address the server sees, then hashed again. */
function login(form) {
    var f = $('#' + form);
    var user = f.find("input[name='username']").val();
    var password = f.find("input[name='password']");
    var address = password.nextAll('span.hidden:first').text();
    if (address == '') address = f.find('span.hidden:first').text();
    var hash = hex_md5(hex_md5(password.val()) + $.trim(address));
    $.get('/login?username=' + encodeURIComponent(user) + '&password=' + hash, function (answer) {
        if ($.trim(answer) == '1') window.location = '/';
        else f.find('.iwLoginError').remove(), f.append("<p class='iwLoginError ui-state-error'>Identifiant ou mot de passe incorrect.</p>");
    });
}

/* Back to the form before the current one in the workspace. */
function getBack() {
    var ws = iwCurrentWorkspace();
    if (!ws) return;
    var forms = $('#' + ws).children('.WForm');
    if (forms.length < 2) return;
    getBackTo(forms.eq(forms.length - 2).attr('id'));
}

/* Back to the form given (the trail of the workspace): the forms after it are closed. */
function getBackTo(formId) {
    var ws = iwCurrentWorkspace();
    $.get('/iw/close?ws=' + ws + '&form=' + formId);
    var form = $('#' + formId);
    form.nextAll('.WForm').remove();
    form.show();
}

/* Menus: the hover and active classes of their items. */
function initMenu(hoverClass, activeClass) {
    $('.menu li').hover(function () { $(this).addClass(hoverClass); }, function () { $(this).removeClass(hoverClass); });
    $('.menu a').click(function () { $('.menu li').removeClass(activeClass); $(this).parent().addClass(activeClass); });
}

/* Alt + the underlined letter of a menu entry opens it. */
function activateMenu(e) {
    if (!e.altKey) return;
    var key = String.fromCharCode(e.which).toLowerCase();
    $('.menu a u').each(function () {
        if ($(this).text().toLowerCase() == key) { $(this).parent().click(); return false; }
    });
}

/* A grid takes the width of its container. */
function BrowseResize(e) {
    var grid = $('#liste' + e.data.name);
    grid.css('width', '100%');
}

/* The page's outer layout (the side panels over which menus may overflow). */
var outerLayout = {
    allowOverflow: function (pane) { $('.ui-layout-' + pane).css('overflow', 'visible'); },
    resetOverflow: function (elt) { $(elt).css('overflow', ''); }
};
