<%@ Page Language="C#" %>
<html><body><h1>Mobile trading</h1><p>User: <%= HttpUtility.HtmlEncode(Request.Form["ctl00$LoginUC1$txtClientId"]) %></p></body></html>
