-- Test data, relative to today's date: tests/run.sh fills in the years ({A0} starts the current
-- school year on 15 August) and the regular periods around today ({C0} {P0} the current one, {C-1} {P-1} the one
-- before, and so on; {Yn} is the first year of {Cn}).

INSERT INTO dbo.Facultad (id_dependencia, nombre, clave_facultad, lema_facultad, siglas_facultad) VALUES ('015', 'Facultad de Medicina', '24MSU0015X', 'Siempre autónoma', 'FM');
INSERT INTO dbo.Estatus VALUES (1, 'Inscrito');
INSERT INTO dbo.Carreras VALUES ('MED', 'Médico Cirujano', 'Médica Cirujana', 'Médico Cirujano');
INSERT INTO dbo.Carreras VALUES ('MCB', 'Maestría en Ciencias Biomédicas', NULL, NULL);
INSERT INTO dbo.PlanesEstudios VALUES ('MED', 2013, 1, 400, 'S', '1-4');
INSERT INTO dbo.PlanesEstudios VALUES ('MCB', 2018, 2, 12, 'S', '1-4');

-- The school periods: S1 from 15 August, S2 from 15 January, each until the next one starts; the
-- courses end in December and June, and the vacation after them lasts until the next period.
INSERT INTO dbo.CiclosEscolares (clave_ciclo_escolar, periodo, lema_semestre, inicio_semestre, fin_semestre, inicio_cursos, fin_cursos, inicio_periodo_vacacional_fin_cursos, fin_periodo_vacacional_fin_cursos) VALUES ('{A-6}-{A-5}', 'S1', 'Lema {A-6}-{A-5} S1', '{A-6}-08-15', '{A-5}-01-14', '{A-6}-08-15', '{A-6}-12-10', '{A-6}-12-11', '{A-5}-01-14');
INSERT INTO dbo.CiclosEscolares (clave_ciclo_escolar, periodo, lema_semestre, inicio_semestre, fin_semestre, inicio_cursos, fin_cursos, inicio_periodo_vacacional_fin_cursos, fin_periodo_vacacional_fin_cursos) VALUES ('{A-6}-{A-5}', 'S2', 'Lema {A-6}-{A-5} S2', '{A-5}-01-15', '{A-5}-08-14', '{A-5}-01-15', '{A-5}-06-10', '{A-5}-06-11', '{A-5}-08-14');
INSERT INTO dbo.CiclosEscolares (clave_ciclo_escolar, periodo, lema_semestre, inicio_semestre, fin_semestre, inicio_cursos, fin_cursos, inicio_periodo_vacacional_fin_cursos, fin_periodo_vacacional_fin_cursos) VALUES ('{A-5}-{A-4}', 'S1', 'Lema {A-5}-{A-4} S1', '{A-5}-08-15', '{A-4}-01-14', '{A-5}-08-15', '{A-5}-12-10', '{A-5}-12-11', '{A-4}-01-14');
INSERT INTO dbo.CiclosEscolares (clave_ciclo_escolar, periodo, lema_semestre, inicio_semestre, fin_semestre, inicio_cursos, fin_cursos, inicio_periodo_vacacional_fin_cursos, fin_periodo_vacacional_fin_cursos) VALUES ('{A-5}-{A-4}', 'S2', 'Lema {A-5}-{A-4} S2', '{A-4}-01-15', '{A-4}-08-14', '{A-4}-01-15', '{A-4}-06-10', '{A-4}-06-11', '{A-4}-08-14');
INSERT INTO dbo.CiclosEscolares (clave_ciclo_escolar, periodo, lema_semestre, inicio_semestre, fin_semestre, inicio_cursos, fin_cursos, inicio_periodo_vacacional_fin_cursos, fin_periodo_vacacional_fin_cursos) VALUES ('{A-4}-{A-3}', 'S1', 'Lema {A-4}-{A-3} S1', '{A-4}-08-15', '{A-3}-01-14', '{A-4}-08-15', '{A-4}-12-10', '{A-4}-12-11', '{A-3}-01-14');
INSERT INTO dbo.CiclosEscolares (clave_ciclo_escolar, periodo, lema_semestre, inicio_semestre, fin_semestre, inicio_cursos, fin_cursos, inicio_periodo_vacacional_fin_cursos, fin_periodo_vacacional_fin_cursos) VALUES ('{A-4}-{A-3}', 'S2', 'Lema {A-4}-{A-3} S2', '{A-3}-01-15', '{A-3}-08-14', '{A-3}-01-15', '{A-3}-06-10', '{A-3}-06-11', '{A-3}-08-14');
INSERT INTO dbo.CiclosEscolares (clave_ciclo_escolar, periodo, lema_semestre, inicio_semestre, fin_semestre, inicio_cursos, fin_cursos, inicio_periodo_vacacional_fin_cursos, fin_periodo_vacacional_fin_cursos) VALUES ('{A-3}-{A-2}', 'S1', 'Lema {A-3}-{A-2} S1', '{A-3}-08-15', '{A-2}-01-14', '{A-3}-08-15', '{A-3}-12-10', '{A-3}-12-11', '{A-2}-01-14');
INSERT INTO dbo.CiclosEscolares (clave_ciclo_escolar, periodo, lema_semestre, inicio_semestre, fin_semestre, inicio_cursos, fin_cursos, inicio_periodo_vacacional_fin_cursos, fin_periodo_vacacional_fin_cursos) VALUES ('{A-3}-{A-2}', 'S2', 'Lema {A-3}-{A-2} S2', '{A-2}-01-15', '{A-2}-08-14', '{A-2}-01-15', '{A-2}-06-10', '{A-2}-06-11', '{A-2}-08-14');
INSERT INTO dbo.CiclosEscolares (clave_ciclo_escolar, periodo, lema_semestre, inicio_semestre, fin_semestre, inicio_cursos, fin_cursos, inicio_periodo_vacacional_fin_cursos, fin_periodo_vacacional_fin_cursos) VALUES ('{A-2}-{AP}', 'S1', 'Lema {A-2}-{AP} S1', '{A-2}-08-15', '{AP}-01-14', '{A-2}-08-15', '{A-2}-12-10', '{A-2}-12-11', '{AP}-01-14');
INSERT INTO dbo.CiclosEscolares (clave_ciclo_escolar, periodo, lema_semestre, inicio_semestre, fin_semestre, inicio_cursos, fin_cursos, inicio_periodo_vacacional_fin_cursos, fin_periodo_vacacional_fin_cursos) VALUES ('{A-2}-{AP}', 'S2', 'Lema {A-2}-{AP} S2', '{AP}-01-15', '{AP}-08-14', '{AP}-01-15', '{AP}-06-10', '{AP}-06-11', '{AP}-08-14');
INSERT INTO dbo.CiclosEscolares (clave_ciclo_escolar, periodo, lema_semestre, inicio_semestre, fin_semestre, inicio_cursos, fin_cursos, inicio_periodo_vacacional_fin_cursos, fin_periodo_vacacional_fin_cursos) VALUES ('{AP}-{A0}', 'S1', 'Lema {AP}-{A0} S1', '{AP}-08-15', '{A0}-01-14', '{AP}-08-15', '{AP}-12-10', '{AP}-12-11', '{A0}-01-14');
INSERT INTO dbo.CiclosEscolares (clave_ciclo_escolar, periodo, lema_semestre, inicio_semestre, fin_semestre, inicio_cursos, fin_cursos, inicio_periodo_vacacional_fin_cursos, fin_periodo_vacacional_fin_cursos) VALUES ('{AP}-{A0}', 'S2', 'Lema {AP}-{A0} S2', '{A0}-01-15', '{A0}-08-14', '{A0}-01-15', '{A0}-06-10', '{A0}-06-11', '{A0}-08-14');
INSERT INTO dbo.CiclosEscolares (clave_ciclo_escolar, periodo, lema_semestre, inicio_semestre, fin_semestre, inicio_cursos, fin_cursos, inicio_periodo_vacacional_fin_cursos, fin_periodo_vacacional_fin_cursos) VALUES ('{A0}-{A1}', 'S1', 'Lema {A0}-{A1} S1', '{A0}-08-15', '{A1}-01-14', '{A0}-08-15', '{A0}-12-10', '{A0}-12-11', '{A1}-01-14');
INSERT INTO dbo.CiclosEscolares (clave_ciclo_escolar, periodo, lema_semestre, inicio_semestre, fin_semestre, inicio_cursos, fin_cursos, inicio_periodo_vacacional_fin_cursos, fin_periodo_vacacional_fin_cursos) VALUES ('{A0}-{A1}', 'S2', 'Lema {A0}-{A1} S2', '{A1}-01-15', '{A1}-08-14', '{A1}-01-15', '{A1}-06-10', '{A1}-06-11', '{A1}-08-14');
INSERT INTO dbo.CiclosEscolares (clave_ciclo_escolar, periodo, lema_semestre, inicio_semestre, fin_semestre, inicio_cursos, fin_cursos, inicio_periodo_vacacional_fin_cursos, fin_periodo_vacacional_fin_cursos) VALUES ('{A1}-{A2}', 'S1', 'Lema {A1}-{A2} S1', '{A1}-08-15', '{A2}-01-14', '{A1}-08-15', '{A1}-12-10', '{A1}-12-11', '{A2}-01-14');
INSERT INTO dbo.CiclosEscolares (clave_ciclo_escolar, periodo, lema_semestre, inicio_semestre, fin_semestre, inicio_cursos, fin_cursos, inicio_periodo_vacacional_fin_cursos, fin_periodo_vacacional_fin_cursos) VALUES ('{A1}-{A2}', 'S2', 'Lema {A1}-{A2} S2', '{A2}-01-15', '{A2}-08-14', '{A2}-01-15', '{A2}-06-10', '{A2}-06-11', '{A2}-08-14');
UPDATE dbo.CiclosEscolares SET inicio_periodo_vacacional = inicio_cursos + 60, fin_periodo_vacacional = inicio_cursos + 67;

