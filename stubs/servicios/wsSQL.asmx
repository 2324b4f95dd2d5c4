<%@ WebService Language="C#" Class="Service" %>
// Sustituto del servicio de datos wsSQL (ServiceSoap, http://tempuri.org/): solo los 12 métodos que llaman las
// páginas. Los datos están en App_Data/datos.xml (iniciar.sh lo copia de semilla/) y se escriben en cada guardado,
// que agrega además una fila de auditoría con el usuario recibido.
using System;
using System.Data;
using System.Web.Services;

[WebService(Namespace = "http://tempuri.org/")]
public class Service : WebService
{
    private static readonly object _candado = new object();

    /// <summary>
    /// Crea una tabla; las columnas son enteras salvo las que terminan en ":s" (texto) o ":f" (fecha).
    /// </summary>
    private static DataTable Tabla(string nombre, params string[] columnas)
    {
        DataTable tabla = new DataTable(nombre);
        foreach (string columna in columnas)
        {
            Type tipo = columna.EndsWith(":s") ? typeof(string) : columna.EndsWith(":f") ? typeof(DateTime) : typeof(int);
            tabla.Columns.Add(columna.Split(':')[0], tipo);
        }
        return tabla;
    }

    private DataSet Cargar()
    {
        DataSet ds = new DataSet("Tarifas");
        ds.Tables.Add(Tabla("BLOQUECONSUMO", "PKBLOQUECONSUMO", "NOMBREBLOQUECONSUMO:s", "METROSBLOQUECONSUMO", "RANGOBLOQUECONSUMO", "VIGENTEBLOQUECONSUMO"));
        ds.Tables.Add(Tabla("CATEGORIA", "PKCATEGORIA", "NOMBRECATEGORIA:s", "DESCRIPCIONCATEGORIA:s"));
        ds.Tables.Add(Tabla("BLOQUECONSUMOCATEGORIA", "PKBLOQUECONSUMOCATEGORIA", "FKCATEGORIA", "FKBLOQUECONSUMO", "MONTOACUEDUCTO", "MONTOALCANTARILLADO", "VIGENTEBLOQUECONSUMOCATEGORIA"));
        ds.Tables.Add(Tabla("HIDRANTE", "PKHIDRANTE", "MONTOHIDRANTE"));
        ds.Tables.Add(Tabla("RESOLUCION", "PKRESOLUCION", "DESCRIPCIONRESOLUCION:s", "TIPORESOLUCION:s", "FECHARESOLUCION:f", "VIGENTERESOLUCION"));
        ds.Tables.Add(Tabla("AUDITORIA", "USUARIO:s", "PROCESO:s", "EVENTO:s", "REGISTRO:s", "FECHA:f"));
        ds.ReadXml(Server.MapPath("~/App_Data/datos.xml"), XmlReadMode.IgnoreSchema);
        ds.AcceptChanges();
        return ds;
    }

    private void Guardar(DataSet ds, string usuario, string proceso, string registro)
    {
        ds.Tables["AUDITORIA"].Rows.Add(usuario, proceso, "Guardar", registro, DateTime.Now);
        ds.WriteXml(Server.MapPath("~/App_Data/datos.xml"));
    }

    private static DataSet Respuesta(DataTable tabla)
    {
        DataSet respuesta = new DataSet("Datos");
        respuesta.Tables.Add(tabla);
        return respuesta;
    }

    private static DataRow Buscar(DataTable tabla, string columna, object valor)
    {
        foreach (DataRow fila in tabla.Rows)
        {
            if (fila[columna].ToString() == valor.ToString())
            {
                return fila;
            }
        }
        throw new ArgumentException("No existe " + columna + " = " + valor);
    }

    /// <summary>
    /// Agrega un registro con la clave siguiente, vigente si la tabla lleva vigencia.
    /// </summary>
    private static DataRow Insertar(DataTable tabla)
    {
        DataRow fila = tabla.NewRow();
        object ultima = tabla.Compute("MAX(PK" + tabla.TableName + ")", string.Empty);
        fila["PK" + tabla.TableName] = ultima == DBNull.Value ? 1 : Convert.ToInt32(ultima) + 1;
        if (tabla.Columns.Contains("VIGENTE" + tabla.TableName))
        {
            fila["VIGENTE" + tabla.TableName] = 1;
        }
        tabla.Rows.Add(fila);
        return fila;
    }

    private static string Registro(DataRow fila, params string[] columnas)
    {
        return string.Join(" | ", Array.ConvertAll(columnas, columna => Convert.ToString(fila[columna]))) + "; ";
    }

