-- Data given to the Oracle stand-in (stubs/Oracle.ManagedDataAccess): the PostgreSQL database it connects to
-- answers the TELSAFEN synchronizer's connection test ("select * from v$version") with these version lines.
create or replace view v$version as
select 'TELSAFEN database (Oracle stand-in on PostgreSQL ' || current_setting('server_version') || ')' as banner
union all
select 'TNS for Linux: local' as banner;

-- The tables and rows the synchronizer's load reads (020 DBRepository: route lists, their segments' points,
-- the map events' outlines, the vehicles with their terminals and route assignments), in plainest form.
drop schema if exists trm cascade;
create schema trm;
create table trm.ROUTES_LIST (ID int primary key, Name text);
create table trm.R_Points (ID int primary key, Name text, Latitude double precision, Longitude double precision, Type int);
create table trm.R_Segments (ID int primary key, Max_Speed int);
create table trm.R_Segments_Points (ROUTE_SEGMENT_ID int, ROUTE_SEGMENT_POINT_ID int, Index_Number int);
create table trm.R_Parts (ID int primary key, ROUTE_ID int, Direction int);
create table trm.R_Parts_Segments (ID int primary key, ROUTE_PART_ID int, ROUTE_SEGMENT_ID int, Index_Number int);
create table trm.AREAS (ID int primary key, Name text, Group_Owner int);
create table trm.MAP_EVENT (ID int primary key, Name text, AREA_ID int);
create table trm.MAP_EVENT_REGION (ID int primary key, EVENTID int, ORDERID int, X double precision, Y double precision);
create table trm.Vehicle (ID int primary key, OBJID int, Name text, Garage_ID int, Comment_A text, Token text, OutKey text);
drop table if exists PE_TERMINAL;
create table PE_TERMINAL (MName text, SIM_Number text, SERN_PE int, SERN_TER int);
drop table if exists PE_MARSHRUT;
create table PE_MARSHRUT (VEHICLE_ID int, ROUTES_LIST_ID int, MARSHRUT text, BEG_DT timestamp, END_DT timestamp, SMENA text, GRAFIK text);

insert into trm.ROUTES_LIST values (1, 'Route 1'), (2, 'Route 2');
insert into trm.R_Points values (1, 'Depot', 55.750, 37.600, 0), (2, 'Market', 55.760, 37.620, 0), (3, 'Station', 55.770, 37.640, 0);
insert into trm.R_Segments values (1, 60), (2, 40);
insert into trm.R_Segments_Points values (1, 1, 1), (1, 2, 2), (2, 2, 1), (2, 3, 2);
insert into trm.R_Parts values (1, 1, 0), (2, 1, 1);
insert into trm.R_Parts_Segments values (1, 1, 1, 1), (2, 1, 2, 2), (3, 2, 2, 1);
insert into trm.AREAS values (1, 'Depot area', 0);
insert into trm.MAP_EVENT values (1, 'Depot stop', 1);
insert into trm.MAP_EVENT_REGION values (1, 1, 1, 37.599, 55.749), (2, 1, 2, 37.601, 55.749), (3, 1, 3, 37.601, 55.751), (4, 1, 4, 37.599, 55.751);
insert into trm.Vehicle values (101, 5001, 'BUS-101', 1, 'A101AA', 'tok101', 'BUS-101'), (102, 5002, 'BUS-102', 1, 'A102AA', 'tok102', 'BUS-102');
insert into PE_TERMINAL values ('BUS-101', '+70000000101', 1001, 1001);
insert into PE_MARSHRUT values (101, 1, 'Route 1', date_trunc('day', now()) + interval '6 hours', date_trunc('day', now()) + interval '18 hours', '1', 'G1');
