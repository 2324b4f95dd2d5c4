namespace webCategoria
{
    public partial class webTarifas
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmCategorias;

        protected global::System.Web.UI.WebControls.Label lblDescripResol;

        protected global::System.Web.UI.WebControls.GridView dgvCategoria;

        protected global::System.Web.UI.WebControls.Panel pEstado;

        protected global::System.Web.UI.WebControls.Image Image1;

        protected global::System.Web.UI.WebControls.Label lblerror;

        protected global::System.Web.UI.WebControls.Button btnMenu;
    }
}
