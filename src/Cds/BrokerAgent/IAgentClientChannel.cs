using Obrotro.Cds.Protocol.Controller;

namespace Obrotro.Cds.BrokerAgent
{
    /// <summary>The channel a controller proxy was made on; the agent closes or aborts it when done.</summary>
    public interface IAgentClientChannel
    {
        void close();
        void Abort();
    }

    public interface IAgentClientChannelFactory
    {
        IAgentClientChannel CreateClientChannel(ref ITicketing ticketing);
        IAgentClientChannel CreateClientChannel(ref IDynamicDataSink dynamicDataSink);
        IAgentClientChannel CreateClientChannel(ref INotifyBroker notifyBroker);
    }
}
