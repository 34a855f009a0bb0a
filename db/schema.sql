-- The school database that Constancias_SIAE reads and writes: every table and column its queries,
-- its table adapters, the calculation libraries and FormPrincipal use, with the types the code
-- expects. Written in the T-SQL that SQL Server and the stand-in (stubs/SqlServer) both accept.

CREATE TABLE dbo.Facultad (
    id_dependencia NVARCHAR(10) NOT NULL,
    nombre NVARCHAR(200) NOT NULL,
    clave_facultad NVARCHAR(20) NULL,
    lema_facultad NVARCHAR(200) NULL,
    siglas_facultad NVARCHAR(10) NULL
);

CREATE TABLE dbo.Alumnos (
    clave_unica BIGINT NOT NULL PRIMARY KEY,
    nombre NVARCHAR(100) NOT NULL,
    apellido_paterno NVARCHAR(100) NULL,
    apellido_materno NVARCHAR(100) NULL,
    sexo NCHAR(1) NOT NULL,
    curp NVARCHAR(18) NULL
);

CREATE TABLE dbo.Carreras (
    clave_carrera NVARCHAR(10) NOT NULL PRIMARY KEY,
    nombre_carrera NVARCHAR(200) NOT NULL,
    titulo_femenino NVARCHAR(200) NULL,
    titulo_masculino NVARCHAR(200) NULL
);

CREATE TABLE dbo.Estatus (
    clave_estatus SMALLINT NOT NULL PRIMARY KEY,
    nombre NVARCHAR(50) NOT NULL
);

CREATE TABLE dbo.AlumnosCarreras (
    clave_unica BIGINT NOT NULL,
    clave_carrera NVARCHAR(10) NOT NULL,
    clave_plan_estudios NUMERIC(5, 0) NOT NULL,
    generacion INT NOT NULL,
    clave_area_especializacion NUMERIC(5, 0) NOT NULL DEFAULT 0,
    clave_estatus SMALLINT NOT NULL,
    clave_grado NCHAR(1) NULL,
    activo BIT NOT NULL DEFAULT 1,
    condicion NCHAR(1) NULL,
    clave_estado_actual NVARCHAR(5) NULL
);

CREATE TABLE dbo.PlanesEstudios (
    clave_carrera NVARCHAR(10) NOT NULL,
    clave_plan_estudios NUMERIC(5, 0) NOT NULL,
    id_modalidad_planestudios INT NOT NULL,
    TotalCreditos INT NOT NULL,
    periodo_lectivo NCHAR(1) NOT NULL DEFAULT 'S',
    orden_niveles NVARCHAR(10) NULL
);

CREATE TABLE dbo.AlumnosDatosFacultad (
    clave_unica BIGINT NOT NULL,
    clave_carrera NVARCHAR(10) NOT NULL,
    clave_plan_estudios NUMERIC(5, 0) NOT NULL,
    generacion INT NOT NULL,
    promedio_certificado FLOAT NULL,
    promedio FLOAT NULL,
    materias_aprobadas INT NULL,
    materias_cursadas INT NULL,
    creditos_aprobados INT NULL,
    semestre_actual INT NULL,
    ordenxgeneracion INT NULL,
    orden_internado INT NULL,
    total_internado INT NULL,
    orden_ssocial INT NULL,
    total_ssocial INT NULL
);

CREATE TABLE dbo.CiclosEscolares (
    clave_ciclo_escolar NVARCHAR(9) NOT NULL,
    periodo NVARCHAR(2) NOT NULL,
    lema_semestre NVARCHAR(200) NULL,
    inicio_semestre DATETIME NULL,
    fin_semestre DATETIME NULL,
    inicio_cursos DATETIME NULL,
    fin_cursos DATETIME NULL,
    inicio_periodo_vacacional DATETIME NULL,
    fin_periodo_vacacional DATETIME NULL,
    inicio_periodo_vacacional_fin_cursos DATETIME NULL,
    fin_periodo_vacacional_fin_cursos DATETIME NULL
);

