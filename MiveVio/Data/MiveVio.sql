-- Base de datos de MiveVio (Data\MiveVio.dat): las tablas y los datos de referencia.
-- La compilación hace el fichero con sqlite3. Las columnas van en el orden en que el código las lee
-- por posición. Las fechas se guardan como 'AAAA-MM-DD HH:MM:SS' y los valores lógicos como 0/1.

-- Planes y sus tablas secundarias
CREATE TABLE Planes(ID INTEGER PRIMARY KEY, Objetivo TEXT, FechaInicio DATETIME, FechaObjetivo DATETIME,
 NumDias INTEGER, DiaInicioFaseA INTEGER, DiaInicioFaseT INTEGER, DiaInicioFaseR INTEGER,
 DiaFinFaseA INTEGER, DiaFinFaseT INTEGER, DiaFinFaseR INTEGER,
 PT BOOLEAN NOT NULL ON CONFLICT REPLACE DEFAULT 0);
CREATE TABLE PlanesEntrenadores(IDPlan INTEGER, IDEntrenador TEXT, PRIMARY KEY(IDPlan, IDEntrenador));
CREATE TABLE PlanesCompetidores(IDPlan INTEGER, IDCompetidor TEXT, PRIMARY KEY(IDPlan, IDCompetidor));
CREATE TABLE PlanesEjerciciosFisicoTecnicos(IDPlan INTEGER, Dia INTEGER, NumEjercicio INTEGER, CodigoEjercicio TEXT,
 Sesion TEXT, CargasT TEXT, ObservacionesT TEXT, CargasP TEXT, ObservacionesP TEXT, CargasM TEXT, ObservacionesM TEXT,
 CargasC TEXT, ObservacionesC TEXT, Material INTEGER NOT NULL, PRIMARY KEY(IDPlan, Dia, NumEjercicio));
CREATE TABLE PlanesSesionesTecnicoTacticas(IDPlan INTEGER, Dia INTEGER, NumSesion INTEGER, IDSesion INTEGER,
 PRIMARY KEY(IDPlan, Dia, NumSesion));
CREATE TABLE PlanesTestFuerza(IDPlan INTEGER, Dia INTEGER, PRIMARY KEY(IDPlan, Dia));
CREATE TABLE PlanesTestVelocidad(IDPlan INTEGER, Dia INTEGER, PRIMARY KEY(IDPlan, Dia));
CREATE TABLE PlanesCompetidorTestFuerza(IDPlan INTEGER, IDCompetidor TEXT, CodigoEjercicio TEXT,
 FuerzaMaxima REAL, Fecha DATETIME, PRIMARY KEY(IDPlan, IDCompetidor, CodigoEjercicio, Fecha));
CREATE TABLE PlanesCompetidorTestVelocidad(IDPlan INTEGER, IDCompetidor TEXT, CodigoEjercicio TEXT,
 Distancia INTEGER, TiempoMinutos INTEGER, TiempoSegundos INTEGER, TiempoMilisegundos INTEGER, Fecha DATETIME,
 PRIMARY KEY(IDPlan, IDCompetidor, CodigoEjercicio, Fecha));
-- Resultado 1..9 (oro ... peor que 8º); Carencias: 'x' en la posición 0/1/2 = falta de fuerza/velocidad/resistencia
CREATE TABLE PlanesResultados(IDPlan INTEGER, IDCompetidor TEXT, Resultado INTEGER, Carencias TEXT,
 PRIMARY KEY(IDPlan, IDCompetidor));
-- Plantillas de Personal Training: edades para las que vale cada plan con PT = 1
CREATE TABLE PersonalTraining(IDPlan INTEGER, EdadMinima INTEGER, EdadMaxima INTEGER);

-- Personas
CREATE TABLE Competidores(ID TEXT PRIMARY KEY, Nombre TEXT, FechaNacimiento DATETIME NOT NULL, Direccion TEXT,
 Poblacion TEXT, Telefono TEXT, Email TEXT, Club TEXT, Peso TEXT, Observaciones TEXT);
