/*
 * Context that the writer attaches to every message: active document type, program and fixture
 * counts, project ids and memory use.
 */
using System;
using System.Diagnostics;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcMessageContext
    {
        public string ActiveDocumentType { get; set; }

        public double MemoryWorkingSetInMegabytes { get; private set; }

        public int ProgramCount { get; set; }

        public int FixtureCount { get; set; }

        public Guid ProjectId { get; set; }

        public Guid OriginalProjectId { get; set; }

        public void RefreshMemoryFootprint()
        {
            using (var proc = Process.GetCurrentProcess())
            {
                // WorkingSet64 in bytes is divided by 1024 twice and rounded to even, e.g.
                // 157,810,688 bytes give 150.5, which rounds to 150.
                MemoryWorkingSetInMegabytes = Math.Round(proc.WorkingSet64 / 1024.0 / 1024.0);
            }
        }
    }
}
