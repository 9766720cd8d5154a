using Jalsano.WebLicense;

namespace Jalsano
{
    /// <summary>
    /// What the application holds for all its users: the licence of the installation.
    /// </summary>
    public class ApplicationHelper
    {
        private static readonly ApplicationHelper current = new ApplicationHelper();

        private ApplicationHelper()
        {
            License = new License();
        }

        public static ApplicationHelper Current
        {
            get { return current; }
        }

        public License License { get; private set; }
    }
}