CREATE TABLE Entrenadores(ID TEXT PRIMARY KEY, Nombre TEXT, Federacion TEXT, Telefono TEXT, Email TEXT,
 Observaciones TEXT);

-- Ejercicios: Codigo = categoría (T, M, P, C) + subcategoría (3) + número (3); Modificable = se puede borrar
CREATE TABLE Ejercicios(Codigo TEXT PRIMARY KEY, Nombre TEXT, IDCategoria TEXT, IDSubcategoria TEXT,
 Modificable BOOLEAN NOT NULL, Distancia TEXT);
CREATE TABLE EjerciciosOrigen(Codigo TEXT PRIMARY KEY, Nombre TEXT, IDCategoria TEXT, IDSubcategoria TEXT,
 Modificable BOOLEAN NOT NULL, Distancia TEXT);
CREATE TABLE Subcategorias(Orden INTEGER, Categoria TEXT, Nombre TEXT, IDSubcategoria TEXT);

-- Tablas de cargas: una carga se guarda como &&&NNX;valor;valor... (NN = Tabla, X = Tipo)
CREATE TABLE Tablas(ID INTEGER PRIMARY KEY, Tabla INTEGER, Tipo TEXT, Abreviatura TEXT, Descripcion TEXT, Nombre TEXT);
CREATE TABLE TablasAtributos(Tabla INTEGER, TipoTabla TEXT, Atributo INTEGER, Nombre TEXT);

-- Sesiones técnico-tácticas
CREATE TABLE TecnicoTacticoSesiones(ID INTEGER PRIMARY KEY, Nombre TEXT, IDEntrenador TEXT, Descripcion TEXT);
CREATE TABLE TecnicoTacticoEjercicios(IDSesion INTEGER, Ejercicio INTEGER, TipoMaterial INTEGER,
 ColaboracionOposicion INTEGER, AreaTrabajo INTEGER, RepeticionesTiempo BOOLEAN, RepTiempoA INTEGER, RepTiempoB INTEGER,
 Series INTEGER, PausaRepeticiones INTEGER, PausaSeriesA INTEGER, PausaSeriesB INTEGER, Intensidad INTEGER,
 Observaciones TEXT, Nombre TEXT, TrabajoConjunto BOOLEAN, Duracion INTEGER NOT NULL, PRIMARY KEY(IDSesion, Ejercicio));
-- Casillas 1..7 del campo propio (A), del rival (B) y el lado por el que empieza cada una ('A' o 'B')
CREATE TABLE TecnicoTacticoEjerciciosDetalle(IDSesion INTEGER, Ejercicio INTEGER,
 A1 TEXT, A2 TEXT, A3 TEXT, A4 TEXT, A5 TEXT, A6 TEXT, A7 TEXT,
 B1 TEXT, B2 TEXT, B3 TEXT, B4 TEXT, B5 TEXT, B6 TEXT, B7 TEXT,
 C1 TEXT, C2 TEXT, C3 TEXT, C4 TEXT, C5 TEXT, C6 TEXT, C7 TEXT, PRIMARY KEY(IDSesion, Ejercicio));
CREATE TABLE ListaTipoMaterial(ID INTEGER PRIMARY KEY, Nombre TEXT);
CREATE TABLE ListaColaboracionOposicion(ID INTEGER PRIMARY KEY, Nombre TEXT);
CREATE TABLE ListaAreaTrabajo(ID INTEGER PRIMARY KEY, Nombre TEXT);

-- Listas de las sesiones técnico-tácticas: la posición de la fila es el valor guardado
INSERT INTO ListaTipoMaterial VALUES (0, 'Peto'), (1, 'Pao'), (2, 'Mit'), (3, 'Manopla'), (4, 'Saco'), (5, 'Gomas'),
 (6, 'Sin material');
INSERT INTO ListaColaboracionOposicion VALUES (0, 'Individual'), (1, 'Colaboración'), (2, 'Oposición'),
 (3, 'Colaboración-oposición');