-- The plan's subjects, one level a semester.
INSERT INTO dbo.Materias VALUES ('ANA1', 'Anatomía', 'ANATOMÍA', 1, 'MC', 2);
INSERT INTO dbo.Materias VALUES ('HIS1', 'Histología', 'HISTOLOGÍA', 1, 'MC', 2);
INSERT INTO dbo.Materias VALUES ('FIS1', 'Fisiología', 'FISIOLOGÍA', 2, 'MC', 2);
INSERT INTO dbo.Materias VALUES ('BQM1', 'Bioquímica', 'BIOQUÍMICA', 2, 'MC', 2);
INSERT INTO dbo.Materias VALUES ('BIO2', 'Biología celular', 'BIOLOGÍA CELULAR', 3, 'MC', 2);
INSERT INTO dbo.Materias VALUES ('GEN2', 'Genética', 'GENÉTICA', 3, 'MC', 2);
INSERT INTO dbo.Materias VALUES ('BIO3', 'Biología molecular', 'BIOLOGÍA MOLECULAR Y CELULAR APLICADA A LA PRÁCTICA CLÍNICA MÉDICA', 4, 'MC', 2);
INSERT INTO dbo.MateriasxPlanEstudio VALUES ('MED', 2013, 'ANA1', '1', 1);
INSERT INTO dbo.MateriasxPlanEstudio VALUES ('MED', 2013, 'HIS1', '1', 1);
INSERT INTO dbo.MateriasxPlanEstudio VALUES ('MED', 2013, 'FIS1', '1', 2);
INSERT INTO dbo.MateriasxPlanEstudio VALUES ('MED', 2013, 'BQM1', '1', 2);
INSERT INTO dbo.MateriasxPlanEstudio VALUES ('MED', 2013, 'BIO2', '1', 3);
INSERT INTO dbo.MateriasxPlanEstudio VALUES ('MED', 2013, 'GEN2', '1', 3);
INSERT INTO dbo.MateriasxPlanEstudio VALUES ('MED', 2013, 'BIO3', '1', 4);
INSERT INTO dbo.ProfesoresMateriasHorario VALUES ('{C0}', '{P0}', 'BIO3', '01', 1, 'A-101', '135', 8, 10);
INSERT INTO dbo.ProfesoresMateriasHorario VALUES ('{C0}', '{P0}', 'BIO3', '01', 1, 'LAB-2', '24', 10, 12);
INSERT INTO dbo.ProfesoresMateriasHorario VALUES ('{C0}', '{P0}', 'BIO3', '01', 1, 'LAB-3', '6', 12, 14);

