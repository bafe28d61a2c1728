/*
 * Keeps a client's credit balance ("saldo a favor") and its movements, each with a branch-movement
 * record. guardar adds or updates the balance and stores the caller-built movimientoSucursal with
 * the new id. Then it saves every movement, and each movement stores its own record. The
 * guardaMigradoDescargado methods write incoming balances and movements, skip inserts whose id
 * already exists, and save the attached record through LOCAL or MIGRADO storage depending on its
 * estatus.
 */
using System;
using Common.Cache;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using Common.Enums;

namespace Domain.Models
{
    public class SaldoFavorModelo:ModoConexion
    {
        IRepositorioSaldoFavor repositorioSaldoFavor;

        public SaldoFavorModelo()
        {
            repositorioSaldoFavor = new RepositorioSaldoFavor();
        }

        /// <summary>
        /// Requires saldoFavor.movimientoSucursal and saldoFavor.movimientos to be non-null when
        /// the save yields a positive id. Returns that id, and zero or less means nothing else was
        /// saved.
        /// </summary>
        public long guardar(SaldoFavor saldoFavor)
        {
            
            if (saldoFavor.idSaldoFavor == 0)
            {
                saldoFavor.idSaldoFavor = repositorioSaldoFavor.entityAdd(saldoFavor, tipoConexion);
            }
            else
            {
                // The update's return value replaces idSaldoFavor, so the follow-up steps depend
                // on it being positive.
                saldoFavor.idSaldoFavor = repositorioSaldoFavor.entityUpdate(saldoFavor, tipoConexion);
            }

            if (saldoFavor.idSaldoFavor > 0)
            {
                // The caller-built branch record is linked to the id and saved before the
                // movements, which need the same id.
                saldoFavor.movimientoSucursal.idEntidad = saldoFavor.idSaldoFavor;
                new MovimientoSucursalModelo().guardar(saldoFavor.movimientoSucursal);
                procesarMovimientos(saldoFavor);
            }

            return saldoFavor.idSaldoFavor;
        }

        public void guardaMigradoDescargadoSaldoFavor(SaldoFavor saldoFavor, TipoMovimiento tipoMovimiento)
        {
            // An AGREGAR insert is skipped when a balance with that id already exists, so repeated
            // deliveries do not duplicate it. Any other type updates.
            if (tipoMovimiento.Equals(TipoMovimiento.AGREGAR))
            {
                if (!validaExistente(saldoFavor.idSaldoFavor))
                    repositorioSaldoFavor.entityAdd(saldoFavor, tipoConexion);
            }
            else
            {
                repositorioSaldoFavor.entityUpdate(saldoFavor, tipoConexion);
            }
            MovimientoSucursalModelo movimientoSucursalModelo = new MovimientoSucursalModelo();
            // Records pending synchronization go through the LOCAL connection, all others through
            // MIGRADO.
            movimientoSucursalModelo.tipoConexion = (saldoFavor.movimientoSucursal.estatus == (long)EEstatusMovimiento.ESTATUS_POR_SINCRONIZAR) ? Common.ValueObjects.TipoConexion.LOCAL : Common.ValueObjects.TipoConexion.MIGRADO;
            movimientoSucursalModelo.guardar(saldoFavor.movimientoSucursal);
        }

        private bool validaExistente(long idSaldoFavor)
        {
            SaldoFavor existeSaldoFavor = repositorioSaldoFavor.saldoFavorPorId(idSaldoFavor, tipoConexion);
            return existeSaldoFavor == null ? false : true;
        }

        private long procesarMovimientos(SaldoFavor saldoFavor)
        {
            long registros = 0;

            // Each movement is stamped with the balance id and saved through guardarMovimiento.
            foreach (var movimientosSaldoFavor in saldoFavor.movimientos)
            {
                movimientosSaldoFavor.idSaldoFavor = saldoFavor.idSaldoFavor;
                guardarMovimiento(movimientosSaldoFavor);
            }
            return registros;
        }

        public SaldoFavor buscarSaldoCliente(long idCliente)
        {
            return repositorioSaldoFavor.buscarSaldoCliente(idCliente,tipoConexion);
        }

        /// <summary>
        /// Returns the repository's count of affected rows. Each movement must carry its own
        /// movimientoSucursal, which is saved only when rows were written.
        /// </summary>
        public int guardarMovimiento(MovimientosSaldoFavor movimientosSaldoFavor)
        {
            int registrosAfectados = 0;
            registrosAfectados = repositorioSaldoFavor.guardarMovimiento(movimientosSaldoFavor, tipoConexion);
            if (registrosAfectados > 0)
            {
                // The record's idEntidad is read from the movement's own idMovimientoSaldoFavor
                // after the save, not from the returned row count.
                movimientosSaldoFavor.movimientoSucursal.idEntidad = movimientosSaldoFavor.idMovimientoSaldoFavor;
                new MovimientoSucursalModelo().guardar(movimientosSaldoFavor.movimientoSucursal);
            }
            return registrosAfectados;
        }
        public void guardaMigradoDescargadoMovimientoSaldo(MovimientosSaldoFavor movimientosSaldoFavor, TipoMovimiento tipoMovimiento)
        {
            // Only AGREGAR writes the movement, and only when its id is not already stored. Other
            // types skip the write, but the branch record is still saved.
            if (tipoMovimiento.Equals(TipoMovimiento.AGREGAR))
            {
                if (!validaExistenteMovimiento(movimientosSaldoFavor.idMovimientoSaldoFavor))
                    repositorioSaldoFavor.guardarMovimiento(movimientosSaldoFavor, tipoConexion);
            }
            
            MovimientoSucursalModelo movimientoSucursalModelo = new MovimientoSucursalModelo();
            movimientoSucursalModelo.tipoConexion = (movimientosSaldoFavor.movimientoSucursal.estatus == (long)EEstatusMovimiento.ESTATUS_POR_SINCRONIZAR) ? Common.ValueObjects.TipoConexion.LOCAL : Common.ValueObjects.TipoConexion.MIGRADO;
            movimientoSucursalModelo.guardar(movimientosSaldoFavor.movimientoSucursal);
        }

        private bool validaExistenteMovimiento(long idMovimientoSaldoFavor)
        {
            MovimientosSaldoFavor existeMovimientoSaldoFavor = repositorioSaldoFavor.movimientoSaldoFavorPorId(idMovimientoSaldoFavor, tipoConexion);
            // Existence means the lookup returned a non-null movement.
            return existeMovimientoSaldoFavor == null ? false : true;
        }

        public SaldoFavor saldoFavorPorId(long idSaldoFavor)
        {
            return repositorioSaldoFavor.saldoFavorPorId(idSaldoFavor, tipoConexion);
        }


        public MovimientosSaldoFavor movimientoSaldoFavorPorId(long idMovimientoSaldoFavor)
        {
            return repositorioSaldoFavor.movimientoSaldoFavorPorId(idMovimientoSaldoFavor, tipoConexion);
        }
    }
}