INSERT INTO ListaAreaTrabajo VALUES (0, 'Técnica'), (1, 'Táctica'), (2, 'Física');

-- Subcategorías. T: técnicas (T..), bloqueos (B..) y desplazamientos (D..); las de pictures sin material son
-- TTU, BBR, BRO, DOB, DCI, DLI y DCA. C no tiene: su subcategoría es siempre 000.
INSERT INTO Subcategorias VALUES
 (1, 'T', 'Patada circular', 'TCI'), (2, 'T', 'Patada frontal', 'TFR'), (3, 'T', 'Técnicas sin material', 'TTU'),
 (4, 'T', 'Bloqueo con brazo', 'BBR'), (5, 'T', 'Bloqueo con rodilla', 'BRO'),
 (6, 'T', 'Desplazamiento oblicuo', 'DOB'), (7, 'T', 'Desplazamiento circular', 'DCI'),
 (8, 'T', 'Desplazamiento lineal', 'DLI'), (9, 'T', 'Cambio de guardia', 'DCA'),
 (10, 'M', 'Piernas', 'PIE'), (11, 'M', 'Bíceps', 'BIC'), (12, 'M', 'Espalda', 'ESP'), (13, 'M', 'Hombros', 'HOM'),
 (14, 'M', 'Pectorales', 'PEC'), (15, 'M', 'Tríceps', 'TRI'), (16, 'M', 'Propiocepción', 'PRO'),
 (17, 'P', 'Saltos', 'SAL'), (18, 'P', 'Lanzamientos', 'LAN');

