using Alnonex.Framework.MVP.Collections;

namespace Alnonex.Framework.MVP
{
    /// <summary>A unit of work: the items (views, tool strip items...) that its parts share by id.</summary>
    public class WorkItem
    {
        private readonly ItemCollection items = new ItemCollection();

        public ItemCollection Items
        {
            get { return items; }
        }
    }

    /// <summary>Controller of a view: works in a work item.</summary>
    public class Controller
    {
        private WorkItem workItem;

        public Controller()
            : this(new WorkItem())
        {
        }

        protected Controller(WorkItem workItem)
        {
            this.workItem = workItem;
        }

        public WorkItem WorkItem
        {
            get { return workItem; }
        }
    }
}
