/*
 * Maps each triggered rule to its process document item and adds helpers for reading that map. Add
 * with a KeyValuePair behaves like Dictionary.Add, so a duplicate rule throws ArgumentException.
 */
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
    public class RulesTriggeredList : Dictionary<IRule, IProcessDocumentItem>, IRulesTriggeredList
    {
        public RulesTriggeredList()
        {   
        }

        public void Add(KeyValuePair<IRule, IProcessDocumentItem> item)
        {
            Add(item.Key, item.Value);
        }

        /// <summary>
        /// Walks every key and keeps the last one in dictionary enumeration order; null when the
        /// list is empty.
        /// </summary>
        public IRule LastRule
        {
            get
            {
                IRule lastRule = null;
                foreach (IRule key in this.Keys)
                {
                    lastRule = key;
                }

                return lastRule;
            }
        }

        /// <summary>
        /// Returns null for a rule that is not a key, instead of throwing KeyNotFoundException.
        /// </summary>
        public IProcessDocumentItem GetProcessDocumentItem(IRule rule)
        {
            if (base.ContainsKey(rule))
            {
                return base[rule];
            }

            return null;            
        }
    }
}
