create table T_ORG_DEPT (F_DEPT_ID integer primary key, F_NAME text, F_FULL_NAME text);
create table T_ORG_USER (F_USER_ID integer primary key, F_CODE text, F_NAME text, F_DEPT_ID integer, F_STATE integer);
create table T_ORG_USER_REL (F_USER_ID integer, F_ORG_ID integer);