CREATE TABLE dbo.AlumnosInscripciones (
    clave_unica BIGINT NOT NULL,
    cve_carrera NVARCHAR(10) NULL,
    cve_plan_estudios NUMERIC(5, 0) NULL,
    generacion INT NULL,
    clave_ciclo_escolar NVARCHAR(9) NOT NULL,
    periodo NVARCHAR(2) NOT NULL,
    clave_materia NVARCHAR(10) NULL,
    clave_grupo NVARCHAR(10) NULL,
    clave_materia_revalidacion_normal NVARCHAR(10) NULL,
    id_edo_inscripcion INT NOT NULL DEFAULT 1,
    id_tipo_modalidad INT NULL
);

CREATE TABLE dbo.Kardex (
    clave_unica BIGINT NOT NULL,
    cve_carrera NVARCHAR(10) NOT NULL,
    cve_plan_estudios NUMERIC(5, 0) NOT NULL,
    generacion INT NOT NULL,
    clave_ciclo_escolar NVARCHAR(9) NOT NULL,
    periodo NVARCHAR(2) NOT NULL,
    clave_materia NVARCHAR(10) NULL,
    calificacion NUMERIC(4, 2) NULL,
    creditos INT NULL,
    estado_materia NCHAR(1) NOT NULL
);

CREATE TABLE dbo.Materias (
    clave_materia NVARCHAR(10) NOT NULL,
    nombre NVARCHAR(200) NOT NULL,
    Nombre_Materia_Constancias NVARCHAR(200) NULL,
    nivel INT NULL,
    clave_habitat NVARCHAR(10) NULL,
    numero_examenes INT NULL
);

CREATE TABLE dbo.MateriasxPlanEstudio (
    clave_carrera NVARCHAR(10) NOT NULL,
    clave_plan_estudios NUMERIC(5, 0) NOT NULL,
    clave_materia NVARCHAR(10) NOT NULL,
    clave_tipo NVARCHAR(2) NULL,
    nivel INT NULL
);

CREATE TABLE dbo.ProfesoresMateriasHorario (
    clave_ciclo_escolar NVARCHAR(9) NOT NULL,
    periodo NVARCHAR(2) NOT NULL,
    clave_materia NVARCHAR(10) NOT NULL,
    clave_grupo NVARCHAR(10) NOT NULL,
    clave_materia_estatus INT NULL,
    clave_salon NVARCHAR(20) NULL,
    dias NVARCHAR(20) NULL,
    hora_inicio NUMERIC(4, 2) NULL,
    hora_final NUMERIC(4, 2) NULL
);

CREATE TABLE dbo.Profesores (
    rpe_profesor INT NOT NULL PRIMARY KEY,
    nombre NVARCHAR(100) NULL,
    apellido_paterno NVARCHAR(100) NULL,
    apellido_materno NVARCHAR(100) NULL,
    abreviatura NVARCHAR(20) NULL,
    sexo NCHAR(1) NULL
);

CREATE TABLE dbo.AutoridadesCargos (
    id_autoridad_cargo INT NOT NULL PRIMARY KEY,
    nombre_autoridad_cargo NVARCHAR(200) NOT NULL
);

CREATE TABLE dbo.AutoridadesXCargos (
    id_autoridad_cargo INT NOT NULL,
    rpe_profesor INT NOT NULL,
    fecha_inicio DATETIME NOT NULL,
    fecha_termino DATETIME NOT NULL
);

CREATE TABLE dbo.Constancias (
    id_constancia INT NOT NULL PRIMARY KEY,
    nombre NVARCHAR(100) NOT NULL
);

CREATE TABLE dbo.FirmasXCostancia (
    id_constancia INT NOT NULL,
    numero_aparicion INT NOT NULL,
    posgrado BIT NULL,
    id_autoridad_cargo INT NOT NULL
);

CREATE TABLE dbo.Paises (
    clave_pais INT NOT NULL PRIMARY KEY,
    nombre NVARCHAR(100) NOT NULL
);

