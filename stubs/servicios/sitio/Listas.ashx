<%@ WebHandler Language="C#" Class="ListasSitio" %>
// Sustituto del sitio de SharePoint (sps_Sitio), que usa stubs/Microsoft.SharePoint.Client:
// GET ?lista=T&filas=N da los primeros N elementos de la lista T; POST ?lista=T&borrar=ID borra ese elemento.
// Sin inicio de sesión ni otra función de SharePoint.
using System.Web;

public class ListasSitio : IHttpHandler
{
    public bool IsReusable
    {
        get { return true; }
    }

    public void ProcessRequest(HttpContext contexto)
    {
        string lista = contexto.Request.QueryString["lista"];
        if (contexto.Request.HttpMethod == "POST")
        {
            Listas.Borrar(lista, contexto.Request.QueryString["borrar"]);
            return;
        }
        contexto.Response.ContentType = "text/xml";
        contexto.Response.Write(Listas.Leer(lista, int.Parse(contexto.Request.QueryString["filas"])).OuterXml);
    }
}
