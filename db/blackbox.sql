create table college(college_code integer primary key, college_name text, no_of_hours integer);
create table department(dept_code integer primary key, dept_name text, college_code integer);
create table designation(desig_code integer primary key, desig_name text, college_code integer);
create table degree(degree_code integer primary key, degree_name text, college_code integer);
create table subject(subject_code text primary key, subject_name text, degree_code integer);
create table staff(staff_code text primary key, staff_name text, dept_code integer, desig_code integer,
    category text, staff_type text, college_code integer);
create table classhour(staff_code text, subject_code text, class_date text, hour integer, entered_on text);

insert into college values (1, 'Anna Arts College', 5), (2, 'Kaveri Science College', 4);
insert into department values (10, 'Computer Science', 1), (11, 'Mathematics', 1), (20, 'Physics', 2);
insert into designation values (1, 'Professor', 1), (2, 'Assistant Professor', 1), (3, 'Lecturer', 2);
insert into degree values (1, 'B.Sc Computer Science', 1), (2, 'B.Sc Mathematics', 1), (3, 'B.Sc Physics', 2);
insert into subject values ('CS101', 'Programming', 1), ('CS102', 'Databases', 1), ('MA101', 'Algebra', 2),
    ('MA102', 'Calculus', 2), ('PH101', 'Mechanics', 3);
insert into staff values
    ('S01', 'Arul', 10, 1, 'Teaching', 'Permanent', 1),
    ('S02', 'Bala', 10, 2, 'Teaching', 'Contract', 1),
    ('S03', 'Chitra', 11, 1, 'Teaching', 'Permanent', 1),
    ('S04', 'Devi', 11, 2, 'Non Teaching', 'Contract', 1),
    ('S05', 'Ezhil', 20, 3, 'Teaching', 'Permanent', 2);
insert into classhour values
    ('S01', 'CS101', '2026-11-02', 1, '2026-11-02 10:05'),
    ('S01', 'CS101', '2026-11-03', 1, '2026-11-03 09:50'),
    ('S01', 'CS102', '2026-11-04', 2, null),
    ('S02', 'CS102', '2026-11-02', 2, '2026-11-02 11:10'),
    ('S02', 'CS101', '2026-11-03', 3, null),
    ('S02', 'CS102', '2026-11-04', 1, null),
    ('S03', 'MA101', '2026-11-02', 3, '2026-11-02 12:00'),
    ('S03', 'MA102', '2026-11-03', 2, '2026-11-03 11:00'),
    ('S03', 'MA101', '2026-11-04', 4, '2026-11-05 08:30'),
    ('S04', 'MA102', '2026-11-02', 4, null),
    ('S04', 'MA101', '2026-11-03', 5, '2026-11-03 14:20'),
    ('S01', 'CS102', '2026-11-05', 3, '2026-11-05 11:45'),
    ('S05', 'PH101', '2026-11-02', 1, '2026-11-02 10:00');
