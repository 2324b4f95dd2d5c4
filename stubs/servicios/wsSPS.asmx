<%@ WebService Language="C#" Class="wsSPS" %>
// Sustituto del servicio del portal (wsSPS, contrato en http://tempuri.org/): solo UsuarioWeb.
// Da el "Usuario" del primer elemento de la lista strList del sustituto del sitio, o "" si está vacía, sin
// borrarlo (lo borran las páginas que guardan). strSite no se usa: el sustituto tiene un solo sitio.
using System.Web.Services;
using System.Xml;

[WebService(Namespace = "http://tempuri.org/")]
public class wsSPS : WebService
{
    [WebMethod]
    public string UsuarioWeb(string strSite, string strList)
    {
        XmlElement primero = (XmlElement)Listas.Leer(strList, 1).DocumentElement.SelectSingleNode("Elemento");
        return primero == null ? string.Empty : primero.GetAttribute("Usuario");
    }
}