CREATE TABLE dbo.OrigenIES (
    clave_ies INT NOT NULL PRIMARY KEY,
    nombre NVARCHAR(200) NOT NULL,
    clave_pais INT NULL
);

CREATE TABLE dbo.OrigenDES (
    clave_ies INT NOT NULL,
    clave_des INT NOT NULL,
    nombre NVARCHAR(200) NOT NULL
);

CREATE TABLE dbo.Alumnos_Movilidad_Intercambio (
    clave_unica BIGINT NOT NULL,
    clave_ies INT NOT NULL,
    clave_des INT NOT NULL,
    vigencia_inicial_estancia DATETIME NULL,
    vigencia_final_estancia DATETIME NULL,
    institucion_afiliacion NVARCHAR(200) NULL,
    numero_afiliacion NVARCHAR(50) NULL
);

CREATE TABLE dbo.Alumnos_SS (
    clave_unica BIGINT NOT NULL,
    clave_ciclo_escolar NVARCHAR(9) NOT NULL,
    periodo NVARCHAR(2) NOT NULL,
    tipo_asignacion NCHAR(1) NULL,
    plaza INT NULL,
    institucion INT NULL,
    departamento INT NULL,
    id_plaza INT NULL
);

CREATE TABLE dbo.[Ssocial.Dependencia] (
    Id_tipoInstitucion INT NOT NULL,
    Id_Dependencia INT NOT NULL,
    NombreDependencia NVARCHAR(200) NULL,
    TitularDependencia NVARCHAR(200) NULL,
    cargo_titular_dependencia NVARCHAR(200) NULL
);

CREATE TABLE dbo.[Ssocial.CoordAreaDepto] (
    Id_tipoInstitucion INT NOT NULL,
    Id_Dependencia INT NOT NULL,
    Id_CoordAreaDepto INT NOT NULL,
    NombreCoordAreaDepto NVARCHAR(200) NULL
);

CREATE TABLE dbo.[Ssocial.Plaza] (
    Id_tipoInstitucion INT NOT NULL,
    Id_Dependencia INT NOT NULL,
    Id_CoordAreaDepto INT NOT NULL,
    Id_Plaza INT NOT NULL,
    Area_Donde_Realiza_Servicio NVARCHAR(200) NULL,
    AsesorPlaza NVARCHAR(200) NULL,
    DescripcionProyecto NVARCHAR(MAX) NULL
);

CREATE TABLE dbo.ConstanciasFolios (
    folio BIGINT NOT NULL,
    clave_unica BIGINT NOT NULL,
    fecha DATETIME NOT NULL,
    tipo NVARCHAR(10) NOT NULL
);

CREATE TABLE dbo.CedulasProfesionales (
    clave_unica BIGINT NOT NULL,
    numero_cedula_profesional NVARCHAR(20) NOT NULL
);

CREATE TABLE dbo.ExamenesGrado (
    clave_unica BIGINT NOT NULL,
    clave_carrera NVARCHAR(10) NOT NULL,
    clave_plan_estudios NUMERIC(5, 0) NOT NULL,
    fecha_examen DATETIME NOT NULL
);

-- The printer-position profiles of the certificates (FormCertificadoMaterias). parametro1 and
-- parametro2 are stored as the form hands them (0); the code gives them no other meaning.
CREATE TABLE dbo.Impresion_ConfiguracionConstanciasSIAE (
    id INT IDENTITY(1, 1) PRIMARY KEY,
    tipo NVARCHAR(20) NOT NULL,
    descripcion NVARCHAR(100) NOT NULL,
    parametro1 INT NULL,
    parametro2 INT NULL,
    facultad_x INT NOT NULL,
    facultad_y INT NOT NULL,
    recibo_x INT NOT NULL,
    recibo_y INT NOT NULL,
    fecha_x INT NOT NULL,
    fecha_y INT NOT NULL,
    elaboro_x INT NOT NULL,
    elaboro_y INT NOT NULL,
    autoridad_x INT NOT NULL,
    autoridad_y INT NOT NULL,
    cargo_x INT NOT NULL,
    cargo_y INT NOT NULL
);
