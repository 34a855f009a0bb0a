-- Test data. {A0} is the first year of the current school year (it starts in August), {A1} the
-- next one and {AP} the one before; tests/run.sh fills them in from today's date.
INSERT INTO dbo.Facultad (id_dependencia, nombre, clave_facultad, lema_facultad) VALUES ('015', 'Facultad de Medicina', '24MSU0015X', 'Siempre autónoma');

INSERT INTO dbo.Estatus VALUES (1, 'Inscrito');
INSERT INTO dbo.Carreras VALUES ('MED', 'Médico Cirujano');
INSERT INTO dbo.Carreras VALUES ('MCB', 'Maestría en Ciencias Biomédicas');

INSERT INTO dbo.Alumnos VALUES (1001, 'Ana María', 'López', 'García', 'F', 'LOGA030115MSLPRNA1');
INSERT INTO dbo.Alumnos VALUES (2001, 'Juan', 'Pérez', 'Ruiz', 'M', 'PERJ950101HSLRZN02');

INSERT INTO dbo.AlumnosCarreras VALUES (1001, 'MED', 2013, {AP}, 0, 1, 'L', 1, 'R', '7');
INSERT INTO dbo.AlumnosCarreras VALUES (2001, 'MCB', 2018, {A0}, 0, 1, 'M', 1, 'R', '1');

INSERT INTO dbo.PlanesEstudios VALUES ('MED', 2013, 1, 400, 'S');
INSERT INTO dbo.PlanesEstudios VALUES ('MCB', 2018, 2, 12, 'S');

INSERT INTO dbo.AlumnosDatosFacultad (clave_unica, clave_carrera, clave_plan_estudios, generacion) VALUES (1001, 'MED', 2013, {AP});
INSERT INTO dbo.AlumnosDatosFacultad (clave_unica, clave_carrera, clave_plan_estudios, generacion) VALUES (2001, 'MCB', 2018, {A0});

INSERT INTO dbo.CiclosEscolares (clave_ciclo_escolar, periodo, lema_semestre, inicio_semestre, fin_semestre, inicio_cursos, fin_cursos, inicio_periodo_vacacional_fin_cursos, fin_periodo_vacacional_fin_cursos) VALUES ('{AP}-{A0}', 'S1', 'Lema del semestre anterior', '{AP}-08-01', '{AP}-12-31', '{AP}-08-15', '{AP}-12-10', '{AP}-12-11', '{A0}-01-06');
INSERT INTO dbo.CiclosEscolares (clave_ciclo_escolar, periodo, lema_semestre, inicio_semestre, fin_semestre, inicio_cursos, fin_cursos, inicio_periodo_vacacional_fin_cursos, fin_periodo_vacacional_fin_cursos) VALUES ('{AP}-{A0}', 'S2', 'Lema de primavera', '{A0}-01-01', '{A0}-07-31', '{A0}-01-15', '{A0}-06-10', '{A0}-06-11', '{A0}-08-01');
INSERT INTO dbo.CiclosEscolares (clave_ciclo_escolar, periodo, lema_semestre, inicio_semestre, fin_semestre, inicio_cursos, fin_cursos, inicio_periodo_vacacional_fin_cursos, fin_periodo_vacacional_fin_cursos) VALUES ('{A0}-{A1}', 'S1', 'Lema del semestre actual', '{A0}-08-01', '{A0}-12-31', '{A0}-08-15', '{A0}-12-10', '{A0}-12-11', '{A1}-01-06');
INSERT INTO dbo.CiclosEscolares (clave_ciclo_escolar, periodo, lema_semestre, inicio_semestre, fin_semestre, inicio_cursos, fin_cursos, inicio_periodo_vacacional_fin_cursos, fin_periodo_vacacional_fin_cursos) VALUES ('{A0}-{A1}', 'S2', 'Lema del semestre próximo', '{A1}-01-01', '{A1}-07-31', '{A1}-01-15', '{A1}-06-10', '{A1}-06-11', '{A1}-08-01');

INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo, clave_materia, clave_grupo) VALUES (1001, 'MED', 2013, {AP}, '{AP}-{A0}', 'S1', 'ANA1', '01');
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo, clave_materia, clave_grupo) VALUES (1001, 'MED', 2013, {AP}, '{AP}-{A0}', 'S2', 'FIS1', '01');
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo, clave_materia, clave_grupo) VALUES (1001, 'MED', 2013, {AP}, '{A0}-{A1}', 'S1', 'BIO2', '01');

INSERT INTO dbo.Kardex VALUES (1001, 'MED', 2013, {AP}, '{AP}-{A0}', 'S1', 'ANA1', 8, 10, 'A');
INSERT INTO dbo.Kardex VALUES (1001, 'MED', 2013, {AP}, '{AP}-{A0}', 'S2', 'FIS1', 9, 10, 'A');
INSERT INTO dbo.Kardex VALUES (2001, 'MCB', 2018, {A0}, '{A0}-{A1}', 'S1', 'SEM1', 10, 4, 'A');