-- The signers.
INSERT INTO dbo.Profesores VALUES (501, 'ROSA ELENA', 'MARTÍNEZ', 'SOTO', 'DRA.', 'F');
INSERT INTO dbo.Profesores VALUES (502, 'CARLOS', 'HERRERA', 'LUNA', 'DR.', 'M');
INSERT INTO dbo.Profesores VALUES (503, 'LAURA', 'CASTRO', 'REYES', 'MTRA.', 'F');
INSERT INTO dbo.Profesores VALUES (504, 'JORGE', 'NAVA', 'SOLÍS', 'LIC.', 'M');
INSERT INTO dbo.AutoridadesCargos VALUES (9, 'DIRECTOR');
INSERT INTO dbo.AutoridadesCargos VALUES (12, 'SECRETARIO DE POSGRADO');
INSERT INTO dbo.AutoridadesCargos VALUES (5, 'JEFE DE LA DIVISIÓN DE SERVICIOS ESCOLARES');
INSERT INTO dbo.AutoridadesCargos VALUES (2, 'SECRETARIO GENERAL');
INSERT INTO dbo.AutoridadesCargos VALUES (30, 'COORDINADOR DE POSGRADO');
INSERT INTO dbo.AutoridadesXCargos VALUES (9, 501, '2020-01-01', '2099-12-31');
INSERT INTO dbo.AutoridadesXCargos VALUES (12, 502, '2020-01-01', '2099-12-31');
INSERT INTO dbo.AutoridadesXCargos VALUES (5, 503, '2020-01-01', '2099-12-31');
INSERT INTO dbo.AutoridadesXCargos VALUES (2, 504, '2020-01-01', '2099-12-31');
-- Buena conducta (6) signs undergraduates with the director, postgraduates with the secretary;
-- descanso vacacional (19) has for postgraduates a post that nobody holds; título en trámite
-- (17) and tesis (18) a post, 99, that is not in AutoridadesCargos.
INSERT INTO dbo.FirmasXCostancia VALUES (6, 1, 0, 9);
INSERT INTO dbo.FirmasXCostancia VALUES (6, 1, 1, 12);
INSERT INTO dbo.FirmasXCostancia VALUES (19, 1, 1, 30);
INSERT INTO dbo.FirmasXCostancia VALUES (17, 1, 1, 99);
INSERT INTO dbo.FirmasXCostancia VALUES (18, 1, 1, 99);

