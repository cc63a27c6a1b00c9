#!/usr/bin/env bash
# Starts the site as `make run` does and drives the login screen with curl.
cd "$(dirname "$0")/.."
ROOT=$PWD URL=http://127.0.0.1:8080/src/ TMP=$(mktemp -d) DESKTOP="Mozilla/5.0 (X11; Linux x86_64)" pass=0 fail=0
PHONE="Mozilla/5.0 (iPhone; CPU iPhone OS 17_0 like Mac OS X) Mobile/15E148"
rm -f App_Data/ErrorLog.txt
fastcgi-mono-server4 /applications=/:$ROOT /socket=tcp:127.0.0.1:9000 > $TMP/fastcgi.log 2>&1 & FASTCGI=$!
nginx -p $ROOT/ -c nginx.conf 2> $TMP/nginx.log & NGINX=$!
trap 'kill $FASTCGI $NGINX; mv -f $TMP/ca1.htm $TMP/ca4.htm src/Files/ 2> /dev/null' EXIT

page() { html=$(curl -s -b $TMP/$1 -c $TMP/$1 -A "$UA" "${@:3}" $URL$2); }
field() { sed -n "s/.*id=\"$1\" value=\"\([^\"]*\)\".*/\1/p" <<< "$html"; }
# Posts the named controls of the master with the hidden fields of the last response.
post() {
    local a=(--data-urlencode "__VIEWSTATE=$(field __VIEWSTATE)" --data-urlencode "__EVENTVALIDATION=$(field __EVENTVALIDATION)")
    for f in "${@:2}"; do a+=(--data-urlencode "ctl00\$$f"); done
    page $1 Login.aspx "${a[@]}"
}
login() { page $1 Login.aspx; post $1 "LoginUC1\$txtClientId=$2" "LoginUC1\$txtPassword=$3" btnLogon=Login "${@:4}"; }
# Checks the last response for each pattern; one that starts with ! must be missing.
check() {
    local p ok=1
    for p in "${@:2}"; do
        if [ "${p:0:1}" = "!" ]; then grep -q -- "${p:1}" <<< "$html" && ok=0; else grep -q -- "$p" <<< "$html" || ok=0; fi
    done
    if [ $ok = 1 ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi
}
UA=$DESKTOP
for i in $(seq 60); do curl -sf -o /dev/null $URL/JS/Function.js && break; sleep 1; done

mv src/Files/ca4.htm $TMP/
page d1 Login.aspx
check "a missing panel file leaves its area empty" '<div id="ctl00_CustArea4"></div>'
mv $TMP/ca4.htm src/Files/
cp src/Files/ca1.htm $TMP/; echo changed > src/Files/ca1.htm
page d1 Login.aspx
check "desktop: captions, panels, date, keyboard option and app mode" '>User Id</label>' '>Password</label>' \
    '>Use Virtual Keyboard</span>' '>Remember User Id</span>' '>Application Mode</span>' 'value="Login"' 'value="Clear"' \
    'Market news 1' 'Market news 2' 'Market news 3' 'Market news 4' 'Server time: [0-9]' 'divVKOption' 'id="divVK"' 'ctl00_LoginUC1_ddlAppMode'
mv -f $TMP/ca1.htm src/Files/
check "the links lead to LoginFailure.aspx" 'ForgotPassword" href="LoginFailure.aspx' 'LoginFAQ" href="LoginFailure.aspx'
page d1 LoginFailure.aspx
check "LoginFailure.aspx opens" 'Login help'
page d1 'Login.aspx?Message=Tom%20%26%20%22Jerry%22'
check "the message shows HTML-encoded" 'lblLogonMsg">Tom &amp; &quot;Jerry&quot;</span>'
page d1 Login.aspx
check "no message leaves the label empty" 'lblLogonMsg"></span>'

UA=$PHONE
page m1 Login.aspx
check "mobile: no panels, buttons and guide shown, no keyboard option" '<div id="ctl00_CustArea1"></div>' \
    'divLoginButtons" style="display:block;"' 'divUserGuide" style="display:block;"' '!divVKOption'
login m1 MEERA02 meera@123
check "mobile sign-in goes to NetNetM.aspx" 'Mobile trading' 'User: MEERA02'

UA=$DESKTOP
login d2 NEWUSER new@123
check "a flagged user goes to ChangePassword.aspx" 'Change password' 'Your password has expired'
html=$(cat App_Data/ErrorLog.txt)
check "the transfer is logged" 'Login.aspx btnLogon_Click'
login d2 ANIL01 wrong
check "a wrong password shows its message" 'lblLogonMsg">Invalid user id or password.</span>'
login d2 ANIL01 ""
check "an empty password shows the validator's message" 'Please enter the password.' '!OpenWindow'

login d3 RAVI03 ravi@123 'LoginUC1$chkRememberId=on'
check "desktop sign-in opens the gateway window" 'src="JS/Function.js"' "OpenWindow('PaymentGateway/SendData.aspx','hMainRAVI03')"
page d3 PaymentGateway/SendData.aspx
check "SendData.aspx shows the signed-in user" 'User: RAVI03'
page d3 Login.aspx
check "a remembered id is filled in and ticked" 'value="RAVI03"' 'chkRememberId" type="checkbox" name="ctl00$LoginUC1$chkRememberId" checked'
login d3 ANIL01 anil@123
html=$(cat $TMP/d3)
check "an unticked sign-in removes the cookie" '!RememberId'

login d4 ANIL01 anil@123
check "a second sign-in shows the force-login panel" 'divLogin" style="display:none;"' 'already logged in elsewhere' '!divForceLogin" style="display:none'
post d4 btnNo=No
check "No shows the login form again" 'divLogin">' 'divForceLogin" style="display:none'
login d4 ANIL01 anil@123
post d4 btnYes=Yes
check "Yes signs in with force" "OpenWindow('PaymentGateway/SendData.aspx','hMainANIL01')"

echo "$pass passed, $fail failed"
[ $fail = 0 ]
