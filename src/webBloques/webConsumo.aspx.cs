using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

//Librerias agregadas
using webMant_EstimacionTarifas;
using webMant_EstimacionTarifas.wsSQL;
using webMant_EstimacionTarifas.wsSPS;
//Agregados gestión documental
using Microsoft.SharePoint.Client;
using System.Net;
using System.Security;

namespace webBloques
{
    public partial class webConsumo : System.Web.UI.Page
    {        
        /// <summary>
        /// A new client and new DataSets are built on every request. State that must survive
        /// postbacks lives in Session["_dstBloques"] and Session["_modoCancelar"].
        /// </summary>
        private webMant_EstimacionTarifas.wsSQL.ServiceSoapClient ws = new ServiceSoapClient();
        public DataSet ds = new DataSet();
        public DataSet dst = new DataSet();               
        private webMant_EstimacionTarifas.wsSPS.wsPortalDorriMexSoapClient wssh = new webMant_EstimacionTarifas.wsSPS.wsPortalDorriMexSoapClient("wsPortalDorriMexSoap");
        //Obtiene en el archivo WEB.config la url y nombre de la lista
        protected string strSitio = System.Configuration.ConfigurationManager.AppSettings["sps_Site"];
        protected string strLista = System.Configuration.ConfigurationManager.AppSettings["sps_List"];
        /// <summary>
        /// The SharePoint lookup uses this site with strLista. A missing appSettings key yields
        /// null.
        /// </summary>
        protected string spSitio = System.Configuration.ConfigurationManager.AppSettings["sps_Sitio"];        
        private DataSet _dstResolucion = new DataSet();
        /// <summary>
        /// This is filled by UsuarioWeb and sent as the user to wmSaveBloqueConsumo.
        /// </summary>
        private string _strspUser = string.Empty;            
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first load reads from the services. Postbacks rebuild the grid from the
            // session copy, so added or edited rows persist until saved or cancelled.
            if (!IsPostBack)
            {
                //Obtener la resolucion de la base de datos y mostrarla
                ObtieneResolucion();                            
                ConsultarBloqueConsumo();                
                // The session copy comes from a second service call rather than reusing ds.
                Session["_dstBloques"] = ws.wmGetBloqueConsumo();
            }
        }

        #region "Métodos"
        /// <summary>
        /// Método para consultar los bloques de consumo y mostrarlos luego en un datagrid
        /// </summary>
        private void ConsultarBloqueConsumo()
        {
            try
            {
                // Edit mode is reset before rebinding, so a fresh list never shows an open row.
                dgvBloqueConsumo.EditIndex = -1;
                ds = ws.wmGetBloqueConsumo();
                // Only the first table is shown. A DataSet with no tables throws and lands in the
                // catch.
                dgvBloqueConsumo.DataSource = ds.Tables[0];
                dgvBloqueConsumo.DataBind();
            }
            catch (Exception)
            {
                lblerror.Text = "| No se puede obtener los bloques de consumo, verifique...";
                pEstado.Visible = true;
            }
        }
        /// <summary>
        /// Método para obtener la resolucion y mostrarla
        /// </summary>
        private void ObtieneResolucion()
        {
            DateTime fechaconversion;
            try
            {
                pEstado.Visible = false;
                _dstResolucion = ws.wmGetResolucion();
                // Only the first row whose TIPORESOLUCION matches is shown. If none matches, the
                // label keeps its markup text.
                foreach (DataRow dRow in _dstResolucion.Tables[0].Rows)
                {
                    if (dRow["TIPORESOLUCION"].ToString() == "DORRIMEX")
                    {
                        // Parsing uses the current culture. An unparseable date throws and shows
                        // the resolution error.
                        fechaconversion = Convert.ToDateTime(dRow["FECHARESOLUCION"].ToString());
                        // The day is two digits, the month is a full name in the current culture,
                        // and the year has four digits.
                        lblDescripResol.Text = "Resolución " + dRow["DESCRIPCIONRESOLUCION"].ToString() + " del día " + fechaconversion.ToString("dd") + " de " + fechaconversion.ToString("MMMM") + " del " + fechaconversion.ToString("yyyy");
                        break;
                    }
                }                                       
            }
            catch (Exception)
            {
                lblerror.Text = "| No se puede obtener la resolución, verifique...";
                pEstado.Visible = true;
            }
        }
        /// <summary>
        /// Método para obtener al usuario de DORRIMEX
        /// </summary>
        protected void UsuarioDorriMex()
        {
            // This call runs every time, and it removes the list item it reads even when
            // Session["_Usuario"] is already set. Its result also lands in _strspUser.
            string strspUser = UsuarioWeb(spSitio, strLista);
            if ((string)Session["_Usuario"] == string.Empty)
            {
                Session["_Usuario"] = strspUser;
            }
        }        
        #endregion

