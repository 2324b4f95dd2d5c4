#!/usr/bin/env bash
# Compila la aplicación y arranca, con mono-fastcgi-server4 detrás de nginx, los sustitutos de stubs/servicios
# en http://127.0.0.1:8081 y la aplicación en http://127.0.0.1:8080/wfMantenimiento.aspx.
# Con --semilla los sustitutos vuelven a los datos iniciales de stubs/servicios/semilla.
# Ctrl+C (o terminar este proceso) detiene todo lo que arrancó.
set -euo pipefail
raiz=$(cd "$(dirname "$0")" && pwd)
dotnet build "$raiz/src/webMant_EstimacionTarifas/webMant_EstimacionTarifas.csproj" -nologo -v q

datos=$raiz/stubs/servicios/App_Data
if [ "${1:-}" = --semilla ] || [ ! -d "$datos" ]; then
    rm -rf "$datos"
    cp -r "$raiz/stubs/servicios/semilla" "$datos"
fi

ejecucion=$raiz/.ejecucion
mkdir -p "$ejecucion"
procesos=()
trap 'trap - EXIT; kill "${procesos[@]}" 2>/dev/null; wait; exit' EXIT INT TERM
fastcgi-mono-server4 /applications=/:"$raiz/stubs/servicios" /socket=tcp:127.0.0.1:9081 &
procesos+=($!)
fastcgi-mono-server4 /applications=/:"$raiz/src/webMant_EstimacionTarifas" /socket=tcp:127.0.0.1:9080 &
procesos+=($!)
nginx -p "$ejecucion" -c "$raiz/nginx.conf" -e stderr -g 'daemon off;' &
procesos+=($!)
echo "Aplicación en http://127.0.0.1:8080/wfMantenimiento.aspx (Ctrl+C para detener)"
wait
