insert into T_ORG_DEPT values (10, 'Sales', 'Head Office/Sales'), (20, 'IT', 'Head Office/IT');
insert into T_ORG_USER values (1, 'Alice', 'Alice Wang', 10, 0), (2, 'bob', 'Bob Li', 20, 1), (3, 'carol', 'Carol Zhang', 20, 0);
insert into T_ORG_USER_REL values (1, 100), (1, 200), (3, 200);
