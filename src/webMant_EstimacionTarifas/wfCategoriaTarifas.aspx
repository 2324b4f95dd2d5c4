<%@ Page Language="C#" AutoEventWireup="true" Inherits="webCategoria.webTarifas" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>Categorías tarifarias</title></head>
<body>
    <form id="frmCategorias" runat="server">
        <h1>Categorías tarifarias</h1>
        <p><asp:Label ID="lblDescripResol" runat="server" /></p>
        <asp:GridView ID="dgvCategoria" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField DataField="NOMBRECATEGORIA" HeaderText="Categoría" />
                <asp:BoundField DataField="DESCRIPCIONCATEGORIA" HeaderText="Descripción" />
            </Columns>
        </asp:GridView>
        <asp:Panel ID="pEstado" runat="server" Visible="false">
            <asp:Image ID="Image1" runat="server" ImageUrl="~/Imagenes/blanco.png" AlternateText="Estado" />
            <asp:Label ID="lblerror" runat="server" />
        </asp:Panel>
        <p><asp:Button ID="btnMenu" runat="server" Text="Menú" OnClick="btnMenu_Click" /></p>
    </form>
</body>
</html>
