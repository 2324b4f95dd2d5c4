<%@ Page Language="C#" AutoEventWireup="true" Inherits="webBloques.webConsumo" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>Bloques de consumo</title></head>
<body>
    <form id="frmBloques" runat="server">
        <h1>Bloques de consumo</h1>
        <p><asp:Label ID="lblDescripResol" runat="server" /></p>
        <asp:GridView ID="dgvBloqueConsumo" runat="server" AutoGenerateColumns="false"
            OnRowEditing="dgvBloqueConsumo_EditarRegistro" OnRowUpdating="dgvBloqueConsumo_GuardarRegistro"
            OnRowCancelingEdit="dgvBloqueConsumo_CancelarEdicion">
            <Columns>
                <asp:TemplateField HeaderText="Bloque">
                    <ItemTemplate><%# Eval("NOMBREBLOQUECONSUMO") %></ItemTemplate>
                    <EditItemTemplate><asp:TextBox ID="txtBloque" runat="server" Text='<%# Eval("NOMBREBLOQUECONSUMO") %>' /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Metros cúbicos">
                    <ItemTemplate><%# Eval("METROSBLOQUECONSUMO") %></ItemTemplate>
                    <EditItemTemplate><asp:TextBox ID="txtMetros" runat="server" Text='<%# Eval("METROSBLOQUECONSUMO") %>' /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Rango">
                    <ItemTemplate><%# Eval("RANGOBLOQUECONSUMO") %></ItemTemplate>
                    <EditItemTemplate><asp:TextBox ID="txtRango" runat="server" Text='<%# Eval("RANGOBLOQUECONSUMO") %>' /></EditItemTemplate>
                </asp:TemplateField>
                <asp:CommandField ShowEditButton="true" EditText="Editar" UpdateText="Actualizar" CancelText="Cancelar" />
            </Columns>
        </asp:GridView>
        <p><asp:LinkButton ID="linkNuevo" runat="server" Text="Nuevo bloque" OnClick="linkNuevo_Click" /></p>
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
