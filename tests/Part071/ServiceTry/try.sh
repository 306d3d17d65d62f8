#!/bin/bash
# Runs the notification service end to end. Makes the PostgreSQL database agsvc as 056 migrates it (organisations of earlier
# runs are switched off), the organisations, schemes and rules of setup-orgs.csx/setup-scheme.csx, starts 071 under
# mono-service, writes device data at 40, 80, 90, 50 and 80 km/h (rule: Speed more than 60) for 1001 (mail on) and 1002 (mail off),
# and 1003 (every channel; 2.5 minutes of records each, from 15 minutes back, so that none is ahead of the clock: the
# service drops a final point whose time is still to come, as shorter than the rule's least duration), stops the service and
# prints its checks, the mails the SMTP server got, what the other channels' hosts got, the file action's file and MRuleLog.
# Needs: 071 built; PostgreSQL (agtest/agtest) on localhost; an SMTP server on localhost:8025 writing to $SMTPLOG and the
# channels' hosts recording in $HOSTS, e.g.
#   /usr/bin/python3 -m aiosmtpd -n -l localhost:8025 > /tmp/smtp.log &
#   python3 stubs/NotifyHosts/notify_hosts.py /tmp/notify-hosts 8088 8443 5222 webmaprs:secret driver:secret &
# Usage: SMTPLOG=/tmp/smtp.log HOSTS=/tmp/notify-hosts bash tests/Part071/ServiceTry/try.sh <log file>
# SMS=SMSProfi sends the SMS to the SMS-Profi stand-in over https (port 8443; Mono trusts its certificate after
# cert-sync --user $HOSTS/localhost.pem) instead of SMS-Traffic; DISABLE=<element> (e.g. viber) turns that channel's
# element off (use="false"); the program's config is put back afterwards.
here=$(cd "$(dirname "$0")" && pwd); log=$(realpath -m "${1:-/tmp/webmaprs-try.log}"); smtplog=${SMTPLOG:-/tmp/smtp.log}; hosts=${HOSTS:-/tmp/notify-hosts}
cd "$here/../../../071_WebMapRSNET/bin/Debug" || exit 1
export PGPASSWORD=agtest; db="psql -h localhost -U agtest agsvc -q -t -c"
refs="-r:GarraTix.dll -r:035_ZennoDor.dll -r:056_DBDomain.dll -r:058_BrariNo.dll -r:SharpSerializer.dll -r:Shared.dll -r:MsgPack.dll"
psql -h localhost -U agtest agtest -q -t -c "select 1 from pg_database where datname='agsvc'" | grep -q 1 || psql -h localhost -U agtest agtest -q -c "create database agsvc"
csharp -r:DryIoc.dll -r:NLog.dll -r:056_DBDomain.dll -r:066_MapExtensions.dll -e 'var c = new DryIoc.Container(); DryIoc.Registrator.RegisterInstance<NLog.ILogger>(c, NLog.LogManager.GetLogger("db")); DryIoc.Registrator.RegisterInstance<DBLayer.ISystemPaths>(c, new DBLayer.SystemPaths(".", ".", ".")); DryIoc.Registrator.RegisterInstance(c, new DBLayer.Interfaces.TileMapStore(new System.Collections.Generic.Dictionary<string, string>())); using (var a = (DBLayer.IDatabaseAdapterAdmin)System.Activator.CreateInstance(typeof(DBLayer.DBStorage).Assembly.GetType("DBLayer.AdapterPostgresAdmin"), c, default(DBLayer.AdminOperationFlags), new Map.Extensions.SerializationConverters.SerializationConverterFactoryStub())) a.WithConnectionString("Host=localhost;Database=agsvc;Username=agtest;Password=agtest").Create(true, System.Console.WriteLine);' 2>&1 | tail -1
csharp $refs "$here/setup-orgs.csx" 2>&1 | grep -v warning
csharp $refs "$here/setup-scheme.csx" 2>&1 | grep -v warning | tail -2
$db "update \"SysParam\" set \"Value\"='$PWD/data' where \"ID\"=2"
$db "update \"Org\" set \"State\"=false where \"ID\" < (select max(\"ID\")-2 from \"Org\")"
# the user "driver" of the last organisation, in a role there (the service reads an organisation's users through their roles)
$db "with r as (insert into \"Roles\" (\"Name\", \"Data\", \"IsGlobal\", \"_Created\") values ('Dispatcher', '', false, now()) returning \"ID\")
  insert into \"OrgRole\" (\"IDROLE\", \"IDUSER\", \"IDC\", \"_Created\") select r.\"ID\", (select max(\"ID\") from \"Users\"), (select max(\"ID\") from \"Org\"), now() from r"
rm -rf data/000100* data/*.txt logs/*; rm -f /tmp/webmaprs.lock; mkdir -p data  # the folder the service watches, there before it starts
mails=$( (wc -c < "$smtplog") 2>/dev/null || echo 0); got=$( (wc -l < "$hosts/received.jsonl") 2>/dev/null || echo 0); rm -f notices.txt data/notices.txt
cp 071_WebMapRSNET.exe.config "$log.config"
[ -n "$DISABLE" ] && sed -i "s|<$DISABLE use=\"true\"|<$DISABLE use=\"false\"|" 071_WebMapRSNET.exe.config
[ "$SMS" = SMSProfi ] && sed -i 's|type="SMSTraffic" host="localhost:8088"|type="SMSProfi" host="localhost:8443"|' 071_WebMapRSNET.exe.config
: > "$log"; MONO_IOMAP=all mono-service --no-daemon -l:/tmp/webmaprs.lock 071_WebMapRSNET.exe > "$log" 2>&1 & svc=$!
for i in $(seq 60); do grep -q "updateRules completed" "$log" && break; sleep 1; done
for speed in 40 80 90 50 80; do
  for serial in 1001 1002 1003; do DATA=$PWD/data SERIAL=$serial SPEED=$speed MINUTES=2 BACK=15 csharp -r:GarraTix.dll -r:058_BrariNo.dll -r:Shared.dll "$here/gen.csx" 2>&1 | grep -v warning; done
  sleep 12
done
kill $svc; wait $svc 2>/dev/null; mv "$log.config" 071_WebMapRSNET.exe.config
grep -a -E "processCheckRule|checkRules: |EventNotifier: .*(Disabled|Sent)|ERROR" "$log" | grep -v -E "JABBER|has not property" | cut -c1-220
echo "--- mails:"; tail -c +$((mails + 1)) "$smtplog" | grep -a -E "^(To|Subject):|^Truck"
echo "--- the channels' hosts:"; tail -n +$((got + 1)) "$hosts/received.jsonl" | cut -c1-300
echo "--- file action:"; find . -name notices.txt -exec sh -c 'echo "$1:"; cat "$1"' _ {} \;
echo "--- MRuleLog:"; $db "select o.\"Name\", l.\"Parameter\", left(l.\"Message\", 60), d.\"Target\", d.\"NotifyType\" from \"MRuleLog\" l join \"Org\" o on o.\"ID\" = l.\"IDC\" left join \"MRuleLogDetail\" d on d.\"IDMRL\" = l.\"ID\" where o.\"State\" order by l.\"ID\""
