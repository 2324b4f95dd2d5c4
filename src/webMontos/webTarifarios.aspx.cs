/*
 * Maintains the amounts per consumption block for a chosen tariff category and saves them through
 * the SQL web service. The first request loads the resolution heading, the current tariffs into
 * session and the distinct category names. Choosing a category filters the tariffs into a working
 * DataSet kept in session under _dstMontosTarifarios. The grid's new, edit, update and cancel
 * handlers change that set and coordinate through the _modoCancConsumoXCat flag, which is 2 while
 * an added row is pending and 1 otherwise. The send button takes a user name from a SharePoint
 * list, then posts the whole working set with that name and resets the form.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Configuration;
using System.Data;
using System.Net;

using Microsoft.SharePoint.Client;
using webMant_EstimacionTarifas.wsSPS;

namespace webMontos
{
    public partial class webTarifarios : System.Web.UI.Page
    {
        webMant_EstimacionTarifas.wsSQL.ServiceSoapClient ws = new webMant_EstimacionTarifas.wsSQL.ServiceSoapClient();
        wsPortalDorriMexSoapClient wssh = new wsPortalDorriMexSoapClient("wsPortalDorriMexSoap");
        protected string strSitio = System.Configuration.ConfigurationManager.AppSettings["sps_Site"];
        protected string strLista = System.Configuration.ConfigurationManager.AppSettings["sps_List"];
        /// <summary>
        /// Site address passed to the local UsuarioWeb, read from a different setting than
        /// strSitio.
        /// </summary>
        protected string spSitio = System.Configuration.ConfigurationManager.AppSettings["sps_Sitio"];
        public System.Data.DataSet ds = new System.Data.DataSet();
        public System.Data.DataSet dst = new System.Data.DataSet();
        /// <summary>
        /// Set by UsuarioWeb during the same request and sent with the save; each new page instance
        /// starts it empty.
        /// </summary>
        private string _strspUser = string.Empty;
        private DataSet _dstResolucion = new DataSet();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Tariffs and categories load only on the first request; later requests read the
            // tariffs back from session.
            if (!IsPostBack)
            {
                this.ObtieneResolucion();
                ConsultarMontosTarifarios();
                LlenarCategorias();
            }
        }

        /// <summary>
        /// cargar los montos tarifarios del ws
        /// </summary>
        private void ConsultarMontosTarifarios()
        {
            try
            {
                ds = ws.wmGetTarifasVigentes();

                // One DataSet instance goes under both keys; the category filter later reloads and
                // replaces the working set, so the working key does not always hold the full
                // tariff list.
                Session["_dstCategoriasTarifarias"] = ds;
                Session["_dstMontosTarifarios"] = ds;
            }
            catch (Exception exc)
            {
                lblerror.Text = "| No se puede obtener los montos tarifarios, verifique..";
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
                _dstResolucion = ws.wmGetResolucion();

                DateTime fechaResolucion;


                foreach (DataRow drw in _dstResolucion.Tables[0].Rows)
                {
                    if (drw["TIPORESOLUCION"].ToString() == "DORRIMEX")
                    {
                        fechaResolucion = Convert.ToDateTime(drw["FECHARESOLUCION"].ToString());
                        lblDescripResol.Text = "Resolución " + drw["DESCRIPCIONRESOLUCION"].ToString() + " del día " + fechaResolucion.ToString("dd") + " de " + fechaResolucion.ToString("MMMM") + " del " + fechaResolucion.ToString("yyyy");
                        break;
                    }
                }
            }
            catch (Exception exc)
            {
                lblerror.Text = "| No se puede obtener la resolución, verifique..";
                pEstado.Visible = true;
            }
        }

        /// <summary>
        /// carga del combo de categorías desde el WS
        /// </summary>
        private void LlenarCategorias()
        {
            dst = ws.wmGetCategoria();
            // ToTable(true, ...) keeps distinct names, so a category repeated across rows appears
            // once.
            dpdCategorias.DataSource = dst.Tables[0].DefaultView.ToTable(true, "NOMBRECATEGORIA");
            dpdCategorias.DataValueField = "NOMBRECATEGORIA";
            dpdCategorias.DataTextField = "NOMBRECATEGORIA";
            dpdCategorias.DataBind();
            // The placeholder with an empty value at index 0 is what linkNuevo_Click and the
            // filter handler test for when no category is chosen.
            dpdCategorias.Items.Insert(0, new System.Web.UI.WebControls.ListItem("Seleccione una opción", ""));
        }
        protected void UsuarioDorriMex()
        {
            string Usuario = UsuarioWeb(spSitio, strLista);

            if ((string)Session["_Usuario"] == String.Empty)
            {
                Session["_Usuario"] = Usuario;
            }
        }

        /// <summary>
        /// guarda los registros: montos tarifarios
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnEnviar_Click(object sender, EventArgs e)
        {
            // Order matters: the user lookup sets _strspUser, which the save sends, and the final
            // reload refreshes the session tariffs after saving.
            UsuarioDorriMex();
            GuardarMontosTarifarios();
            ConsultarMontosTarifarios();
        }

        /// <summary>
        /// Controla la lógica para cancelar la operación de agregar nuevo y muestra u oculta el panel donde se aceptan o cancelan
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            // Leaves edit mode and empties the grid without touching the session set; the next
            // category choice rebuilds it.
            dgvConsumoxCat.EditIndex = -1;
            dgvConsumoxCat.DataSource = null;
            dgvConsumoxCat.DataBind();

            pEstado.Visible = false;
            linkNuevo.Visible = true;

            dpdCategorias.SelectedIndex = 0;
            dpdCategorias.Enabled = true;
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
        /// Habilita la opción para agregar nuevos registros y Agrega un nuevo registro y genera las demás acciones correspondientes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void linkNuevo_Click(object sender, EventArgs e)
        {
            try
            {
                if (dpdCategorias.SelectedValue == string.Empty)
                {
                    lblerror.Text = "| Seleccione una categoria...";
                    pEstado.Visible = true;

                    dgvConsumoxCat.DataSource = null;
                    dgvConsumoxCat.DataBind();

                    return;
                }

                // Locks the category while a new row is open; the save stamps the selected
                // category on every row anyway.
                dpdCategorias.Enabled = false;

                dst = (Session["_dstMontosTarifarios"] as DataSet);

                this.linkNuevo.Visible = false;

                // Mode 2 tells the edit and cancel handlers that the last row is an unsaved
                // addition to delete.
                Session["_modoCancConsumoXCat"] = 2;

                // Adds an empty row to the session set itself, so it stays there across postbacks
                // until it is saved, cancelled or removed by an edit.
                dst.Tables[0].Rows.Add();
                Session["_dstMontosTarifarios"] = dst;
                dgvConsumoxCat.DataSource = dst.Tables[0];
                // Read before rebinding, this is the row count as last rendered, which is the new
                // row's index when every existing row was on screen: 3 rows shown gives edit index
                // 3.
                int fila = dgvConsumoxCat.Rows.Count;
                dgvConsumoxCat.EditIndex = fila;
                dgvConsumoxCat.DataBind();

                // Must follow DataBind, because the edit row and its dpdBloque dropdown exist only
                // after binding.
                LlenarBloquesConsumo(fila);
            }
            catch (Exception exc)
            {
                lblerror.Text = "| No se puede crear un nuevo registro, verifique...";
                pEstado.Visible = true;
            }
        }

        /// <summary>
        /// Ejecuta la solicitud para guardar o actualizar la información en la base de datos
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void dgvConsumoxCat_GuardarRegistro(object sender, GridViewUpdateEventArgs e)
        {

            int fila = e.RowIndex;

            try
            {
                pEstado.Visible = false;

                dst = (Session["_dstMontosTarifarios"] as DataSet);

                // ValidaFilaEdicion returns true when a field is empty, so the update stops with
                // the message already shown.
                if (ValidaFilaEdicion(fila))
                    return;

                DropDownList dpdBloque = (DropDownList)dgvConsumoxCat.Rows[fila].FindControl("dpdBloque");
                TextBox txtMontoAcudt = (TextBox)dgvConsumoxCat.Rows[fila].FindControl("txtMontoAcudt");
                TextBox txtMontoAlctd = (TextBox)dgvConsumoxCat.Rows[fila].FindControl("txtMontoAlctd");

                // Columns are written by position: 4 takes the block name, and 6 and 7 take the
                // two amounts.
                dst.Tables[0].Rows[fila][4] = dpdBloque.SelectedValue;

                // If the text has a comma, commas are treated as thousands separators and removed;
                // otherwise periods are. So '1,250' and '1.250' both become 1250, and '1250' is
                // unchanged. Non-numeric text throws and lands in the catch.
                string thousandsSeparator = (txtMontoAcudt.Text.IndexOf(",") > -1) ? "," : ".";
                dst.Tables[0].Rows[fila][6] = Convert.ToInt32(txtMontoAcudt.Text.Replace(thousandsSeparator, ""));
                thousandsSeparator = (txtMontoAlctd.Text.IndexOf(",") > -1) ? "," : ".";
                dst.Tables[0].Rows[fila][7] = Convert.ToInt32(txtMontoAlctd.Text.Replace(thousandsSeparator, ""));

                // Marks the edits as original values, so the set no longer carries them as pending
                // changes.
                dst.Tables[0].AcceptChanges();

                Session["_dstMontosTarifarios"] = dst;
                dgvConsumoxCat.EditIndex = -1;
                dgvConsumoxCat.DataSource = dst.Tables[0];
                dgvConsumoxCat.DataBind();
                // Back to mode 1: the added row is now a regular row, and cancel will no longer
                // delete it.
                Session["_modoCancConsumoXCat"] = 1;
                this.linkNuevo.Visible = true;
            }
            catch (Exception exc)
            {
                lblerror.Text = "| No se puede guardar el registro, verifique...";
                pEstado.Visible = true;
            }
        }

        /// <summary>
        /// Habilita las filas de las grillas para ser editadas
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void dgvConsumoxCat_EditarRegistro(object sender, GridViewEditEventArgs e)
        {
            // Read before the try, so the pending-row check uses the mode from before this edit.
            int modoCanc = Convert.ToInt32(Session["_modoCancConsumoXCat"]);

            try
            {
                dgvConsumoxCat.EditIndex = -1;
                pEstado.Visible = false;
                dpdCategorias.Enabled = false;

                dgvConsumoxCat.EditIndex = e.NewEditIndex;

                dst = (Session["_dstMontosTarifarios"] as DataSet);

                // A pending new row (mode 2 with the add link hidden) is the last table row; it is
                // removed before another row enters edit mode.
                if (modoCanc == 2)
                {
                    if (!this.linkNuevo.Visible)
                    {
                        int fila = dst.Tables[0].Rows.Count - 1;
                        dst.Tables[0].Rows[fila].Delete();
                        dst.Tables[0].AcceptChanges();
                    }
                }

                dgvConsumoxCat.DataSource = dst.Tables[0];
                dgvConsumoxCat.DataBind();
                // Called after binding, so the newly edited row's block dropdown exists.
                LlenarBloquesConsumo(e.NewEditIndex);

                Session["_modoCancConsumoXCat"] = 1;
                Session["_modoAccsConsumoXCategoria"] = 1;

                // Hiding the add link blocks adding a new row while a row is being edited.
                this.linkNuevo.Visible = false;
            }
            catch (Exception exc)
            {
                lblerror.Text = "| No se puede editar el registro actual, verifique...";
                pEstado.Visible = true;
            }
        }

        /// <summary>
        /// Desactiva las acciones de ser editados para todos los registros de las grillas
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void dgvConsumoxCat_CancelarEdicion(object sender, GridViewCancelEditEventArgs e)
        {
            int FilaModoNuevo;

            int modoCanc = Convert.ToInt32(Session["_modoCancConsumoXCat"]);
            dst = (Session["_dstMontosTarifarios"] as DataSet);

            // Mode 1 only leaves edit mode; mode 2 also deletes the pending added row, taken to be
            // the last row shown.
            if (modoCanc == 1)
            {
                dgvConsumoxCat.EditIndex = -1;
            }
            else
            {
                FilaModoNuevo = dgvConsumoxCat.Rows.Count - 1;
                // Delete only marks the row as deleted; the grid binds through the table's default
                // view, which hides deleted rows.
                dst.Tables[0].Rows[FilaModoNuevo].Delete();
                dgvConsumoxCat.EditIndex = -1;
            }

            dgvConsumoxCat.DataSource = dst.Tables[0];
            dgvConsumoxCat.DataBind();
            Session["_modoCancConsumoXCat"] = 1;

            pEstado.Visible = false;
            linkNuevo.Visible = true;
        }

        /// <summary>
        /// Filtra la consulta según lo seleccionado de la categoria
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void dpdCategorias_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataView dvw = new DataView();
            DataTable dt = new DataTable();
            string filtro = string.Empty;

            try
            {
                this.ConsultarMontosTarifarios();

                dst = (Session["_dstCategoriasTarifarias"] as DataSet);

                if (dpdCategorias.SelectedValue != string.Empty)
                {
                    // Single quotes are doubled for the RowFilter literal, so A'B becomes A''B.
                    filtro = dpdCategorias.SelectedValue.Replace("'", "''");
                    dvw = dst.Tables[0].DefaultView;
                    // Keeps only rows of the chosen category whose block link and block are both
                    // current, with flags equal to 1.
                    dvw.RowFilter = "NOMBRECATEGORIA = '" + filtro + "' AND VIGENTEBLOQUECONSUMOCATEGORIA = 1 AND VIGENTEBLOQUECONSUMO = 1";
                    dgvConsumoxCat.DataSource = dvw.ToTable();
                    dgvConsumoxCat.DataBind();

                    dt = dvw.ToTable();

                    // The reloaded set is cleared and given the filtered copy, so the working
                    // set's row positions match the grid rows that the edit and save handlers
                    // index.
                    dst.Reset();

                    dst.Tables.Add(dt);

                    dst.AcceptChanges();
                    Session["_dstMontosTarifarios"] = dst;

                    pEstado.Visible = false;
                }
                else
                {
                    // The placeholder clears the grid but leaves the session set as it is.
                    dgvConsumoxCat.DataSource = null;
                    dgvConsumoxCat.DataBind();
                }
            }
            catch (Exception exc)
            {
                lblerror.Text = "| No se puede filtrar la consulta, verifique...";
                pEstado.Visible = true;
            }
        }

        /// <summary>
        /// Guarda los montos tarifarios de la categoría seleccionada
        /// </summary>
        protected void GuardarMontosTarifarios()
        {
            // Captured before the try; -1 means no row is in edit mode, in which case only the
            // category stamp and the save below run.
            int fila = dgvConsumoxCat.EditIndex;

            try
            {
                pEstado.Visible = false;

                dst = (Session["_dstMontosTarifarios"] as DataSet);

                if (dgvConsumoxCat.EditIndex >= 0)
                {
                    DropDownList dpdBloque = (DropDownList)dgvConsumoxCat.Rows[fila].FindControl("dpdBloque");
                    TextBox txtMontoAcudt = (TextBox)dgvConsumoxCat.Rows[fila].FindControl("txtMontoAcudt");
                    TextBox txtMontoAlctd = (TextBox)dgvConsumoxCat.Rows[fila].FindControl("txtMontoAlctd");

                    if (ValidaFilaEdicion(fila))
                        return;

                    if (dpdBloque.Text == string.Empty)
                    {
                        lblerror.Text = "| No se permite campos vacios...";
                        pEstado.Visible = true;
                        dpdBloque.Focus();
                        return;
                    }

                    if (txtMontoAcudt.Text == string.Empty)
                    {
                        lblerror.Text = "| No se permite campos vacios...";
                        pEstado.Visible = true;
                        txtMontoAcudt.Focus();
                        return;
                    }

                    if (txtMontoAlctd.Text == string.Empty)
                    {
                        lblerror.Text = "| No se permite campos vacios...";
                        pEstado.Visible = true;
                        txtMontoAlctd.Focus();
                        return;
                    }

                    dst.Tables[0].Rows[fila][4] = dpdBloque.SelectedValue;
                    // Amounts are stored as the typed text here, whereas the update handler strips
                    // separators and converts them to integers.
                    dst.Tables[0].Rows[fila][6] = txtMontoAcudt.Text;
                    dst.Tables[0].Rows[fila][7] = txtMontoAlctd.Text;
                }

                // Every row gets the selected category name before saving.
                foreach (DataRow dr in dst.Tables[0].Rows)
                {
                    dr["NOMBRECATEGORIA"] = dpdCategorias.SelectedValue;
                }

                dst.Tables[0].AcceptChanges();

                // Sends the whole working set with the user name found earlier in this request, or
                // an empty string if none was found.
                ws.wmSaveMontos(dst, _strspUser);

                Session["_modoCancConsumoXCat"] = 1;
                dgvConsumoxCat.EditIndex = -1;
                dgvConsumoxCat.DataSource = null;
                dgvConsumoxCat.DataBind();

                pEstado.Visible = false;
                this.linkNuevo.Visible = true;

                // After a save the form returns to the placeholder with an empty grid, ready for
                // another category.
                dpdCategorias.SelectedIndex = 0;
                dpdCategorias.Enabled = true;

            }
            catch (Exception exc)
            {
                lblerror.Text = "| No se puede guardar el registro, verifique...";
                pEstado.Visible = true;
            }
        }

        /// <summary>
        /// Obligatoriedad de diligenciar la información
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private bool ValidaFilaEdicion(int index)
        {
            DropDownList dpdBloque = (DropDownList)dgvConsumoxCat.Rows[index].FindControl("dpdBloque");
            TextBox txtMontoAcudt = (TextBox)dgvConsumoxCat.Rows[index].FindControl("txtMontoAcudt");
            TextBox txtMontoAlctd = (TextBox)dgvConsumoxCat.Rows[index].FindControl("txtMontoAlctd");

            // Returns true when any field is empty, meaning the row is invalid; focus goes to the
            // first empty field in the order block, first amount, second amount.
            if (dpdBloque.Text == string.Empty || txtMontoAcudt.Text == string.Empty || txtMontoAlctd.Text == string.Empty)
            {
                lblerror.Text = "| No se permite campos vacios...";
                pEstado.Visible = true;

                if (dpdBloque.Text == string.Empty)
                {
                    dpdBloque.Focus();
                    return true;
                }

                if (txtMontoAcudt.Text == string.Empty)
                {
                    txtMontoAcudt.Focus();
                    return true;
                }

                if (txtMontoAlctd.Text == string.Empty)
                {
                    txtMontoAlctd.Focus();
                    return true;
                }
            }

            return false;
        }
        private void LlenarBloquesConsumo(int index)
        {
            DataView dvw = new DataView();

            DropDownList dpdBloque = (DropDownList)dgvConsumoxCat.Rows[index].FindControl("dpdBloque");
            // Replaces the page's dst field; callers have already finished with their copy, and
            // the session set is not changed.
            dst = ws.wmGetBloqueConsumo();

            foreach (DataRow dr in dst.Tables[0].Rows)
            {
                // Only blocks flagged as current, with value 1, are offered.
                if (Convert.ToInt32(dr["VIGENTEBLOQUECONSUMO"]) == 1)
                    dpdBloque.Items.Add(dr["NOMBREBLOQUECONSUMO"].ToString());
            }

            dpdBloque.DataBind();
            // The empty-valued placeholder at index 0 keeps dpdBloque.Text empty until a block is
            // picked, and validation rejects that.
            dpdBloque.Items.Insert(0, new System.Web.UI.WebControls.ListItem("Seleccione una opción", ""));
        }
        public string UsuarioWeb(string strSite, string strList)
        {
            try
            {
                // Connects with credentials read from app settings and asks the list for at most
                // one item.
                using (ClientContext ctxSite = new ClientContext(strSite))
                {
                    ctxSite.Credentials = new NetworkCredential(ConfigurationManager.AppSettings["sps_Usuario"], ConfigurationManager.AppSettings["sps_Clave"]);

                    List olist = ctxSite.Web.Lists.GetByTitle(strList);
                    CamlQuery oQuery = CamlQuery.CreateAllItemsQuery(1);
                    Microsoft.SharePoint.Client.ListItemCollection oListItemsColl = olist.GetItems(oQuery);
                    ctxSite.Load(oListItemsColl);
                    ctxSite.ExecuteQuery();

                    foreach (Microsoft.SharePoint.Client.ListItem objListItem in oListItemsColl)
                    {
                        // The item's Usuario value is taken and the item is then deleted on the
                        // server, so each call consumes one list entry; an empty list leaves
                        // _strspUser as it was.
                        this._strspUser = objListItem["Usuario"].ToString();

                        objListItem.DeleteObject();
                        ctxSite.ExecuteQuery();
                        break;
                    }
                }
            }
            catch
            {
                // Any failure, including a connection error, a missing list or a null Usuario
                // field, yields an empty user name.
                this._strspUser = string.Empty;
            }

            return this._strspUser;
        }
    }
}
