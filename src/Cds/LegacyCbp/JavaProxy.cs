/*
 * Picks and builds a protocol proxy for a requested interface type T from service or endpoint
 * references, returning null and tracing an error when nothing fits. The two list overloads scan
 * each reference that has endpoints and look only at its first endpoint. They keep the first
 * reference whose contract string occurs inside T's full name, and a second substring test on that
 * contract then chooses the ticketing, dynamic data sink or notify broker proxy. The endpoint
 * overload handles only registrar contracts. Every proxy is cast with as, so a proxy class that
 * does not implement T also yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obrotro.Cds.BrokerAgent.Log;
using Obrotro.Cds.Protocol.Cbp;
using Obrotro.Cds.Protocol.Controller;
using Obrotro.Cds.Protocol.ServiceContract;

namespace Obrotro.Cds.LegacyCbp
{
    public class JavaProxy : ILegacyCbp
    {
        public T AttemptConnection<T>(IList<ServiceReference> servicesReferences) where T : class
        {
            T proxy = null;
            // Only the first reference's endpoint count is checked here, so an empty first
            // reference ends the call with null even when later references have endpoints.
            if (servicesReferences == null || servicesReferences.Count == 0 || servicesReferences[0].Endpoints.Count == 0)
            {
                CBP.TraceError("LegacyCbp.AttemptConnection: Error: Specified service ref is null or empty");
                return proxy;
            }

            foreach (var serviceReference in servicesReferences.Where(reference => reference.Endpoints.Count > 0))
            {
                var endpoint = serviceReference.Endpoints[0];
                // Matching is a plain substring test, so a contract equal to T's simple name
                // matches because the full name ends with it.
                if (typeof(T).FullName.Contains(endpoint.Contract))
                {
                    if (endpoint.Contract.Contains("Ticketing"))
                    {
                        // The proxy receives the whole reference list, not only the matching
                        // reference. The loop breaks after any chosen branch, so a failed as-cast
                        // is not retried on later references.
                        proxy = new ProxyTicketing(servicesReferences) as T;
                        break;
                    }
                    else if (endpoint.Contract.Contains("DynamicDataSink"))
                    {
                        proxy = new ProxyDynamicDataSink(servicesReferences) as T;
                        break;
                    }
                    else if (endpoint.Contract.Contains("NotifyBroker"))
                    {
                        proxy = new ProxyNotifyBroker(servicesReferences) as T;
                        break;
                    }
                }
            }

            if (proxy == null)
                CBP.TraceError("LegacyCbp.AttemptConnection: Error: Cannot find related endpoint");

            return proxy;
        }

        /// <summary>
        /// Runs the same search as the overload above, but TicketCache and Uid are passed on only
        /// when the notify broker proxy is chosen.
        /// </summary>
        public T AttemptConnection<T>(IList<ServiceReference> servicesReferences, string TicketCache, int Uid) where T : class
        {
            T proxy = null;
            if (servicesReferences == null || servicesReferences.Count == 0 || servicesReferences[0].Endpoints.Count == 0)
            {
                CBP.TraceError("LegacyCbp.AttemptConnection: Error: Specified service ref is null or empty");
                return proxy;
            }

            foreach (var serviceReference in servicesReferences.Where(reference => reference.Endpoints.Count > 0))
            {
                var endpoint = serviceReference.Endpoints[0];
                if (typeof(T).FullName.Contains(endpoint.Contract))
                {
                    if (endpoint.Contract.Contains("Ticketing"))
                    {
                        proxy = new ProxyTicketing(servicesReferences) as T;
                        break;
                    }
                    else if (endpoint.Contract.Contains("DynamicDataSink"))
                    {
                        proxy = new ProxyDynamicDataSink(servicesReferences) as T;
                        break;
                    }
                    else if (endpoint.Contract.Contains("NotifyBroker"))
                    {
                        proxy = new ProxyNotifyBroker(servicesReferences, TicketCache, Uid) as T;
                        break;
                    }
                }
            }

            if (proxy == null)
                CBP.TraceError("LegacyCbp.AttemptConnection: Error: Cannot find related endpoint");

            return proxy;
        }

        #region ILegacyCbp

        public T AttemptConnection<T>(EndpointReference endpoint, bool throwOnError, bool allowNtlmAuthentication, string connectUsingIpThisIpAddress, bool cacheFactory) where T : class
        {
            T proxy = null;
            if (endpoint == null)
            {
                CBP.TraceError("LegacyCbp.AttemptConnection: Error: Specified endpoint is null");
                return proxy;
            }
            CBP.TraceInformation("LegacyCbp.AttemptConnection:Type FUll Name:{0}", typeof(T).FullName);
            // IRegistrar
            if (typeof(T).FullName.Contains(endpoint.Contract) && endpoint.Contract.Contains("Registrar"))
            {
                // Reached only when the contract occurs in T's full name and itself contains
                // Registrar. The proxy gets just the endpoint and the IP address string.
                proxy = new ProxyRegistrar(endpoint, connectUsingIpThisIpAddress) as T;
            }
            else
                CBP.TraceError("LegacyCbp.AttemptConnection: Error: Cannot find related endpoint or not supported call");

            return proxy;
        }

        #endregion 

        public void Dispose()
        {
        }
    }
}
