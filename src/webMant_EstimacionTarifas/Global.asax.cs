/*
 * Seeds shared state when the web application starts and when each session starts.
 * Application_Start puts an empty user name, an empty DataSet for each tariff area and integer
 * mode flags into the Application store. Session_Start gives every session an empty user name,
 * which the pages later fill once.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;

namespace webMant_EstimacionTarifas
{
    public class Global : System.Web.HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            // Lock keeps other requests from reading or writing the Application store until every
            // key below is set, and UnLock releases it.
            Application.Lock();
            Application["_Usuario"] = string.Empty;
            Application["_dstAcdt"] = new DataSet();
            Application["_dstAlctd"] = new DataSet();

            Application["_dstBloques"] = new DataSet();
            // Cancel modes start at 1 and access modes at 0; the Hidrantes page reads cancel mode
            // 1 as "leave edit mode" and 2 as "remove the newly added row".
            Application["_modoCancelar"] = 1;
            Application["_modoAcceso"] = 0;

            Application["_dstCategoria"] = new DataSet();
            Application["_modoCancCategoria"] = 1;
            Application["_modoAccsCategoria"] = 0;

            Application["_dstMontosTarifarios"] = new DataSet();

            Application["_dstCategoriasTarifarias"] = new DataSet();
            Application["_modoCancConsumoXCat"] = 1;
            Application["_modoAccsConsumoXCategoria"] = 0;

            Application["_dstHidrantes"] = new DataSet();
            Application["_modoCancHidrantes"] = 1;

            Application["_dstResolucion"] = new DataSet();
            Application["_modoCancResolucion"] = 1;

            Application.UnLock();
        }

        protected void Session_Start(object sender, EventArgs e)
        {
            // The empty string matters because UsuarioDorriMex in the pages stores the looked-up
            // user only while this value is still string.Empty, so the first lookup in a session
            // is the one kept.
            Session["_Usuario"] = string.Empty;
        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {

        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        protected void Application_Error(object sender, EventArgs e)
        {

        }

        protected void Session_End(object sender, EventArgs e)
        {

        }

        protected void Application_End(object sender, EventArgs e)
        {

        }
    }
}
