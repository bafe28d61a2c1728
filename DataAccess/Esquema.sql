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
