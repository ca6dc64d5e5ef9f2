-- Tables of the ZzZz database that Form1's button reads.
create table hosting (hostingid int primary key, host nvarchar(100) not null);
create table hostingsl (hostingid int not null, cdate datetime, title nvarchar(200));
