// Stand-in for Telerik UI for ASP.NET AJAX: the client side of RadWindow, of RadWindowManager's confirm
// dialog, and of RadGrid bound to a Web API (list, row click, automatic insert, update and delete).
var $telerik = {
    controls: {},
    findControl: function (parent, id) { return this.controls[id]; },
    window: function (id) {
        var element = document.getElementById(id);
        this.controls[id] = {
            show: function () { element.style.display = ""; },
            close: function () { element.style.display = "none"; }
        };
    },
    grid: function (id, settings) {
        var table = document.getElementById(id), error = document.createElement("div");
        var grid = { get_masterTableView: function () { return { rebind: load }; } };
        table.parentNode.insertBefore(error, table);
        this.controls[id] = grid;

        function send(method, url, item) {
            return fetch(url, { method: method, headers: { "Content-Type": "application/json" }, body: item && JSON.stringify(item) })
                .then(function (response) {
                    if (response.ok) { error.textContent = ""; return response; }
                    return response.text().then(function (text) { error.textContent = text || response.statusText; throw text; });
                });
        }
        function button(cell, text, click) {
            var element = cell.appendChild(document.createElement("button"));
            element.type = "button";
            element.textContent = text;
            element.onclick = click;
        }
        function load() {
            send("GET", settings.location).then(function (response) { return response.json(); }).then(render);
        }
        function render(items) {
            var fields = items.length ? Object.keys(items[0]) : [];
            table.innerHTML = "";
            var header = table.insertRow();
            fields.forEach(function (field) { header.insertCell().textContent = field; });
            if (settings.insert) button(header.insertCell(), "Add new record", function () { edit(table.insertRow(1), {}, "POST", "Insert"); });
            items.forEach(function (item) {
                var row = table.insertRow();
                fields.forEach(function (field) { row.insertCell().textContent = item[field]; });
                if (settings.onRowClick) row.onclick = function () { window[settings.onRowClick](grid, { get_dataItem: function () { return item; } }); };
                if (settings.update) button(row.insertCell(), "Edit", function () { edit(row, item, "PUT", "Update"); });
                if (settings.remove) button(row.insertCell(), "Delete", function () {
                    radconfirm("Delete this record?", function (ok) { if (ok) send("DELETE", settings.location + "/" + item[settings.key]).then(load); });
                });
            });
            function edit(row, item, method, text) {
                var inputs = {}, cell;
                row.innerHTML = "";
                fields.forEach(function (field) {
                    cell = row.insertCell();
                    if (field == settings.key) cell.textContent = item[field] || "";
                    else (inputs[field] = cell.appendChild(document.createElement("input"))).value = item[field] || "";
                });
                cell = row.insertCell();
                button(cell, text, function () {
                    var changed = Object.assign({}, item);
                    for (var field in inputs) changed[field] = inputs[field].value;
                    send(method, settings.location, changed).then(load);
                });
                button(cell, "Cancel", load);
            }
        }
        load();
    }
};

function radconfirm(text, callback) { callback(window.confirm(text)); }
