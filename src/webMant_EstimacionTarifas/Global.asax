<%@ Application Language="C#" Inherits="webMant_EstimacionTarifas.Global" %>
