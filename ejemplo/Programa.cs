/*
 * Works end to end through the Domain models rather than the repositories, and writes what it
 * reads back to the console.
 */
using System;
using Common.Cache;
using Common.Entities;
using Domain;
using Domain.Models;

namespace Ejemplo
{
    /// <summary>
    /// Da de alta una sucursal y un usuario con los modelos, inicia sesión e imprime los catálogos que lee de regreso.
    /// </summary>
    public static class Programa
    {
        public static void Main()
        {
            // The HHmmss suffix keeps descriptions and usernames distinct between runs made at
            // different seconds.
            var sucursal = new Sucursal { descripcion = "Sucursal Centro " + DateTime.Now.ToString("HHmmss") };
            new SucursalModelo().guardar(sucursal);

            var usuario = new Usuario { username = "cajero" + DateTime.Now.ToString("HHmmss"), password = "1234", atiende = "A", sucursal = sucursal };
            // The usuario refers to the same sucursal object saved just before.
            new UsuarioModelo().guardar(usuario);

            string mensaje = new SeguridadModelo().login(usuario.username, usuario.password);
            // A null from login is taken as success, so the fallback text prints. That text reads
            // UsuarioLoginCache.sucursalActual, which must be set by then.
            Console.WriteLine(mensaje ?? "Sesión iniciada: " + UsuarioLoginCache.username + " en " + UsuarioLoginCache.sucursalActual.descripcion);

            Console.WriteLine("Sucursales:");
            foreach (var s in new SucursalModelo().catalogo())
                Console.WriteLine("  " + s.idSucursal + "  " + s.descripcion);
            Console.WriteLine("Usuarios:");
            foreach (var u in new UsuarioModelo().catalogo())
                Console.WriteLine("  " + u.idUsuario + "  " + u.username);
        }
    }
}