INSERT INTO dbo.Profesores VALUES (501, 'ROSA ELENA', 'MARTÍNEZ', 'SOTO', 'DRA.', 'F');
INSERT INTO dbo.Profesores VALUES (502, 'CARLOS', 'HERRERA', 'LUNA', 'DR.', 'M');
INSERT INTO dbo.AutoridadesCargos VALUES (9, 'DIRECTOR');
INSERT INTO dbo.AutoridadesCargos VALUES (12, 'SECRETARIO DE POSGRADO');
INSERT INTO dbo.AutoridadesXCargos VALUES (9, 501, '2020-01-01', '2099-12-31');
INSERT INTO dbo.AutoridadesXCargos VALUES (12, 502, '2020-01-01', '2099-12-31');

INSERT INTO dbo.FirmasXCostancia VALUES (6, 1, 0, 9);
INSERT INTO dbo.FirmasXCostancia VALUES (6, 1, 1, 12);

INSERT INTO dbo.Paises VALUES (1, 'México');
INSERT INTO dbo.Paises VALUES (34, 'España');
INSERT INTO dbo.OrigenIES VALUES (10, 'Universidad de Salamanca', 34);
INSERT INTO dbo.OrigenDES VALUES (10, 1, 'Facultad de Medicina de Salamanca');
INSERT INTO dbo.Alumnos_Movilidad_Intercambio VALUES (1001, 10, 1, '{A1}-01-20', '{A1}-06-30', 'IMSS', '12345678901');

INSERT INTO dbo.[Ssocial.Dependencia] VALUES (1, 1, 'Hospital Central', 'Dr. Pedro Gómez', 'Director');
INSERT INTO dbo.[Ssocial.CoordAreaDepto] VALUES (1, 1, 1, 'Departamento de Urgencias');
INSERT INTO dbo.[Ssocial.Plaza] VALUES (1, 1, 1, 1, 'Urgencias', 'Dr. Luis Mora', 'Atención de urgencias');
INSERT INTO dbo.Alumnos_SS VALUES (1001, '{A0}-{A1}', 'S1', 'S', 1, 1, 1, 1);

INSERT INTO dbo.FirmasXCostancia VALUES (7, 1, 0, 9);
INSERT INTO dbo.FirmasXCostancia VALUES (8, 1, 0, 9);
INSERT INTO dbo.FirmasXCostancia VALUES (9, 1, 0, 9);

INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo, clave_materia, clave_grupo) VALUES (1001, 'MED', 2013, {AP}, '{A0}-{A1}', 'S2', 'BIO3', '01');
INSERT INTO dbo.Kardex VALUES (1001, 'MED', 2013, {AP}, '{A0}-{A1}', 'S1', 'BIO2', 7, 10, 'R');
INSERT INTO dbo.FirmasXCostancia VALUES (5, 1, 0, 9);
UPDATE dbo.Facultad SET siglas_facultad = 'FM';
UPDATE dbo.PlanesEstudios SET orden_niveles = '1-3';
INSERT INTO dbo.Materias (clave_materia, nombre, nivel) VALUES ('ANA1', 'Anatomía', 1);
INSERT INTO dbo.Materias (clave_materia, nombre, nivel) VALUES ('FIS1', 'Fisiología', 2);
INSERT INTO dbo.Materias (clave_materia, nombre, nivel) VALUES ('BIO2', 'Bioquímica', 3);
INSERT INTO dbo.Materias (clave_materia, nombre, nivel) VALUES ('BIO3', 'Biología molecular', 4);
INSERT INTO dbo.MateriasxPlanEstudio VALUES ('MED', 2013, 'ANA1', '1', 1);
INSERT INTO dbo.MateriasxPlanEstudio VALUES ('MED', 2013, 'FIS1', '1', 2);
INSERT INTO dbo.MateriasxPlanEstudio VALUES ('MED', 2013, 'BIO2', '1', 3);
INSERT INTO dbo.MateriasxPlanEstudio VALUES ('MED', 2013, 'BIO3', '1', 4);

