/*
 * Pushes the pages into their validation and error paths, then checks the message shown, the
 * flagged validation labels, or what another page still lists. Each Navegador call returns the
 * same object holding the new page, so chained calls walk one session through successive
 * postbacks.
 */
using Xunit;

namespace webMant.Pruebas
{
    /// <summary>
    /// Las reglas y caminos de error que revisa el código de las páginas.
    /// </summary>
    [Collection("Aplicacion")]
    public class PruebasErrores
    {
        /// <summary>
        /// The assertions read this inline style on a validation label as the sign that the label
        /// is flagged; its absence from the page means no label is flagged.
        /// </summary>
        private const string Marca = "color:#F5CA00;";

        [Fact]
        public void CamposVaciosEnCadaGrillaEditable()
        {
            Navegador bloques = new Navegador().Abrir("wfBloquesConsumo.aspx").Clic("Nuevo bloque");
            Assert.Contains("| No se permite campos vacios...", bloques.Clic("Actualizar", ("txtBloque", "Sin metros")).Texto);
            // The row left incomplete by the rejected Actualizar still makes btnGuardar report the
            // same message.
            Assert.Contains("| No se permite campos vacios...", bloques.Pulsar("btnGuardar").Texto);

            // The category list posts back on change, so Postback names it as the event target and
            // sends the new value.
            Navegador montos = new Navegador().Abrir("wfMontosTarifarios.aspx").Postback("dpdCategorias", "", ("dpdCategorias", "Domiciliar"));
            montos.Clic("Nuevo monto").Clic("Actualizar", ("txtMontoAcudt", "100"), ("txtMontoAlctd", "100"));
            Assert.Contains("| No se permite campos vacios...", montos.Texto);

            Navegador hidrantes = new Navegador().Abrir("wfTarifaHidrantes.aspx").Clic("Editar");
            Assert.Contains("| No se permite campos vacios...", hidrantes.Clic("Actualizar", ("txtMonto", "")).Texto);
        }

        [Fact]
        public void NumeroNoNumericoNoSeGuarda()
        {
            Navegador bloques = new Navegador().Abrir("wfBloquesConsumo.aspx").Clic("Nuevo bloque");
            // Every field is filled and only txtMetros is not a number, which yields the save
            // message instead of the empty-field one.
            bloques.Clic("Actualizar", ("txtBloque", "Mal"), ("txtMetros", "diez"), ("txtRango", "5"));
            Assert.Contains("| No se puede guardar el registro, verifique...", bloques.Texto);
        }

        [Fact]
        public void MontoNuevoSinCategoria()
        {
            Navegador montos = new Navegador().Abrir("wfMontosTarifarios.aspx").Clic("Nuevo monto");
            Assert.Contains("| Seleccione una categoria...", montos.Texto);
            // Without a category no editable row opens, so the page offers no Actualizar link.
            Assert.DoesNotContain("Actualizar", montos.Texto);
        }

        [Fact]
        public void AuditoriaSinDatosMarcaLosTresCamposYSinCoincidenciasLoDice()
        {
            Navegador auditoria = new Navegador().Abrir("wfControlAuditoria.aspx").Pulsar("btnConsultar");
            Assert.Contains("id=\"lblValidaUsuario\" style=\"" + Marca, auditoria.Html);
            Assert.Contains("id=\"lblValidaMes\" style=\"" + Marca, auditoria.Html);
            Assert.Contains("id=\"lblValidaAnno\" style=\"" + Marca, auditoria.Html);

            // A user with no records in January 2015 passes validation, so no label is flagged and
            // the empty-result message shows instead.
            auditoria.Pulsar("btnConsultar", ("txtUsuario", "nadie"), ("dpdMes", "Enero"), ("dpdAnno", "2015"));
            Assert.DoesNotContain(Marca, auditoria.Html);
            Assert.Contains("| No existen coincidencias sobre la consulta, verifique...", auditoria.Texto);
        }

        [Fact]
        public void ResolucionSinFechaNoSeGuarda()
        {
            Navegador resoluciones = new Navegador().Abrir("wfResolucionTarifaria.aspx").Postback("dpdTipo", "", ("dpdTipo", "DORRIMEX"));
            resoluciones.Clic("Nueva").Pulsar("btnGuardar", ("txtDescripcion", "RE-0001-IE-2026"));
            Assert.Contains("id=\"lblValidaFecha\" style=\"" + Marca, resoluciones.Html);
            // Only the description was typed, so only the date label may be flagged.
            Assert.DoesNotContain("id=\"lblValidaDescripcion\" style=\"" + Marca, resoluciones.Html);
            // The categories page must still name the seeded resolution after the rejected save.
            Assert.Contains("Resolución RE-0123-IE-2024", new Navegador().Abrir("wfCategoriaTarifas.aspx").Texto);
        }

        [Fact]
        public void CancelarUnaFilaNuevaLaQuita()
        {
            Navegador bloques = new Navegador().Abrir("wfBloquesConsumo.aspx");
            string antes = bloques.Texto;
            bloques.Clic("Nuevo bloque").Clic("Cancelar");
            Assert.Equal(antes, bloques.Texto);
            // Saving after the cancel raises no "| No se" message, so the cancelled row left
            // nothing incomplete behind in the session.
            Assert.DoesNotContain("| No se", bloques.Pulsar("btnGuardar").Texto);

            Navegador montos = new Navegador().Abrir("wfMontosTarifarios.aspx").Postback("dpdCategorias", "", ("dpdCategorias", "Ordinaria"));
            Assert.DoesNotContain("| No se", montos.Clic("Nuevo monto").Clic("Cancelar").Pulsar("btnGuardar").Texto);
        }
    }
}
