#!/usr/bin/env bash
# A fresh Signatures installation for this machine: the product's registry values (in Mono's
# registry, through QuariTo.Registry as the programs read them), the configuration and event
# databases with one installation in them (AlbeNixDB and TableInstallation of the data layer), and
# the Signatures DataManager: the DataManager program under its own name beside its Signatures
# configuration. Data lives under $ALBENIX_SIGNATURES_DATA (default ~/.albenix/signatures).
# Run after the build; an existing database is kept.
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
bin="$root/bin"
data="${ALBENIX_SIGNATURES_DATA:-$HOME/.albenix/signatures}"
mkdir -p "$data"/{Data,Logs,Temp}
cp "$bin/QuariTo.DataManager.exe" "$bin/AlbeNix.Signatures.DataManager.exe"
cp "$root/QuariTo.DataManager/Signatures/QuariTo.DataManager.exe.config" "$bin/AlbeNix.Signatures.DataManager.exe.config"
code="var t = QuariTo.Common.ProductTypeEnum.Signatures;"
for kv in InstallPath=$bin ProcessorPath=$bin ToolsPath=$bin HelpPath=$bin DataPath=$data/Data LogPath=$data/Logs TempPath=$data/Temp; do
  code="$code QuariTo.Registry.RegistryAccess.SetLMValue(t, \"${kv%%=*}\", @\"${kv#*=}\");"
done
db="$data/Data/AlbeNixSignatures.edb"
if [ ! -f "$db" ]; then
  code="$code
QuariTo.AlbeNix.Signatures.Data.Common.AlbeNixDB.CreateDatabase(@\"$db\");
QuariTo.AlbeNix.Signatures.Data.Common.AlbeNixDB.CreateEventDatabase(@\"$data/Data/AlbeNixSignaturesEvents.edb\");
var instance = new Microsoft.Isam.Esent.Interop.Instance(\"SignaturesSetup\");
instance.Parameters.Recovery = false;
instance.Init();
using (var dsm = new QuariTo.Data.DataSessionManager(instance, @\"$db\"))
using (var installations = new QuariTo.AlbeNix.Signatures.Data.Common.TableInstallation(new QuariTo.AlbeNix.Signatures.Data.Common.Computer(t, \".\", 0), dsm)) {
  var row = new System.Collections.Generic.Dictionary<string, object>();
  row[\"Name\"] = \"Default\"; row[\"Language\"] = \"en-US\"; row[\"LocalNamedPipe\"] = \"RESSIGDATA\";
  row[\"Guid\"] = System.Guid.NewGuid().ToString(); row[\"CDate\"] = row[\"LMDate\"] = System.DateTime.Now;
  row[\"CUser\"] = row[\"LMUser\"] = System.Environment.UserName;
  installations.AddRow(row);
}"
fi
refs=""
for a in QuariTo.Common QuariTo.Registry Microsoft.Isam.Esent.Interop QuariTo.Data QuariTo.Data.Common QuariTo.AlbeNix.Signatures.Data.Common; do refs="$refs -r:$bin/$a.dll"; done
(cd "$bin" && csharp $refs -e "$code")
[ -f "$db" ] || { echo "setup-signatures: no database made" >&2; exit 1; }
echo "Signatures registry values written, databases in $data/Data"
