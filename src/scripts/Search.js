var mb_prefix = 'ctl00_ContentPlaceHolder3_';

//posts the form as the Go button does
function mb_processSearchGo()
{
    document.getElementById(mb_prefix + 'td_process').innerHTML = 'Searching...';
    var form = document.forms[0], go = document.createElement('input');
    go.type = 'hidden'; go.name = 'ctl00$ContentPlaceHolder3$bt_GoSearch'; go.value = 'Go';
    form.appendChild(go);
    form.submit();
}

function mb_searchBoxes()
{
    return document.getElementById(mb_prefix + 'cbl_search_in_obj').getElementsByTagName('input');
}

function selectallcheckbox()
{
    var boxes = mb_searchBoxes(), all = document.getElementById(mb_prefix + 'chkSelectDeselectAll');
    for (var i = 0; i < boxes.length; i++) { boxes[i].checked = all.checked; }
}

function Deselectallcheckbox()
{
    var boxes = mb_searchBoxes();
    for (var i = 0; i < boxes.length; i++)
    {
        if (!boxes[i].checked) { document.getElementById(mb_prefix + 'chkSelectDeselectAll').checked = false; }
    }
}
