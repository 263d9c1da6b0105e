using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Engine.AntiSpam
{
    /// <summary>
    /// Immutable pairing of the component that flagged a message with the action to run; both
    /// fields are set only in the constructor and never change afterwards.
    /// </summary>
    public class AntiSpamAction
    {
        private ProcessOrderEnum _component;
        private IGenericAction _action;

        /// <summary>
        /// Initializes a new instance of the AntiSpamAction class.
        /// </summary>
        public AntiSpamAction(ProcessOrderEnum component, IGenericAction genericAction)
        {
            // Neither argument is checked, so a null action is stored as given and returned by
            // GenericAction.
            _component = component;
            _action = genericAction;
        }

        /// <summary>
        /// Gets the process order enum associated with the anti-spam action.
        /// </summary>
        public ProcessOrderEnum Component
        {
            get
            {
                return _component;
            }
        }

        /// <summary>
        /// Gets the generic action that will be taken.
        /// </summary>
        public IGenericAction GenericAction
        {
            get
            {
                return _action;
            }
        }
    }
}
