/*
 * Checks, by reflection over the generated protobuf types in the CBP namespace, that each message
 * class's static Descriptor carries that class's own name.
 */
using System;
using System.Linq;
using Google.Protobuf;
using Obrotro.Cds.LegacyCbp.CBPTypes;
using Xunit;

namespace Obrotro.BrokerAgent.Tests
{
    public class CbpTypesTests
    {
        [Fact]
        public void EveryMessageClassPointsAtItsOwnDescriptor()
        {
            var messages = typeof(CbpProtobufReflection).Assembly.GetTypes()
                .Where(t => t.Namespace == typeof(CbpProtobufReflection).Namespace && typeof(IMessage).IsAssignableFrom(t));
            // Requiring more than 100 types guards against a filter that matches nothing and lets
            // the loop pass vacuously.
            Assert.True(messages.Count() > 100);
            foreach (var type in messages)
            {
                var descriptor = (Google.Protobuf.Reflection.MessageDescriptor)type.GetProperty("Descriptor").GetValue(null);
                Assert.Equal(type.Name, descriptor.Name);
            }
        }
    }
}
