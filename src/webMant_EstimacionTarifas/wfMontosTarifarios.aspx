<%@ Page Language="C#" AutoEventWireup="true" Inherits="webMontos.webTarifarios" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>Montos tarifarios</title></head>
<body>
    <form id="frmMontos" runat="server">
        <h1>Montos tarifarios</h1>
        <p><asp:Label ID="lblDescripResol" runat="server" /></p>
        <p>Categoría: <asp:DropDownList ID="dpdCategorias" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdCategorias_SelectedIndexChanged" /></p>
        <asp:GridView ID="dgvConsumoxCat" runat="server" AutoGenerateColumns="false"
            OnRowEditing="dgvConsumoxCat_EditarRegistro" OnRowUpdating="dgvConsumoxCat_GuardarRegistro"
            OnRowCancelingEdit="dgvConsumoxCat_CancelarEdicion">
            <Columns>
                <asp:BoundField DataField="NOMBRECATEGORIA" HeaderText="Categoría" ReadOnly="true" />
                <asp:TemplateField HeaderText="Bloque de consumo">
                    <ItemTemplate><%# Eval("NOMBREBLOQUECONSUMO") %></ItemTemplate>
                    <EditItemTemplate><asp:DropDownList ID="dpdBloque" runat="server" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Monto acueducto">
                    <ItemTemplate><%# Eval("MONTOACUEDUCTO") %></ItemTemplate>
                    <EditItemTemplate><asp:TextBox ID="txtMontoAcudt" runat="server" Text='<%# Eval("MONTOACUEDUCTO") %>' /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Monto alcantarillado">
                    <ItemTemplate><%# Eval("MONTOALCANTARILLADO") %></ItemTemplate>
                    <EditItemTemplate><asp:TextBox ID="txtMontoAlctd" runat="server" Text='<%# Eval("MONTOALCANTARILLADO") %>' /></EditItemTemplate>
                </asp:TemplateField>
                <asp:CommandField ShowEditButton="true" EditText="Editar" UpdateText="Actualizar" CancelText="Cancelar" />
            </Columns>
        </asp:GridView>
        <p><asp:LinkButton ID="linkNuevo" runat="server" Text="Nuevo monto" OnClick="linkNuevo_Click" /></p>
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
