/*
 * Entry point: runs a MapStructureShape through App.Run.
 */
using System;
using JA23D;

namespace JA2MapViewer {
    static class Program {
        [STAThread]
        static void Main() {
            App.Run(new MapStructureShape());
        }
    }
}
