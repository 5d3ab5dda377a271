namespace velmeRix.Example {
    using System;
    
    
    /// <summary>
    /// A timing program's use of the library: dotnet run --project example -- PORT CODE...
    /// The decoder stand-in takes the place of `new BelteDexConnector()`, which needs Windows COM.
    /// </summary>
    public static class Program {
        
        public static int Main(string[] args) {
            var decoder = new BelteDexDecoderStandIn(1, new BelteDexBeacon {
                DecoderID = "D-0001", LoopID = 1, ChanId = 3, TimeStamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")
            });
            BelteDexConnector connector = decoder;
            connector.NewPassing += () => {
                // The handler dequeues each passing as soon as it is raised, which leaves the
                // queue empty once the loop has run.
                BelteDexPassing passing = connector.GetNextPassing();
                Console.WriteLine("NewPassing: #{0} {1} at {2}", passing.PassingNo, passing.TransponderCode, passing.TimeStamp);
            };
            connector.NewPrewarn += code => Console.WriteLine("NewPrewarn: " + code);
            connector.ConnectionBroken += () => Console.WriteLine("ConnectionBroken");
            connector.ErrorOccured += () => Console.WriteLine("ErrorOccured");
            
            // byte.Parse throws on a missing, non-numeric or over-255 argument. A wrong port
            // returns false and also fires ErrorOccured before the error is printed.
            if (!connector.Connect(byte.Parse(args[0]))) {
                PrintLastError(connector);
                return 1;
            }
            // Starts at 1 because args[0] is the port. Each code prints a NewPrewarn line and then
            // a NewPassing line, numbered 1, 2 and so on.
            for (int i = 1; i < args.Length; i++) {
                decoder.Prewarn(args[i]);
                decoder.Pass(args[i]);
            }
            // The handler already emptied the buffer, so this records the buffer-empty failure
            // that is printed next.
            connector.GetNextPassing();
            PrintLastError(connector);
            BelteDexBeacon beacon = connector.GetBeacon(0);
            Console.WriteLine("Beacon 0: {0} loop {1} channel {2} at {3}", beacon.DecoderID, beacon.LoopID, beacon.ChanId, beacon.TimeStamp);
            // Index 1 is past the single beacon, so this records an invalid-range failure.
            connector.GetBeacon(1);
            PrintLastError(connector);
            connector.ResetPassings();
            connector.RestartDecoder();
            // Unplug raises ConnectionBroken and clears the connection, so IsConnected prints
            // False.
            decoder.Unplug();
            Console.WriteLine("IsConnected: " + connector.IsConnected());
            connector.Disconnect();
            decoder.Dispose();
            return 0;
        }
        
        private static void PrintLastError(BelteDexConnector connector) {
            connector.GetLastError(out int code, out string message, out string facility);
            Console.WriteLine("Error {0}: {1} ({2})", (BelteDexFailures)code, message, facility);
        }
    }
}
