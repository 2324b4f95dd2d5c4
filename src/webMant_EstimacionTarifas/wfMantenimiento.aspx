<%@ Page Language="C#" AutoEventWireup="true" Inherits="webMantenimiento.webTarifario" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>Mantenimiento de tarifas</title></head>
<body>
    <form id="frmMantenimiento" runat="server">
        <h1>Mantenimiento de tarifas</h1>
        <asp:Button ID="btnVerAcueductos" runat="server" Text="Acueducto" OnClick="btnVerAcueductos_Click" />
        <asp:Button ID="btnVerAlcantarillados" runat="server" Text="Alcantarillado" OnClick="btnVerAlcantarillados_Click" />
        <h2><asp:Label ID="lblTarifa" runat="server" /></h2>
        <asp:GridView ID="dgvTarifas" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField DataField="NOMBRECATEGORIA" HeaderText="Categoría" />
                <asp:BoundField DataField="NOMBREBLOQUECONSUMO" HeaderText="Bloque de consumo" />
                <asp:BoundField DataField="MONTO" HeaderText="Monto" />
            </Columns>
        </asp:GridView>
        <p>
            <asp:Button ID="btnBloquesConsumo" runat="server" Text="Bloques de consumo" OnClick="btnBloquesConsumo_Click" />
            <asp:Button ID="btnCatTarifas" runat="server" Text="Categorías tarifarias" OnClick="btnCatTarifas_Click" />
            <asp:Button ID="btnMontosTarifarios" runat="server" Text="Montos tarifarios" OnClick="btnMontosTarifarios_Click" />
            <asp:Button ID="btnHidrantes" runat="server" Text="Tarifa de hidrantes" OnClick="btnHidrantes_Click" />
            <asp:Button ID="btnResoluciones" runat="server" Text="Resoluciones tarifarias" OnClick="btnResoluciones_Click" />
            <asp:Button ID="btnAuditoria" runat="server" Text="Control de auditoría" OnClick="btnAuditoria_Click" />
        </p>
        <asp:Panel ID="pEstado" runat="server" Visible="false">
            <asp:Image ID="Image1" runat="server" ImageUrl="~/Imagenes/blanco.png" AlternateText="Estado" />
            <asp:Label ID="lblerror" runat="server" />
        </asp:Panel>
    </form>
</body>
</html>