    /// <summary>
    /// Guarda las filas recibidas: una con clave actualiza ese registro, una sin clave se inserta vigente.
    /// Devuelve el registro de lo que cambió.
    /// </summary>
    private static string GuardarFilas(DataTable tabla, DataTable recibidas, params string[] columnas)
    {
        string registro = string.Empty;
        string clave = "PK" + tabla.TableName;
        foreach (DataRow fila in recibidas.Rows)
        {
            DataRow guardada = fila[clave] == DBNull.Value ? Insertar(tabla) : Buscar(tabla, clave, fila[clave]);
            bool cambio = guardada.RowState == DataRowState.Added;
            foreach (string columna in columnas)
            {
                if (!guardada[columna].Equals(fila[columna]))
                {
                    guardada[columna] = fila[columna];
                    cambio = true;
                }
            }
            if (cambio)
            {
                registro += Registro(guardada, columnas);
            }
        }
        return registro;
    }

    /// <summary>
    /// Los montos con el nombre de su categoría y de su bloque, vigentes o no.
    /// </summary>
    private static DataTable Tarifas(DataSet ds)
    {
        DataTable tarifas = Tabla("TARIFAS", "PKBLOQUECONSUMOCATEGORIA", "FKCATEGORIA", "NOMBRECATEGORIA:s", "FKBLOQUECONSUMO", "NOMBREBLOQUECONSUMO:s",
            "VIGENTEBLOQUECONSUMO", "MONTOACUEDUCTO", "MONTOALCANTARILLADO", "VIGENTEBLOQUECONSUMOCATEGORIA");
        foreach (DataRow monto in ds.Tables["BLOQUECONSUMOCATEGORIA"].Rows)
        {
            DataRow categoria = Buscar(ds.Tables["CATEGORIA"], "PKCATEGORIA", monto["FKCATEGORIA"]);
            DataRow bloque = Buscar(ds.Tables["BLOQUECONSUMO"], "PKBLOQUECONSUMO", monto["FKBLOQUECONSUMO"]);
            tarifas.Rows.Add(monto["PKBLOQUECONSUMOCATEGORIA"], monto["FKCATEGORIA"], categoria["NOMBRECATEGORIA"], monto["FKBLOQUECONSUMO"],
                bloque["NOMBREBLOQUECONSUMO"], bloque["VIGENTEBLOQUECONSUMO"], monto["MONTOACUEDUCTO"], monto["MONTOALCANTARILLADO"],
                monto["VIGENTEBLOQUECONSUMOCATEGORIA"]);
        }
        return tarifas;
    }

    /// <summary>
    /// Categoría, bloque y monto (de acueducto o de alcantarillado) de los montos vigentes, para el menú.
    /// </summary>
    private DataSet TarifasVigentes(string monto)
    {
        lock (_candado)
        {
            DataView vigentes = new DataView(Tarifas(Cargar()), "VIGENTEBLOQUECONSUMOCATEGORIA = 1 AND VIGENTEBLOQUECONSUMO = 1",
                "NOMBRECATEGORIA, FKBLOQUECONSUMO", DataViewRowState.CurrentRows);
            DataTable tabla = vigentes.ToTable("TARIFAS", false, "NOMBRECATEGORIA", "NOMBREBLOQUECONSUMO", monto);
            tabla.Columns[monto].ColumnName = "MONTO";
            return Respuesta(tabla);
        }
    }

    private DataSet Consultar(string tabla)
    {
        lock (_candado)
        {
            return Respuesta(Cargar().Tables[tabla].Copy());
        }
    }

    [WebMethod]
    public DataSet wmGetBloqueConsumo()
    {
        return Consultar("BLOQUECONSUMO");
    }

    [WebMethod]
    public bool wmSaveBloqueConsumo(DataSet p_dsBloqueConsumo, int p_intModoAcceso, string p_strUsuario)
    {
        lock (_candado)
        {
            DataSet ds = Cargar();
            string registro = GuardarFilas(ds.Tables["BLOQUECONSUMO"], p_dsBloqueConsumo.Tables[0], "NOMBREBLOQUECONSUMO", "METROSBLOQUECONSUMO", "RANGOBLOQUECONSUMO");
            Guardar(ds, p_strUsuario, "Bloques de consumo", registro);
            return true;
        }
    }

    [WebMethod]
    public DataSet wmGetCategoria()
    {
        return Consultar("CATEGORIA");
    }

    [WebMethod]
    public DataSet wmGetTarifasVigentes()
    {
        lock (_candado)
        {
            return Respuesta(Tarifas(Cargar()));
        }
    }

