<%@ Page Language="C#" AutoEventWireup="true" Inherits="webTarifa.webHidrantes" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>Tarifa de hidrantes</title></head>
<body>
    <form id="frmHidrantes" runat="server">
        <h1>Tarifa de hidrantes</h1>
        <p><asp:Label ID="lblDescripResol" runat="server" /></p>
        <asp:GridView ID="dgvHidrantes" runat="server" AutoGenerateColumns="false"
            OnRowEditing="dgvHidrantes_EditarRegistro" OnRowUpdating="dgvHidrantes_GuardarRegistro"
            OnRowCancelingEdit="dgvHidrantes_CancelarEdicion">
            <Columns>
                <asp:TemplateField HeaderText="Monto">
                    <ItemTemplate><%# Eval("MONTOHIDRANTE") %></ItemTemplate>
                    <EditItemTemplate><asp:TextBox ID="txtMonto" runat="server" Text='<%# Eval("MONTOHIDRANTE") %>' /></EditItemTemplate>
                </asp:TemplateField>
                <asp:CommandField ShowEditButton="true" EditText="Editar" UpdateText="Actualizar" CancelText="Cancelar" />
            </Columns>
        </asp:GridView>
        <p><asp:LinkButton ID="linkNuevo" runat="server" Text="Nuevo monto" Visible="false" OnClick="linkNuevo_Click" /></p>
        <asp:Panel ID="pEstado" runat="server" Visible="false">
            <asp:Image ID="Image1" runat="server" ImageUrl="~/Imagenes/blanco.png" AlternateText="Estado" />
            <asp:Label ID="lblerror" runat="server" />
        </asp:Panel>
        <p>
            <asp:Button ID="btnGuardar" runat="server" Text="Guardar" OnClick="btnEnviar_Click" />
            <asp:Button ID="btnCancelar" runat="server" Text="Cancelar" OnClick="btnCancelar_Click" />
            <asp:Button ID="btnMenu" runat="server" Text="Menú" OnClick="btnMenu_Click" />
        </p>
    </form>
</body>
</html>
