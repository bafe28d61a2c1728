/*
 * Pairs an order id with an EstatusOrdenTaller value, with no logic.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class FlujoOrdenTaller
    {
        public long idOrdenTaller { get; set; }
        public EstatusOrdenTaller estatus { get; set; }
    }
}
