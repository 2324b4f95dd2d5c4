namespace webMant_EstimacionTarifas.wsSQL {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="wsSQL.ServiceSoap")]
    public interface ServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wmGetAuditoria", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet wmGetAuditoria(string p_strUsuario, int p_intMes, int p_intAnno);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wmGetAuditoriaXML", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet wmGetAuditoriaXML(string p_strUsuario, int p_intMes, int p_intAnno);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wmSaveAuditoriaXML", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool wmSaveAuditoriaXML(string p_strUsuario, string p_strProceso, string p_strEvento, string p_strRegistro);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wmGetFechas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet wmGetFechas();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wmGetBloqueConsumo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet wmGetBloqueConsumo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wmSaveBloqueConsumo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool wmSaveBloqueConsumo(System.Data.DataSet p_dsBloqueConsumo, int p_intModoAcceso, string p_strUsuario);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wmGetTarifasVigentes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet wmGetTarifasVigentes();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wmSaveMontos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool wmSaveMontos(System.Data.DataSet p_dsMontos, string p_strUsuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wmGetCodigoTarifario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet wmGetCodigoTarifario(string p_strPkCodigoTarifario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wmGetCategoria", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet wmGetCategoria();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wmGetHidrante", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet wmGetHidrante();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wmSaveHidrante", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool wmSaveHidrante(System.Data.DataSet p_dsHidrante, string p_strUsuario);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wmGetResolucion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet wmGetResolucion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wmSaveResolucion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool wmSaveResolucion(System.Data.DataSet p_dsResolucion, string p_strUsuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wmGetAcueducto", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet wmGetAcueducto();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wmGetAlcantarillado", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet wmGetAlcantarillado();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wmGetUltimo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet wmGetUltimo(int p_intNumSolicitud, int p_intAnoSolicitud);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wmGetReferenciaXML", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet wmGetReferenciaXML();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wmSaveReferenciaXML", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool wmSaveReferenciaXML(int p_intPK, string p_strNombre, string p_strUrl);
    }
}
