/*
 * Lets a user query audit records by user name, month and year, and page through them in a grid.
 * The first request fills the year and month dropdowns, each with an empty-valued placeholder at
 * index 0, and every request resolves the web user into session. The query button runs Validador,
 * which marks missing fields, and only then ConsultarAuditoria, which calls the SQL web service
 * and binds the result. Paging repeats the query because the result set lives in a field that is
 * rebuilt on each request.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Configuration;
using webMant_EstimacionTarifas.wsSPS;

namespace webControl
{
    public partial class webAuditoria : System.Web.UI.Page
    {
        webMant_EstimacionTarifas.wsSQL.ServiceSoapClient ws = new webMant_EstimacionTarifas.wsSQL.ServiceSoapClient();
        wsPortalDorriMexSoapClient wssh = new wsPortalDorriMexSoapClient("wsPortalDorriMexSoap");
        protected string strSitio = System.Configuration.ConfigurationManager.AppSettings["sps_Site"];
        protected string strLista = System.Configuration.ConfigurationManager.AppSettings["sps_List"];
        public System.Data.DataSet ds = new System.Data.DataSet();
        /// <summary>
        /// Month names in calendar order; once the placeholder is inserted at index 0, each name's
        /// index equals its month number, Enero 1 through Diciembre 12.
        /// </summary>
        private List<string> strMes = new List<string>() { "Enero", "Febrero", "Marzo", "Abril", "Mayo", "Junio", "Julio", "Agosto", "Setiembre", "Octubre", "Noviembre", "Diciembre" };

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.CargarFechas();
                this.CargarMeses();
            }
            UsuarioDorriMex();
        }

        /// <summary>
        /// carga los años del combo
        /// </summary>
        private void CargarFechas()
        {
            int anno = DateTime.Today.Year;
            // Years run from this fixed start through the current year inclusive, so the list
            // grows by one entry each new year.
            int inicio = 2014;

            dpdAnno.Items.Clear();

            for (int i = inicio; i <= anno; i++)
            {
                dpdAnno.Items.Add(i.ToString());
            }
            // Inserted after the loop so the placeholder sits at index 0 with an empty value,
            // which Validador treats as no selection.
            dpdAnno.Items.Insert(0, new System.Web.UI.WebControls.ListItem("Seleccione una opción", ""));
        }

        /// <summary>
        /// carga los meses del combo
        /// </summary>
        private void CargarMeses()
        {
            dpdMes.Items.Clear();

            foreach (var mes in strMes)
            {
                dpdMes.Items.Add(mes);
            }
            dpdMes.Items.Insert(0, new System.Web.UI.WebControls.ListItem("Seleccione una opción", ""));
        }
        protected void UsuarioDorriMex()
        {
            string Usuario = wssh.UsuarioWeb(strSitio, strLista);

            // Only an empty-string session value is replaced; a null entry is left as it is.
            if ((string)Session["_Usuario"] == String.Empty)
            {
                Session["_Usuario"] = Usuario;
            }
        }

        protected void btnConsultar_Click(object sender, EventArgs e)
        {
            if (this.Validador())
            {
                this.ConsultarAuditoria(); //Carga los datos al grid
            }
        }

        /// <summary>
        /// validación de las consultas
        /// </summary>
        /// <returns></returns>
        private bool Validador()
        {
            bool respuesta = true;
            // Every check runs before returning, so all three labels are recolored in one pass
            // rather than only the first missing field.
            bool validaMarca = false;

            if (txtUsuario.Text.Trim() == string.Empty)
            {
                // The amber color flags a missing field; white resets a label that was flagged on
                // an earlier postback.
                lblValidaUsuario.ForeColor = System.Drawing.Color.FromArgb(245, 202, 0);
                validaMarca = true;
            }
            else
            {
                lblValidaUsuario.ForeColor = System.Drawing.Color.White;
            }

            // SelectedIndex 0 is the placeholder and -1 means no selection, so both count as
            // missing.
            if (dpdMes.SelectedIndex <= 0)
            {
                lblValidaMes.ForeColor = System.Drawing.Color.FromArgb(245, 202, 0);
                validaMarca = true;
            }
            else
            {
                lblValidaMes.ForeColor = System.Drawing.Color.White;
            }

            if (dpdAnno.SelectedIndex <= 0)
            {
                lblValidaAnno.ForeColor = System.Drawing.Color.FromArgb(245, 202, 0);
                validaMarca = true;
            }
            else
            {
                lblValidaAnno.ForeColor = System.Drawing.Color.White;
            }

            if (validaMarca)
                respuesta = false;

            return respuesta;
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

        /// <summary>
        /// Funcion para el control de la paginación del grid de los registros de auditoria
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void dgvAuditoria_Paginacion(object sender, GridViewPageEventArgs e)
        {
            try
            {
                pEstado.Visible = false;
                // The data set is not kept between requests, so the query is rerun before the new
                // page index is applied and the grid is rebound.
                this.ConsultarAuditoria();
                dgvAuditoria.PageIndex = e.NewPageIndex;
                dgvAuditoria.DataBind();
            }
            catch (Exception exc)
            {
                lblerror.Text = "| No se puede procesar la paginación de los registros, verifique...";
                pEstado.Visible = true;
            }
        }

        /// <summary>
        /// Lectura de datos y carga al grid
        /// </summary>
        private void ConsultarAuditoria()
        {
            string auxUsuario = txtUsuario.Text;
            // The index doubles as the month number because of the placeholder at 0: picking Marzo
            // gives 3.
            int auxMes = dpdMes.SelectedIndex;
            // The conversion sits outside the try, so the empty placeholder value throws to the
            // caller; the button path validates first and the paging handler catches it.
            int auxAnno = System.Convert.ToInt32(dpdAnno.SelectedValue);

            try
            {
                pEstado.Visible = false;
                ds = ws.wmGetAuditoria(auxUsuario, auxMes, auxAnno);
                dgvAuditoria.DataSource = ds.Tables[0];
                dgvAuditoria.DataBind();

                // An empty result still binds, which clears the grid, and then shows a no-matches
                // message.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    lblerror.Text = "| No existen coincidencias sobre la consulta, verifique...";
                    pEstado.Visible = true;
                }
            }
            catch (Exception exc)
            {
                lblerror.Text = "| No se puede procesar la consulta, verifique...";
                pEstado.Visible = true;
            }
        }
    }
}
