/*
 * Shows the tariff categories and the current resolution heading on a read-only page. On the first
 * request it loads the resolution text, binds the category grid from the SQL web service, and
 * caches a second category fetch and a cancel-mode flag in application state, which every user
 * shares. On every request, including postbacks, it resolves the web user into session. A failure
 * in either load shows a message in the status panel instead of throwing.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using webMant_EstimacionTarifas.wsSPS;

namespace webCategoria
{
    public partial class webTarifas : System.Web.UI.Page
    {
        /// <summary>
        /// Both SOAP clients are created with each page instance, so every request builds new ones;
        /// ws supplies the data and wssh resolves the user.
        /// </summary>
        webMant_EstimacionTarifas.wsSQL.ServiceSoapClient ws = new webMant_EstimacionTarifas.wsSQL.ServiceSoapClient();
        wsPortalDorriMexSoapClient wssh = new wsPortalDorriMexSoapClient("wsPortalDorriMexSoap");
        protected string strSitio = System.Configuration.ConfigurationManager.AppSettings["sps_Site"];
        protected string strLista = System.Configuration.ConfigurationManager.AppSettings["sps_List"];
        public System.Data.DataSet ds = new System.Data.DataSet();
        public System.Data.DataSet dst = new System.Data.DataSet();

        private DataSet _dstResolucion = new DataSet();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.ObtieneResolucion();
                this.ConsultarCategorias();

                // Application state is shared by all sessions, so each first load by any user
                // replaces this cached category set.
                Application["_dstCategoria"] = ws.wmGetCategoria();

                Application["_modoCancCategoria"] = 1;
            }
            UsuarioDorriMex();
        }

        /// <summary>
        /// carga las categorias del WS
        /// </summary>
        private void ConsultarCategorias()
        {
            try
            {
                ds = ws.wmGetCategoria();
                dgvCategoria.DataSource = ds.Tables[0];
                dgvCategoria.DataBind();
            }
            catch (Exception exc)
            {
                lblerror.Text = "| No se puede obtener las categorias tarifarias, verifique...";
                pEstado.Visible = true;
            }
        }

        /// <summary>
        /// Metodo que obtiene las resoluciones
        /// </summary>
        private void ObtieneResolucion()
        {
            try
            {
                // Hides the status panel before loading, so it only shows when a load fails;
                // ConsultarCategorias runs next and can show it again.
                pEstado.Visible = false;

                _dstResolucion = ws.wmGetResolucion();

                DateTime fechaResolucion;
                foreach (DataRow drw in _dstResolucion.Tables[0].Rows)
                {
                    // Only the first row whose type matches the literal sets the label; with no
                    // match the label keeps its previous text.
                    if (drw["TIPORESOLUCION"].ToString() == "DORRIMEX")
                    {
                        fechaResolucion = Convert.ToDateTime(drw["FECHARESOLUCION"].ToString());
                        // Day, full month name and year are formatted with the thread's current
                        // culture, so the month name follows the server culture.
                        lblDescripResol.Text = "Resolución " + drw["DESCRIPCIONRESOLUCION"].ToString() + " del día " + fechaResolucion.ToString("dd") + " de " + fechaResolucion.ToString("MMMM") + " del " + fechaResolucion.ToString("yyyy");
                        break;
                    }
                }
            }
            catch (Exception exc)
            {
                lblerror.Text = "| No se puede obtener la resolución, verifique...";
                pEstado.Visible = true;
            }
        }
        protected void UsuarioDorriMex()
        {
            string Usuario = wssh.UsuarioWeb(strSitio, strLista);

            // The user is written only when the session value is an empty string; a missing entry
            // is null, does not match, and stays unset.
            if ((string)Session["_Usuario"] == String.Empty)
            {
                Session["_Usuario"] = Usuario;
            }
        }

        /// <summary>
        /// Define el botón de redireccion a la página principal
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnMenu_Click(object sender, EventArgs e)
        {
            Response.Redirect("wfMantenimiento.aspx");
        }
    }
}