        #region "Controles HTML"
        /// <summary>
        /// Método para el evento del botón guardar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnEnviar_Click(object sender, EventArgs e)
        {
            // The user lookup has to come first. GuardarBloqueConsumo sends _strspUser, and only
            // UsuarioWeb fills it during this request.
            UsuarioDorriMex();            
            GuardarBloqueConsumo();
        }
        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            pEstado.Visible = false;
            ConsultarBloqueConsumo();
            // Cancel discards every in-session change by reloading both the grid and the session
            // copy.
            Session["_dstBloques"] = ws.wmGetBloqueConsumo();
            linkNuevo.Visible = true;
        }
        /// <summary>
        /// Método para el botón que lo puede llevar al formulario de inicio
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnMenu_Click(object sender, EventArgs e)
        {
            Response.Redirect("wfMantenimiento.aspx");
        }
        /// <summary>
        /// Método para agregar un registro en el datagrid cuando el usuario así lo seleccione
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void linkNuevo_Click(object sender, EventArgs e)
        {                                    
            try
            {                
                pEstado.Visible = false;
                //Obtiene los datos de la sesión
                dst = (DataSet)Session["_dstBloques"];
                //Cambia la forma de cancelación de las filas
                Session["_modoCancelar"] = 2; 
                //Agrega una nueva fila y se pone en modo edición
                dst.Tables[0].Rows.Add();
                //Guarda los datos en la sesión nuevamente                
                Session["_dstBloques"] = dst;
                dgvBloqueConsumo.DataSource = dst.Tables[0];
                // The grid still holds the rows from before the append, so its row count equals
                // the index of the new last row. For example, 4 rows shown means the new row is
                // index 4. This assumes the grid shows every table row in table order.
                dgvBloqueConsumo.EditIndex = dgvBloqueConsumo.Rows.Count;
                dgvBloqueConsumo.DataBind();
                // The hidden link blocks a second blank row. EditarRegistro also checks it before
                // dropping the unsaved row.
                linkNuevo.Visible = false;
            }
            catch (Exception)
            {
                lblerror.Text = "| No se puede crear un nuevo registro, verifique...";
                pEstado.Visible = true;               
            }
        }
        /// <summary>
        /// Evento para guardar un registro en el datagrid cuando el usuario así lo seleccione
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void dgvBloqueConsumo_GuardarRegistro(object sender, GridViewUpdateEventArgs e)
        {
            // e.RowIndex addresses both the grid row and the DataTable row, so the two must stay
            // aligned in order.
            int fila = e.RowIndex;                        
            try
            {
                pEstado.Visible = false;
                dst = (DataSet)Session["_dstBloques"];
                //Valida que ninguna fila de los controles este vacía
                if (ValidaFilaEdicion(fila))
                {                    
                    // Validation has already set the message and focus. Returning leaves the row
                    // in edit mode.
                    return;
                }

                // Columns are written by position: 1 bloque, 2 metros, 3 rango. Column 0 is left
                // untouched, so a row added here keeps DBNull in it.
                TextBox txtBloque = (TextBox)dgvBloqueConsumo.Rows[fila].FindControl("txtBloque");
                TextBox txtMetros = (TextBox)dgvBloqueConsumo.Rows[fila].FindControl("txtMetros");
                TextBox txtRango = (TextBox)dgvBloqueConsumo.Rows[fila].FindControl("txtRango");

                //Guarda la información en el dataset actual
                dst.Tables[0].Rows[fila][1] = txtBloque.Text;
                // Convert.ToInt32 throws on non-numeric text or values outside the Int32 range.
                // The catch reports that as a save error.
                dst.Tables[0].Rows[fila][2] = Convert.ToInt32(txtMetros.Text);
                dst.Tables[0].Rows[fila][3] = Convert.ToInt32(txtRango.Text);

                // AcceptChanges clears the row state, so the DataSet saved later carries no record
                // of which rows were edited.
                dst.Tables[0].AcceptChanges();
                Session["_dstBloques"] = dst;

                //Sale del modo edición
                dgvBloqueConsumo.EditIndex = -1;
                dgvBloqueConsumo.DataSource = dst.Tables[0];
                dgvBloqueConsumo.DataBind();
                //Indica que se puede cancelar para no borrar datos importantes
                Session["_modoCancelar"] = 1;
                linkNuevo.Visible = true;
            }
            catch (Exception)
            {
                lblerror.Text = "| No se puede guardar el registro, verifique...";
                pEstado.Visible = true;
            }
        }
        /// <summary>
        /// Evento para hacer editable las filas del datagrid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void dgvBloqueConsumo_EditarRegistro(object sender, GridViewEditEventArgs e)
        {
            //Indica cómo se realiza el evento cancelar del dagrid (Cancela siguendo TODOS los pasos)
            int modoCancelar = Convert.ToInt32(Session["_modoCancelar"]);
            try
            {
                //reinicia el datagrid y activa la fila
                dgvBloqueConsumo.EditIndex = -1;
                pEstado.Visible = false;
                dgvBloqueConsumo.EditIndex = e.NewEditIndex;
                //Obtiene los datos de la sesión
                dst = (DataSet)Session["_dstBloques"];
                // A blank added row is still open only when the last action was an add and the
                // link is still hidden. It is removed before another row is opened, so at most one
                // unsaved row exists.
                if ((modoCancelar == 2) && (!linkNuevo.Visible))
                {   //Realiza la cancelación paso a paso y borra la ultima fila agregada                    
                    // The added row is assumed to be last, because linkNuevo_Click appends it.
                    int ultimaFila = dst.Tables[0].Rows.Count - 1;
                    dst.Tables[0].Rows[ultimaFila].Delete();
                    // AcceptChanges drops the Deleted row from Rows, so the rebind and later row
                    // counts leave it out.
                    dst.Tables[0].AcceptChanges();                    
                }
                dgvBloqueConsumo.DataSource = dst.Tables[0];
                dgvBloqueConsumo.DataBind();
                Session["_modoCancelar"] = 1;
                linkNuevo.Visible = false;
            }
            catch (Exception)
            {
                lblerror.Text = "| No se puede editar el registro actual, verifique...";
                pEstado.Visible = true;
            }            
        }
        /// <summary>
        /// Método para cancelar el modo editar de las filas de un registro
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void dgvBloqueConsumo_CancelarEdicion(object sender, GridViewCancelEditEventArgs e)
        {
            pEstado.Visible = false;
            int ultimaFila;            
            int modoCancelar = Convert.ToInt32(Session["_modoCancelar"]);
            dst = (DataSet)Session["_dstBloques"];
            // Mode 1 only leaves edit mode. Any other value, which is 2 after an add, deletes the
            // last row as well.
            if (modoCancelar == 1)
                dgvBloqueConsumo.EditIndex = -1;
            else
            {
                // The index is taken from the grid, which assumes grid rows and table rows line up
                // one to one.
                ultimaFila = dgvBloqueConsumo.Rows.Count - 1;
                dst.Tables[0].Rows[ultimaFila].Delete();
                dgvBloqueConsumo.EditIndex = -1;
            }
            
            dgvBloqueConsumo.DataSource = dst.Tables[0];
            dgvBloqueConsumo.DataBind();
            Session["_modoCancelar"] = 1;
            linkNuevo.Visible = true;
        }
        /// <summary>
        /// Método para guardar los nuevos datos en la base de datos
        /// </summary>
        protected void GuardarBloqueConsumo()
        {
            // The mode starts at 1 and drops to 0 when any row has DBNull in column 0. It is sent
            // as is to wmSaveBloqueConsumo.
            int modoAcceso = 1;
            int indice = dgvBloqueConsumo.EditIndex;
            try
            {
                pEstado.Visible = false;
                dst = (DataSet)Session["_dstBloques"];
                // A row still in edit mode is copied from its textboxes first, so Guardar works
                // without the grid's own update step.
                if (dgvBloqueConsumo.EditIndex >= 0)
                {
                    TextBox txtBloque = (TextBox)dgvBloqueConsumo.Rows[indice].FindControl("txtBloque");
                    TextBox txtMetros = (TextBox)dgvBloqueConsumo.Rows[indice].FindControl("txtMetros");
                    TextBox txtRango = (TextBox)dgvBloqueConsumo.Rows[indice].FindControl("txtRango");
                    if (ValidaFilaEdicion(indice))
                    {
                        return;
                    }
                    if (txtBloque.Text == string.Empty)
                    {
                        lblerror.Text = "| No se permite campos vacios...";
                        pEstado.Visible = true;
                        txtBloque.Focus();
                        return;
                    }
                    if (txtMetros.Text == string.Empty)
                    {
                        lblerror.Text = "| No se permite campos vacios...";
                        pEstado.Visible = true;
                        txtMetros.Focus();
                        return;
                    }
                    if (txtRango.Text == string.Empty)
                    {
                        lblerror.Text = "| No se permite campos vacios...";
                        pEstado.Visible = true;
                        txtRango.Focus();
                        return;
                    }
                    dst.Tables[0].Rows[indice][1] = txtBloque.Text;
                    // Here metros and rango go in as text, so any conversion depends on the column
                    // type. A failed conversion ends in the catch.
                    dst.Tables[0].Rows[indice][2] = txtMetros.Text;
                    dst.Tables[0].Rows[indice][3] = txtRango.Text;                    
                    dst.Tables[0].AcceptChanges();
                }

                //Verifica que todas las tarifas tienen un nombre, si no es asi no deja hacer la actualización
                foreach (DataRow dr in dst.Tables[0].Rows)
                {
                    if (dr[0] == DBNull.Value)
                    {
                        modoAcceso = 0;
                        break;
                    }
                }
                //Despues de actualizado los datos en el Datagrid, actualiza en la base de datos                
                ws.wmSaveBloqueConsumo(dst, modoAcceso,_strspUser);

                // After saving, both the grid and the session copy are reloaded from the service,
                // so server values replace local ones.
                Session["_modoCancelar"] = 1;
                ConsultarBloqueConsumo();
                Session["_dstBloques"] = ws.wmGetBloqueConsumo();
            }
            catch (Exception)
            {
                lblerror.Text = "| No se puede guardar el registro, verifique...";
                pEstado.Visible = true;
            }
        }
        /// <summary>
        /// Método para validar que no se dejan campos vacios
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private bool ValidaFilaEdicion(int index)
        {
            TextBox txtBloque = (TextBox)dgvBloqueConsumo.Rows[index].FindControl("txtBloque");
            TextBox txtMetros = (TextBox)dgvBloqueConsumo.Rows[index].FindControl("txtMetros");
            // The row template must contain all three IDs. A missing one makes FindControl return
            // null, and the Text access throws.
            TextBox txtRango = (TextBox)dgvBloqueConsumo.Rows[index].FindControl("txtRango");
            // Returns true when any box is empty. Focus goes to the first empty one in the order
            // bloque, metros, rango. Text made only of spaces passes.
            if ((txtBloque.Text == string.Empty) || (txtMetros.Text == string.Empty) || (txtRango.Text == string.Empty))
            {
                lblerror.Text = "| No se permite campos vacios...";
                pEstado.Visible = true;

                if (txtBloque.Text == string.Empty)
                {
                    txtBloque.Focus();
                    return true;
                }
                if (txtMetros.Text == string.Empty)
                {
                    txtMetros.Focus();
                    return true;
                }
                if (txtRango.Text == string.Empty)
                {
                    txtRango.Focus();
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Función para obtener los datos del usuario que viene el Web Service, el cual se cargan cuando se selecciona una url
        /// en el SharePoint 2010 que tiene especialmente esa aplicación.
        /// </summary>
        /// <param name="strSite"></param>
        /// <param name="strList"></param>
        /// <returns></returns>
        public string UsuarioWeb(string strSite, string strList)
        {
            try
            {                                
                // The context is disposed when the using block ends, even when a query throws.
                using (ClientContext ctx = new ClientContext(strSite))
                {
                    ctx.Credentials = new NetworkCredential(ConfigurationManager.AppSettings["sps_Usuario"], ConfigurationManager.AppSettings["sps_Clave"]); //Credenciales de acceso
                    List oList = ctx.Web.Lists.GetByTitle(strList);
                    // A row limit of 1 means at most one item is fetched and then deleted. The
                    // break below keeps that true even if the limit changes.
                    CamlQuery camlQuery = CamlQuery.CreateAllItemsQuery(1); //Obtiene el primer elemento de la lista.
                    Microsoft.SharePoint.Client.ListItemCollection listItems = oList.GetItems(camlQuery);
                    ctx.Load(listItems);
                    ctx.ExecuteQuery();
                    foreach (Microsoft.SharePoint.Client.ListItem item in listItems)
                    {
                        _strspUser = item["Usuario"].ToString();
                        //Elimina el elemento de la lista
                        item.DeleteObject();
                        ctx.ExecuteQuery();
                        break;
                    }
                }                
            }
            catch
            {
                // Any failure gives an empty user, including a failed delete after the value was
                // already read, or a missing "Usuario" field.
                _strspUser = string.Empty;
            }                                                
            return _strspUser;            
        }        
        #endregion
    }
}
