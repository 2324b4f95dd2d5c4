/*
 * Shows the current Acueducto and Alcantarillado tariffs in one grid and redirects to the other
 * tariff maintenance pages. On the first GET it fetches both tariff DataSets from the SQL web
 * service into the Application store, which every session shares. The two view buttons then rebind
 * the grid from that store without calling the service again. Each request also asks the portal
 * service for the web user, and the session keeps only the first value.
 */
using System;
using System.Data;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Client;
using System.Configuration;
using System.Data.SqlClient;
using System.Security;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace webMantenimiento
{
    public partial class webTarifario : System.Web.UI.Page
    {
        webMant_EstimacionTarifas.wsSQL.ServiceSoapClient ws = new webMant_EstimacionTarifas.wsSQL.ServiceSoapClient();
        protected string strSitio = System.Configuration.ConfigurationManager.AppSettings["sps_Site"];
        protected string strLista = System.Configuration.ConfigurationManager.AppSettings["sps_List"];
        webMant_EstimacionTarifas.wsSPS.wsPortalDorriMexSoapClient wssh = new webMant_EstimacionTarifas.wsSPS.wsPortalDorriMexSoapClient("wsPortalDorriMexSoap");
        /// <summary>
        /// Holds whichever tariff DataSet is bound at the moment; each bind reassigns it from the
        /// Application store.
        /// </summary>
        public DataSet dst = new DataSet();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // These lines must run before ConsultarTarifas, which reads the key they fill.
                // Because the store is application-wide, each first load replaces the copy that
                // every session reads.
                Application["_dstAcdt"] = ws.wmGetAcueducto();
                Application["_dstAlctd"] = ws.wmGetAlcantarillado();
                ConsultarTarifas();
            }
            // This call sits outside the IsPostBack check, so the service is asked on every
            // request, but UsuarioDorriMex writes to the session only while _Usuario is still
            // empty.
            UsuarioDorriMex();
        }
        private void ConsultarTarifas()
        {
            try
            {
                pEstado.Visible = false;
                lblTarifa.Text = "Tarifas vigentes: Acueducto";
                // If the key holds no DataSet, the as cast gives null and Tables[0] throws. A
                // DataSet with no tables also throws at Tables[0]. Either way the catch shows the
                // error panel.
                dst = Application["_dstAcdt"] as DataSet;
                dgvTarifas.DataSource = dst.Tables[0];
                dgvTarifas.DataBind();
            }
            catch
            {
                lblerror.Text = "| No se puede obtener las tarifas, verifique...";
                pEstado.Visible = true;
            }
        }
        protected void UsuarioDorriMex()
        {
            string User = wssh.UsuarioWeb(strSitio, strLista);
            if ((string)Session["_Usuario"] == string.Empty) { Session["_Usuario"] = User; }

        }
        protected void btnVerAcueductos_Click(object sender, EventArgs e)
        {
            try
            {
                lblTarifa.Text = "Tarifas vigentes: Acueducto";
                dst = Application["_dstAcdt"] as DataSet;

                dgvTarifas.DataSource = dst.Tables[0];
                dgvTarifas.DataBind();
            }
            catch
            {
                lblerror.Text = "| No se puede obtener las tarifas, verifique...";
                pEstado.Visible = true;
            }
        }
        protected void btnVerAlcantarillados_Click(object sender, EventArgs e)
        {
            try
            {
                lblTarifa.Text = "Tarifas vigentes: Alcantarillado";
                // Follows the same flow as the Acueducto button but binds the Alcantarillado
                // DataSet stored on first load.
                dst = Application["_dstAlctd"] as DataSet;
                dgvTarifas.DataSource = dst.Tables[0];
                dgvTarifas.DataBind();

            }
            catch
            {
                lblerror.Text = "| No se puede obtener las tarifas, verifique...";
                pEstado.Visible = true;
            }
        }
        protected void btnBloquesConsumo_Click(object sender, EventArgs e)
        {
            // Each navigation button only redirects. Response.Redirect ends the current response,
            // so nothing else runs for this request.
            Response.Redirect("wfBloquesConsumo.aspx");
        }
        protected void btnCatTarifas_Click(object sender, EventArgs e)
        {
            Response.Redirect("wfCategoriaTarifas.aspx");
        }
        protected void btnMontosTarifarios_Click(object sender, EventArgs e)
        {
            Response.Redirect("wfMontosTarifarios.aspx");
        }
        protected void btnHidrantes_Click(object sender, EventArgs e)
        {
            Response.Redirect("wfTarifaHidrantes.aspx");
        }
        protected void btnResoluciones_Click(object sender, EventArgs e)
        {
            Response.Redirect("wfResolucionTarifaria.aspx");
        }
        protected void btnAuditoria_Click(object sender, EventArgs e)
        {
            Response.Redirect("wfControlAuditoria.aspx");
        }
    }
}
