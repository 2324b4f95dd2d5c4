/*
 * Typed client for the data service. Each public method passes its arguments unchanged to the WCF
 * channel and returns the service's answer, either a DataSet or a bool flag. No request or
 * response message objects are built here, unlike the portal client. The consumption-block page
 * creates it with the parameterless constructor and calls wmGetResolucion, wmGetBloqueConsumo and
 * wmSaveBloqueConsumo.
 */
namespace webMant_EstimacionTarifas.wsSQL {
    
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ServiceSoapClient : System.ServiceModel.ClientBase<webMant_EstimacionTarifas.wsSQL.ServiceSoap>, webMant_EstimacionTarifas.wsSQL.ServiceSoap {
        
        /// <summary>
        /// Reads the endpoint configured for the ServiceSoap contract. The page's field uses this
        /// form, so configuration must define that endpoint exactly once.
        /// </summary>
        public ServiceSoapClient() {
        }
        
        public ServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// The month and year are sent as given, with no range check on this side.
        /// </summary>
        public System.Data.DataSet wmGetAuditoria(string p_strUsuario, int p_intMes, int p_intAnno) {
            return base.Channel.wmGetAuditoria(p_strUsuario, p_intMes, p_intAnno);
        }
        
        public System.Data.DataSet wmGetAuditoriaXML(string p_strUsuario, int p_intMes, int p_intAnno) {
            return base.Channel.wmGetAuditoriaXML(p_strUsuario, p_intMes, p_intAnno);
        }
        
        public bool wmSaveAuditoriaXML(string p_strUsuario, string p_strProceso, string p_strEvento, string p_strRegistro) {
            return base.Channel.wmSaveAuditoriaXML(p_strUsuario, p_strProceso, p_strEvento, p_strRegistro);
        }
        
        public System.Data.DataSet wmGetFechas() {
            return base.Channel.wmGetFechas();
        }
        
        /// <summary>
        /// The page binds table 0 of the returned set to its grid. It also stores a second copy
        /// from a separate call in session, and that copy is the one it edits.
        /// </summary>
        public System.Data.DataSet wmGetBloqueConsumo() {
            return base.Channel.wmGetBloqueConsumo();
        }
        
        /// <summary>
        /// Sends the whole edited set. The page passes p_intModoAcceso as 0 when any row has DBNull
        /// in its first column, for example a row added with Rows.Add() whose first column was
        /// never set, and as 1 otherwise. p_strUsuario is the name the page read from the site
        /// list, or an empty string.
        /// </summary>
        public bool wmSaveBloqueConsumo(System.Data.DataSet p_dsBloqueConsumo, int p_intModoAcceso, string p_strUsuario) {
            return base.Channel.wmSaveBloqueConsumo(p_dsBloqueConsumo, p_intModoAcceso, p_strUsuario);
        }
        
        public System.Data.DataSet wmGetTarifasVigentes() {
            return base.Channel.wmGetTarifasVigentes();
        }
        
        public bool wmSaveMontos(System.Data.DataSet p_dsMontos, string p_strUsuario) {
            return base.Channel.wmSaveMontos(p_dsMontos, p_strUsuario);
        }
        
        public System.Data.DataSet wmGetCodigoTarifario(string p_strPkCodigoTarifario) {
            return base.Channel.wmGetCodigoTarifario(p_strPkCodigoTarifario);
        }
        
        public System.Data.DataSet wmGetCategoria() {
            return base.Channel.wmGetCategoria();
        }
        
        public System.Data.DataSet wmGetHidrante() {
            return base.Channel.wmGetHidrante();
        }
        
        public bool wmSaveHidrante(System.Data.DataSet p_dsHidrante, string p_strUsuario) {
            return base.Channel.wmSaveHidrante(p_dsHidrante, p_strUsuario);
        }
        
        /// <summary>
        /// The page scans table 0 of this set for the first row with a fixed TIPORESOLUCION value
        /// and formats its FECHARESOLUCION as day, full month name and year.
        /// </summary>
        public System.Data.DataSet wmGetResolucion() {
            return base.Channel.wmGetResolucion();
        }
        
        public bool wmSaveResolucion(System.Data.DataSet p_dsResolucion, string p_strUsuario) {
            return base.Channel.wmSaveResolucion(p_dsResolucion, p_strUsuario);
        }
        
        public System.Data.DataSet wmGetAcueducto() {
            return base.Channel.wmGetAcueducto();
        }
        
        public System.Data.DataSet wmGetAlcantarillado() {
            return base.Channel.wmGetAlcantarillado();
        }
        
        /// <summary>
        /// Both numbers go to the service unchanged and select which request's latest data is
        /// returned.
        /// </summary>
        public System.Data.DataSet wmGetUltimo(int p_intNumSolicitud, int p_intAnoSolicitud) {
            return base.Channel.wmGetUltimo(p_intNumSolicitud, p_intAnoSolicitud);
        }
        
        public System.Data.DataSet wmGetReferenciaXML() {
            return base.Channel.wmGetReferenciaXML();
        }
        
        /// <summary>
        /// Returns the service's flag for storing one reference entry made of a key, a name and a
        /// URL.
        /// </summary>
        public bool wmSaveReferenciaXML(int p_intPK, string p_strNombre, string p_strUrl) {
            return base.Channel.wmSaveReferenciaXML(p_intPK, p_strNombre, p_strUrl);
        }
    }
}
