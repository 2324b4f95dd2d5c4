/*
 * Starts the application and its stubs once for all test classes of the "Aplicacion" xUnit
 * collection, which disposes it at the end. The constructor runs iniciar.sh from the folder it
 * finds by climbing up from the test binaries. It then polls the menu page each second until the
 * page answers, the script exits or five minutes pass, and the script's output serves only the
 * failure message.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using Xunit;

namespace webMant.Pruebas
{
    /// <summary>
    /// Arranca la aplicación y los sustitutos con el mismo iniciar.sh del README, desde la semilla,
    /// y los detiene al final por el id del proceso.
    /// </summary>
    public sealed class Aplicacion : IDisposable
    {
        private readonly Process _proceso;
        private readonly StringBuilder _salida = new StringBuilder();

        public string Raiz { get; }

        public Aplicacion()
        {
            Raiz = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(Raiz, "iniciar.sh")))
            {
                // TrimEnd matters because BaseDirectory ends in '/'.
                // GetDirectoryName("/r/tests/bin/") gives "/r/tests/bin" again, so the loop would
                // never move, while "/r/tests/bin" gives "/r/tests".
                Raiz = Path.GetDirectoryName(Raiz.TrimEnd('/'));
            }
            ProcessStartInfo inicio = new ProcessStartInfo("bash", "iniciar.sh --semilla")
            {
                WorkingDirectory = Raiz,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            _proceso = Process.Start(inicio);
            // These events arrive on other threads, hence the lock on _salida for every append and
            // for the final read.
            _proceso.OutputDataReceived += (s, e) => { lock (_salida) _salida.AppendLine(e.Data); };
            _proceso.ErrorDataReceived += (s, e) => { lock (_salida) _salida.AppendLine(e.Data); };
            _proceso.BeginOutputReadLine();
            _proceso.BeginErrorReadLine();

            using HttpClient cliente = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
            DateTime limite = DateTime.Now.AddMinutes(5);
            while (true)
            {
                try
                {
                    // .Result wraps refused connections and timeouts in AggregateException, which
                    // is ignored so that polling continues.
                    if (cliente.GetAsync("http://127.0.0.1:8080/wfMantenimiento.aspx").Result.IsSuccessStatusCode)
                    {
                        return;
                    }
                }
                catch (AggregateException)
                {
                }
                if (_proceso.HasExited || DateTime.Now > limite)
                {
                    // A throwing constructor leaves xUnit no instance to dispose, so the script's
                    // processes are stopped here first.
                    Dispose();
                    lock (_salida) throw new InvalidOperationException("La aplicación no arrancó:\n" + _salida);
                }
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Deja en la lista de usuarios del sustituto de SharePoint un elemento por usuario, en ese orden.
        /// </summary>
        public void PonerUsuarios(params string[] usuarios)
        {
            StringBuilder lista = new StringBuilder("<Lista>");
            for (int i = 0; i < usuarios.Length; i++)
            {
                // IDs count from 1 in argument order, so ("ana", "rosa") gives ID 1 ana and ID 2
                // rosa; with no arguments the list is empty.
                lista.Append($"<Elemento ID=\"{i + 1}\" Usuario=\"{usuarios[i]}\" />");
            }
            File.WriteAllText(ArchivoUsuarios, lista.Append("</Lista>").ToString());
        }

        public string ArchivoUsuarios => Path.Combine(Raiz, "stubs/servicios/App_Data/listas/Usuarios.xml");

        public void Dispose()
        {
            if (!_proceso.HasExited)
            {
                _proceso.Kill(entireProcessTree: true);
            }
            _proceso.WaitForExit();
        }
    }

    [CollectionDefinition("Aplicacion")]
    public class ColeccionAplicacion : ICollectionFixture<Aplicacion>
    {
    }
}
