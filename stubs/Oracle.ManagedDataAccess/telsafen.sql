-- Data given to the Oracle stand-in (stubs/Oracle.ManagedDataAccess): the PostgreSQL database it connects to
-- answers the TELSAFEN synchronizer's connection test ("select * from v$version") with these version lines.
create or replace view v$version as
select 'TELSAFEN database (Oracle stand-in on PostgreSQL ' || current_setting('server_version') || ')' as banner
union all
select 'TNS for Linux: local' as banner;
