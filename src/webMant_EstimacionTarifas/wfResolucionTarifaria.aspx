<%@ Page Language="C#" AutoEventWireup="true" Inherits="webResolucion.webTarifaria" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>Resoluciones tarifarias</title></head>
<body>
    <form id="frmResoluciones" runat="server">
        <h1>Resoluciones tarifarias</h1>
        <p>
            <asp:Label ID="lblValidaTipoResolucion" runat="server" Text="*" ForeColor="White" /> Tipo:
            <asp:DropDownList ID="dpdTipo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdTipo_SelectedIndexChanged">
                <asp:ListItem Text="" Value="" />
                <asp:ListItem Text="Tarifas de acueducto y alcantarillado" Value="DORRIMEX" />
                <asp:ListItem Text="Tarifa de hidrantes" Value="HID" />
            </asp:DropDownList>
        </p>
        <p>
            <asp:Label ID="lblValidaDescripcion" runat="server" Text="*" ForeColor="White" /> Descripción:
            <asp:TextBox ID="txtDescripcion" runat="server" ReadOnly="true" />
        </p>
        <p>
            <asp:Label ID="lblValidaFecha" runat="server" Text="*" ForeColor="White" /> Fecha:
            <asp:TextBox ID="txtFecha" runat="server" ReadOnly="true" />
            <asp:ImageButton ID="imgFecha" runat="server" ImageUrl="~/Imagenes/blanco.png" AlternateText="Calendario" Visible="false" OnClick="imgFecha_Click" />
            <asp:Calendar ID="cldrFecha" runat="server" Visible="false" OnSelectionChanged="cldrFecha_Change" />
        </p>
        <p>
            <asp:LinkButton ID="linkNuevo" runat="server" Text="Nueva" OnClick="linkNuevo_Click" />
            <asp:LinkButton ID="linkEditar" runat="server" Text="Editar" OnClick="linkEditar_Click" />
        </p>
        <asp:Panel ID="pEstado" runat="server" Visible="false">
            <asp:Image ID="Image1" runat="server" ImageUrl="~/Imagenes/blanco.png" AlternateText="Estado" />
            <asp:Label ID="lblerror" runat="server" />
        </asp:Panel>
        <p>
            <asp:Button ID="btnGuardar" runat="server" Text="Guardar" OnClick="btnGuardar_Click" />
            <asp:Button ID="btnCancelar" runat="server" Text="Cancelar" OnClick="btnCancelar_Click" />
            <asp:Button ID="btnMenu" runat="server" Text="Menú" OnClick="btnMenu_Click" />
        </p>
    </form>
</body>
</html>
