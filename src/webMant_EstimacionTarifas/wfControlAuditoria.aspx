<%@ Page Language="C#" AutoEventWireup="true" Inherits="webControl.webAuditoria" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>Control de auditoría</title></head>
<body>
    <form id="frmAuditoria" runat="server">
        <h1>Control de auditoría</h1>
        <p>
            <asp:Label ID="lblValidaUsuario" runat="server" Text="*" ForeColor="White" /> Usuario:
            <asp:TextBox ID="txtUsuario" runat="server" />
            <asp:Label ID="lblValidaMes" runat="server" Text="*" ForeColor="White" /> Mes:
            <asp:DropDownList ID="dpdMes" runat="server" />
            <asp:Label ID="lblValidaAnno" runat="server" Text="*" ForeColor="White" /> Año:
            <asp:DropDownList ID="dpdAnno" runat="server" />
            <asp:Button ID="btnConsultar" runat="server" Text="Consultar" OnClick="btnConsultar_Click" />
        </p>
        <asp:ValidationSummary ID="VS1" runat="server" />
        <asp:GridView ID="dgvAuditoria" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="5"
            OnPageIndexChanging="dgvAuditoria_Paginacion">
            <Columns>
                <asp:BoundField DataField="USUARIO" HeaderText="Usuario" />
                <asp:BoundField DataField="PROCESO" HeaderText="Proceso" />
                <asp:BoundField DataField="EVENTO" HeaderText="Evento" />
                <asp:BoundField DataField="REGISTRO" HeaderText="Registro" />
                <asp:BoundField DataField="FECHA" HeaderText="Fecha y hora" />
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
