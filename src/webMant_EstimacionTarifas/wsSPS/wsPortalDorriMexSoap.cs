namespace webMant_EstimacionTarifas.wsSPS {
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="wsSPS.wsPortalDorriMexSoap")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface wsPortalDorriMexSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SubirDocumento", ReplyAction="*")]
        SubirDocumentoResponse SubirDocumento(SubirDocumentoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/EnviarCorreo", ReplyAction="*")]
        EnviarCorreoResponse EnviarCorreo(EnviarCorreoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UsuarioWeb", ReplyAction="*")]
        UsuarioWebResponse UsuarioWeb(UsuarioWebRequest request);
    }
}
