using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace webMant.Pruebas
{
    /// <summary>
    /// Lleva las páginas como un navegador: GET y postbacks con los campos del formulario, el botón pulsado
    /// o el __EVENTTARGET / __EVENTARGUMENT de un enlace. Un campo se nombra entero o por su id final
    /// ("txtBloque" por "dgvBloqueConsumo$ctl06$txtBloque").
    /// </summary>
    public sealed class Navegador
    {
        private readonly HttpClient _cliente = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
        {
            BaseAddress = new Uri("http://127.0.0.1:8080/"),
            Timeout = TimeSpan.FromSeconds(120),
        };

        public string Html { get; private set; } = string.Empty;
        public Uri Direccion { get; private set; }

        /// <summary>El texto que ve el usuario, sin etiquetas ni espacios repetidos.</summary>
        public string Texto => Regex.Replace(WebUtility.HtmlDecode(Regex.Replace(
            Regex.Replace(Html, "<script.*?</script>", " ", RegexOptions.Singleline), "<[^>]+>", " ")), @"\s+", " ");

        public Navegador Abrir(string pagina)
        {
            return Recibir(_cliente.GetAsync(pagina).Result);
        }

        /// <summary>Pulsa un botón (submit) del formulario.</summary>
        public Navegador Pulsar(string boton, params (string, string)[] campos)
        {
            return Postback(string.Empty, string.Empty, campos.Append((boton, "x")).ToArray());
        }

        /// <summary>Sigue el enlace de postback con ese texto (LinkButton, comando de grilla, día del calendario).</summary>
        public Navegador Clic(string texto, params (string, string)[] campos)
        {
            foreach (Match enlace in Regex.Matches(Html, @"<a [^>]*href=""javascript:__doPostBack\(([^)]*)\)""[^>]*>(.*?)</a>"))
            {
                if (enlace.Groups[2].Value == texto)
                {
                    string[] argumentos = Regex.Matches(WebUtility.HtmlDecode(enlace.Groups[1].Value), "'(.*?)'").Select(m => m.Groups[1].Value).ToArray();
                    return Postback(argumentos[0], argumentos[1], campos);
                }
            }
            throw new InvalidOperationException("No hay enlace '" + texto + "' en " + Direccion);
        }

        /// <summary>Postback con __EVENTTARGET / __EVENTARGUMENT, como el cambio de una lista con AutoPostBack.</summary>
        public Navegador Postback(string destino, string argumento, params (string, string)[] campos)
        {
            Dictionary<string, string> formulario = Campos();
            formulario["__EVENTTARGET"] = destino;
            formulario["__EVENTARGUMENT"] = argumento;
            foreach ((string nombre, string valor) in campos)
            {
                formulario[formulario.Keys.FirstOrDefault(k => k.EndsWith("$" + nombre)) ?? nombre] = valor;
            }
            return Recibir(_cliente.PostAsync(Direccion, new FormUrlEncodedContent(formulario)).Result);
        }

        /// <summary>Los campos que enviaría el navegador: inputs (menos botones) y la opción elegida de cada lista.</summary>
        private Dictionary<string, string> Campos()
        {
            Dictionary<string, string> campos = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(Html, "<input [^>]*>"))
            {
                Dictionary<string, string> a = Atributos(input.Value);
                if (a.ContainsKey("name") && !a.ContainsKey("disabled") && a.GetValueOrDefault("type") != "submit" && a.GetValueOrDefault("type") != "image")
                {
                    campos[a["name"]] = a.GetValueOrDefault("value", string.Empty);
                }
            }
            foreach (Match lista in Regex.Matches(Html, "(<select [^>]*>)(.*?)</select>", RegexOptions.Singleline))
            {
                Match opcion = Regex.Match(lista.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                opcion = opcion.Success ? opcion : Regex.Match(lista.Groups[2].Value, "<option value=\"([^\"]*)\"");
                campos[Atributos(lista.Groups[1].Value)["name"]] = WebUtility.HtmlDecode(opcion.Groups[1].Value);
            }
            return campos;
        }

        private static Dictionary<string, string> Atributos(string etiqueta)
        {
            return Regex.Matches(etiqueta, "(\\w+)=\"([^\"]*)\"").ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
        }

        private Navegador Recibir(HttpResponseMessage respuesta)
        {
            Direccion = respuesta.RequestMessage.RequestUri;
            Html = respuesta.Content.ReadAsStringAsync().Result;
            if (!respuesta.IsSuccessStatusCode)
            {
                throw new HttpRequestException((int)respuesta.StatusCode + " en " + Direccion + ":\n" + Texto);
            }
            return this;
        }
    }
}
