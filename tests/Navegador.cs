using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Intranet.Tests
{
    /// <summary>
    /// Recorre el sitio como un navegador: guarda la cookie de sesion y, al enviar un formulario
    /// Web Forms, manda los campos de la pagina (ViewState y EventValidation incluidos) con los
    /// valores dados encima. Los controles se nombran por su ID.
    /// </summary>
    public class Navegador
    {
        private readonly HttpClient cliente = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8080/") };

        public string Html { get; private set; }
        public Uri Url { get; private set; }
        public HttpStatusCode Estado { get; private set; }

        public static Navegador Ingresar(string usuario, string password)
        {
            Navegador navegador = new Navegador().Abrir("");
            return navegador.Pulsar("btnIngresar", ("txtUsuario", usuario), ("txtPassword", password));
        }

        public static Navegador Admin(string pagina)
        {
            return Ingresar("admin", "admin").Abrir(pagina);
        }

        public Navegador Abrir(string url)
        {
            return Cargar(cliente.GetAsync(url).Result);
        }

        public Navegador Pulsar(string boton, params (string id, string valor)[] valores)
        {
            return Enviar(valores.Append((boton, Atributo(Etiqueta(boton), "value") ?? "")), "", "");
        }

        public Navegador Evento(string control, string argumento, params (string id, string valor)[] valores)
        {
            return Enviar(valores, Nombre(control), argumento);
        }

        public bool Alerta(string texto)
        {
            return Html.Contains("alert('" + texto + "');");
        }

        /// <summary>Las filas de datos de gvw_Datos, cada una con el texto de sus celdas.</summary>
        public List<List<string>> Filas()
        {
            return FilasHtml().Select(fila => Regex.Matches(fila, "<td[^>]*>(.*?)</td>", RegexOptions.Singleline)
                .Select(celda => WebUtility.HtmlDecode(Regex.Replace(celda.Groups[1].Value, "<[^>]*>", "")).Trim()).ToList()).ToList();
        }

        /// <summary>Sigue el enlace de postback con el texto dado en la fila de datos indicada.</summary>
        public Navegador Clic(int fila, string enlace, params (string id, string valor)[] valores)
        {
            Match m = Regex.Match(FilasHtml()[fila], "__doPostBack\\(&#39;([^&]*)&#39;,&#39;([^&]*)&#39;\\)\">" + enlace + "<");
            return Enviar(valores, m.Groups[1].Value, m.Groups[2].Value);
        }

        /// <summary>Pide eliminar la fila y, como confirmDelete tras el confirm, envia su id con btnEliminar.</summary>
        public Navegador Eliminar(string texto)
        {
            string id = Filas()[Fila(texto)][0];
            Clic(Fila(texto), "Eliminar");
            Assert.Contains("confirmDelete('" + id + "');", Html);
            return Pulsar("btnEliminar", ("hdnId", id));
        }

        private List<string> FilasHtml()
        {
            string tabla = Regex.Match(Html, "<table[^>]*gvw_Datos\".*?</table>", RegexOptions.Singleline).Value;
            return Regex.Matches(tabla, "<tr>(.*?)</tr>", RegexOptions.Singleline).Select(fila => fila.Groups[1].Value)
                .Where(fila => fila.Contains("<td")).ToList();
        }

        /// <summary>El indice de la primera fila de datos que tiene una celda con el texto dado.</summary>
        public int Fila(string texto)
        {
            return Filas().FindIndex(celdas => celdas.Contains(texto));
        }

        public string Valor(string id)
        {
            return Campos().GetValueOrDefault(Nombre(id));
        }

        public string Etiqueta(string id)
        {
            return Regex.Match(Html, "<\\w+\\b[^>]*name=\"" + Regex.Escape(Nombre(id)) + "\"[^>]*>").Value;
        }

        /// <summary>El nombre del control en la pagina: su ID, o lo que termina en "$" y su ID.</summary>
        private string Nombre(string id)
        {
            Match m = Regex.Match(Html, "[\\w$]*\\$" + Regex.Escape(id) + "(?![\\w$])");
            return m.Success ? m.Value : id;
        }

        private static string Atributo(string etiqueta, string atributo)
        {
            Match m = Regex.Match(etiqueta, "\\s" + atributo + "=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        /// <summary>Lo que un navegador enviaria del formulario: sin controles deshabilitados ni botones.</summary>
        private Dictionary<string, string> Campos()
        {
            Dictionary<string, string> campos = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, "<input\\b[^>]*>|<select\\b.*?</select>", RegexOptions.Singleline))
            {
                string etiqueta = Regex.Match(m.Value, "^<[^>]*>").Value;
                string nombre = Atributo(etiqueta, "name");
                string tipo = Atributo(etiqueta, "type") ?? "text";
                if (nombre == null || etiqueta.Contains(" disabled=") || tipo == "submit")
                {
                    continue;
                }
                if (m.Value.StartsWith("<select"))
                {
                    MatchCollection opciones = Regex.Matches(m.Value, "<option\\b[^>]*>");
                    Match elegida = opciones.FirstOrDefault(o => o.Value.Contains(" selected=")) ?? opciones.FirstOrDefault();
                    campos[nombre] = elegida == null ? "" : Atributo(elegida.Value, "value");
                }
                else if ((tipo != "checkbox" && tipo != "radio") || etiqueta.Contains(" checked="))
                {
                    campos[nombre] = Atributo(etiqueta, "value") ?? (tipo == "text" || tipo == "hidden" ? "" : "on");
                }
            }
            return campos;
        }

        private Navegador Enviar(IEnumerable<(string id, string valor)> valores, string objetivo, string argumento)
        {
            Dictionary<string, string> campos = Campos();
            foreach ((string id, string valor) in valores)
            {
                campos[Nombre(id)] = valor;
            }
            campos["__EVENTTARGET"] = objetivo;
            campos["__EVENTARGUMENT"] = argumento;
            Uri accion = new Uri(Url, Atributo(Regex.Match(Html, "<form\\b[^>]*>").Value, "action"));
            return Cargar(cliente.PostAsync(accion, new FormUrlEncodedContent(campos)).Result);
        }

        private Navegador Cargar(HttpResponseMessage respuesta)
        {
            Estado = respuesta.StatusCode;
            Url = respuesta.RequestMessage.RequestUri;
            Html = respuesta.Content.ReadAsStringAsync().Result;
            return this;
        }
    }
}
