using System;
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// A spam characteristic plug-in as configured: its code, the DLL it is loaded from, whether it
    /// runs, its parameters and the score it adds when it triggers.
    /// </summary>
    [Serializable]
    public class SpamCharComponent : ISpamCharComponent
    {
        public SpamCharComponent() { Parameters = new List<SpamCharParameter>(); }

        public SpamCharComponent(string code, string filename, SpamCharComponentTypeEnum type, bool enabled, List<SpamCharParameter> parameters, int score)
        {
            Code = code;
            Filename = filename;
            Type = type;
            Enabled = enabled;
            Parameters = parameters ?? new List<SpamCharParameter>();
            Score = score;
        }

        public string Code { get; set; }
        public SpamCharComponentTypeEnum Type { get; set; }
        public bool Enabled { get; set; }
        public string Filename { get; set; }
        public List<SpamCharParameter> Parameters { get; set; }
        public int Score { get; set; }
    }

    /// <summary>
    /// The spam characteristic plug-ins of an installation, with the total score at which a
    /// message counts as spam and the action then taken.
    /// </summary>
    [Serializable]
    public class SpamCharComponentList : ISpamCharComponentList
    {
        private List<ISpamCharComponent> _components = new List<ISpamCharComponent>();

        public SpamCharComponentList() { }

        public SpamCharComponentList(int threshold, int? genericActionId)
        {
            Threshold = threshold;
            GenericActionId = genericActionId;
        }

        public List<ISpamCharComponent> Components { get { return _components; } }
        public int Threshold { get; set; }
        public int? GenericActionId { get; set; }

        /// <summary>The component with this code (ignoring case), or null.</summary>
        public ISpamCharComponent GetComponent(string code)
        {
            return _components.Find(delegate(ISpamCharComponent c) { return String.Compare(c.Code, code, true) == 0; });
        }
    }
}
