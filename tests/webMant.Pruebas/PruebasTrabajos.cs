/*
 * Walks each maintenance task through the pages as a user would, starting from the seed data of
 * the shared "Aplicacion" fixture. Persistence is checked by opening a fresh Navegador, which has
 * its own cookies and therefore its own session. The audit tests query the current month and year,
 * the period in which their saves happen. The user list is reset before each test, and the single
 * test that edits datos.xml restores it.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace webMant.Pruebas
{
    /// <summary>
    /// Una prueba por trabajo, por las páginas tal como las une el programa, desde la semilla.
    /// </summary>
    [Collection("Aplicacion")]
    public class PruebasTrabajos
    {
        private readonly Aplicacion _aplicacion;

        public PruebasTrabajos(Aplicacion aplicacion)
        {
            _aplicacion = aplicacion;
            // xUnit creates this class anew for every test, so each test starts with an empty user
            // list unless it calls PonerUsuarios itself.
            _aplicacion.PonerUsuarios();
        }

        private static Navegador ConsultarAuditoria(string usuario)
        {
            // The names are spelled as the month list offers them, including "Setiembre". In
            // March, Month is 3, so meses[2] gives "Marzo".
            string[] meses = { "Enero", "Febrero", "Marzo", "Abril", "Mayo", "Junio", "Julio", "Agosto", "Setiembre", "Octubre", "Noviembre", "Diciembre" };
            return new Navegador().Abrir("wfControlAuditoria.aspx").Pulsar("btnConsultar",
                ("txtUsuario", usuario), ("dpdMes", meses[DateTime.Now.Month - 1]), ("dpdAnno", DateTime.Now.Year.ToString()));
        }

        [Fact]
        public void MenuMuestraLasTarifasVigentesYLlevaALasPaginas()
        {
            Navegador menu = new Navegador().Abrir("wfMantenimiento.aspx");
            Assert.Contains("Tarifas vigentes: Acueducto", menu.Texto);
            Assert.Contains("Ordinaria 16 a 25 1960", menu.Texto);

            menu.Pulsar("btnVerAlcantarillados");
            Assert.Contains("Tarifas vigentes: Alcantarillado", menu.Texto);
            Assert.Contains("Ordinaria 16 a 25 1400", menu.Texto);

            menu.Pulsar("btnAuditoria");
            // Direccion is the URI of the request that produced the current page, so this passes
            // only if the button sends the client on to the audit page.
            Assert.EndsWith("/wfControlAuditoria.aspx", menu.Direccion.AbsolutePath);
        }

        [Fact]
        public void BloquesAgregarActualizarYGuardarSeVeAlRecargar()
        {
            Navegador bloques = new Navegador().Abrir("wfBloquesConsumo.aspx").Clic("Nuevo bloque");
            bloques.Clic("Actualizar", ("txtBloque", "81 a 100"), ("txtMetros", "100"), ("txtRango", "20"));
            Assert.Contains("81 a 100 100 20", bloques.Texto);

            // A second session opens the page between editing and saving, and the check below
            // shows that the first session's pending row survives it.
            new Navegador().Abrir("wfBloquesConsumo.aspx");
            bloques.Pulsar("btnGuardar");
            Assert.DoesNotContain("| No se", bloques.Texto);
            Assert.Contains("81 a 100 100 20", new Navegador().Abrir("wfBloquesConsumo.aspx").Texto);
        }

        [Fact]
        public void CategoriasSeListanConLaResolucionVigente()
        {
            string texto = new Navegador().Abrir("wfCategoriaTarifas.aspx").Texto;
            Assert.Contains("Resolución RE-0123-IE-2024 del día 14 de junio del 2024", texto);
            Assert.Contains("Reproductiva Industria y producción", texto);
            Assert.Contains("Preferencial Instituciones de beneficencia y educación", texto);
        }

        [Fact]
        public void MontosFiltrarAgregarYGuardarSeVeEnElMenu()
        {
            Navegador montos = new Navegador().Abrir("wfMontosTarifarios.aspx").Postback("dpdCategorias", "", ("dpdCategorias", "Reproductiva"));
            Assert.Contains("Reproductiva 26 a 40 3150 2280", montos.Texto);
            // The text after the grid header must not mention another category, because the
            // category list above the grid still does.
            Assert.DoesNotContain("Domiciliar", montos.Texto.Substring(montos.Texto.IndexOf("Monto alcantarillado")));

            // "3.300" is expected to come back as 3300 in the menu, with the dot read as a
            // thousands separator.
            montos.Clic("Nuevo monto").Clic("Actualizar", ("dpdBloque", "26 a 40"), ("txtMontoAcudt", "3.300"), ("txtMontoAlctd", "2400"));
            montos.Pulsar("btnGuardar");
            Assert.DoesNotContain("| No se", montos.Texto);

            Navegador menu = new Navegador().Abrir("wfMantenimiento.aspx");
            Assert.Contains("Reproductiva 26 a 40 3300", menu.Texto);
            Assert.Contains("Reproductiva 26 a 40 2400", menu.Pulsar("btnVerAlcantarillados").Texto);
        }

        [Fact]
        public void HidranteCambiarElMonto()
        {
            Navegador hidrantes = new Navegador().Abrir("wfTarifaHidrantes.aspx").Clic("Editar");
            hidrantes.Clic("Actualizar", ("txtMonto", "4100"));
            new Navegador().Abrir("wfTarifaHidrantes.aspx");
            hidrantes.Pulsar("btnGuardar");
            Assert.DoesNotContain("| No se", hidrantes.Texto);
            Assert.Contains("Monto 4100", new Navegador().Abrir("wfTarifaHidrantes.aspx").Texto);
        }

        [Fact]
        public void ResolucionNuevaConFechaDelCalendarioSeVeEnHidrantes()
        {
            Navegador resoluciones = new Navegador().Abrir("wfResolucionTarifaria.aspx").Postback("dpdTipo", "", ("dpdTipo", "HID"));
            Assert.Contains("value=\"RE-0045-IE-2023\"", resoluciones.Html);
            Navegador otro = new Navegador().Abrir("wfResolucionTarifaria.aspx");

            resoluciones.Clic("Nueva");
            // A separate session still sees the DORRIMEX resolution while this session has a new
            // one pending.
            Assert.Contains("value=\"RE-0123-IE-2024\"", otro.Postback("dpdTipo", "", ("dpdTipo", "DORRIMEX")).Html);
            // Image buttons are left out of the form fields, so the test posts imgFecha.x and
            // imgFecha.y itself, as a browser clicking the image would, with no event target. It
            // then picks day 15 in the calendar that appears.
            resoluciones.Postback("", "", ("imgFecha.x", "1"), ("imgFecha.y", "1")).Clic("15", ("txtDescripcion", "RE-0777-IE-2026"));
            Assert.Contains("value=\"15/" + DateTime.Now.ToString("MM/yyyy") + "\"", resoluciones.Html);
            resoluciones.Pulsar("btnGuardar");
            Assert.DoesNotContain("| No se", resoluciones.Texto);

            Assert.Matches("Resolución RE-0777-IE-2026 del día 15 de [a-z]+ del " + DateTime.Now.Year, new Navegador().Abrir("wfTarifaHidrantes.aspx").Texto);
        }

        [Fact]
        public void ResolucionNuevaCuandoHayUnaSolaVigente()
        {
            string datos = Path.Combine(_aplicacion.Raiz, "stubs/servicios/App_Data/datos.xml");
            string semilla = File.ReadAllText(datos);
            try
            {
                // Removes the RESOLUCION block whose PKRESOLUCION is 2. The lazy .*? with
                // Singleline stops at that block's own closing tag, so only one seeded resolution
                // is left.
                File.WriteAllText(datos, Regex.Replace(semilla, @"<RESOLUCION>\s*<PKRESOLUCION>2<.*?</RESOLUCION>", string.Empty, RegexOptions.Singleline));
                Navegador resoluciones = new Navegador().Abrir("wfResolucionTarifaria.aspx").Postback("dpdTipo", "", ("dpdTipo", "DORRIMEX")).Clic("Nueva");
                Assert.DoesNotContain("| No se", resoluciones.Texto);

                resoluciones.Postback("", "", ("imgFecha.x", "1"), ("imgFecha.y", "1")).Clic("15", ("txtDescripcion", "RE-0888-IE-2026")).Pulsar("btnGuardar");
                Assert.Contains("Resolución RE-0888-IE-2026", new Navegador().Abrir("wfCategoriaTarifas.aspx").Texto);
            }
            finally
            {
                // The seed text is written back even when an assertion fails, so later tests read
                // the original data.
                File.WriteAllText(datos, semilla);
            }
        }

        [Fact]
        public void AuditoriaConsultaYSegundaPagina()
        {
            // A save takes its user entry out of the list, as the last test shows with "ana", so
            // six saves need six entries.
            _aplicacion.PonerUsuarios("rosa", "rosa", "rosa", "rosa", "rosa", "rosa");
            for (int i = 0; i < 6; i++)
            {
                new Navegador().Abrir("wfTarifaHidrantes.aspx").Pulsar("btnGuardar");
            }

            Navegador auditoria = ConsultarAuditoria("rosa");
            // Split yields one piece more than there are matches. Five rows on the first page and
            // one on page "2" account for all six saves.
            Assert.Equal(5, auditoria.Texto.Split("rosa Tarifa de hidrantes Guardar").Length - 1);
            auditoria.Clic("2");
            Assert.Equal(1, auditoria.Texto.Split("rosa Tarifa de hidrantes Guardar").Length - 1);
        }

        [Fact]
        public void UsuarioDeLaListaDeSharePointLlegaALaAuditoria()
        {
            _aplicacion.PonerUsuarios("ana");
            Navegador bloques = new Navegador().Abrir("wfBloquesConsumo.aspx").Pulsar("btnGuardar");
            Assert.DoesNotContain("| No se", bloques.Texto);
            // The save removed the user's entry from the list file but still recorded the name in
            // the audit.
            Assert.DoesNotContain("ana", File.ReadAllText(_aplicacion.ArchivoUsuarios));
            Assert.Contains("ana Bloques de consumo Guardar", ConsultarAuditoria("ana").Texto);

            // With the list now empty, saving still succeeds and the menu still loads.
            Assert.DoesNotContain("| No se", new Navegador().Abrir("wfBloquesConsumo.aspx").Pulsar("btnGuardar").Texto);
            Assert.Contains("Tarifas vigentes: Acueducto", new Navegador().Abrir("wfMantenimiento.aspx").Texto);
        }
    }
}
