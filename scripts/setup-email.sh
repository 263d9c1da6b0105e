#!/usr/bin/env bash
# Writes the Email product's registry values (install, data, log and work folders) into Mono's
# registry, through QuariTo.Registry as the programs read them, and creates the data files of a new
# installation (GeoIP.dat, the Bayesian and greylisting SQLite stores). Data lives under
# $ALBENIX_EMAIL_DATA (default ~/.albenix/email). Run after the build; the start commands call it.
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
bin="$root/bin"
data="${ALBENIX_EMAIL_DATA:-$HOME/.albenix/email}"
mkdir -p "$data"/{Data,Logs,Temp,Pickup,Pending,SisaPending,Queue,Reports,MailBackup,Kaspersky,BitDefender,Audit}
values="InstallPath=$bin ProcessorPath=$bin ASComponentPath=$bin ToolsPath=$bin XsltPath=$bin HelpPath=$bin SqlScriptsPath=$bin
 ComponentUpdatePath=$bin CRPath=$bin WebManPath=$bin AntiVirusPath=$bin KlavPath=$bin BDPath=$bin
 DataPath=$data/Data LogPath=$data/Logs TempPath=$data/Temp PickupPath=$data/Pickup AltPickupPath=$data/Pickup
 PendingPath=$data/Pending SisaPendingPath=$data/SisaPending QueuePath=$data/Queue ReportPath=$data/Reports
 MailBackupPendingPath=$data/MailBackup KlavDataPath=$data/Kaspersky BDDataPath=$data/BitDefender
 BDUpdatePath=$data/BitDefender BDRemoteUpdatePath=$data/BitDefender AuditLogPath=$data/Audit BDInstalled=1"
code="var t = (QuariTo.Common.ProductTypeEnum)System.Enum.Parse(typeof(QuariTo.Common.ProductTypeEnum), \"Officer\");"
for kv in $values; do code="$code QuariTo.Registry.RegistryAccess.SetLMValue(t, \"${kv%%=*}\", @\"${kv#*=}\");"; done
code="$code QuariTo.Registry.RegistryAccess.SetLMValue(t, \"BayesianConnectionString\", @\"Data Source=$data/Data/Bayesian.db\");"
# the country data and the Bayesian and greylisting stores of a new installation
cp -n "$bin/GeoIP.dat" "$data/Data/"
for db in Bayesian Greylisting; do
  [ -e "$data/Data/$db.db" ] || code="$code using (var c = new System.Data.SQLite.SQLiteConnection(@\"Data Source=$data/Data/$db.db\")) { c.Open(); new System.Data.SQLite.SQLiteCommand(System.IO.File.ReadAllText(@\"$bin/$db.sql\"), c).ExecuteNonQuery(); }"
done
(cd "$bin" && csharp -r:"$bin/QuariTo.Common.dll" -r:"$bin/QuariTo.Registry.dll" -r:"$bin/System.Data.SQLite.dll" -e "$code")
echo "Email registry values written (data in $data)"