    /// <summary>
    /// Un monto nuevo para una categoría y un bloque (buscados por nombre) toma el lugar del vigente,
    /// que queda guardado como no vigente.
    /// </summary>
    [WebMethod]
    public bool wmSaveMontos(DataSet p_dsMontos, string p_strUsuario)
    {
        lock (_candado)
        {
            DataSet ds = Cargar();
            DataTable montos = ds.Tables["BLOQUECONSUMOCATEGORIA"];
            string registro = string.Empty;
            foreach (DataRow fila in p_dsMontos.Tables[0].Rows)
            {
                object categoria = Buscar(ds.Tables["CATEGORIA"], "NOMBRECATEGORIA", fila["NOMBRECATEGORIA"])["PKCATEGORIA"];
                object bloque = Buscar(ds.Tables["BLOQUECONSUMO"], "NOMBREBLOQUECONSUMO", fila["NOMBREBLOQUECONSUMO"])["PKBLOQUECONSUMO"];
                DataRow vigente = null;
                foreach (DataRow monto in montos.Select("VIGENTEBLOQUECONSUMOCATEGORIA = 1"))
                {
                    if (monto["FKCATEGORIA"].Equals(categoria) && monto["FKBLOQUECONSUMO"].Equals(bloque))
                    {
                        vigente = monto;
                    }
                }
                if (vigente != null)
                {
                    if (vigente["MONTOACUEDUCTO"].Equals(fila["MONTOACUEDUCTO"]) && vigente["MONTOALCANTARILLADO"].Equals(fila["MONTOALCANTARILLADO"]))
                    {
                        continue;
                    }
                    vigente["VIGENTEBLOQUECONSUMOCATEGORIA"] = 0;
                }
                DataRow nuevo = Insertar(montos);
                nuevo["FKCATEGORIA"] = categoria;
                nuevo["FKBLOQUECONSUMO"] = bloque;
                nuevo["MONTOACUEDUCTO"] = fila["MONTOACUEDUCTO"];
                nuevo["MONTOALCANTARILLADO"] = fila["MONTOALCANTARILLADO"];
                registro += Registro(fila, "NOMBRECATEGORIA", "NOMBREBLOQUECONSUMO", "MONTOACUEDUCTO", "MONTOALCANTARILLADO");
            }
            Guardar(ds, p_strUsuario, "Montos tarifarios", registro);
            return true;
        }
    }

    [WebMethod]
    public DataSet wmGetAcueducto()
    {
        return TarifasVigentes("MONTOACUEDUCTO");
    }

    [WebMethod]
    public DataSet wmGetAlcantarillado()
    {
        return TarifasVigentes("MONTOALCANTARILLADO");
    }

    [WebMethod]
    public DataSet wmGetHidrante()
    {
        return Consultar("HIDRANTE");
    }

    [WebMethod]
    public bool wmSaveHidrante(DataSet p_dsHidrante, string p_strUsuario)
    {
        lock (_candado)
        {
            DataSet ds = Cargar();
            Guardar(ds, p_strUsuario, "Tarifa de hidrantes", GuardarFilas(ds.Tables["HIDRANTE"], p_dsHidrante.Tables[0], "MONTOHIDRANTE"));
            return true;
        }
    }

    [WebMethod]
    public DataSet wmGetResolucion()
    {
        lock (_candado)
        {
            return Respuesta(new DataView(Cargar().Tables["RESOLUCION"], "VIGENTERESOLUCION = 1", "TIPORESOLUCION", DataViewRowState.CurrentRows).ToTable());
        }
    }

    /// <summary>
    /// Una resolución nueva (sin clave) toma el lugar de la vigente de su tipo, que queda guardada como no vigente.
    /// </summary>
    [WebMethod]
    public bool wmSaveResolucion(DataSet p_dsResolucion, string p_strUsuario)
    {
        lock (_candado)
        {
            DataSet ds = Cargar();
            DataTable resoluciones = ds.Tables["RESOLUCION"];
            foreach (DataRow nueva in p_dsResolucion.Tables[0].Select("PKRESOLUCION IS NULL"))
            {
                foreach (DataRow vigente in resoluciones.Select("VIGENTERESOLUCION = 1"))
                {
                    if (vigente["TIPORESOLUCION"].Equals(nueva["TIPORESOLUCION"]))
                    {
                        vigente["VIGENTERESOLUCION"] = 0;
                    }
                }
            }
            string registro = GuardarFilas(resoluciones, p_dsResolucion.Tables[0], "DESCRIPCIONRESOLUCION", "TIPORESOLUCION", "FECHARESOLUCION");
            Guardar(ds, p_strUsuario, "Resolución tarifaria", registro);
            return true;
        }
    }

    /// <summary>
    /// Las filas de auditoría del usuario en ese mes y año.
    /// </summary>
    [WebMethod]
    public DataSet wmGetAuditoria(string p_strUsuario, int p_intMes, int p_intAnno)
    {
        lock (_candado)
        {
            DataTable auditoria = Cargar().Tables["AUDITORIA"];
            DataTable resultado = auditoria.Clone();
            foreach (DataRow fila in auditoria.Rows)
            {
                DateTime fecha = (DateTime)fila["FECHA"];
                if (fila["USUARIO"].ToString() == p_strUsuario && fecha.Month == p_intMes && fecha.Year == p_intAnno)
                {
                    resultado.ImportRow(fila);
                }
            }
            return Respuesta(resultado);
        }
    }
}
