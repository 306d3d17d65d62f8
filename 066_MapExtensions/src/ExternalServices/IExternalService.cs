using System.Collections.Generic;

namespace ExternalServices
{
    /// <summary>
    /// An outside service an organisation may have enabled (its ID is what Org.ExternalServices stores);
    /// the web application hands the services it holds to the organisation's edit form.
    /// </summary>
    public interface IExternalService
    {
        string ID { get; }
        string Name { get; }
        /// <summary>The description by two-letter language.</summary>
        Dictionary<string, string> Description { get; }
    }
}
