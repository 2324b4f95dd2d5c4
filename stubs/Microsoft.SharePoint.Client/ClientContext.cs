// Sustituto de Microsoft.SharePoint.Client: solo lo que llaman las páginas. Lee y borra elementos de las
// listas del sustituto del sitio de SharePoint (stubs/servicios/sitio/Listas.ashx) en la URL del ClientContext.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Xml;

namespace Microsoft.SharePoint.Client
{
    public class ClientContext : IDisposable
    {
        private readonly List<ListItemCollection> _cargas = new List<ListItemCollection>();
        internal readonly List<ListItem> _borrados = new List<ListItem>();

        public ClientContext(string webFullUrl)
        {
            Url = webFullUrl.TrimEnd('/');
            Web = new Web(this);
        }

        public string Url { get; private set; }
        /// <summary>
        /// Credentials is only stored. Pedir never hands it to the WebClient, so this stub sends
        /// every request without credentials, unlike the real ClientContext, which authenticates
        /// its requests with them.
        /// </summary>
        public ICredentials Credentials { get; set; }
        public Web Web { get; private set; }

        public void Load(ListItemCollection clientObject)
        {
            _cargas.Add(clientObject);
        }

        /// <summary>
        /// Borra los elementos marcados con DeleteObject y trae las colecciones cargadas con Load.
        /// </summary>
        public void ExecuteQuery()
        {
            // Each deletion and each loaded collection becomes its own HTTP call to Listas.ashx,
            // with all deletions made before all loads, while the real ExecuteQuery sends every
            // queued operation in one batch request.
            foreach (ListItem item in _borrados)
            {
                Pedir(item.Lista, "borrar=" + item.Id, "POST");
            }
            _borrados.Clear();
            foreach (ListItemCollection coleccion in _cargas)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(Pedir(coleccion.Lista, "filas=" + coleccion.Filas, "GET"));
                coleccion.Elementos.Clear();
                foreach (XmlElement elemento in doc.DocumentElement.SelectNodes("Elemento"))
                {
                    coleccion.Elementos.Add(new ListItem(coleccion.Lista, elemento));
                }
            }
            _cargas.Clear();
        }

        private string Pedir(List lista, string parametros, string metodo)
        {
            using (WebClient cliente = new WebClient())
            {
                cliente.Encoding = System.Text.Encoding.UTF8;
                string url = Url + "/Listas.ashx?lista=" + Uri.EscapeDataString(lista.Titulo) + "&" + parametros;
                return metodo == "GET" ? cliente.DownloadString(url) : cliente.UploadString(url, metodo, string.Empty);
            }
        }

        public void Dispose()
        {
        }
    }

    public class Web
    {
        internal Web(ClientContext contexto)
        {
            Lists = new ListCollection(contexto);
        }

        public ListCollection Lists { get; private set; }
    }

    public class ListCollection
    {
        private readonly ClientContext _contexto;

        internal ListCollection(ClientContext contexto)
        {
            _contexto = contexto;
        }

        public List GetByTitle(string title)
        {
            return new List(_contexto, title);
        }
    }

    public class List
    {
        internal readonly ClientContext Contexto;
        internal readonly string Titulo;

        internal List(ClientContext contexto, string titulo)
        {
            Contexto = contexto;
            Titulo = titulo;
        }

        public ListItemCollection GetItems(CamlQuery query)
        {
            return new ListItemCollection(this, query.Filas);
        }
    }

    public class CamlQuery
    {
        internal int Filas;

        public static CamlQuery CreateAllItemsQuery(int rowLimit)
        {
            return new CamlQuery { Filas = rowLimit };
        }
    }

    public class ListItemCollection : IEnumerable<ListItem>
    {
        internal readonly List Lista;
        internal readonly int Filas;
        internal readonly List<ListItem> Elementos = new List<ListItem>();

        internal ListItemCollection(List lista, int filas)
        {
            Lista = lista;
            Filas = filas;
        }

        public IEnumerator<ListItem> GetEnumerator()
        {
            return Elementos.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class ListItem
    {
        internal readonly List Lista;
        internal readonly string Id;
        private readonly Dictionary<string, object> _campos = new Dictionary<string, object>();

        internal ListItem(List lista, XmlElement elemento)
        {
            Lista = lista;
            Id = elemento.GetAttribute("ID");
            foreach (XmlAttribute campo in elemento.Attributes)
            {
                _campos[campo.Name] = campo.Value;
            }
        }

        public object this[string fieldName]
        {
            get { return _campos[fieldName]; }
        }

        public void DeleteObject()
        {
            Lista.Contexto._borrados.Add(this);
        }
    }
}
