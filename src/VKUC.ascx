<%@ Control Language="C#" Inherits="VKUC" %>
<div id="divVK" style="display:none">
<% foreach (char chrKey in "1234567890qwertyuiopasdfghjklzxcvbnm@#$_.") { %>
    <input type="button" value="<%= chrKey %>" onclick="VKType(this.value);" />
<% } %>
</div>
