/*
 * Data contract for one action record sent to the UserActionUrl server. Each DataMember name is a
 * JSON key, and ServerTests matches bodies on keys such as app_version, track_source and action,
 * so these names must not change.
 */
using System.Runtime.Serialization;

namespace Uninstall.Utilites.Tracing.Entity
{
    /// <summary>
    /// One user action as TracingUserAction posts it.
    /// </summary>
    [DataContract]
    class UserActionRecord
    {
        [DataMember(Name = "language")]
        public string Language { get; set; }

        [DataMember(Name = "app_version")]
        public string AppVersion { get; set; }

        [DataMember(Name = "track_version")]
        public string TrackVersion { get; set; }

        [DataMember(Name = "track_source")]
        public string TrackSource { get; set; }

        [DataMember(Name = "computer_id")]
        public string ComputerID { get; set; }

        [DataMember(Name = "category")]
        public string Category { get; set; }

        [DataMember(Name = "action")]
        public string Action { get; set; }

        [DataMember(Name = "label")]
        public string Label { get; set; }
    }
}
