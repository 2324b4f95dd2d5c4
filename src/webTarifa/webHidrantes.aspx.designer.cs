namespace webTarifa
{
    public partial class webHidrantes
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmHidrantes;
        protected global::System.Web.UI.WebControls.Label lblDescripResol;
        protected global::System.Web.UI.WebControls.GridView dgvHidrantes;
        protected global::System.Web.UI.WebControls.LinkButton linkNuevo;
        protected global::System.Web.UI.WebControls.Panel pEstado;
        protected global::System.Web.UI.WebControls.Image Image1;
        protected global::System.Web.UI.WebControls.Label lblerror;
        protected global::System.Web.UI.WebControls.Button btnGuardar;
        protected global::System.Web.UI.WebControls.Button btnCancelar;
        protected global::System.Web.UI.WebControls.Button btnMenu;
    }
}
