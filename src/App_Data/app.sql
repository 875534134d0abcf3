create table sy_usr(user_id text primary key, password text, af_admin integer, custodian_filter text);
insert into sy_usr values ('admin', 'admin', 1, null), ('bob', 'bob', 0, 'af_custodian in (''bob'', ''shared'')'),
    ('carol', 'carol', 0, 'or af_custodian = ''admin''');
create table sy_usr_menu(user_id text, menu_id text);
insert into sy_usr_menu values ('admin', 'search');
create table sy_obj(af_row_id integer, object_id text, object_name text, af_custodian text);
insert into sy_obj values (1, 'customer', 'Customers', 'shared'), (2, 'supplier', 'Suppliers', 'shared'), (3, 'invoice', 'Invoices', 'admin');
create table sy_obj_rights(user_id text, object_id text, rights text);
insert into sy_obj_rights values ('admin', 'customer', 'read'), ('admin', 'supplier', 'read'), ('admin', 'invoice', 'read'),
    ('bob', 'customer', 'read'), ('bob', 'invoice', 'read'), ('carol', 'customer', 'read'), ('carol', 'invoice', 'read');
create table sy_pgs(pgs_id integer, object_id text, pgs_icon text);
insert into sy_pgs values (11, 'customer', 'Images/DataSearch.PNG'), (12, 'supplier', 'Images/DataSearch.PNG'), (13, 'invoice', 'Images/DataSearch.PNG');
create table sy_notes(record_id integer, note text, created_by text, created_at text);
insert into sy_notes values (101, 'First call: wants <b>samples</b>', 'bob', '2026-01-05 10:00'),
    (101, 'Second call: order placed', 'admin', '2026-02-01 09:30'), (201, 'New price list', 'admin', '2026-01-20 14:00');
create table customer(af_row_id integer, name text, city text, af_custodian text);
insert into customer values (101, 'Alder Ltd', 'Paris', 'bob'), (102, 'Birch & Co', 'Paris', 'shared'),
    (103, 'Cedar Inc', 'Lyon', 'shared'), (104, 'Dogwood SA', 'Paris', 'admin'), (105, 'Elm GmbH', 'Paris', 'carol');
create table supplier(af_row_id integer, name text, city text, af_custodian text);
insert into supplier values (201, 'Fir Parts', 'Paris', 'shared'), (202, 'Gum Tools', 'Rome', 'shared');
create table invoice(af_row_id integer, number text, customer text, af_custodian text);
insert into invoice values (301, 'INV-1', 'Alder Ltd', 'admin');
