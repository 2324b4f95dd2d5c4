namespace webResolucion
{
    public partial class webTarifaria
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmResoluciones;
        protected global::System.Web.UI.WebControls.Label lblValidaTipoResolucion;
        protected global::System.Web.UI.WebControls.DropDownList dpdTipo;
        protected global::System.Web.UI.WebControls.Label lblValidaDescripcion;
        protected global::System.Web.UI.WebControls.TextBox txtDescripcion;
        protected global::System.Web.UI.WebControls.Label lblValidaFecha;
        protected global::System.Web.UI.WebControls.TextBox txtFecha;
        protected global::System.Web.UI.WebControls.ImageButton imgFecha;
        protected global::System.Web.UI.WebControls.Calendar cldrFecha;
        protected global::System.Web.UI.WebControls.LinkButton linkNuevo;
        protected global::System.Web.UI.WebControls.LinkButton linkEditar;
        protected global::System.Web.UI.WebControls.Panel pEstado;
        protected global::System.Web.UI.WebControls.Image Image1;
        protected global::System.Web.UI.WebControls.Label lblerror;
        protected global::System.Web.UI.WebControls.Button btnGuardar;
        protected global::System.Web.UI.WebControls.Button btnCancelar;
        protected global::System.Web.UI.WebControls.Button btnMenu;
    }
}
