/*
 * Lets a user view, create and edit tariff resolutions, one per type chosen in a drop-down. The
 * first GET fetches the resolution DataSet from the SQL web service and caches it in Session, and
 * every handler works on that cached copy. Choosing a type copies that type's description and date
 * into the text boxes, and Nuevo or Editar unlocks the fields. Guardar validates the inputs, looks
 * up the user from a SharePoint list, writes the fields into the cached DataSet, sends it with
 * that user, then reloads and relocks the form. Cancelar drops edits by reloading from the
 * service.
 */
using System;
using System.Data;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Client;
using System.Configuration;
using System.Data.SqlClient;
using System.Net;
using System.Security;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Cryptography;

namespace webResolucion
{
    public partial class webTarifaria : System.Web.UI.Page
    {

        webMant_EstimacionTarifas.wsSQL.ServiceSoapClient ws = new webMant_EstimacionTarifas.wsSQL.ServiceSoapClient();
        protected string strSitio = System.Configuration.ConfigurationManager.AppSettings["sps_Site"];
            protected string strLista = System.Configuration.ConfigurationManager.AppSettings["sps_List"];
            /// <summary>
            /// The site URL that UsuarioDorriMex passes to UsuarioWeb for the user lookup.
            /// </summary>
            protected string spSitio = System.Configuration.ConfigurationManager.AppSettings["sps_Sitio"];
        webMant_EstimacionTarifas.wsSPS.wsPortalDorriMexSoapClient wssh = new webMant_EstimacionTarifas.wsSPS.wsPortalDorriMexSoapClient("wsPortalDorriMexSoap");
        public DataSet ds = new DataSet();
        public DataSet dst = new DataSet();
        /// <summary>
        /// UsuarioWeb fills this field and GuardarResolucion sends it with the save. A new page
        /// object serves each request, so the field holds a value only within the Guardar request
        /// that looked it up. It stays empty when the list has no items or the lookup fails.
        /// </summary>
        private string _strspUser = string.Empty;
           

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first GET loads resolutions; postbacks rely on the copy in Session.
            if (!IsPostBack)
            {
                ConsultarResolucion();
            }
        }
        private void ConsultarResolucion()
        {
            try
            {
                // The DataSet is kept in Session because each postback builds a new page instance.
                // Nuevo, the type drop-down and Guardar all read and change this cached copy.
                dst = ws.wmGetResolucion();
                Session["_dstResolucion"] = dst;
            }
            catch
            {
                lblerror.Text = "| No se puede procesar obtener las resoluciones, verifique...";
                pEstado.Visible = true;
            }
        }
        protected void UsuarioDorriMex()
        {
            string User = UsuarioWeb(spSitio , strLista);
            if ((string)Session["_Usuario"] == string.Empty) { Session["_Usuario"] = User; }
        }
        protected void btnGuardar_Click(object sender, EventArgs e)
        {
            // UsuarioDorriMex must run before GuardarResolucion because the save sends _strspUser,
            // which UsuarioWeb fills. The lookup also removes one list item each time it finds
            // one.
            if (Validador())
            {
                UsuarioDorriMex();
                GuardarResolucion();
            }
        }
        private bool Validador()
        {
            // Every check runs even after an earlier one fails, so all invalid fields are flagged
            // at once. _bconFalla collects the failures, and the method returns its inverse.
            bool _bTodoBien = true;
            bool _bconFalla = false;

            // Index 0 counts as no selection, so the first drop-down entry acts as a placeholder.
            if (dpdTipo.SelectedIndex <= 0)
            {
                // A failed field's label turns amber (245, 202, 0). A passing field's label turns
                // white, which clears any mark left by an earlier attempt.
                lblValidaTipoResolucion.ForeColor = System.Drawing.Color.FromArgb(245, 202, 0);
                _bconFalla = true;
            }
            else
            {
                lblValidaTipoResolucion.ForeColor = System.Drawing.Color.White;
            }

            if (txtDescripcion.Text.Trim() == string.Empty)
            {
                lblValidaDescripcion.ForeColor = System.Drawing.Color.FromArgb(245, 202, 0);
                _bconFalla = true;
            }
            else
            {
                lblValidaDescripcion.ForeColor = System.Drawing.Color.White;
            }

            if (txtFecha.Text.Trim() == string.Empty)
            {
                lblValidaFecha.ForeColor = System.Drawing.Color.FromArgb(245, 202, 0);
                _bconFalla = true;
            }
            else
            {

                lblValidaFecha.ForeColor = System.Drawing.Color.White;
            }

            if (_bconFalla) { _bTodoBien = false; }
            return _bTodoBien;
        }
        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            pEstado.Visible = false;
            // DeshabilitarCampos clears and locks the inputs. ConsultarResolucion then replaces
            // the session DataSet, which drops any unsaved row changes.
            DeshabilitarCampos();
            ConsultarResolucion();
        }
        protected void btnMenu_Click(object sender, EventArgs e)
        {
            Response.Redirect("wfMantenimiento.aspx");
        }
        protected void linkNuevo_Click(object sender, EventArgs e)
        {
            try
            {
                pEstado.Visible = false;
                // A DropDownList's Text is its selected value, so an empty string means the chosen
                // entry has an empty value.
                if (dpdTipo.Text == "")
                {
                    lblerror.Text = "| Seleccione el tipo de resolución...";
                    pEstado.Visible = true;
                    return;
                }

                HabilitarCampos(1);
                dst = Session["_dstResolucion"] as DataSet;
                // Rows are deleted from the end down to index 1, which keeps row 0 as the template
                // for the new record. With three rows, rows 2 and 1 go. A single row loses
                // nothing, and an empty table leaves the loop below with no work.
                for (int i = dst.Tables[0].Rows.Count - 1; i > 0; i--) { dst.Tables[0].Rows[i].Delete(); }
                dst.AcceptChanges();

                // Every column of the one remaining row is blanked. The AcceptChanges that follows
                // commits the deletions and the blanks together. GuardarResolucion then sees a
                // single row and fills its type, description and date.
                foreach (DataRow dr in dst.Tables[0].Rows)
                {
                    dr["PKRESOLUCION"] = DBNull.Value;
                    dr["DESCRIPCIONRESOLUCION"] = DBNull.Value;
                    dr["TIPORESOLUCION"] = DBNull.Value;
                    dr["FECHARESOLUCION"] = DBNull.Value;
                    dr["VIGENTERESOLUCION"] = DBNull.Value;

                }

                dst.AcceptChanges();

                Session["_dstResolucion"] = dst;
            }
            catch
            {
                lblerror.Text = "| No se puede crear un nuevo registro, verifique...";
                pEstado.Visible = true;
            }

        }
        protected void linkEditar_Click(object sender, EventArgs e)
        {
            try
            {
                pEstado.Visible = false;
                if (dpdTipo.Text == "")
                {
                    lblerror.Text = "| Seleccione el tipo de resolución...";
                    pEstado.Visible = true;
                    return;
                }
                // Mode 2 unlocks the fields but keeps the text loaded by
                // dpdTipo_SelectedIndexChanged, so the user edits the current values.
                HabilitarCampos(2);
            }
            catch
            {
                lblerror.Text = "| No se puede editar el registro actual, verifique...";
                pEstado.Visible = true;
            }
        }
        protected void imgFecha_Click(object sender, EventArgs e)
        {
            // Toggles the calendar; cldrFecha_Change hides it again after a date is picked.
            cldrFecha.Visible = cldrFecha.Visible == false ? true : false;
        }
        protected void dpdTipo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                dst = Session["_dstResolucion"] as DataSet;

                // Takes the first cached row whose TIPORESOLUCION equals the selected value. If no
                // row matches, the text boxes keep their previous contents.
                if (dpdTipo.SelectedIndex > 0)
                {
                    foreach (DataRow dr in dst.Tables[0].Rows)
                    {
                        if (dr["TIPORESOLUCION"].ToString() == dpdTipo.SelectedValue) {
                            txtDescripcion.Text = dr["DESCRIPCIONRESOLUCION"].ToString();
                            // The stored date is parsed with the server's culture and shown as
                            // dd/MM/yyyy, so the 7th day of the 3rd month shows as 07/03 followed
                            // by the four-digit year. A null date becomes an empty string, which
                            // Convert.ToDateTime rejects, and the catch shows the error.
                            DateTime _tFecha = Convert.ToDateTime(dr["FECHARESOLUCION"].ToString());
                            txtFecha.Text = _tFecha.ToString("dd/MM/yyyy");
                            break;
                        }
                    }
                    pEstado.Visible = false;
                }
                else
                {
                    txtDescripcion.Text = string.Empty;
                    txtFecha.Text = string.Empty;
                }
            }
            catch
            {
                lblerror.Text = "| No se puede filtrar la consulta, verifique...";
                pEstado.Visible = true;
            }
        }
        protected void cldrFecha_Change(object sender, EventArgs e)
        {
            // Uses the same dd/MM/yyyy format as the type handler. GuardarResolucion reads the
            // text back with Convert.ToDateTime under the current culture, so the round trip holds
            // only where that culture puts the day before the month.
            txtFecha.Text = String.Format("{0:dd/MM/yyyy}", cldrFecha.SelectedDate);
            cldrFecha.Visible = false;
        }
        protected void GuardarResolucion()
        {
            try
            {
                pEstado.Visible = false;
                dst = Session["_dstResolucion"] as DataSet;

                // This repeats the check after Validador. When both fields are empty, the
                // description gets focus. Either inner branch returns, so nothing is saved with an
                // empty field.
                if ((txtDescripcion.Text == string.Empty) || (txtFecha.Text == string.Empty))
                {
                    lblerror.Text = "| No se permite campos vacios...";
                    pEstado.Visible = true;
                    if (txtDescripcion.Text == string.Empty)
                    { txtDescripcion.Focus(); return; }
                    else if (txtFecha.Text == string.Empty) { txtFecha.Focus(); return; }
                }

                // With more than one cached row, the code updates the row whose type matches the
                // drop-down. With exactly one row, either the Nuevo template or a lone stored
                // resolution, it overwrites that row with the selected type. With no rows, neither
                // loop runs and the DataSet is sent unchanged.
                if (dst.Tables[0].Rows.Count > 1)
                {
                    foreach (DataRow dr in dst.Tables[0].Rows)
                    {
                        if (dr["TIPORESOLUCION"].ToString() == dpdTipo.SelectedValue)
                        {
                            dr["DESCRIPCIONRESOLUCION"] = txtDescripcion.Text;
                            dr["FECHARESOLUCION"] = Convert.ToDateTime(txtFecha.Text);
                            break;

                        }
                    }
                }

                else
                {
                    foreach (DataRow dr in dst.Tables[0].Rows)
                    {

                        dr["TIPORESOLUCION"] = dpdTipo.SelectedValue;
                        dr["DESCRIPCIONRESOLUCION"] = txtDescripcion.Text;
                        dr["FECHARESOLUCION"] = Convert.ToDateTime(txtFecha.Text);
                        break;

                    }
                }

                // AcceptChanges marks every row Unchanged before the DataSet is passed to
                // wmSaveResolucion.
                dst.AcceptChanges();
                ws.wmSaveResolucion(dst, _strspUser);

                Session["_modoCancResolucion"] = 1;
                // Reloading replaces the session copy with what the service now returns.
                // DeshabilitarCampos then clears and relocks the form.
                ConsultarResolucion();
                DeshabilitarCampos();
            }

            catch
            {
                lblerror.Text = "| No se puede guardar el registro, verifique...";
                pEstado.Visible = true;
            }
        }
        protected void HabilitarCampos(int _modo)
        {
            try
            {
                // The type drop-down is locked while editing because GuardarResolucion chooses the
                // row by dpdTipo.SelectedValue.
                dpdTipo.Enabled = false;
                // Mode 1 (Nuevo) clears the inputs; any other mode keeps them.
                if (_modo == 1)
                {
                    txtDescripcion.Text = string.Empty;
                    txtFecha.Text = string.Empty;

                }
                txtDescripcion.ReadOnly = false;
                imgFecha.Visible = true;
                linkNuevo.Visible = false;
                linkEditar.Visible = false;
                txtDescripcion.Focus();
            }
            catch
            {
            }
        }
        protected void DeshabilitarCampos()
        {
            try
            {

                dpdTipo.Enabled = true;
                txtDescripcion.Text = string.Empty;
                txtFecha.Text = string.Empty;
                txtDescripcion.ReadOnly = true;
                imgFecha.Visible = false;
                linkNuevo.Visible = true;
                linkEditar.Visible = true;
                // Resets the type choice to the empty-valued entry, which is the state linkNuevo
                // and linkEditar reject.
                dpdTipo.Text = string.Empty;
                cldrFecha.Visible = false;
                lblValidaFecha.ForeColor = System.Drawing.Color.White;
                lblValidaDescripcion.ForeColor = System.Drawing.Color.White;
                lblValidaTipoResolucion.ForeColor = System.Drawing.Color.White;


            }
            catch
            {
            }
        }
        /// <summary>
        /// Reads the Usuario field of the first item in the given SharePoint list and deletes that
        /// item, so each successful call consumes one entry. An empty list returns _strspUser
        /// unchanged, and any exception returns an empty string.
        /// </summary>
        public string UsuarioWeb(string strSite, string strList)
        {
            try
            {
                using (ClientContext context = new ClientContext(strSite))
                {
                    // The credentials come from the sps_Usuario and sps_Clave app settings.
                    context.Credentials = new System.Net.NetworkCredential(ConfigurationManager.AppSettings["sps_Usuario"], ConfigurationManager.AppSettings["sps_Clave"]);

                    List oList = context.Web.Lists.GetByTitle(strList);
                    // CreateAllItemsQuery(1) limits the fetch to one item.
                    CamlQuery camlQuery = CamlQuery.CreateAllItemsQuery(1);
                    Microsoft.SharePoint.Client.ListItemCollection listItems = oList.GetItems(camlQuery);
                    context.Load(listItems);
                    context.ExecuteQuery();
                    foreach (Microsoft.SharePoint.Client.ListItem oListItem in listItems)
                    {
                        _strspUser = oListItem["Usuario"].ToString();

                        // DeleteObject only queues the removal; the second ExecuteQuery sends it
                        // to the server.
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