-- 1001: a medicine student in her fourth semester, two subjects approved with 8 and 9 in each
-- of the last three.
INSERT INTO dbo.Alumnos VALUES (1001, 'Ana María', 'López', 'García', 'F', 'LOGA030115MSLPRNA1');
INSERT INTO dbo.AlumnosCarreras VALUES (1001, 'MED', 2013, {Y-3}, 0, 1, 'L', 1, 'R', '7');
INSERT INTO dbo.AlumnosDatosFacultad (clave_unica, clave_carrera, clave_plan_estudios, generacion) VALUES (1001, 'MED', 2013, {Y-3});
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo, clave_materia, clave_grupo) VALUES (1001, 'MED', 2013, {Y-3}, '{C-3}', '{P-3}', 'ANA1', '01');
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo, clave_materia, clave_grupo) VALUES (1001, 'MED', 2013, {Y-3}, '{C-3}', '{P-3}', 'HIS1', '01');
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo, clave_materia, clave_grupo) VALUES (1001, 'MED', 2013, {Y-3}, '{C-2}', '{P-2}', 'FIS1', '01');
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo, clave_materia, clave_grupo) VALUES (1001, 'MED', 2013, {Y-3}, '{C-2}', '{P-2}', 'BQM1', '01');
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo, clave_materia, clave_grupo) VALUES (1001, 'MED', 2013, {Y-3}, '{C-1}', '{P-1}', 'BIO2', '01');
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo, clave_materia, clave_grupo) VALUES (1001, 'MED', 2013, {Y-3}, '{C-1}', '{P-1}', 'GEN2', '01');
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo, clave_materia, clave_grupo) VALUES (1001, 'MED', 2013, {Y-3}, '{C0}', '{P0}', 'BIO3', '01');
INSERT INTO dbo.Kardex VALUES (1001, 'MED', 2013, {Y-3}, '{C-3}', '{P-3}', 'ANA1', 8, 10, 'A');
INSERT INTO dbo.Kardex VALUES (1001, 'MED', 2013, {Y-3}, '{C-3}', '{P-3}', 'HIS1', 9, 10, 'A');
INSERT INTO dbo.Kardex VALUES (1001, 'MED', 2013, {Y-3}, '{C-2}', '{P-2}', 'FIS1', 8, 10, 'A');
INSERT INTO dbo.Kardex VALUES (1001, 'MED', 2013, {Y-3}, '{C-2}', '{P-2}', 'BQM1', 9, 10, 'A');
INSERT INTO dbo.Kardex VALUES (1001, 'MED', 2013, {Y-3}, '{C-1}', '{P-1}', 'BIO2', 8, 10, 'A');
INSERT INTO dbo.Kardex VALUES (1001, 'MED', 2013, {Y-3}, '{C-1}', '{P-1}', 'GEN2', 9, 10, 'A');
INSERT INTO dbo.Paises VALUES (1, 'México');
INSERT INTO dbo.Paises VALUES (34, 'España');
INSERT INTO dbo.OrigenIES VALUES (10, 'Universidad de Salamanca', 34);
INSERT INTO dbo.OrigenDES VALUES (10, 1, 'Facultad de Medicina de Salamanca');
INSERT INTO dbo.Alumnos_Movilidad_Intercambio VALUES (1001, 10, 1, '{A1}-01-20', '{A1}-06-30', 'IMSS', '12345678901');
INSERT INTO dbo.[Ssocial.Dependencia] VALUES (1, 1, 'Hospital Central', 'Dr. Pedro Gómez', 'Director');
INSERT INTO dbo.[Ssocial.CoordAreaDepto] VALUES (1, 1, 1, 'Departamento de Urgencias');
INSERT INTO dbo.[Ssocial.Plaza] VALUES (1, 1, 1, 1, 'Urgencias', 'Dr. Luis Mora', 'Atención de urgencias');
INSERT INTO dbo.Alumnos_SS VALUES (1001, '{C0}', '{P0}', 'S', 1, 1, 1, 1);

