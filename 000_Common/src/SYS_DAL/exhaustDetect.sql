-- The program's schema (MariaDB). Loaded by scripts/db.sh start; each statement may run again.
create table if not exists NAVECOVEHICLE (
  Id int not null auto_increment primary key,
  VehicleType varchar(100) not null,
  Calid varchar(100) not null
);
