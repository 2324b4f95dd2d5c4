namespace webMantenimiento
{
    public partial class webTarifario
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmMantenimiento;
        protected global::System.Web.UI.WebControls.Button btnVerAcueductos;
        protected global::System.Web.UI.WebControls.Button btnVerAlcantarillados;
        protected global::System.Web.UI.WebControls.Label lblTarifa;
        protected global::System.Web.UI.WebControls.GridView dgvTarifas;
        protected global::System.Web.UI.WebControls.Button btnBloquesConsumo;
        protected global::System.Web.UI.WebControls.Button btnCatTarifas;
        protected global::System.Web.UI.WebControls.Button btnMontosTarifarios;
        protected global::System.Web.UI.WebControls.Button btnHidrantes;
        protected global::System.Web.UI.WebControls.Button btnResoluciones;
        protected global::System.Web.UI.WebControls.Button btnAuditoria;
        protected global::System.Web.UI.WebControls.Panel pEstado;
        protected global::System.Web.UI.WebControls.Image Image1;
        protected global::System.Web.UI.WebControls.Label lblerror;
    }
}