-- Ejercicios de origen. Las técnicas llenan su cuadro de 4 x 4 en orden de código: filas ataque,
-- anticipación, simultánea y bajada; columnas izquierda atrasada, izquierda adelantada, derecha atrasada
-- y derecha adelantada.
INSERT INTO EjerciciosOrigen VALUES
 ('TTCI001', 'Circular ataque izquierda atrasada', 'T', 'TCI', 0, NULL),
 ('TTCI002', 'Circular ataque izquierda adelantada', 'T', 'TCI', 0, NULL),
 ('TTCI003', 'Circular ataque derecha atrasada', 'T', 'TCI', 0, NULL),
 ('TTCI004', 'Circular ataque derecha adelantada', 'T', 'TCI', 0, NULL),
 ('TTCI005', 'Circular anticipación izquierda atrasada', 'T', 'TCI', 0, NULL),
 ('TTCI006', 'Circular anticipación izquierda adelantada', 'T', 'TCI', 0, NULL),
 ('TTCI007', 'Circular anticipación derecha atrasada', 'T', 'TCI', 0, NULL),
 ('TTCI008', 'Circular anticipación derecha adelantada', 'T', 'TCI', 0, NULL),
 ('TTCI009', 'Circular simultánea izquierda atrasada', 'T', 'TCI', 0, NULL),
 ('TTCI010', 'Circular simultánea izquierda adelantada', 'T', 'TCI', 0, NULL),
 ('TTCI011', 'Circular simultánea derecha atrasada', 'T', 'TCI', 0, NULL),
 ('TTCI012', 'Circular simultánea derecha adelantada', 'T', 'TCI', 0, NULL),
 ('TTCI013', 'Circular bajada izquierda atrasada', 'T', 'TCI', 0, NULL),
 ('TTCI014', 'Circular bajada izquierda adelantada', 'T', 'TCI', 0, NULL),
 ('TTCI015', 'Circular bajada derecha atrasada', 'T', 'TCI', 0, NULL),
 ('TTCI016', 'Circular bajada derecha adelantada', 'T', 'TCI', 0, NULL),
 ('TTFR001', 'Frontal ataque izquierda atrasada', 'T', 'TFR', 0, NULL),
 ('TTFR002', 'Frontal ataque izquierda adelantada', 'T', 'TFR', 0, NULL),
 ('TTFR003', 'Frontal ataque derecha atrasada', 'T', 'TFR', 0, NULL),
 ('TTFR004', 'Frontal ataque derecha adelantada', 'T', 'TFR', 0, NULL),
 ('TTTU001', 'Salto con giro', 'T', 'TTU', 0, NULL),
 ('TTTU002', 'Paso de guardia', 'T', 'TTU', 0, NULL),
 ('TBBR001', 'Bloqueo alto con brazo', 'T', 'BBR', 0, NULL),
 ('TBBR002', 'Bloqueo bajo con brazo', 'T', 'BBR', 0, NULL),
 ('TBRO001', 'Bloqueo con rodilla izquierda', 'T', 'BRO', 0, NULL),
 ('TBRO002', 'Bloqueo con rodilla derecha', 'T', 'BRO', 0, NULL),
 ('TDOB001', 'Desplazamiento oblicuo adelante', 'T', 'DOB', 0, NULL),
 ('TDOB002', 'Desplazamiento oblicuo atrás', 'T', 'DOB', 0, NULL),
 ('TDCI001', 'Desplazamiento circular a la izquierda', 'T', 'DCI', 0, NULL),
 ('TDCI002', 'Desplazamiento circular a la derecha', 'T', 'DCI', 0, NULL),
 ('TDLI001', 'Desplazamiento lineal adelante', 'T', 'DLI', 0, NULL),
 ('TDLI002', 'Desplazamiento lineal atrás', 'T', 'DLI', 0, NULL),
 ('TDCA001', 'Cambio de guardia en el sitio', 'T', 'DCA', 0, NULL),
 ('TDCA002', 'Cambio de guardia con salto', 'T', 'DCA', 0, NULL),
 ('MPIE001', 'Sentadilla', 'M', 'PIE', 0, NULL),
 ('MPIE002', 'Prensa de piernas', 'M', 'PIE', 0, NULL),
 ('MBIC001', 'Curl de bíceps con barra', 'M', 'BIC', 0, NULL),
 ('MESP001', 'Remo con barra', 'M', 'ESP', 0, NULL),
 ('MHOM001', 'Press militar', 'M', 'HOM', 0, NULL),
 ('MPEC001', 'Press de banca', 'M', 'PEC', 0, NULL),
 ('MTRI001', 'Extensión de tríceps en polea', 'M', 'TRI', 0, NULL),
 ('MPRO001', 'Equilibrio sobre plataforma vibratoria', 'M', 'PRO', 0, NULL),
 ('PSAL001', 'Salto con contramovimiento', 'P', 'SAL', 0, NULL),
 ('PSAL002', 'Salto desde cajón', 'P', 'SAL', 0, NULL),
 ('PLAN001', 'Lanzamiento de balón medicinal', 'P', 'LAN', 0, NULL),
 ('PLAN002', 'Lanzamiento lateral de balón medicinal', 'P', 'LAN', 0, NULL),
 ('C000001', 'Carrera de 60 metros', 'C', '000', 0, '60'),
 ('C000002', 'Carrera de 400 metros', 'C', '000', 0, '400'),
 ('C000003', 'Carrera de 2000 metros', 'C', '000', 0, '2000'),
 ('C000004', 'Carrera continua', 'C', '000', 0, NULL);
INSERT INTO Ejercicios SELECT * FROM EjerciciosOrigen;

-- Tablas de cargas de cada categoría y el nombre de cada valor, en el orden en que se guardan
INSERT INTO Tablas VALUES
 (1, 1, 'T', 'Téc', 'Técnica por tiempo o repeticiones', 'Técnica'),
 (2, 2, 'T', 'CAAE', 'Capacidad anaeróbica aláctica específica', 'C.Ana.Alác.E'),
 (3, 1, 'P', 'FEPG', 'Fuerza explosiva pliométrica general', 'F.Exp.Plio.G'),
 (4, 2, 'P', 'Plio', 'Pliometría', 'Pliometría'),
 (5, 1, 'M', 'Fza', 'Fuerza', 'Fuerza'),
 (6, 1, 'C', 'Res', 'Resistencia', 'Resistencia');
