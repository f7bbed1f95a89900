// Stand-in for Infralution.Localization.CultureManager (not served by any registry): only the
// members that 016 IPManager and 017 PingTest call. Setting ApplicationUICulture sets the calling
// thread's UI culture, so resources loaded afterwards come in that language, and raises
// UICultureChanged on every live CultureManager.
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace Infralution.Localization
{
    public class CultureManager : Component
    {
        public delegate void CultureChangedHandler(CultureInfo newCulture);

        private static readonly List<CultureManager> managers = new List<CultureManager>();

        public event CultureChangedHandler UICultureChanged;

        public CultureManager(IContainer container)
        {
            container.Add(this);
            lock (managers) managers.Add(this);
        }

        /// <summary>The form or control whose texts follow the culture.</summary>
        public Control ManagedControl { get; set; }

        public static CultureInfo ApplicationUICulture
        {
            get { return Thread.CurrentThread.CurrentUICulture; }
            set
            {
                Thread.CurrentThread.CurrentUICulture = value;
                CultureManager[] live;
                lock (managers) live = managers.ToArray();
                foreach (CultureManager manager in live)
                {
                    manager.UICultureChanged?.Invoke(value);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            lock (managers) managers.Remove(this);
            base.Dispose(disposing);
        }
    }
}
