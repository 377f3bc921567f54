-- Base de datos de la intranet: tablas y filas iniciales. Se carga con: mysql < db/schema.sql
DROP DATABASE IF EXISTS intranet;
CREATE DATABASE intranet CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'intranet'@'localhost' IDENTIFIED BY 'intranet';
GRANT ALL PRIVILEGES ON intranet.* TO 'intranet'@'localhost';
USE intranet;

CREATE TABLE Gerencia (
    IdGerencia INT AUTO_INCREMENT PRIMARY KEY,
    Descripcion VARCHAR(100) NOT NULL
);

CREATE TABLE Areas (
    IdArea INT AUTO_INCREMENT PRIMARY KEY,
    Descripcion VARCHAR(100) NOT NULL,
    IdGerencia INT NOT NULL,
    FOREIGN KEY (IdGerencia) REFERENCES Gerencia (IdGerencia)
);

CREATE TABLE MaeArchivo (
    IdArchivo INT AUTO_INCREMENT PRIMARY KEY,
    Descripcion VARCHAR(100) NOT NULL,
    IdArea INT NOT NULL,
    FOREIGN KEY (IdArea) REFERENCES Areas (IdArea)
);

CREATE TABLE Roles (
    IdRol INT AUTO_INCREMENT PRIMARY KEY,
    Descripcion VARCHAR(100) NOT NULL,
    Activo BOOLEAN NOT NULL,
    Aplicacion VARCHAR(50) NOT NULL
);

CREATE TABLE Modulos (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    Descripcion VARCHAR(100) NOT NULL
);

CREATE TABLE ModulosRoles (
    Id INT AUTO_INCREMENT PRIMARY KEY,
    IdRol INT NOT NULL,
    IdModulo INT NOT NULL,
    FOREIGN KEY (IdRol) REFERENCES Roles (IdRol),
    FOREIGN KEY (IdModulo) REFERENCES Modulos (Id)
);

-- IdArchivo 0: el usuario no tiene archivo.
CREATE TABLE Usuarios (
    IdUsuario INT AUTO_INCREMENT PRIMARY KEY,
    Usuario VARCHAR(50) NOT NULL,
    Password VARCHAR(50) NOT NULL,
    Nombre VARCHAR(100) NOT NULL,
    Email VARCHAR(100) NOT NULL,
    UsuarioDirectorioActivo VARCHAR(50) NOT NULL,
    Activo BOOLEAN NOT NULL,
    Externo BOOLEAN NOT NULL,
    IdArea INT NOT NULL,
    IdRol INT NOT NULL,
    IdArchivo INT NOT NULL DEFAULT 0,
    FOREIGN KEY (IdArea) REFERENCES Areas (IdArea),
    FOREIGN KEY (IdRol) REFERENCES Roles (IdRol)
);

INSERT INTO Gerencia (Descripcion) VALUES ('Gerencia General'), ('Gerencia de Operaciones');
INSERT INTO Areas (Descripcion, IdGerencia) VALUES ('Archivo Central', 2), ('Sistemas', 1);
INSERT INTO MaeArchivo (Descripcion, IdArea) VALUES ('Archivo de Contratos', 1);
INSERT INTO Roles (Descripcion, Activo, Aplicacion) VALUES ('Administrador', 1, 'Intranet'), ('Archivo', 1, 'Intranet');
INSERT INTO Modulos (Descripcion) VALUES ('Areas_Form.aspx'), ('NuevoUsuario.aspx'), ('RegistraModulos.aspx'),
    ('RegistraModulosRoles.aspx'), ('RegistraPerfiles.aspx'), ('RegistraUsuario.aspx');
INSERT INTO ModulosRoles (IdRol, IdModulo) VALUES (1, 1), (1, 2), (1, 3), (1, 4), (1, 5), (1, 6);
INSERT INTO Usuarios (Usuario, Password, Nombre, Email, UsuarioDirectorioActivo, Activo, Externo, IdArea, IdRol, IdArchivo) VALUES
    ('admin', 'admin', 'Administrador del Sistema', 'admin@intranet.local', 'admin', 1, 0, 2, 1, 0),
    ('archivo', 'archivo', 'Encargado de Archivo', 'archivo@intranet.local', 'archivo', 1, 0, 2, 2, 1);