INSERT INTO TablasAtributos VALUES
 (1, 'T', 0, 'Intensidad'), (1, 'T', 1, 'Tiempo'), (1, 'T', 2, 'Repeticiones'), (1, 'T', 3, 'Series'),
 (1, 'T', 4, 'Pausa entre ejercicios'), (1, 'T', 5, 'Pausa final'),
 (2, 'T', 0, 'Intensidad'), (2, 'T', 1, 'Tiempo'), (2, 'T', 2, 'Series'), (2, 'T', 3, 'Pausa entre ejercicios'),
 (2, 'T', 4, 'Pausa final'),
 (1, 'P', 0, 'Altura'), (1, 'P', 1, 'Tiempo ejecución'), (1, 'P', 2, 'Series'), (1, 'P', 3, 'Pausa'),
 (1, 'P', 4, 'Ritmo ejecución'),
 (2, 'P', 0, 'Altura'), (2, 'P', 1, 'Tiempo ejecución'), (2, 'P', 2, 'Repeticiones'), (2, 'P', 3, 'Series'),
 (2, 'P', 4, 'Pausa'), (2, 'P', 5, 'Intensidad'),
 (1, 'M', 0, 'Intensidad'), (1, 'M', 1, 'Repeticiones'), (1, 'M', 2, 'Series'), (1, 'M', 3, 'Pausa'),
 (1, 'M', 4, 'Ritmo'),
 (1, 'C', 0, '%VO2 máx.'), (1, 'C', 1, 'Distancia'), (1, 'C', 2, 'Series'), (1, 'C', 3, 'Pausa'),
 (1, 'C', 4, 'Velocidad');

-- Plantilla de Personal Training: su entrenador y un plan de 8 semanas (PT = 1) con ejercicios los lunes,
-- miércoles y viernes
INSERT INTO Entrenadores VALUES ('001', 'Entrenador personal', 'Federación', NULL, NULL, NULL);
INSERT INTO Planes VALUES (0, 'Personal Training 8 semanas', '2024-01-01 00:00:00', '2024-02-25 00:00:00', 56,
 0, 21, 42, 20, 41, 55, 1);
INSERT INTO PlanesEntrenadores VALUES (0, '001');
INSERT INTO PersonalTraining VALUES (0, 12, 45);
WITH RECURSIVE Dias(Dia) AS (SELECT 0 UNION ALL SELECT Dia + 1 FROM Dias WHERE Dia < 55),
 Lista(Semana, NumEjercicio, Codigo, CargasT, CargasP, CargasM, CargasC, Material) AS (VALUES
  (0, 0, 'TTCI001', '&&&01T;80 %;2 min;;3;1 min;3 min', '', '', '', 0),
  (0, 1, 'MPIE001', '', '', '&&&01M;75 %;10;3;2 min;Medio', '', 0),
  (0, 2, 'C000001', '', '', '', '&&&01C;95 %;60;6;3 min;Máxima', 0),
  (2, 0, 'TDLI001', '&&&01T;70 %;;10;3;1 min;2 min', '', '', '', 6),
  (2, 1, 'PSAL001', '', '&&&01P;40 cm;1 s;3;2 min;Alto', '', '', 0),
  (2, 2, 'MPEC001', '', '', '&&&01M;70 %;12;3;90 s;Medio', '', 0),
  (4, 0, 'TTFR001', '&&&02T;90 %;30 s;4;1 min;3 min', '', '', '', 1),
  (4, 1, 'MBIC001', '', '', '&&&01M;65 %;12;3;1 min;Lento', '', 0),
  (4, 2, 'C000002', '', '', '', '&&&01C;80 %;400;4;2 min;Alta', 0))
INSERT INTO PlanesEjerciciosFisicoTecnicos
 SELECT 0, Dia, NumEjercicio, Codigo, '1', CargasT, '', CargasP, '', CargasM, '', CargasC, '', Material
 FROM Dias, Lista WHERE Dia % 7 = Semana ORDER BY Dia, NumEjercicio;
