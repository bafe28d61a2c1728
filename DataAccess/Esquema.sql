-- Esquema de MariaDB: cada tabla que algún repositorio lee o escribe.
-- Tablas y columnas llevan el nombre de la entidad y de sus propiedades.

CREATE TABLE MovimientoSucursal (
    idMovimientoSucursal BIGINT AUTO_INCREMENT PRIMARY KEY,
    modoMovimiento INT NOT NULL,
    tipoMovimiento INT NOT NULL,
    idEntidad BIGINT NOT NULL,
    codigoModelo INT NOT NULL,
    descripcion VARCHAR(500),
    idSucursalOrigen BIGINT,
    estatus INT NOT NULL DEFAULT 0,
    usuarioCreacion VARCHAR(50),
    fechaCreacion DATETIME,
    usuarioModificacion VARCHAR(50),
    fechaModificacion DATETIME
);

CREATE TABLE Auditoria (
    idAuditoria BIGINT AUTO_INCREMENT PRIMARY KEY,
    evento TEXT,
    impresora VARCHAR(200),
    usuarioAutorizacion VARCHAR(50),
    usuario VARCHAR(50),
    fecha DATETIME
);

-- [H][I] Logística (envíos, camiones, refacciones) y taller (órdenes, ajustes, encuestas, acceso QR)
CREATE TABLE IF NOT EXISTS Camion (idCamion BIGINT AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE Camion ADD COLUMN IF NOT EXISTS codigoInterno VARCHAR(50), ADD COLUMN IF NOT EXISTS descripcion VARCHAR(200),
    ADD COLUMN IF NOT EXISTS placas VARCHAR(20), ADD COLUMN IF NOT EXISTS activo BOOLEAN;
CREATE TABLE IF NOT EXISTS CategoriaRefaccion (idCategoriaRefaccion BIGINT AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE CategoriaRefaccion ADD COLUMN IF NOT EXISTS descripcion VARCHAR(200);
CREATE TABLE IF NOT EXISTS Refaccion (idRefaccion BIGINT AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE Refaccion ADD COLUMN IF NOT EXISTS codigo VARCHAR(50), ADD COLUMN IF NOT EXISTS descripcion VARCHAR(200),
    ADD COLUMN IF NOT EXISTS activo BOOLEAN, ADD COLUMN IF NOT EXISTS idCategoriaRefaccion BIGINT;
CREATE TABLE IF NOT EXISTS CamionRefaccion (idCamionRefaccion BIGINT AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE CamionRefaccion ADD COLUMN IF NOT EXISTS idCamion BIGINT, ADD COLUMN IF NOT EXISTS idRefaccion BIGINT, ADD COLUMN IF NOT EXISTS cantidad DOUBLE;
CREATE TABLE IF NOT EXISTS ServicioCamion (idServicioCamion BIGINT AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE ServicioCamion ADD COLUMN IF NOT EXISTS idCamion BIGINT, ADD COLUMN IF NOT EXISTS fecha DATETIME, ADD COLUMN IF NOT EXISTS descripcion VARCHAR(500),
    ADD COLUMN IF NOT EXISTS kilometraje DOUBLE, ADD COLUMN IF NOT EXISTS costo DOUBLE;
CREATE TABLE IF NOT EXISTS RefaccionServicio (idRefaccionServicio BIGINT AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE RefaccionServicio ADD COLUMN IF NOT EXISTS idServicioCamion BIGINT, ADD COLUMN IF NOT EXISTS idRefaccion BIGINT, ADD COLUMN IF NOT EXISTS cantidad DOUBLE;
