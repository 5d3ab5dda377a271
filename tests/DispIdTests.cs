/*
 * Uses reflection to check that each IBelteDexConnector method has a method on
 * BelteDexConnectorClass with the same name, the same parameter types and the same DispId value.
 */
namespace velmeRix.Tests {
    using System.Linq;
    using System.Runtime.InteropServices;
    using Xunit;
    
    
    /// <summary>
    /// Late-bound calls reach a member by DispId, so the interface and the class must agree.
    /// </summary>
    public class DispIdTests {
        
        [Fact]
        public void EachInterfaceMethodHasTheSameDispIdOnTheClass() {
            foreach (var method in typeof(IBelteDexConnector).GetMethods()) {
                var types = method.GetParameters().Select(p => p.ParameterType).ToArray();
                // GetMethod matches both name and parameter types, so a method whose types differ
                // gives null and fails NotNull. Single throws if either method lacks a DispId.
                var classMethod = typeof(BelteDexConnectorClass).GetMethod(method.Name, types);
                Assert.NotNull(classMethod);
                Assert.Equal(
                    method.GetCustomAttributes(typeof(DispIdAttribute), false).Cast<DispIdAttribute>().Single().Value,
                    classMethod.GetCustomAttributes(typeof(DispIdAttribute), false).Cast<DispIdAttribute>().Single().Value);
            }
        }
    }
}
