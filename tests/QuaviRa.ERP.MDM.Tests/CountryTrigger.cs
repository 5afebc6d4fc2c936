using QuaviRa.ERP.MDM.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaviRa.ERP.MDM.Tests
{
    /// <summary>
    /// A caller's trigger: records what the service calls it with
    /// </summary>
    public class CountryTrigger
    {
        /// <summary>
        /// Static so entries outlive whichever instance gets invoked; tests share the list, so they
        /// filter it by id.
        /// </summary>
        public static readonly List<string> Calls = new List<string>();

        public void OnWrite(Guid id, List<AttributeValueModel> values)
        {
            Calls.Add(id + " " + string.Join(",", values.Select(x => x.Name + "=" + x.Value)));
        }

        public void OnDelete(Guid id)
        {
            Calls.Add(id + " deleted");
        }
    }
}
