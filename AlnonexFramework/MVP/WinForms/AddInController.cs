namespace Alnonex.Framework.MVP.WinForms
{
    /// <summary>
    /// Controller of the add-ins: every add-in part and tool strip item works in the one shared
    /// <see cref="AddInWorkItem"/>.
    /// </summary>
    public class AddInController : Controller
    {
        private static readonly WorkItem addInWorkItem = new WorkItem();

        public static WorkItem AddInWorkItem
        {
            get { return addInWorkItem; }
        }

        public AddInController()
            : base(addInWorkItem)
        {
        }
    }
}
