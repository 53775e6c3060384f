<%@ Page Language="C#" Inherits="ASP.MenuGroupSetting_addMenuGroup" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>Menu Group</title></head>
<body>
<form id="frmAddMenuGroup" runat="server">
  <h3><asp:Label ID="Label1" runat="server" /></h3>
  <p><asp:Label ID="Label2" runat="server" /> <asp:TextBox ID="txtMenuGroupID" runat="server" /></p>
  <p><asp:Label ID="Label3" runat="server" /> <asp:TextBox ID="txtNameDefault" runat="server" /></p>
  <p><asp:Label ID="Label4" runat="server" /> <asp:TextBox ID="txtName1" runat="server" /></p>
  <p><asp:Label ID="Label5" runat="server" /> <asp:TextBox ID="txtName2" runat="server" /></p>
  <p><asp:Label ID="Label6" runat="server" /> <asp:DropDownList ID="ddListMenuGroupType" runat="server" /></p>
  <p><asp:Label ID="Label7" runat="server" /> <asp:TextBox ID="txtGroupOrder" runat="server" /></p>
  <p><asp:Button ID="btnSubmit" runat="server" OnClick="btnSubmit_Click" />
    <input type="button" id="btnCancel" runat="server" onclick="history.back();" /></p>
  <div id="previousPage" runat="server"></div>
</form>
</body>
</html>
