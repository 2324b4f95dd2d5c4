/*
 * Client types for three remote operations: uploading a document, sending mail and looking up a
 * user from a site list. Each operation has a request message, a request body, a response message
 * and a response body. A call starts at a public client method with plain parameters, which fills
 * a new request body and passes the message through an explicit interface method to the WCF
 * channel. The reply comes back as a response whose body carries one string result. The
 * constructor chosen on the client decides which configured endpoint, binding and address the
 * calls use.
 */
namespace webMant_EstimacionTarifas.wsSPS {

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SubirDocumentoRequest {
        
        /// <summary>
        /// With IsWrapped set to false, this Body object is itself the only element of the SOAP
        /// body, named SubirDocumento in the given namespace. The fields of the body class become
        /// its child elements.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="SubirDocumento", Namespace="http://tempuri.org/", Order=0)]
        public webMant_EstimacionTarifas.wsSPS.SubirDocumentoRequestBody Body;
        
        /// <summary>
        /// The parameterless constructor lets the serializer create an empty message; the client
        /// fills Body after creating it.
        /// </summary>
        public SubirDocumentoRequest() {
        }
        
        /// <summary>
        /// Keeps a reference to the given body, so changes made to that body afterwards are in the
        /// message when it is sent.
        /// </summary>
        public SubirDocumentoRequest(webMant_EstimacionTarifas.wsSPS.SubirDocumentoRequestBody Body) {
            this.Body = Body;
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class SubirDocumentoRequestBody {
        
        /// <summary>
        /// EmitDefaultValue=false leaves a field out of the XML when it is null instead of sending
        /// an empty element. Order fixes the element sequence as sitio, biblioteca, archivo, then
        /// arrDocumento.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sitio;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string biblioteca;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string archivo;
        
        /// <summary>
        /// The document bytes travel as a single base64 element in the XML; a null array is left
        /// out under the rule above.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public byte[] arrDocumento;
        
        public SubirDocumentoRequestBody() {
        }
        
        /// <summary>
        /// Assigns the four fields in the same order as their Order values, which is also the
        /// parameter order of the client's SubirDocumento method.
        /// </summary>
        public SubirDocumentoRequestBody(string sitio, string biblioteca, string archivo, byte[] arrDocumento) {
            this.sitio = sitio;
            this.biblioteca = biblioteca;
            this.archivo = archivo;
            this.arrDocumento = arrDocumento;
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SubirDocumentoResponse {
        
        /// <summary>
        /// The reply's body element is read under the name SubirDocumentoResponse; its one field
        /// carries the string the service returns.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="SubirDocumentoResponse", Namespace="http://tempuri.org/", Order=0)]
        public webMant_EstimacionTarifas.wsSPS.SubirDocumentoResponseBody Body;
        
        public SubirDocumentoResponse() {
        }
        
        public SubirDocumentoResponse(webMant_EstimacionTarifas.wsSPS.SubirDocumentoResponseBody Body) {
            this.Body = Body;
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class SubirDocumentoResponseBody {
        
        /// <summary>
        /// Holds the service's return value. If the reply omits the element, the field keeps its
        /// default of null, because these members are not marked as required.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string SubirDocumentoResult;
        
        public SubirDocumentoResponseBody() {
        }
        
        public SubirDocumentoResponseBody(string SubirDocumentoResult) {
            this.SubirDocumentoResult = SubirDocumentoResult;
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class EnviarCorreoRequest {
        
        /// <summary>
        /// Same message layout as the upload request, with EnviarCorreo as the body element name.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="EnviarCorreo", Namespace="http://tempuri.org/", Order=0)]
        public webMant_EstimacionTarifas.wsSPS.EnviarCorreoRequestBody Body;
        
        public EnviarCorreoRequest() {
        }
        
        public EnviarCorreoRequest(webMant_EstimacionTarifas.wsSPS.EnviarCorreoRequestBody Body) {
            this.Body = Body;
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class EnviarCorreoRequestBody {
        
        /// <summary>
        /// Five string fields serialized in the order sitio, remitente, destinatario, asunto,
        /// mensaje; any field left null is not sent.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sitio;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string remitente;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string destinatario;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string asunto;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string mensaje;
        
        public EnviarCorreoRequestBody() {
        }
        
        public EnviarCorreoRequestBody(string sitio, string remitente, string destinatario, string asunto, string mensaje) {
            this.sitio = sitio;
            this.remitente = remitente;
            this.destinatario = destinatario;
            this.asunto = asunto;
            this.mensaje = mensaje;
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class EnviarCorreoResponse {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="EnviarCorreoResponse", Namespace="http://tempuri.org/", Order=0)]
        public webMant_EstimacionTarifas.wsSPS.EnviarCorreoResponseBody Body;
        
        public EnviarCorreoResponse() {
        }
        
        public EnviarCorreoResponse(webMant_EstimacionTarifas.wsSPS.EnviarCorreoResponseBody Body) {
            this.Body = Body;
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class EnviarCorreoResponseBody {
        
        /// <summary>
        /// Single string result of the mail operation, null when the reply leaves it out.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string EnviarCorreoResult;
        
        public EnviarCorreoResponseBody() {
        }
        
        public EnviarCorreoResponseBody(string EnviarCorreoResult) {
            this.EnviarCorreoResult = EnviarCorreoResult;
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UsuarioWebRequest {
        
        /// <summary>
        /// Body element named UsuarioWeb; its two fields carry the site address and the list title.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="UsuarioWeb", Namespace="http://tempuri.org/", Order=0)]
        public webMant_EstimacionTarifas.wsSPS.UsuarioWebRequestBody Body;
        
        public UsuarioWebRequest() {
        }
        
        public UsuarioWebRequest(webMant_EstimacionTarifas.wsSPS.UsuarioWebRequestBody Body) {
            this.Body = Body;
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class UsuarioWebRequestBody {
        
        /// <summary>
        /// These members have no Name setting, so the field names strSite and strList are used as
        /// element names. Renaming either field changes what the service receives.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strSite;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strList;
        
        public UsuarioWebRequestBody() {
        }
        
        public UsuarioWebRequestBody(string strSite, string strList) {
            this.strSite = strSite;
            this.strList = strList;
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UsuarioWebResponse {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="UsuarioWebResponse", Namespace="http://tempuri.org/", Order=0)]
        public webMant_EstimacionTarifas.wsSPS.UsuarioWebResponseBody Body;
        
        public UsuarioWebResponse() {
        }
        
        public UsuarioWebResponse(webMant_EstimacionTarifas.wsSPS.UsuarioWebResponseBody Body) {
            this.Body = Body;
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class UsuarioWebResponseBody {
        
        /// <summary>
        /// Holds the string the service sends back for the user lookup.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string UsuarioWebResult;
        
        public UsuarioWebResponseBody() {
        }
        
        public UsuarioWebResponseBody(string UsuarioWebResult) {
            this.UsuarioWebResult = UsuarioWebResult;
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class wsPortalDorriMexSoapClient : System.ServiceModel.ClientBase<webMant_EstimacionTarifas.wsSPS.wsPortalDorriMexSoap>, webMant_EstimacionTarifas.wsSPS.wsPortalDorriMexSoap {
        
        /// <summary>
        /// Uses the endpoint configured for this contract; ClientBase throws if configuration has
        /// no such endpoint or more than one.
        /// </summary>
        public wsPortalDorriMexSoapClient() {
        }
        
        /// <summary>
        /// Selects the endpoint element by its configuration name. The consumption-block page
        /// passes the contract's own name here.
        /// </summary>
        public wsPortalDorriMexSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Like the named-endpoint form, but the given address replaces the configured one; the
        /// binding still comes from the named element.
        /// </summary>
        public wsPortalDorriMexSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public wsPortalDorriMexSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Needs no configuration entry, because both the binding and the address are supplied in
        /// code.
        /// </summary>
        public wsPortalDorriMexSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        /// <summary>
        /// Explicit interface member that takes the whole message; the channel serializes it and
        /// returns the reply message. It is hidden from the editor's member list so that callers
        /// use the plain overload.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        webMant_EstimacionTarifas.wsSPS.SubirDocumentoResponse webMant_EstimacionTarifas.wsSPS.wsPortalDorriMexSoap.SubirDocumento(webMant_EstimacionTarifas.wsSPS.SubirDocumentoRequest request) {
            return base.Channel.SubirDocumento(request);
        }
        
        /// <summary>
        /// Wraps the four arguments in a new request and body, calls the message method and returns
        /// only the result string. Channel errors and service faults reach the caller as
        /// exceptions.
        /// </summary>
        public string SubirDocumento(string sitio, string biblioteca, string archivo, byte[] arrDocumento) {
            webMant_EstimacionTarifas.wsSPS.SubirDocumentoRequest inValue = new webMant_EstimacionTarifas.wsSPS.SubirDocumentoRequest();
            inValue.Body = new webMant_EstimacionTarifas.wsSPS.SubirDocumentoRequestBody();
            inValue.Body.sitio = sitio;
            inValue.Body.biblioteca = biblioteca;
            inValue.Body.archivo = archivo;
            inValue.Body.arrDocumento = arrDocumento;
            // The cast is required because the message-taking SubirDocumento is an explicit
            // interface implementation and cannot be called through the class type.
            webMant_EstimacionTarifas.wsSPS.SubirDocumentoResponse retVal = ((webMant_EstimacionTarifas.wsSPS.wsPortalDorriMexSoap)(this)).SubirDocumento(inValue);
            return retVal.Body.SubirDocumentoResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        webMant_EstimacionTarifas.wsSPS.EnviarCorreoResponse webMant_EstimacionTarifas.wsSPS.wsPortalDorriMexSoap.EnviarCorreo(webMant_EstimacionTarifas.wsSPS.EnviarCorreoRequest request) {
            return base.Channel.EnviarCorreo(request);
        }
        
        /// <summary>
        /// Follows the same pattern as SubirDocumento: the five strings are copied into a new body,
        /// the message is sent through the interface cast, and EnviarCorreoResult is returned.
        /// </summary>
        public string EnviarCorreo(string sitio, string remitente, string destinatario, string asunto, string mensaje) {
            webMant_EstimacionTarifas.wsSPS.EnviarCorreoRequest inValue = new webMant_EstimacionTarifas.wsSPS.EnviarCorreoRequest();
            inValue.Body = new webMant_EstimacionTarifas.wsSPS.EnviarCorreoRequestBody();
            inValue.Body.sitio = sitio;
            inValue.Body.remitente = remitente;
            inValue.Body.destinatario = destinatario;
            inValue.Body.asunto = asunto;
            inValue.Body.mensaje = mensaje;
            webMant_EstimacionTarifas.wsSPS.EnviarCorreoResponse retVal = ((webMant_EstimacionTarifas.wsSPS.wsPortalDorriMexSoap)(this)).EnviarCorreo(inValue);
            return retVal.Body.EnviarCorreoResult;
        }
        
        /// <summary>
        /// Message-level user lookup, passed straight to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        webMant_EstimacionTarifas.wsSPS.UsuarioWebResponse webMant_EstimacionTarifas.wsSPS.wsPortalDorriMexSoap.UsuarioWeb(webMant_EstimacionTarifas.wsSPS.UsuarioWebRequest request) {
            return base.Channel.UsuarioWeb(request);
        }
        
        /// <summary>
        /// Sends the site address and list title and returns UsuarioWebResult. The page has its own
        /// UsuarioWeb method with the same parameters, which queries the list directly through the
        /// client object model, and the page's calls by that name go to its own method.
        /// </summary>
        public string UsuarioWeb(string strSite, string strList) {
            webMant_EstimacionTarifas.wsSPS.UsuarioWebRequest inValue = new webMant_EstimacionTarifas.wsSPS.UsuarioWebRequest();
            inValue.Body = new webMant_EstimacionTarifas.wsSPS.UsuarioWebRequestBody();
            inValue.Body.strSite = strSite;
            inValue.Body.strList = strList;
            webMant_EstimacionTarifas.wsSPS.UsuarioWebResponse retVal = ((webMant_EstimacionTarifas.wsSPS.wsPortalDorriMexSoap)(this)).UsuarioWeb(inValue);
            return retVal.Body.UsuarioWebResult;
        }
    }
}