-- 1002: a medicine student at the internship, enrolled in eleven semesters.
INSERT INTO dbo.Alumnos VALUES (1002, 'Luis Alberto', 'Torres', 'Vega', 'M', 'TOVL000101HSLRGSA1');
INSERT INTO dbo.AlumnosCarreras VALUES (1002, 'MED', 2013, {A-5}, 0, 1, 'L', 1, 'R', '1');
INSERT INTO dbo.AlumnosDatosFacultad (clave_unica, clave_carrera, clave_plan_estudios, generacion, orden_internado, total_internado, orden_ssocial, total_ssocial) VALUES (1002, 'MED', 2013, {A-5}, 10, 120, 23, 118);
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo) VALUES (1002, 'MED', 2013, {A-5}, '{A-5}-{A-4}', 'S1');
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo) VALUES (1002, 'MED', 2013, {A-5}, '{A-5}-{A-4}', 'S2');
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo) VALUES (1002, 'MED', 2013, {A-5}, '{A-4}-{A-3}', 'S1');
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo) VALUES (1002, 'MED', 2013, {A-5}, '{A-4}-{A-3}', 'S2');
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo) VALUES (1002, 'MED', 2013, {A-5}, '{A-3}-{A-2}', 'S1');
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo) VALUES (1002, 'MED', 2013, {A-5}, '{A-3}-{A-2}', 'S2');
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo) VALUES (1002, 'MED', 2013, {A-5}, '{A-2}-{AP}', 'S1');
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo) VALUES (1002, 'MED', 2013, {A-5}, '{A-2}-{AP}', 'S2');
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo) VALUES (1002, 'MED', 2013, {A-5}, '{AP}-{A0}', 'S1');
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo) VALUES (1002, 'MED', 2013, {A-5}, '{AP}-{A0}', 'S2');
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo) VALUES (1002, 'MED', 2013, {A-5}, '{A0}-{A1}', 'S1');
INSERT INTO dbo.Kardex VALUES (1002, 'MED', 2013, {A-5}, '{A-5}-{A-4}', 'S1', 'ANA1', 9, 10, 'A');
INSERT INTO dbo.Kardex VALUES (1002, 'MED', 2013, {A-5}, '{A-5}-{A-4}', 'S2', 'FIS1', 10, 10, 'A');
INSERT INTO dbo.[Ssocial.Dependencia] VALUES (2, 7, 'HOSPITAL GENERAL DE ZONA 1', 'DR. MARIO SALAS PEÑA', 'Director del Hospital');
INSERT INTO dbo.[Ssocial.CoordAreaDepto] VALUES (2, 7, 3, 'Internado de pregrado');
INSERT INTO dbo.[Ssocial.Plaza] VALUES (2, 7, 3, 9, 'Medicina interna', 'Dr. Raúl Ortiz', 'Rotación por cuatro servicios');
INSERT INTO dbo.Alumnos_SS VALUES (1002, '{A0}-{A1}', 'S1', 'I', 2, 7, 3, 9);
UPDATE dbo.CiclosEscolares SET inicio_periodo_vacacional = inicio_cursos + 60, fin_periodo_vacacional = inicio_cursos + 67;
UPDATE dbo.Materias SET Nombre_Materia_Constancias = UPPER(nombre), clave_habitat = 'MC', numero_examenes = 2;
INSERT INTO dbo.ProfesoresMateriasHorario VALUES ('{A0}-{A1}', 'S1', 'BIO2', '01', 1, 'A-101', '135', 8, 10);
INSERT INTO dbo.ProfesoresMateriasHorario VALUES ('{A0}-{A1}', 'S1', 'BIO2', '01', 1, 'LAB-2', '24', 10, 12);
INSERT INTO dbo.AutoridadesCargos VALUES (30, 'COORDINADOR DE POSGRADO');
INSERT INTO dbo.FirmasXCostancia VALUES (19, 1, 1, 30);

-- 2001's postgraduate certificate: the undergraduate career, cédula, exam and signers.
INSERT INTO dbo.AlumnosCarreras VALUES (2001, 'MED', 2013, {A-6}, 0, 1, 'L', 0, 'R', '1');
UPDATE dbo.Carreras SET titulo_femenino = 'Médica Cirujana', titulo_masculino = 'Médico Cirujano' WHERE clave_carrera = 'MED';
INSERT INTO dbo.CedulasProfesionales VALUES (2001, '7654321');
INSERT INTO dbo.ExamenesGrado VALUES (2001, 'MCB', 2018, '{A0}-06-20');
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo) VALUES (2001, 'MCB', 2018, {A0}, '{A-2}-{AP}', 'S1');
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo) VALUES (2001, 'MCB', 2018, {A0}, '{AP}-{A0}', 'S2');
INSERT INTO dbo.Profesores VALUES (503, 'LAURA', 'CASTRO', 'REYES', 'MTRA.', 'F');
INSERT INTO dbo.Profesores VALUES (504, 'JORGE', 'NAVA', 'SOLÍS', 'LIC.', 'M');
INSERT INTO dbo.AutoridadesCargos VALUES (5, 'JEFE DE LA DIVISIÓN DE SERVICIOS ESCOLARES');
INSERT INTO dbo.AutoridadesCargos VALUES (2, 'SECRETARIO GENERAL');
INSERT INTO dbo.AutoridadesXCargos VALUES (5, 503, '2020-01-01', '2099-12-31');
INSERT INTO dbo.AutoridadesXCargos VALUES (2, 504, '2020-01-01', '2099-12-31');
INSERT INTO dbo.ProfesoresMateriasHorario VALUES ('{A0}-{A1}', 'S2', 'BIO3', '01', 1, 'B-204', '12', 7, 9);