-- 1002: a medicine student at the internship, enrolled in eleven semesters.
INSERT INTO dbo.Alumnos VALUES (1002, 'Luis Alberto', 'Torres', 'Vega', 'M', 'TOVL000101HSLRGSA1');
INSERT INTO dbo.AlumnosCarreras VALUES (1002, 'MED', 2013, {Y-10}, 0, 1, 'L', 1, 'R', '1');
INSERT INTO dbo.AlumnosDatosFacultad (clave_unica, clave_carrera, clave_plan_estudios, generacion, orden_internado, total_internado, orden_ssocial, total_ssocial) VALUES (1002, 'MED', 2013, {Y-10}, 10, 120, 23, 118);
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo, clave_materia, clave_grupo) VALUES (1002, 'MED', 2013, {Y-10}, '{C-10}', '{P-10}', NULL, NULL);
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo, clave_materia, clave_grupo) VALUES (1002, 'MED', 2013, {Y-10}, '{C-9}', '{P-9}', NULL, NULL);
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo, clave_materia, clave_grupo) VALUES (1002, 'MED', 2013, {Y-10}, '{C-8}', '{P-8}', NULL, NULL);
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo, clave_materia, clave_grupo) VALUES (1002, 'MED', 2013, {Y-10}, '{C-7}', '{P-7}', NULL, NULL);
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo, clave_materia, clave_grupo) VALUES (1002, 'MED', 2013, {Y-10}, '{C-6}', '{P-6}', NULL, NULL);
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo, clave_materia, clave_grupo) VALUES (1002, 'MED', 2013, {Y-10}, '{C-5}', '{P-5}', NULL, NULL);
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo, clave_materia, clave_grupo) VALUES (1002, 'MED', 2013, {Y-10}, '{C-4}', '{P-4}', NULL, NULL);
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo, clave_materia, clave_grupo) VALUES (1002, 'MED', 2013, {Y-10}, '{C-3}', '{P-3}', NULL, NULL);
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo, clave_materia, clave_grupo) VALUES (1002, 'MED', 2013, {Y-10}, '{C-2}', '{P-2}', NULL, NULL);
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo, clave_materia, clave_grupo) VALUES (1002, 'MED', 2013, {Y-10}, '{C-1}', '{P-1}', NULL, NULL);
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo, clave_materia, clave_grupo) VALUES (1002, 'MED', 2013, {Y-10}, '{C0}', '{P0}', NULL, NULL);
INSERT INTO dbo.Kardex VALUES (1002, 'MED', 2013, {Y-10}, '{C-10}', '{P-10}', 'ANA1', 9, 10, 'A');
INSERT INTO dbo.Kardex VALUES (1002, 'MED', 2013, {Y-10}, '{C-9}', '{P-9}', 'FIS1', 10, 10, 'A');
INSERT INTO dbo.[Ssocial.Dependencia] VALUES (2, 7, 'HOSPITAL GENERAL DE ZONA 1', 'DR. MARIO SALAS PEÑA', 'Director del Hospital');
INSERT INTO dbo.[Ssocial.CoordAreaDepto] VALUES (2, 7, 3, 'Internado de pregrado');
INSERT INTO dbo.[Ssocial.Plaza] VALUES (2, 7, 3, 9, 'Medicina interna', 'Dr. Raúl Ortiz', 'Rotación por cuatro servicios');
INSERT INTO dbo.Alumnos_SS VALUES (1002, '{C0}', '{P0}', 'I', 2, 7, 3, 9);

