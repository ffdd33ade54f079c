/*
 * Holds the agent's performance counters, all in one fixed category whose counter names come from
 * one list. InitPerformanceCounters stores the factories and makes one in-process counter per
 * name. AddPerformanceCounterCategories then registers the category with those same names through
 * the category factory. Init must run first, because the second method reads the factories that
 * Init stores.
 */
using System.Collections.Generic;
using Obrotro.Cds.BrokerAgent.Pal.PerfCounter;

namespace Obrotro.Cds.BrokerAgent
{
    /// <summary>The agent's performance counters: the category "ObrotroBrokerAgent" and its counters.</summary>
    public static class MonitorManager
    {
        public const string CategoryName = "ObrotroBrokerAgent";
        /// <summary>
        /// Both methods walk this list in order, so the counters made and the names registered
        /// always match; adding a name here adds it to both.
        /// </summary>
        private static readonly string[] CounterNames = { "Registrations", "Launches", "Sessions" };

        private static ICounterCreationDataFactory s_CounterCreationDataFactory;
        private static ICounterCreationDataCollectionFactory s_CounterCreationDataCollectionFactory;
        private static IPerformanceCounterCategoryFactory s_CategoryFactory;
        /// <summary>
        /// Keyed by counter name, so calling Init again replaces each entry rather than adding a
        /// second one.
        /// </summary>
        private static readonly Dictionary<string, PerformanceCounter> s_Counters = new Dictionary<string, PerformanceCounter>();

        public static void InitPerformanceCounters(ICounterCreationDataFactory counterCreationDataFactory,
                                                   ICounterCreationDataCollectionFactory counterCreationDataCollectionFactory,
                                                   IPerformanceCounterFactory performanceCounterFactory,
                                                   IPerformanceCounterCategoryFactory categoryFactory)
        {
            s_CounterCreationDataFactory = counterCreationDataFactory;
            s_CounterCreationDataCollectionFactory = counterCreationDataCollectionFactory;
            s_CategoryFactory = categoryFactory;
            foreach (string name in CounterNames)
            {
                s_Counters[name] = performanceCounterFactory.Create(CategoryName, name);
            }
        }

        public static void AddPerformanceCounterCategories()
        {
            CounterCreationDataCollection counters = s_CounterCreationDataCollectionFactory.Create();
            foreach (string name in CounterNames)
            {
                counters.Add(s_CounterCreationDataFactory.Create(name));
            }
            s_CategoryFactory.Create().Create(CategoryName, counters);
        }
    }
}
