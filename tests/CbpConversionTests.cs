/*
 * Checks the conversions between the protobuf CBP types and the plain request types in both
 * directions, going through serialized bytes so that each side sees what the wire carries. One
 * test turns a wire PrepareRequest into the plain one through ProxyLaunch. The other turns a plain
 * LogonRequest into the wire form through ProxyNotifyBroker and reads it back.
 */
using System;
using System.Net;
using Google.Protobuf;
using Obrotro.Cds.LegacyCbp;
using Obrotro.Cds.Protocol.Cbp;
using Xunit;
using CBPTypes = Obrotro.Cds.LegacyCbp.CBPTypes;

namespace Obrotro.BrokerAgent.Tests
{
    public class CbpConversionTests
    {
        [Fact]
        public void PrepareRequestFromTheWireBecomesThePlainRequest()
        {
            Guid sessionKey = Guid.NewGuid();
            // UserName is set to ProtobufCommon.STRING_NULL, the wire form of a null string, and
            // is asserted below to come out as a null UserName.
            var wire = new CBPTypes.PrepareRequest
            {
                Ticket = new CBPTypes.Ticket { Type = "Xml", Data = "ticket-data" },
                LaunchToken = "launch-1",
                ReservationToken = new CBPTypes.ReservationToken { Token = "reserved", Timeout = 30 },
                SessionKey = new CBPTypes.Guid { Value = sessionKey.ToString() },
                UserName = ProtobufCommon.STRING_NULL,
                Domain = "EXAMPLE",
                IsReconnect = true,
                TenantId = new CBPTypes.Guid { Value = Guid.Empty.ToString() }
            };
            wire.AddressTypesRequested.Add(CBPTypes.AddressType.Ipv6);
            wire.SessionProperties.Add(new CBPTypes.KeyValuePair { Key = "color", Value = "blue" });

            // Parsing the serialized bytes, rather than passing wire directly, makes the
            // conversion read a message as it arrives.
            var parsed = CBPTypes.PrepareRequest.Parser.ParseFrom(wire.ToByteArray());
            PrepareRequest request = ProxyLaunch.Convert2CBPPrepareRequest(parsed);

            Assert.Equal("ticket-data", request.Ticket.Data);
            Assert.Equal("launch-1", request.LaunchToken);
            Assert.Equal(30, request.ReservationToken.Timeout);
            Assert.Equal(sessionKey, request.SessionKey);
            Assert.Null(request.UserName);
            Assert.Equal("EXAMPLE", request.Domain);
            Assert.True(request.IsReconnect);
            // The repeated fields carry over as lists, here one Ipv6 address type and one
            // key-value pair.
            Assert.Equal(new[] { AddressType.Ipv6 }, request.AddressTypesRequested);
            Assert.Equal("blue", request.SessionProperties[0].Value);
            // A missing request converts to null rather than throwing.
            Assert.Null(ProxyLaunch.Convert2CBPPrepareRequest(null));
        }

        [Fact]
        public void LogonRequestReachesTheWireAndComesBack()
        {
            var request = new LogonRequest
            {
                WorkerId = "worker-1",
                SequenceNumber = 7,
                Timestamp = new DateTime(2026, 12, 24, 8, 0, 0, DateTimeKind.Utc),
                SessionKey = Guid.NewGuid(),
                ClientIp = IPAddress.Parse("10.1.2.3"),
                ConnectedViaIp = IPAddress.Loopback,
                ClientName = null,
                LogonComplete = true
            };

            var wire = CBPTypes.LogonRequest.Parser.ParseFrom(ProxyNotifyBroker.Convert2ProtobufLogonRequest(request).ToByteArray());

            Assert.Equal("worker-1", wire.WorkerId);
            Assert.Equal(7, wire.SequenceNumber);
            // Ticks and kind are compared separately, so 8:00 UTC must keep both its instant and
            // its Utc kind.
            Assert.Equal(request.Timestamp.Ticks, wire.Timestamp.Ticks);
            Assert.Equal(CBPTypes.DateTimeKind.Utc, wire.Timestamp.Kind);
            // The session key travels as a CBP Guid message and is turned back with
            // Convert2CBPGuid to compare.
            Assert.Equal(request.SessionKey, ProtobufCommon.Convert2CBPGuid(wire.SessionKey));
            Assert.Equal("10.1.2.3", wire.ClientIp.Address);
            // The null ClientName must travel as a value that Convert2CBPString maps back to null.
            Assert.Null(ProtobufCommon.Convert2CBPString(wire.ClientName));
            Assert.True(wire.LogonComplete);
        }
    }
}
