-- Sample rows that stubs/tds.py loads after db/ZzZz.sql. The hosts match stubs/pages.tsv,
-- except www.nopages.cn, which no engine has pages for.
insert into hosting (hostingid, host) values (1, 'www.alpha.cn');
insert into hosting (hostingid, host) values (2, 'www.beta.cn');
insert into hosting (hostingid, host) values (3, 'www.gamma.cn');
insert into hosting (hostingid, host) values (4, 'www.nopages.cn');
insert into hostingsl (hostingid, cdate, title) values (1, '2026-11-01', 'Alpha');
insert into hostingsl (hostingid, cdate, title) values (1, '2026-12-01', 'Alpha News');
insert into hostingsl (hostingid, cdate, title) values (2, '2026-10-05', 'Beta');
insert into hostingsl (hostingid, cdate, title) values (2, '2026-11-20', 'Beta Shop');
insert into hostingsl (hostingid, cdate, title) values (4, '2026-09-09', 'No Pages');
