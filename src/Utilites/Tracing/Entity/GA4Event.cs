/*
 * Data contracts for the JSON body that GA4Service posts: a client id and a list of events. Each
 * event has a name and a params object carrying category, label, version and source. The
 * DataMember names are the JSON keys, so renaming a property does not change what is sent.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Uninstall.Utilites.Tracing.Entity
{
    /// <summary>
    /// Body of a Google Analytics 4 Measurement Protocol request.
    /// </summary>
    [DataContract]
    class GA4Event
    {
        [DataMember(Name = "client_id")]
        public string ClientId { get; set; }

        [DataMember(Name = "events")]
        public List<GA4EventItem> Events { get; set; }
    }

    [DataContract]
    class GA4EventItem
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "params")]
        public GA4EventParams Params { get; set; }
    }

    [DataContract]
    class GA4EventParams
    {
        [DataMember(Name = "category")]
        public string Category { get; set; }

        [DataMember(Name = "label")]
        public string Label { get; set; }

        [DataMember(Name = "version")]
        public string Version { get; set; }

        [DataMember(Name = "source")]
        public string Source { get; set; }
    }
}
