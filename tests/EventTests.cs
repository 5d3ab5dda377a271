namespace velmeRix.Tests {
    using System.Collections.Generic;
    using Xunit;
    
    
    /// <summary>
    /// Events through BelteDexConnector on the decoder stand-in, carried by the library's event
    /// provider and sink helper. No test removes the last handler: that path releases the
    /// connection point through Marshal.ReleaseComObject, which only Windows COM has.
    /// </summary>
    public class EventTests {
        
        private readonly BelteDexDecoderStandIn decoder = new BelteDexDecoderStandIn(1, new BelteDexBeacon { DecoderID = "D-1" });
        private readonly List<string> calls = new List<string>();
        
        [Fact]
        public void EachEventReachesItsHandler() {
            BelteDexConnector connector = this.decoder;
            // The handler dequeues the passing, so its entry carries the code of the passing just
            // queued.
            connector.NewPassing += () => this.calls.Add("NewPassing " + connector.GetNextPassing().TransponderCode);
            connector.NewPrewarn += code => this.calls.Add("NewPrewarn " + code);
            connector.ConnectionBroken += () => this.calls.Add("ConnectionBroken");
            connector.ErrorOccured += () => this.calls.Add("ErrorOccured");
            
            Assert.True(connector.Connect(1));
            this.decoder.Prewarn("AB-1001");
            this.decoder.Pass("AB-1001");
            // Index 1 is past the only beacon, so Record fails and raises ErrorOccured, giving the
            // third entry.
            connector.GetBeacon(1);
            this.decoder.Unplug();
            
            Assert.Equal(new[] { "NewPrewarn AB-1001", "NewPassing AB-1001", "ErrorOccured", "ConnectionBroken" }, this.calls);
        }
        
        [Fact]
        public void RemovingOneOfTwoHandlersLeavesTheOther() {
            BelteDexConnector connector = this.decoder;
            _IBelteDexConnectorEvents_NewPrewarnEventHandler first = code => this.calls.Add("first");
            connector.NewPrewarn += first;
            connector.NewPrewarn += code => this.calls.Add("second");
            // The second handler must stay advised, so removing first must take out only that
            // delegate.
            connector.NewPrewarn -= first;
            
            connector.Connect(1);
            this.decoder.Prewarn("AB-1001");
            
            Assert.Equal(new[] { "second" }, this.calls);
        }
        
        [Fact]
        public void AHandlerAddedTwiceIsCalledTwiceUntilOneRemove() {
            BelteDexConnector connector = this.decoder;
            _IBelteDexConnectorEvents_ConnectionBrokenEventHandler handler = () => this.calls.Add("broken");
            connector.ConnectionBroken += handler;
            connector.ConnectionBroken += handler;
            connector.Connect(1);
            this.decoder.Unplug();
            // One handler added twice is called twice by a single Unplug.
            Assert.Equal(2, this.calls.Count);
            
            connector.ConnectionBroken -= handler;
            // Unplug raises only while connected, so the test reconnects first. After one remove
            // the handler fires once more, which makes 2 + 1 = 3 entries.
            connector.Connect(1);
            this.decoder.Unplug();
            Assert.Equal(3, this.calls.Count);
        }
        
        [Fact]
        public void RemovingAHandlerNeverAddedChangesNothing() {
            BelteDexConnector connector = this.decoder;
            connector.ErrorOccured += () => this.calls.Add("error");
            // A separate lambda is a different delegate, so this removal matches no added handler.
            connector.ErrorOccured -= () => this.calls.Add("never added");
            
            // No decoder sits on port 2, so Connect fails and ErrorOccured adds the one "error"
            // entry.
            connector.Connect(2);
            
            Assert.Equal(new[] { "error" }, this.calls);
        }
        
        [Fact]
        public void NoHandlerIsCalledAfterDispose() {
            BelteDexConnector connector = this.decoder;
            connector.NewPassing += () => this.calls.Add("NewPassing");
            connector.NewPrewarn += code => this.calls.Add("NewPrewarn");
            connector.Connect(1);
            
            // The decoder stays connected, so Prewarn and Pass still raise, and the test expects
            // no handler to be reached once the provider is disposed.
            this.decoder.Dispose();
            this.decoder.Prewarn("AB-1001");
            this.decoder.Pass("AB-1001");
            
            Assert.Empty(this.calls);
        }
    }
}
