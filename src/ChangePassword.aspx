<%@ Page Language="C#" %>
<html><body><h1>Change password</h1><p><%= HttpUtility.HtmlEncode(Request.QueryString["Message"]) %></p></body></html>
