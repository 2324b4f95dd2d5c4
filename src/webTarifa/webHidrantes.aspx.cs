/*
 * Maintains the Hidrantes tariff amount in an editable GridView and shows the HID resolution text
 * above it. The first load fetches the resolution and the Hidrantes DataSet from the SQL web
 * service, and keeps a separate copy of that DataSet in Session. The grid's edit, update and
 * cancel handlers change the session copy in place. Nuevo appends a blank row in edit mode, and a
 * session mode flag tells cancel whether to delete that row. Guardar copies the amount from an
 * open edit row, looks up the user from a SharePoint list, sends the DataSet to the service and
 * reloads.
 */
using System;
using System.Data;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Client;
using System.Configuration;
using System.Data.SqlClient;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace webTarifa
{
    public partial class webHidrantes : System.Web.UI.Page
    {

        webMant_EstimacionTarifas.wsSQL.ServiceSoapClient ws = new webMant_EstimacionTarifas.wsSQL.ServiceSoapClient();
        protected string strSitio = System.Configuration.ConfigurationManager.AppSettings["sps_Site"];
            protected string strLista = System.Configuration.ConfigurationManager.AppSettings["sps_List"];
            protected string spSitio = System.Configuration.ConfigurationManager.AppSettings["sps_Sitio"];
        webMant_EstimacionTarifas.wsSPS.wsPortalDorriMexSoapClient wssh = new webMant_EstimacionTarifas.wsSPS.wsPortalDorriMexSoapClient("wsPortalDorriMexSoap");
        public DataSet ds = new DataSet();
        public DataSet dst = new DataSet();
			/// <summary>
			/// UsuarioWeb fills this during btnEnviar_Click, and wmSaveHidrante receives it. Each
			/// request creates a new page object, so it starts empty.
			/// </summary>
			private string _strspUser = string.Empty;
			/// <summary>
			/// ObtieneResolucion uses this only to find the HID row; it is not kept across
			/// postbacks.
			/// </summary>
			private DataSet _dstResolucion = new DataSet();


        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The grid is bound from one service call and the Session copy comes from a
                // separate call, so the handlers edit a DataSet distinct from the one first bound.
                ObtieneResolucion();
                ConsultarHidrante();
                Session["_dstHidrantes"] = ws.wmGetHidrante();
            }
        }
        private void ConsultarHidrante()
        {
            try
            {
                dgvHidrantes.EditIndex = -1;
                ds = ws.wmGetHidrante();
                dgvHidrantes.DataSource = ds.Tables[0];
                dgvHidrantes.DataBind();

                // linkNuevo is switched on only when the grid has no rows; otherwise it keeps the
                // visibility it already had.
                if (dgvHidrantes.Rows.Count == 0)
                {
                    linkNuevo.Visible = true;
                }
            }
            catch
            {
                lblerror.Text = "| No se puede obtener rubro de hidrantes, verifique...";
                pEstado.Visible = true;
            }
        }
        private void ObtieneResolucion()
        {
            try
            {
                _dstResolucion = ws.wmGetResolucion();

                foreach (DataRow dr in _dstResolucion.Tables[0].Rows)
                {
                    // The first row typed HID supplies the label text. With no such row, the label
                    // is left unchanged.
                    if (dr["TIPORESOLUCION"].ToString() == "HID")
                    {
                        DateTime _tFecha = Convert.ToDateTime(dr["FECHARESOLUCION"].ToString());
                        // Produces text of the form "Resolución X del día 07 de <month name> del
                        // <year>", taking the month name from the server's culture.
                        lblDescripResol.Text = "Resolución "+ dr["DESCRIPCIONRESOLUCION"].ToString() + " del día " +
                        _tFecha.ToString("dd") +" de "+_tFecha.ToString("MMMM") + " del " + _tFecha.ToString("yyyy");
                        break;
                    }
                }
            }
            catch
            {
                lblerror.Text = "| No se puede obtener la resolución, verifique...";
                pEstado.Visible = true;
            }
        }
			protected void UsuarioDorriMex()
			{
				string User = UsuarioWeb(spSitio, strLista);
				if ((string)Session["_Usuario"] == string.Empty) { Session["_Usuario"] = User; }

			}
			protected void btnEnviar_Click(object sender, EventArgs e)
        {
           // The user lookup runs first, so _strspUser is set by the time wmSaveHidrante is
           // called.
           UsuarioDorriMex();
		   GuardarTarifaHidrantes();
        }
        protected void btnCancelar_Click(object sender, EventArgs e)
        {
           pEstado.Visible = false;
            ConsultarHidrante();
            // Refetches both the grid data and the session copy, which discards unsaved rows and
            // edits.
            Session["_dstHidrantes"] = ws.wmGetHidrante();
        }
        protected void btnMenu_Click(object sender, EventArgs e)
        {
            Response.Redirect("wfMantenimiento.aspx");
        }
        protected void linkNuevo_Click(object sender, EventArgs e)
        {
            try
            {
                dst = Session["_dstHidrantes"] as DataSet;
                linkNuevo.Visible = false;
                // Mode 2 tells dgvHidrantes_CancelarEdicion that the row being edited is new and
                // must be removed on cancel.
                Session["_modoCancHidrantes"] = 2;

                // Rows.Add() with no arguments appends a row of nulls or column defaults.
                dst.Tables[0].Rows.Add();
                Session["_dstHidrantes"] = dst;

                dgvHidrantes.DataSource = dst.Tables[0];

                // Rows.Count is read before DataBind, so it is the old row count, which equals the
                // index of the appended row. With 2 rows shown, the new row gets index 2 and opens
                // in edit mode, as long as the grid shows every table row.
                dgvHidrantes.EditIndex = dgvHidrantes.Rows.Count;
                dgvHidrantes.DataBind();
            }
            catch
            {
                lblerror.Text = "| No se puede crear un nuevo registro, verifique...";
                pEstado.Visible = true;
            }

        }
        protected void dgvHidrantes_GuardarRegistro(object sender, GridViewUpdateEventArgs e)
        {

            int _nIndex = e.RowIndex;

            try
            {
                pEstado.Visible = false;
                dst = Session["_dstHidrantes"] as DataSet;

                // The event's grid row index is also used as the DataTable row index. This works
                // as long as the grid lists the table rows in order.
                TextBox txtMonto = (TextBox)dgvHidrantes.Rows[_nIndex].FindControl("txtMonto");

                if (txtMonto.Text == string.Empty)
                {
                    lblerror.Text = "| No se permite campos vacios...";
                    pEstado.Visible = true;
                    txtMonto.Focus();
                    return;
                }
                // Assigning the text lets the DataTable convert it to column 1's type. A value
                // that cannot be converted throws, and the catch shows the error.
                dst.Tables[0].Rows[_nIndex][1] = txtMonto.Text;
                dst.Tables[0].AcceptChanges();
                Session["_dstHidrantes"] = dst;

                dgvHidrantes.EditIndex = -1;
                dgvHidrantes.DataSource = dst.Tables[0];
                dgvHidrantes.DataBind();
                // Returns to mode 1 once the row holds a value, so a later cancel only leaves edit
                // mode.
                Session["_modoCancHidrantes"] = 1;
            }
            catch
            {
                lblerror.Text = "| No se puede guardar los cambios, verifique...";
                pEstado.Visible = true;
            }

        }
        protected void dgvHidrantes_EditarRegistro(object sender, GridViewEditEventArgs e)
        {

            try
            {
                dgvHidrantes.EditIndex = -1;
                pEstado.Visible = false;
                dgvHidrantes.EditIndex = e.NewEditIndex;
                dst = Session["_dstHidrantes"] as DataSet;
                dgvHidrantes.DataSource = dst.Tables[0];
                dgvHidrantes.DataBind();

            }
            catch
            {
                lblerror.Text = "| No se puede editar el registro actual, verifique...";
                pEstado.Visible = true;
            }

        }
        protected void dgvHidrantes_CancelarEdicion(object sender, GridViewCancelEditEventArgs e)
        {

            pEstado.Visible = false;

            // Convert.ToInt32 turns a missing session key into 0, which takes the delete branch
            // just like mode 2.
            int _modo = Convert.ToInt32(Session["_modoCancHidrantes"]);
            dst = Session["_dstHidrantes"] as DataSet;

            if (_modo == 1) { dgvHidrantes.EditIndex = -1; }
            else
            {
                // Grid row count minus one picks the table row to delete: with 3 grid rows, table
                // row 2 goes.
                int _nUltRow = dgvHidrantes.Rows.Count - 1;
                // Deleting a row in the Added state removes it from the table at once, so the
                // rebind below no longer shows it.
                dst.Tables[0].Rows[_nUltRow].Delete();
                linkNuevo.Visible = true;
            }

            dgvHidrantes.DataSource = dst.Tables[0];
            dgvHidrantes.DataBind();
            Session["_modoCancHidrantes"] = 1;
        }
        protected void GuardarTarifaHidrantes()
        {

            try
            {
                pEstado.Visible = false;
                dst = Session["_dstHidrantes"] as DataSet;

                // An empty table is refused before anything is sent.
                if (dst.Tables[0].Rows.Count == 0)
                {
                    lblerror.Text = "| No se permite campos vacios...";
                    pEstado.Visible = true;
                    return;
                }

                // When a row is open for editing, the amount is read from grid row 0 into table
                // row 0. FindControl finds txtMonto only in a row rendered in edit mode; if it
                // finds nothing, the null access lands in the catch.
                if (dgvHidrantes.EditIndex >= 0)
                {

				TextBox txtMonto = (TextBox)dgvHidrantes.Rows[0].FindControl("txtMonto");

                if (txtMonto.Text == string.Empty)
                {
                    lblerror.Text = "| No se permite campos vacios...";
                    pEstado.Visible = true;
                    txtMonto.Focus();
                    return;
                }
                    dst.Tables[0].Rows[0][1] = txtMonto.Text;
                    dst.Tables[0].AcceptChanges();

                }
            // The DataSet is sent with _strspUser, which is empty when the list lookup found
            // nothing or failed.
            ws.wmSaveHidrante(dst, _strspUser);



                Session["_modoCancHidrantes"] = 1;
                // ConsultarHidrante rebinds the grid with EditIndex -1 from a fresh fetch. The
                // next line refreshes the session copy that the handlers use.
                ConsultarHidrante();
            Session["_dstHidrantes"] = ws.wmGetHidrante();

            }
            catch
            {
                lblerror.Text = "| No se puede guardar el registro, verifique...";
                pEstado.Visible = true;
            }
        }
        /// <summary>
        /// Works like the lookup in webTarifaria: it returns the Usuario field of the first list
        /// item and deletes that item, so each successful call consumes one entry.
        /// </summary>
        public string UsuarioWeb(string strSite, string strList)
        {
            try
            {
                using (ClientContext context = new ClientContext(strSite))
                {
                    context.Credentials = new System.Net.NetworkCredential(ConfigurationManager.AppSettings["sps_Usuario"], ConfigurationManager.AppSettings["sps_Clave"]);

                    List oList = context.Web.Lists.GetByTitle(strList);
                    CamlQuery camlQuery = CamlQuery.CreateAllItemsQuery(1);
                    Microsoft.SharePoint.Client.ListItemCollection listItems = oList.GetItems(camlQuery);
                    context.Load(listItems);
                    context.ExecuteQuery();
                    foreach (Microsoft.SharePoint.Client.ListItem oListItem in listItems)
                    {
                        _strspUser = oListItem["Usuario"].ToString();

                        oListItem.DeleteObject();
                        context.ExecuteQuery();
                        break;
                    }
                }

            }
            catch
            {
                _strspUser = string.Empty;
            }
            return _strspUser;
        }
    }
}