-- 2001: a master's student, with his undergraduate career, cédula and degree exam.
INSERT INTO dbo.Alumnos VALUES (2001, 'Juan', 'Pérez', 'Ruiz', 'M', 'PERJ950101HSLRZN02');
INSERT INTO dbo.AlumnosCarreras VALUES (2001, 'MCB', 2018, {A0}, 0, 1, 'M', 1, 'R', '1');
INSERT INTO dbo.AlumnosCarreras VALUES (2001, 'MED', 2013, {A-6}, 0, 1, 'L', 0, 'R', '1');
INSERT INTO dbo.AlumnosDatosFacultad (clave_unica, clave_carrera, clave_plan_estudios, generacion) VALUES (2001, 'MCB', 2018, {A0});
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo) VALUES (2001, 'MCB', 2018, {A0}, '{A-2}-{AP}', 'S1');
INSERT INTO dbo.AlumnosInscripciones (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_ciclo_escolar, periodo) VALUES (2001, 'MCB', 2018, {A0}, '{AP}-{A0}', 'S2');
INSERT INTO dbo.Kardex VALUES (2001, 'MCB', 2018, {A0}, '{AP}-{A0}', 'S2', 'SEM1', 10, 4, 'A');
INSERT INTO dbo.CedulasProfesionales VALUES (2001, '7654321');
INSERT INTO dbo.ExamenesGrado VALUES (2001, 'MCB', 2018, '{A0}-06-20');

-- 1003: a medicine student just enrolled, with no grades and no faculty data yet.
INSERT INTO dbo.Alumnos VALUES (1003, 'Pedro', 'Ramos', 'Díaz', 'M', 'RADP050101HSLMZDA1');
INSERT INTO dbo.AlumnosCarreras VALUES (1003, 'MED', 2013, {Y-2}, 0, 1, 'L', 1, 'R', '1');

-- 1004: a medicine student whose faculty data row has no semester calculated yet.
INSERT INTO dbo.Alumnos VALUES (1004, 'Sofía', 'Torres', 'Luna', 'F', 'TOLS050101MSLRNFA1');
INSERT INTO dbo.AlumnosCarreras VALUES (1004, 'MED', 2013, {Y-2}, 0, 1, 'L', 1, 'R', '1');
INSERT INTO dbo.AlumnosDatosFacultad (clave_unica, clave_carrera, clave_plan_estudios, generacion) VALUES (1004, 'MED', 2013, {Y-2});
