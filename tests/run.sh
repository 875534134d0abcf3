#!/bin/bash
# Starts the site from a fresh database and tries each job through it, as a browser sends it:
# curl for the pages, headless Chromium for the Search page's scripts. Last line: N passed, N failed.
cd "$(dirname "$0")/.." || exit 1
dpkg -s chromium > /dev/null 2>&1 || { apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y chromium; } || exit 1
rm -f src/App_Data/app.db src/App_Data/app.log
T=$(mktemp -d)
setsid ./start.sh > $T/site.log 2>&1 &
site=$!
trap 'kill -- -$site; rm -rf $T' EXIT
B=http://127.0.0.1:8080
for i in $(seq 450); do kill -0 $site && ! curl -sf -o /dev/null $B/Login.aspx || break; sleep 2; done
pass=0; fail=0
check() { if [ "$2" = 0 ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi; }
field() { sed -n "s/.*id=\"$1\" value=\"\([^\"]*\)\".*/\1/p" <<<"$2"; }
# posts the form of page $3 to $2 with the cookies of user $1 and the fields after them
post() { local args=() f; for f in "${@:4}"; do args+=(--data-urlencode "$f"); done
    curl -s -L -b $T/$1 -c $T/$1 "$B/$2" --data-urlencode "__VIEWSTATE=$(field __VIEWSTATE "$3")" --data-urlencode "__EVENTVALIDATION=$(field __EVENTVALIDATION "$3")" "${args[@]}"; }
signin() { rm -f $T/$1; post $1 Login.aspx "$(curl -s -c $T/$1 $B/Login.aspx)" txt_userid=$1 txt_password=$2 "bt_login=Sign in"; }
get() { curl -s -b $T/$1 "$B/$2"; }
objects() { grep -o 'cbl_search_in_obj_[0-9]">[^<]*' | cut -d'>' -f2 | tr '\n' ' '; }
# user $1 searches for $2 in the objects labelled $3...: a ticked box posts its name and value
search() { local p l; p=$(get $1 Search.aspx)
    post $1 Search.aspx "$p" "ctl00\$ContentPlaceHolder3\$txt_search=$2" 'ctl00$ContentPlaceHolder3$bt_GoSearch=Go' \
        $(for l in "${@:3}"; do sed -n "s/.*name=\"\([^\"]*\)\" value=\"\([^\"]*\)\" \/><label[^>]*>$l<.*/\1=\2/p" <<<"$p"; done); }
rows() { grep -o 'PK=[0-9]*&amp;pgs_id=[0-9]*' | sed 's/PK=//; s/&amp;pgs_id=/:/' | tr '\n' ' '; }
denied="You do not have sufficient access permission."

signin admin admin | grep -q 'Search in..'; check "admin signs in and reaches Search" $?
signin bob wrong | grep -q 'Invalid user id or password.' && [ "$(curl -s -b $T/bob -o /dev/null -w '%{redirect_url}' $B/Search.aspx)" = $B/Login.aspx ]
check "a wrong password gets a message and no session" $?
[ "$(curl -s -o /dev/null -w '%{redirect_url}' "$B/ViewAllNotes.aspx?PK=101&pgs_id=11")" = $B/Login.aspx ]; check "notes without a session go to Login.aspx" $?

signin bob bob > /dev/null; signin carol carol > /dev/null
[ "$(get admin Search.aspx | objects)" = "Customers Invoices Suppliers " ]; check "admin's list holds every object" $?
[ "$(get bob Search.aspx | objects)" = "Customers " ]; check "bob's list holds what he may read and his filter lets through" $?
[ "$(get carol Search.aspx | objects)" = "Customers Invoices " ]; check "a filter that starts with or widens" $?
get bob "Search.aspx?mn=search" | grep -q "$denied"; check "bob may not open the search menu" $?
get admin "Search.aspx?mn=search" | grep -q 'Search in..' && grep -q 'Menu click: user admin, menu search' src/App_Data/app.log
check "admin opens the search menu and the click is logged" $?

page=$(search admin paris Customers Suppliers)
[ "$(rows <<<"$page")" = "101:11 102:11 104:11 105:11 201:12 " ] && grep -q '5 record(s) found.' <<<"$page"; check "admin finds the word in both ticked objects" $?
[ "$(search bob paris Customers | rows)" = "101:11 102:11 " ]; check "bob's search leaves out the rows his filter hides" $?
page=$(search admin "" Customers); grep -q 'Please enter the text to search for.' <<<"$page" && [ -z "$(rows <<<"$page")" ]; check "an empty box asks for text" $?

get admin "Search.aspx?mn=search" > /dev/null; page=$(get admin "ViewAllNotes.aspx?PK=101&pgs_id=11")
[ "$(grep -o 'Second call\|First call: wants &lt;b&gt;\|New price' <<<"$page" | tr '\n' ' ')" = "Second call First call: wants &lt;b&gt; " ]
check "a record's notes come newest first, encoded, without another's" $?
[ "$(grep -o "href=&#39;[^&]*" <<<"$page" | tr '\n' ' ')" = "href=&#39;$B/Search.aspx?mn=search href=&#39;$B/Search.aspx?mn=search " ]
check "both Cancel buttons lead back to Search" $?
get admin "Search.aspx?mn=search&name=O'Brien" > /dev/null
get admin "ViewAllNotes.aspx?PK=101&pgs_id=11" | grep -q "href=&#39;$B/Search.aspx?mn=search&amp;name=O\\\\u0027Brien&#39;\""
check "Cancel keeps a quote of the URL inside its script string" $?
get admin "ViewAllNotes.aspx?PK=102&pgs_id=11" | grep -q 'No notes.'; check "a record without notes says so" $?
get bob "ViewAllNotes.aspx?PK=105&pgs_id=11" | grep -q "$denied" && get bob "ViewAllNotes.aspx?PK=201&pgs_id=12" | grep -q "$denied" \
    && get bob "ViewAllNotes.aspx?PK=101&pgs_id=11" | grep -q 'Second call' && get carol "ViewAllNotes.aspx?PK=104&pgs_id=11" | grep -q 'No notes.'
check "notes follow the object rights and the security filter" $?

cat > $T/page.html <<EOF
<base href="$B/">
$(get admin Search.aspx)
<script>
var id = function (name) { return document.getElementById('ctl00_ContentPlaceHolder3_' + name); }, all = id('chkSelectDeselectAll'), form = document.forms[0];
id('div_search_in').dispatchEvent(new MouseEvent('mouseenter'));
var result = document.getElementById('div_search_in_obj').style.display;
all.click();
result += ' ' + id('cbl_search_in_obj').querySelectorAll('input:checked').length;
id('cbl_search_in_obj_0').click();
form.submit = function () { result += ' ' + all.checked + ' ' + id('td_process').innerHTML + ' ' + new FormData(form).get('ctl00\$ContentPlaceHolder3\$bt_GoSearch'); };
id('bt_GoSearch').click();
document.title = 'result: ' + result;
</script>
EOF
chromium --headless --no-sandbox --disable-gpu --disable-quic --no-first-run --disable-background-networking --disable-component-update --disable-sync \
    --user-data-dir=$T/chromium --virtual-time-budget=3000 --dump-dom file://$T/page.html 2> /dev/null | grep -q 'result: block 3 false Searching... Go'
check "Search in.. opens on hover, Select All ticks all and clears, Go posts as the button" $?

echo "$pass passed, $fail failed"
[ $fail = 0 ]
