// Sustituto del sitio de SharePoint: cada lista es un archivo App_Data/listas/<título>.xml con un
// <Elemento ID="1" Usuario="ana" /> por cada elemento de la lista, en su orden; los atributos son sus campos.
using System.Web;
using System.Xml;

public static class Listas
{
    private static readonly object _candado = new object();

    private static string Archivo(string titulo)
    {
        return HttpContext.Current.Server.MapPath("~/App_Data/listas/" + titulo + ".xml");
    }

    private static XmlDocument Cargar(string titulo)
    {
        XmlDocument doc = new XmlDocument();
        doc.Load(Archivo(titulo));
        return doc;
    }

    /// <summary>
    /// Los primeros elementos de la lista, a lo sumo 'filas'; una lista que no existe lanza una excepción.
    /// </summary>
    public static XmlDocument Leer(string titulo, int filas)
    {
        lock (_candado)
        {
            XmlDocument doc = Cargar(titulo);
            XmlNodeList elementos = doc.DocumentElement.SelectNodes("Elemento");
            for (int i = elementos.Count - 1; i >= filas; i--)
            {
                doc.DocumentElement.RemoveChild(elementos[i]);
            }
            return doc;
        }
    }

    public static void Borrar(string titulo, string id)
    {
        lock (_candado)
        {
            XmlDocument doc = Cargar(titulo);
            foreach (XmlElement elemento in doc.DocumentElement.SelectNodes("Elemento"))
            {
                if (elemento.GetAttribute("ID") == id)
                {
                    doc.DocumentElement.RemoveChild(elemento);
                }
            }
            doc.Save(Archivo(titulo));
        }
    }
}
