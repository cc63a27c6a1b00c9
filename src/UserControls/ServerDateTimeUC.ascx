<%@ Control Language="C#" Inherits="UserControls_ServerDateTimeUC" %>
<span>Server time: <%= System.DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") %></span>
