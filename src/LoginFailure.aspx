<%@ Page Language="C#" %>
<html><body><h1>Login help</h1><p>Forgotten passwords and login problems: call the help desk.</p></body></html>
