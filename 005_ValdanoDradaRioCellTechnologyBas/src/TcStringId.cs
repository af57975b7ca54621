/*
 * Creates a new random id as a GUID written as 32 hex digits without hyphens.
 */
using System;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
    public static class TcStringId
    {
        public static string Create()
        {
            return Guid.NewGuid().ToString("N");
        }
    }
}
