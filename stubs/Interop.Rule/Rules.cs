// Stand-in for Interop.Rule (the Exchange rule.dll COM component; not served by any registry): the rules of
// a folder, kept in memory per folder; additions and deletions take effect on Update. Written from the callers only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Interop.Rule
{
    public class Rule
    {
        public string Name { get; set; }
        public int index { get; internal set; }
        public object Condition { get; set; }
        public ArrayList Actions { get; } = new ArrayList();
    }

    /// <summary>Matches when the property (PropertyType, a MAPI tag) holds Value (Operator 1: substring).</summary>
    public class ContentCondition
    {
        public int PropertyType { get; set; }
        public int Operator { get; set; }
        public object Value { get; set; }
    }

    /// <summary>What a matching rule does (ActionType 1: move to the folder in Arg).</summary>
    public class Action
    {
        public int ActionType { get; set; }
        public object Arg { get; set; }
    }

    public interface Rules : IEnumerable
    {
        object Folder { get; set; }
        Rule Add(object Index = null);
        void Delete(object Index);
        void Update();
    }

    public class RulesClass : Rules
    {
        private static readonly Dictionary<string, List<Rule>> stored = new Dictionary<string, List<Rule>>();
        private object folder;
        private List<Rule> rules = new List<Rule>();

        /// <summary>
        /// The rules a folder holds (its ID as key), as the server would keep them.
        /// </summary>
        public static List<Rule> Of(string folderId)
        {
            lock (stored)
            {
                List<Rule> list;
                if (!stored.TryGetValue(folderId, out list))
                    stored[folderId] = list = new List<Rule>();
                return list;
            }
        }

        private string FolderId { get { return ((MAPI.Folder)folder).ID; } }

        public object Folder
        {
            get { return folder; }
            set
            {
                folder = value;
                rules = Of(FolderId).ToList();
                for (int i = 0; i < rules.Count; i++)
                    rules[i].index = i + 1;
            }
        }

        public Rule Add(object Index = null)
        {
            Rule rule = new Rule();
            rules.Add(rule);
            for (int i = 0; i < rules.Count; i++)
                rules[i].index = i + 1;
            return rule;
        }

        public void Delete(object Index)
        {
            int i = Convert.ToInt32(Index);
            rules.RemoveAll(r => r.index == i);
        }

        public void Update()
        {
            List<Rule> list = Of(FolderId);
            lock (stored)
            {
                list.Clear();
                list.AddRange(rules);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return rules.ToList().GetEnumerator();
        }
    }
}
