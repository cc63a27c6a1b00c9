<%@ Page Language="C#" %>
<html><body><h1>Payment gateway</h1><p>User: <%= HttpUtility.HtmlEncode(FT.TradingBL.SessionManager.GetLoggedinUser.UserCode) %></p></body></html>
