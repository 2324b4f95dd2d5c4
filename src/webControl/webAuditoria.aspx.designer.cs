namespace webControl
{
    public partial class webAuditoria
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmAuditoria;

        protected global::System.Web.UI.WebControls.Label lblValidaUsuario;

        protected global::System.Web.UI.WebControls.TextBox txtUsuario;

        protected global::System.Web.UI.WebControls.Label lblValidaMes;

        protected global::System.Web.UI.WebControls.DropDownList dpdMes;

        protected global::System.Web.UI.WebControls.Label lblValidaAnno;

        protected global::System.Web.UI.WebControls.DropDownList dpdAnno;

        protected global::System.Web.UI.WebControls.ValidationSummary VS1;

        protected global::System.Web.UI.WebControls.Button btnConsultar;

        protected global::System.Web.UI.WebControls.GridView dgvAuditoria;

        protected global::System.Web.UI.WebControls.Panel pEstado;

        protected global::System.Web.UI.WebControls.Image Image1;

        protected global::System.Web.UI.WebControls.Label lblerror;

        protected global::System.Web.UI.WebControls.Button btnMenu;
    }
}
