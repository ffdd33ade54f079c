/*
 * Gives the Linux agent in-process versions of platform services: empty policy and plug-in types,
 * and a small performance-counter model. The counter and collection factories build plain objects.
 * The category factory always hands back one process-wide PerformanceCounterCategory, so every
 * category registered through it lands in one shared table. Counters here only hold a name pair
 * and a raw value in memory.
 */
using System.Collections.Generic;

namespace Obrotro.Cds.BrokerAgent.Pal.PolicyTrigger
{
    /// <summary>Makes the machine apply its policy again; the Linux agent reads policy from the registry store on each access.</summary>
    public interface IPolicyTrigger
    {
    }

    /// <summary>
    /// Has no members, so it can be passed wherever an IPolicyTrigger is wanted without doing
    /// anything.
    /// </summary>
    public class PolicyTrigger : IPolicyTrigger
    {
    }
}

namespace Obrotro.Cds.BrokerAgent.Pal.Plugin
{
    /// <summary>Activates the agent's plug-ins; the Linux agent has none.</summary>
    public interface IActivatePlugin
    {
    }

    /// <summary>
    /// Has no members, so supplying it activates nothing.
    /// </summary>
    public class ActivatePlugin : IActivatePlugin
    {
    }
}

namespace Obrotro.Cds.BrokerAgent.Pal.PerfCounter
{
    /// <summary>What a counter of a category is called.</summary>
    public class CounterCreationData
    {
        public string CounterName { get; set; }
    }

    /// <summary>
    /// A plain list, so it keeps insertion order and accepts the same counter name twice.
    /// </summary>
    public class CounterCreationDataCollection : List<CounterCreationData>
    {
    }

    /// <summary>A counter of the agent, kept in this process.</summary>
    public class PerformanceCounter
    {
        public string CategoryName { get; set; }
        public string CounterName { get; set; }
        /// <summary>
        /// Starts at 0 and changes only when a caller sets it.
        /// </summary>
        public long RawValue { get; set; }
    }

    public interface ICounterCreationDataFactory
    {
        CounterCreationData Create(string counterName);
    }

    public interface ICounterCreationDataCollectionFactory
    {
        CounterCreationDataCollection Create();
    }

    public interface IPerformanceCounterFactory
    {
        PerformanceCounter Create(string categoryName, string counterName);
    }

    public interface IPerformanceCounterCategoryFactory
    {
        PerformanceCounterCategory Create();
    }

    public class CounterCreationDataFactory : ICounterCreationDataFactory
    {
        public CounterCreationData Create(string counterName)
        {
            return new CounterCreationData { CounterName = counterName };
        }
    }

    public class CounterCreationDataCollectionFactory : ICounterCreationDataCollectionFactory
    {
        public CounterCreationDataCollection Create()
        {
            return new CounterCreationDataCollection();
        }
    }

    public class PerformanceCounterFactory : IPerformanceCounterFactory
    {
        public PerformanceCounter Create(string categoryName, string counterName)
        {
            return new PerformanceCounter { CategoryName = categoryName, CounterName = counterName };
        }
    }

    public class PerformanceCounterCategoryFactory : IPerformanceCounterCategoryFactory
    {
        public PerformanceCounterCategory Create()
        {
            // Returns the shared instance rather than a new one, so callers see each other's
            // categories.
            return PerformanceCounterCategory.GetInstance();
        }
    }

    /// <summary>The counter categories of this machine, with the counters each one holds.</summary>
    public class PerformanceCounterCategory
    {
        private static readonly PerformanceCounterCategory s_Instance = new PerformanceCounterCategory();
        /// <summary>
        /// Maps each category name to its counter list; every read and write holds a lock on this
        /// dictionary.
        /// </summary>
        private readonly Dictionary<string, CounterCreationDataCollection> m_Categories = new Dictionary<string, CounterCreationDataCollection>();

        public static PerformanceCounterCategory GetInstance()
        {
            return s_Instance;
        }

        public bool Exists(string categoryName)
        {
            lock (m_Categories)
            {
                return m_Categories.ContainsKey(categoryName);
            }
        }

        public void Create(string categoryName, CounterCreationDataCollection counters)
        {
            lock (m_Categories)
            {
                // Uses indexer assignment, so creating a category that already exists replaces its
                // counters instead of throwing. The collection reference is stored, so later
                // changes the caller makes to it show here.
                m_Categories[categoryName] = counters;
            }
        }
    }
}
